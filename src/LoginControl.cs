using System.Collections.Generic;
using AutoProtoClass;
using UnityEngine;

/// <summary>
/// 登录控制: sends the login to the address given to NetManager.setLoginIP and sends it again
/// until LOGIN_OK comes back (a login datagram is never resent by MyUdpClient). After LOGIN_OK it
/// asks for the player's data and dispatches "enter_map_ok" once the player's own base info has
/// arrived. A link closed after the login is opened again with a new login, unless the player was
/// kicked or the game is in the background.
/// </summary>
public class LoginControl
{
    const float loginReSendTime = 2f;
    const int lastProtoIDLen = 10;

    private static LoginControl _instance;
    public static LoginControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new LoginControl();
            }
            return _instance;
        }
    }

    public bool sdkLogined;
    public bool selectedSvr;
    public bool isLogined;
    public bool isKicking;
    public bool initedDataFromSvr;
    public bool isNewRoleCreated;
    public bool needRoleCreate;
    public bool applicationFocus = true;

    /// <summary>
    /// The key of the last LOGIN_OK.
    /// </summary>
    public uint loginKey;

    private bool _isLogining;
    private float _lastSendLoginTime;
    private static Queue<uint> _lastProtoIDs = new Queue<uint>();

    /// <summary>
    /// A login is on its way, the first or one after the link was lost.
    /// </summary>
    public bool isLogining
    {
        get { return _isLogining; }
    }

    public LoginControl()
    {
        NetManager.instance.addAllCalBack(recordProtoID);
    }

    /// <summary>
    /// The ids of the last messages received, oldest first.
    /// </summary>
    public static string getlastProtoIDStr()
    {
        return "lastProto:" + string.Join(",", _lastProtoIDs);
    }

    private void recordProtoID(uint protoID, DynamicObj protoData, ProtoDataClass proto)
    {
        if (_lastProtoIDs.Count >= lastProtoIDLen)
        {
            _lastProtoIDs.Dequeue();
        }
        _lastProtoIDs.Enqueue(protoID);
    }

    public void update()
    {
        if (_isLogining)
        {
            if (Time.realtimeSinceStartup - _lastSendLoginTime >= loginReSendTime)
            {
                MyLog.LogWarning("login resend");
                sendLogin();
            }
        }
        else if (isLogined && !isKicking && applicationFocus && !NetManager.instance.isConnected())
        {
            MyLog.LogWarning("relogin");
            sendLogin();
        }
    }

    /// <summary>
    /// Opens a new link and sends the login of the SDK user to the chosen server.
    /// </summary>
    public void sendLogin()
    {
        _isLogining = true;
        _lastSendLoginTime = Time.realtimeSinceStartup;
        NetManager.instance.connect();
        Landebex.SdkUserInfo user = GameData.itn.mp.sdkUserInfo;
        NetManager.instance.sendProto(1, new Proto_MSG_SYS_LOGIN(user.uid, user.uName, GameData.itn.svrData.sID));
    }

    /// <summary>
    /// Called by SysProtoHandler on LOGIN_OK, after the data port is set. The data is asked for on
    /// the first login, not on a relogin; base info last, so the other replies are in when it
    /// marks the data arrived.
    /// </summary>
    public void loginOk()
    {
        _isLogining = false;
        isLogined = true;
        if (initedDataFromSvr)
        {
            return;
        }
        MvcEventDispatcher.instance.addEventListener("player_base_info", baseInfoHandler);
        SysProtoHandler.sendGetTimeProto(false, true);
        NetManager.instance.sendProto(5, new Proto_MSG_SYS_GET_GUID_STEP(), true);
        NetManager.instance.sendProto(62, new Proto_MSG_SYS_LOGIN_CHAT(), true);
        NetManager.instance.sendProto(901, new Proto_MSG_EQUIP_GET_LIST(), true);
        NetManager.instance.sendProto(917, new Proto_MSG_EQUIP_GET_TANK_UNLOCK_LIST(), true);
        NetManager.instance.sendProto(301, new Proto_MSG_ACHIVE_GET_LIST(), true);
        NetManager.instance.sendProto(690, new Proto_MSG_FRIEND_GET_APPLY_INFO(), true);
        NetManager.instance.sendProto(711, new Proto_MSG_SNS_GET_SHIELD_USER(), true);
        NetManager.instance.sendProto((uint)ProtoClientMessageId.MSG_PLAYER_GET_BASE_INFO, new Proto_MSG_PLAYER_GET_BASE_INFO((uint)GameData.itn.mp.id), true);
    }

    private void baseInfoHandler(EventBase e)
    {
        Proto_MSG_PLAYER_BASE_INFO info = (e as EventSimpleParam).objParams as Proto_MSG_PLAYER_BASE_INFO;
        if ((int)info.uid != GameData.itn.mp.id)
        {
            return;
        }
        MvcEventDispatcher.instance.removeEventListener("player_base_info", baseInfoHandler);
        initedDataFromSvr = true;
        MvcEventDispatcher.instance.dispatch(new EventBase("enter_map_ok"));
    }

    /// <summary>
    /// GameModeController has closed the link and cleared the other flags.
    /// </summary>
    public void returnLogin()
    {
        _isLogining = false;
        isLogined = false;
        MvcEventDispatcher.instance.removeEventListener("player_base_info", baseInfoHandler);
    }

    /// <summary>
    /// The SDK answers through GameController.sdkLoginOK.
    /// </summary>
    public void fnsdkLogin()
    {
        if (sdkLogined)
        {
            return;
        }
        FNSdk.Instance().Login();
    }
}
