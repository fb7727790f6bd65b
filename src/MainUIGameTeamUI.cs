using AutoProtoClass;
using UnityEngine;

/// <summary>
/// Team panel of the main screen (pre_ui_mainui_invite/gameInvite): the player's team with its
/// size, the invite of friends (MainUITeamInviteFriendUI) and of all players, match start and
/// leave, and the queue time labels MainUI fills while matching. While the panel is shown a team
/// panel heartbeat (818) goes out every HEART_TIME seconds.
/// </summary>
public class MainUIGameTeamUI
{
    const float HEART_TIME = 5;

    private Transform _tf;
    public UIButton _cancelMatch;
    public UILabel _realTimeLabel;
    public UILabel _expectTimeLabel;
    public UILabel timepanelLabel;
    private GameObject _timePanel;
    /// <summary>
    /// Set when all players were invited; MainUI counts the cooldown down and clears it.
    /// </summary>
    public bool isAllPlayerBtnColdDown;

    private GameObject _teamPanel;
    private UILabel _teamNum;
    private UIButton _inviteFriendBtn;
    private UIButton _inviteAllBtn;
    private UIButton _matchBtn;
    private UIButton _exitBtn;
    private UIButton _closeBtn;
    private MainUITeamInviteFriendUI _inviteFriendUI;
    private float _lastHeartTime;

    public MainUIGameTeamUI(Transform tf)
    {
        _tf = tf;
        _cancelMatch = tf.Find("cancelMatch").GetComponent<UIButton>();
        _realTimeLabel = tf.Find("timePanel/realTime").GetComponent<UILabel>();
        _expectTimeLabel = tf.Find("timePanel/expectTime").GetComponent<UILabel>();
        timepanelLabel = tf.Find("timePanel/tipLab").GetComponent<UILabel>();
        _timePanel = tf.Find("timePanel").gameObject;
        _teamPanel = tf.Find("teamPanel").gameObject;
        _teamNum = tf.Find("teamPanel/teamNum").GetComponent<UILabel>();
        _inviteFriendBtn = tf.Find("teamPanel/inviteFriendBtn").GetComponent<UIButton>();
        _inviteAllBtn = tf.Find("teamPanel/inviteAllBtn").GetComponent<UIButton>();
        _matchBtn = tf.Find("teamPanel/matchBtn").GetComponent<UIButton>();
        _exitBtn = tf.Find("teamPanel/exitBtn").GetComponent<UIButton>();
        _closeBtn = tf.Find("teamPanel/closeBtn").GetComponent<UIButton>();
        _inviteFriendUI = new MainUITeamInviteFriendUI(tf.Find("inviteFriend"));
        _inviteFriendUI.setInviteFriendUIVisible(false);
        _teamPanel.SetActive(false);

        EventDelegate.Add(_inviteFriendBtn.onClick, btnClickHandler);
        EventDelegate.Add(_inviteAllBtn.onClick, btnClickHandler);
        EventDelegate.Add(_matchBtn.onClick, btnClickHandler);
        EventDelegate.Add(_exitBtn.onClick, btnClickHandler);
        EventDelegate.Add(_closeBtn.onClick, btnClickHandler);
        MvcEventDispatcher.instance.addEventListener("team_info_changed", teamInfoChanged);
    }

    /// <summary>
    /// Opens the team panel; a player without a team creates one first.
    /// </summary>
    public void showGameInviteUITeams()
    {
        PlayerTeamDataMan teamMan = GameData.itn.mp.teamMan;
        if (!teamMan.inRoom())
        {
            NetManager.instance.sendProto(803u, new Proto_MSG_TEAM_CREATE(), true);
        }
        teamMan.shouldShowTeamInfo = true;
        _teamPanel.SetActive(true);
        _lastHeartTime = Time.time;
        updateByModle();
    }

    /// <summary>
    /// The panel shows only while the player has a team; the captain alone starts the match.
    /// </summary>
    public void updateByModle()
    {
        PlayerTeamDataMan teamMan = GameData.itn.mp.teamMan;
        Proto_MSG_TEAM_INFO info = teamMan.myTeamInfo.curTeamInfo;
        if (!teamMan.inRoom())
        {
            _inviteFriendUI.setInviteFriendUIVisible(false);
        }
        _teamNum.text = string.Format("({0}/{1})", info.count.Length, PlayerTeamDataMan.TeamPlayerMaxNum);
        _matchBtn.gameObject.SetActive(teamMan.isRoomLeader());
        _exitBtn.gameObject.SetActive(teamMan.inRoom());
        _inviteFriendBtn.isEnabled = teamMan.inRoom();
        _inviteAllBtn.isEnabled = teamMan.inRoom();
    }

    void teamInfoChanged(EventBase e)
    {
        PlayerTeamDataMan teamMan = GameData.itn.mp.teamMan;
        // A team just joined opens the panel once.
        if (teamMan.inRoom() && teamMan.shouldShowTeamInfo)
        {
            _teamPanel.SetActive(true);
        }
        teamMan.shouldShowTeamInfo = false;
        updateByModle();
        // The start and team buttons of the main screen follow the team.
        MainUI mainUI = UIManager.instance.mainUI;
        mainUI.hideMatchingUI(!mainUI.isMatching);
    }

    /// <summary>
    /// Called every frame by MainUI. The cancel button and the queue time labels show only while
    /// MainUI is matching, as it fills them only then.
    /// </summary>
    public void sendRefreshTeamsProto()
    {
        bool matching = UIManager.instance.mainUI.isMatching;
        _cancelMatch.gameObject.SetActive(matching);
        _timePanel.SetActive(matching);
        if (!_teamPanel.activeInHierarchy || !GameData.itn.mp.teamMan.inRoom())
        {
            return;
        }
        if (Time.time - _lastHeartTime >= HEART_TIME)
        {
            _lastHeartTime = Time.time;
            NetManager.instance.sendProto(818u, new Proto_MSG_TEAM_PANEL_HEART());
        }
    }

    void btnClickHandler()
    {
        TeamGameData teamGaemData = GameData.itn.mp.teamGaemData;
        if (UIButton.current == _inviteFriendBtn)
        {
            _inviteFriendUI.setInviteFriendUIVisible(true);
            teamGaemData.pOpenInviteFriendUI((int)ConstDefine.ITEM_ARMOUR_TYPE.WEAPON, 1, true);
        }
        else if (UIButton.current == _inviteAllBtn)
        {
            if (isAllPlayerBtnColdDown)
            {
                ToolTipManager.instance.showNormalMes("邀请太频繁，请稍后再试");
                return;
            }
            // An invite without a target goes to every player, as a world chat line.
            isAllPlayerBtnColdDown = true;
            teamGaemData.sendInvite(0);
        }
        else if (UIButton.current == _matchBtn)
        {
            teamGaemData.startMatching();
            _inviteFriendUI.setInviteFriendUIVisible(false);
            _teamPanel.SetActive(false);
            UIManager.instance.mainUI.join5V5();
            UIManager.instance.mainUI.refreshSelectModeState();
        }
        else if (UIButton.current == _exitBtn)
        {
            teamGaemData.leaveTeam();
            _teamPanel.SetActive(false);
        }
        else if (UIButton.current == _closeBtn)
        {
            _inviteFriendUI.setInviteFriendUIVisible(false);
            _teamPanel.SetActive(false);
        }
    }
}
