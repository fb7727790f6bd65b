/*
 * Runs the main lobby screen. Awake looks up labels and buttons by hierarchy path, files every
 * button named "btn" plus a number into _btnList at that number, and subscribes to dispatcher
 * events; most clicks then go through btnHandler, which picks an action from that index.
 * hideMatchingUI switches between the mode-selection view and the waiting panel, while Update
 * counts the waiting seconds and animates the tip. OnEnable and OnDisable register and remove the
 * repeating timers for the clock, ping and unread-mail polling. The nested classes wrap rows
 * cloned from hidden templates for notifications and team invites, and call back into this
 * component when clicked.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using static SimpleDelegate;
using AutoProtoClass;

public class MainUI : MonoBehaviour {
	public const string LanguageKey = "LanguageKey";
	/// <summary>
	/// Read from PlayerPrefs in Awake, so it is 0 until a value has been stored under LanguageKey.
	/// </summary>
	public static int LanguageType = 0;
	private UILabel _mapTime, _svrTime, _udpPing;

	private UILabel[] _uNames;
	private Transform _mTransform;
	private GameObject _mGameObject;
	public List<UIButton> _btnList;
	private UILabel _pingMes;
	private UIGrid _btnGrid;
	private UIButton _cancelBtn;
	private UIButton _teamBtn;
	private UILabel _teamNumLabel;
	private UILabel _moveNameLab;
	private UILabel _realTimeLab;
	private UILabel _expectTimeLab;
	public UIButton _gameStartBtn;
	private UILabel _matchTip;
	/// <summary>
	/// True while the matching tip is shown; hideMatchingUI is the only method here that toggles
	/// it.
	/// </summary>
	public bool isMatching {
		get {
			return _matchTip.gameObject.activeSelf;
		}
	}
	private const string Text_5V5 = "寻找比赛：团队竞技", Text_Free = "寻找比赛：自由模式";
    private GameObject _showWaitTimeObj;		// 匹配中
	private GameObject _selectMoveViewObj;	// 未匹配
	private float _second;
	private UILabel _userName, _lv;
	private UIProgressBar _lvBar;

	private Transform _technicalRank;
	public MainUIBaoxiangUI baoxiangUI;
	
	/// <summary>
	/// Wraps one cloned notification row. The owner sets changeOnlick and closeOnlick after
	/// construction, and the row's two buttons forward themselves to those callbacks. Each callback
	/// is checked for null, so a row with no callbacks ignores clicks.
	/// </summary>
	public class NewInfoRemaind
	{
		/// <summary>
		/// Notification kind 1 to 5, matched by setMessage and by MainUI when merging duplicates;
		/// any other value leaves the message text unchanged.
		/// </summary>
		public int type;
		public int number;
		public Transform tf;
		private UIButton _changeOverBtn;
		private UIButton _closeBtn;
		public ChangeOverHandler changeOnlick;
		public ChangeOverHandler closeOnlick;
		
		public delegate void ChangeOverHandler(NewInfoRemaind info);
		private UILabel _message;
		
		/// <summary>
		/// The row must contain MessageLabel, MessageLabel/seeBtn and deleteBtn; if any is missing,
		/// Find returns null and the lookups here throw.
		/// </summary>
		public NewInfoRemaind(Transform trans)
		{
			this.tf = trans;
			Transform messageLabelTrans = tf.Find("MessageLabel/seeBtn");
			_changeOverBtn = tf.Find("MessageLabel/seeBtn").GetComponent<UIButton>();
			_closeBtn = tf.Find("deleteBtn").GetComponent<UIButton>();
			_message = tf.Find("MessageLabel").GetComponent<UILabel>();
			EventDelegate.Add(_changeOverBtn.onClick, changeOver);
			EventDelegate.Add(_closeBtn.onClick, close);
			
		}
		public void initByData(int type, int num)
		{
			this.type = type;
			this.number = num;
			setMessage(num);
		}
		/// <summary>
		/// Adds to the running count and rewrites the text. For example, a row created with 1 and
		/// then given addData(1) shows 2.
		/// </summary>
		public void addData(int num)
		{
			this.number += num;
			setMessage(this.number);
		}
		private void setMessage(int num)
		{
			switch (type)
			{
			case 1:
				_message.text = num + "位新粉丝";
				break;
			case 2:
				_message.text = num + "条新的留言";
				break;
			case 3:
				_message.text = num + "条新游戏邀请";
				break;
			case 4:
				_message.text = num + "条战队邀请";
				break;
			case 5:
				_message.text = num + "条战队申请";
				break;
			default:
				break;
			}
		}
		private void changeOver()
		{
			if (changeOnlick != null)
			{
				changeOnlick(this);
			}
		}
		private void close()
		{
			if (closeOnlick != null)
			{
				closeOnlick(this);
			}
		}
		
	}
	Transform _newInfoRemaindHandler = null;
	GameObject _newInfoRemaindPre;
	private List<NewInfoRemaind> _newInfoRemaindLst;
	private MainUIGameTeamUI _gameInviteUI;
#region invite
	/// <summary>
	/// Wraps one cloned team-invite row whose sure and cancle buttons answer the invite through
	/// teamGaemData. Each button destroys its own row, asks the parent UIGrid to re-lay out the
	/// rest, and then fires the optional callback.
	/// </summary>
	public class inviteInforItem
	{
		private UIButton sure;
		private UIButton cancle;
		public Transform tf;
		public sureDelegate sureInvited;
		public sureDelegate cancleInvited;
		private UILabel _gameType;
		public int uid;
		public int teamID;
		public inviteInforItem(Transform tr)
		{
			this.tf = tr;
			sure = tf.Find("sure").GetComponent<UIButton>();
			cancle = tf.Find("cancle").GetComponent<UIButton>();
			_gameType = tf.Find("gameType").GetComponent<UILabel>();
			EventDelegate.Add(sure.onClick, sureOnclick);
			EventDelegate.Add(cancle.onClick, cancleOnclick);
		}
		/// <summary>
		/// Stores the inviter's uid and the team id, then passes the row's GameObject and the uid
		/// to SNSProtoHandler.addSnsInfoUpdateObj.
		/// </summary>
		public void updateData(int id, int teamid)
		{
			this.uid = id;
			this.teamID = teamid;
			int fame = 2;
			switch (fame)
			{
			case 1:
				_gameType.text = "混战比赛的邀请";
				break;
			case 2:
				_gameType.text = "5V5比赛的邀请";
				break;
			case 3:
				_gameType.text = "战队比赛的邀请";
				break;
			default:
				_gameType.text = "混战比赛的邀请";
				break;
			}
			SNSProtoHandler.addSnsInfoUpdateObj(tf.gameObject, id, true, false, null, null);
		}
		/// <summary>
		/// Refusal is sent by inviter uid, while acceptance in sureOnclick is sent by team id.
		/// </summary>
		private void cancleOnclick()
		{
			GameData.itn.mp.teamGaemData.refuseInvite(uid);
			GameObject go = tf.gameObject;
			GameObject.Destroy(go);
			// This runs after Destroy, which Unity defers to the end of the frame, so the
			// transform can still reach its parent grid here.
			tf.parent.GetComponent<UIGrid>().repositionNow = true;
			if (cancleInvited != null)
			{
				cancleInvited(this);
			}
		}
		private void sureOnclick()
		{
			GameData.itn.mp.teamGaemData.agreeInvite(this.teamID);
			GameObject go = this.tf.gameObject;
			GameObject.Destroy(go);
			tf.parent.GetComponent<UIGrid>().repositionNow = true;
			if (sureInvited != null)
			{
				sureInvited(this);
			}
		}
		public delegate void sureDelegate(inviteInforItem item);
	}
#endregion
	void Awake()
	{	
		_mTransform = base.transform;
		_mGameObject = base.gameObject;
		// Kept inside try/catch so a failure while building this sub-view is logged and the
		// remaining lookups and listeners in Awake still run.
		try
		{
			baoxiangUI = new MainUIBaoxiangUI();
			baoxiangUI.initTransform(base.transform.Find("leftBottom/baoxiangUi"));
		}
		catch (Exception ex)
		{
			MyLog.LogExption(ex);
		}
		// Returns 0 when the key has never been saved.
		LanguageType = PlayerPrefs.GetInt(LanguageKey);
		_btnList = new List<UIButton>();
		_mapTime = _mTransform.Find("svrInfo/mapTime").GetComponent<UILabel>();
		_svrTime = _mTransform.Find("leftTop/svrTime").GetComponent<UILabel>();
		_udpPing = _mTransform.Find("leftTop/udpPing").GetComponent<UILabel>();
		_pingMes = _mTransform.Find("svrInfo/pingMes").GetComponent<UILabel>();
		_mapTime.gameObject.SetActive(false);
		_udpPing.gameObject.SetActive(false);
		// Many of the lookups below hang off this panel, so it has to be resolved first.
		_showWaitTimeObj = _mTransform.Find("ShowTimeObj/Panel").gameObject;
		_btnGrid = _showWaitTimeObj.transform.Find("buttonGrid").GetComponent<UIGrid>();
		_cancelBtn = _showWaitTimeObj.transform.Find("buttonGrid/cancleBtn").GetComponent<UIButton>();
		_teamBtn = _showWaitTimeObj.transform.Find("buttonGrid/teamBtn").GetComponent<UIButton>();
		_teamNumLabel = _teamBtn.transform.Find("teamNumTip/teamNum").GetComponent<UILabel>();
		_moveNameLab = _showWaitTimeObj.transform.Find("MoveNameLab").GetComponent<UILabel>();
		_realTimeLab = _showWaitTimeObj.transform.Find("RealTime").GetComponent<UILabel>();
		_expectTimeLab = _showWaitTimeObj.transform.Find("ExpectTime").GetComponent<UILabel>();
		MvcEventDispatcher.instance.addEventListener("team_info_changed", teamChange);
		_selectMoveViewObj = TransformUtil.FindChild(_mTransform, "center/panel/SelectMoveView", true).gameObject;
		_userName = _mTransform.Find("leftTop/baseInfo/userName").GetComponent<UILabel>();
		_technicalRank = _mTransform.Find("leftTop/baseInfo/technicalRank");
		_lv = _mTransform.Find("leftTop/baseInfo/lv/lv").GetComponent<UILabel>();
		_lvBar = _mTransform.Find("leftTop/baseInfo/lv/Progress Bar").GetComponent<UIProgressBar>();
		// The array starts out empty here, so the loop below hides nothing unless it is filled
		// elsewhere first.
		if (_uNames == null)
		{
			_uNames = new UILabel[0];
		}
		for (int i = 0; i < _uNames.Length; ++ i)
		{
			_uNames[i].gameObject.SetActive(false);
		}
		// Must run before any use of _btnList by index, including the index-18 check just below
		// and the hideMatchingUI call further down.
		addBtnList(_mTransform);
		// Index 18 is hidden on mobile platforms; the Count check avoids an out-of-range access
		// when no "btn18" child exists.
		if (_btnList.Count > 18 && _btnList[18] != null)
		{
			if (Application.isMobilePlatform)
			{
				_btnList[18].gameObject.SetActive(false);
			}
		}
		_newInfoRemaindPre = _mTransform.Find("leftTop/newInfoView/newInfoGrid/newInfoPreItem").gameObject;
		// The template is moved out of the grid so that only its active clones are laid out;
		// addNewInfoRemaind clones it back into the grid.
		_newInfoRemaindPre.transform.parent = _mTransform.Find("leftTop");
		_newInfoRemaindHandler = _mTransform.Find("leftTop/newInfoView/newInfoGrid");
		_newInfoRemaindPre.SetActive(false);

		_gameStartBtn = _mTransform.Find("bottom/startGameBtn").GetComponent<UIButton>();
		_matchTip = base.transform.Find("ShowTimeObj/Panel/tipLab").GetComponent<UILabel>();
		GameObject obj = gameObject.findOrAddUIResObj("pre_ui_mainui_invite","pre_ui_mainui_invite");
		_mTransform.Find("pre_ui_mainui_invite").gameObject.SetActive(true);
		_gameInviteUI = new MainUIGameTeamUI(_mTransform.Find("pre_ui_mainui_invite/gameInvite"));
		EventDelegate.Add(_gameInviteUI._cancelMatch.onClick, onCancelBtnClick);
		_inviteInfoPre = _mTransform.Find("leftBottom/inviteInfoCroll/Grid/inviteInfoItem").gameObject;
		_inviteInfoParent = _mTransform.Find("leftBottom/inviteInfoCroll/Grid").gameObject;
		// Same treatment as the notification template: it is kept outside the Grid and inactive,
		// and clones are added under _inviteInfoParent.
		_inviteInfoPre.transform.parent = _mTransform;
		_inviteInfoPre.SetActive(false);
		MvcEventDispatcher.instance.addEventListener("team_system_operate", teamOperate);

		MvcEventDispatcher.instance.addEventListener("login_ok", loginOKHadler);
		EventDelegate.Add(_gameStartBtn.onClick, btnHandler);
		goldDiaView = new CoinDiamondView();
		goldDiaView.initTransform(transform.Find("rightTop/GoldDiamond"));
		_mailBtn = _mTransform.Find("rightTop/grid/btn22").GetComponent<UIButton>();
		_hongdian = _mailBtn.transform.Find("Tip").gameObject;
		_roleModleItem = _mTransform.Find("roleObj").gameObject.AddComponent<RoleModleItem>();
		_roleModleItem.initCompoent();
		EventDelegate.Add(_cancelBtn.onClick, btnHandler);
		EventDelegate.Add(_teamBtn.onClick, btnHandler);
		UISortManager.instance.addPanelToLayer(GetComponent<UIPanel>(), 1, 0);
		DescUtil dc = new DescUtil();
		MvcEventDispatcher.instance.addEventListener("warfare_join_cancle", cancleHandler);
		MvcEventDispatcher.instance.addEventListener("mainUI_addNewInfoRemaind", addNewInfoRemaind);
		MvcEventDispatcher.instance.addEventListener("achivemetnToPipei", achievementToPipei);
		MvcEventDispatcher.instance.addEventListener("tweb_config", updateShareBtn);
		MvcEventDispatcher.instance.addEventListener("update_mianui_role_info", updateByModle);
		MvcEventDispatcher.instance.addEventListener("remove_main_invite_info", removeInviteInfo);
		// Called only after every referenced field is assigned, because it touches _btnList, the
		// labels and the team data. It shows the waiting panel anyway if the team is already
		// matched.
		hideMatchingUI(true);
		checkChangeName();
		MvcEventDispatcher.instance.addEventListener("mail_unread_num",updateMailHongdian);
		// Polls the unread mail count every 5 seconds and keeps repeating (-1). OnDisable
		// unregisters it and OnEnable registers it again.
		TimerUtil.instance.registRepeatFunc(sendMailUnreadRequest,5,-1);
		mainUILua();
	}
	void mainUILua()
	{
		return;
	}
	void mainUILua2()
	{
	}
	private void sendMailUnreadRequest()
	{
		NetManager.instance.sendProto(661, new Proto_MSG_MAIL_GET_UNREAD(), true);
	}
	/// <summary>
	/// The event carries the unread count as a boxed int; any positive count shows _hongdian and
	/// zero hides it. The activeSelf checks avoid redundant SetActive calls.
	/// </summary>
	void updateMailHongdian(EventBase e)
	{
		object obj = ((e as EventSimpleParam)).objParams;
		int total = (int)obj;
		if (total > 0)
		{
			if (_hongdian.activeSelf == false)
			{
				_hongdian.SetActive(true);
			}
		}
		else
		{
			if (_hongdian.activeSelf == true)
			{
				_hongdian.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Opens the rename window when RoleInfoUI.shouldResetName says the current full name must be
	/// reset.
	/// </summary>
	void checkChangeName()
	{
		string name = GameData.itn.mp.role.fullName;
		char[] nameArry = name.ToCharArray();
		if (RoleInfoUI.shouldResetName(name))
		{
			UIManager.instance.loadWindow("pre_ui_reset_numName", null);
		}
	}
	/// <summary>
	/// Walks the hierarchy depth first. A child that has a UIButton and a name starting with "btn"
	/// is stored at the number after the prefix, and its children are not searched; any other child
	/// is searched recursively.
	/// </summary>
	void addBtnList(Transform tf)
	{
		Transform tfChild = null;
		UIButton btn = null;
		for (int k = 0; k < tf.childCount; k ++)
		{
			tfChild = tf.GetChild(k);
			btn = tfChild.gameObject.GetComponent<UIButton>();
			if (btn != null && btn.name.StartsWith("btn"))
			{
				// The suffix must parse as an integer, or Convert.ToInt32 throws. For example,
				// "btn22" gives index 22, and the loop below pads the list with nulls up to 23
				// entries so that slot 22 exists.
				int index = Convert.ToInt32(btn.gameObject.name.Substring(3));
				while (index >= _btnList.Count)
				{
					_btnList.Add(null);
				}
				_btnList[index] = btn;
				if (btn.transform.parent != null && btn.transform.parent.GetComponent<UIGrid>() != null)
				{
					// The parent grid is switched off so it no longer rearranges buttons that are
					// shown and hidden by index.
					btn.transform.parent.GetComponent<UIGrid>().enabled = false;
				}
				EventDelegate.Add(btn.onClick, btnHandler);
			}
			else
			{
				addBtnList(tfChild);
			}
		}
	}


	void requireProto()
	{
		// Sent on every enable together with the sign-in info request below.
		BoxSystemManager.instance.sendGetItemProto();
		/// 获取签到信息
		NetManager.instance.sendProto(167, new Proto_MSG_PLAYER_GET_SIGN_INFO(1), true);
	}
	void OnEnable()
	{
		// Refreshes the clocks and ping once per second, repeating without limit (-1) until
		// OnDisable removes it.
		TimerUtil.instance.registRepeatFunc(updateMapName, 1, -1);
		TimerUtil.instance.registRepeatFunc(sendMailUnreadRequest,5,-1);
		requireProto();
	}

	void OnDisable()
	{
		TimerUtil.instance.unregistRepeatFunc(updateMapName);
		TimerUtil.instance.unregistRepeatFunc(updateMainUIBagTip);
		TimerUtil.instance.unregistRepeatFunc(sendMailUnreadRequest);
	}

	/// <summary>
	/// Refreshes everything that depends on player data. updateShareBtn runs before
	/// updateFinishedGuid, and the latter sets button 8 again, so the guide state decides its final
	/// visibility.
	/// </summary>
	public void updateByModle(object obj = null)
	{
		updateMapName();
		updateUserName();
		updateMainUIFace();
		updateBaseInfo();
		updateShareBtn(null);
		updateFinishedGuid();
		_gameInviteUI.updateByModle();
		goldDiaView.updateByModle();
	}
	/// <summary>
	/// Whole seconds spent waiting since the matching panel was last shown after a reset.
	/// </summary>
	public int getPiPeiRealTime
	{
		get
		{
			return (int)_second;
		}
	}
	/// <summary>
	/// Collects frame time until a full second has passed; it is then reset to 0, so any overshoot
	/// beyond the second is dropped.
	/// </summary>
	float realTimeCheckTime = 0;
	/// <summary>
	/// Length of the all-player button cooldown in seconds. Update counts _allPlayerBtnColdDownTime
	/// down from it and restores it when the flag is cleared.
	/// </summary>
	const float COLDDOWNTIME = 20;// 冷却时间
	private float _allPlayerBtnColdDownTime = COLDDOWNTIME;
	void Update()
	{
		// Counts only while the elapsed-time label is visible in the hierarchy, which means while
		// the waiting panel is shown.
		if (_realTimeLab.gameObject.activeInHierarchy)
		{
			realTimeCheckTime += Time.deltaTime;
			if (realTimeCheckTime >= 1)
			{
				realTimeCheckTime = 0;
				_second += 1;
				_realTimeLab.text = string.Format("{0}", DateUtil.getTimeSpanStr((int)_second, 2));
				_gameInviteUI._realTimeLabel.text = _realTimeLab.text;
			}
		}
		if (_gameInviteUI.isAllPlayerBtnColdDown)
		{
			_allPlayerBtnColdDownTime -= Time.deltaTime;
			if (_allPlayerBtnColdDownTime <= 0)
			{
				_allPlayerBtnColdDownTime = COLDDOWNTIME;
				_gameInviteUI.isAllPlayerBtnColdDown = false;
			}
		}
		// Called every frame, whatever the matching state.
		_gameInviteUI.sendRefreshTeamsProto();
		if (_matchTip.gameObject.activeSelf)
		{
			// Cycles from 1 to 3 dots, changing once per second. For example, at Time.time 7.4 the
			// value is 7 % 3 + 1 = 2 dots.
			int temp = (int)Time.time % 3 + 1;
			string addS = string.Empty;
			for (int i = 0; i < temp; ++ i)
			{
				addS += "·";
			}
			// Trims the previous dots before adding new ones, so they never pile up on the tip
			// text.
			_matchTip.text = _matchTip.text.TrimEnd(new char[] { '·' }) + addS;
			_gameInviteUI.timepanelLabel.text = _matchTip.text;
		}
	}

	void cancleHandler(EventBase e)
	{
		hideMatchingUI(true);
	}

	/// <summary>
	/// Also reached directly from updateByModle, which is why it checks whether the object is
	/// active itself.
	/// </summary>
	void updateMapName()
	{
		if (!_mGameObject.activeSelf)
			return;
		_mapTime.text = System.DateTime.Now.ToString("HH:mm:ss");
		_svrTime.text = GameData.itn.serverTime.ToString("HH:mm:ss");
		// Multiplies by 1000 and truncates; for example, 0.0457 is shown as 45.
		_udpPing.text = ((int)(NetManager.instance.curUdpNetPing * 1000)) + "";
		_pingMes.text = "(" + GameData.itn.curPing2 + "ms)";
		// Above 500 ms the ping text turns red; otherwise it is green.
		_pingMes.color = GameData.itn.curPing2 > 500 ? Color.red : Color.green;
	}

	void updateUserName()
	{
		_userName.text = GameData.itn.mp.role.userName;
	}

	void updateMainUIFace()
	{
		IconMananger.instance.updateRoleIcon(_btnList[5].GetComponent<UISprite>(), GameData.itn.mp.role.faceUrl + string.Empty, GameData.itn.mp.role.pictureID);
	}
	// 隐藏匹配ui
	public void hideMatchingUI(bool hide)
	{
		// State 2 overrides the argument, so the waiting panel stays visible while the team is
		// matched, and _second is then not reset.
		if (GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.state == 2) // 已匹配成功
		{
			hide = false;
		}
		if (!hide)
		{
			// Reached only when the panel is being shown. The elapsed time is shown at once
			// instead of waiting for Update's next whole second.
			_realTimeLab.text = string.Format("{0}", DateUtil.getTimeSpanStr((int)_second, 2));
			setExpectTime();
			// The count is the length of the team's count array against a fixed 5, giving for
			// example "(3/5)".
			_teamNumLabel.text = string.Format("({0}/{1})", GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.count.Length, 5);
		}
		else
		{
			// Hiding resets the wait counter, so the next time the panel is shown setExpectTime
			// picks a new estimate.
			_second = 0;
		}
		PlayerTeamDataMan teamMan = GameData.itn.mp.teamMan;
		_matchTip.gameObject.SetActive(!hide);
		_showWaitTimeObj.SetActive(!hide);
		_selectMoveViewObj.gameObject.SetActive(hide);
		_btnList[11].gameObject.SetActive(hide);
		_gameStartBtn.gameObject.SetActive(hide);
		// The start button is disabled while the player is in a room, and the team button shows
		// only in a room that has a nonzero captain id.
		_gameStartBtn.isEnabled = !teamMan.inRoom();
		_teamBtn.gameObject.SetActive(teamMan.inRoom() && teamMan.myTeamInfo.curTeamInfo.captain_id != 0);
		_btnGrid.repositionNow = true;
	}
	public void teamChange(EventBase eb)
	{
		_teamNumLabel.text = string.Format("({0}/{1})", GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.count.Length, 5);
	}

	/// <summary>
	/// Picks the estimate only while _second is 0, which is at the start of a wait. Random.Range
	/// with integers returns 10 to 19 seconds, and the upper bound is excluded.
	/// </summary>
	public void setExpectTime()
	{
		if (_second != 0)
		{
			return;
		}
		int time = UnityEngine.Random.Range(10, 20);
		_expectTimeLab.text = string.Format("{0}", DateUtil.getTimeSpanStr(time, 2));
		_gameInviteUI._expectTimeLabel.text = _expectTimeLab.text;
	}
	List<string> gamemodelStr = new List<string>(){"自由模式", "组队模式", "战队比赛"};
	private string getNextModel(string curModel, int direction)
	{
		int index = gamemodelStr.IndexOf(curModel) + direction;
		if (index < 0)
		{
			index = gamemodelStr.Count - 1;
		}
		if (index >= gamemodelStr.Count)
		{
			index = 0;
		}
		return gamemodelStr[index];
	}
	// 取消战斗
	private void onCancelBtnClick()
	{
		// The second prompt is used when the player is in a team whose captain is someone else.
		// doCancelBtn applies the same test and, in that case, leaves the team.
		string tip = "您确定取消匹配吗？";
		if (GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.team_id != 0 && GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.captain_id != 0 && GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.captain_id != GameData.itn.mp.id)
		{
			tip = "队员取消匹配将退出队伍，确定取消吗";
		}
		// The handler acts only on button 0 of the two buttons passed here.
		MessageBoxManager.instance.addMes(tip, cancelBtnHandler, null, new int[] { 0, 1 });
	}
	private void cancelBtnHandler(int btn, object param)
	{
		if (btn == 0)
		{
			doCancelBtn();
		}
	}
	private void btnHandler()
	{
		// UIButton.current is the button whose onClick is running. The three named buttons are
		// checked first, and any other button is matched by its position in _btnList.
		if (UIButton.current == null)
		{
			return;
		}
		else if (UIButton.current == _gameStartBtn)
		{
			joinFreeMode();
		}
		else if (UIButton.current == _cancelBtn)
		{
			onCancelBtnClick();
		}
		else if (UIButton.current == _teamBtn)
		{
			_gameInviteUI.showGameInviteUITeams();
		}
		else
		{
			// IndexOf returns -1 for buttons that are not in the list; indices with no branch,
			// such as 14 or 21, do nothing.
			int btnIndex = _btnList.IndexOf(UIButton.current);
			if (btnIndex == 0)
			{
				MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_open", 0));
			}
			else if (btnIndex == 1)
			{
				UIManager.instance.loadWindow("pre_ui_newFriend_ui", 1);
			}
			else if (btnIndex == 2)
			{
				UIManager.instance.loadWindow("pre_ui_rank_view");
			}
			else if (btnIndex == 3)
			{
				UIManager.instance.loadWindow("pre_ui_store_ui", 1);
			}
			else if (btnIndex == 4)
			{
				UIManager.instance.loadWindow("pre_ui_visitor_view", 0);
			}
			else if (btnIndex == 5)
			{
				int uid = GameData.itn.mp.id;
				UIManager.instance.loadWindow("pre_ui_role_information", uid);
			}
			else if (btnIndex == 6)
			{
				UIManager.instance.loadWindow("pre_ui_achievement_ui");
			}
			else if (btnIndex == 8)
			{
				UIManager.instance.loadWindow("pre_ui_share_ui");
			}
			else if (btnIndex == 7)
			{
				UIManager.instance.loadWindow("pre_ui_signin");
			}
			else if (btnIndex == 9)
			{
				UIManager.instance.loadWindow("pre_ui_Novice_teaching");
			}
			else if (btnIndex == 10)
			{
				UIManager.instance.loadWindow("pre_ui_war_system");
			}
			else if (btnIndex == 11)
			{
				// Shows a notice until the second guide is finished, and the team view after that.
				if (!GuidControl.instance.finishedGuid2)
				{
					ToolTipManager.instance.showNormalMes("暂未开放");
				}
				else
				{
					_gameInviteUI.showGameInviteUITeams();
				}
			}
			else if (btnIndex == 12)
			{
				// A marines_id of 0 or less sends the player to the team system window instead of
				// 5V5.
				if (GameData.itn.mp.marines_id <= 0)
				{
					ToolTipManager.instance.showNormalMes("请先加入战队");
					UIManager.instance.loadWindow("pre_ui_war_system");
				}
				else
				{
					join5V5();
				}
			}
			else if (btnIndex == 13)
			{
				UIManager.instance.loadWindow("pre_ui_tank_factory_ui");
			}
			else if (btnIndex == 22)
			{
				NetManager.instance.sendProto(663, new Proto_MSG_MAIL_GET_LIST(), true);
			}
			else if (btnIndex == 15)
			{
				FnChat.instance.showHomePage(FnChat.getMeUUid());
			}
			else if (btnIndex == 16)
			{
				FnChat.instance.showSocialPage();
			}
			else if (btnIndex == 17)
			{
				FnChat.instance.fetchRelationList("1", "follow", string.Empty, "time", string.Empty);
			}
			else if (btnIndex == 18)
			{
				UIManager.instance.loadWindow("pre_ui_config_edtor");
			}
			else if (btnIndex == 19)
			{
				UIManager.instance.loadWindow("pre_ui_handbook");
			}
			else if (btnIndex == 20)
			{
				UIManager.instance.loadWindow("pre_ui_tank_factory_ui");
			}
			else if (btnIndex == 23)
			{
				UIManager.instance.loadWindow("pre_ui_set_ui", 1);
			}
		}
	}

	void doCancelBtn()
	{
		// Three exclusive cases: with no team the PVP match is cancelled; a member whose captain
		// is someone else leaves the team; otherwise, as captain or when captain_id is 0, the team
		// match is cancelled.
		if (GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.team_id == 0)
		{
			NetManager.instance.sendProto(1804, new Proto_MSG_PVP_CANCEL(), true);
		}
		else if (GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.team_id != 0 && GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.captain_id != 0 && GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.captain_id != GameData.itn.mp.id)	// 非队长退出队伍
		{
			NetManager.instance.sendProto(815, new Proto_MSG_TEAM_EXIT(), true);
		}
		else if (GameData.itn.mp.teamMan.myTeamInfo.curTeamInfo.team_id != 0)		// 在队伍里取消匹配
		{
			NetManager.instance.sendProto(821, new Proto_MSG_TEAM_CANCEL_MATCH(), true);
		}
		// The UI is reset without waiting for a server reply.
		hideMatchingUI(true);	// 显示UI
		GameData.itn.mp.teamGaemData.inviteViewUI();
	}

	/// <summary>
	/// Sets the dungeon type to 2 and the mode label; unlike joinFreeMode it sends no request and
	/// leaves the panel as it is.
	/// </summary>
	public void join5V5()
	{
		DungeonSceneMan.instance.curType = 2;
		_moveNameLab.text = Text_5V5;
	}
	private void joinFreeMode()
	{
		DungeonSceneMan.instance.curType = 1;
		_moveNameLab.text = Text_Free;
		// Sends the join request and then shows the waiting panel. If the panel was hidden,
		// _second is 0 and a new expected time is drawn.
		NetManager.instance.sendProto(1801, new Proto_MSG_PVP_JOIN(), true);
		_matchTip.text = "自由混战匹配中";
		hideMatchingUI(false);
	}

	/// <summary>
	/// Picks the tip from DungeonSceneMan's free-mode flag and shows the waiting panel without
	/// sending anything.
	/// </summary>
	public void refreshSelectModeState()
	{
		bool freeModle = DungeonSceneMan.instance.isBattleFreeType;
		_matchTip.text = freeModle ? "自由混战匹配中" : "组队竞技匹配中";
		hideMatchingUI(false);
	}

	void achievementToPipei(object et)
	{
		joinFreeMode();
	}
	private CoinDiamondView goldDiaView;
	private UIButton _mailBtn;
	GameObject _hongdian;
	/// <summary>
	/// Works out the level bar from the rank band for the player's score. For example, a band from
	/// 100 to 300 with a score of 150 gives 50/200, a value of 0.25, and the label "50/200".
	/// </summary>
	void updateBaseInfo()
	{
		string name = GameData.itn.mp.role.userName;
		MilitaryRankConfig conf = GameData.itn.cfg.getMilitaryRankConfigByScore(GameData.itn.mp.role.score);
		IconMananger.instance.updateTechnicalRank(_technicalRank, GameData.itn.mp.role.technicalRank);
		IconMananger.instance.updateRoleIcon(_btnList[5].GetComponent<UISprite>(), GameData.itn.mp.role.faceUrl + string.Empty, GameData.itn.mp.role.pictureID);
		IconMananger.instance.updateRoleLv(_lv, GameData.itn.mp.role.score);
		int curScore = GameData.itn.mp.role.score - conf.minPoints;
		int totalRange = conf.maxPoints - conf.minPoints;
		_lvBar.value = (float)curScore / totalRange;
		_lvBar.transform.Find("message").GetComponent<UILabel>().text = curScore + "/" + totalRange;
		_userName.text = GameData.itn.mp.role.userName;
		_roleModleItem.updateRole(GameData.itn.mp.role.sex);
		_roleModleItem.updateTank(1, GameData.itn.mp.role.curTankSkin, GameData.itn.mp.role.sex);
		_roleModleItem.updateRoleStandPart();
	}

	void updateShareBtn(EventBase eb)
	{
		// Button 8 is hidden only when the web config's channelID equals the SDK channel and its
		// sharebtn value is "0"; in every other case it is shown.
		Dictionary<string, string> parseStrObj = HttpUtil.parseQueryStr(GameData.itn.mp.tWebConfigStr);
		if (parseStrObj.ContainsKey("channelID") && GameData.itn.mp.sdkUserInfo.syChannel == parseStrObj["channelID"] && parseStrObj.ContainsKey("sharebtn") && parseStrObj["sharebtn"] == "0")
		{
			_btnList[8].gameObject.SetActive(false);
		}
		else
		{
			_btnList[8].gameObject.SetActive(true);
		}
	}

	void updateFinishedGuid()
	{
		// All of these buttons follow the second-guide state; button 11 stays visible but shows
		// its lockSp child until the guide is done.
		bool state = GuidControl.instance.finishedGuid2;
		_btnList[2].gameObject.SetActive(state);
		_btnList[1].gameObject.SetActive(state);
		_btnList[10].gameObject.SetActive(state);
		_btnList[3].gameObject.SetActive(state);
		_btnList[13].gameObject.SetActive(state);
		_btnList[22].gameObject.SetActive(state);
		_btnList[8].gameObject.SetActive(state);
		_btnList[6].gameObject.SetActive(state);
		_btnList[4].gameObject.SetActive(state);
		_btnList[11].gameObject.transform.Find("lockSp").gameObject.SetActive(!state);
	}
	// 最大的限制名字的长度
	public static void CharecterLimit(UIInput input, int limitCount)
	{
		// Does nothing when input is null. Otherwise it drops characters from the end, one at a
		// time, until the weighted count fits. For example, with a limit of 5, "abc中文" (count 7)
		// becomes "abc中" (count 5).
		if (input == null)
		{
			return;
		}
		var name = input.value;
		// 如果长度超过最大值，则恢复数据
		int count = calculateCharacterCount(name);
		while (count > limitCount)
		{
			name = name.Substring(0, name.Length - 1);
			count = calculateCharacterCount(name);
		}
		input.value = name;
	}
	// 当前字符的长度(3个中文，和一个数字，长度为7)
	static int calculateCharacterCount(string name)
	{
		// Null or empty text counts as 0. Each character in the CJK range U+4E00 to U+9FA5 counts
		// 2 and every other character counts 1, so "ab中" counts 4.
		if (string.IsNullOrEmpty(name))
		{
			return 0;
		}

		int length = 0;
		for (int i = 0; i < name.Length; i++)
		{
			if (isChineseCharacter(name[i].ToString()))
			{
				length += 2;
			}
			else
			{
				length++;
			}
		}
		return length;
	}
	static bool isChineseCharacter(string str)
	{
		// Tests a single character, because the pattern is anchored at both ends; a new Regex is
		// built on every call.
		var regex = new Regex(@"^[\u4e00-\u9fa5]$");
		if (regex.IsMatch(str))
		{
			return true;
		}
		return false;
	}

	int _curBagMessageLength = 0;
	void updateMainUIBagTip()
	{
		BoxSystemManager.BoxNormal box = BoxSystemManager.instance.curResearchBox;
		if (box == null)
		{
			return;
		}
		if (box.LeftTime <= 0)
		{
			_curBagMessageLength = 0;
			TimerUtil.instance.unregistRepeatFunc(updateMainUIBagTip);
			return;
		}
		float minites = box.LeftTime / 60f;
		if (minites >= 60)
		{
			_curBagMessageLength = 0;
		}
		else if (minites >= 1)
		{
			_curBagMessageLength = 1;
		}
		else
		{
			_curBagMessageLength = 2;
		}
	}

	public void addNewInfoRemaind(EventBase e)
	{
		// The notify type is shifted by one to match the 1 to 5 kinds that NewInfoRemaind
		// understands.
		Proto_MSG_SNS_NOTIFY proto = ((e as EventSimpleParam).objParams as ProtoDataClass) as Proto_MSG_SNS_NOTIFY;
		int id = proto.type + 1; 
		int num = 1;
		// The list is created on the first notification.
		if (_newInfoRemaindLst == null)
		{
			_newInfoRemaindLst = new List<NewInfoRemaind>();
		}
		// A type already on screen only has its count raised, so each type has at most one row.
		foreach (NewInfoRemaind info in _newInfoRemaindLst)
		{
			if (info.type == id)
			{
				info.addData(1);
				return;
			}
		}
		// The clone is named after its type, set up with count 1, and wired to the see and close
		// handlers before the grid re-lays it out.
		GameObject obj = NGUITools.AddChild( _newInfoRemaindHandler.gameObject, _newInfoRemaindPre);
		obj.SetActive(true);
		obj.name = string.Empty + id;
		NewInfoRemaind tempInfo = new NewInfoRemaind(obj.transform);
		tempInfo.initByData(id, num);
		tempInfo.changeOnlick = newInforemaindSeeBtn;
		tempInfo.closeOnlick = newInforemaindCloseBtn;
		_newInfoRemaindHandler.GetComponent<UIGrid>().repositionNow = true;
		_newInfoRemaindLst.Add(tempInfo);
	}
	/// <summary>
	/// Removes the row from the list if it is there, destroys its GameObject, and re-lays out the
	/// grid.
	/// </summary>
	void newInforemaindCloseBtn(NewInfoRemaind info)
	{
		NewInfoRemaind tempInfo = info;
		if (_newInfoRemaindLst.Contains(info))
		{
			_newInfoRemaindLst.Remove(info);
		}
		if (tempInfo != null)
		{
			GameObject.Destroy(tempInfo.tf.gameObject);
			tempInfo = null;
		}
		_newInfoRemaindHandler.GetComponent<UIGrid>().repositionNow = true;
	}
	/// <summary>
	/// Acts only on rows still in the list. It removes and destroys the row, then opens the window
	/// for its type; type 3 has no window, and type 4 opens one only when
	/// WarTeamProtoHandler.inviteInfo is set.
	/// </summary>
	void newInforemaindSeeBtn(NewInfoRemaind info)
	{
		NewInfoRemaind tempInfo = info;
		if (_newInfoRemaindLst.Contains(info))
		{
			_newInfoRemaindLst.Remove(info);
			if (tempInfo != null)
			{
				int type = info.type;
				GameObject.Destroy(tempInfo.tf.gameObject);
				tempInfo = null;
				if (type == 1)
				{
					UIManager.instance.loadWindow("pre_ui_newFriend_ui", 2);
				}
				else if (type == 2)
				{
					UIManager.instance.loadWindow("pre_ui_role_information", GameData.itn.mp.id.ToString());
				}
				else if (type == 4)
				{
					if (WarTeamProtoHandler.inviteInfo != null)
					{
						UIManager.instance.loadWindow("pre_ui_war_system", new object[] { -7 });
					}
				}
				else if (type == 5)
				{
					UIManager.instance.loadWindow("pre_ui_war_system", new object[] { -8, -9, -1 });
				}
			}
			_newInfoRemaindHandler.GetComponent<UIGrid>().repositionNow = true;
		}
	}
#region invite
	/// <summary>
	/// Maps an inviter's uid to its invite row, so removeInviteInfo can find and destroy the row
	/// when a removal event names that uid.
	/// </summary>
	public Dictionary<int, inviteInforItem> teadDatalst = new Dictionary<int, inviteInforItem>();
	private RoleModleItem _roleModleItem;
	private GameObject _inviteInfoPre;
	private GameObject _inviteInfoParent;
	private void teamOperate(EventBase param)
	{
		// Of everything sent with this event, only team-invite info is handled; other payloads are
		// ignored.
		object obj = ((param as EventSimpleParam)).objParams;
		if (obj is Proto_MSG_TEAM_INVITE_INFO)
		{
			addInviteInfo(obj as Proto_MSG_TEAM_INVITE_INFO);
		}
	}
	private void loginOKHadler(EventBase eb)
	{
		// After login, the team game data is cleared and the invite view refreshed before the
		// matching UI is reset to mode selection.
		TeamGameData tgd = GameData.itn.mp.teamGaemData;
		tgd.clear();
		_gameInviteUI.updateByModle();
		hideMatchingUI(true);	// 显示UI
	}

	void addInviteInfo(Proto_MSG_TEAM_INVITE_INFO a)
	{
		// Both ids arrive as wider values and are cast to int before the row is filled in.
		int uid = (int)a.from_uid;
		GameObject obj = NGUITools.AddChild( _inviteInfoParent, _inviteInfoPre);
		obj.SetActive(true);
		inviteInforItem item = new inviteInforItem(obj.transform);
		item.updateData(uid, (int)a.team_id);
		_inviteInfoParent.GetComponent<UIGrid>().repositionNow = true;
		teadDatalst[uid] = item;
	}

	/// <summary>
	/// The event carries the uid as a boxed int; an unknown uid is ignored.
	/// </summary>
	void removeInviteInfo(EventBase et)
	{
		int uid = (int)(((et as EventSimpleParam)).objParams);
		if (teadDatalst.ContainsKey(uid))
		{
			inviteInforItem item = teadDatalst[uid];
			GameObject.Destroy(item.tf.gameObject);
			teadDatalst.Remove(uid);
			_inviteInfoParent.GetComponent<UIGrid>().repositionNow = true;
		}
	}
	private void refuseInvite(inviteInforItem item)
	{
		GameData.itn.mp.teamGaemData.refuseInvite(item.uid);
		GameObject go = item.tf.gameObject;
		item = null;
		GameObject.Destroy(go);
		_inviteInfoParent.GetComponent<UIGrid>().repositionNow = true;
	}
	private void agreeInvite(inviteInforItem item)
	{	
		GameData.itn.mp.teamGaemData.agreeInvite(item.uid);
		GameObject go = item.tf.gameObject;
		item = null;
		GameObject.Destroy(go);
		_inviteInfoParent.GetComponent<UIGrid>().repositionNow = true;
	}
#endregion
}
