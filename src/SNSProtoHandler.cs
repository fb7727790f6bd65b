/*
 * Handles the social messages: leave-messages, likes, deletes, shield lists, reports and
 * per-player SNS info, mostly by forwarding them as MvcEventDispatcher events. A static registry,
 * _snsUpdateCallBackInfos, links UI GameObjects to a uid. addSnsInfoUpdateObj adds or updates one
 * entry and refreshes it at once. When a player info message arrives, playerInfo stores it in
 * playChatMan, drops entries whose GameObject is gone, and refreshes every entry watching that
 * uid. Each snsUpdateCallBackInfo finds its widgets by child name and then fills them, and its
 * callbacks, from the cached PlayerSNSInfo.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// 个人留言协议
/// </summary>
public class SNSProtoHandler
{
    public SNSProtoHandler()
	{
	}

    public static void regist()
    {
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_LEAVE_MSG_RESULT, getNewMessage);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_LEAVL_MSG_LIKE_OK, likeMessgaeOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_LEAVE_MSG_DEL_OK, deleteMessageOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_SHIELD_USER_OK, shieldUserOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_SHIELD_USERS_QUERY_OK, getAllshieldedUser);

        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_REPORT_LEAVL_MSG_OK, reportMessageOk);
        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_NEW_INFO, newInfoRecord);

        NetManager.instance.registProtoCallback((uint)ProtoClientMessageId.MSG_SNS_PLAYER_INFO, playerInfo);

    }
    /// <summary>
    /// Entries are never removed explicitly. They are dropped during later scans once their
    /// GameObject compares equal to null, which is how Unity reports a destroyed object.
    /// </summary>
    static List<snsUpdateCallBackInfo> _snsUpdateCallBackInfos = new List<snsUpdateCallBackInfo>();
    
    /// <summary>
    /// Keeps one entry per GameObject. Calling this again with the same object and uid 200 after
    /// uid 100 leaves one entry watching 200. Widgets are found only when an entry is first
    /// created, so changing updateSelf on reuse does not look them up again.
    /// </summary>
    public static snsUpdateCallBackInfo addSnsInfoUpdateObj(GameObject checkObj, int uid, bool updateSelf,bool updateSelfForce, SimpleDelegate.IntDelegate callback, snsUpdateCallBackInfo.snsUpdateCallBackInfoDegate callback2 )
    {
        snsUpdateCallBackInfo result = null;
        for (int i = 0; i < _snsUpdateCallBackInfos.Count; i++)
        {
            if (_snsUpdateCallBackInfos[i].updateObj == null)
            {
                _snsUpdateCallBackInfos.RemoveAt(i);
                // Steps back one position so that the element shifted into slot i by RemoveAt is
                // still checked.
                i--;
            }
            else if (_snsUpdateCallBackInfos[i].updateObj == checkObj)
            {
                result = _snsUpdateCallBackInfos[i];
            }
        }

        if (result == null)
        {
            result = new snsUpdateCallBackInfo();
            result.initComponent(checkObj, uid, updateSelf, callback, callback2);
            _snsUpdateCallBackInfos.Add(result);
        }
        else
        {
            result.uid = uid;
            result.updateSelf = updateSelf;
            result.updateCallBack = callback;
            result.updateCallBack2 = callback2;
        }

        // Set on both paths because initComponent does not take this value.
        result.updateSelfForce = updateSelfForce;

        // Refreshes right away with whatever is already cached for the uid, before any new player
        // info arrives.
        result.updateUI();

        return result;
    }


    static void playerInfo(ProtoDataClass msg)
    {
        Proto_MSG_SNS_PLAYER_INFO proto = (msg as Proto_MSG_SNS_PLAYER_INFO);

        PlayerSNSInfo pInfo = GameData.itn.mp.playChatMan.getSnsInfo((int)proto.uid, true);
        // Time.time records when this data was cached, in seconds since the game started.
        pInfo.updateTime = Time.time;
        pInfo.pInfo = proto;

        // calSelfData runs only after pInfo is set, because it works from the message just stored.
        pInfo.calSelfData();

        // For the local player, the tank skin from this message replaces the one set by baseInfo.
        if (GameData.itn.isMeUid(pInfo.uid))
        {
            GameData.itn.mp.role.curTankSkin = pInfo.curTankSkinModle;
        }

        // Stale entries are removed first, so the refresh loop below never touches a destroyed
        // GameObject.
        for (int i = 0; i < _snsUpdateCallBackInfos.Count; i++)
        {
            if (_snsUpdateCallBackInfos[i].updateObj == null)
            {
                _snsUpdateCallBackInfos.RemoveAt(i);
                i--;
            }
        }

        for (int i = 0; i < _snsUpdateCallBackInfos.Count; i++)
        {
            if (_snsUpdateCallBackInfos[i].uid == (int)proto.uid)
            {
                // Each refresh has its own try, so one failing entry does not stop the others.
                try
                {
                    _snsUpdateCallBackInfos[i].updateUI();
                }
                catch (Exception e)
                {

                    MyLog.LogExption(e);
                }
               
            }
        }

        // The event carries only the uid. Listeners read the details from playChatMan.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_base_sns_info", (int)proto.uid));
    }

    static void newInfoRecord( ProtoDataClass msg)
    {

        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("mainUI_addNewInfoRemaind", msg));
    }

    static void reportMessageOk(ProtoDataClass msg)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("report_message_ok"));
    }

    //获取屏蔽用户
    static void getAllshieldedUser(ProtoDataClass msg)
    {
        Proto_MSG_SNS_SHIELD_USERS proto = msg as Proto_MSG_SNS_SHIELD_USERS;
        if (proto != null)
        {
            // Duplicate uids are dropped, and the result replaces the whole blackID list rather
            // than merging into it.
            Proto_MSG_SNS_SHIELD_USERS_count[] users = proto.count;
            List<int> blackList = new List<int>();
            for (int i = 0; i < users.Length; ++i)
            {
                int uid = (int)users[i].uid;
                if (!blackList.Contains(uid))
                {
                    blackList.Add(uid);
                }
            }
            GameData.itn.mp.friendMan.blackID = blackList;

        }
    }

    //屏蔽用户OK
    static void shieldUserOk(ProtoDataClass msg)
    {
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("shield_user_ok",msg));
    }

    //留言删除OK
    static void deleteMessageOk(ProtoDataClass msg)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("delete_massage"));
    }

    //点赞留言OK
    static void likeMessgaeOk(ProtoDataClass msg)
    {
        Proto_MSG_SNS_LIKE_LEAVE_MSG_OK proto = msg as Proto_MSG_SNS_LIKE_LEAVE_MSG_OK;
        if (proto != null)
        {
            int uid = (int)proto.target_id;
            // The event carries the target_id from the message as an int.
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("like_message_ok", uid));
        }
    }

    static void getNewMessage(ProtoDataClass msg)
    {
        Proto_MSG_SNS_GET_LEAVE_MSG_OK proto = msg as Proto_MSG_SNS_GET_LEAVE_MSG_OK;
        if (proto != null)
        {
            int targetUid = (int)proto.target_id;
            Proto_MSG_SNS_GET_LEAVE_MSG_OK_count[] items = proto.count;
            List<LeaveMessageData> mesDatas = new List<LeaveMessageData>();
            // With a null count no event fires at all, while an empty array dispatches an empty
            // list.
            if (items != null)
            {

                for (int i = 0; i < items.Length; ++i)
                {
                    
                    int laveMesUid = items[i].id;
                    int messageUid = (int)items[i].uid;
                    string faceUrl = items[i].face;
                    int mesLike = items[i].likes;
                    string name = UIUtil.calUserName(items[i].name);
                    string content = items[i].content;
                    int liked = items[i].liked;

                    LeaveMessageData info = new LeaveMessageData(messageUid, targetUid, laveMesUid, name, faceUrl, content, mesLike, liked , items[i].sex);
                    mesDatas.Add(info);
                }

                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("update_player_message", mesDatas));
            }
        }
    }

    /// <summary>
    /// Binds one GameObject to one uid. updateUI fills the widgets found by initComponent and then
    /// calls the callbacks.
    /// </summary>
    public class snsUpdateCallBackInfo
    {
        public int uid;
        public GameObject updateObj;
        public SimpleDelegate.IntDelegate updateCallBack;
        public snsUpdateCallBackInfoDegate updateCallBack2;
        /// <summary>
        /// Receives the whole info object, so a callback can read the widgets and uid.
        /// </summary>
        public delegate void snsUpdateCallBackInfoDegate(snsUpdateCallBackInfo info);

        /// <summary>
        /// When true, updateUI refreshes even if the GameObject is inactive in the hierarchy.
        /// </summary>
        public bool updateSelfForce = false;


        public bool updateSelf = true;
        public UISprite face;
        public UILabel pName;
        public UISprite sex;

        public UILabel pLv;
        public UILabel pLvLong;
        public UILabel region;

        public TechnicalRankItem technicalRank;

        /// <summary>
        /// These formats wrap the name and level in updateUI. With the default "{0}" the value is
        /// shown as it is.
        /// </summary>
        public string pNameFormat = "{0}";
        public string lvFormat = "{0}";

        public RoleModleItem roleModleItem;

        /// <summary>
        /// Widgets are looked up only when updateSelf is true. Otherwise the widget fields stay
        /// unset, and updateUI skips them through its null checks.
        /// </summary>
        public void initComponent(GameObject checkObj, int uid, bool updateSelf, SimpleDelegate.IntDelegate callback, snsUpdateCallBackInfoDegate callback2)
        {
            updateObj = checkObj;
            this.updateSelf = updateSelf;
            updateCallBack = callback;
            updateCallBack2 = callback2;
            this.uid = uid;
            // Exceptions are logged rather than thrown, so an entry whose binding fails part way
            // still gets registered by the caller.
            try
            {
                if (updateSelf)
                {
                    face = TransformUtil.tryGetCompoent<UISprite>(updateObj.transform, "face");
                    pName = TransformUtil.tryGetCompoent<UILabel>(updateObj.transform, "pName");
                    sex = TransformUtil.tryGetCompoent<UISprite>(updateObj.transform, "sex");
                    pLv = TransformUtil.tryGetCompoent<UILabel>(updateObj.transform, "pLv");
                    pLvLong = TransformUtil.tryGetCompoent<UILabel>(updateObj.transform, "pLvLong");
                    region = TransformUtil.tryGetCompoent<UILabel>(updateObj.transform, "region");
                    
                    GameObject go = (TransformUtil.tryGetGameObject(updateObj.transform,"roleObj"));
                    if(go != null)
                    {
                        roleModleItem = go.AddComponent<RoleModleItem>();
                        roleModleItem.autoPlayAnimator = false;
                        roleModleItem.initCompoent();
                    }
                                        

                    // Transform.Find returns null when there is no such child, so technicalRank is
                    // created only when the child exists.
                    Transform t = updateObj.transform.Find("technicalRank");
                    if (t != null)
                    {
                        technicalRank = new TechnicalRankItem();
                        technicalRank.initUI(t);
                    }
                }
            }
            catch (Exception e)
            {

                MyLog.LogExption(e);
            }

        }


        /// <summary>
        /// Reads the cached player info, returns early for an inactive object unless
        /// updateSelfForce is set, then fills the widgets and runs both callbacks.
        /// </summary>
        public void updateUI()
        {
            PlayerSNSInfo pInfo = GameData.itn.mp.playChatMan.getSnsInfo(uid, true);
            if(!Application.isEditor)
                MyLog.LogWarning("updat ui " + pInfo.pInfo + "");
            if (!updateSelfForce && !updateObj.activeInHierarchy)
            {
                return;
            }

            try
            {
                if (updateSelf)
                {
                    // Unity objects convert to false when missing or destroyed, so each widget
                    // that is absent is skipped.
                    if (face)
                    {
                        IconMananger.instance.updateRoleIcon(face, pInfo.pInfo.face+"", (int)pInfo.pInfo.picture_id);
                    }
                    if (sex)
                    {
                        IconMananger.instance.updateRoleSex(sex, pInfo.pInfo.sex);
                    }
                    if (pName)
                    {
                        pName.text = string.Format(pNameFormat, pInfo.pInfo.name);
                    }
                    if (region)
                    {
                        region.text = (pInfo.pInfo.region);
                    }
                    if (pLv)
                    {
                        // pLv shows the rank id through lvFormat, and pLvLong adds a prefix. Rank
                        // id 5 gives "5" and "Lv.5".
                        pLv.text = string.Format(lvFormat, pInfo.technicalRankConfig.id);
                    }
                    if (pLvLong)
                    {
                        pLvLong.text ="Lv."+ pInfo.technicalRankConfig.id+"";
                    }

                    if (roleModleItem != null)
                    {
                        roleModleItem.updateRole(pInfo.pInfo.sex);
                        roleModleItem.updateTank((int)TankCampType.world, pInfo.curTankSkinModle, pInfo.pInfo.sex);
                        roleModleItem.updateRoleStandPart();
                    }
                    if (technicalRank != null)
                    {
                        technicalRank.updateData(pInfo.technicalRankConfig);
                        technicalRank.updateExp((int)pInfo.pInfo.dan);
                    }

                }

                // The callbacks run after the widgets and inside the same try, so an exception
                // while updating widgets skips both callbacks.
                if (updateCallBack != null)
                {
                    updateCallBack(uid);
                }
                if (updateCallBack2 != null)
                {
                    updateCallBack2(this);
                }
            }
            catch (Exception e)
            {
                MyLog.LogExption(e);
            }
            
        }

    }
}
