/*
 * Drives the friends window: the follow, fans and blacklist tab buttons and the page buttons all
 * go through requestData to PlayerFriendMan, and when "friend_download_ok" fires,
 * updateFriendEvent redraws the tab counts and rows from PlayerFriendMan's shared list, curType,
 * curPage and curPageCount. A search box sends a find-friend request, builds one SelectFriendIcon
 * card per result on "find_friend_global", and slides between cards with a tween; following a card
 * sends a follow request and refreshes the list. initComponent must run first, since it resolves
 * every widget and registers the handlers the other methods rely on.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class NewFriendUI : WindowBase {

    public NewFriendUI() {
    }

    /// <summary>
    /// Template row; updateFriend clones it under _friendGrid once per friend and wraps each clone
    /// in a FriendIcon1.
    /// </summary>
    GameObject _friendPre;
    UIGrid _friendGrid;
    UIScrollView _friendScrollView;
    UIButton _careTogBtn;
    UILabel _careCountLabel;
    UILabel _careCountLabel_1;
    UILabel _careNameLabel;
    UIButton _fansTogBtn;
    UILabel _fansCountLabel;
    UILabel _fansCountLabel_1;
    UILabel _fansNameLabel;
    UIButton _blackTogBtn;
    UILabel _blackCountLabel;
    UILabel _blackCountLabel_1;
    UILabel _blackNameLabel;
    UIToggle _togSelect;
    UIButton _seekBtn;

    GameObject _globalSelectObj;
    UIButton _globalSelectBtn;
    UIInput _globalSelectInput;
    UIButton _globalSelectCloseBtn;
    UIScrollView _globalSelectSV;
    GameObject _globalSelectParent;
    GameObject _globalSelectPre;
    UIButton _globalLeftPage;
    UIButton _globalRightPage;

    public override void initComponent() {
        base.initComponent();

        _friendPre = _transform.Find("friendPre").gameObject;
        _friendGrid = _transform.Find("Scroll View/Grid").GetComponent<UIGrid>();
        _friendScrollView = _transform.Find("Scroll View").GetComponent<UIScrollView>();

        _careTogBtn = _transform.Find("top/togGrid/careTog").GetComponent<UIButton>();
        _careCountLabel = _transform.Find("top/togGrid/careTog/countLabel").GetComponent<UILabel>();
        _careCountLabel_1 = _transform.Find("top/togGrid/careTog/circleSpt/countLabel").GetComponent<UILabel>();
        _careNameLabel = _transform.Find("top/togGrid/careTog/nameLabel").GetComponent<UILabel>();

        _blackTogBtn = _transform.Find("top/togGrid/blackListTog").GetComponent<UIButton>();
        _blackCountLabel = _transform.Find("top/togGrid/blackListTog/countLabel").GetComponent<UILabel>();
        _blackCountLabel_1 = _transform.Find("top/togGrid/blackListTog/circleSpt/countLabel").GetComponent<UILabel>();
        _blackNameLabel = _transform.Find("top/togGrid/blackListTog/nameLabel").GetComponent<UILabel>();

        _fansTogBtn = _transform.Find("top/togGrid/fansTog").GetComponent<UIButton>();
        _fansCountLabel = _transform.Find("top/togGrid/fansTog/countLabel").GetComponent<UILabel>();
        _fansCountLabel_1 = _transform.Find("top/togGrid/fansTog/circleSpt/countLabel").GetComponent<UILabel>();
        _fansNameLabel = _transform.Find("top/togGrid/fansTog/nameLabel").GetComponent<UILabel>();


        _togSelect = _transform.Find("left/togSelect").GetComponent<UIToggle>();
        _seekBtn = _transform.Find("left/seekBtn").GetComponent<UIButton>();

        _globalSelectObj = _transform.Find("selectInfoBox").gameObject;

        _globalSelectBtn = _transform.Find("selectInfoBox/selectBtn").GetComponent<UIButton>();
        _globalSelectInput = _transform.Find("selectInfoBox/selectInput").GetComponent<UIInput>();
        _globalSelectCloseBtn = _transform.Find("selectInfoBox/shieldBtn").GetComponent<UIButton>();

        // The search box starts hidden; openGlobalSelectInfoBox shows it and
        // closeGlobalSelectInfoBox hides it again.
        _globalSelectObj.SetActive(false);

        _globalSelectSV = _transform.Find("selectInfoBox/selectScroll").GetComponent<UIScrollView>();
        _globalSelectParent = _transform.Find("selectInfoBox/selectScroll/Grid").gameObject;

        _globalSelectPre = _transform.Find("selectInfoBox/selectScroll/Grid/selectPre").gameObject;
        // The card template is moved out of the search grid and hidden, so
        // NGUITools.DestroyChildren in receiveSelectProto cannot delete it along with old results,
        // and it never shows as a card itself.
        _globalSelectPre.transform.parent = _transform;
        _globalSelectPre.SetActive(false);

        _globalLeftPage = _transform.Find("selectInfoBox/leftPagebtn").GetComponent<UIButton>();
        _globalRightPage = _transform.Find("selectInfoBox/rightPagebtn").GetComponent<UIButton>();

        EventDelegate.Add(_careTogBtn.onClick, btnClickHandler);
        EventDelegate.Add(_fansTogBtn.onClick, btnClickHandler);
        EventDelegate.Add(_blackTogBtn.onClick, btnClickHandler);
        EventDelegate.Add(_togSelect.onChange, selectTogChange);

        EventDelegate.Add(_seekBtn.onClick, btnClickHandler);
        EventDelegate.Add(_globalSelectInput.onSubmit, sendGlobalSelectProto);
        EventDelegate.Add(_globalSelectBtn.onClick, sendGlobalSelectProto);
        EventDelegate.Add(_globalSelectCloseBtn.onClick, closeGlobalSelectInfoBox);

        EventDelegate.Add(_globalLeftPage.onClick, btnClickHandler);
        EventDelegate.Add(_globalRightPage.onClick, btnClickHandler);
        // Downloaded friend pages redraw the list through the first event; search results rebuild
        // the cards through the second.
        MvcEventDispatcher.instance.addEventListener("friend_download_ok", updateFriendEvent);

        MvcEventDispatcher.instance.addEventListener("find_friend_global", receiveSelectProto);

        _leftPageBtn = _transform.Find("bottom/page/leftBtn").GetComponent<UIButton>();
        _rightPageBtn = _transform.Find("bottom/page/rightBtn").GetComponent<UIButton>();
        _pageInfoLabel = _transform.Find("bottom/page/pageInfo").GetComponent<UILabel>();
        EventDelegate.Add(_leftPageBtn.onClick, btnClickHandler);
        EventDelegate.Add(_rightPageBtn.onClick, btnClickHandler);


    }

    /// <summary>
    /// One handler serves every button here; NGUI sets UIButton.current to the clicked button, and
    /// the branch is chosen by comparing it with each stored reference.
    /// </summary>
    void btnClickHandler()
    {
        if (UIButton.current == _careTogBtn)
        {
            // Clicking the tab that is already loaded does nothing; switching tabs always starts
            // from page 1.
            if (GameData.itn.mp.friendMan.curType == PlayerFriend.FriendType.ECare)
            {
                return;
            }
            requestData(PlayerFriend.FriendType.ECare, 1);
        }
        else if (UIButton.current == _fansTogBtn)
        {
            if (GameData.itn.mp.friendMan.curType == PlayerFriend.FriendType.EFans)
            {
                return;
            }
            requestData(PlayerFriend.FriendType.EFans, 1);
        }
        else if (UIButton.current == _blackTogBtn)
        {
            if (GameData.itn.mp.friendMan.curType == PlayerFriend.FriendType.EBlacklist)
            {
                return;
            }
            requestData(PlayerFriend.FriendType.EBlacklist, 1);
        }
        else if (UIButton.current == _seekBtn)
        {
            openGlobalSelectInfoBox();
        }
        else if (UIButton.current == _globalSelectCloseBtn)
        {
            closeGlobalSelectInfoBox();
        }
        else if (UIButton.current == _leftPageBtn)
        {
            // Page bounds: left stops at page 1 and right at curPageCount, so on page 3 of 3 the
            // right button sends nothing while left requests page 2.
            if (GameData.itn.mp.friendMan.curPage <= 1)
            {
                return;
            }
            requestData(GameData.itn.mp.friendMan.curType, GameData.itn.mp.friendMan.curPage - 1);
        }
        else if (UIButton.current == _rightPageBtn)
        {
            if (GameData.itn.mp.friendMan.curPage >= GameData.itn.mp.friendMan.curPageCount)
            {
                return;
            }
            requestData(GameData.itn.mp.friendMan.curType, GameData.itn.mp.friendMan.curPage + 1);
        }
        else if (UIButton.current == _globalRightPage)
        {
            // pageGlobalSelect takes 2 for one card forward and 1 for one card back.
            pageGlobalSelect(2);
        }
        else if (UIButton.current == _globalLeftPage)
        {
            pageGlobalSelect(1);
        }
    }

    /// <summary>
    /// An EventBase argument requests page 1 of whichever of the follow/fans tabs is on; an int of
    /// 2 opens straight onto the fans tab.
    /// </summary>
    public override void updateByModle( object initData) {

        base.updateByModle(initData);
        if (initData is EventBase)
        {
            // Both toggles are checked on their own, so each one that is on sends its page-1
            // request.
            if (_careTogBtn.GetComponent<UIToggle>().value)
            {
                requestData(PlayerFriend.FriendType.ECare, 1);
            }
            if (_fansTogBtn.GetComponent<UIToggle>().value)
            {
                requestData(PlayerFriend.FriendType.EFans, 1);
            }
        }
        if (initData is int)
        {
            int type = (int)initData;
            switch (type)
            { 
                case 2:
                      // Goes through btnClickHandler, so page 1 of the fans list is requested
                      // unless fans is already curType; the toggles are then set so the fans tab
                      // shows selected and the follow tab does not.
                      simulateOnClick(_fansTogBtn);
                    _fansTogBtn.GetComponent<UIToggle>().value = true;
                    _careTogBtn.GetComponent<UIToggle>().value = false;
                    break;
            }
        }

    }

    void updateFriendEvent(object obj)
    {
        updateLeft();
        updateFriend();

    }
    void updateFriend(List<PlayerFriend> useList = null)
    {
        // Every old row is destroyed first, so each call rebuilds the whole page rather than
        // patching it.
        TransformUtil.destroyAllChild(_friendGrid.transform);
        List<PlayerFriend> list = GameData.itn.mp.friendMan.friendList;
        List<PlayerFriend> frienddsList = null;
        if (_togSelect.value)
        {
            frienddsList = GameData.itn.mp.friendMan.findTogetherFans(list);
        }
        else
        {
            frienddsList = list;
        }

        // The label updates even when no rows follow: curPage 2 with curPageCount 5 reads "2/5".
        _pageInfoLabel.text = string.Format("{0}/{1}", GameData.itn.mp.friendMan.curPage, GameData.itn.mp.friendMan.curPageCount);
        if (frienddsList == null || frienddsList.Count <= 0)
        {
            return;
        }

        for (int i = 0,len=frienddsList.Count; i < len; i++)
        {
            GameObject go = NGUITools.AddChild(_friendGrid.gameObject, _friendPre);
            go.name = string.Empty + i;
            go.SetActive(true);
            FriendIcon1 icon = new FriendIcon1(go.transform);
            icon.updateByData(frienddsList[i], i);
            // Every row shares jiechuBlackLIst, which tells rows apart by the icon it receives.
            icon.jieChuOnclick = jiechuBlackLIst;

        }
        // The grid is laid out once after all rows exist, then the scroll view is returned to its
        // start.
        _friendGrid.Reposition();
        _friendScrollView.ResetPosition();
    }

    void jiechuBlackLIst(FriendIcon1 icon){
        // Sends message 708 with the row's friend id, then requests page 1 of the blacklist.
        NetManager.instance.sendProtoParams(708u, icon.data.id);
        requestData(PlayerFriend.FriendType.EBlacklist,1);
    }

    UILabel _pageInfoLabel;
    UIButton _leftPageBtn;
    UIButton _rightPageBtn;

    void updateLeft()
    {
        // Each count goes to two labels, the plain one and the one inside circleSpt, so both
        // always match.
        PlayerFriendMan man = GameData.itn.mp.friendMan;
        _careCountLabel.text = man.careCount + string.Empty;
        _careCountLabel_1.text = man.careCount + string.Empty;
        _fansCountLabel.text = man.fansCount + string.Empty;
        _fansCountLabel_1.text = man.fansCount + string.Empty;
        _blackCountLabel.text = man.blackListCount + string.Empty;
        _blackCountLabel_1.text = man.blackListCount + string.Empty;
    }


    void selectTogChange()
    {//勾选一起玩过的
        // Redraws from the list PlayerFriendMan already holds; no new request is sent when the
        // filter changes.
        updateFriend();
    }
    /// <summary>
    /// Comparison for List.Sort: a higher rankID sorts first (l 5, r 8 gives 3, so r comes first);
    /// equal ranks fall back to the lower curState value first.
    /// </summary>
    int sortByRank(PlayerFriend l, PlayerFriend r)//按 在线状态和排名降序
    {
        int i = r.rankID - l.rankID;
        if (i!=0)
        {
            return i;
        }
        return (int)l.curState - (int)r.curState;
    }

    void simulateOnClick(UIButton btn)
    {
        // UIButton.current is set around the call so btnClickHandler's identity checks match this
        // button, then cleared; the toggle is forced on afterwards since no real click changed it.
        UIButton.current = btn;
        EventDelegate.Execute(btn.onClick);
        UIButton.current = null;
        btn.GetComponent<UIToggle>().value = true;
    }

    #region

    void closeGlobalSelectInfoBox()
    {
        _globalSelectObj.SetActive(false);
    }
    public void CloseView()
    {
        closeWin();
    }

    void openGlobalSelectInfoBox()
    {
        _globalSelectObj.SetActive(true);
        _globalSelectBtn.gameObject.SetActive(true);
    }

    void sendGlobalSelectProto()
    {
        // Fires from both submitting the input and the search button, sending the input's current
        // text, empty or not.
        NetManager.instance.sendProto(692u, new Proto_MSG_FRIEND_FIND_FRIEND(_globalSelectInput.value), true);
    }

    public void receiveSelectProto(EventBase info)
    {
        // The event must carry an EventSimpleParam whose objParams is a find result; its count
        // array holds one entry per player found.
        Proto_MSG_FRIEND_FIND_RESULT_count[] datas = ((info as EventSimpleParam).objParams as Proto_MSG_FRIEND_FIND_RESULT).count;
        _globalSelectSV.gameObject.SetActive(true);
        NGUITools.DestroyChildren(_globalSelectParent.transform);
        // A new result set restarts paging: the count becomes the number of cards, the index
        // returns to card 1, and the tween is stopped and the grid snapped to the origin so the
        // first card is in view.
        _selectFriendCount = datas.Length;
        _curSelectFrientdIdx = 1;
        _globalSelectParent.GetComponent<TweenPosition>().enabled = false;
        _globalSelectParent.transform.localPosition = Vector3.zero;
        for (int i = 0; i < datas.Length; i++)
        {
            GameObject go = NGUITools.AddChild(_globalSelectParent,_globalSelectPre);
            SelectFriendIcon icon = new SelectFriendIcon(go.transform);
            icon.update(datas[i]);
            icon.onclick = (careSelectFriend);
            go.SetActive(true);
        }

        _globalSelectParent.GetComponent<UIGrid>().repositionNow = true;

    }

    private int _selectFriendCount;
    private int _curSelectFrientdIdx;


    void careSelectFriend(SelectFriendIcon icon)
    {
        // The card switches to the followed look at once, then the follow message with its id is
        // sent and page 1 of the current tab is requested again.
        icon.setCareBtn(true);
        NetManager.instance.sendProto(683u, new Proto_MSG_FRIEND_FOLLOW((uint)icon.id), true);
        requestData(GameData.itn.mp.friendMan.curType, 1);

    }

    /// <summary>
    /// Moves _curSelectFrientdIdx one step, kept between 1 and _selectFriendCount, then tweens the
    /// grid from where it is to that card's offset; with no results the index stays 1.
    /// </summary>
    void pageGlobalSelect(int type)
    {
        TweenPosition tween = _globalSelectParent.GetComponent<TweenPosition>();
        if (type == 2)
        {
            if (_curSelectFrientdIdx < _selectFriendCount)
            {
                _curSelectFrientdIdx++;
            }
        }
        if (type == 1)
        {
            if (_curSelectFrientdIdx > 1)
            {
                _curSelectFrientdIdx--;
            }
        }

        tween.from = _globalSelectParent.transform.localPosition;
        // Cards sit 400 units apart, so card 1 is at x 0 and card 3 at x -800.
        tween.to = new Vector3((-400) * (_curSelectFrientdIdx - 1), 0, 0);

        tween.resetToPlay();
    }

    /// <summary>
    /// One search-result card: update fills it from a find result, and its follow button passes the
    /// card to onclick.
    /// </summary>
    public class SelectFriendIcon{
        public int id;
        public bool isCare;
        public delegate void careBtnOnclick(SelectFriendIcon icon);
        Transform _transfrom;
        UILabel _nameLabel;
        UILabel _idLabel;
        UIButton _careBtn;
        UISprite _IconSprit;
        public careBtnOnclick onclick;
        UISprite _sexIcon;
        UILabel _careLabel;
        UILabel _haveCareLabel;

        UILabel _userLv;
        Transform _technicalRank;

        public SelectFriendIcon(Transform tr) {
            _transfrom = tr;
            _nameLabel = _transfrom.Find("NameLable").GetComponent<UILabel>();
            _idLabel = _transfrom.Find("idLabel").GetComponent<UILabel>();
            _careBtn = _transfrom.Find("careBtn").GetComponent<UIButton>();
            _IconSprit = _transfrom.Find("heroIcon").GetComponent<UISprite>();
            _sexIcon = _transfrom.Find("NameLable/sexIcon").GetComponent<UISprite>();
            _careLabel = _transfrom.Find("careBtn/care").GetComponent<UILabel>();
            _haveCareLabel = _transfrom.Find("careBtn/haveCare").GetComponent<UILabel>();
            _userLv = _transfrom.Find("lv/lv").GetComponent<UILabel>();
            _technicalRank = _transfrom.Find("technicalRank");
            EventDelegate.Add(_careBtn.onClick, careHandle);
        }

        void careHandle()
        {
            if (onclick != null)
            {
                onclick(this);
            }
        }

        public void update(Proto_MSG_FRIEND_FIND_RESULT_count data)
        {
            if (data == null) {
                return;
            }
            this.id = (int)data.uid;
            // Only an is_follow of exactly 1 counts as already followed.
            this.isCare = (data.is_follow == 1) ? true : false;
            string name = UIUtil.calUserName(data.name);
            _nameLabel.text = name;
            _idLabel.text = "ID:" + data.uid;

            IconMananger.instance.updateRoleSex(_sexIcon, data.sex);
            setCareBtn(this.isCare);
            IconMananger.instance.updateRoleIcon(_IconSprit, data.face + string.Empty, (int)data.picture_id);
            IconMananger.instance.updateRoleLv(_userLv, (int)data.score);
            // dan is looked up through getTechnicalRankConfigByStar, and that config's id is what
            // the technical rank widget receives.
            int techId = GameData.itn.cfg.getTechnicalRankConfigByStar((int)data.dan).id;
            IconMananger.instance.updateTechnicalRank(_technicalRank, techId);
        }

        /// <summary>
        /// Followed cards show the haveCare label and disable both the button and its sprite, so it
        /// cannot be pressed again; not followed reverses all four.
        /// </summary>
        public void setCareBtn(bool isCare)
		{
			_careLabel.gameObject.SetActive(!isCare);
			_haveCareLabel.gameObject.SetActive(isCare);
			
			_careBtn.enabled = !isCare;
			_careBtn.GetComponent<UISprite>().enabled = !isCare;
		}
	}

#endregion

    /// <summary>
    /// Fills a rank widget from the military rank config with the given id: the icon sprite is
    /// "rank_" plus iconID, the label is the rank name, and the stars show how many that rank has.
    /// </summary>
    public static void initMilitaryRank(Transform tran,int militartyID) {
        Transform[] stars = TransformUtil.getChildsByPreName(tran.Find("star"), "star");
        int id = militartyID;
        MilitaryRankConfig mrc = GameData.itn.cfg.getMilitaryRankConfigById(id);

        tran.Find("rankIcon").GetComponent<UISprite>().spriteName = "rank_" + mrc.iconID;
        tran.Find("rankName").GetComponent<UILabel>().text = mrc.rank;

        int maxStar = mrc.star;

        // Every star object is shown, and only the first mrc.star light their bg: with star 3 and
        // five stars, stars 0 to 2 have bg on and 3 and 4 have it off.
        for (int i = 0; i < stars.Length; i++)
        {

            stars[i].gameObject.SetActive(true);
            if (i < maxStar)
            {
                stars[i].transform.Find("bg").gameObject.SetActive(true);
            }
            else
            {
                stars[i].transform.Find("bg").gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Same drawing as initMilitaryRank, but the config is chosen by score instead of by id.
    /// </summary>
    public static void initMilitaryRankByScore(Transform tran, int score)
    {
        Transform[] stars = TransformUtil.getChildsByPreName(tran.Find("star"), "star");

        MilitaryRankConfig mrc = GameData.itn.cfg.getMilitaryRankConfigByScore(score);

        tran.Find("rankIcon").GetComponent<UISprite>().spriteName = "rank_" + mrc.iconID;
        tran.Find("rankName").GetComponent<UILabel>().text = mrc.rank;
        string name = mrc.rank;

        int maxStar = mrc.star;
        int iconID = mrc.iconID;

        for (int i = 0; i < stars.Length; i++)
        {
            stars[i].gameObject.SetActive(true);
            if (i < maxStar)
            {
                stars[i].transform.Find("bg").gameObject.SetActive(true);
            }
            else
            {
                stars[i].transform.Find("bg").gameObject.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        // Each time it runs, the window goes back to page 1 of the follow list.
        requestData(PlayerFriend.FriendType.ECare, 1);
    }
    public void requestData(PlayerFriend.FriendType type , int page)
    {
        // Rows here are redrawn only in updateFriend, reached from updateFriendEvent on
        // "friend_download_ok" or from the filter toggle.
        PlayerFriendMan.requestData(type,page);
        
    }

}
