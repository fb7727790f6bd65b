/*
 * Handles callback messages for SDK initialization, payment, sharing, camera images and chat, each
 * given as one string whose fields are joined by SeparatorChar. Most chat and share handlers treat
 * field 0 equal to "1" as success, and several read JSON from field 2 or error text from field 1.
 * They then update shared state held by GameData, FnChat or FNSdk and dispatch MvcEventDispatcher
 * events for the UI. Awake must run first: it publishes Instance and seeds the feature table that
 * FnSdkInitSupprotFunction later overwrites. The init callbacks set the static initState before
 * calling GameResUpdateMan.checkSdkInit, so that check can read the outcome.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

[System.Reflection.Obfuscation(Exclude = true)]
public class FNSdkCallbackUnity : MonoBehaviour
{
    /// <summary>
    /// Field delimiter for every callback message: the character with code 1, so
    /// "1&lt;sep&gt;text&lt;sep&gt;{json}" splits into status, text and JSON fields. It is public,
    /// static and writable, so changing it changes parsing in every handler.
    /// </summary>
    public static char SeparatorChar = Convert.ToChar((byte)1);
    /// <summary>
    /// Target shape for the JSON in field 2 of the chat status callbacks; only the status string is
    /// mapped.
    /// </summary>
    public class FnChatStatuData
    {
        public string status;
    }
    /// <summary>
    /// Shared init outcome: 0 until an init callback arrives, 1 after FnSdkInitOK, 2 after
    /// FnSdkInitFailed.
    /// </summary>
    public static int initState = 0;

    /// <summary>
    /// Feature name to enabled flag; both IsSupportFunction and FnSdkInitSupprotFunction need it to
    /// have been created by Awake first.
    /// </summary>
    private Dictionary<string, bool> _supportFunction;
    /// <summary>
    /// Set in Awake; if several of these components awaken, the last one wins.
    /// </summary>
    public static FNSdkCallbackUnity Instance;
    
    /// <summary>
    /// Last message text recorded by the init, login, version and payment handlers; the share,
    /// image and chat handlers leave it unchanged.
    /// </summary>
    public string CallbackMsg = string.Empty;


    /// <summary>
    /// Order matters: Instance and the feature table must exist before any callback reaches this
    /// component.
    /// </summary>
    public void Awake()
    {
        Instance = this;
        InitSupportFunction();
    }

    /// <summary>
    /// Seeds every known feature as false, so IsSupportFunction answers false until the SDK reports
    /// otherwise; Add throws on a duplicate key, and each constant used here has a distinct value.
    /// </summary>
    void InitSupportFunction()
    {
        _supportFunction = new Dictionary<string, bool>();
        _supportFunction.Add(FNSdkSupportFunction.FUNC_hideFloatBar, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_logout, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showBBS, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showFloatBar, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showGameCenter, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showPlatformExitDialog, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_showUserCenter, false);
        _supportFunction.Add(FNSdkSupportFunction.FUNC_switchUser, false);
    }

    #region init
    public void FnSdkInitOK(string msg)
    {
        CallbackMsg = "Function name : FnSdkInitOK, msg:" + msg;
        // Field 0 is stored raw on FNSdk as tbInfoStr and field 1 is the user-info JSON.
        String[] msgArr = msg.Split(SeparatorChar);
        // Set before checkSdkInit runs, so that call can read the success state.
        initState = 1;
        FNSdk.Instance().tbInfoStr = msgArr[0];
        // The JSON must map onto Landebex.SdkUserInfo. A malformed payload throws here, before
        // initConfig and checkSdkInit run.
        GameData.itn.mp.sdkUserInfo = JsonMapper.ToObject<Landebex.SdkUserInfo>(msgArr[1]);

        // The message is logged here only when the parsed rawFnPid differs from "0", while the
        // failure path always logs.
        if (GameData.itn.mp.sdkUserInfo.rawFnPid != "0")
        {
            MyLog.LogWarning(CallbackMsg);
        }

        // On success initConfig runs before checkSdkInit; the failure path calls only
        // checkSdkInit.
        GameResUpdateMan.instance.initConfig();
        GameResUpdateMan.instance.checkSdkInit();
    }


    public void FnSdkInitFailed(string msg)
    {

        CallbackMsg = "Function name : FnSdkInitFailed, msg:" + msg;
        MyLog.LogWarning(CallbackMsg);

        // initState becomes 2 and checkSdkInit is still called, so that check has to handle both
        // outcomes.
        initState = 2;
        GameResUpdateMan.instance.checkSdkInit();
    }


    public void LoginComplete(string msg)
    {
        CallbackMsg = "Function name : LoginComplete, msg:" + msg;
        MyLog.LogWarning(CallbackMsg);
    }

    /// <summary>
    /// 退出登录成功
    /// </summary>
    /// <param name="msg"></param>
    public void LoginOutSuccess(string msg)
    {
        CallbackMsg = "Function name : LoginOutSuccess, msg:" + msg;
        MyLog.LogWarning(CallbackMsg);
    }

    /// <summary>
    /// 没有了最新版本的适配包(相关java端未使用)
    /// </summary>
    /// <param name="msg"></param>
    public void FnSdkNotNewVersion(string msg)
    {
        CallbackMsg = "Function name : FnSdkNotNewVersion, msg:" + msg;
        MyLog.LogWarning(CallbackMsg);
    }



    /// <summary>
    /// 支付成功后的回调函数
    /// </summary>
    /// <param name="msg"></param>
    public void FnSdkPaySuccess(string msg)
    {
        CallbackMsg = "Function name : FnSdkPaySuccess, msg:" + msg;
        MyLog.LogWarning(CallbackMsg);
    }


    /// <summary>
    /// 支付回调
    ///     支付结果返回状态码, 
    ///1-成功，
    ///2-失败，
    ///3-中途退出，
    ///4-订单异常，可以不考虑
    ///5-其它错误
    /// </summary>
    /// <param name="msg"></param>
    public void payResult(string msg)
    {
        CallbackMsg = "Function name : payResult, msg:" + msg;
        MyLog.LogWarning(CallbackMsg);

        // Field 0 carries the status code listed above; no other field is read.
        string[] msgArr = msg.Split(SeparatorChar);
        switch (msgArr[0])
        {
            case "1":
                break;
            case "2":
                break;
            case "3":
                break;
            case "4":
                break;
            case "5":
                break;
        }
    }

    /// <summary>
    /// sdk告诉当前APP需要哪些功能
    /// </summary>
    /// <param name="msg"></param>
    public void FnSdkInitSupprotFunction(string msg)
    {
        CallbackMsg = "Function name : FnSdkInitSupprotFunction, msg:" + msg;
        string[] msgArr = msg.Split(SeparatorChar);
        // Fields come as name/value pairs: "showBBS<sep>true<sep>logout<sep>false" sets showBBS to
        // true and logout to false. Only the exact lowercase "true" enables a feature, and names
        // not seeded in Awake are added as new entries.
        for (int i = 0; i < msgArr.Length; i += 2)
        {
            string key = msgArr[i];
            string value = msgArr[i + 1];
            bool isSupport = value == "true" ? true : false;
            if (_supportFunction.ContainsKey(key))
            {
                _supportFunction[key] = isSupport;
            }
            else
            {
                _supportFunction.Add(key, isSupport);
            }
        }
       
    }

    /// <summary>
    /// Names that were never registered answer false rather than throwing.
    /// </summary>
    public bool IsSupportFunction(string functionName)
    {
        if (_supportFunction.ContainsKey(functionName))
        {
            return _supportFunction[functionName];
        }
        return false;
    }
    #endregion

    #region 分享
    /// <summary>
    /// On status "1", fields 1 through 9 are copied into shareInfo in a fixed order: callback info,
    /// url, full url, icon url, title, description, width, height, QR data. Any other status shows
    /// a tooltip and keeps the previous shareInfo. share_result is dispatched either way, so
    /// listeners must not assume success.
    /// </summary>
    public void reqShareImgCreateResult(string msg)
    {
        MyLog.LogWarning("reqShareImgCreateResult " + msg);

        string[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            string callbackInfo = msgData[1];
            string url = msgData[2];
            string fullurl = msgData[3];
            string iconurl = msgData[4];
            string title = msgData[5];
            string desc = msgData[6];
            string bwidth = msgData[7];
            string bheight = msgData[8];
            string qrdata = msgData[9];

            GameData.itn.mp.shareInfo.callbackInfo = callbackInfo;
            GameData.itn.mp.shareInfo.url = url;
            GameData.itn.mp.shareInfo.fullurl = fullurl;
            GameData.itn.mp.shareInfo.iconurl = iconurl;
            GameData.itn.mp.shareInfo.title = title;
            GameData.itn.mp.shareInfo.desc = desc;
            GameData.itn.mp.shareInfo.bwidth = bwidth;
            GameData.itn.mp.shareInfo.bheight = bheight;
            GameData.itn.mp.shareInfo.qrdata = qrdata;
        }
        else
        {
            ToolTipManager.instance.showNormalMes("获取链接失败");
        }

        MvcEventDispatcher.instance.dispatch(new EventBase("share_result"));
    }

    /// <summary>
    /// On status "1", field 2 is a comma-separated list that replaces shareInfo.surportList; any
    /// other status leaves the list as it was.
    /// </summary>
    public void loadShareConfigResult(string msg)
    {
        MyLog.LogWarning("loadShareConfigResult " + msg);
        string[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            string json = msgData[1];
            string[] surportList = msgData[2].Split(',');
            GameData.itn.mp.shareInfo.surportList = new List<string>(surportList);
        }
        else
        {
        }
    }
    #endregion

    #region get img

    /// <summary>
    /// Fields 0 and 1 give the starting texture size and field 4 holds the image as base64.
    /// LoadImage resizes the texture to the decoded image, which is re-encoded as JPG, saved under
    /// a fixed name in persistentDataPath (overwriting the previous file) and passed to
    /// FnChat.uploadPhoto. Any exception from parsing, decoding or writing is logged and shown as a
    /// tooltip.
    /// </summary>
    public void getCameraPhotoOnBack(string msg)
    {
        MyLog.LogWarning("getCameraPhotoOnBack " + msg);
        string[] msgData = msg.Split(SeparatorChar);
        try
        {

            int w = Convert.ToInt32(msgData[0]);
            int h = Convert.ToInt32(msgData[1]);
            Texture2D tTexture = new Texture2D(w, h);

            byte[] bih = Convert.FromBase64String(msgData[4]);
            MyLog.LogWarning("img data len " + bih.Length);
            tTexture.LoadImage(bih);





            byte[] bytes = tTexture.EncodeToJPG();
            string path = Application.persistentDataPath + System.IO.Path.DirectorySeparatorChar + "get_camera_img_tmp.jpg";
            System.IO.File.WriteAllBytes(path, bytes);
            FnChat.instance.uploadPhoto(path, "photo");
            DebugPanel._panel._tTexture.mainTexture =tTexture;
        }
        catch (Exception e)
        {
            MyLog.LogExption(e);
            ToolTipManager.instance.showNormalMes("上传图片失败");
        }
    }
    #endregion

    #region chat

    /// <summary>
    /// Negative when v1 is lower, zero when equal, positive when higher, by subtracting the packed
    /// values from calVersionV.
    /// </summary>
    public int compareVersion(string v1, string v2)
    {
        int n1 = calVersionV(v1);
        int n2 = calVersionV(v2);
        return n1 - n2;
    }

    /// <summary>
    /// Packs dotted parts in base 100: "1.2.3" gives ((0*100+1)*100+2)*100+3 = 10203, so the order
    /// matches while every part stays below 100. Null or empty gives 0, and a non-numeric part
    /// makes Convert.ToInt32 throw a FormatException.
    /// </summary>
    int calVersionV(string v)
    {
        if (string.IsNullOrEmpty(v))
        {
            return 0;
        }

        string[] list = v.Split('.');

        int iv = 0;
        for (int i = 0; i < list.Length; i++)
        {
            iv *= 100;
            iv += Convert.ToInt32(list[i]);
        }

        return iv;
    }

    /// <summary>
    /// Only sets FnChat.isInited; the message is logged, not parsed.
    /// </summary>
    void fnchat_initOK(string msg)
    {
        MyLog.LogWarning("fnchat_initOK " + msg);
        FnChat.instance.isInited = true;
    }

    void observeLoginChangeOnBack(string msg)
    {


        MyLog.LogWarning("observeLoginChangeOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        // Field 2 holds JSON whose status is compared, ignoring case, with succ, fail, break and
        // login_other_place.
        FnChatStatuData pmsg = JsonMapper.ToObject<FnChatStatuData>(msgData[2]);
        if (pmsg.status.Equals("succ", StringComparison.CurrentCultureIgnoreCase))
        {
 
        }
        else if (pmsg.status.Equals("fail", StringComparison.CurrentCultureIgnoreCase))
        {
  
        }
        else if (pmsg.status.Equals("break", StringComparison.CurrentCultureIgnoreCase))
        {
        }
        else if (pmsg.status.Equals("login_other_place", StringComparison.CurrentCultureIgnoreCase))
        {
 
        }
    }

    /// <summary>
    /// Only "succ" changes state, by setting isLoginded; fail and break leave the flag as it was,
    /// so this handler never clears it.
    /// </summary>
    void observeConnStatusOnBack(string msg)
    {
        MyLog.LogWarning("observeConnStatusOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        FnChatStatuData pmsg = JsonMapper.ToObject<FnChatStatuData>(msgData[2]);
        if (pmsg.status.Equals("succ", StringComparison.CurrentCultureIgnoreCase))
        {
            FnChat.instance.isLoginded = true; 
        }
        else if (pmsg.status.Equals("fail", StringComparison.CurrentCultureIgnoreCase))
        {

        }
        else if (pmsg.status.Equals("break", StringComparison.CurrentCultureIgnoreCase))
        {
        }
    }

    void mChatUIListenerOnBack(string msg)
    {
        MyLog.LogWarning("mChatUIListenerOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        { 
            
        }
    }

    /// <summary>
    /// Status "1" sets isLoginded; any other status leaves it untouched.
    /// </summary>
    void chatLoginOnBack(string msg)
    {
        MyLog.LogWarning("chatLoginOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            FnChat.instance.isLoginded = true; 
        }
        else
        {
        }
    }

    /// <summary>
    /// Logs only outside the editor. On status "1" it marks the chat login, fills the player's own
    /// chat profile from GameData, and then requests the default avatar list and the player's photo
    /// list.
    /// </summary>
    public void chatsetLoginOnBack(string msg)
    {
        if (!Application.isEditor)
        {
            MyLog.LogWarning("chatsetLoginOnBack " + msg);
        }
        
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        { 
            FnChat.instance.isLoginded = true;
           
            FnChat.instance.me.uData.uuid = FnChat.getMeUUid();
            FnChat.instance.me.uData.nick = GameData.itn.mp.name;
            // Concatenating with string.Empty turns values into strings; a null faceUrl becomes an
            // empty string, and the numeric playerLevel below becomes its text.
            FnChat.instance.me.uData.avatar = GameData.itn.mp.role.faceUrl + string.Empty;
            FnChat.instance.me.uData.sex = FnChat.getSexStr(GameData.itn.mp.role.sex);
            FnChat.instance.me.uData.addr = GameData.itn.mp.role.region;
            FnChat.instance.me.uData.level = GameData.itn.mp.playerLevel + string.Empty;
            FnChat.instance.fetchDefaultAvatarList();
            FnChat.instance.fetchPhotoList(FnChat.instance.me.uData.uuid);
        }
        else
        {
        }
    }

    void showChatUIOnBack(string msg)
    {
        MyLog.LogWarning("showChatUIOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
 
        }
        else
        {
        }
    }

    void getTotalUnreadCountOnBack(string msg)
    {
        MyLog.LogWarning("getTotalUnreadCountOnBack " + msg);
    }

    void checkIsOpenGlobalMsgNotifyOnBack(string msg)
    {
        MyLog.LogWarning("checkIsOpenGlobalMsgNotifyOnBack " + msg);
    }

    void showChatToOnBack(string msg)
    {
        MyLog.LogWarning("showChatToOnBack " + msg);
    }

    void joinChannelOnBack(string msg)
    {
        MyLog.LogWarning("joinChannelOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void exitChannelOnBack(string msg)
    {
        MyLog.LogWarning("exitChannelOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void changeChannelNameOnBack(string msg)
    {
        MyLog.LogWarning("changeChannelNameOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void sendMsgClickableOnBack(string msg)
    {
        MyLog.LogWarning("sendMsgClickableOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void sendMsgClickableDisableOnBack(string msg)
    {
        MyLog.LogWarning("sendMsgClickableDisableOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void sendMsgOnBack(string msg)
    {
        MyLog.LogWarning("sendMsgOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void mSocialUIListenerOnBack(string msg)
    {
        MyLog.LogWarning("mSocialUIListenerOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    /// <summary>
    /// Field 2 is the user JSON. setFnChatUserData stores it and returns the full record, which is
    /// logged as JSON; then the icon check runs and fnchat_user_info_update carries the record to
    /// listeners.
    /// </summary>
    void updateUserInfoOnBack(string msg)
    {
        MyLog.LogWarning("updateUserInfoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            FnChat.FnChatUserData userData = JsonMapper.ToObject<FnChat.FnChatUserData>(msgData[2]);
            FnChat.FnChatFullUserData fuData = FnChat.instance.setFnChatUserData(userData);
            string userJson = JsonMapper.ToJson(fuData.uData);
            MyLog.LogWarning(userJson);
            FnChat.instance.checkfetchUserInfoAndSetIcon();
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fnchat_user_info_update", fuData));
        }
        else
        {

        }
    }
    /// <summary>
    /// Runs the same steps and dispatches the same event as updateUserInfoOnBack, so listeners
    /// cannot tell which reply caused an update.
    /// </summary>
    public void fetchUserInfoOnBack(string msg)
    {
        MyLog.LogWarning("fetchUserInfoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            FnChat.FnChatUserData userData = JsonMapper.ToObject<FnChat.FnChatUserData>(msgData[2]);
            FnChat.FnChatFullUserData fuData = FnChat.instance.setFnChatUserData(userData);

            string userJson = JsonMapper.ToJson(fuData.uData);
            MyLog.LogWarning(userJson);

            FnChat.instance.checkfetchUserInfoAndSetIcon();

            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fnchat_user_info_update", fuData));
        }
        else
        {

        }
    }

    void updateRelationshipOnBack(string msg)
    {
        MyLog.LogWarning("updateRelationshipOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    void fetchRelationListOnBack(string msg)
    {
        MyLog.LogWarning("fetchRelationListOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
        }
        else
        {

        }
    }

    void fetchRankListOnBack(string msg)
    {
        MyLog.LogWarning("fetchRankListOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
        }
        else
        {

        }
    }

    /// <summary>
    /// Success fetches the player's own photo list again; failure shows the reason from field 1.
    /// </summary>
    void uploadPhotoOnBack(string msg)
    {
        MyLog.LogWarning("uploadPhotoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            FnChat.instance.fetchPhotoList(FnChat.instance.me.uData.uuid);
            ToolTipManager.instance.showNormalMes("上传成功");
        }
        else
        {
            ToolTipManager.instance.showNormalMes("上传失败:" + msgData[1]);
        }
    }

    void downloadPhotoOnBack(string msg)
    {
        MyLog.LogWarning("downloadPhotoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {

        }
    }

    /// <summary>
    /// Field 2 gives a uuid and its photo entries. The user's image list is cleared and rebuilt, so
    /// each reply fully replaces what was cached.
    /// </summary>
    public void fetchPhotoListOnBack(string msg)
    {
        MyLog.LogWarning("fetchPhotoListOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            FnChat.fetchePhotoResult fppret = JsonMapper.ToObject<FnChat.fetchePhotoResult>(msgData[2]);
            FnChat.FnChatFullUserData fuData = FnChat.instance.getFnChatFullUserData(fppret.uuid);
            // An unknown uuid gets a new record holding only the uuid, registered through
            // setFnChatUserData, and the returned instance is used from then on.
            if (fuData == null)
            {
                MyLog.LogWarning("fetchPhotoListOnBack udata null id:" + fppret.uuid);
                fuData = new FnChat.FnChatFullUserData();
                fuData.uData.uuid = fppret.uuid;
                fuData = FnChat.instance.setFnChatUserData(fuData.uData);
            }
            fuData.imgDataList.Clear();
            for (int i = 0; i < fppret.list.Count; i++)
            {
                // Entries for which setImgData returns null are left out of the list.
                FnChat.FnChatImageData imgData = FnChat.instance.setImgData(fppret.list[i]);
                if (imgData != null)
                {
                    fuData.imgDataList.Add(imgData);
                }
            }
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fnchat_user_photo_update", fuData));
        }
        else
        {

        }
    }

    /// <summary>
    /// JSON shape of the default avatar reply: a list of strings.
    /// </summary>
    class fetchDefaultAvatarResult
    {
        public List<string> list;
    }
    
    void fetchDefaultAvatarListOnBack(string msg)
    {
        MyLog.LogWarning("fetchDefaultAvatarListOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            fetchDefaultAvatarResult fppret = JsonMapper.ToObject<fetchDefaultAvatarResult>(msgData[2]);
            // Cleared and refilled, so the list mirrors the latest reply exactly.
            FnChat.instance.defaultImgList.Clear();
            for (int i = 0; i < fppret.list.Count; i++)
            {
                FnChat.instance.defaultImgList.Add(fppret.list[i]);
            }
            MvcEventDispatcher.instance.dispatch(new EventBase("fnchat_default_photo_update"));
        }
        else
        {
            // A failed reply requests the list again at once, so requests repeat for as long as
            // replies fail.
            FnChat.instance.fetchDefaultAvatarList();
        }
    }

    void deletePhotoOnBack(string msg)
    {
        MyLog.LogWarning("deletePhotoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            // Field 2 is JSON with imgId; the cached image, if there is one, gets status "-2" and
            // is written back through setImgData.
            JsonData pdata = JsonMapper.ToObject(msgData[2]);
            string imgId = pdata["imgId"].ToString();
            FnChat.FnChatImageData img = FnChat.instance.getImgByImgId(imgId);
            if (img != null)
            {
                img.status = "-2";
                FnChat.instance.setImgData(img);
            }
            // Dispatched even when no cached image matched, carrying only the id.
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fnchat_img_dele", imgId));
        }
        else
        {
            ToolTipManager.instance.showNormalMes("删除失败:" + msgData[1]);
        }
    }

    void reportPhotoOnBack(string msg)
    {
        // Failure shows the reason from field 1; success does nothing beyond logging.
        MyLog.LogWarning("reportPhotoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {

        }
        else
        {
            ToolTipManager.instance.showNormalMes("举报失败:" + msgData[1]);
        }
    }

    void upPhotoOnBack(string msg)
    {
        MyLog.LogWarning("upPhotoOnBack " + msg);
        String[] msgData = msg.Split(SeparatorChar);
        if (msgData[0] == "1")
        {
            // Field 2 JSON gives imgId and the new isUp value as text.
            JsonData pdata = JsonMapper.ToObject(msgData[2]);
            string imgId = pdata["imgId"].ToString();
            string isUp = pdata["isUp"].ToString();
            FnChat.FnChatImageData img = FnChat.instance.getImgByImgId(imgId);
            if (img != null)
            {
                string oldOp = img.isUp;
                img.isUp = isUp;
                // The count moves only when isUp changes, so a repeated reply does not count
                // twice. Example: with upNum "3", an old isUp of "false" and a reply of "true",
                // the count becomes 4; the same reply again leaves it at 4.
                if (oldOp != isUp)
                {
                    int num = 0;
                    if (!string.IsNullOrEmpty(img.upNum))
                    {
                        num = Convert.ToInt32(img.upNum);
                    }
                    // Only the exact text "true" adds one; any other value subtracts one. An empty
                    // upNum counts as 0, and the result is held at zero or above.
                    if (isUp == "true")
                    {
                        num += 1;
                    }
                    else
                    {
                        num -= 1;
                    }
                    if (num < 0)
                    {
                        num = 0;
                    }
                    img.upNum = num + string.Empty;
                }
                // Dispatched only when the image is cached locally.
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("fnchat_img_up", img));
            }
        }
        else
        {
            ToolTipManager.instance.showNormalMes("点赞失败:" + msgData[1]);
        }
    }


    #endregion
}
