/*
 * Builds the end-of-battle result board: a scrollable list of players ordered by score, a place
 * banner for the local player when in the top three, and a rank-up panel. updateByModle reads the
 * stored battle statistics, sorts them with resultSort, clones the hidden rankPre row for each
 * player into a WarFareRoleResultIco, and records the local player's place and any military rank
 * rise. In 5v5 and free battle modes the row object names are then rewritten before the grid is
 * repositioned. Follow buttons send a follow request, and careFriendOk marks the matching row when
 * the server confirms it.
 */
using System;
using System.Collections.Generic;
using XLua;
using UnityEngine;
using AutoProtoClass;

[Hotfix(HotfixFlag.Stateless)]
public class WarfareResultUI : WindowBase
{
    private GameObject _mainPanel;
    private UIScrollView _view;
    private UIGrid _grid;
    private GameObject _rankPre;
    private UIButton _goBtn;
    private GameObject _myRankObj;
    private Dictionary<int, WarFareRoleResultIco> _icons;
    private TweenScale _upLV;
    private UIButton _upLVBtn;
    private UIButton _rankBtn;
    private bool _haveUpLV;
    private TweenScale[] rankObjs;

    /// <summary>
    /// One player's entry in _tankInfo; any rank above 3 stores the fixed tank id 29 in place of
    /// the one given, e.g. rank 4 with tank 12 stores 29.
    /// </summary>
    [Hotfix(HotfixFlag.Stateless)]
    public class resultData
    {
        public int uId;
        public int tankeId;
        public int rank;
        public string name;
        public int dollSkinId;

        public resultData(int uId, int tankeId, int rank,string name,int dollSkinId)
        {
            this.uId = uId;
            if (rank>3)
            {
                this.tankeId = 29;
            }
            else
            {
                this.tankeId = tankeId;
            }
            this.rank = rank;
            this.name = name;
            this.dollSkinId = dollSkinId;
        }
        
    }
    private Dictionary<int, resultData> _tankInfo = new Dictionary<int, resultData>();

    private int _rank;
    private Transform tankeFlagTransform;

    public override void initComponent()
    {
        base.initComponent();

        _mainPanel = _transform.Find("mainPanel").gameObject;
        _view = _transform.Find("mainPanel/view").GetComponent<UIScrollView>();
        _grid = _transform.Find("mainPanel/view/grid").GetComponent<UIGrid>();
        _rankPre = _transform.Find("mainPanel/view/grid/rankPre").gameObject;
        _goBtn = _transform.Find("mainPanel/goBtn").GetComponent<UIButton>();
        EventDelegate.Add(_goBtn.onClick,btnClickHandler);

        // The row template is moved out of the grid and hidden, so clear's destruction of grid
        // children spares it and it is not laid out as a row.
        _rankPre.transform.parent = _transform;
        _rankPre.gameObject.SetActive(false);


        _myRankObj = _transform.Find("mainPanel/myRank").gameObject;


        _upLV = _transform.Find("panelUpLV/parent").GetComponent<TweenScale>();
        rankObjs = new TweenScale[3];
        // showRank indexes the banners found here by place minus one, so places 1 to 3 need at
        // least three of them.
        rankObjs = _transform.Find("panelRank").getChildComponentByPreName<TweenScale>("parent");
        for (int i = 0; i < rankObjs.Length; i++)
        {
            rankObjs[i].gameObject.SetActive(false);
            // Clicking any banner's shield hides all banners.
            EventDelegate.Add(rankObjs[i].transform.Find("shield").GetComponent<UIButton>().onClick, hideRank);
        }
        _upLV.gameObject.SetActive(false);
        _upLVBtn = _transform.Find("panelUpLV/parent/shield").GetComponent<UIButton>();
        EventDelegate.Add(_upLVBtn.onClick, hideShowUpLV);

    }

    public override void updateByModle(object initData)
    {
        // This listener is removed in reMapHandler, before the window closes.
        MvcEventDispatcher.instance.addEventListener(type: "care_friend_ok", handler: careFriendOk);
        
        base.updateByModle(initData);

        clear();
        _haveUpLV = false;
        int sheildLv = 0;
        Proto_MSG_BATTLE_STATIC rankdata = TeamDungeonProtoHandler.resultStatic;

        MyLog.LogWarning("rankdata:"+ rankdata);
        _tankInfo = new Dictionary<int, resultData>();
        _icons = new Dictionary<int, WarFareRoleResultIco>();

        _myRankObj.SetActive(false);

        if (rankdata != null)
        {
            // The statistics are copied into a new list, so sorting leaves rankdata.count in its
            // received order.
            List<Proto_MSG_BATTLE_STATIC_count> counts = new List<Proto_MSG_BATTLE_STATIC_count>(rankdata.count);

            counts.Sort(resultSort);



            for (int i = 0; i < counts.Count; i++)
            {
                MyLog.LogWarning(counts[i] + "");
            }

            _icons = new Dictionary<int, WarFareRoleResultIco>();
            for (int i = 0; i < counts.Count; i++)
            {
              
                Proto_MSG_BATTLE_STATIC_count data = counts[i];
                GameObject box = NGUITools.AddChild(_grid.gameObject, _rankPre);
                WarFareRoleResultIco ico = new WarFareRoleResultIco(box.transform);
                ico.updateByData(data, (i + 1));
                ico.iconClick += careFriendOnclick;
                box.SetActive(true);

                TeamDungeonPlayerInfo p_i = TeamDungeonController.instance.getPlayerInfoByUid((int)data.id);
                // The first three places, and the local player's place wherever it falls, are
                // recorded in _tankInfo keyed by place, e.g. a local player in fifth place adds
                // key 5.
                if (i < 3)
                {
                    _tankInfo[i + 1] = new resultData((int)data.id, (int) data.tank_id, (i + 1), p_i != null ? p_i.uName : "", p_i != null ? p_i.dollSkinId : 0);
                }

                if (GameData.itn.isMeUid((int)data.id))
                {
                    _tankInfo[i + 1] = new resultData((int)data.id, (int)data.tank_id, (i + 1),  p_i != null ? p_i.uName : "", p_i != null ? p_i.dollSkinId : 0);
                }

                bool careState = false;

                if (careState)
                {
                    ico.transf.Find("pCareBtn").GetComponent<BoxCollider>().enabled = false;

                    ico.transf.Find("pCareBtn").GetComponent<UISprite>().enabled = false;

                    ico.transf.Find("pCareBtn/pCareLabel").gameObject.SetActive(false);

                    ico.transf.Find("pCareBtn/haveCareLabel").gameObject.SetActive(true);
                }
                else
                {
                    ico.transf.Find("pCareBtn/pCareLabel").gameObject.SetActive(true);

                    ico.transf.Find("pCareBtn/haveCareLabel").gameObject.SetActive(false);
                }
              

                // Rows are keyed by player id; Dictionary.Add throws if the same id appears twice
                // in the statistics, and careFriendOk looks rows up by this key.
                _icons.Add((int)data.id, ico);
                if (GameData.itn.isMeUid((int)data.id))
                {
                    _rank = (i + 1);
                    // The rank config is looked up for the stored score plus this battle's score,
                    // e.g. 900 stored plus 150 earned checks the rank for 1050; the level and
                    // score are written back and _haveUpLV set only when that rank's id is above
                    // the current rankLV.
                    MilitaryRankConfig cnf =
                        GameData.itn.cfg.getMilitaryRankConfigByScore((int)data.score + GameData.itn.mp.role.score);
                 
                    //这里升级会给多经验 但不提示
                    if (GameData.itn.mp.role.rankLV < cnf.id)
                    {
                        GameData.itn.mp.role.rankLV = cnf.id;
                        GameData.itn.mp.role.score = (int)data.score + GameData.itn.mp.role.score;
                        _haveUpLV = true;
                    }

                    // sheildLv keeps the local player's place only for places 1 to 3; otherwise it
                    // stays 0 and no banner is shown.
                    if (i <= 2)
                    {
                        sheildLv = (i + 1);
                    }

                }
            }
        }
        //解析是不是重复的 如果重复 倒叙给用户添加别的id 以免用户点击不到
        List<int> allData = new List<int>();

        // In 5v5 mode each row is renamed to its dictionary position followed by 999999 minus its
        // score as six digits, e.g. position 0 with score 1200 gives 0998799, and its shown place
        // is replaced by position plus one.
        if (DungeonSceneMan.instance.isTeam5V5Type)
        {
            foreach (KeyValuePair<int, WarFareRoleResultIco> onePair in _icons)
            {
                int idex = 0;
                // allData only grows by one distinct value per pass, so idex is 0, 1, 2 and so on
                // in dictionary order; the place shown is idex + 1.
                while (allData.Contains(idex))
                {
                    idex++;
                }
                allData.Add(idex);
                WarFareRoleResultIco temp = onePair.Value;

                int fixScore = 999999 - temp.score;
                temp.transf.name = "" + idex  + fixScore.ToString("D6");
                temp.setRanking(idex + 1);
            }
        }
        else if (DungeonSceneMan.instance.isBattleFreeType)
        {
            foreach (KeyValuePair<int, WarFareRoleResultIco> onePair in _icons)
            {
          
                WarFareRoleResultIco temp = onePair.Value;
                
                // In free battle mode the name is the sorted place padded to two digits, e.g.
                // place 3 gives 03, so text order matches place order up to 99.
                temp.transf.name = temp.rank.ToString("D2");

            }
        }
         
        _grid.Reposition();
        _view.ResetPosition();

        if (sheildLv > 0 && sheildLv < 4)
        {
            showRank(sheildLv);
        }

    }
    void loadTankeFlag(int index)
    {
        // The place is capped at 4 in the resource name, so places 1 to 3 load their own flag and
        // every later place loads the fourth; the loaded asset arrives in the two-argument
        // overload.
        ResManager.instance.load("FBX_TANK8_FLAG_0" + (index > 3 ? 4 : index), loadTankeFlag);

    }

    void loadTankeFlag(object res, object info)
    {
        GameObject tankeObj = res as GameObject;
        // The field is cleared first, so a failed load leaves no flag from an earlier call.
        tankeFlagTransform = null;
        if (tankeObj == null)
        {
            return;
        }
        tankeFlagTransform = GameObject.Instantiate(tankeObj).transform;
    }
    private void showUpLV()
    {
        _upLV.gameObject.SetActive(true);
        _upLV.PlayForward();
        // The rank-up panel reads the score and rankLV that updateByModle already wrote back.
        NewFriendUI.initMilitaryRankByScore(_upLV.transform.Find("info"), GameData.itn.mp.role.score);
        _upLV.transform.Find("info").Find("rankName").GetComponent<UILabel>().text = getName(GameData.itn.mp.role.rankLV);
    }

    void hideShowUpLV()
    {
        _upLV.ResetToBeginning();
        _upLV.gameObject.SetActive(false);
    }

    private void showRank(int paiming)
    {
        // paiming must be a place from 1 to the banner count; the matching banner restarts its
        // scale tween and every other banner is hidden.
        TweenScale temp =  rankObjs[paiming - 1];
        temp.gameObject.SetActive(true);
        temp.ResetToBeginning();
        temp.PlayForward();
        for (int i = 0; i < rankObjs.Length; i++)
        {
            if (paiming == (i + 1))
            {
                rankObjs[i].gameObject.SetActive(true);
            }
            else
            {
                rankObjs[i].gameObject.SetActive(false);
            }
        }
    }

    void hideRank()
    {
        for (int i = 0; i < rankObjs.Length; i++)
        {
            rankObjs[i].gameObject.SetActive(false);
        }
    }

    private string getName(int rankID)
    {

        MilitaryRankConfig m = GameData.itn.cfg.getMilitaryRankConfigById(rankID);
        return m.rank;
    }

    /// <summary>
    /// Orders players by descending score taken from TeamDungeonController, not from the battle
    /// statistics; a player with no info counts as 0. For d1 at 50 and d2 at 80 it returns 30,
    /// placing d2 first.
    /// </summary>
    private int resultSort(Proto_MSG_BATTLE_STATIC_count d1, Proto_MSG_BATTLE_STATIC_count d2)
    {

        TeamDungeonPlayerInfo playInfo2 = TeamDungeonController.instance.getPlayerInfoByUid((int)d2.id);
        TeamDungeonPlayerInfo playInfo1 = TeamDungeonController.instance.getPlayerInfoByUid((int)d1.id);

        int s2 = 0;
        if (playInfo2 != null)
        {
            s2 = playInfo2.score;
        }
        int s1 = 0;
        if (playInfo1 != null)
        {
            s1 = playInfo1.score;
        }

        return s2 - s1;
    }

    

    void clear()
    {
        _grid.transform.destroyAllChild();
    }

    void btnClickHandler()
    {
        // Acts only when the click came from the go button.
        if (UIButton.current == _goBtn)
        {
            reMapHandler();
        }
    }

    void reMapHandler()
    {
        // The listener is removed before the window closes, then the fight-end return runs.
        MvcEventDispatcher.instance.removeEventListener(type: "care_friend_ok", handler: careFriendOk);
        closeWin();
        FightUtil.fightEndBackToNormal();
    }

    private void careFriendOnclick(WarFareRoleResultIco icon)
    {
        // Only clicks whose current button is named pCareBtn send the follow request, addressed by
        // the row's player id.
        if (UIButton.current.name == "pCareBtn")
        {
            NetManager.instance.sendProto(683u, new Proto_MSG_FRIEND_FOLLOW((uint)icon.rid), true);
        }
    }

    void careFriendOk(EventBase e)
    {
        Proto_MSG_FRIEND_FOLLOW_OK msg = ((EventSimpleParam)e).objParams as Proto_MSG_FRIEND_FOLLOW_OK;
        // msg.uid must be a player listed on this board, since the row is read straight from
        // _icons.
        WarFareRoleResultIco item = _icons[(int) msg.uid];

 
        ToolTipManager.instance.showNormalMes(
            GameData.itn.cfg.getLanguageTip(305));

       
            // The confirmed row's follow button loses its collider and sprite and swaps pCareLabel
            // for haveCareLabel, so it cannot be pressed again.
            item.transf.Find("pCareBtn").GetComponent<BoxCollider>().enabled = false;

            item.transf.Find("pCareBtn").GetComponent<UISprite>().enabled = false;

            item.transf.Find("pCareBtn/pCareLabel").gameObject.SetActive(false);

            item.transf.Find("pCareBtn/haveCareLabel").gameObject.SetActive(true);
        
    }
}

/// <summary>
/// Wraps one result row: it caches the row's labels and sprites, keeps the player id, place and
/// score that the board reads back, and forwards a follow-button click through iconClick.
/// </summary>
public class WarFareRoleResultIco
{
    public delegate void Click(WarFareRoleResultIco icon);

    public Click iconClick;

    public Transform transf;
    private UILabel _dead;
    private UILabel _rank;
    private UILabel _name;
    private UILabel _score;
    private UILabel _kill;
    private UISprite _rankIcon;
    private UISprite _sexIcon;
    private UISprite _boxSprite;

    public int rid;

    private UIButton _careBtn;
    public int score;
    public int rank;
    public WarFareRoleResultIco(Transform tf)
    {
        transf = tf;
        _dead = tf.Find("pDead").GetComponent<UILabel>();
        _rank = tf.Find("pRank").GetComponent<UILabel>();
        _name = tf.Find("pName").GetComponent<UILabel>();
        _score = tf.Find("pScore").GetComponent<UILabel>();
        _kill = tf.Find("pKill").GetComponent<UILabel>();
        _careBtn = tf.Find("pCareBtn").GetComponent<UIButton>();
        _rankIcon = tf.Find("pRankIcon").GetComponent<UISprite>();
        _sexIcon = tf.Find("sexIcon").GetComponent<UISprite>();
        _boxSprite = tf.Find("box").GetComponent<UISprite>();
        if (_careBtn != null)
            EventDelegate.Add(_careBtn.onClick, careOnclickHandle);

    }

    /// <summary>
    /// i is the one-based place; places 1 to 3 show a place sprite and the box, while later places
    /// show the number label instead.
    /// </summary>
    public void updateByData(Proto_MSG_BATTLE_STATIC_count data,int i)
    {
        var p_i = TeamDungeonController.instance.getPlayerInfoByUid((int)data.id);
        int sex = 0;
        if (p_i != null)
        {
            sex = p_i.sex;
        }

        IconMananger.instance.updateRoleSex(_sexIcon, sex);

        // p_i may be null, so the name and score fall back to empty and 0.
        _name.text = p_i != null ? p_i.uName : "";

        _dead.text = data.die + "";

        //排名更换排行了
        _rank.text = i +"";
        rank = i;
        _score.text = (p_i != null ? p_i.score : 0) + "";
        score = p_i != null ? p_i.score : 0;

        _kill.text = data.kill + "";

        _rank.enabled = false;
        _rankIcon.enabled = true;
        
        _boxSprite.gameObject.SetActive(i <= 3);

        switch (i)
        {
            case 1: _rankIcon.spriteName = "pic_paiming1"; break;
            case 2: _rankIcon.spriteName = "pic_paiming2"; break;
            case 3: _rankIcon.spriteName = "pic_paiming3"; break;
            default: _rank.enabled = true; _rankIcon.enabled = false; break;
        }
        rid = (int)data.id;
        // The local player's row hides its follow button and shows the changeColor highlight.
        if (GameData.itn.isMeUid((rid)))
        {
            _careBtn.gameObject.SetActive(false);
            transf.Find("changeColor").gameObject.SetActive(true);
        }
    }
    
    /// <summary>
    /// Changes only the place label and sprite; the box set by updateByData and the rank field keep
    /// their earlier values.
    /// </summary>
    public void setRanking(int i)
    {
        //排名更换排行了
        _rank.text = i + "";

        _rank.enabled = false;
        _rankIcon.enabled = true;

        switch (i)
        {
            case 1: _rankIcon.spriteName = "pic_paiming1"; break;
            case 2: _rankIcon.spriteName = "pic_paiming2"; break;
            case 3: _rankIcon.spriteName = "pic_paiming3"; break;
            default: _rank.enabled = true; _rankIcon.enabled = false; break;
        }
    }

    void careOnclickHandle()
    {
        if (iconClick != null)
        {
            iconClick(this);
        }
    }

    public void setBtnVisible(bool visible)
    {
        if (_careBtn != null)
        {
            _careBtn.gameObject.SetActive(visible);
        }
    }
}
