/*
 * Drives the spectator overlay shown while watching a fight. The constructor finds every widget
 * under the given transform, wires button and input callbacks, and listens for chat and
 * player-info events. Typed messages and preset phrases share one 8-second send cooldown and go to
 * the server as the same watch-send message. Scrolling chat passes through ChatTextMoveManager,
 * which also keeps the block list fed by the shield button. The owner calls updateView when
 * watching starts, update every frame, and watchUIClean when watching ends; the shield timer, send
 * cooldown and exit countdown all advance only inside update.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

//观战场景
public class FightUIWatchUI
{
	public GameObject gameObject;

	private Transform _tranform;

	/// <summary>
	/// Tween of the whole chat panel; moveChatObj and resetView read its from and to positions to
	/// decide which way to play.
	/// </summary>
	private TweenPosition _chatObTween;

	private GameObject _joinBtn;

	private GameObject _exitBtn;

	private GameObject _showChatObjBtn;

	private GameObject _sendBtn;

	private GameObject _likeBtn;

	private GameObject _showChatTextBtn;

	private GameObject _showExampleTextBtn;

	private UIInput _watchChatInput;

	private TweenPosition _chatTextTween;

	private TweenPosition _exampleTextTween;

	private UITable _chatTextTable;

	private GameObject _chatTextItem;

	private GameObject _exampleTextItem;

	public ChatUIViewUI _chatFightWindow;

	private List<ChatItem> _chatTextItemList;

	private List<ChatItem> _exampleItemList;

	private UIGrid _exampleTextGrid;

	/// <summary>
	/// Sprite name set on the like button while the watched player is not liked.
	/// </summary>
	private string DONTLIKE = "pic_huixin" ;

    /// <summary>
    /// Sprite name set on the like button once the like is confirmed.
    /// </summary>
    private string LIKE = "pic_hongxin" ;

	/// <summary>
	/// Preset phrases; refreshExampleText builds one clickable item per entry, and clicking one
	/// sends its text as a chat message.
	/// </summary>
	private string[] _exampleTextList = new string[]
	{
		"66666~~",
		"2333333~~",
		"直播抠脚~",
		"重在参与~~",
		"忍住眼泪……",
		"这不科学……",
		"请收下我的膝盖",
		"静静的刷个存在感~~"
	};

	private GameObject _ChatMoveTextItem;

	/// <summary>
	/// Owns the scrolling chat texts and the block list; it only advances when update calls onTick.
	/// </summary>
	private ChatTextMoveManager chatTextMoveManager;

	private GameObject _shieldBtn;

	private UILabel _exitTipLabel;

	private UISprite _likeStateSp;

	//观战根据 OID 来显示成复活中
	private Transform watchTip ; 

	/// <summary>
	/// Label inside watchTip, rewritten once a second by SetWatchTip with the seconds left until
	/// revive.
	/// </summary>
	private UILabel watchTipLabel ; 

	/// <summary>
	/// Wraps one instantiated chat or phrase prefab so its text can be set and read back.
	/// </summary>
	public class ChatItem
	{
		public GameObject gameObject;

		private UILabel text;

		private UISprite _bg;

		/// <summary>
		/// The prefab must have a child "Text" with a UILabel; the "Bg" sprite is optional, and
		/// without it setData only changes the text.
		/// </summary>
		public ChatItem (Transform tfTransform)
		{
			gameObject = tfTransform.gameObject;
			text = tfTransform.FindChild ("Text").GetComponent<UILabel> ();
			Transform transform = tfTransform.FindChild ("Bg");
			if (transform) {
				_bg = transform.GetComponent<UISprite> ();
			}
		}

		/// <summary>
		/// The background is sized from the label after the text is set, e.g. a label measuring
		/// 100x20 gives a 103x23 background.
		/// </summary>
		public void setData (string content = ""){
			this.text.text = content;
			if (_bg != null) {
				_bg.width = this.text.width + 3;
				_bg.height = this.text.height + 3;
			}
		}

		public string getText (){
			return this.text.text;
		}
	}

	/// <summary>
	/// Every FindChild path here must exist under tf, since the result is dereferenced at once and
	/// a missing child throws during construction.
	/// </summary>
	public FightUIWatchUI (Transform tf)
	{
		gameObject = tf.gameObject;
		this._tranform = tf;
		this._chatTextItemList = new List < ChatItem > ();
		this._exampleItemList = new List < ChatItem > ();
		this._ChatTextList = new List < string > ();
		this._chatObTween = _tranform.FindChild ("Chat").GetComponent < TweenPosition > ();
		_joinBtn = _tranform.FindChild ("rightBottom/JoinBtn").gameObject;
		_exitBtn = _tranform.FindChild ("rightBottom/ExitBtn").gameObject;
		_ChatMoveTextItem = _tranform.transform.FindChild ("ChatMoveTextOb/ChatMoveTextItem").gameObject;
		_showChatObjBtn = _tranform.FindChild ("ShowChatBtn").gameObject;
		_sendBtn = _chatObTween.transform.FindChild ("SendBtn").gameObject;
		_likeBtn = _chatObTween.transform.FindChild ("LikeBtn").gameObject;
		this._showChatTextBtn = this._chatObTween.transform.FindChild ("ShowChatContentBtn").gameObject;
		this._showExampleTextBtn = this._chatObTween.transform.FindChild ("ShowExampleTextBtn").gameObject;
		this._watchChatInput = this._chatObTween.transform.FindChild ("InputText/UIInput").GetComponent < UIInput > ();
		this._chatTextTween = this._chatObTween.transform.FindChild ("InputText/ChatText/ChatTextObj").GetComponent < TweenPosition > ();
		// Adds a fresh ChatUIViewUI component, so each construction gets its own chat list view.
		this._chatFightWindow = this._chatObTween.transform.FindChild ("InputText/ChatText/ChatTextObj/middle").gameObject.AddComponent < ChatUIViewUI > ();
		this._exampleTextTween = this._chatObTween.transform.FindChild ("InputText/ExampleText/ExampleTextObj").GetComponent < TweenPosition > ();
		this._exampleTextGrid = this._exampleTextTween.transform.FindChild ("ScrollView/Grid").GetComponent < UIGrid > ();
		this._exampleTextItem = this._exampleTextTween.transform.FindChild ("Item").gameObject;
		UIEventListener.Get (_joinBtn).onClick = new UIEventListener.VoidDelegate (onWatchJoinBtnClick);
		UIEventListener.Get (_exitBtn).onClick = new UIEventListener.VoidDelegate (onWatchExitBtnClick);
		UIEventListener.Get (_sendBtn).onClick = new UIEventListener.VoidDelegate (onWatchSendBtnClick);
		UIEventListener.Get (_likeBtn).onClick = new UIEventListener.VoidDelegate (onWatchLikeBtnClick);
		UIEventListener.Get (_showChatObjBtn).onClick = new UIEventListener.VoidDelegate (onWatchShowChatObjBtnClick);
		UIEventListener.Get (this._showChatTextBtn).onClick = new UIEventListener.VoidDelegate (this.onWatchShowChatTextBtnClick);
		UIEventListener.Get (this._showExampleTextBtn).onClick = new UIEventListener.VoidDelegate (this.onWatchShowExampleTextBtnClick);
		// Pressing submit in the input goes through SubmitHandler to the same checks as the send
		// button.
		EventDelegate.Add (this._watchChatInput.onSubmit, new EventDelegate.Callback (this.SubmitHandler));
		this.chatTextMoveManager = new ChatTextMoveManager ();
		this.chatTextMoveManager.init (this._ChatMoveTextItem);
		this._shieldBtn = this._tranform.transform.FindChild ("ChatMoveTextOb/ShieldBtn").gameObject;
		UIEventListener.Get (this._shieldBtn).onClick = new UIEventListener.VoidDelegate (this.onWatchShieldBtnClick);
		this._exitTipLabel = this._tranform.FindChild ("ExitTipLabel").GetComponent < UILabel > ();
		// Stays hidden until exitWatch starts the exit countdown.
		this._exitTipLabel.enabled = false;
		this._likeStateSp = this._chatObTween.transform.FindChild ("LikeBtn").GetComponent < UISprite > ();
		// This listener and the battlePlayerInfoChange one are added once here and are not removed
		// by watchUIClean.
		MvcEventDispatcher.instance.addEventListener ("chat_change", new EventDispatcher.EventDelegate (this.chatChangeHandler));
		this.initChatWorld ();
		watchTip = _tranform.Find ("watchTip");
		watchTipLabel = watchTip.Find ("Label").GetComponent<UILabel> ();
		// Hidden until BattlePlayerInfoChange reports that the watched player is waiting to
		// revive.
		watchTip.gameObject.SetActive (false);
		MvcEventDispatcher.instance.addEventListener ("battlePlayerInfoChange", BattlePlayerInfoChange);
	}

	/// <summary>
	/// Like-result listeners are added by updateView and removed by watchUIClean, so they are live
	/// only while a watch session is shown.
	/// </summary>
	private void initEvent (){
		MvcEventDispatcher.instance.addEventListener ("player_like_ok", updateLIKE_OK);
		MvcEventDispatcher.instance.addEventListener ("player_unlike_ok", updateUNLIKE_OK);
	}
	
	private void removeEvent (){
		MvcEventDispatcher.instance.removeEventListener ("player_like_ok", updateLIKE_OK);
		MvcEventDispatcher.instance.removeEventListener ("player_unlike_ok", updateUNLIKE_OK);
	}

	/// <summary>
	/// Sets up the chat view and its item types before the first fill, because UpdateChatWorld
	/// relies on the view being initialised.
	/// </summary>
	private void initChatWorld (){
		this._chatFightWindow.initComponent ();
		this._chatFightWindow.itemTypeArr = new int[]{
			4,
			5,
			6
		};
		this.UpdateChatWorld ();
	}
	
	/// <summary>
	/// Changes that arrive while the overlay is inactive are skipped; opening the chat text panel
	/// calls updateItems again, so the list catches up then.
	/// </summary>
	private void chatChangeHandler (EventBase e){
		if (!gameObject.activeInHierarchy) {
			return;
		}
		UpdateChatWorld ();
	}

	public void UpdateChatWorld (){
		this._chatFightWindow.updateItems (4);
	}
	
	/// <summary>
	/// Called after the server confirms the like: stores the flag in the controller and turns the
	/// button sprite to LIKE.
	/// </summary>
	private void updateLIKE_OK (object param){
		ToolTipManager.instance.showNormalMes ("已点赞！");
		TeamDungeonController.instance.watchIsLike = true;
		_likeStateSp.spriteName = LIKE ;
	}
	
	private void updateUNLIKE_OK (object param){
		TeamDungeonController.instance.watchIsLike = false;
		_likeStateSp.spriteName = DONTLIKE ;
	}
	
	/// <summary>
	/// Starts a watch session: registers the like listeners and restores the like sprite from the
	/// flag kept in TeamDungeonController.
	/// </summary>
	public void updateView (){
		this.initEvent ();
		_likeStateSp.spriteName = (TeamDungeonController.instance.watchIsLike ? LIKE : DONTLIKE);
		_joinBtn.SetActive (!DungeonSceneMan.instance.isBattleFreeType && !DungeonSceneMan.instance.isTeam5V5Type);
		_joinBtn.gameObject.SetActive (false);
	}

	/// <summary>
	/// Keeps the shield button visible for 3 seconds at the given position; update counts the time
	/// down, and the name is kept for the click handler.
	/// </summary>
	private void showShieldBtn (Vector3 pos, string blackName){
		this._shieldShowTime = 3f;
		this._curBlackName = blackName;
		this._shieldBtn.transform.position = pos;
		this._shieldBtn.SetActive (true);
	}

	/// <summary>
	/// Hides the button first, then adds the remembered sender to the block list, or only shows a
	/// tip if that name is already blocked.
	/// </summary>
	private void onWatchShieldBtnClick (GameObject ob){
		this._shieldBtn.SetActive (false);
		if (this.chatTextMoveManager.isExistBlackNameList (this._curBlackName)) {
			ToolTipManager.instance.showNormalMes ("已经屏蔽该玩家！");
			return;
		}
		this.chatTextMoveManager.addToBlackNameList (this._curBlackName);
		ToolTipManager.instance.showNormalMes ("已屏蔽！");
	}

	private void onWatchJoinBtnClick (GameObject ob){
		NetManager.instance.sendProto ((uint)MessageDef.MSG_PVP_WATCH_JOIN_BATTLE, new Proto_MSG_PVP_WATCH_JOIN_BATTLE (), true);
	}

	/// <summary>
	/// A like already recorded only gives a tip; otherwise the watched player's OID is converted to
	/// a uid for the request, and the flag changes only when the server's like event arrives.
	/// </summary>
	private void onWatchLikeBtnClick (GameObject ob){
		if (TeamDungeonController.instance.watchIsLike) {
			ToolTipManager.instance.showNormalMes ("今天已赞过Ta啦！");
		} else {
			int watchPlayerOID = TeamDungeonController.instance.watchPlayerOID;
			NetManager.instance.sendProto ((uint)MessageDef.MSG_PLAYER_LIKE, new Proto_MSG_PLAYER_LIKE ((uint)TeamDungeonController.instance.getUidByOid (watchPlayerOID)), true);
		}
	}

	/// <summary>
	/// Starts a 3-second countdown that update runs down before it sends the watch-exit request.
	/// </summary>
	public void exitWatch (){
		this.exitTimeCost = 0f;
		this.exitDelayTime = 3f;
		this._exitTipLabel.enabled = true;
		this._exitTipLabel.text = string.Format ("您所观战的玩家已退出游戏，{0}S后退出观战模式！", this.exitDelayTime);
	}

	private void onWatchExitBtnClick (GameObject ob){
		NetManager.instance.sendProto ((uint)MessageDef.MSG_PVP_WATCH_EXIT, new Proto_MSG_PVP_WATCH_EXIT (), true);
	}

	private void ExitBtnHandler (int btn, object param){
		NetManager.instance.sendProto ((uint)MessageDef.MSG_PVP_WATCH_EXIT, new Proto_MSG_PVP_WATCH_EXIT (), true);
	}

	private void onWatchShowChatObjBtnClick (GameObject ob){
	}

	/// <summary>
	/// Passes null because the send handler does not use its sender argument.
	/// </summary>
	public void SubmitHandler (){
		this.onWatchSendBtnClick (null);
	}

	/// <summary>
	/// Empty text is rejected before the cooldown check, so an empty send does not start the
	/// cooldown; the input is cleared only after the message is sent.
	/// </summary>
	private void onWatchSendBtnClick (GameObject ob){
		string value = this._watchChatInput.value;
		if (string.IsNullOrEmpty (value)) {
			ToolTipManager.instance.showNormalMes ("不能发送空的信息！");
			return;
		}
		if (this.isSpeakCd) {
			return;
		}
		NetManager.instance.sendProto ((uint)MessageDef.MSG_PVP_WATCH_SEND_MSG, new Proto_MSG_PVP_WATCH_SEND_MSG (value), true);
		this._watchChatInput.value = string.Empty;
		ToolTipManager.instance.showNormalMes ("已发送！");
	}

	private void onWatchShowChatTextBtnClick (GameObject ob){
		this.moveChatTextObj ();
		this._chatFightWindow.updateItems (4);
	}

	private void onWatchShowExampleTextBtnClick (GameObject ob){
		this.moveExampleTextObj ();
		this.refreshExampleText ();
	}

	/// <summary>
	/// Slides the chat panel in when it is at its start position, collapsing both sub-panels, or
	/// slides it back when it is at its end; while the tween is moving neither branch runs.
	/// </summary>
	private void moveChatObj (){
		this._showChatObjBtn.transform.localRotation = ((this._chatObTween.transform.localPosition == this._chatObTween.from) ? new Quaternion (0f, 0f, 0f, 0f) : new Quaternion (0f, 0f, 180f, 0f));
		if (this._chatObTween.transform.localPosition == this._chatObTween.from) {
			this._chatObTween.PlayForward ();
			this._exampleTextTween.PlayReverse ();
			this._chatTextTween.PlayReverse ();
		}
		else {
			if (this._chatObTween.transform.localPosition == this._chatObTween.to) {
				this._chatObTween.PlayReverse ();
			}
		}
	}

	/// <summary>
	/// Toggles the phrase panel; a click during the tween does nothing, because the position then
	/// matches neither from nor to.
	/// </summary>
	private void moveExampleTextObj (){
		if (this._exampleTextTween.transform.localPosition == this._exampleTextTween.from) {
			this._exampleTextTween.PlayForward ();
		}
		else {
			if (this._exampleTextTween.transform.localPosition == this._exampleTextTween.to) {
				this._exampleTextTween.PlayReverse ();
			}
		}
	}

	/// <summary>
	/// Same toggle rule as moveExampleTextObj, and it also sets the rotation of the toggle button.
	/// </summary>
	private void moveChatTextObj (){
		if (this._chatTextTween.transform.localPosition == this._chatTextTween.from) {
			this._chatTextTween.PlayForward ();
			this._showChatTextBtn.transform.localRotation = new Quaternion (0f, 0f, 180f, 0f);
		}
		else {
			if (this._chatTextTween.transform.localPosition == this._chatTextTween.to) {
				this._chatTextTween.PlayReverse ();
				this._showChatTextBtn.transform.localRotation = new Quaternion (0f, 0f, 0f, 0f);
			}
		}
	}

	/// <summary>
	/// Messages from blocked names are dropped; others go to the manager as a one-element array,
	/// with showShieldBtn as the callback that takes a position and a sender name.
	/// </summary>
	public void showChatMovtText (string name, string str){
		if (this.chatTextMoveManager.isExistBlackNameList (name)) {
			return;
		}
		string[] datalist = new string[]{ str };
		this.chatTextMoveManager.addChatTextToShow (datalist, name, showShieldBtn);
	}

	/// <summary>
	/// Stored chat lines, newest first.
	/// </summary>
	private List < string > _ChatTextList;

	/// <summary>
	/// Each new line is inserted at index 0, so ["a", "b"] leaves "b" ahead of "a".
	/// </summary>
	private void updateChatTextList (string[] chatTextList){
		for (int i = 0; i < chatTextList.Length; i++) {
			this._ChatTextList.Insert (0, chatTextList [i]);
		}
		if (this._ChatTextList.Count > 20) {
			for (int j = 10; j < this._ChatTextList.Count; j++) {
				this._ChatTextList.RemoveAt (j);
			}
		}
	}
	
	private void refreshChatText (string[] chatTextList){
		this.updateChatTextList (chatTextList);
		for (int i = 0; i < chatTextList.Length; i++) {
			if (this._chatTextItemList.Count < 10) {
				GameObject gameObject = NGUITools.AddChild (_chatTextTable.gameObject, this._chatTextItem);
				ChatItem chatItem = new ChatItem (gameObject.transform);
				this._chatTextItemList.Add (chatItem);
				gameObject.SetActive (false);
			}
		}
		int count = this._ChatTextList.Count;
		int count2 = this._chatTextItemList.Count;
		for (int j = 0; j < count2; j++) {
			if (j < count) {
				this._chatTextItemList [j].gameObject.SetActive (true);
			}
			else {
				this._chatTextItemList [j].gameObject.SetActive (false);
			}
		}
		for (int k = 0; k < count && k < count2; k++) {
			this._chatTextItemList [k].setData (this._ChatTextList [k]);
			this._chatTextItemList [k].gameObject.transform.name = (count2 - k).ToString ();
		}
		this._chatTextTable.repositionNow = true;
	}
	
	/// <summary>
	/// Items are built only on the first call, while the list is empty; later calls just reposition
	/// the grid.
	/// </summary>
	public void refreshExampleText (){
		if (this._exampleItemList.Count == 0) {
			for (int i = 0; i < this._exampleTextList.Length; i++) {
				GameObject gameObject = NGUITools.AddChild (_exampleTextGrid.gameObject, this._exampleTextItem);
				ChatItem chatItem = new ChatItem (gameObject.transform);
				this._exampleItemList.Add (chatItem);
				chatItem.setData (this._exampleTextList [i]);
				gameObject.SetActive (true);
				// Only items with a BoxCollider get a click listener, which passes the ChatItem to
				// onExampleItemClick.
				if (gameObject.transform.GetComponent < BoxCollider > () != null) {
					YYItemClickListener.Get (gameObject, chatItem).onClick = new YYItemClickListener.VoidDelegate (onExampleItemClick);
				}
			}
		}
		this._exampleTextGrid.repositionNow = true;
	}

	private float sendTextCd;

	/// <summary>
	/// Reading this property has a side effect: when no cooldown is left it starts an 8-second one
	/// and returns false, so it must be read only just before a send; while a cooldown runs it
	/// shows the whole seconds left, e.g. 5.7 shows 5.
	/// </summary>
	private bool isSpeakCd{
		get{
			if (sendTextCd > 0) {
				ToolTipManager.instance.showNormalMes (string.Format ("发言太频繁啦！{0}S后再试下！", (int)sendTextCd));
				return true;
			}
			sendTextCd = 8;
			return false;
		}
	}

	/// <summary>
	/// The cooldown check runs before the null check, so it is started even when go is not a
	/// ChatItem; the phrase panel is then toggled shut.
	/// </summary>
	private void onExampleItemClick (object go){
		if (this.isSpeakCd) {
			return;
		}
		ChatItem chatItem = go as ChatItem;
		if (chatItem != null) {
			NetManager.instance.sendProto ((uint)MessageDef.MSG_PVP_WATCH_SEND_MSG, new Proto_MSG_PVP_WATCH_SEND_MSG (chatItem.getText ()), true);
		}
		this.moveExampleTextObj ();
	}

	/// <summary>
	/// Sender name saved by showShieldBtn for the next shield click.
	/// </summary>
	private string _curBlackName;

	/// <summary>
	/// Seconds left before the shield button hides itself.
	/// </summary>
	private float _shieldShowTime;

	/// <summary>
	/// Whole seconds left in the exit countdown; 0 means no countdown is running.
	/// </summary>
	private float exitDelayTime;

	/// <summary>
	/// Time gathered toward the next one-second step of the exit countdown.
	/// </summary>
	private float exitTimeCost;

	/// <summary>
	/// Must be called every frame; while not in watch mode, all timers here stay frozen.
	/// </summary>
	public void update (){
		if (!TeamDungeonController.instance.isWatchMode) {
			return;
		}
		this.chatTextMoveManager.onTick ();
		if (this._shieldShowTime > 0) {
			this._shieldShowTime -= Time.deltaTime;
			if (this._shieldShowTime <= 0) {
				this._shieldBtn.SetActive (false);
			}
		}
		if (this.sendTextCd > 0) {
			this.sendTextCd -= Time.deltaTime;
			if (this.sendTextCd <= 0) {
				this.sendTextCd = 0;
			}
		}
		// The countdown steps once per full second of gathered time, 3 to 2 to 1 to 0; at 0 the
		// tip hides and the exit request is sent, and resetting exitTimeCost to 0 drops any time
		// over the second.
		if (this.exitDelayTime > 0) {
			this.exitTimeCost += Time.deltaTime;
			if (this.exitTimeCost >= 1) {
				this.exitTimeCost = 0;
				this.exitDelayTime -= 1;
				this._exitTipLabel.text = string.Format ("您所观战的玩家已退出游戏，{0}S后退出观战模式！", (int)this.exitDelayTime);
				if (this.exitDelayTime <= 0) {
					this._exitTipLabel.enabled = false;
					this.onWatchExitBtnClick (null);
				}
			}
		}
	}
	
	/// <summary>
	/// Ends a watch session: removes the like listeners, stops the exit countdown and cooldown, and
	/// destroys the chat item objects before clearing their list.
	/// </summary>
	public void watchUIClean (){
		this.removeEvent ();
		this._watchChatInput.value = string.Empty;
		this.exitDelayTime = 0f;
		this._exitTipLabel.enabled = false;
		this.sendTextCd = 0f;
		this._ChatTextList.Clear ();
		for (int i = 0; i < this._chatTextItemList.Count; i++) {
			UnityEngine.Object.Destroy (_chatTextItemList [i].gameObject);
		}
		this._chatTextItemList.Clear ();
		this.chatTextMoveManager.clean ();
	}
	
	/// <summary>
	/// Plays all three panel tweens back toward their start positions.
	/// </summary>
	public void resetView (){
		this._chatObTween.PlayReverse ();
		this._exampleTextTween.PlayReverse ();
		this._chatTextTween.PlayReverse ();
	}

	/// <summary>
	/// Revive time in seconds, on the same clock as TeamDungeonController.curCalSvrFightTime.
	/// </summary>
	private float reliveTime;
	/// <summary>
	/// Only info for the watched OID matters; relive_time arrives in milliseconds, e.g. 15000 gives
	/// 15 s, and a time already passed shows no tip.
	/// </summary>
	public void BattlePlayerInfoChange(EventBase eb){
		var ep = eb as EventSimpleParam;
		var info = ep.objParams as Proto_MSG_BATTLE_PLAYER_INFO;
		if (TeamDungeonController.instance.isMeWatchOID(info.oid)) {
			reliveTime = info.relive_time / 1000.0f;
			if (reliveTime <= TeamDungeonController.instance.curCalSvrFightTime) {
				return;
			}
			watchTip.gameObject.SetActive (true);
			TimerUtil.instance.registRepeatFunc (new SimpleDelegate.VoidDelegate (SetWatchTip), 1f, -1);
		}
	}

	/// <summary>
	/// Called once a second by TimerUtil; reliveTime 15 and fight time 11.6 leave 3.4 and show 3,
	/// and once nothing is left the tip hides and the repeat is unregistered.
	/// </summary>
	public void SetWatchTip (){
		float leftTime = reliveTime - TeamDungeonController.instance.curCalSvrFightTime;
		watchTipLabel.text = string.Format ("您观战的玩家已死亡,正在等待玩家复活 \n {0}", Mathf.RoundToInt (leftTime));
		if (leftTime <= 0) {
			watchTip.gameObject.SetActive (false);
			TimerUtil.instance.unregistRepeatFunc (new SimpleDelegate.VoidDelegate (SetWatchTip));
		}
	}

}
