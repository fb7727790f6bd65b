/*
 * Handles system-level server messages and drives the periodic time request that also serves as
 * heartbeat and ping measurement. These messages are login confirmation, server time replies,
 * guide progress, account bans, server closure, duplicate logins, web config text and activation
 * code errors. regist stores each handler in a static field and binds it to a message id.
 * _isGetingTime and _lastSendGetTimeTime are shared state: sendGetTimeProto sets them when a
 * request goes out, and sysTime and loginOK clear the pending flag. resetSendGetTime clears the
 * flag and restarts the clock.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class SysProtoHandler {
    /// <summary>
    /// Recent ping samples in milliseconds, oldest first, averaged by updateCurPing2.
    /// </summary>
    private static List<int> pingList = new List<int>();
    private static NetManager.HandlProtoDelegate2 _loginOK;
    private static NetManager.HandlProtoDelegate2 _relinkOK;
    private static NetManager.HandlProtoDelegate2 _sysTime;
    /// <summary>
    /// Handlers typed HandlProtoDelegate receive a DynamicObj read by field name; the
    /// HandlProtoDelegate2 ones receive a typed ProtoDataClass.
    /// </summary>
    private static NetManager.HandlProtoDelegate _guidStep;
    private static NetManager.HandlProtoDelegate _guidStepOk;
    private static NetManager.HandlProtoDelegate _guidStepError;
    private static NetManager.HandlProtoDelegate _sysAccBan;
    private static NetManager.HandlProtoDelegate _sysServerClose;
    private static NetManager.HandlProtoDelegate _illegalWord;
    private static NetManager.HandlProtoDelegate2 _dupliLogin;
    private static NetManager.HandlProtoDelegate2 _webconfig;
    private static NetManager.HandlProtoDelegate2 _activeCodeError;
    private static NetManager.HandlProtoDelegate2 _echo;

    private static SimpleDelegate.IntAndObjDelegate _kickClickDele;
    /// <summary>
    /// Kept in a field so getSkillAfterRole can remove the exact delegate instance that was added
    /// as a listener.
    /// </summary>
    private static EventDispatcher.EventDelegate _getSkillAfterRoleDele;

    public SysProtoHandler()
    {
    }

    public static void regist()
    {
        _loginOK = loginOK;
        _relinkOK = reconnectOK;
        _sysTime = sysTime;
        _guidStep = guidStep;
        _guidStepOk = guidStepOk;
        _guidStepError = guidStepError;
        _sysAccBan = sysAccBan;
        _sysServerClose = sysServerClose;
        _illegalWord = illegalWord;
        _dupliLogin = dupliLogin;
        _webconfig = webconfig;
        _activeCodeError = activeCodeError;
        _echo = echo;

        NetManager.instance.registProtoCallback((uint)2, _loginOK);
        NetManager.instance.registProtoCallback((uint)11, _relinkOK);
        NetManager.instance.registProtoCallback((uint)4, _sysTime);
        NetManager.instance.registProtoCallback((uint)6, _guidStep);
        NetManager.instance.registProtoCallback((uint)8, _guidStepOk);
        NetManager.instance.registProtoCallback((uint)13, _guidStepError);
        NetManager.instance.registProtoCallback((uint)21, _sysAccBan);
        NetManager.instance.registProtoCallback((uint)22, _sysServerClose);
        NetManager.instance.registProtoCallback((uint)40, _illegalWord);
        NetManager.instance.registProtoCallback((uint)41, _dupliLogin);
        NetManager.instance.registProtoCallback((uint)50, _webconfig);
        NetManager.instance.registProtoCallback((uint)66, _activeCodeError);
        NetManager.instance.registProtoCallback((uint)99, _echo);

        _kickClickDele = kickClick;
        _getSkillAfterRoleDele = getSkillAfterRole;
    }

    private static void echo(ProtoDataClass obj)
    {
    }

    private static void reconnectOK(ProtoDataClass obj)
    {
    }

    private static void activeCodeError(ProtoDataClass obj)
    {
        Proto_MSG_SYS_ACTIVE_CODE_ERROR info = obj as Proto_MSG_SYS_ACTIVE_CODE_ERROR;
        // Only reasons 0, 1 and 2 have a message; any other reason shows nothing.
        if (info.reason == 0) {
            ToolTipManager.instance.showNormalMes("该激活码用过了");
        }
        else if (info.reason == 1) {
            ToolTipManager.instance.showNormalMes("无效激活码");
        }
        else if (info.reason == 2) {
            ToolTipManager.instance.showNormalMes("已领取过同类奖品");
        }
    }

    private static void webconfig(ProtoDataClass obj)
    {
        MyLog.LogWarning("tweb:" + obj);
        Proto_MSG_SYS_WEBCONFIG info = obj as Proto_MSG_SYS_WEBCONFIG;
        // The text is stored before tweb_config is dispatched, so listeners can read it from
        // GameData.
        GameData.itn.mp.tWebConfigStr = info.msg;

        MvcEventDispatcher.instance.dispatch(new EventBase("tweb_config"));
    }

    private static void dupliLogin(ProtoDataClass obj)
    {
        // The connection is dropped first; kickClick is passed as the message box callback.
        NetManager.instance.kick();
        MessageBoxManager.instance.addMes(GameData.itn.cfg.getLanguageTipSim(239), _kickClickDele, null, null);
    }

    private static void kickClick(int p1, System.Object info)
    {
        // In the Windows editor the game also returns to the login screen; the SDK logout runs on
        // every platform, the editor included.
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            UIUtil.getGameMode().returnLogin(string.Empty);
        }

        FNSdk.Instance().Logout();
    }

    private static void sysServerClose(DynamicObj obj)
    {
        double time = Convert.ToDouble(obj["open_time"]);
        // A zero open_time shows tip 69 with no date. Any other value is converted, and its year,
        // month, day, hour and minute fill tip 70.
        if (time == 0)
        {
            MessageBoxManager.instance.addMes(string.Format(UIUtil.getLanguageTip(69)), null, null, null);
        }
        else
        {
            DateTime dt = DateUtil.ConvertIntDateTime(time);
            MessageBoxManager.instance.addMes(string.Format(UIUtil.getLanguageTip(70), dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute), null, null, null);
        }
    }

    private static void sysAccBan(DynamicObj obj)
    {
        int time = Convert.ToInt32(obj["time"]);
        DateTime dt = DateUtil.ConvertIntDateTime(time);
        MessageBoxManager.instance.addMes(string.Format(UIUtil.getLanguageTip(71), dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute), null, null, null);
    }

    private static void getSkillAfterRole(EventBase eb)
    {
        // The listener removes itself, so role_create is dispatched once each time it has been
        // added.
        MvcEventDispatcher.instance.removeEventListener("role_skill_fresh", _getSkillAfterRoleDele);
        MvcEventDispatcher.instance.dispatch(new EventBase("role_create"));
    }

    private static void loginOK(ProtoDataClass obj)
    {
        Proto_MSG_SYS_LOGIN_OK logOKObj = obj as Proto_MSG_SYS_LOGIN_OK;
        uint time = logOKObj.time;
        // Server time, player id, login key and data port are all set before loginOk and the
        // login_ok event, so code reacting to them sees the new values.
        GameData.itn.setServerTime(time);

        GameData.itn.mp.id = (int)logOKObj.uid;
        LoginControl.instance.loginKey = logOKObj.key;
        NetManager.instance.setDataPort((int)logOKObj.port);

        LoginControl.instance.loginOk();
        MvcEventDispatcher.instance.dispatch(new EventBase("login_ok"));

        // Clearing the flag makes the next sendGetTimeProto start a fresh request instead of
        // treating an old one as pending.
        _isGetingTime = false;
    }

    private static void updateCurPing2(int nPing)
    {
        // Removal happens before the add and only when more than 10 samples exist, so the list
        // settles at 11 entries. The average uses integer division: samples 100, 120 and 131 sum
        // to 351 and give 117. Count is at least 1 here, so the division is never by zero.
        if (pingList.Count > 10)
        {
            pingList.RemoveAt(0);
        }
        pingList.Add(nPing);
        int pl = 0;
        for (int i = 0; i < pingList.Count; ++i)
        {
            pl += pingList[i];
        }
        pl = pl / pingList.Count;
        GameData.itn.curPing2 = pl;
    }

    private static void sysTime(ProtoDataClass obj)
    {
        _isGetingTime = false;
        Proto_MSG_SYS_TIME pData = obj as Proto_MSG_SYS_TIME;
        uint time = pData.server_unixtime;
        // Ping is measured from _lastSendGetTimeTime, which resends do not move, so it spans from
        // the first unanswered request. For example, sent at 10.0 s, resent at 12.0 s and answered
        // at 12.3 s gives 2300 ms.
        GameData.itn.curPing = (int)((Time.realtimeSinceStartup - _lastSendGetTimeTime) * 1000f);
        updateCurPing2((int)GameData.itn.curPing);
        GameData.itn.setServerTime(time);
    }

    private static float _lastSendGetTimeTime = 0f;
    private static bool _isGetingTime = false;

    public static void sendGetTimeProto(bool showLoading, bool isInitProto)
    {
        // Init requests may go out before server data is loaded; ordinary ones wait for it.
        // Without a connection, the pending state is reset so a later call starts clean.
        if (!NetManager.instance.isConnected() || (!isInitProto && !LoginControl.instance.initedDataFromSvr)) {
            resetSendGetTime();
            return;
        }
        // A request is still unanswered: the time since it was sent is counted as a ping sample,
        // and a new request is sent anyway.
        if (_isGetingTime) {
            float nowTime = Time.realtimeSinceStartup;
            float nowPing = nowTime - _lastSendGetTimeTime;
            GameData.itn.curPing = (int)(nowPing * 1000f);
            updateCurPing2((int)GameData.itn.curPing);
            if (nowPing > 5f) {
                MyLog.LogWarning("send get time ping warning lastSend:" + _lastSendGetTimeTime + " curTime:" + Time.realtimeSinceStartup);
            }
            // The payload is the client clock in milliseconds since startup, truncated to uint.
            Proto_MSG_SYS_GET_TIME getTimeData = new Proto_MSG_SYS_GET_TIME((uint)(Time.realtimeSinceStartup * 1000f));
            getTimeData.isConfirm = showLoading;
            NetManager.instance.sendProto((uint)3, getTimeData, showLoading);
            // nowPing is in seconds and is checked after the resend. Once the wait reaches
            // sendProtoTimeOut, the request just sent is followed by a reset and a closed
            // connection.
            if (nowPing >= NetManager.instance.sendProtoTimeOut) {
                MyLog.LogError("heart time sendTimout:" + nowPing);
                resetSendGetTime();
                NetManager.instance.close();//有心跳包发送处理
            }
        }
        else {
            // First request: mark it pending and record when it was sent, the start point for both
            // ping and timeout.
            _isGetingTime = true;
            _lastSendGetTimeTime = Time.realtimeSinceStartup;
            Proto_MSG_SYS_GET_TIME getTimeData = new Proto_MSG_SYS_GET_TIME((uint)(_lastSendGetTimeTime * 1000f));
            getTimeData.isConfirm = showLoading;
            NetManager.instance.sendProto((uint)3, getTimeData, showLoading);
        }
    }

    public static void resetSendGetTime()
    {
        _isGetingTime = false;
        // Restarting the clock as well as clearing the flag keeps a stale send time out of the
        // next ping sample.
        _lastSendGetTimeTime = Time.realtimeSinceStartup;
    }

    private static void guidStep(DynamicObj obj)
    {
        DynamicObj[] steps = obj["count"] as DynamicObj[];
        for (int i = 0;i < steps.Length; ++i) {
            int step = Convert.ToInt32(steps[i]["step"]);
            int gt = Convert.ToInt32(steps[i]["time"]);
            // Steps already recorded keep their first time; duplicates within the list or from
            // earlier messages are ignored.
            if (!GameData.itn.mp._finishGuids.ContainsKey(step)) {
                GameData.itn.mp._finishGuids.Add(step,DateUtil.ConvertIntDateTime(gt));
            }
        }
        // finishedGuid1 becomes true whenever this message arrives, even with an empty list.
        // finishedGuid2 needs step 2 recorded unless skipAllGuid forces it.
        GuidControl.instance.finishedGuid1 = true;
        GuidControl.instance.finishedGuid2 = GameData.itn.mp._finishGuids.ContainsKey(2);
        if (GameSetting.instance.skipAllGuid)
        {
            GuidControl.instance.finishedGuid2 = true;
        }
    }

    private static void guidStepOk(DynamicObj obj)
    {
        int step = Convert.ToInt32(obj["step"]);
        if (!GameData.itn.mp._finishGuids.ContainsKey(step)) {
            // Unlike guidStep, the completion time here is the local client clock, not a server
            // timestamp.
            GameData.itn.mp._finishGuids.Add(step,DateTime.Now);
        }
        GuidControl.instance.finishedGuid1 = true;
        GuidControl.instance.finishedGuid2 = GameData.itn.mp._finishGuids.ContainsKey(2);
        if (GameSetting.instance.skipAllGuid)
        {
            GuidControl.instance.finishedGuid2 = true;
        }
        MvcEventDispatcher.instance.dispatch(new EventBase("guid_ok"));
    }

    private static void guidStepError(DynamicObj obj)
    {
        MvcEventDispatcher.instance.dispatch(new EventBase("guid_error"));
    }

    private static void illegalWord(DynamicObj msg)
    {
        MessageBoxManager.instance.addMes(UIUtil.getLanguageTip(72), null, null, null);
    }
}
