/*
 * Lists the events of the team open in the detail panel, such as creation, invitations, joins and
 * removals, each with a date. refreshInfo reads the team id from the detail main panel and sends
 * the event request. Rows are rebuilt when "refresh_view_after_get_warteam_event" is raised, which
 * reaches this panel only after addEvent has subscribed it. The arrow buttons move _curPage within
 * 1 to _maxPage and repeat the same request for the stored team id.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using AutoProtoClass;
public class WarTeamDetailEventPanel : UIItemBase,IWarSystemPanel {
    private GameObject _item;
    private UIGrid _grid;
    private List<WarDetailEventItem> _warDetailEventItems;
    private int _warTeamId;
    private WarTeamManager _warTeamManager;

    /// <summary>
    /// Page counters for the arrows: left acts only above 1, right only below _maxPage.
    /// </summary>
    private int _curPage;
    private int _maxPage;

    private GameObject _leftBtn;
    private GameObject _rightBtn;
    private UILabel _pageLab;

    public WarTeamDetailEventPanel(WarTeamManager manager) {
        _warTeamManager = manager;
    }

    protected override void initUI()
    {
        _warDetailEventItems=new List<WarDetailEventItem>();
        _item = transform.FindChild("Item").gameObject;
        _grid = transform.FindChild("ScrollView/Grid").GetComponent<UIGrid>();
        _leftBtn = transform.FindChild("LeftBtn").gameObject;
        _rightBtn = transform.FindChild("RightBtn").gameObject;
        _pageLab = transform.FindChild("PageLabel").GetComponent<UILabel>();
    }

    protected override void initEvent() {
        UIEventListener.Get(_leftBtn).onClick=onLeftBtnClick;
        UIEventListener.Get(_rightBtn).onClick=onRightBtnClick;
    }

    void onLeftBtnClick(GameObject gameObject) {
        if (_curPage > 1) {
            _curPage--;
            doSend();
        }
    }

    void onRightBtnClick(GameObject gameObject) {
        if (_curPage < _maxPage) {
            _curPage++;
            doSend();
        }
    }
    void doSend() {
        NetManager.instance.sendProto(438, new Proto_MSG_MARINES_EVENT(_warTeamId), true);
    }
    public void refreshInfo(object sender)
    {
    
            // The team id is kept so the arrow handlers can repeat the request without asking the
            // detail panel again.
            _warTeamId = _warTeamId = _warTeamManager.WarTeamInfo.WarTeamDetailPanel.warTeamDetailPanelInfo.warTeamDetailMainPanel.warTeamId;
            NetManager.instance.sendProto(438, new Proto_MSG_MARINES_EVENT(_warTeamId), true);
    }

    public void addEvent()
    {
        MvcEventDispatcher.instance.addEventListener("refresh_view_after_get_warteam_event", refresh);
    }

    public void removeEvent()
    {
        MvcEventDispatcher.instance.removeEventListener("refresh_view_after_get_warteam_event", refresh);
    }
    void refresh(EventBase e) {
        var _info = (e as EventSimpleParam).objParams as Proto_MSG_MARINES_SEND_EVENT;
        // Copies the event entries out of the message; the list's Count decides how many rows are
        // created and filled.
        var _list = new List<Proto_MSG_MARINES_SEND_EVENT_count>(_info.count);
        UIUtil.CreateItemByCount(_list.Count, _warDetailEventItems, _grid.gameObject, _item, null, null);
        for (int i = 0; i < _list.Count; i++) {
            _warDetailEventItems[i].setData(_list[i]);
        }


        _grid.repositionNow = true;

    }



    public class WarDetailEventItem : UIItemBase {
        private UILabel _timeLab;
        private UILabel _contentLab;

        protected override void initUI()
        {
            _timeLab = transform.FindChild("TimeLab").GetComponent<UILabel>();
            _contentLab = transform.FindChild("ContentLab").GetComponent<UILabel>();
        }

        public void setData(Proto_MSG_MARINES_SEND_EVENT_count data) {
            string _info=string.Empty;
            // Event kinds: 1 means the leader created the team, 2 the leader invited someone, 3
            // someone joined, and 4 the leader removed someone. Any other value leaves the content
            // empty.
            switch (data.marines_event) {
                case 1:
                    _info = string.Format("{0}创建了战队", data.leader_name);
                    break;

                case 2:
                    _info = string.Format("{0}邀请了{1}进入战队",data.leader_name,data.name);
                    break;
                case 3:
                    _info = string.Format("{0}加入了战队", data.name);
                    break;
                case 4:
                    _info = string.Format("{0}把{1}踢出了战队", data.leader_name,data.name);

                    break;
                
            }
            _contentLab.text = _info;
           // Only the date is shown, as year, month and day, each followed by its Chinese unit
           // character.
           _timeLab.text=UnixTimestampToDateTime(data.time).ToString("yyyy年MM月dd日");
        }


        public System.DateTime UnixTimestampToDateTime(uint timestamp)
        {
            // The base is the Unix epoch plus eight hours, so the result is eight hours ahead of
            // UTC. For example, timestamp 0 gives 08:00 on the epoch day.
            System.DateTime start = new System.DateTime(1970, 1, 1, 8, 0, 0);
            return start.AddSeconds(timestamp);
        }
    }
}
