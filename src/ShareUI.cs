//Create By MakeCSScript.lua IN 2014-06-10 10:34:54
using System;
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// Share window with four tabbed panels: a share link with QR image and diamond counts, a
/// code-entry panel, a second code-entry panel with two link buttons, and two external-link QR
/// images with their buttons. Every button is routed to btnClickHandler, which tells them apart by
/// UIButton.current.
/// </summary>
class ShareUI : WindowBase
{
    //分享
    private UIButton _closeBtn;
    private UIButton _tab0;
    private UIButton _tab1;
    private UIButton _tab2;
    private UIButton _tab3;
    private GameObject _content0;
    private UITexture _urlIcon;
    private UIButton _saveBtn;
    private UIButton _copyBtn;
    private UILabel _dayCount;
    private UILabel _totalCount;
    private UILabel _myUrl;
    private UIButton _shareBtn;

    //验证码填写
    private GameObject _content1;
    private UIButton _c1saveBtn;
    private UIButton _c1getBtn;
    private UIInput _c1CodeInput;

    //有奖问答
    private GameObject _content2;
    private UIButton _c2getBtn;
    private UIInput _c2CodeInput;
    private UIButton _c2qqBtn;
    private UIButton _c2webBtn;

    //微博等外链
    private GameObject _content3;
    private UIButton _c3urlBtn1;
    private UITexture _c3urlIcon1;
    private UIButton _c3urlBtn0;
    private UITexture _c3urlIcon0;

    //banju
    private UILabel _banMes;

    /// <summary>
    /// Progress of the share-link request. 0 means nothing is pending or the last result had no
    /// fullurl. 1 means reqShareImgCreate was sent and no result has arrived yet. 2 means shareInfo
    /// is filled and the QR texture was built. The save actions proceed only at 2.
    /// </summary>
    private int getUrlState=0;
    /// <summary>
    /// Parallel arrays indexed by tab number; showContent relies on both having the same length and
    /// order.
    /// </summary>
    private GameObject[] _contentObjs;
    private UIButton[] _tabs;

    /// <summary>
    /// Starting text of each input as laid out in the prefab, captured in initComponent. An input
    /// still equal to it counts as empty, and the same text is shown as the tooltip asking for a
    /// code.
    /// </summary>
    private string _c1CodeInputStartStr;
    private string _c2CodeInputStartStr;
    /// <summary>
    /// Cached textures for the two content3 icons. A null here makes updateByModle start a download
    /// for that icon, so a failed download is retried on the next refresh.
    /// </summary>
    private Texture _c3urltt1;
    private Texture _c3urltt0;
    /// <summary>
    /// Finds every child by a fixed path, so a renamed node in the prefab makes Find return null
    /// and the GetComponent call throw here.
    /// </summary>
    public override void initComponent()
    {
        base.initComponent();
        _closeBtn = _transform.Find("closeBtn").GetComponent<UIButton>();
        _tab0 = _transform.Find("tabObj/tab0").GetComponent<UIButton>();
        _tab1 = _transform.Find("tabObj/tab1").GetComponent<UIButton>();
        _tab2 = _transform.Find("tabObj/tab2").GetComponent<UIButton>();
        _tab3 = _transform.Find("tabObj/tab3").GetComponent<UIButton>();
        _content0 = _transform.Find("content0").gameObject;
        _urlIcon = _transform.Find("content0/urlIcon").GetComponent<UITexture>();
        _saveBtn = _transform.Find("content0/saveBtn").GetComponent<UIButton>();
        _copyBtn = _transform.Find("content0/copyBtn").GetComponent<UIButton>();
        _dayCount = _transform.Find("content0/dayCount").GetComponent<UILabel>();
        _totalCount = _transform.Find("content0/totalCount").GetComponent<UILabel>();
        _myUrl = _transform.Find("content0/myUrl").GetComponent<UILabel>();
        _shareBtn = _transform.Find("content0/shareBtn").GetComponent<UIButton>();

        _content1 = _transform.Find("content1").gameObject;
        _c1saveBtn = _transform.Find("content1/c1saveBtn").GetComponent<UIButton>();
        _c1getBtn = _transform.Find("content1/c1getBtn").GetComponent<UIButton>();
        _c1CodeInput = _transform.Find("content1/c1CodeInput").GetComponent<UIInput>();

        _content2 = _transform.Find("content2").gameObject;
        _c2getBtn = _transform.Find("content2/c2getBtn").GetComponent<UIButton>();
        _c2CodeInput = _transform.Find("content2/c2CodeInput").GetComponent<UIInput>();
        _c2qqBtn = _transform.Find("content2/c2qqBtn").GetComponent<UIButton>();
        _c2webBtn = _transform.Find("content2/c2webBtn").GetComponent<UIButton>();

        _content3 = _transform.Find("content3").gameObject;
        _c3urlBtn1 = _transform.Find("content3/c3urlBtn1").GetComponent<UIButton>();
        _c3urlIcon1 = _transform.Find("content3/c3urlIcon1").GetComponent<UITexture>();
        _c3urlBtn0 = _transform.Find("content3/c3urlBtn0").GetComponent<UIButton>();
        _c3urlIcon0 = _transform.Find("content3/c3urlIcon0").GetComponent<UITexture>();

        // The notice label sits under content1, so it is visible only on the first code-entry tab.
        _banMes = _transform.Find("content1/Sprite/banMes").GetComponent<UILabel>();

        EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
        EventDelegate.Add(_tab0.onClick, btnClickHandler);
        EventDelegate.Add(_tab1.onClick, btnClickHandler);
        EventDelegate.Add(_tab2.onClick, btnClickHandler);
        EventDelegate.Add(_tab3.onClick, btnClickHandler);
        EventDelegate.Add(_saveBtn.onClick, btnClickHandler);
        EventDelegate.Add(_copyBtn.onClick, btnClickHandler);
        EventDelegate.Add(_shareBtn.onClick, btnClickHandler);
        EventDelegate.Add(_c1saveBtn.onClick, btnClickHandler);
        EventDelegate.Add(_c1getBtn.onClick, btnClickHandler);
        EventDelegate.Add(_c2getBtn.onClick, btnClickHandler);
        EventDelegate.Add(_c2qqBtn.onClick, btnClickHandler);
        EventDelegate.Add(_c2webBtn.onClick, btnClickHandler);
        EventDelegate.Add(_c3urlBtn0.onClick, btnClickHandler);
        EventDelegate.Add(_c3urlBtn1.onClick, btnClickHandler);

        _contentObjs = new GameObject[] { _content0, _content1, _content2,_content3 };
        _tabs = new UIButton[] { _tab0, _tab1, _tab2,_tab3 };
        // Must run before any user edit, so that the captured texts are the untouched starting
        // values.
        _c1CodeInputStartStr = _c1CodeInput.value;
        _c2CodeInputStartStr = _c2CodeInput.value;

        // The starting textures come from the prefab; if the prefab assigns none, they stay null
        // and a download is triggered later.
        _c3urltt0 = _c3urlIcon0.mainTexture;
        _c3urltt1 = _c3urlIcon1.mainTexture;

        // Listeners are added once, here. share_result fills the QR panel, and
        // share_diamond_update refreshes the counts.
        MvcEventDispatcher.instance.addEventListener("share_result", resultHandler);
        MvcEventDispatcher.instance.addEventListener("share_diamond_update", diamondUpdateHandler);
    }
   
    /// <summary>
    /// Runs on each refresh. It updates the counts and notice text, starts or reuses the share-link
    /// request, and prepares the external-link panel, then always returns to the first tab.
    /// </summary>
    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        diamondUpdateHandler(null);

       
        


        // The notice text is reread from config entry 54 on every refresh.
        _banMes.text = GameData.itn.cfg.getCommonConfig(54).p4;

        // Only one request is in flight at a time. At 0 a new one is sent, at 1 nothing happens
        // while waiting, and at 2 the stored result is reapplied to redraw the label and QR image.
        if (getUrlState == 0)
        {
            getUrlState = 1;
            FNSdk.Instance().reqShareImgCreate();
        }
        else if (getUrlState != 1)
        {
            resultHandler(null);
        }

        // For this rawFnPid value, the addresses in config entries 76 and 75 are overwritten in
        // the shared config objects. The downloads below and the content3 buttons therefore use
        // the replaced values too.
        if (GameData.itn.mp.sdkUserInfo.rawFnPid == "176")
        {
            GameData.itn.cfg.getCommonConfig(76).p4 = "http://news.gamezone.example/area/";
            GameData.itn.cfg.getCommonConfig(75).p4 = "http://bbs.gamezone.example/forums-board";

            Transform flow20 = this.transform.Find("content3/Sprite");

            // j counts labels only. The first UILabel child under content3/Sprite gets the first
            // caption and every later label gets the second, whatever non-label children sit
            // between them.
            int j = 0;
            for (int i = 0; i < flow20.childCount; i++)
            {
                if (flow20.GetChild(i).GetComponent<UILabel>() != null)
                {

                    flow20.GetChild(i).GetComponent<UILabel>().text = (j == 0 ? "专区二维码" : "论坛二维码");

                    j++;
                }
            }

          
            // When the hezitt entry exists, its textures replace the icons: index 0 goes to icon0
            // and index 1 to icon1, so the entry must hold at least two. Without it both icons are
            // cleared, so the downloads below fetch them.
            if (ParamMono.getParamMono(gameObject,false).getKPValue("hezitt") != null) {
                _c3urlIcon0.mainTexture = ParamMono.getParamMono(gameObject, false).getKPValue("hezitt").textureArr[0];
                _c3urlIcon1.mainTexture = ParamMono.getParamMono(gameObject, false).getKPValue("hezitt").textureArr[1];

                _c3urltt0 = _c3urlIcon0.mainTexture;
                _c3urltt1 = _c3urlIcon1.mainTexture;

            }
            else
            {
                _c3urlIcon0.mainTexture = null;
                _c3urlIcon1.mainTexture = null;
                _c3urltt0 = _c3urlIcon0.mainTexture;
                _c3urltt1 = _c3urlIcon1.mainTexture;

            }
         
          
          
        }


        //yqwd talk
        string[] yqwd = GameData.itn.cfg.getCommonConfig(73).p4.Split(new char[]{','});

        // The comma-separated text of config entry 73 must have at least two parts. The first
        // becomes the QQ button label, and the second the web button label, which btnClickHandler
        // later opens as an address.
        _c2qqBtn.GetComponent<UILabel>().text = yqwd[0];
        _c2webBtn.GetComponent<UILabel>().text = yqwd[1];

        // Config entry 74 is a format string whose {0} receives the address from entry 75 or 76,
        // giving the path passed to loadSimple for each icon.
        string talkpaste = GameData.itn.cfg.getCommonConfig(74).p4;
        if (_c3urltt1 == null)
        {
            string talk = GameData.itn.cfg.getCommonConfig(75).p4;

            // Pairing: icon1 uses entry 75 and loadedtt1, and icon0 uses entry 76 and loadedtt0.
            // This matches the c3urlBtn1 and c3urlBtn0 targets in btnClickHandler.
            ResManager.instance.loadSimple(string.Format(talkpaste, talk), loadedtt1, null);
        }
        if (_c3urltt0 == null)
        {
            string talk = GameData.itn.cfg.getCommonConfig(76).p4;
            ResManager.instance.loadSimple(string.Format(talkpaste, talk), loadedtt0, null);
        }


        // Resets to the first tab on every refresh, whichever tab was shown last.
        showContent(0);
    } 
    /// <summary>
    /// On a load error nothing changes, which leaves _c3urltt1 null so the next updateByModle
    /// requests it again.
    /// </summary>
    void loadedtt1(WWW ww, object info)
    {
        if (string.IsNullOrEmpty(ww.error))
        {
            _c3urltt1 = ww.texture;
           
            _c3urlIcon1.mainTexture = _c3urltt1;


        }
    }

    /// <summary>
    /// Same as loadedtt1, for icon0 and _c3urltt0.
    /// </summary>
    void loadedtt0(WWW ww, object info)
    {
        if (string.IsNullOrEmpty(ww.error))
        {
            _c3urltt0 = ww.texture;
            _c3urlIcon0.mainTexture = _c3urltt0;

        }
    }

    /// <summary>
    /// Activates only panel idx and selects only its tab toggle; an idx outside 0 to 3 hides every
    /// panel and clears every tab.
    /// </summary>
    void showContent(int idx)
    {
        for (int i = 0; i < _contentObjs.Length; i++)
        {
            _contentObjs[i].SetActive(idx == i);
            _tabs[i].GetComponent<UIToggle>().value = (idx == i);
        }
    }

    /// <summary>
    /// Success is judged by fullurl, but the label shows the url field. An empty fullurl resets the
    /// state to 0, so the next refresh sends a new request. qrdata is Base64 text; invalid text
    /// makes FromBase64String throw, and nothing here catches it. LoadImage resizes the texture to
    /// the decoded image, so bwidth and bheight only set the starting size.
    /// </summary>
    private void resultHandler(EventBase e)
    {
        if (string.IsNullOrEmpty(GameData.itn.mp.shareInfo.fullurl))
        {
            getUrlState = 0;
        }
        else
        {
            getUrlState = 2;

            _myUrl.text = GameData.itn.mp.shareInfo.url;

            int bwidth = Convert.ToInt32(GameData.itn.mp.shareInfo.bwidth);
            int bheight = Convert.ToInt32(GameData.itn.mp.shareInfo.bheight);
            Texture2D iconTex = new Texture2D(bwidth, bheight);

            byte[] databuf = Convert.FromBase64String(GameData.itn.mp.shareInfo.qrdata);
            iconTex.LoadImage(databuf);

            _urlIcon.mainTexture = iconTex;
        }
    }

    /// <summary>
    /// Reads both counts from GameData on each call and ignores its argument, which is why
    /// updateByModle can pass null.
    /// </summary>
    void diamondUpdateHandler(EventBase e)
    {
        _dayCount.text = GameData.itn.mp.shareDiamondDay + "";
        _totalCount.text = GameData.itn.mp.shareDiamondTotal + "";
    }

    /// <summary>
    /// UIButton.current is the button whose onClick is firing; every button registered in
    /// initComponent ends up here.
    /// </summary>
    void btnClickHandler()
    {
        if (UIButton.current == _saveBtn)
        {
            saveShareIconHandler();
        }
        else if (UIButton.current == _copyBtn)
        {
            if (getUrlState != 2)
            {
                ToolTipManager.instance.showNormalMes("获取分享中");
            }
            try
            {
                // Any exception while reading shareInfo or copying is logged instead of leaving
                // this handler.
                string str = GameData.itn.mp.shareInfo.url;
                copyStrToClipbord(str);
            }
            catch (Exception e)
            {
                MyLog.LogExption(e);
            }

        }
        else if (UIButton.current == _shareBtn)
        {
             FNSdk.Instance().showShareList();
        }
        else if (UIButton.current == _tab0)
        {
            showContent(0);
        }
        else if (UIButton.current == _tab1)
        {
            showContent(1);
        }
        else if (UIButton.current == _tab2)
        {
            showContent(2);
        }
        else if (UIButton.current == _tab3)
        {
            showContent(3);
        }
        else if (UIButton.current == _c1saveBtn)
        {
            saveShareIconHandler();
        }
        else if (UIButton.current == _c1getBtn)
        {
            // An empty input, or one still equal to its starting text, shows that starting text as
            // a prompt; otherwise the typed code is sent under message ID 65.
            if (string.IsNullOrEmpty(_c1CodeInput.value) || _c1CodeInput.value == _c1CodeInputStartStr)
            {
                ToolTipManager.instance.showNormalMes(_c1CodeInputStartStr);
            }
            else
            {
                NetManager.instance.sendProto(65, new Proto_MSG_SYS_ENTER_ACTIVE_CODE(_c1CodeInput.value));
            }
        }
        else if (UIButton.current == _c2getBtn)
        {
            // The content2 input follows the same rule and sends the same message type and ID as
            // content1.
            if (string.IsNullOrEmpty(_c2CodeInput.value) || _c2CodeInput.value == _c2CodeInputStartStr)
            {
                ToolTipManager.instance.showNormalMes(_c2CodeInputStartStr);
            }
            else
            {
                NetManager.instance.sendProto(65, new Proto_MSG_SYS_ENTER_ACTIVE_CODE(_c2CodeInput.value));
            }
        }
        else if (UIButton.current == _c2qqBtn)
        {

        }
        else if (UIButton.current == _c2webBtn)
        {
            // The label text set from config entry 73 doubles as the address opened here.
            FNSdk.Instance().openWeb(_c2webBtn.GetComponent<UILabel>().text);

        }
        else if (UIButton.current == _c3urlBtn0)
        {
            // Button 0 opens entry 76 and button 1 opens entry 75, the same entries that supplied
            // their QR images.
            FNSdk.Instance().openWeb(GameData.itn.cfg.getCommonConfig(76).p4);

        }
        else if (UIButton.current == _c3urlBtn1)
        {
            FNSdk.Instance().openWeb(GameData.itn.cfg.getCommonConfig(75).p4);

        }
    }
    
    /// <summary>
    /// Copies twice: once through Unity's TextEditor to the system clipboard, then through FNSdk. A
    /// TextEditor failure is only logged, and the success tooltip shows either way.
    /// </summary>
    void copyStrToClipbord(string copyStr)
    {
        try
        {
            TextEditor te = new TextEditor();
            te.text = copyStr;
            te.content = new GUIContent(copyStr);
            te.OnFocus();
            te.SelectAll();
            te.Copy ();

        }
        catch (Exception e)
        {
            MyLog.LogExption(e);
        }

        FNSdk.Instance().copyClipbord(copyStr);
        ToolTipManager.instance.showNormalMes("复制成功");
    }

    /// <summary>
    /// Works only once the state is 2. The QR texture is re-encoded as JPG and handed to FNSdk. If
    /// the texture is not a Texture2D, the cast yields null, and the exception from EncodeToJPG is
    /// caught and logged.
    /// </summary>
    void saveShareIconHandler()
    {
        if(getUrlState!=2)
        {
            ToolTipManager.instance.showNormalMes("获取分享中");
        }
        else
        {
            Texture2D iconTex;
            try
            {
                iconTex = _urlIcon.mainTexture as Texture2D;
                byte[] iconbyte = iconTex.EncodeToJPG();
                FNSdk.Instance().saveImgToCamera(iconbyte);
            }
            catch (Exception e)
            {
                MyLog.LogExption(e);
            }
        }
    }
}
