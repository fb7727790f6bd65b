/*
 * Drives the mail panel of the chat window. The constructor looks up its NGUI children under the
 * given root, wires the button clicks and hides everything. OpenWindow subscribes to the
 * "mail_change" and "mail_detial_change" dispatcher events and closeWindow unsubscribes, so the
 * list and detail views refresh only between those two calls. A list event rebuilds one icon per
 * mail in the grid. A detail event splits the mail content on '|' and fills either the PK layout
 * or the normal layout with its reward grid, whose re-layout runs as a coroutine on the
 * MonoBehaviour passed in.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using AutoProtoClass;
/// <summary>
/// 邮件界面
/// </summary>
public class ChatMailUI {
	MonoBehaviour _parent;
	GameObject _chatMailObj;
	Transform _transform;
	UIScrollView _view;
	UIGrid _grid;
	GameObject _iconPre;
    /// <summary>
    /// Reward rows of the mail now shown in detail. Set from the mail's others array, and cleared
    /// when a detail event carries no mail.
    /// </summary>
    int[][] _curRewards;
	UIGrid _goodsItems;
	GameObject _goodsItem;
	UIButton _getAwardsBtn;
	GameObject _isNull;
	GameObject _detailLayer;
	UIScrollView _contentView;
	UIScrollView _awardsView;
	UIPanel _contentPanel;
	UIButton _detailCloseBtn;
	UILabel _pkContent;
	UIButton _searchUserBtn;
	UIButton _revengeBtn;
	/// <summary>
	/// Player id parsed from the second '|' field of a mail whose first field is "2". The user-info
	/// button looks this player up.
	/// </summary>
	int _pkUserId; // for look user info
	int _buyDimand;

	/// <summary>
	/// 初始化
	/// </summary>
	public ChatMailUI(MonoBehaviour source,GameObject parent) {
		// Every path below must exist under parent. Find returns null otherwise, and the chained
		// GetComponent or gameObject access then throws.
		_parent = source;
		if (_transform == null) {
			_chatMailObj = parent;
			_transform = _chatMailObj.transform;
		}
		_view = _transform.Find("mailView").GetComponent<UIScrollView>();
		_grid = _transform.Find("mailView/mailGrid").GetComponent<UIGrid>();
		_iconPre = _transform.Find("mailView/iconPre").gameObject;
		// The icon template stays hidden; addIcon activates each clone made from it.
		_iconPre.SetActive(false);
		_goodsItems = _transform.Find("detailLayer/awardsView/goodsItems").GetComponent<UIGrid>();
		_goodsItem = _transform.Find("detailLayer/goodsItem").gameObject;
		_goodsItem.SetActive(false);
		_getAwardsBtn = _transform.Find("detailLayer/getAwardsBtn").GetComponent<UIButton>();
		_isNull = _transform.Find("mailView/isNull").gameObject;
		_isNull.SetActive(false);
		_detailLayer = _transform.Find("detailLayer").gameObject;
		_contentView = _detailLayer.transform.Find("contentView").GetComponent<UIScrollView>();
		_awardsView = _detailLayer.transform.Find("awardsView").GetComponent<UIScrollView>();
		_contentPanel = _detailLayer.transform.Find("contentView").GetComponent<UIPanel>();
		_detailCloseBtn = _detailLayer.transform.Find("closeBtn").GetComponent<UIButton>();
		_pkContent = _detailLayer.transform.Find("pkContent").GetComponent<UILabel>();
		_searchUserBtn = _pkContent.transform.Find("userMsgBtn").GetComponent<UIButton>();
		_revengeBtn = _pkContent.transform.Find("revengeBtn").GetComponent<UIButton>();

		// Both PK buttons share pkBtnHandler, which tells them apart through UIButton.current.
		EventDelegate.Add(_searchUserBtn.onClick, pkBtnHandler);
		EventDelegate.Add(_revengeBtn.onClick, pkBtnHandler);
		EventDelegate.Add(_getAwardsBtn.onClick, getAwardsHandler);
		EventDelegate.Add(_detailCloseBtn.onClick, closeDetail);

		_isNull.SetActive(false);
		_detailLayer.SetActive(false);
		_chatMailObj.SetActive(false);
	}

	/// <summary>
	/// 添加监听，并初始化
	/// </summary>
	public void OpenWindow(){
		// Listeners are attached before the window is shown and stay attached until closeWindow.
		// List and detail updates that arrive while the panel is closed are therefore not handled.
		addEvents();
		InitialMailData();
		_detailLayer.SetActive(false);
		_chatMailObj.SetActive(true);
	}

	/// <summary>
	/// 关闭界面
	/// </summary>
	public void closeWindow(){
		removeEvents();
		_detailLayer.SetActive(false);
		_chatMailObj.SetActive(false);
	}

	private void addEvents(){
		MvcEventDispatcher.instance.addEventListener("mail_change", getMailChangeHandler, false);
		MvcEventDispatcher.instance.addEventListener("mail_detial_change", getMailDetailHandler, false);
	}
	private void removeEvents(){
		MvcEventDispatcher.instance.removeEventListener("mail_change", getMailChangeHandler);
		MvcEventDispatcher.instance.removeEventListener("mail_detial_change", getMailDetailHandler);
	}

	/// <summary>
	/// 每次打开邮件时，关闭详情
	/// </summary>
	private void InitialMailData() {
		closeDetail();
	}

	private void addIcon(PlayerMailData mData, string name) {
		// Clones the hidden icon template under the grid, so each clone has to be activated here
		// to appear.
		GameObject iconItem = NGUITools.AddChild(_grid.gameObject, _iconPre);
		iconItem.name = name;
		NGUITools.SetActive(iconItem, true);
	}

	private void pkBtnHandler() {
		// Returns early while any guide is running, and never requests info for the local player's
		// own id. openLookUI is passed as the callback of the role info request.
		if (_searchUserBtn == UIButton.current) {
			if (GuidControl.instance.getRunningGuid().Count > 0) return;
			if (GameData.itn.mp.id != _pkUserId) {
				UIUtil.sendRoleInfoAndCallBack(_pkUserId, true, openLookUI, 3, false);
			}
		}
		else if (_revengeBtn == UIButton.current) { 
		}
	}

	private void buyClick(int result, object info) {
		// Only a zero result with enough diamonds, as judged by checkDiamondEnough, starts the
		// chain: first wait for "vip_change", then for "pk_challenge_set".
		if (result == 0 && UIUtil.checkDiamondEnough(_buyDimand, 2, true)) {
			MvcEventDispatcher.instance.addEventListener("vip_change", gotoPkHandler, false);
		}
	}

	private void gotoPkHandler(EventBase e) {
		// Each step registers the next listener and removes its own, so the chain runs once per
		// accepted purchase.
		MvcEventDispatcher.instance.addEventListener("pk_challenge_set", challengSet, false);
		MvcEventDispatcher.instance.removeEventListener("vip_change", gotoPkHandler);
	}

	private void challengSet(EventBase e) {
		_detailLayer.SetActive(false);
		MvcEventDispatcher.instance.dispatch(new EventBase("chat_close"));
		MvcEventDispatcher.instance.removeEventListener("pk_challenge_set", challengSet);
		DungeonSceneMan.instance.pkType = 1;
	}

	/// <summary>
	/// 查看对手
	/// </summary>
	/// <param name="data"></param>
	private void openLookUI(object data) {
		// The callback data must be a Proto_MSG_PLAYER_BASE_INFO; its uid becomes the window's
		// data.
		UIManager.instance.loadWindow("pre_ui_main_look_other", (int)(data as Proto_MSG_PLAYER_BASE_INFO).uid, null, null, true, true, 0.5f, 3);
	}

	private void getAwardsHandler() {
	}

	private void closeDetail() {
		_detailLayer.SetActive(false);
	}

	/// <summary>
	/// 排序
	/// </summary>
	/// <param name="d1"></param>
	/// <param name="d2"></param>
	/// <returns></returns>
	private int mailSort(PlayerMailData d1, PlayerMailData d2) {
		return 1;
	}

	/// <summary>
	/// 初始化本地mapdata
	/// </summary>
	/// <param name="e"></param>
	private void getMailChangeHandler(EventBase e) {
		// Rebuilds the whole list on each event. Existing icons are destroyed first, so a refresh
		// never duplicates entries.
		TransformUtil.destroyAllChild(_grid.transform);
		List<PlayerMailData> list = GameData.itn.mp.mail.getAllMail();
		// An empty mailbox shows the empty marker and also hides any open detail.
		if (list.Count < 1) {
			_isNull.SetActive(true);
			_detailLayer.SetActive(false);
		}
		else _isNull.SetActive(false);

		list.Sort(mailSort);
		// Icons are named by sorted position, e.g. three mails give icon100, icon101 and icon102.
		for (int i = 0; i < list.Count; i++) {
			// icon + (index+100)
			addIcon(list[i], "icon" + (100 + i));
		}
		// Grid layout and scroll reset are skipped for an empty list.
		if (list.Count >= 1) {
			_grid.repositionNow = true;
			_view.ResetPosition();
		}
	}

	/// <summary>
	/// 获取一封邮件本身属性
	/// </summary>
	/// <param name="e"></param>
	private void getMailDetailHandler(EventBase e) {
		// The detail layer opens before the payload is checked. A null payload closes it again and
		// clears the current rewards.
		_detailLayer.SetActive(true);
		_awardsView.ResetPosition();
		
		object data = (e as EventSimpleParam).objParams;
		if (data != null) {
			PlayerMailData mailData = data as PlayerMailData;
			if (mailData != null) {
				_curRewards = mailData.others;
				// Content is stored as '|'-separated fields, and only the last field is displayed:
				// with two fields the second, with three the third, so "2|123|hi" shows "hi". The
				// mail object's own content is overwritten with that text.
				string[] decomContent = mailData.content.Split('|');
				if (decomContent.Length == 2) {
					mailData.content = decomContent[1];
				}
				else if (decomContent.Length == 3) {
					mailData.content = decomContent[2];
				}

				// A first field of "2" selects the PK layout and takes the player id from the
				// second field, e.g. 123 from "2|123|hi". Any other value, "2001" included, uses
				// the normal layout.
				if (decomContent[0] == "2") {
					_pkUserId = Convert.ToInt32(decomContent[1]);
					updatePKMail(mailData);
				}
				else if (decomContent[0] == "2001") {
					updateMailDetail(mailData);
				}
				else {
					updateMailDetail(mailData);
				}
			}
		}
		else {
			InitialMailData();
			_curRewards = null;
		}
	}

	/// <summary>
	/// 更新邮件详情信息
	/// </summary>
	/// <param name="mailData"></param>
	private void updatePKMail(PlayerMailData mailData) {
		// The PK layout swaps the content view, reward list and claim button for the single pk
		// label, which shows the stripped text.
		Transform contentTf = _detailLayer.transform.Find("contentView");
		if (contentTf != null) {
			contentTf.gameObject.SetActive(false);
		}
		_awardsView.gameObject.SetActive(false);
		_getAwardsBtn.gameObject.SetActive(false);
		_pkContent.gameObject.SetActive(true);
		UILabel playerName = _detailLayer.transform.Find("sendName").GetComponent<UILabel>();
		_pkContent.text = mailData.content;
	}

	private void updateMailDetail(PlayerMailData mailData) {
		UILabel content = _detailLayer.transform.Find("contentView/content").GetComponent<UILabel>();
		UILabel sendName = _detailLayer.transform.Find("sendName").GetComponent<UILabel>();
		if (_pkContent != null) {
			_pkContent.gameObject.SetActive(false);
		}
		_contentView.gameObject.SetActive(true);
		// The hyperlink underline is reset before the new text is assigned.
		NGUILabelHyperText hyper = content.GetComponent<NGUILabelHyperText>();
		if (hyper != null) {
			hyper.initUnderLine();
		}
		content.text = mailData.content;
		sendName.text = mailData.senderName;
		// With rewards, the reward grid is cleared and the reward view and claim button are shown;
		// without rewards, both are hidden. Each reward row is read by its first three entries, so
		// every row needs at least three.
		if (mailData.others != null && mailData.others.Length > 0) {
			// 删除所有奖励列表子物体
			TransformUtil.destroyAllChild(_goodsItems.transform);
			for (int i = 0; i < mailData.others.Length; i++) {
				int type = mailData.others[i][0];
				int id = mailData.others[i][1];
				int nty = mailData.others[i][2];

				// One layout coroutine is started per reward row, each repositioning the same
				// grid.
				_parent.StartCoroutine(updateGridMethod(_goodsItems));
			}
			_contentView.ResetPosition();
			_awardsView.gameObject.SetActive(true);
			_getAwardsBtn.gameObject.SetActive(true);
		}
		else {
			_contentView.ResetPosition();
			_awardsView.gameObject.SetActive(false);
			_getAwardsBtn.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Waits one frame before flagging the grid for repositioning and another before resetting the
	/// scroll view, so the reset works on the new layout rather than the old one.
	/// </summary>
	private IEnumerator updateGridMethod(UIGrid items) {
		yield return 0;
		items.repositionNow = true;
		yield return 0;
		_awardsView.ResetPosition();
	}
}
