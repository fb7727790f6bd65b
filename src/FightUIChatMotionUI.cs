/*
 * Builds the in-fight emote panel: it finds six emote buttons under the motionRight hierarchy,
 * numbers them 1 to 6, and lets the panel's toggle button show or hide their scroll view. Clicking
 * an emote hides the view again, sends the emote's number over the network and plays it on the
 * local player's tank through the team dungeon controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class FightUIChatMotionUI
{
	private GameObject _motionRight;
	private UIButton _chatMotionBtn;
	/// <summary>
	/// Public because each item's click handler reaches it through the fight UI chain to close the
	/// panel.
	/// </summary>
	public UIScrollView _chatMotionView;
	private UIGrid _chatMotionGrid;
	private UIButton _chatMotionItem;
	public Transform _transform;
	public List<FightUIChatMotionItem> _mItems = new List<FightUIChatMotionItem>();

	public FightUIChatMotionUI(Transform tf)
	{
		_transform = tf;
		initComponent();
	}

	private void initComponent()
	{
		_motionRight = _transform.Find("motionRight").gameObject;
		_chatMotionBtn = _transform.Find("motionRight/chatMotionBtn").GetComponent<UIButton>();
		_chatMotionView = _transform.Find("motionRight/chatMotionView").GetComponent<UIScrollView>();
		_chatMotionGrid = _transform.Find("motionRight/chatMotionView/chatMotionGrid").GetComponent<UIGrid>();
		EventDelegate.Add(_chatMotionBtn.onClick, btnClickHandler);
		// The prefab must contain chatMotionItem1 to chatMotionItem6, and item i gets id i. If a
		// child is missing, Find returns null and reading its gameObject throws.
		for (int i = 1; i <= 6; i++)
		{
			GameObject gameObject = _transform.Find("motionRight/chatMotionView/chatMotionGrid/chatMotionItem" + i).gameObject;
			FightUIChatMotionItem fightUIChatMotionItem = new FightUIChatMotionItem(gameObject);
			gameObject.SetActive(value: true);
			fightUIChatMotionItem.updateData(i);
			_mItems.Add(fightUIChatMotionItem);
		}
		// The grid is laid out once all six items are active, then the scroll view is reset to its
		// starting position.
		_chatMotionGrid.Reposition();
		_chatMotionView.ResetPosition();
	}

	private void btnClickHandler()
	{
		// Reacts only when the current click came from this panel's button. Each click flips the
		// view's own active flag.
		if (UIButton.current == _chatMotionBtn)
		{
			_chatMotionView.gameObject.SetActive(!_chatMotionView.gameObject.activeSelf);
		}
	}

	public class FightUIChatMotionItem
	{
		public UIButton btn;

		public int mid;

		public FightUIChatMotionItem(GameObject gobj)
		{
			btn = gobj.GetComponent<UIButton>();
			EventDelegate.Add(btn.onClick, itemClick);
		}

		public void updateData(int mid)
		{
			this.mid = mid;
		}

		private void itemClick()
		{
			// Closes the panel through the scene-wide instance rather than through a reference to
			// its owner, so the DungeonSceneMan fight UI chain must already be built.
			DungeonSceneMan.instance.fightUI.chatUI._motionUI._chatMotionView.gameObject.SetActive(value: false);
			// Sends the emote id as the only parameter of message 1751, then shows the same id on
			// the local player's tank.
			NetManager.instance.sendProtoParamsByLoading(1751u, false, new object[] { mid });
			TeamDungeonController.instance.showTankMotion(TeamDungeonController.instance.meOID, mid);
		}
	}
}
