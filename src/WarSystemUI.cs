/*
 * Hosts the war team window: initUI builds a WarTeamInfo holding every panel and a WarTeamManager
 * driving the top tab bar, and links the two so each can reach the other. updateByModle picks the
 * panel to open from its argument and subscribes to search results. The Find button sends the
 * typed name to the server, and getWarTeamFindInfo shows or refreshes the search panel when the
 * result event arrives. closeWin unsubscribes the window and its panels before the base close.
 */
using UnityEngine;
using AutoProtoClass;

/// <summary>
/// 战队系统 ui
/// </summary>
public class WarSystemUI : WindowBase
{
    private GameObject _closeBtn;
    private GameObject _findBtn;

    private WarTeamManager _warTeamManager ; 

    public WarTeamInfo _warTeamInfo;

    private UIInput _findTeamInput;

    public WarSystemUI()
    {
    }

    public override void initComponent()
    {
        base.initComponent();

        initUI(_transform);
    }

    private void initUI(Transform transform)
    {
        _closeBtn = transform.FindChild("CloseBtn/CloseBtn").gameObject;
        _findBtn = transform.FindChild("FindBtn").gameObject;
        UIEventListener.Get(_closeBtn).onClick = onCloseBtnClick;
        UIEventListener.Get(_findBtn).onClick = onFindBtnClick;

        _warTeamInfo = new WarTeamInfo();

        _warTeamManager = new WarTeamManager(_warTeamInfo);
        _warTeamManager.initTransform(_transform.FindChild("Top"));
        // WarTeamInfo.initUI passes its WarTeamManager field to each panel it builds, so the
        // manager is created and assigned before the info's transform is initialised.
        _warTeamInfo.WarTeamManager = _warTeamManager;
        _warTeamInfo.initTransform(_transform.FindChild("AllPanel"));

        _findTeamInput = base.transform.FindChild("FindTeamInput/UIInput").GetComponent<UIInput>();
    }

    private void onCloseBtnClick(GameObject gameObject)
    {
        closeWin();
    }

    private void onFindBtnClick(GameObject gameObject)
    {
        doSendFindTeamProto();
    }

    private void doSendFindTeamProto()
    {
        if (_findTeamInput.value == string.Empty && _findTeamInput.value != "请输入战队名称")
        {
            ToolTipManager.instance.showNormalMes("信息不能为空！");
            return;
        }
        NetManager.instance.sendProto(410, new Proto_MSG_MARINES_FIND(_findTeamInput.value), true);
    }

    public override void updateByModle(object initData)
    {
        addModelEvent();
        // A null or non-array argument falls back to doShow, which picks a panel by whether the
        // player has a team. Otherwise the first element is unboxed as an int: -7 opens the invite
        // panel, -8 the detail panel, and any other value is passed to the detail panel as its
        // refresh argument.
        if (initData != null && initData is object[])
        {
            object[] initarr = initData as object[];
            if (initarr.Length > 0)
            {
                switch ((int)initarr[0])
                {
                    case -7:
                        _warTeamManager.show(_warTeamInfo.InviteViewPanel);
                        break;
                    case -8:

                        _warTeamManager.show(_warTeamInfo.WarTeamDetailPanel);
                        // When -8 is followed by -9, the detail panel's team management click is
                        // replayed through TimerUtil rather than inline, registered after the
                        // panel switch has run.
                        if(initarr.Length>1 && (int)initarr[1] == -9)
                        {
                            TimerUtil.instance.registRepeatFunc(delayShowApplyView, 0.2f, 1);
                        }
                        break;
                    default:
                        _warTeamManager.show(_warTeamInfo.WarTeamDetailPanel, (int)initarr[0]);
                        break;
                }
            }
        }
        else
        {
            _warTeamManager.doShow();
        }
    }

    private void delayShowApplyView()
    {
        _warTeamInfo.WarTeamDetailPanel.warTeamDetailPanelInfo.warTeamDetailMainPanel.onTeamManageClick(null);
    }

    private void addModelEvent()
    {
        MvcEventDispatcher.instance.addEventListener("get_war_team_find_info", getWarTeamFindInfo, false);
    }
    private void removeModelEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("get_war_team_find_info", getWarTeamFindInfo);
        _warTeamInfo.removeEvent();
    }

    private void getWarTeamFindInfo(EventBase e)
    {
        EventSimpleParam param = e as EventSimpleParam;
        Proto_MSG_MARINES_FIND_RESULT find = param.objParams as Proto_MSG_MARINES_FIND_RESULT;
        // If another panel is current, showType1 switches to the search panel and clears every
        // tab, since search has no tab of its own; otherwise the open search panel only refreshes
        // with the new result.
        if (_warTeamManager.IWarSystemPanel != _warTeamInfo.FindWarTeamPanel)
        {
            _warTeamManager.showType1(_warTeamInfo.FindWarTeamPanel, find);
        }
        else
        {
            _warTeamInfo.FindWarTeamPanel.refreshInfo(find);
        }
    }

    protected override void closeWin()
    {
        // Listeners are removed before the base close, so the window and its panels stop receiving
        // these events once it is closed.
        removeModelEvent();
        base.closeWin();
    }
}
