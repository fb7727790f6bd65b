/*
 * Drives a player profile window with four tab pages: the main profile, the battle record, a
 * message board and a photo album. It can show either the local player or another player.
 * updateByModle picks the target player and the starting page from its argument. Selecting a tab
 * sends a server request, and the reply comes back as a dispatched event whose handler fills that
 * page. Most button clicks go through btnClickHandler, which compares UIButton.current with the
 * stored buttons. Server profile data is copied into one RoleInfoData that both the main and
 * record pages read, and photo lists from the FnChat SDK are rebuilt into two grids.
 */
using UnityEngine;
using System.Collections.Generic;
using AutoProtoClass;

/// <summary>
/// The same prefab name is passed to UIManager.loadWindow in goRoleInfoHandleByLeaveMessage to open
/// another player's profile from a message.
/// </summary>
[UIAssets("pre_ui_role_information")]
public class RoleInfoUI : WindowBase {
	/// <summary>
	/// A flat snapshot of one player's base info, written only by update and read by the
	/// page-refresh methods below.
	/// </summary>
	public class RoleInfoData {
		public uint uid;
		public int sex;
		public string uName;
		public string remarkName;
		public int role_id;
		public int lv;
		public uint score;
		public uint diamond;
		public int type;
		public string face;
		public string face_url;
		public uint today_online;
		public bool isLiked;
		public int likeCount;
		public int followCount;
		public int fansCount;
		public string desc;
		public string region;
		public int state;
		public bool isFollow;
		public int changeNameDay;
		public int technicalRankID;
		public int technicalRankStar;
		public int pictureID;

		public RoleInfoData() {
			
		}

		/// <summary>
		/// Copies one base-info reply into the fields, converting most unsigned protocol values to
		/// int. A null reply leaves every field as it was, so the window keeps showing the previous
		/// player's data.
		/// </summary>
		public void update(Proto_MSG_PLAYER_BASE_INFO info) {
			if (info == null) return;
			this.uid = info.uid;
			this.sex = (int)info.sex;
			this.remarkName = info.backup_name;

			// The display name is the result of UIUtil.calUserName, not the raw protocol name;
			// remarkName keeps the raw backup_name.
			this.uName = UIUtil.calUserName(info.name);
			this.role_id = (int)info.role_id;
			this.lv = (int)info.lv;
			this.score = info.score;
			this.diamond = info.diamond;
			this.type = info.type;
            // face and face_url get the same value; the record page reads face and the main page
            // reads face_url.
            this.face = info.face_url;
            this.face_url = info.face_url;
			this.today_online = info.today_online;
			// Only the value 1 counts as true for liked and is_follow; any other value gives
			// false.
			this.isLiked = info.liked == 1;
			this.isFollow = info.is_follow == 1;
			this.likeCount = (int)info.like;
			this.followCount = (int)info.follow;
			this.fansCount = (int)info.fans;
			this.desc = info.desc;
			this.region = info.region;
			this.state = (int)info.online_state;
			// Converts the remaining seconds to whole days and rounds up, e.g. 90000 s / 3600 = 25
			// h, / 24 = 1.04, Ceil gives 2 days; 0 s gives 0.
			this.changeNameDay = (int)Mathf.Ceil(info.left_name_time / 3600.0f / 24);
			// The rank ID comes from a config lookup keyed by the dan star count, while
			// technicalRankStar keeps the raw dan value.
			this.technicalRankID = GameData.itn.cfg.getTechnicalRankConfigByStar((int)info.dan).id;
			this.pictureID = (int)info.picture_id;
			this.technicalRankStar = (int)info.dan;
        }
	}

	/// <summary>
	/// Created once in initComponent and reused for every player shown; update overwrites it field
	/// by field.
	/// </summary>
	private RoleInfoData _roleInfoData;

	public RoleInfoData roleInfoData {
		get {
			return _roleInfoData;
		}
	}

	/// <summary>
	/// The toggles found under Anchor_Left/tabs whose names start with "tab". Their array position
	/// is the page index used by changePage and by _pages.
	/// </summary>
	private UIToggle[] _tabs;

    //tab page data
    private int _curPageIndex = 0;
	/// <summary>
	/// These page indexes match positions in _pages and _tabs; selectPage reaches the photo page
	/// through the literal 3.
	/// </summary>
	public const int MAIN_PAGE = 0;
	public const int RECORD_PAGE = 1;
	public const int MESSAGE_PAGE = 2;
    public const int PHOTO_PAGE = 2;

    //主页
    private UIButton _roleBtn;
	private UISprite _sexIcon;
	private UILabel _roleID;
	private UILabel _userName;
	private UIInput _signatureClick;
	private UILabel _followsCount;
	private UILabel _fansCount;
	private UILabel _likeCount;
	private UILabel _region;
    private GameObject _checkFrame;
	private UIButton _followBtn;
	private UIButton _cancelFolwBtn;
    private UIButton _engageBtn;
	private UIButton _whisperBtn;
	private UIButton _likeBtn;
	private UIButton _cancelLikeBtn;
    private UIButton _watchingBtn;
	private UIButton _otherBtn;

	private UIButton _blackBtn;
	private UIButton _blackBtnClost;
	private UIButton _changeRemarkBtn;
    private GameObject _blackListFrame;

    /// <summary>
    /// The uid of the player being shown. It goes into every server request this window makes.
    /// updateByModle resets it to the local player's id before reading its argument.
    /// </summary>
    private int _targetId = 0;
    /// <summary>
    /// Filled in initComponent in tab order: main, record, message, photo. selectPage activates
    /// exactly the entry at the chosen index.
    /// </summary>
    private List<GameObject> _pages;
    private GameObject _mainPage;
    private GameObject _recordPage;
    private GameObject _messagePage;
    //设置界面
    private UIButton _setBtn;
    private GameObject _setObj;
    private UIInput _nameInput;
    private UIButton _usdCardChangeNameBtn;
	private UIButton _randomChangedNameBtn;
    private UILabel _changeNameCardCount;
	private UILabel _roleName;
	private UIToggle _boyTog;
    private UIButton _boyTogBtn;
	private UIToggle _girlTog;
    private UIButton _girlTogBtn;
	private UIButton _setObjCloseBtn;
    private UILabel _residueTime;

    //备注
    private GameObject _remarkObj;
    private UIInput _remarkInput;
    private UIButton _remarClosekBtn;
   
	//照片选择界面
	private GameObject _pictureObj;
	private UIButton _revertBtn;

	//经典头像部分
	private UIScrollView _classicView;
	private UIGrid _cGrid;
	private UISprite _cHead;
	private List<UIButton> _headIcons;

	//我的照片
	private UIScrollView _pictureView;
	private UIGrid _pGrid;
    /// <summary>
    /// The clickable photo clones in the head-picker grid, rebuilt by updatePictureView. A button's
    /// position in this list gives the type value sent on click.
    /// </summary>
    private List<UIButton> _pictureHeadIcons = new List<UIButton>();
	private UIButton _pHead;
    private UIButton _pHead2;
    /// <summary>
    /// The photo clones on the photo page, rebuilt by updatePictureView2. _curPhotoIdx indexes into
    /// this list.
    /// </summary>
    private List<UIButton> _pictureHeadIcons2 = new List<UIButton>();
	private UIButton _closeBtn;
    private int _inputIdx = 0;
    private int _characterIdx = 0;

    private UIScrollView _recordObj;
    private UISprite _headIcon;
    private UIButton _headIconBtn;
    private UILabel _name;
	/// <summary>
	/// The battle-result item wrappers created by initResultItem.
	/// </summary>
	private List<RecordIcon> _recordIcons;
    private UIGrid _resultGrid;
	private GameObject _resultItem;

    private UILabel _battleCount;
    private UILabel _mvpCount;
    private UILabel _maxKillCount;
    private UILabel _multiKillCount;
    private UILabel _maxScoreCount;
    private UILabel _totalKillCount;
    private UILabel _averScoreCount;
    private UISprite _bgSize;

    private Transform _technicalRank;
    private UILabel _lv;
	private UIButton _technicalRankBtn;
	private UIInput _inputField;
    private UILabel _mesText;
    private UIButton _sendBtn;
    private UILabel _mesCount;
    private UIScrollView _messageView;
    private UIGrid _mGrid;
    private GameObject _mesItem;
    private List<int> _shieldUserIds;
    /// <summary>
    /// The message-board icons currently built. initMessageItem calls removeEvent on each one
    /// before their objects are destroyed.
    /// </summary>
    private List<LeaveMessageIcon> _shieldedIcon;
    private UIButton _attentionBtn;
    private GameObject _attentionPanel;
    private UIButton _cancelBtn;
    private UIButton _accountSetBtn;

    /// <summary>
    /// Set to the shown player's display name in updateBaseUI, for code outside this class.
    /// </summary>
    public string contactName;

    private object _initData;

    /// <summary>
    /// True only when the window is opened with "guidChangeName". updateBaseUI then opens the
    /// settings panel once base info arrives.
    /// </summary>
    private bool _guidChangeName = false;

    /// <summary>
    /// Persists across grid rebuilds so the same photo stays selected; selectCurPhoto sets it back
    /// to 0 when it falls past the end of the list.
    /// </summary>
    private int _curPhotoIdx = 0;
    private int _spriteIdx;
    private int _rankIdx;
    private int _score;
    /// <summary>
    /// The Time.time of the last message sent, starting at 0. leaveAMessage refuses a new message
    /// less than 10 seconds after it.
    /// </summary>
    private float _cd;
    private UIScrollView _photoView;
    private UIGrid _photoGrid;
    private UIButton _photoItem;
    private UIButton _photoItem2;
    private UISprite _photoItemIcon;
    private GameObject _photoBigObj;
    private UISprite _photoBigIcon;
    private GameObject _photoPage;
    private UIButton _photoDeleBtn;
    private UILabel _photoIdxMes;
    private UIButton _photoUpBtn;
    private UILabel _photoUpMes;
    private GameObject _noPhotoObj;
    private GameObject _addPhotoPage;
    private UIButton _addPhtoFromAblum;
    private UIButton _addPhtoFromCamera;
    private UIButton _addPhotoCloseBtn;

    private const int PLAYER_SELF = 1;
    private const int PLYAER_OTHER = 2;
    /// <summary>
    /// Holds PLAYER_SELF or PLYAER_OTHER once updateByModle sees an int or a non-guide string. For
    /// any other argument it keeps its previous value, which starts at 0.
    /// </summary>
    private int _type = 0;

    /// <summary>
    /// Finds every widget by path, hides the pop-up panels and hooks the clicks, the server events
    /// and the SDK events. It must run before updateByModle, which uses these references.
    /// </summary>
    public override void initComponent()
	{
		base.initComponent();
        // Ensures the main page prefab exists under the name "mainPage" before the Find just below
        // looks it up.
        UIUtil.findOrAddUIResObj(gameObject, "pre_ui_role_information_mainPage", "mainPage");
		_roleInfoData = new RoleInfoData();
        _tabs = TransformUtil.getChildComponentByPreName<UIToggle>(this._transform.Find("Anchor_Left/tabs"), "tab", 0);
		_mainPage = _transform.Find("mainPage").gameObject;
        _recordPage = _transform.Find("recordPage").gameObject;
        _messagePage = _transform.Find("messagePage").gameObject;
        _photoPage = _transform.Find("photoPage").gameObject;
        _addPhotoPage = _transform.Find("addPhotoPage").gameObject;
        // The list order must match the tab order, because selectPage and changePage treat the tab
        // index as the page index.
        _pages = new List<GameObject>() { _mainPage, _recordPage, _messagePage, _photoPage };

        //初始化界面控件---begin
        _roleBtn = _pages[0].transform.Find("mainObj/playerIcon").GetComponent<UIButton>();
        _accountSetBtn = _pages[0].transform.Find("mainObj/accountSetBtn").GetComponent<UIButton>();
        _sexIcon = _pages[0].transform.Find("mainObj/sexIcon").GetComponent<UISprite>();
		_userName = _pages[0].transform.Find("mainObj/playerName").GetComponent<UILabel>();
		_roleID = _pages[0].transform.Find("mainObj/playerID").GetComponent<UILabel>();
		_signatureClick= _pages[0].transform.Find("mainObj/signatureInput").GetComponent<UIInput>();
        //备注
        _remarkObj = _pages[0].transform.Find("remarkPanel").gameObject;
        // The pop-up panels start hidden and open only through their buttons.
        _remarkObj.SetActive(false);
        _remarkInput =  _remarkObj.transform.Find("input/remarkInput").GetComponent<UIInput>();
        _remarClosekBtn = _remarkObj.transform.Find("btn/shieldBtn").GetComponent<UIButton>();
        // The remark panel's close button shares btnClickHandler; submitting the input sends the
        // remark, and each edit caps its length.
        EventDelegate.Add(_remarClosekBtn.onClick, btnClickHandler);
        EventDelegate.Add(_remarkInput.onSubmit, changeRemarkHandler);
        EventDelegate.Add(_remarkInput.onChange, limitRemarkHandler);

        _region = _pages[0].transform.Find("mainObj/region").GetComponent<UILabel>();
		_followsCount = _pages[0].transform.Find("mainObj/followsCount").GetComponent<UILabel>();
		_fansCount = _pages[0].transform.Find("mainObj/fansCount").GetComponent<UILabel>();
		_likeCount = _pages[0].transform.Find("mainObj/likeCount").GetComponent<UILabel>();
		_setObj = _pages[0].transform.Find("setPanel").gameObject;
		_setObj.SetActive(false);

		_nameInput = _setObj.transform.Find("Input").GetComponent<UIInput>();
		// Renaming takes two steps: changeUserName validates and asks for confirmation, and
		// changeUserNameSuretrurn sends the request.
		_usdCardChangeNameBtn = _setObj.transform.Find("useCard").GetComponent<UIButton>();
		_randomChangedNameBtn = _setObj.transform.Find("randomBtn").GetComponent<UIButton>();
		_changeNameCardCount = _setObj.transform.Find("candCount/count").GetComponent<UILabel>();
		_roleName = _setObj.transform.Find("label/name").GetComponent<UILabel>();
		EventDelegate.Add(_usdCardChangeNameBtn.onClick, changeUserName);
		EventDelegate.Add(_randomChangedNameBtn.onClick, randomUserName);

		_boyTog = _setObj.transform.Find("ToggleNan").GetComponent<UIToggle>();
		_girlTog = _setObj.transform.Find("Togglenv").GetComponent<UIToggle>();
        // The same sex toggle objects are also read as buttons so that clicks reach changeSex.
        _boyTogBtn = _setObj.transform.Find("ToggleNan").GetComponent<UIButton>();
        _girlTogBtn = _setObj.transform.Find("Togglenv").GetComponent<UIButton>();
        _setBtn = _pages[0].transform.Find("mainObj/setBtn").GetComponent<UIButton>();
		_setObjCloseBtn = _setObj.transform.Find("exitBtn").GetComponent<UIButton>();
        _residueTime = _setObj.transform.Find("label/residueTime").GetComponent<UILabel>();

        _followBtn = _pages[0].transform.Find("mainObj/checkFrame/followBtn").GetComponent<UIButton>();
		_cancelFolwBtn = _pages[0].transform.Find("mainObj/checkFrame/cancelFolwBtn").GetComponent<UIButton>();
		_likeBtn = _pages[0].transform.Find("mainObj/checkFrame/likeBtn").GetComponent<UIButton>();
		_cancelLikeBtn = _pages[0].transform.Find("mainObj/checkFrame/cancelLikeBtn").GetComponent<UIButton>();
        _watchingBtn = _pages[0].transform.Find("mainObj/checkFrame/watchingBtn").GetComponent<UIButton>();
        _engageBtn = _pages[0].transform.Find("mainObj/checkFrame/engageBtn").GetComponent<UIButton>();
		_whisperBtn = _pages[0].transform.Find("mainObj/checkFrame/whisperBtn").GetComponent<UIButton>();
		_otherBtn = _pages[0].transform.Find("mainObj/checkFrame/otherBtn").GetComponent<UIButton>();
        _blackListFrame = _pages[0].transform.Find("mainObj/checkFrame/blackListFrame").gameObject;
        _blackBtn = _pages[0].transform.Find("mainObj/checkFrame/blackListFrame/blackListBtn").GetComponent<UIButton>();
        _changeRemarkBtn = _pages[0].transform.Find("mainObj/checkFrame/blackListFrame/changeOtherNameBtn").GetComponent<UIButton>();
        _blackBtnClost = _pages[0].transform.Find("mainObj/checkFrame/blackListFrame/blackLitBtnShiled").GetComponent<UIButton>();
        _checkFrame = _pages[0].transform.Find("mainObj/checkFrame").gameObject;
        // The button frame for actions on other players stays hidden here; selectPage shows it
        // only on the main page of another player.
        _checkFrame.SetActive(false);

        _pictureObj = this.transform.Find("pictureObj").gameObject;
        _pictureObj.SetActive(false);
        _revertBtn = _pictureObj.transform.Find("revertBtn").GetComponent<UIButton>();

        _classicView = _pictureObj.transform.Find("classicView").GetComponent<UIScrollView>();
        _cGrid = _pictureObj.transform.Find("classicView/cGrid").GetComponent<UIGrid>();
        _headIcons = new List<UIButton>();
        _cHead = _pictureObj.transform.Find("classicView/cHead").GetComponent<UISprite>();
        // _cHead is a hidden template; changeHeadIcon clones it for each classic avatar.
        _cHead.gameObject.SetActive(false);

        _pictureView = _pictureObj.transform.Find("pictureView").GetComponent<UIScrollView>();
        _pGrid = _pictureObj.transform.Find("pictureView/pGrid").GetComponent<UIGrid>();
        // _pHead is the add-photo button kept inside the picker grid, and _pHead2 is the hidden
        // template cloned for each photo.
        _pHead = _pictureObj.transform.Find("pictureView/pGrid/pHead").GetComponent<UIButton>();
        _pHead2 = _pictureObj.transform.Find("pictureView/pGrid/pHead2").GetComponent<UIButton>();

        _closeBtn = _transform.Find("Anchor_TopRight/closeBtn").GetComponent<UIButton>();
		EventDelegate.Add(_closeBtn.onClick, btnClickHandler);

        _recordObj = _pages[1].transform.transform.Find("recordObj").GetComponent<UIScrollView>();
        _headIcon = _pages[1].transform.Find("recordObj/achievementPart/headIcon").GetComponent<UISprite>();
        _headIconBtn = _pages[1].transform.Find("recordObj/achievementPart/headIcon").GetComponent<UIButton>();
		_name = _pages[1].transform.Find("recordObj/achievementPart/name").GetComponent<UILabel>();
		_resultGrid = _recordObj.transform.Find("curBattleResultObj/resultGrid").GetComponent<UIGrid>();
		_resultItem = _pages[1].transform.Find("recordObj/curBattleResultObj/resultItem").gameObject;
		_recordIcons = new List<RecordIcon>();

		_battleCount = _pages[1].transform.Find("recordObj/achievementPart/battleCount").GetComponent<UILabel>();
        _mvpCount = _pages[1].transform.Find("recordObj/achievementPart/MVPCount").GetComponent<UILabel>();
        _maxKillCount = _pages[1].transform.Find("recordObj/achievementPart/maxKillCount").GetComponent<UILabel>();
        _multiKillCount = _pages[1].transform.Find("recordObj/achievementPart/multiKillCount").GetComponent<UILabel>();
        _maxScoreCount = _pages[1].transform.Find("recordObj/achievementPart/maxScoreCount").GetComponent<UILabel>();
        _totalKillCount = _pages[1].transform.Find("recordObj/achievementPart/totalKillCount").GetComponent<UILabel>();
        _averScoreCount = _pages[1].transform.Find("recordObj/achievementPart/averScoreCount").GetComponent<UILabel>();
        _bgSize = _pages[1].transform.Find("recordObj/curBattleResultObj/bgSprite").GetComponent<UISprite>();

        _technicalRank = _pages[1].transform.Find("recordObj/achievementPart/technicalRank");
		_lv = _pages[1].transform.Find("recordObj/achievementPart/lv/lv").GetComponent<UILabel>();
        _technicalRankBtn = _pages[1].transform.Find("recordObj/achievementPart/technicalRank/icon").GetComponent<UIButton>();
        EventDelegate.Add(_technicalRankBtn.onClick, btnClickHandler);

		_inputField = _pages[2].transform.Find("inputField").GetComponent<UIInput>();
        _mesText = _pages[2].transform.Find("inputField/mesText").GetComponent<UILabel>();
        _sendBtn = _pages[2].transform.Find("sendBtn").GetComponent<UIButton>();
        _mesCount = _pages[2].transform.Find("mesCount").GetComponent<UILabel>();
        _messageView = _pages[2].transform.Find("messageView").GetComponent<UIScrollView>();
        _mGrid = _pages[2].transform.Find("messageView/mGrid").GetComponent<UIGrid>();
        _mesItem = _pages[2].transform.Find("messageView/messageObj").gameObject;
        // The message item is a template that stays inactive; initMessageItem clones it into
        // _mGrid.
        _mesItem.SetActive(false);
        _attentionBtn = _pages[2].transform.Find("attentionBtn").GetComponent<UIButton>();
        _attentionPanel = _pages[2].transform.Find("attentionPanel").gameObject;
        _cancelBtn = _pages[2].transform.Find("attentionPanel/cancelBtn").GetComponent<UIButton>();

		//初始化界面控件---end
		_recordIcons = new List<RecordIcon>();

		for (int i = 0; i < this._tabs.Length; i++) {
			EventDelegate.Add(this._tabs[i].onChange, new EventDelegate(this.changePage));
		}

		// Starts with the first tab on, which is the main page.
		this._tabs[0].value = true;

        _shieldedIcon = new List<LeaveMessageIcon>();

        _noPhotoObj = _photoPage.transform.Find("noPhotoObj").gameObject;
        _photoView = _photoPage.transform.Find("photoView").GetComponent<UIScrollView>();
        _photoGrid = _photoPage.transform.Find("photoView/photoGrid").GetComponent<UIGrid>();
        // As in the picker, _photoItem is the add button and _photoItem2 is the template for each
        // photo-page entry.
        _photoItem = _photoPage.transform.Find("photoView/photoGrid/photoItem").GetComponent<UIButton>();
        _photoItem2 = _photoPage.transform.Find("photoView/photoGrid/photoItem2").GetComponent<UIButton>();
        _photoItemIcon = _photoPage.transform.Find("photoView/photoGrid/photoItem2/pIcon").GetComponent<UISprite>();
        _photoBigObj = _photoPage.transform.Find("photoBigObj").gameObject;
        _photoBigIcon = _photoPage.transform.Find("photoBigObj/photoBigIconView/photoBigIcon").GetComponent<UISprite>();

        _photoDeleBtn = _photoPage.transform.Find("photoBigObj/photoDeleBtn").GetComponent<UIButton>();
        _photoUpBtn = _photoPage.transform.Find("photoBigObj/photoUpBtn").GetComponent<UIButton>();
        _photoUpMes = _photoPage.transform.Find("photoBigObj/photoUpMes").GetComponent<UILabel>();
        _photoIdxMes = _photoPage.transform.Find("photoBigObj/photoIdxMes").GetComponent<UILabel>();

        EventDelegate.Add(_photoItem.onClick, btnClickHandler);
        EventDelegate.Add(_photoDeleBtn.onClick, btnClickHandler);
        EventDelegate.Add(_photoUpBtn.onClick, btnClickHandler);

        _addPhtoFromAblum = _addPhotoPage.transform.Find("addPhtoFromAblum").GetComponent<UIButton>();
        _addPhtoFromCamera = _addPhotoPage.transform.Find("addPhtoFromCamera").GetComponent<UIButton>();
        _addPhotoCloseBtn = _addPhotoPage.transform.Find("addPhotoCloseBtn").GetComponent<UIButton>();

        EventDelegate.Add(_addPhtoFromAblum.onClick, btnClickHandler);
        EventDelegate.Add(_addPhtoFromCamera.onClick, btnClickHandler);
        EventDelegate.Add(_addPhotoCloseBtn.onClick, btnClickHandler);

        // Server replies reach this window as named dispatcher events. Each name is tied to the
        // handler that refreshes the matching part of the UI.
        MvcEventDispatcher.instance.addEventListener("update_player_record", updateRecordInfo, false);

        MvcEventDispatcher.instance.addEventListener("care_friend_ok", updateSotialBtnState, false);
        MvcEventDispatcher.instance.addEventListener("friend_download_ok", updateSotialBtnState, false);
		MvcEventDispatcher.instance.addEventListener("player_like_ok", updateSotialBtnState, false);
		MvcEventDispatcher.instance.addEventListener("player_unlike_ok", updateSotialBtnState, false);
        MvcEventDispatcher.instance.addEventListener("player_base_info", updateBaseInfo, false);
        MvcEventDispatcher.instance.addEventListener("player_icon_change", changeFaceOk, false);
        MvcEventDispatcher.instance.addEventListener("update_player_message", updateNewMessage, false);
        MvcEventDispatcher.instance.addEventListener("like_message_ok", updateLikeMesCount, false);
        MvcEventDispatcher.instance.addEventListener("delete_massage", openMessageUI, false);
        MvcEventDispatcher.instance.addEventListener("shield_user_ok", userHandler, false);
        MvcEventDispatcher.instance.addEventListener("player_change_info_res", changeInfoRes, false);

        //sdk 返回结果
        addUpdateEvent("fnchat_user_photo_update", userPhotoListChange);
        addUpdateEvent("fnchat_user_info_update", fnchatUserInfoChange);
        addUpdateEvent("fnchat_img_dele", userPhotoListChange);
        addUpdateEvent("fnchat_img_up", imgDataUpHandler);

        EventDelegate.Add(_headIconBtn.onClick, btnClickHandler);
		EventDelegate.Add(_roleBtn.onClick, btnClickHandler);
        EventDelegate.Add(_accountSetBtn.onClick, btnClickHandler);
        EventDelegate.Add(_followBtn.onClick, btnClickHandler);
		EventDelegate.Add(_cancelFolwBtn.onClick, btnClickHandler);
        EventDelegate.Add(_engageBtn.onClick, btnClickHandler);
		EventDelegate.Add(_whisperBtn.onClick, btnClickHandler);
		EventDelegate.Add(_likeBtn.onClick, btnClickHandler);
		EventDelegate.Add(_cancelLikeBtn.onClick, btnClickHandler);
        EventDelegate.Add(_watchingBtn.onClick, btnClickHandler);
		EventDelegate.Add(_otherBtn.onClick, btnClickHandler);
        EventDelegate.Add(_blackBtn.onClick, btnClickHandler);
        EventDelegate.Add(_blackBtnClost.onClick, btnClickHandler);
        EventDelegate.Add(_changeRemarkBtn.onClick, btnClickHandler);
        EventDelegate.Add(_revertBtn.onClick, btnClickHandler);
		EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
        EventDelegate.Add(_sendBtn.onClick, btnClickHandler);
        EventDelegate.Add(_attentionBtn.onClick, btnClickHandler);
        EventDelegate.Add(_cancelBtn.onClick, btnClickHandler);
        // setCharacterLimit has an empty body, so edits to the message input are not capped here.
        EventDelegate.Add(_inputField.onChange, setCharacterLimit);
		EventDelegate.Add(_pHead.onClick, btnClickHandler);

        EventDelegate.Add(_setBtn.onClick, btnClickHandler);
		EventDelegate.Add(_girlTogBtn.onClick, changeSex);
		EventDelegate.Add(_boyTogBtn.onClick, changeSex);
		// The name input is capped at 14 through MainUI.CharecterLimit, the same number
		// checkNameValidity tests against.
		EventDelegate.Add(_nameInput.onChange, charecterLimitSet); 
		EventDelegate.Add(_setObjCloseBtn.onClick, btnClickHandler);
		EventDelegate.Add(_signatureClick.onSubmit, checkSignature);
		EventDelegate.Add(_signatureClick.onChange, charecterLimitSetSignature); 
	}

	/// <summary>
	/// Only fills the input; nothing is sent until the use-card button passes validation and is
	/// confirmed.
	/// </summary>
	private void randomUserName() {
		_nameInput.value = UIUtil.getRandomName();
	}

	/// <summary>
	/// Reads the argument: an int opens that player's main page; the string "guidChangeName" opens
	/// the local player's settings; any other string is parsed as a uid and opens the message page
	/// with _type set to PLAYER_SELF. Other values, such as null, show the local player. int.Parse
	/// throws when the string is not numeric.
	/// </summary>
	public override void updateByModle(object initData) {
		base.updateByModle(initData);
		_initData = initData;
		_guidChangeName = false;
        this._curPageIndex = 0;
        // Closes the add-photo and head-picker pop-ups, since the window instance is reused
        // between openings.
        _addPhotoPage.SetActive(false);
        _pictureObj.SetActive(false);
        _targetId = (int)GameData.itn.mp.id;
		if (initData is int) {
			_targetId = (int)initData;
			// _type decides the checkFrame, the default signature text, the delete button and the
			// add-photo item.
			if(GameData.itn.isMeUid(_targetId)) {
				_type = PLAYER_SELF;
			} else {
				_type = PLYAER_OTHER;
			}
            this._curPageIndex = MAIN_PAGE;
        }

		if (initData is string) {
			string str = (initData as string); 
			if (str == "guidChangeName") {
				_curPageIndex = MAIN_PAGE;
				_guidChangeName = true;
				// Here _roleInfoData may still hold old or empty data, so openUserInfoUI may not
				// open the panel; _guidChangeName makes updateBaseUI try again once fresh base
				// info arrives.
				openUserInfoUI();
			} else {
				_targetId = int.Parse(initData as string);
				_type = PLAYER_SELF;
				// The tabs are set by hand so that the message tab ends up as the one switched on.
				_tabs[0].value = false;
                _tabs[1].value = false;
                _tabs[2].value = true;
                _curPageIndex = 2;
            }
		}
		// Setting a toggle that is already on would not change its value, so the page is selected
		// directly in that case. Otherwise, turning the tab on is left to the tab's change
		// handler.
		if (this._tabs[_curPageIndex].value) {
			this.selectPage(_curPageIndex);
		} else {
			this._tabs[_curPageIndex].value = true;
		}

        string channel = GameData.itn.mp.sdkUserInfo.syChannel;
        bool isShowAccSet = true;
        // The account settings button is hidden for the two listed channel values and shown for
        // every other one.
        if (channel == "7682" || channel == "7606") {
            isShowAccSet = false;
        }
        _accountSetBtn.gameObject.SetActive(isShowAccSet);

        // Requests the target's photo list from the SDK; the delete button on the large photo view
        // appears only on the player's own profile.
        FnChat.instance.fetchPhotoList(FnChat.getMeUUid(_targetId));
        _photoDeleBtn.gameObject.SetActive(_type == PLAYER_SELF);

        // In the editor, canned photo-list JSON is fed straight into the SDK callback so the photo
        // UI can be exercised. The own profile gets two entries with status "1" and "0", and
        // another player gets one entry with status "1".
        if (Application.isEditor) {
            string picJson = "{\"uuid\":\"%uid\", \"list\":[{ \"imgId\":\"1059\", \"timeStr\":\"2017-01-11\", \"url\":\"http://img.example/avatar/2017/01/11/photo_a.280x280.jpg\", \"uuid\":\"%uid\", \"isup\":\"false\", \"status\":\"1\", \"viewNum\":\"0\", \"upNum\":\"0\"},{ \"imgId\":\"1060\", \"timeStr\":\"2017-01-11\", \"url\":\"http://img.example/avatar/2017/01/11/photo_b.1080x1920.jpg\", \"uuid\":\"%uid\", \"isup\":\"false\", \"status\":\"0\", \"viewNum\":\"0\", \"upNum\":\"0\"}]}";
            if (_type != PLAYER_SELF) {
                picJson = "{\"uuid\":\"%uid\", \"list\":[{ \"imgId\":\"1059\", \"timeStr\":\"2017-01-11\", \"url\":\"http://img.example/avatar/2017/01/11/photo_a.280x280.jpg\", \"uuid\":\"%uid\", \"isup\":\"false\", \"status\":\"1\", \"viewNum\":\"0\", \"upNum\":\"0\"}]}";
            }
            // Every %uid placeholder becomes the target's SDK id from FnChat.getMeUUid, so the
            // data matches what the photo views look up.
            picJson = picJson.Replace("%uid", FnChat.getMeUUid(_targetId));
            // The callback payload is the code "1", then "ok", then the JSON, joined by
            // FNSdkCallbackUnity.SeparatorChar.
            FNSdkCallbackUnity.Instance.fetchPhotoListOnBack("1" + FNSdkCallbackUnity.SeparatorChar + "ok" + FNSdkCallbackUnity.SeparatorChar + picJson);
        }
	}

	/// <summary>
	/// A string payload just refreshes the name. Protocol 105 carries the new sex and name.
	/// Protocol 172 is the remark reply: res 0 stores the remark and closes the panel, res 1 shows
	/// a tooltip, and other res values are ignored.
	/// </summary>
	private void changeInfoRes(EventBase param) {
		object paramObj = (param as EventSimpleParam).objParams;
		if(paramObj is string) {
			updateName();
		} else {
			// data is not null-checked here, so a payload that is neither a string nor a
			// ProtoDataClass throws on getProtoID.
			ProtoDataClass data = paramObj as ProtoDataClass;
			int protoId = (int)data.getProtoID();
			if(protoId == 105) {
				Proto_MSG_PLAYER_SET_SEX_NAME_OK sncData = data as Proto_MSG_PLAYER_SET_SEX_NAME_OK;
				_roleInfoData.sex = (int)sncData.sex;
				_roleInfoData.uName = sncData.name;
				updateSex();
				updateName();
			} else if(protoId == 172) {
				Proto_MSG_PLAYER_SET_BACKUP_RESULT sncData = data as Proto_MSG_PLAYER_SET_BACKUP_RESULT;
				if(sncData == null)
					return;
				if(sncData.res == 0) {
					_roleInfoData.remarkName = sncData.name;
					_remarkObj.SetActive(false);
					updateName();
				} else if(sncData.res == 1) {
					ToolTipManager.instance.showNormalMes("只能对好友设置备注");
				}
			}
		}
	}

    /// <summary>
    /// An empty remark, or one equal to GameData.itn.mp.role.remarkName, restores the input to that
    /// value and sends nothing. Otherwise protocol 171 is sent with the target uid, and
    /// changeInfoRes handles the reply.
    /// </summary>
    private void changeRemarkHandler()
	{
		string changeName = _remarkInput.value;
		if(string.IsNullOrEmpty(changeName) || changeName == GameData.itn.mp.role.remarkName) {
			_remarkInput.value = GameData.itn.mp.role.remarkName;
			return;
		}
		NetManager.instance.sendProto(171,
            new Proto_MSG_PLAYER_SET_BACKUP_NAME((uint)_targetId,changeName), true);
	}

	private void limitRemarkHandler()
	{
		// The remark input is capped at 6 through MainUI.CharecterLimit.
		MainUI.CharecterLimit(_remarkInput,6);
	}

	private void charecterLimitSetSignature()//限制签名字数
	{
		MainUI.CharecterLimit(_signatureClick, 40);
	}

	private void charecterLimitSet()//限制输入名字长度
	{
		MainUI.CharecterLimit(_nameInput, 14);
	}

	/// <summary>
	/// Runs when the signature is submitted. Trimmed text that is empty or equal to the stored
	/// signature is ignored; otherwise protocol 155 sends the trimmed text, while the input keeps
	/// what was typed.
	/// </summary>
	private void checkSignature()
	{
		string changeName = _signatureClick.value;
		changeName = changeName.Trim();
		if(string.IsNullOrEmpty(changeName) || changeName == GameData.itn.mp.role.personalitySignature)
			return;
		NetManager.instance.sendProtoParams(155, new object[] { changeName });
	}

	/// <summary>
	/// On the local player's own profile, both the header and the settings label show the plain
	/// name. For others, a remark is appended in brackets, e.g. uName "Ann" with remark "Sis" shows
	/// "Ann (Sis)". The name input is reset to the current name on every call.
	/// </summary>
	public void updateName() {
		if(GameData.itn.isMeUid((int)_roleInfoData.uid)) {
			_userName.text = _roleInfoData.uName;
			_roleName.text =_roleInfoData.uName;
		} else {
			if(string.IsNullOrEmpty(_roleInfoData.remarkName))
				_userName.text = _roleInfoData.uName;
			else
				_userName.text = string.Format("{0} ({1})",_roleInfoData.uName,_roleInfoData.remarkName);
        }
        // With zero rename cards the whole "x0" is drawn red; otherwise "x" is followed by the
        // count in white, e.g. 3 gives "x3".
        this._changeNameCardCount.text = string.Format(GameData.itn.mp.role.changeNameCard == 0 ? "[FF0000FF]x{0}[-]" : "x[FFFFFFFF]{0}[-]", GameData.itn.mp.role.changeNameCard);
        this._nameInput.value = _roleInfoData.uName;
    }

	/// <summary>
	/// Sex 1 turns on the boy toggle and 2 the girl toggle; any other value leaves both off while
	/// the icon still gets the raw value.
	/// </summary>
	public void updateSex() {
		IconMananger.instance.updateRoleSex(_sexIcon, _roleInfoData.sex);
		this._boyTog.value = _roleInfoData.sex == 1;
        this._girlTog.value = _roleInfoData.sex == 2;
	}

	/// <summary>
	/// The settings panel opens only when the loaded base info belongs to the local player; before
	/// any base info arrives, uid is 0.
	/// </summary>
	private void openUserInfoUI() {
		if(GameData.itn.isMeUid((int)_roleInfoData.uid)) {
			updateName ();
			updateSex ();
			_setObj.SetActive (true);
		} else {
			_setObj.SetActive (false);
		}
	}

	private void changeSex() {
		int sex = 0;
		bool ischange = false;
		if (_girlTog.value && GameData.itn.mp.role.sex != 2) {
			sex = 2;
			ischange = true;
		}
		if (_boyTog.value && GameData.itn.mp.role.sex != 1) {
			sex = 1;
			ischange = true;
		}
    }

	/// <summary>
	/// Invalid names show their tooltip from checkNameValidity and go no further. Valid ones open a
	/// confirmation frame whose result goes to changeUserNameSuretrurn.
	/// </summary>
	private void changeUserName() {
		if(checkNameValidity(_nameInput.value)) {
			ToolTipManager.instance.showGameTipFrameHaveReturn("确定修改用户名为\n"+ _nameInput.value+"吗？", UIWidget.Pivot.Center, "确认", changeUserNameSuretrurn);
		}
    }

    /// <summary>
    /// Replaces each newline with a space so a name stays on one line.
    /// </summary>
    public static string getShowName(string name) {
        name = name.Replace('\n', ' ');
        return name;
    }

    /// <summary>
    /// Uses the same two tests as checkNameValidity, a leading "SGS" or more than 14 chars, but
    /// without tooltips.
    /// </summary>
    public static bool shouldResetName(string name) {
        var chars = name.ToCharArray();
        if (name.StartsWith("SGS")) {
            return true;
        }
        if(chars.Length > 14) {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Tests run in order and the first failure shows its tooltip and returns false: leading "SGS",
    /// empty, unchanged from the current name, over 14 UTF-16 chars, a newline, then all ASCII
    /// digits. For example "12345" fails the last test, "123a" passes, and "" fails the emptiness
    /// test because StartsWith("SGS") is false for it.
    /// </summary>
    public static bool checkNameValidity(string name) {
        if(name.StartsWith("SGS")) {
            ToolTipManager.instance.showNormalMes("用户名不能含有非法字符");
            return false;
        }
        if(string.IsNullOrEmpty(name)) {
            ToolTipManager.instance.showNormalMes("请输入名字");
            return false;
        }
        if(name == GameData.itn.mp.role.userName) {
            ToolTipManager.instance.showNormalMes("请先修改用户名");
            return false;
        }
        var chars = name.ToCharArray();
        if(chars.Length > 14) {
            ToolTipManager.instance.showNormalMes("用户名不能超过七个字");
            return false;
        }
        for(int i = 0; i < chars.Length; ++i) {
            if(chars[i] == '\n') {
                ToolTipManager.instance.showNormalMes("用户名不能包含换行符");
                return false;
            }
        }
        // A name passes this test as soon as one char is outside '0'..'9'; the loop stops at that
        // char.
        bool hasNonNumber = false;
        for(int i = 0; i < chars.Length; i++) {
            if(chars[i] < '0' || chars[i] > '9') {
                hasNonNumber = true;
                break;
            }
        }
        if(!hasNonNumber) {
            ToolTipManager.instance.showNormalMes("用户名不能为纯数字ID");
            return false;
        }
        return true;
	}

	/// <summary>
	/// Any positive result counts as confirmation. With no rename cards the store window opens with
	/// argument 4; otherwise protocol 104 sends the current sex and the typed name, and
	/// changeInfoRes handles the 105 reply.
	/// </summary>
	private void changeUserNameSuretrurn(int param) {
        if (param > 0) {
            if (GameData.itn.mp.role.changeNameCard <= 0) {
                UIManager.instance.loadWindow("pre_ui_store_ui", 4);
            } else {
                NetManager.instance.sendProto(104, new Proto_MSG_PLAYER_SET_SEX_NAME(GameData.itn.mp.role.sex, _nameInput.value), true);
            }
        }
	}


	/// <summary>
	/// Redraws the head button from GameData.itn.mp.role.faceUrl and asks the main UI, when it
	/// exists, to refresh with null. The event argument is not read, so fnchatUserInfoChange can
	/// pass null.
	/// </summary>
	private void changeFaceOk(EventBase e)
	{
        int iconId = GameData.itn.mp.face;
		IconMananger.instance.updatePlayerFaceIcon (this._roleBtn.GetComponent<UISprite> (), GameData.itn.mp.role.faceUrl + string.Empty, true);
		MainUI mainUI = UIManager.instance.mainUI;
		if (mainUI) {
			mainUI.updateByModle (null);
		}
	}

    /// <summary>
    /// Builds the classic avatar grid. The six built-in addresses are used unless the SDK's
    /// defaultImgList has entries, which then replace them entirely. Each clone keeps its address
    /// in ParamMono.p3 for headIconClick. The photo grid is refreshed at the end as well.
    /// </summary>
    private void changeHeadIcon()
    {
        List<string> iconLinkStrList = new List<string>() {"http://cdn.example/vchat/avatar/icon_role_1.png"
                                                    , "http://cdn.example/vchat/avatar/icon_role_2.png"
                                                    , "http://cdn.example/vchat/avatar/icon_role_3.png"
                                                    , "http://cdn.example/vchat/avatar/icon_role_4.png"
                                                    , "http://cdn.example/vchat/avatar/icon_role_5.png"
                                                    , "http://cdn.example/vchat/avatar/icon_role_6.png" };
        //头像按钮
        NGUITools.DestroyChildren(_cGrid.transform);
		_headIcons.Clear();
        if(FnChat.instance.defaultImgList.Count > 0) {
            iconLinkStrList = new List<string>();
            for(int i = 0; i < FnChat.instance.defaultImgList.Count; i++) {
                iconLinkStrList.Add(FnChat.instance.defaultImgList[i]);
            }
        }
        for (int i = 0; i < iconLinkStrList.Count; i++)
		{
            GameObject iconObj = NGUITools.AddChild(_cGrid.gameObject, _cHead.gameObject);
			iconObj.name = string.Format("head{0}", i);
            iconObj.SetActive(true);
			this._headIcons.Add(iconObj.GetComponent<UIButton>());
			ParamMono param = ParamMono.getParamMono(iconObj, true);
            param.p3 = iconLinkStrList[i];
            IconMananger.instance.updatePlayerFaceIcon(iconObj.GetComponent<UISprite>(), param.p3, true);
            EventDelegate.Add(this._headIcons[i].onClick, headIconClick);
		}
		this._cHead.transform.SetParent(this._classicView.transform);
		this._cGrid.repositionNow = true;
		this._classicView.ResetPosition();

        //我的照片
        updatePictureView();
    }

	/// <summary>
	/// Finds the clicked clone by comparing it with UIButton.current. It sends protocol 135 with
	/// type = position + 1, so the third icon sends 3, along with the stored address. It then
	/// pushes the address to the SDK profile with the other profile fields unchanged and closes the
	/// picker.
	/// </summary>
	private void headIconClick()
	{
		for (int i = 0; i < this._headIcons.Count; i++)
		{
			if (UIButton.current == this._headIcons[i])
			{
                int type = i + 1;
                string url = ParamMono.getParamMono(this._headIcons[i].gameObject, false).p3;
                NetManager.instance.sendProtoParams(135, new object[] { type, url});
                //update to sdk
                FnChat.FnChatUserData myDataInfo = FnChat.instance.me.uData;
                FnChat.instance.updateUserInfo(myDataInfo.uuid, myDataInfo.nick, url, myDataInfo.sex, myDataInfo.addr, myDataInfo.level);
                _pictureObj.SetActive(false);
			}
		}
	}

    /// <summary>
    /// Rebuilds the picker's photo grid. The add button and the template are first moved out to the
    /// window root so DestroyChildren does not destroy them, and the add button is put back after
    /// the clones. Status "0" shows the statuObj0 badge, "-1" shows statuObj1, and "1" shows
    /// neither.
    /// </summary>
    private void updatePictureView()
    {
        _pHead.transform.SetParent(_transform);
        _pHead2.gameObject.SetActive(false);
        _pHead2.transform.SetParent(_transform);
        List<string> iconLinkStrList = new List<string>();
        //头像按钮
        NGUITools.DestroyChildren(_pGrid.transform);
        _pictureHeadIcons.Clear();
        FnChat.FnChatFullUserData myInfo = FnChat.instance.getFnChatFullUserData(FnChat.getMeUUid(_targetId));
        List<FnChat.FnChatImageData> userImgDataInfoList = new List<FnChat.FnChatImageData>();
        // The list stays empty unless the SDK holds full data for the target; when it does, the
        // entries are read from FnChat.instance.me.
        if (myInfo != null) {
            userImgDataInfoList = FnChat.instance.me.imgDataList;
        }
        for (int i = 0; i < userImgDataInfoList.Count; i++) {
            GameObject iconObj = NGUITools.AddChild(_pGrid.gameObject, _pHead2.gameObject);
            iconObj.name = string.Format("head{0}", i);
            iconObj.SetActive(true);
            this._pictureHeadIcons.Add(iconObj.GetComponent<UIButton>());
            ParamMono param = ParamMono.getParamMono(iconObj, true);
            param.p3 = userImgDataInfoList[i].url;
            param.p5 = userImgDataInfoList[i];
            IconMananger.instance.updatePlayerFaceIcon(iconObj.transform.Find("pIcon").GetComponent<UISprite>(), param.p3, true);
            iconObj.transform.Find("statuObj0").gameObject.SetActive(userImgDataInfoList[i].status == "0");
            iconObj.transform.Find("statuObj1").gameObject.SetActive(userImgDataInfoList[i].status == "-1");
            EventDelegate.Add(this._pictureHeadIcons[i].onClick, pictureHeadIconClick);
        }
        this._pHead.transform.SetParent(this._pGrid.transform);
        this._pGrid.Reposition();
        this._pictureView.ResetPosition();
    }

    /// <summary>
    /// Only a photo with status "1" can become the head icon, and it sends the same 135 request and
    /// SDK update as a classic icon. Any other status shows a tooltip instead.
    /// </summary>
    private void pictureHeadIconClick() {
        for (int i = 0; i < this._pictureHeadIcons.Count; i++) {
            if (UIButton.current == this._pictureHeadIcons[i]) {
                int type = i + 1;
                string url = ParamMono.getParamMono(this._pictureHeadIcons[i].gameObject, false).p3;
                FnChat.FnChatImageData imgStatuData = ParamMono.getParamMono(this._pictureHeadIcons[i].gameObject, false).p5 as FnChat.FnChatImageData;
                if (imgStatuData.status == "1") {
                    NetManager.instance.sendProtoParams(135, new object[] { type, url });
                    //update to sdk
                    FnChat.FnChatUserData myDataInfo = FnChat.instance.me.uData;
                    FnChat.instance.updateUserInfo(myDataInfo.uuid, myDataInfo.nick, url, myDataInfo.sex, myDataInfo.addr, myDataInfo.level);
                    _pictureObj.SetActive(false);
                } else {
                    ToolTipManager.instance.showNormalMes("审核通过才可设置");
                }
            }
        }
    }

    /// <summary>
    /// The same rebuild as updatePictureView for the photo page, but it reads the target's own
    /// imgDataList. The add item shows only on the player's own profile, the large view or the
    /// empty placeholder is shown according to the count, and the previously selected index is
    /// reselected.
    /// </summary>
    private void updatePictureView2() {
        _photoItem.transform.SetParent(_transform);
        _photoItem2.gameObject.SetActive(false);
        _photoItem2.transform.SetParent(_transform);
        List<string> iconLinkStrList = new List<string>();
        //头像按钮
        NGUITools.DestroyChildren(_photoGrid.transform);
        _pictureHeadIcons2.Clear();
        FnChat.FnChatFullUserData myInfo = FnChat.instance.getFnChatFullUserData(FnChat.getMeUUid(_targetId));
        List<FnChat.FnChatImageData> userImgDataInfoList = new List<FnChat.FnChatImageData>();
        if (myInfo != null) {
            userImgDataInfoList = myInfo.imgDataList;
        }
        for (int i = 0; i < userImgDataInfoList.Count; i++) {
            GameObject iconObj = NGUITools.AddChild(_photoGrid.gameObject, _photoItem2.gameObject);
            iconObj.name = string.Format("head{0}", i);
            iconObj.SetActive(true);
            this._pictureHeadIcons2.Add(iconObj.GetComponent<UIButton>());
            ParamMono param = ParamMono.getParamMono(iconObj, true);
            param.p3 = userImgDataInfoList[i].url;
            param.p5 = userImgDataInfoList[i];
            IconMananger.instance.updatePlayerFaceIcon(iconObj.transform.Find("pIcon").GetComponent<UISprite>(), param.p3, false);
            iconObj.transform.Find("statuObj0").gameObject.SetActive(userImgDataInfoList[i].status == "0");
            iconObj.transform.Find("statuObj1").gameObject.SetActive(userImgDataInfoList[i].status == "-1");
            EventDelegate.Add(this._pictureHeadIcons2[i].onClick, pictureHeadIconClick2);
        }
        this._photoItem.transform.SetParent(this._photoGrid.transform);
        this._photoItem.gameObject.SetActive(_type == PLAYER_SELF);
        this._photoGrid.Reposition();
        this._photoView.ResetPosition();
        _photoBigObj.SetActive(userImgDataInfoList.Count > 0);
        _noPhotoObj.SetActive(userImgDataInfoList.Count <= 0);
        // selectCurPhoto returns early when the list is empty, so the hidden large view keeps its
        // old contents.
        selectCurPhoto(_curPhotoIdx);
    }

    /// <summary>
    /// Makes the clicked thumbnail the current photo in the large view.
    /// </summary>
    private void pictureHeadIconClick2() {
        for (int i = 0; i < this._pictureHeadIcons2.Count; i++) {
            if (UIButton.current == this._pictureHeadIcons2[i]) {
                selectCurPhoto(i);
            }
        }
    }

    /// <summary>
    /// Redraws the current photo after the SDK reports a like change, using whatever data the
    /// stored ParamMono holds.
    /// </summary>
    private void imgDataUpHandler(EventBase eb) {
        selectCurPhoto(_curPhotoIdx);
    }

    /// <summary>
    /// Shows one photo in the large view. An index past the end wraps to 0, e.g. with 3 photos an
    /// index of 5 shows the first photo, which keeps the view valid after a deletion. The counter
    /// for the second of three reads "[b]2[/b][sub]/3[/sub]". The like button and count appear only
    /// for status "1", with the sprite chosen by isUp.
    /// </summary>
    private void selectCurPhoto(int idx) {
        if (this._pictureHeadIcons2.Count <= 0)
            return;
        this._curPhotoIdx = idx;
        if (this._curPhotoIdx >= this._pictureHeadIcons2.Count) {
            this._curPhotoIdx = 0;
        }
        int type = this._curPhotoIdx + 1;
        string url = ParamMono.getParamMono(this._pictureHeadIcons2[this._curPhotoIdx].gameObject, false).p3;
        FnChat.FnChatImageData imgStatuData = ParamMono.getParamMono(this._pictureHeadIcons2[this._curPhotoIdx].gameObject, false).p5 as FnChat.FnChatImageData;
        this._photoIdxMes.text = string.Format("[b]{0}[/b][sub]/{1}[/sub]", this._curPhotoIdx + 1, this._pictureHeadIcons2.Count);
        IconMananger.instance.updatePlayerFaceIcon(this._photoBigIcon, url, false);
        _photoBigObj.transform.Find("statuObj0").gameObject.SetActive(imgStatuData.status == "0");
        _photoBigObj.transform.Find("statuObj1").gameObject.SetActive(imgStatuData.status == "-1");
        if (imgStatuData.status != "1") {
            _photoUpBtn.gameObject.SetActive(false);
            _photoUpMes.gameObject.SetActive(false);
        } else {
            _photoUpBtn.gameObject.SetActive(true);
            _photoUpMes.gameObject.SetActive(true);
            _photoUpBtn.normalSprite = FnChat.getBoolStrValue(imgStatuData.isUp) ? "btn_newzan2" : "btn_newzan1";
            _photoUpMes.text = imgStatuData.upNum + string.Empty;
        }
    }

    /// <summary>
    /// Both grids are rebuilt because the picker and the photo page list the same photos.
    /// </summary>
    private void userPhotoListChange(EventBase eb) {
        updatePictureView();
        updatePictureView2();
    }

    /// <summary>
    /// Refreshes the local head icon, then asks the SDK to fetch the target's profile and set it on
    /// the head sprite.
    /// </summary>
    private void fnchatUserInfoChange(EventBase eb) {
        changeFaceOk(null);
        FnChat.instance.fetchUserInfoAndSetIcon(FnChat.getMeUUid(_targetId), this._roleBtn.GetComponent<UISprite>());
    }

    #region updateMainpage
    /// <summary>
    /// Requests the target's base info with protocol 101; the reply is handled by updateBaseInfo
    /// through the player_base_info event.
    /// </summary>
    private void openMainUI() {
        NetManager.instance.sendProtoParams(101, new object[] { this._targetId });
    }

    /// <summary>
    /// Ignores events whose payload is not a Proto_MSG_PLAYER_BASE_INFO. Otherwise it stores the
    /// data and redraws the main page.
    /// </summary>
    private void updateBaseInfo(EventBase e)
    {
        EventSimpleParam ev = e as EventSimpleParam;
        if (ev != null)
        {
            Proto_MSG_PLAYER_BASE_INFO data = ev.objParams as Proto_MSG_PLAYER_BASE_INFO;
            if (data != null)
            {
                _roleInfoData.update(data);
                updateBaseUI();
            }
        }
    }

    /// <summary>
    /// Redraws the main page from _roleInfoData. The signature input and head button are enabled
    /// only on the local player's own profile, and on that profile the sex is copied back into
    /// GameData. Online state 3 shows the watching button instead of the engage button, the follow
    /// pair follows isFollow, both like buttons are hidden, and the settings button shows only on
    /// the own profile.
    /// </summary>
    private void updateBaseUI()
    {
        bool isMe = GameData.itn.isMeUid((int)_roleInfoData.uid);
        if (isMe)
        {
            GameData.itn.mp.role.sex = this._roleInfoData.sex;
        }
        _signatureClick.enabled = isMe;
        _roleBtn.enabled = isMe;
        updateSex();
        updateName();
        _roleID.text = "ID:" + _roleInfoData.uid.ToString();
        this.contactName = _roleInfoData.uName;
        if (!string.IsNullOrEmpty(_roleInfoData.desc))
            _signatureClick.value = _roleInfoData.desc;
        else {
            // An empty description shows a prompt on the own profile and a placeholder text for
            // other players.
            this._signatureClick.value = (_type == PLAYER_SELF ?  "快来留下你签名吧！" : "这家伙太懒，什么也没有留下!");
        }
        IconMananger.instance.updateRoleIcon(this._roleBtn.GetComponent<UISprite>(), _roleInfoData.face_url + string.Empty,_roleInfoData.pictureID);
        FnChat.FnChatFullUserData myInfo = FnChat.instance.getFnChatFullUserData(FnChat.getMeUUid());
        if (myInfo != null) MyLog.LogWarning("fetchUserInfoAndSetIcon " + _roleInfoData.uid + " " + myInfo.uData.uuid+" "+myInfo.uData.avatar);
        _followsCount.text = _roleInfoData.followCount.ToString();
        _fansCount.text = _roleInfoData.fansCount.ToString();
        _likeCount.text = _roleInfoData.likeCount.ToString();
        _region.text = _roleInfoData.region;
        _score = (int)this._roleInfoData.score;
        _watchingBtn.gameObject.SetActive(_roleInfoData.state == 3);
        _engageBtn.gameObject.SetActive(!(_roleInfoData.state == 3));
        _cancelFolwBtn.gameObject.SetActive(_roleInfoData.isFollow);
        _followBtn.gameObject.SetActive(!_roleInfoData.isFollow);
        _cancelLikeBtn.gameObject.SetActive(false);
        _likeBtn.gameObject.SetActive(false);
        _setBtn.gameObject.SetActive(isMe);

        // This completes the "guidChangeName" opening once base info is loaded.
        if(_guidChangeName) {
            openUserInfoUI();
        }
    }

    /// <summary>
    /// Handles four social replies: follow, unfollow, like and unlike. The uid comes from whichever
    /// payload type matches, and it stays 0 when none match. A follow between mutual fans while
    /// state is 1 also dispatches follow_eachOther. Base info is then re-requested for that uid,
    /// and an open friend window reloads its care list.
    /// </summary>
    private void updateSotialBtnState(object param)
    {
        EventSimpleParam ev = param as EventSimpleParam;
        uint uid = 0;
        if (ev != null)
        {
            Proto_MSG_FRIEND_FOLLOW_OK data1 = ev.objParams as Proto_MSG_FRIEND_FOLLOW_OK;
            if (data1 != null)
            {
                uid = data1.uid;
                if(GameData.itn.mp.friendMan.isTogeterFans((int)uid) && _roleInfoData.state == 1) {
                    MvcEventDispatcher.instance.dispatch(new EventSimpleParam("follow_eachOther", uid));
                }
            }
            Proto_MSG_FRIEND_REMOVE_OK data2 = ev.objParams as Proto_MSG_FRIEND_REMOVE_OK;
            if (data2 != null)
            {
                uid = data2.uid;
            }
            Proto_MSG_PLAYER_LIKE_RETURN data3 = ev.objParams as Proto_MSG_PLAYER_LIKE_RETURN;
            if (data3 != null)
            {
                uid = data3.uid;
            }
            Proto_MSG_PLAYER_CANCEL_LIKE_OK data4 = ev.objParams as Proto_MSG_PLAYER_CANCEL_LIKE_OK;
            if (data4 != null)
            {
                uid = data4.uid;
            }
            NetManager.instance.sendProtoParams(101, new object[] { uid });

            //刷新关注界面
            NewFriendUI ui = UIManager.instance.getWiondowBase("pre_ui_newFriend_ui") as NewFriendUI;
            if(ui)
                ui.requestData(PlayerFriend.FriendType.ECare, 1);
        }
    }

    /// <summary>
    /// After a shield reply, sets the blacklist button label from the returned state, with 0 giving
    /// one label and other values the other, then shows a success tooltip.
    /// </summary>
    private void userHandler(EventBase e) {
        EventSimpleParam ev = e as EventSimpleParam;
        if (ev != null) {
            Proto_MSG_SNS_SHIELD_USER_OK data = ev.objParams as Proto_MSG_SNS_SHIELD_USER_OK;
            if (data != null) {
                int uid = (int)data.uid;
                int state = data.state;
                _blackBtn.transform.Find("Label").GetComponent<UILabel>().text = state == 0 ? "加入黑名单" : "移出黑名单";
                ToolTipManager.instance.showNormalMes("操作成功！");
            }
        }
    }

    /// <summary>
    /// Stores the shielded uid list when the payload is a List&lt;int&gt;; a different payload
    /// stores null.
    /// </summary>
    private void getShieldUsers(EventBase e) {
        EventSimpleParam ev = e as EventSimpleParam;
        if (ev != null) {
            _shieldUserIds = ev.objParams as List<int>;
        }
    }
    #endregion

    #region updateRecordInfo
    /// <summary>
    /// Requests the target's battle record with protocol 164; the reply arrives as
    /// update_player_record.
    /// </summary>
    private void openRecordUI() {
        NetManager.instance.sendProtoParams(164, new object[] { _targetId });
    }

    /// <summary>
    /// Fills the record labels from the reply, then reads level, rank, icon and name from
    /// _roleInfoData, which must already hold base info from the main page. The result items are
    /// rebuilt from data.count, and the background height follows the number of items.
    /// </summary>
    private void updateRecordInfo(object msg)
	{
		EventSimpleParam ev = msg as EventSimpleParam;
		if (ev != null)
		{
			Proto_MSG_PLAYER_BATTLE_INFO data = ev.objParams as Proto_MSG_PLAYER_BATTLE_INFO;
			if (data != null)
			{
                _battleCount.text = data.all_battle.ToString();
                _mvpCount.text = data.all_mvp.ToString();
                _maxKillCount.text = data.once_kill.ToString();
                _multiKillCount.text = data.once_multi_kill.ToString();
                _maxScoreCount.text = data.once_score.ToString();
                _averScoreCount.text = data.average_score.ToString();
                _totalKillCount.text = data.all_kill.ToString();

				IconMananger.instance.updateRoleLv(_lv,(int)_roleInfoData.score);
                IconMananger.instance.updateTechnicalRank(this._technicalRank, _roleInfoData.technicalRankID);
                IconMananger.instance.updateRoleIcon(this._headIcon, _roleInfoData.face + string.Empty,_roleInfoData.pictureID);
				this._name.text = _roleInfoData.uName;
                _rankIdx = data.lv;
				NGUITools.DestroyChildren(this._resultGrid.transform);
				//init item
                for (int i = 0; i < data.count.Length; ++i)
                {
                    _spriteIdx = i;
                    initResultItem(data.count[i]);
                }

                int value = 0;
                // Zero or one entries use the fixed minimum 176; more use 106 per entry plus 70,
                // e.g. 3 entries give 3*106+70 = 388.
                if(data.count.Length <= 1) {
                    // 176是肯定能放下按钮的最少的高度
                    value = 176;
                }else {
                    value = data.count.Length*106 + 70;
                }
				_bgSize.height = value;
				this._resultGrid.repositionNow = true;
                this._recordObj.ResetPosition();
                // The template item stays hidden so only the clones show in the grid.
                _resultItem.gameObject.SetActive(false);
			}
		}
    }

	/// <summary>
	/// Clones the hidden template into the result grid, wraps it in a RecordIcon filled from one
	/// entry, and keeps the wrapper.
	/// </summary>
	private void initResultItem(Proto_MSG_PLAYER_BATTLE_INFO_count once)
	{
        GameObject obj = NGUITools.AddChild(this._resultGrid.gameObject, _resultItem);
        obj.SetActive(true);
        RecordIcon icon = new RecordIcon(obj.transform);
        icon.updateByData(once);
		this._recordIcons.Add(icon);
    }
    #endregion


    #region updateMessagePage
    /// <summary>
    /// Requests the target's messages with protocol 701. The optional parameter lets this method
    /// also serve as the delete_massage event handler.
    /// </summary>
    private void openMessageUI(EventBase e = null) {
        NetManager.instance.sendProtoParams(701, new object[] { _targetId });
	}
    /// <summary>
    /// Sends the typed message with protocol 703 unless it is empty or sent within 10 seconds of
    /// the last one. For example, after a send at 30.0, a send at 35.0 is refused and a send at
    /// 40.0 goes through, since 40 - 30 is not below 10. _cd moves only on a real send, and the
    /// input is cleared afterward.
    /// </summary>
    private void leaveAMessage() {
        string message = _inputField.value;
        if (checkCharacterLength(message)) {
            bool isCdTime = Time.time - _cd < 10;
            if (isCdTime) {
                ToolTipManager.instance.showNormalMes("请稍等一会再留言");
                return;
            }
            _cd = Time.time;
            NetManager.instance.sendProtoParams(703, new object[] { _targetId, message });
            _inputField.value = string.Empty;
        }
    }

    /// <summary>
    /// Only an empty or null message is refused, with a tooltip.
    /// </summary>
    private bool checkCharacterLength(string message) {
        var rank = _rankIdx;
        if (string.IsNullOrEmpty(message)) {
            ToolTipManager.instance.showNormalMes("留言，留言，无言如何留！~");
            return false;
        }
        return true;
    }

    /// <summary>
    /// Shows the message count as "(n)", e.g. "(4)", and rebuilds the board; payloads that are not
    /// a List&lt;LeaveMessageData&gt; are ignored.
    /// </summary>
    private void updateNewMessage(EventBase e) {
        EventSimpleParam ev = e as EventSimpleParam;
        if (ev != null) {
            List<LeaveMessageData> data = ev.objParams as List<LeaveMessageData>;
            if (data != null) {
                _mesCount.text = string.Format("({0})",data.Count);
                initMessageItem(data);
            }
        }
    }

    /// <summary>
    /// Old icons drop their events before their objects are destroyed, then a new icon is built per
    /// message with clicks going to the sender's profile. A null list leaves the board empty.
    /// </summary>
    private void initMessageItem(List<LeaveMessageData> data) {
        for (int i = 0; i < this._shieldedIcon.Count; i++)
        {
            this._shieldedIcon[i].removeEvent();
        }
        this._shieldedIcon.Clear();
        NGUITools.DestroyChildren(this._mGrid.transform);
        if (data == null)
            return;
        for (int i = 0; i < data.Count; i++)
        {
            GameObject obj = NGUITools.AddChild(this._mGrid.gameObject, _mesItem);
            obj.SetActive(true);
            LeaveMessageIcon icon = new LeaveMessageIcon(obj.transform);
            icon.updateByMessageData(data[i]);
            icon.onClick = goRoleInfoHandleByLeaveMessage;
            this._shieldedIcon.Add(icon);
        }
        this._mGrid.repositionNow = true;
        this._messageView.ResetPosition();
    }

    /// <summary>
    /// Opens this same window for the message's sender by passing their uid, which updateByModle
    /// reads as an int.
    /// </summary>
    private void goRoleInfoHandleByLeaveMessage(LeaveMessageIcon icon) {
		UIManager.instance.loadWindow("pre_ui_role_information", icon._data.Uid);
	}

    /// <summary>
    /// Treats the event payload as a uid and re-requests that player's messages with protocol 701
    /// so the like counts refresh.
    /// </summary>
    private void updateLikeMesCount(EventBase e) {
        EventSimpleParam ev = e as EventSimpleParam;
        if (ev != null) {
            int data = (int)ev.objParams;
            NetManager.instance.sendProtoParams(701, new object[] { data });
        }
    }
    #endregion

    private void setCharacterLimit() {
    }

	/// <summary>
	/// Toggle changes fire for both switching on and switching off; only the tab being switched on
	/// selects its page.
	/// </summary>
	private void changePage()
	{
        if (UIToggle.current != null && !UIToggle.current.value)
			return;
        int index = CollectionUtil.getIndexOfInArray<UIToggle>(this._tabs, UIToggle.current);
		this.selectPage(index);
	}

	/// <summary>
	/// Activates only the chosen page and starts its load. The main page shows the other-player
	/// button frame only when _type is PLYAER_OTHER, the record and message pages send requests,
	/// and the photo page, index 3, just rebuilds from the SDK data already held.
	/// </summary>
	private void selectPage(int index)
	{
        this._curPageIndex = index;
        for (int i = 0; i < this._pages.Count; i++) {
            this._pages[i].SetActive(i == index);
        }

        if (index == MAIN_PAGE) {
            _checkFrame.SetActive(_type == PLYAER_OTHER);
            openMainUI();
        } else if(index == RECORD_PAGE) {
            openRecordUI();
        } else if(index == MESSAGE_PAGE) {
            openMessageUI();
        } else if(index == 3) {
            updatePictureView2();
        }
    }

    #region btnClickHandlers
	/// <summary>
	/// A single handler serves most buttons. It compares UIButton.current with each stored button,
	/// and only the first match runs.
	/// </summary>
	private void btnClickHandler ()
	{
        if (UIButton.current == _roleBtn) {
            _pictureObj.SetActive(true);
            changeHeadIcon();
        } else if (UIButton.current == _accountSetBtn) {
            FNSdk.Instance().ShowUserCenter();
            FNSdk.Instance().openAccountSet();
        } else if (UIButton.current == _followBtn) {
            NetManager.instance.sendProto(683, new Proto_MSG_FRIEND_FOLLOW((uint)_targetId), true);
        } else if (UIButton.current == _cancelFolwBtn) {
            NetManager.instance.sendProtoParams(696, new object[] { (uint)_targetId});
        } else if (UIButton.current == _likeBtn) {
            NetManager.instance.sendProtoParams(160, new object[] { (uint)_targetId});
        } else if (UIButton.current == _cancelLikeBtn) {
            NetManager.instance.sendProtoParams(162, new object[] { (uint)_targetId});
        } else if (UIButton.current == _engageBtn) {
            // A watch request (protocol 1816) is sent only when online state is 2; any other state
            // shows a tooltip.
            if (_roleInfoData.state == 2) {
                NetManager.instance.sendProto(1816, new Proto_MSG_PVP_WATCH_ENTER((uint)_targetId), true);
            } else {
                 ToolTipManager.instance.showNormalMes("无法观战，对方还没参加战斗或者已经离线");
            }
        } else if (UIButton.current == _watchingBtn) {
            ToolTipManager.instance.showNormalMes("对方正在观战中~");
        } else if (UIButton.current == _whisperBtn) {
            // For any state other than 0, it dispatches chat_open with the target uid, then closes
            // this window, the friend window and an open war system window so the chat can be
            // seen. State 0 shows a tooltip.
            if (_roleInfoData.state != 0) {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_open", _targetId));
                closeWin();
                NewFriendUI ui = UIManager.instance.getWiondowBase("pre_ui_newFriend_ui") as NewFriendUI;
                if (ui != null)
                    ui.CloseView();
                WarSystemUI sysUi = UIManager.instance.getWiondowBase("pre_ui_war_system") as WarSystemUI;
                if (sysUi != null && sysUi.isOpen) {
                    UIManager.instance.closeWindow("pre_ui_war_system");
                }
            } else {
                ToolTipManager.instance.showNormalMes("对方已经离线");
            }
        } else if (UIButton.current == _otherBtn) {
            _blackListFrame.SetActive(true);
            // The blacklist label is chosen from the local blackID list at the moment the frame
            // opens; userHandler updates it after a shield reply.
            _blackBtn.transform.Find("Label").GetComponent<UILabel>().text = GameData.itn.mp.friendMan.blackID.Contains((int)_roleInfoData.uid)? "移出黑名单" : "加入黑名单";
        } else if (UIButton.current == _blackBtn) {
            NetManager.instance.sendProtoParams(708, new object[] { _roleInfoData.uid});
        } else if (UIButton.current == _blackBtnClost) {
            _blackListFrame.SetActive(false);
        } else if (UIButton.current == _changeRemarkBtn) {
            _blackListFrame.SetActive(false);
			// The remark input is prefilled from GameData.itn.mp.role.remarkName before the panel
			// opens.
			_remarkInput.value = GameData.itn.mp.role.remarkName;
            _remarkObj.SetActive(true);
        } else if (UIButton.current == _setBtn) {
            openUserInfoUI();
        } else if (UIButton.current == _revertBtn) {
            _pictureObj.SetActive(false);
		} else if (UIButton.current == _closeBtn) {
            closeWin();
        } else if (UIButton.current == _sendBtn) {
            leaveAMessage();
        } else if (UIButton.current == _attentionBtn) {
            _attentionPanel.SetActive(true);
        } else if (UIButton.current == _cancelBtn) {
            _attentionPanel.SetActive(false);
        } else if (UIButton.current == _technicalRankBtn) {
            UIManager.instance.loadWindow("pre_ui_military_rank_ui", _roleInfoData);
        } else if(UIButton.current == _pHead) {
            openAddPhotoPage();
        } else if(UIButton.current == _setObjCloseBtn) {
            _setObj.SetActive(false);
        } else if(UIButton.current == _remarClosekBtn) {
            _remarkObj.SetActive(false);
        } else if(UIButton.current == _photoItem) {
            openAddPhotoPage();
        }else if(UIButton.current == _addPhtoFromAblum) {
            // On the main page (index 0) the picture becomes an avatar upload; on any other page
            // it becomes a photo upload. The album button passes "1" and the camera button "2".
            string addPicType = _curPageIndex == 0 ? "uploadIcon" : "uploadPhoto";
            FNSdk.Instance().getCameraPhoto(addPicType, "1");
            _addPhotoPage.SetActive(false);
        }else if(UIButton.current == _addPhtoFromCamera) {
            string addPicType = _curPageIndex == 0 ? "uploadIcon" : "uploadPhoto";
            FNSdk.Instance().getCameraPhoto(addPicType, "2");
            _addPhotoPage.SetActive(false);
        }else if(UIButton.current == _addPhotoCloseBtn) {
            _addPhotoPage.SetActive(false);
        }else if(UIButton.current == _photoDeleBtn) {
            // Asks for confirmation only when photos exist; phototDeleClick receives the answer.
            if (this._pictureHeadIcons2.Count > 0)
                MessageBoxManager.instance.addMes("确认删除该照片吗", phototDeleClick, null, new int[] { 0, 1 });
        } else if(UIButton.current == _photoUpBtn) {
            // The index is checked again because the list may have been rebuilt since the photo
            // was selected.
            if (this._curPhotoIdx < 0 || this._curPhotoIdx >= this._pictureHeadIcons2.Count) {
                return;
            }
            FnChat.FnChatImageData btnPhotoData = ParamMono.getParamMono(this._pictureHeadIcons2[this._curPhotoIdx].gameObject, false).p5 as FnChat.FnChatImageData;
            if (btnPhotoData != null) {
                // Requests the opposite of the photo's current isUp flag, so a click toggles the
                // like.
                FnChat.instance.upPhoto(btnPhotoData.imgId, FnChat.getBoolStr(!FnChat.getBoolStrValue(btnPhotoData.isUp)));
            }
        }
    }

    /// <summary>
    /// The 10-photo limit is counted from the local player's SDK image list, which is what the add
    /// buttons upload to.
    /// </summary>
    private void openAddPhotoPage() {
        if (FnChat.instance.me.imgDataList.Count >= 10) {
            ToolTipManager.instance.showNormalMes("最多能上传10张照片!");
        } else {
            _addPhotoPage.SetActive(true);
        }
    }

    /// <summary>
    /// Deletes the current photo only for result 0, reading its imgId from the stored ParamMono;
    /// the rebuilt list comes back through the fnchat_img_dele event.
    /// </summary>
    private void phototDeleClick(int resultk, object info) {
        if(resultk == 0) {
            if (this._curPhotoIdx < 0 || this._curPhotoIdx >= this._pictureHeadIcons2.Count) {
                return;
            }
            FnChat.FnChatImageData btnPhotoData = ParamMono.getParamMono(this._pictureHeadIcons2[this._curPhotoIdx].gameObject, false).p5 as FnChat.FnChatImageData;
            if (btnPhotoData != null) {
                FnChat.instance.deletePhoto(btnPhotoData.imgId);
            }
        }
    }
    #endregion

    /// <summary>
    /// Closes the settings panel so the window does not reopen with it showing.
    /// </summary>
    private void OnDisable()
    {
		_setObj.SetActive(false);
    }

    private void OnEnable()
    {
    }

}
