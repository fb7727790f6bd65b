/*
 * Sets up the fight-screen chat area: a world chat list capped at 30 items and limited to item
 * types 4 to 6, the emote panel, and the fight chat panel. It then listens for chat_change events
 * to refresh the world list.
 */
using System.Collections.Generic;

public class FightUIChatUI : UIItemBase
{
	private ChatUIViewUI _worldChat;

	public FightUIChatMotionUI _motionUI;

	public ChatUIFightUI _chatUIFightUI;

	protected override void initUI()
	{
		base.initUI();
		_worldChat = transform.Find("worldChat").gameObject.AddComponent<ChatUIViewUI>();
		_worldChat.maxChatitem = 30;
		_worldChat.itemTypeArr = new int[3]
		{
			4,
			5,
			6
		};
		_worldChat.canAutoRecord = false;
		_worldChat.initComponent();
		_motionUI = new FightUIChatMotionUI(TransformUtil.FindChild(transform, "chatMotionUI", true));
		_chatUIFightUI = TransformUtil.FindChild(transform, "pre_ui_chat_fight_ui", true).gameObject.AddComponent<ChatUIFightUI>();
		_chatUIFightUI.initComponent();
		MvcEventDispatcher.instance.addEventListener("chat_change", ChatChangeHandler, false);
	}

	public void updateByModel()
	{
		// Refreshing from the model also closes any open emote panel.
		_motionUI._chatMotionView.gameObject.SetActive(value: false);
		_chatUIFightUI.updateByMoble();
		_worldChat.updateItems(0);
	}

	public void updateUIActive()
	{
		_motionUI._transform.gameObject.SetActive(value: true);
		// The fight chat panel is hidden in watch mode, while the emote block is shown in both
		// modes.
		_chatUIFightUI.gameObject.SetActive(!TeamDungeonController.instance.isWatchMode);
	}

	public void ChatChangeHandler(EventBase eb)
	{
		if (gameObject.activeInHierarchy && eb != null && eb is EventSimpleParam)
		{
			List<PlayerChatData> list = ((EventSimpleParam)eb).objParams as List<PlayerChatData>;
			// Refreshes only when the event carries a non-empty list whose first entry has type 0.
			// Other chat types, and any event received while this UI is inactive in the hierarchy,
			// are ignored.
			if (list != null && list.Count > 0 && list[0].type == 0)
			{
				_worldChat.updateItems(0);
			}
		}
	}
}
