/*
 * Lets the player set a sex, if none is stored yet, and a new name, then sends both in one request
 * and closes when the matching response arrives. Opening the window shows the old name and
 * preselects the stored sex. All four buttons feed one handler, which tells them apart by
 * UIButton.current.
 */
using UnityEngine;
using AutoProtoClass;

public class ResetNumNameUI : WindowBase
{
	private UILabel _oldName;

	private UIInput _nameInput;

	private UIButton _rerollBtn;

	private UIButton _commitBtn;

	private UIButton _toggle1;

	private UIButton _toggle2;

	/// <summary>
	/// 0 means no sex chosen, while 1 and 2 match toggle1 and toggle2; the value starts from the
	/// role's stored sex.
	/// </summary>
	private int _curSetSex;

	public override void initComponent()
	{
		base.initComponent();
		_oldName = _transform.Find("container/oldName").GetComponent<UILabel>();
		_nameInput = _transform.Find("container/input").GetComponent<UIInput>();
		_rerollBtn = _transform.Find("container/rerollBtn").GetComponent<UIButton>();
		_commitBtn = _transform.Find("container/commitBtn").GetComponent<UIButton>();
		_toggle1 = _transform.Find("container/toggle1").GetComponent<UIButton>();
		_toggle2 = _transform.Find("container/toggle2").GetComponent<UIButton>();
		EventDelegate.Add(_rerollBtn.onClick, btnClickHandler);
		EventDelegate.Add(_commitBtn.onClick, btnClickHandler);
		EventDelegate.Add(_toggle1.onClick, btnClickHandler);
		EventDelegate.Add(_toggle2.onClick, btnClickHandler);
		MvcEventDispatcher.instance.addEventListener("player_change_info_res", changeNameOK, false);
	}

	public override void updateByModle(object initData)
	{
		base.updateByModle(initData);
		_curSetSex = GameData.itn.mp.role.sex;
		_oldName.text = "改名前的用户名：" + GameData.itn.mp.role.userName;
		updateSex();
	}

	private void updateSex()
	{
		_toggle1.GetComponent<UIToggle>().value = _curSetSex == 1;
		_toggle2.GetComponent<UIToggle>().value = _curSetSex == 2;
	}

	private void btnClickHandler()
	{
		if (UIButton.current == _rerollBtn)
		{
			_nameInput.value = UIUtil.getRandomName();
		}
		else if (UIButton.current == _commitBtn)
		{
			// Commit needs a sex and a name that passes RoleInfoUI.checkNameValidity, and the
			// request goes out only from the confirm dialog's callback.
			if (_curSetSex == 0)
			{
				ToolTipManager.instance.showNormalMes("请设置性别");
			}
			else if (RoleInfoUI.checkNameValidity(_nameInput.value))
			{
				ToolTipManager.instance.showGameTipFrameHaveReturn("确定修改用户名为\n" + _nameInput.value + "吗？", UIWidget.Pivot.Center, "确认", sendProto);
			}
		}
		else if (UIButton.current == _toggle1 || UIButton.current == _toggle2)
		{
			// Once the role has a nonzero stored sex, toggle clicks leave _curSetSex unchanged.
			if (GameData.itn.mp.role.sex != 0)
			{
				ToolTipManager.instance.showNormalMes("你已经设置了性别，不可再设置");
			}
			else
			{
				_curSetSex = ((UIButton.current == _toggle1) ? 1 : 2);
				updateSex();
			}
		}
	}

	private void changeNameOK(EventBase param)
	{
		ProtoDataClass protoDataClass = (param as EventSimpleParam).objParams as ProtoDataClass;
		// Only the response with proto id 105 closes the window, and other payloads on this event
		// are ignored.
		if (protoDataClass.getProtoID() == 105)
		{
			closeWin();
		}
	}

	private void sendProto(int integer)
	{
		NetManager.instance.sendProto(104u, new Proto_MSG_PLAYER_SET_SEX_NAME(_curSetSex, _nameInput.value), true);
	}
}
