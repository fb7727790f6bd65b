/*
 * Connects the Unity game to the Android activity. The singleton finds the current activity once,
 * in its constructor. Nearly every public method sends a Java method name and its arguments
 * through one guarded helper, which logs exceptions and does not rethrow them. Payment, sharing
 * and tb-log methods first gather role, server and account values from GameData.itn and pack them
 * as a joined string, as separate arguments or as a query string. Outside Android the activity
 * stays null, so the helper returns false, and several methods check Application.isEditor to
 * return fixed values or to skip work.
 */
using UnityEngine;
using System.Collections;
using System;

[System.Reflection.Obfuscation(Exclude = true)]
public class FNSdk
{
    /// <summary>
    /// Holds the Unity player's currentActivity. It stays null on any platform other than Android,
    /// and then both call helpers return false or null without touching Java.
    /// </summary>
    private AndroidJavaObject javaObject = null;

    private static FNSdk _instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same instance afterwards. There is
    /// no locking around the null check and the assignment.
    /// </summary>
    public static FNSdk Instance()
    {
        if (_instance == null)
        {
            _instance = new FNSdk();
        }
        return _instance;
    }

    /// <summary>
    /// Caches the version name read from Java; an empty value means it has not been fetched yet.
    /// </summary>
    private string _curApkVersion = string.Empty;




    /// <summary>
    /// Reads the static currentActivity field of com.unity3d.player.UnityPlayer, which is where
    /// Unity exposes the running Android activity. Every method name passed later must exist on
    /// that activity's class.
    /// </summary>
    private void InitJavaFunction()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            javaObject = jo;
        }
    }

    public FNSdk()
    {
        InitJavaFunction();
    }

    /// <summary>
    /// Calls the named Java method on the activity with args as a params array. It returns true
    /// only when the Java call finishes without throwing. Outside the editor the call and its
    /// arguments are logged first. A null activity or any exception gives false, and the exception
    /// is logged, so callers learn of failure only from the return value.
    /// </summary>
    private bool CallFnSdkAndroidFunction(string funname, params object[] args)
    {
        if (!Application.isEditor)
        {
            MyLog.LogWarning("call mobile " + funname + " " + CollectionUtil.traceArrStr(args));
        }
        if (null != javaObject)
        {
            try
            {
                javaObject.Call(funname, args);
                return true;
            }
            catch (Exception e)
            {
                MyLog.LogWarning("call mobile error: " + e.ToString() + ":" + e.Message + "  stack:" + e.StackTrace);
                MyLog.LogExption(e);

                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Uses the FNInit constant, so the Java side receives the name initFNSDK.
    /// </summary>
    public void initFnSdk()
    {
        CallFnSdkAndroidFunction(FNSdkAndroidFunction.FNInit);
    }

    /// <summary>
    /// In the editor a fixed version string is returned. Elsewhere the first call asks the activity
    /// for getVersionName and caches the result. This path calls javaObject directly, not through
    /// the guarded helper, so it needs the activity to have been found.
    /// </summary>
    public string getCurApkVersion()
    {
        if (Application.isEditor)
        {
            return "6.0.0.0";
        }
        // If Java returns null or an empty string, the cache stays empty and the next call asks
        // again.
        if(string.IsNullOrEmpty(_curApkVersion))
        {
            _curApkVersion = javaObject.Call<string>("getVersionName");
        }
        return _curApkVersion;
    }

    /// <summary>
    /// Reads a Java field, not a method, named propertyName from the activity as a string. In the
    /// editor, or on any exception, it returns an empty string.
    /// </summary>
    public string getDataJasonStr(string propertyName)
    {
        if (Application.isEditor)
        {
            return string.Empty;
        }
        try
        {
            string str = javaObject.Get<string>(propertyName);
            return str;
        }
        catch (Exception e)
        {
            MyLog.LogExption(e);
            return string.Empty;
        }
    }
    /// <summary>
    /// Works like CallFnSdkAndroidFunction but returns the Java method's string result, and it logs
    /// the call in the editor too. Null means there was no activity or an exception was thrown, so
    /// callers must tell null apart from a real empty result.
    /// </summary>
    public string callAndroidFuncAndReturn(string funname, params object[] args)
    {
        MyLog.LogWarning("call mobile and return " + funname + " " + CollectionUtil.traceArrStr(args));
        if (null != javaObject)
        {
            try
            {
                string str = javaObject.Call<string>(funname, args);
                return str;
            }
            catch (Exception e)
            {
                MyLog.LogWarning("call mobile error: " + e.ToString() + ":" + e.Message + "  stack:" + e.StackTrace);
                MyLog.LogExption(e);
                return null;
            }
        }
        return null;
    }

    public bool isZZSDK()
    {
        // Exact string comparison of the raw pid against two values; any other value, including
        // null, gives false.
        return GameData.itn.mp.sdkUserInfo.rawFnPid == "356" || GameData.itn.mp.sdkUserInfo.rawFnPid == "330";
    }

    public void pay(string productName, string productDesc, string price, string productCount, int rate, string productId
        , string coinName, string serverId, string roleName, string roleId, string level, string callbackInfo
        , string vipLv, string unionId, string svrname, string lastMoney)
    {


        // An empty or null roleName is filled from the role's userName before packing.
        if (string.IsNullOrEmpty(roleName))
        {
            roleName = GameData.itn.mp.role.userName;
        }

        // Field order matters: the receiver can tell the fields apart only by position. A freshly
        // generated pay ID is appended as the seventeenth field, and rate becomes text through
        // concatenation.
        string[] strArr = new string[]{productName, productDesc, price, productCount, rate + string.Empty, productId
        , coinName, serverId, roleName, roleId, level, callbackInfo, vipLv, unionId, svrname, lastMoney, createPayID()};
        // Adding string.Empty turns SeparatorChar into a string for Join. A value that itself
        // contains the separator would shift every later field by one position.
        string str = String.Join(FNSdkCallbackUnity.SeparatorChar + string.Empty, strArr);
        CallFnSdkAndroidFunction("pay", str);
    }
    /// <summary>
    /// Counts share-signing requests. It is static, so it is shared across instances and restarts
    /// at zero each time the process starts.
    /// </summary>
    private static int __shareImgCreateInfo = 0;
    /// <summary>
    /// 分享 加签
    /// </summary>
     public void reqShareImgCreate()
    {
        string accountName =calSkdAccount();
        string roleId = GameData.itn.mp.id + string.Empty;
        string roleName = GameData.itn.mp.name;
        string roleLevel = GameData.itn.mp.playerLevel + string.Empty;
        string serverID = GameData.itn.svrData.sID + string.Empty;
        string  serverName = GameData.itn.svrData.sName;
        __shareImgCreateInfo++;
        string sourceInfo = __shareImgCreateInfo + string.Empty;
        string callBackObjName = "reqShareImgCreateResult";
        CallFnSdkAndroidFunction("reqShareImgCreate", accountName, roleId, roleName, roleLevel, serverID, serverName, sourceInfo, callBackObjName);
    }
    /// <summary>
    /// Sends the same account, role and server fields as reqShareImgCreate, but with an empty
    /// sourceInfo and its own callback name.
    /// </summary>
    public void loadShareConfig()
    {
        string accountName = calSkdAccount();
        string roleId = GameData.itn.mp.id + string.Empty;
        string roleName = GameData.itn.mp.name;
        string roleLevel = GameData.itn.mp.playerLevel + string.Empty;
        string serverID = GameData.itn.svrData.sID + string.Empty;
        string serverName = GameData.itn.svrData.sName;
        string sourceInfo = string.Empty;
        string callBackObjName = "loadShareConfigResult";
        CallFnSdkAndroidFunction("loadShareConfig", accountName, roleId, roleName, roleLevel, serverID, serverName, sourceInfo, callBackObjName);
    }
    public void showShareList()
    {
        // Title and description come from common config 63. Its p4 string is split on commas and
        // the first two pieces are used, so p4 needs at least one comma or the access to index 1
        // throws.
        string[] shareCfg = GameData.itn.cfg.getCommonConfig(63).p4.Split(',');
        string shareTitle = shareCfg[0];
        string shareDesc = shareCfg[1];
        string shareUrl = GameData.itn.mp.shareInfo.url;
        // This is the file that saveShareIcon writes.
        string iconPath = Application.persistentDataPath + "/share_icon.png";
        string accountName = calSkdAccount();
        string roleId = GameData.itn.mp.id + string.Empty;
        string roleName = GameData.itn.mp.name;
        string roleLevel = GameData.itn.mp.playerLevel + string.Empty;
        string serverID = GameData.itn.svrData.sID + string.Empty;
        string shareFrom = "game_home";
        string sourceInfo = string.Empty;
        CallFnSdkAndroidFunction("showShareList", shareTitle, shareDesc, shareUrl, iconPath, accountName, roleId, roleName, roleLevel, serverID, shareFrom, sourceInfo);
    }
    /// <summary>
    /// Sends the same eleven arguments as showShareList, with shareName appended as the twelfth.
    /// </summary>
    public void shareTo(string shareName)
    {
        string[] shareCfg = GameData.itn.cfg.getCommonConfig(63).p4.Split(',');
        string shareTitle = shareCfg[0];
        string shareDesc = shareCfg[1];
        string shareUrl = GameData.itn.mp.shareInfo.url;
        string iconPath = Application.persistentDataPath + "/share_icon.png";
        string accountName = calSkdAccount();
        string roleId = GameData.itn.mp.id + string.Empty;
        string roleName = GameData.itn.mp.name;
        string roleLevel = GameData.itn.mp.playerLevel + string.Empty;
        string serverID = GameData.itn.svrData.sID + string.Empty;
        string shareFrom = "game_home";
        string sourceInfo = string.Empty;
        CallFnSdkAndroidFunction("shareTo", shareTitle, shareDesc, shareUrl, iconPath, accountName, roleId, roleName, roleLevel, serverID, shareFrom, sourceInfo, shareName);
    }
    /// <summary>
    /// Joins channel and uid with an underscore; for example, channel "a" and uid "42" give "a_42".
    /// </summary>
    public string calSkdAccount()
    {
        return GameData.itn.mp.sdkUserInfo.myChannel + "_" + GameData.itn.mp.sdkUserInfo.uid;
    }

    /// <summary>
    /// Builds a pay ID from the server time formatted as yyMMddhhmmss (twelve digits, with hh on a
    /// 12-hour clock), followed by a random number padded to three digits. Random.Range with int
    /// arguments excludes the upper bound, so the suffix runs from 001 to 998. A roll of 7 becomes
    /// 007, which gives a 15-character ID.
    /// </summary>
    public static string createPayID()
    {
        DateTime  date = GameData.itn.serverTime;
        string str = date.ToString("yyMMddhhmmss");
        str += string.Format("{0:000}", UnityEngine.Random.Range(1, 999)) + string.Empty;
        return str;
    }
    public void SetDebug(string isDebug)
    {
        CallFnSdkAndroidFunction("setDebug", isDebug);
    }

    /// <summary>
    /// In the editor the URL opens through Application.OpenURL; elsewhere it is passed to the Java
    /// openWeb method.
    /// </summary>
    public void openWeb(string url)
    {
        MyLog.LogWarning("open web " + url); 
        if (Application.isEditor)
        {
            Application.OpenURL(url);
        }
        else
        {
            CallFnSdkAndroidFunction("openWeb", url);
        }
    }
    public void SetAndroidCallbackUnityObjectName(string gameObjectName)
    {
        CallFnSdkAndroidFunction("setAndroidCallbackUnityObjectName", gameObjectName);
    }

    public void Login()
    {
        CallFnSdkAndroidFunction("login");
    }

    /// <summary>
    /// Unlike pay, this sends each order field as its own argument and passes rate as an int,
    /// making twelve arguments in total. No pay ID is generated.
    /// </summary>
    public void Pay(string productName, string productDesc, string price, string productCount, int rate
        , string productId, string coinName, string serverId, string roleName, string roleId
        , string level, string callbackInfo)
    {
        CallFnSdkAndroidFunction("pay", productName, productDesc, price, productCount, rate, productId
        , coinName, serverId, roleName, roleId, level, callbackInfo);
    }

    public void ShowUserCenter()
    {
        CallFnSdkAndroidFunction("showUserCenter");
    }



    public void ShowGameCenter()
    {
        CallFnSdkAndroidFunction("showGameCenter");
    }

    public void ShowBBS()
    {
        CallFnSdkAndroidFunction("showBBS");
    }

    public void ShowExitDialog()
    {
        CallFnSdkAndroidFunction("showExitDialog");
    }

    public void ShowFloatBar()
    {
        CallFnSdkAndroidFunction("showFloatBar");
    }

    public void HideFloatBar()
    {
        CallFnSdkAndroidFunction("hideFloatBar");
    }

    public void Logout()
    {
        CallFnSdkAndroidFunction("logout");
    }

    public void SwitchUser()
    {
        CallFnSdkAndroidFunction("switchUser");
    }

    public void ReleaseSDKAndExitApp()
    {
        CallFnSdkAndroidFunction("releaseSDKAndExitApp");
    }

    public void CheckUpdate()
    {
        CallFnSdkAndroidFunction("checkUpdate");
    }

    public void InitSupportFuncCallBackUnity()
    {
        CallFnSdkAndroidFunction("initSupportFuncCallBackUnity");
    }

    #region Qihoo
    /// <summary>
    /// 360
    /// </summary>
    public void QihooRegRealName()
    {
        CallFnSdkAndroidFunction("qihooRegRealName");
    }
    /// <summary>
	/// 360
	/// </summary>
	public void QihooQueryAntiAddiction()
    {
        CallFnSdkAndroidFunction("qihooQueryAntiAddiction");
    }
    #endregion

    #region UC 和当乐的
    public void UcShowVipPage()
    {
        CallFnSdkAndroidFunction("ucShowVipPage");
    }
    #endregion

    #region Momo
    public void MomoGetFriendList()
    {
        CallFnSdkAndroidFunction("momoGetFriendList");
    }

    public void MomoGetUserInfo()
    {
        CallFnSdkAndroidFunction("momoGetUserInfo");
    }
    /// <summary>
    /// Calls the same Java method as MomoGetUserInfo, with otherUserId as its only argument.
    /// </summary>
    public void MomoGetOtherUserInfo(string otherUserId)
    {
        CallFnSdkAndroidFunction("momoGetUserInfo", otherUserId);
    }

    public void MomoGetShareWithUiItent()
    {
        CallFnSdkAndroidFunction("momoGetShareWithUiItent");
    }

    public void MomoShareToFeed()
    {
        CallFnSdkAndroidFunction("momoShareToFeed");
    }

    public void MomoShareToFriend()
    {
        CallFnSdkAndroidFunction("momoShareToFriend");
    }

    public void MomoShowUserCenterLogo()
    {
        CallFnSdkAndroidFunction("momoShowUserCenterLogo");
    }

    public void MomoHideUserCenterLogo()
    {
        CallFnSdkAndroidFunction("momoHideUserCenterLogo");
    }

    public void MomoShowUserCenter()
    {
        CallFnSdkAndroidFunction("momoShowUserCenter");
    }

    public void MomoFeedback()
    {
        CallFnSdkAndroidFunction("momoFeedback");
    }
    #endregion

    #region 日志
    /// <summary>
    /// Each Log method passes its strings by position to the Java method of the matching name, so
    /// the argument order here must match that method.
    /// </summary>
    public void LogLoginFinish(string userId)
    {
        CallFnSdkAndroidFunction("logLoginFinish", userId);
    }

    public void LogSelectServer(string roleLevel, string userName, string serverId)
    {
        CallFnSdkAndroidFunction("logSelectServer", roleLevel, userName, serverId);
    }

    public void LogCreateRole(string roleId, string roleName, string serverId, string serverName)
    {
        CallFnSdkAndroidFunction("logCreateRole", roleId, roleName, serverId, serverName);
    }

    public void LogEnterGame(string roleId, string roleName, string roleLevel, string serverId, string serverName)
    {
        CallFnSdkAndroidFunction("logEnterGame", roleId, roleName, roleLevel, serverId, serverName);
    }

    public void LogRoleLevel(string roleLevel, string serverId)
    {
        CallFnSdkAndroidFunction("logRoleLevel", roleLevel, serverId);
    }
    #endregion



    public void openAccountSet()
    {
        CallFnSdkAndroidFunction("openAccountSet");
    }
    /// <summary>
    /// The Java method name is fixed; funcName travels as the argument.
    /// </summary>
    public void invokeSpecialFunc(string funcName)
    {
        CallFnSdkAndroidFunction("invokeSpecialFunc", funcName);
    }
    /// <summary>
    /// Loads the share icon texture through ResManager, encodes it with EncodeToJPG and writes the
    /// bytes to persistentDataPath/share_icon.png. That is the icon path that showShareList and
    /// shareTo pass to Java. A missing texture means nothing is written, and any exception is
    /// logged and not rethrown.
    /// </summary>
    public void saveShareIcon()
    {
        try
        {
            Texture2D tex = ResManager.instance.getRes("tt_game_share_icon") as Texture2D;
            if (tex != null)
            {
                byte[] bytes = tex.EncodeToJPG();

                string path = Application.persistentDataPath + "/share_icon.png";
                System.IO.File.WriteAllBytes(path, bytes);
                MyLog.LogWarning("save size:" + bytes.Length+" path:"+path);
            }
        
        }
        catch (Exception ex)
        {
            MyLog.LogExption(ex);
        }

    }
    /// <summary>
    /// The bytes are sent Base64-encoded because the Java call takes a string. A null data array
    /// makes ToBase64String throw, and nothing here catches it.
    /// </summary>
    public void saveImgToCamera(byte[] data)
    {
      
        string str = System.Convert.ToBase64String(data);
        CallFnSdkAndroidFunction("saveImgToCamera", str);
    }

    /// <summary>
    /// Tries the three-argument Java call with "256" first. If the helper reports failure, it
    /// retries with only msg and from. With a null activity both calls return false, so both are
    /// attempted.
    /// </summary>
    public void getCameraPhoto(string msg,string from)
    {
        bool  ret = CallFnSdkAndroidFunction("getCameraPhoto", msg, from,"256");
        if(!ret)
        {
            CallFnSdkAndroidFunction("getCameraPhoto", msg, from);
        }
    }

    public void copyClipbord(string mes)
    {
        CallFnSdkAndroidFunction("copyClipbord", mes);
    }
    /// <summary>
    /// Shape of the JSON sent by setPlayerInfo. LitJson serialises the public fields, so the field
    /// names become the JSON keys.
    /// </summary>
    private class GameToMobileInfo
    {
       public  int uid;
       public int level;
       public string uName = string.Empty;
       public string svrID=string.Empty;
       public string svrName=string.Empty;
    }
    /// <summary>
    /// Starting JSON for every tb log. It sets only platform and device, so the other
    /// tbEventLogInfo fields keep their initial values. It is public, so it can be replaced before
    /// sending.
    /// </summary>
    public string tbInfoStr = "{\"platform\":\"0\",\"device\":\"pc_editor\"}";
    /// <summary>
    /// The send methods turn every public field here, in the order GetFields returns them, into a
    /// query parameter. Adding a field therefore adds a parameter to every tb log.
    /// </summary>
    public class tbEventLogInfo
    {
        public int event_id;
        public int happend_time;
        public string platform=string.Empty;
        public string device = string.Empty;
        public string role_id = string.Empty;
        public string account_name =     string.Empty;
        public string user_ip =     string.Empty;
        public string did =     string.Empty;
        public string game_version =     string.Empty;
        public string os=string.Empty;
        public string os_version = string.Empty;
        public string device_name=string.Empty;
        public string screen = string.Empty;
        public string mno=string.Empty;//设备运营商
        public string nm=string.Empty;
        public string appInfo =     string.Empty;

    }
    /// <summary>
    /// Returns early unless GameSetting.instance.mobileLogin is true. Otherwise it copies the role
    /// id, level and name and the server id and name into GameToMobileInfo, and sends the LitJson
    /// string to the Java setGameInfo method.
    /// </summary>
    public void setPlayerInfo(string info)
    {
        if (!GameSetting.instance.mobileLogin)
        {
            return;
        }
        GameToMobileInfo gameInfo = new GameToMobileInfo();
            gameInfo.uid = GameData.itn.mp.id;
            gameInfo.level = GameData.itn.mp.playerLevel;
            gameInfo.uName = GameData.itn.mp.name;
            gameInfo.svrID = GameData.itn.svrData.sID+string.Empty;
            gameInfo.svrName = GameData.itn.svrData.sName;
        string json = LitJson.JsonMapper.ToJson(gameInfo);
        CallFnSdkAndroidFunction("setGameInfo", json);
    }
    /// <summary>
    /// Skipped in the editor. The request is started in a coroutine, and this method returns
    /// without waiting for it.
    /// </summary>
    public void sendTbEventLog(int eventid)
    {
        if(Application.isEditor)
        {
            return;
        }
        // ToObject fills only the keys present in tbInfoStr; the other fields keep their
        // initialisers.
        tbEventLogInfo eventinfo= LitJson.JsonMapper.ToObject<tbEventLogInfo>(tbInfoStr);

        eventinfo.event_id = eventid;
        eventinfo.role_id = GameData.itn.mp.id + string.Empty;
        // The account name is filled only after SDK login; before that it stays empty.
        if (LoginControl.instance.sdkLogined)
        {
            eventinfo.account_name = GameData.itn.mp.sdkUserInfo.uid;
        }
        // The time comes from the device clock and is cast to int, unlike createPayID, which uses
        // server time.
        eventinfo.happend_time = (int)DateUtil.ConvertDateTimeInt(System.DateTime.Now);
        string serverUrl = gettbLogUrl();

        serverUrl += "?protostr=event&";
        // Each field becomes name=value with a URL-escaped value, and fields are joined with &
        // with none after the last. For example, fields a=1 and b="x y" give
        // "?protostr=event&a=1&b=x+y".
        System.Reflection.FieldInfo[] finfo= eventinfo.GetType().GetFields();
        for(int i = 0; i < finfo.Length; i++)
        {
           // Concatenating string.Empty turns a null string into an empty value and an int into
           // its decimal text.
           string value = finfo[i].Name + "="+WWW.EscapeURL( finfo[i].GetValue(eventinfo)+ string.Empty);
            if(i!= finfo.Length-1)
            {
                value += "&";
            }
            serverUrl += value;
        }


        StartCoroutineFunObj.starFuncStatic(sendEventLogWWW(serverUrl));
    }
    /// <summary>
    /// Same steps as sendTbEventLog, but with protostr=login. It adds dim_level and a fixed
    /// login_map_id of 1 ahead of the reflected fields, and it does not set event_id.
    /// </summary>
    public void sendTbLoginLog()
    {
        if (Application.isEditor)
        {
            return;
        }
        tbEventLogInfo eventinfo = LitJson.JsonMapper.ToObject<tbEventLogInfo>(tbInfoStr);
        eventinfo.role_id = GameData.itn.mp.id + string.Empty;
        if (LoginControl.instance.sdkLogined)
        {
            eventinfo.account_name = GameData.itn.mp.sdkUserInfo.uid;
        }
        eventinfo.happend_time = (int)DateUtil.ConvertDateTimeInt(System.DateTime.Now);
        string serverUrl = gettbLogUrl();
        serverUrl += "?protostr=login&";
        serverUrl += "dim_level=" + GameData.itn.mp.playerLevel + "&";
        serverUrl += "login_map_id=" + 1 + "&";
        System.Reflection.FieldInfo[] finfo = eventinfo.GetType().GetFields();
        for (int i = 0; i < finfo.Length; i++)
        {
            string value = finfo[i].Name + "=" + WWW.EscapeURL(finfo[i].GetValue(eventinfo) + string.Empty);
            if (i != finfo.Length - 1)
            {
                value += "&";
            }
            serverUrl += value;
        }
        MyLog.LogWarning("send login tb log " + serverUrl);
        StartCoroutineFunObj.starFuncStatic(sendEventLogWWW(serverUrl));
    }

    /// <summary>
    /// Uses the p4 of common config 65 when that config exists, and a built-in address otherwise.
    /// In the editor a separate fixed address overrides both.
    /// </summary>
    private string gettbLogUrl()
    {
        var cfg = GameData.itn.cfg.getCommonConfig(65);
        string url = "http://203.0.113.10:8009/tlog";
        if (cfg != null)
        {
            url = cfg.p4;
        }
        if (Application.isEditor)
        {
            url = "http://192.168.1.70:8009/tlog";
        }
        return url;
    }
    /// <summary>
    /// Waits for the request to finish and only logs an error. The response body is ignored and
    /// nothing is retried.
    /// </summary>
    private IEnumerator sendEventLogWWW(string url)
    {
        WWW www = new WWW(url);
        yield return www;
        if (!string.IsNullOrEmpty(www.error))
        {
            MyLog.LogWarning("log error:" + www.error + "\nurl:" + www.url);
        }
    }


}


/// <summary>
/// Java method names as constants. FNSdk uses FNInit, while its other methods pass the same names
/// as literals, so a renamed Java method has to be changed in both places.
/// </summary>
public class FNSdkAndroidFunction
{
    public const string FNInit = "initFNSDK";
    public const string SetDebug = "setDebug";
    public const string SetAndroidCallbackUnityObjectName = "setAndroidCallbackUnityObjectName";
    public const string Login = "login";
    public const string Pay = "pay";
    public const string ShowUserCenter = "showUserCenter";
    public const string ShowBBS = "showBBS";
    public const string ShowGameCenter = "showGameCenter";
    public const string ShowFloatBar = "showFloatBar";
    public const string HideFloatBar = "hideFloatBar";
    public const string Logout = "logout";
    public const string SwitchUser = "switchUser";
    public const string ReleaseSDKAndExitApp = "releaseSDKAndExitApp";
    public const string ShowExitDialog = "showExitDialog";
    public const string CheckUpdate = "checkUpdate";
    public const string InitSupportFuncCallBackUnity = "initSupportFuncCallBackUnity";
    public const string OpenWeb = "openWeb";
    public const string QihooRegRealName = "qihooRegRealName";
    public const string QihooQueryAntiAddiction = "qihooQueryAntiAddiction";
    public const string UcShowVipPage = "ucShowVipPage";
    public const string MomoGetFriendList = "momoGetFriendList";
    public const string MomoGetUserInfo = "momoGetUserInfo";
    public const string MomoGetShareWithUiItent = "momoGetShareWithUiItent";
    public const string MomoShareToFeed = "momoShareToFeed";
    public const string MomoShareToFriend = "momoShareToFriend";
    public const string MomoShowUserCenterLogo = "momoShowUserCenterLogo";
    public const string MomoHideUserCenterLogo = "momoHideUserCenterLogo";
    public const string MomoShowUserCenter = "momoShowUserCenter";
    public const string MomoFeedback = "momoFeedback";
    public const string MobileShake = "mobileShake";
    public const string LogLoginFinish = "logLoginFinish";
    public const string LogSelectServer = "logSelectServer";
    public const string LogCreateRole = "logCreateRole";
    public const string LogEnterGame = "logEnterGame";
    public const string LogRoleLevel = "logRoleLevel";

    public const string openAccountSet = "openAccountSet";
    public const string invokeSpecialFunc = "invokeSpecialFunc";
    public const string setGameInfo = "setGameInfo";

  
}
