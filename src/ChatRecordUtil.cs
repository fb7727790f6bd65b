using UnityEngine;
using Chat;
using SimpleTip;
using LocalConsts;
using EmoticonParse;
using MyDll_;
using Talent;
using Snsdata;
using NetMessage;

/// <summary>
/// Holds no members.
/// </summary>
public class ChatRecordUtil {
}
