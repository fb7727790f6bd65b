/*
 * Final step of team creation: it shows five invite slots, fills the first with the local player,
 * leaves the rest open for friends, and sends the creation request. Clicking an open slot records
 * its index and requests the friend list. The "friend_download_ok" event then opens
 * InvitePlayerPanel, and the "refresh_war_team_invite_item" event puts the chosen friend into the
 * recorded slot. The create button combines the name and word from WarTeamCreatePanel1, the icon
 * integer from WarTeamCreatePanel2 and each chosen friend's id into one message. The
 * "refresh_after_create_warteam" event stores the new team id and shows the detail panel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AutoProtoClass;
public class WarTeamCreatePanel3 : UIItemBase,IWarSystemPanel {

    private GameObject _createBtn;
    private GameObject _backBtn;
    private GameObject _item;
    private UIGrid _grid;
    private List<WarInvitePlayerItem> _warInvitePlayerItems;

    private WarTeamInfo _warTeamInfo;

    /// <summary>
    /// Index of the slot waiting for a friend, -1 until a slot is clicked. Slot ids equal their
    /// list positions, so upDatePlayerItem uses this value directly as a list index.
    /// </summary>
    private int _curClickIndex = -1;

    public WarTeamCreatePanel3(WarTeamInfo info)
    {
        _warTeamInfo = info;
    }

    protected override void initUI() {
        _warInvitePlayerItems=new List<WarInvitePlayerItem>();
        _createBtn = transform.FindChild("CreateWarTeamBtn").gameObject;
        _backBtn = transform.FindChild("BackBtn").gameObject;
        _item = transform.FindChild("Item").gameObject;
        _grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
    }

    protected override void initEvent() {
        UIEventListener.Get(_createBtn).onClick=onCreateBtnClick;
        UIEventListener.Get(_backBtn).onClick=onBackBtnClick;
    }

    void onCreateBtnClick(GameObject gameObject)
    {
        Proto_MSG_MARINES_CREATE proto = new Proto_MSG_MARINES_CREATE();
        // getCreateInfo is called twice: element 0 becomes the name and element 1 the word.
        proto.name = _warTeamInfo.WarTeamCreatePanel1.getCreateInfo()[0];
        proto.word = _warTeamInfo.WarTeamCreatePanel1.getCreateInfo()[1];
        proto.icon_id = _warTeamInfo.WarTeamCreatePanel2.getCreateInfo();
        List<Proto_MSG_MARINES_CREATE_count> _proto_count = new List<Proto_MSG_MARINES_CREATE_count>();
        // Only slots that hold a friend add an entry. The player's own slot and open slots have
        // null playerFriendData, so the message carries 0 to 4 friend ids.
        for (int i = 0; i < _warInvitePlayerItems.Count; i++) {
            if (_warInvitePlayerItems[i].playerFriendData != null) {
                _proto_count.Add(new Proto_MSG_MARINES_CREATE_count((uint)_warInvitePlayerItems[i].playerFriendData.id));
            }
        }
        proto.count = _proto_count.ToArray();

        NetManager.instance.sendProto(402, proto,true);

    }

    void onBackBtnClick(GameObject gameObject)
    {
        _warTeamInfo.WarTeamManager.SwitchPanel(_warTeamInfo.WarTeamCreatePanel2,null);
    }

    public void refreshInfo(object sender)
    {
        // Only a null sender rebuilds the slots, and the panel switches in this flow pass null.
        // Any other sender leaves the current invitations in place.
        if (sender != null) { return; }
        UIUtil.CreateItemByCount(5, _warInvitePlayerItems, _grid.gameObject, _item, onItemClick, null);
        _warInvitePlayerItems[0].transform.name = "00";
        // Slot 0 shows the local player and gets id 0, which onItemClick ignores.
        _warInvitePlayerItems[0].setData(GameData.itn.mp.name,GameData.itn.mp.face);
        for (int i = 1; i < 5; i++) {
            _warInvitePlayerItems[i].transform.name = i.ToString("D2");
            // Slots 1 to 4 start empty: setData(int) clears any friend and shows the placeholder
            // icon and tip.
            _warInvitePlayerItems[i].setData(i);
        }
        _grid.repositionNow = true;
    }

    void onItemClick(object sender) {
        int _id=(sender as WarInvitePlayerItem).id;
        // The player's own slot can never be replaced by a friend.
        if (_id == 0) {
            return;
        }
        _curClickIndex = (sender as WarInvitePlayerItem).id;
        // This only requests the list; showCanInviteFriend opens the invite panel when
        // "friend_download_ok" is raised.
        NetManager.instance.sendProto(681, new Proto_MSG_FRIEND_GET_LIST(7, 1), true);
    }





    void showCanInviteFriend(EventBase eventBase) {
        _warTeamInfo.InvitePlayerPanel.addEvent();
        // The invite panel subscribes its listeners before it is refreshed and made visible.
        _warTeamInfo.InvitePlayerPanel.refreshInfo(0);
        _warTeamInfo.InvitePlayerPanel.SetActive(true);
    }

    void upDatePlayerItem(EventBase eventBase) {
        EventSimpleParam param = eventBase as EventSimpleParam;
        InvitePlayerPanel.WarTeamInviteFriendItem _friendItem = param.objParams as InvitePlayerPanel.WarTeamInviteFriendItem;
        for (int i = 0; i < _warInvitePlayerItems.Count; i++)
        {
            // Any other slot that already holds the same friend is emptied first, so a friend
            // occupies at most one slot.
            if (_warInvitePlayerItems[i].playerFriendData != null && _warInvitePlayerItems[i].playerFriendData.id == _friendItem.PlayerFriendData.id)
            {
                _warInvitePlayerItems[i].setData(_warInvitePlayerItems[i].id);
            }
        }
        // The friend goes into the slot recorded in onItemClick; this setData overload keeps that
        // slot's id.
        _warInvitePlayerItems[_curClickIndex].setData(_friendItem);
    }

    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("friend_download_ok", showCanInviteFriend);
        MvcEventDispatcher.instance.addEventListener("refresh_war_team_invite_item", upDatePlayerItem);
        MvcEventDispatcher.instance.addEventListener("refresh_after_create_warteam",doAfterCreateWarTeam);
    }

    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("friend_download_ok", showCanInviteFriend);
        MvcEventDispatcher.instance.removeEventListener("refresh_after_create_warteam", doAfterCreateWarTeam);
    }

    void doAfterCreateWarTeam(EventBase e) {
        // Saves the new team id from the message on the local player before switching to the team
        // detail panel.
        Proto_MSG_MARINES_CREATE_MARINS_OK _info = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_CREATE_MARINS_OK;
        int _marinesId = _info.marines_id;
        GameData.itn.mp.marines_id = _marinesId;
        _warTeamInfo.WarTeamManager.show(_warTeamInfo.WarTeamDetailPanel, null);
    }

    public class WarInvitePlayerItem : UIItemBase {
        public int id;
        private UISprite _headIcon;
        private UILabel _nameLab;
        private UILabel _tipLabel;
        private UISprite _normalIcon;
        public PlayerFriend playerFriendData;

        protected override void initUI()
        {
            _headIcon = transform.FindChild("HeadIcon").GetComponent<UISprite>();
            _nameLab = transform.FindChild("NameLab").GetComponent<UILabel>();
            _normalIcon = transform.FindChild("NormalIcon").GetComponent<UISprite>();
            _tipLabel = transform.FindChild("TipLab").GetComponent<UILabel>();
        }

        /// <summary>
        /// Empty-slot state: no friend, name and head hidden, placeholder and tip shown.
        /// </summary>
        public void setData(int id) {
            this.id = id;
            playerFriendData = null;
            _nameLab.enabled = false;
            _headIcon.enabled = false;
            _tipLabel.enabled = true;
            _normalIcon.enabled = true;
        }

        public void setData(InvitePlayerPanel.WarTeamInviteFriendItem data) {
           
            _nameLab.enabled = true;
            _headIcon.enabled = true;
            _tipLabel.enabled = false;
            _normalIcon.enabled = false;
            playerFriendData=data.PlayerFriendData;
            _nameLab.text = playerFriendData.name;
            _headIcon.spriteName = "icon_role_"+playerFriendData.face;
        }

        /// <summary>
        /// The player's own entry gets id 0 and shows a name and head. playerFriendData is left
        /// untouched, so this entry is not sent as an invitee.
        /// </summary>
        public void setData(string name,int face) {
            this.id = 0;
            _nameLab.enabled = true;
            _headIcon.enabled = true;
            _tipLabel.enabled = false;
            _normalIcon.enabled = false;
            _nameLab.text = name;
            _headIcon.spriteName = "icon_role_" + face;
        }

    }
}
