/*
 * Builds and shows the end-of-match scoreboard for a team battle. Each refresh clears the old rows
 * and timer, then reads the shared battle statistics on TeamDungeonProtoHandler into one
 * HighLadderData row per player. It splits the rows into winners and everyone else, and hands both
 * lists to MainPanel, which shows one HighLadderItem per row. Rows are only built when the scene
 * is the 5v5 team type. Closing clears the same state, returns the fight state to normal and,
 * outside watch mode, opens the team invite view.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

//N模式结算
public class HighLadderResultUI : WindowBase
{
    /// <summary>
    /// Row of the player that isMeWatchOID matches, filled during initPassData; clear() does not
    /// reset it, so it holds whatever row matched last.
    /// </summary>
    private HighLadderData _meHighLadderData;
    private MainPanel _mainPanel;
    private UIButton _closeBtn;
    /// <summary>
    /// Winners hold rows with isWin == 2; losers hold every other built row, so on a draw all rows
    /// land in _loserDatas.
    /// </summary>
    private List<HighLadderData> _winDatas = new List<HighLadderData>();
    private List<HighLadderData> _loserDatas = new List<HighLadderData>();

    public HighLadderResultUI()
    { }


    /// <summary>
    /// Builds the panel over the "mainPanel" child and routes the close button to closeWin.
    /// </summary>
    public override void initComponent()
    {
        base.initComponent();
        _mainPanel = new MainPanel();
        _mainPanel.initTransform(transform.Find("mainPanel"));
        _closeBtn = _transform.Find("mainPanel/RightTop/goBtn").GetComponent<UIButton>();
        EventDelegate.Add(_closeBtn.onClick, closeWin);
    }

    /// <summary>
    /// window刷新
    /// </summary>
    /// <param name="initData"></param>
    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        // clear() must run before initPassData, because initPassData appends to the row lists and
        // the panel reuses its item lists.
        clear();
        initPassData();
        // With no own row the result is 0, which hides both the win and the lose banner in
        // updateMainPanelData.
        _mainPanel.updateMainPanelData(_winDatas, _loserDatas, _meHighLadderData == null ? 0 : _meHighLadderData.isWin);
        //timer自动关闭
        TimerUtil.instance.registRepeatFunc(closeWin, 20f, 1);
    }

    /// <summary>
    /// Works in two passes: the first builds each row and the per-side damage totals, and the
    /// second fills the values that need every row (isLeft and the team totals), since the totals
    /// are only complete after the first loop.
    /// </summary>
    private void initPassData(object passData = null)
    {
        var resultStatic = TeamDungeonProtoHandler.resultStatic;
        if (resultStatic == null)
        {
            MyLog.LogError("highLadder result data is null");
            return;
        }
        List<Proto_MSG_BATTLE_STATIC_count> countList = new List<Proto_MSG_BATTLE_STATIC_count>(resultStatic.count);

        // With no entries it logs and returns, so the panel is shown with empty lists.
        if (countList == null || countList.Count == 0)
        {
            MyLog.LogError("highLadder result 没有数据");
            return;
        }
        // Other scene types skip row building, so both lists stay empty.
        if (DungeonSceneMan.instance.isTeam5V5Type)
        {
            // A winner id of 1 or 2 names a team; any other value is treated as a draw.
            int winTeamid = TeamDungeonProtoHandler.resultData.winner_team_id;

            _winDatas.Clear();
            _loserDatas.Clear();

            //总伤害和
            int winExportDmgSum = 0;
            int winGetDmgSum = 0;
            int loserExportDmgSum = 0;
            int loserGetDmgSum = 0;
            // Holds every row, including ones whose player lookup fails; those keep default fields
            // (isWin 0, team_id 0, zero stats), never enter either list, but still get second-pass
            // values.
            List<HighLadderData> tempList = new List<HighLadderData>();

            for (int i = 0; i < countList.Count; i++)
            {

                Proto_MSG_BATTLE_STATIC_count static_count = countList[i];
                HighLadderData data = new HighLadderData();
                // Added before the player lookup, so rows skipped by continue stay in tempList.
                tempList.Add(data);
                TeamDungeonPlayerInfo playerData = TeamDungeonController.instance.getPlayerInfoByUid((int)static_count.id);
                if (playerData == null)
                {
                    MyLog.LogWarning(" warfarePlayerdata get failed");
                    continue;
                }
                // Example: winner 2 and a player on team 2 gives isWin 2; a player on team 1 gives
                // isWin 1.
                if (winTeamid == 1 || winTeamid == 2)
                {
                    //判断是否是胜利方
                    data.isWin = winTeamid == playerData.teamid ? 2 : 1;
                }
                else//平局
                {
                    data.isWin = 0;
                }

                int oid = TeamDungeonController.instance.getOidByUid((int)static_count.id);

                data.name = playerData.uName;
                data.sex = playerData.sex;
                data.score = (int)static_count.score;
                data.oid = TeamDungeonController.instance.getOidByUid((int)static_count.id);
                data.haveCare = false;
                data.exportDmg = (int)static_count.dmg;
                data.getDmg = (int)static_count.inherit;
                data.tankID = static_count.tank_id;
                data.team_id = static_count.team_id;
                // The MVP is the row whose stat id equals best_player.
                data.isMvp = static_count.id == TeamDungeonProtoHandler.resultData.best_player;
                
                data.killTower = static_count.kill_tower;
                data.assistToewr = static_count.assist_tower;
                data.kill = static_count.kill;
                data.dead = static_count.die;
                data.assistKill = static_count.assist;

                // The sums feed the damage bars; on a draw every row adds to the loser sums.
                if (data.isWin == 2)
                {
                    winExportDmgSum += data.exportDmg;
                    winGetDmgSum += data.getDmg;
                    _winDatas.Add(data);
                }
                else
                {
                    loserExportDmgSum += data.exportDmg;
                    loserGetDmgSum += data.getDmg;
                    _loserDatas.Add(data);
                }

                // If several rows match, the last one becomes the own row.
                if (TeamDungeonController.instance.isMeWatchOID(oid))
                {
                    _meHighLadderData = data;
                }
            }
            // meTeamid is looked up again for each row, but it depends only on the finished rows,
            // so every row gets the same value.
            for (int i = 0; i < tempList.Count; i++)
            {
                int meTeamid = -1;

                // If no row matches watchPlayerOID, meTeamid stays -1 and no row is marked left.
                if (TeamDungeonController.instance.isWatchMode)//如果是观战模式
                {
                    // In watch mode the team of the watched player's row picks the left side.
                    for (int j = 0; j < tempList.Count; j++)
                    {
                        if (tempList[j].oid == TeamDungeonController.instance.watchPlayerOID)
                        {
                            meTeamid = tempList[j].team_id;
                            break;
                        }
                    }
                }
                else
                {
                    meTeamid = _meHighLadderData.team_id;
                }

                // isLeft picks the name colour and the own-side line sprite in HighLadderItem.
                // Example: own team 1 puts every team-1 row on the left.
                tempList[i].isLeft = tempList[i].team_id == meTeamid;
                // These totals are the denominators of the row bars: a winner with exportDmg 300
                // on a side totalling 1200 gets a bar value of 0.25.
                tempList[i].teamExportDmgSum = tempList[i].isWin == 2 ? winExportDmgSum : loserExportDmgSum;
                tempList[i].teamGetDmgSum = tempList[i].isWin == 2 ? winGetDmgSum : loserGetDmgSum;
            }
        }
    }

    /// <summary>
    /// Empties the panel and both lists and cancels the pending auto-close, so a refresh or a close
    /// does not leave an earlier closeWin timer armed.
    /// </summary>
    private void clear()
    {
        _mainPanel.clear();
        _winDatas.Clear();
        _loserDatas.Clear();
        TimerUtil.instance.unregistRepeatFunc(closeWin);
    }

    /// <summary>
    /// Runs the base close, then clears rows and timer, then restores fight state; the invite view
    /// opens only for players, not spectators.
    /// </summary>
    public override void close()
    {
        base.close();
        clear();
        FightUtil.fightEndBackToNormal();
        if (!TeamDungeonController.instance.isWatchMode) {
            GameData.itn.mp.teamGaemData.inviteViewUI();
        }
    }

    /// <summary>
    /// Two grids share one template: winner rows go under meView/grid and the other rows under
    /// otherView/grid, and one highlight sprite marks the own row.
    /// </summary>
    public class MainPanel : UIItemBase
    {

        private List<HighLadderItem> _winItems = new List<HighLadderItem>();
        private List<HighLadderItem> _loserItems = new List<HighLadderItem>();

        private HighLadderItem _myItem;
        private Transform _parent;
        private GameObject _itemPre;
        private GameObject _meParent;
        private GameObject _otherParent;
        private GameObject _winBg;
        private GameObject _loserBg;
        private GameObject _highLightSprite;

        public MainPanel()
        { }


        protected override void initUI()
        {
            base.initUI();
            _itemPre = transform.Find("meView/grid/item").gameObject;
            // The template is moved out of the grid and hidden, so clear()'s DestroyChildren on
            // the grid does not destroy it and the grid does not lay it out as a row.
            _itemPre.transform.parent = transform;
            _itemPre.SetActive(false);
            _highLightSprite = transform.Find("meView/highLight").gameObject;
            _meParent = transform.Find("meView/grid").gameObject;
            _otherParent = transform.Find("otherView/grid").gameObject;
            _winBg = transform.Find("Top/win").gameObject;
            _loserBg = transform.Find("Top/loser").gameObject;

            // Stays hidden until updateMainPanelData.
            SetActive(false);
        }

        /// <summary>
        /// result picks the banner: 2 shows the win banner, 1 the lose banner, and 0 neither.
        /// </summary>
        public void updateMainPanelData(List<HighLadderData> windata,List<HighLadderData> loserData,int result)
        {
            SetActive(true);
            if (windata!=null && windata.Count>0)
            {
                //总伤害
                int exportDmgSum = 0;
                int getDmgSum = 0;
                for (int i = 0; i < windata.Count; i++)
                {
                    exportDmgSum += windata[i].exportDmg;
                    getDmgSum += windata[i].getDmg;
                }
                // _winItems is indexed in step with windata below, so it must hold at least
                // windata.Count items after this call.
                UIUtil.CreateItemByCount(windata.Count, _winItems, _meParent, _itemPre, null, null);
                for (int i = 0; i < windata.Count; i++)
                {
                    _winItems[i].updateByData(windata[i]);
                    // The loser loop runs later, so a match there replaces one found here.
                    if (TeamDungeonController.instance.isMeWatchOID(_winItems[i].data.oid))
                    {
                        _myItem = _winItems[i];
                    }
                }
            }
            if (loserData!=null && loserData.Count>0)
            {
                int exportDmgSum = 0;
                int getDmgSum = 0;
                for (int i = 0; i < loserData.Count; i++)
                {
                    exportDmgSum += loserData[i].exportDmg;
                    getDmgSum += loserData[i].getDmg;
                }
                UIUtil.CreateItemByCount(loserData.Count, _loserItems, _otherParent, _itemPre, null, null);
                for (int i = 0; i < loserData.Count; i++)
                {
                    _loserItems[i].updateByData(loserData[i]);
                    if (TeamDungeonController.instance.isMeWatchOID(_loserItems[i].data.oid))
                    {
                        _myItem = _loserItems[i];
                    }
                }
            }
            // The grids are repositioned before the highlight is moved, so it copies the row's
            // final laid-out position.
            _meParent.GetComponent<UIGrid>().Reposition();
            _otherParent.GetComponent<UIGrid>().Reposition();
            // _myItem is set only by a matching row in this update; otherwise the highlight stays
            // where it is.
            if (_myItem != null)
            {
                _highLightSprite.transform.position = _myItem.transform.position;
            }



            _winBg.SetActive(result==2);
            _loserBg.SetActive(result==1);

        }

        public void clear()
        {
            // Destroys the rows made by CreateItemByCount and empties the item lists, so the next
            // update builds its rows from zero; dropping _myItem keeps the highlight from
            // following a destroyed row.
            NGUITools.DestroyChildren(_meParent.transform);
            NGUITools.DestroyChildren(_otherParent.transform);
            _winItems.Clear();
            _loserItems.Clear();
            _myItem = null;
            SetActive(false);
        }
        //view
        public class HighLadderItem : UIItemBase
        {
            /// <summary>
            /// Set in updateByData and read by careHandler and MainPanel to get the row's oid.
            /// </summary>
            public HighLadderData data { get; private set; }
            private bool _haveCare;
            private UISprite _roleIcon;
            private UILabel _name;
            private UISprite _sex;
            private UIProgressBar _exportDmgBar;
            private UIProgressBar _getDmgBar;
            private UILabel _score;
            private GameObject _scoreBgWinnerMvp;
            private GameObject _scoreBgLoserMvp;
            private GameObject _scoreBgNormal;
            private UIButton _careBtn;
            private UILabel _haveCareLabel;
            private UILabel _kda;
            private UISprite _lineLeft;
            private UISprite _lineRight;
            public HighLadderItem()
            {  }

            protected override void initUI()
            {
                base.initUI();
                _name = transform.Find("pName").GetComponent<UILabel>();
                _careBtn = transform.Find("pCareBtn").GetComponent<UIButton>();
                _haveCareLabel = transform.Find("haveCareLabel").GetComponent<UILabel>();
                _scoreBgWinnerMvp = transform.Find("scoreBgWinnerMvp").gameObject;
                _scoreBgLoserMvp = transform.Find("scoreBgLoserMvp").gameObject;
                _scoreBgNormal = transform.Find("scoreBgNormal").gameObject;
                _score = transform.Find("pScore").GetComponent<UILabel>();
                _roleIcon = transform.Find("roleIcon").GetComponent<UISprite>();
                _sex = transform.Find("sexIcon").GetComponent<UISprite>();
                Transform weaponIcon = transform.Find("Grid");
                //运营数据
                _kda = transform.Find("kda").GetComponent<UILabel>();
                _exportDmgBar = transform.Find("bar1").GetComponent<UIProgressBar>();
                _getDmgBar = transform.Find("bar2").GetComponent<UIProgressBar>();

                _lineLeft = transform.Find("lineLeft").GetComponent<UISprite>();
                _lineRight = transform.Find("lineRight").GetComponent<UISprite>();

                // The follow button sends a follow request for this row's player.
                EventDelegate.Add(_careBtn.onClick, careHandler);
            }

            /// <summary>
            /// itemData
            /// </summary>
            /// <param name="data"></param>
            public void updateByData(HighLadderData data)
            {
                if (data == null)
                {
                    MyLog.LogWarning("best player data is null ");
                    return;
                }
                
                // A non-MVP row gets type 0; an MVP row takes its isWin, so 2 is a winning MVP, 1
                // a losing MVP and 0 an MVP in a draw. Example: a losing-team MVP gets 1, showing
                // the loser MVP background and the second outline colour.
                int scoreBgType = data.isMvp ? data.isWin : 0;
                _scoreBgNormal.SetActive(scoreBgType == 0);
                _scoreBgLoserMvp.SetActive(scoreBgType == 1);
                _scoreBgWinnerMvp.SetActive(scoreBgType == 2);

                var scoreEfColors = new Color[] {
                 UIUtil.calColor255(97, 213, 255),
                 UIUtil.calColor255(82, 13, 175),
                 UIUtil.calColor255(150, 29, 5)
                };
                _score.effectColor = scoreEfColors[scoreBgType];
        
                // "{0:0}" prints the integer score with no decimal places.
                _score.text = string.Format("{0:0}",data.score);

                string linePath = data.isLeft ? "pic_5v5wofangxian" : "pic_5v5difangxian";
                _lineLeft.spriteName = linePath;
                _lineRight.spriteName = linePath;

                this.data = data;
                _haveCare = this.data.haveCare;
                int tempOid = data.oid;
                // canCare is true on the own or watched row, which hides both the follow button
                // and the followed label; on other rows the button shows until followed, then the
                // label shows.
                bool canCare = TeamDungeonController.instance.isMeWatchOID(tempOid);

                _careBtn.gameObject.SetActive(!_haveCare && !canCare);
                _haveCareLabel.gameObject.SetActive(_haveCare && !canCare);
                //队伍颜色 

                _name.text = string.Format("{0}{1}[-]",data.isLeft ? "[0aeffcff]" : "[fc5b2fff]", this.data.name);

                _scoreBgWinnerMvp.SetActive(data.isMvp);

                // The face icon comes from the player info looked up by oid, not from the row
                // data.
                string roleIconPath = TeamDungeonController.instance.getPlayerInfo(tempOid).faceUrl;
                IconMananger.instance.updatePlayerFaceIcon(_roleIcon, roleIconPath, true);
                IconMananger.instance.updateRoleSex(_sex, data.sex);

                //KDA
                _kda.text = string.Format("{0}/{1}/{2}/{3}/{4}",
                    data.killTower >= 10 ? data.killTower.ToString() : " " + data.killTower,
                    data.assistToewr >= 10 ? data.assistToewr.ToString() : " " + data.assistToewr,
                    data.kill >= 10 ? data.kill.ToString() : " " + data.kill,
                    data.dead >= 10 ? data.dead.ToString() : " " + data.dead,
                    data.assistKill >= 10 ? data.assistKill.ToString() : " " + data.assistKill);


                // The KDA text above shows tower kills, tower assists, kills, deaths and assists,
                // and pads counts under 10 with a space (2 becomes " 2", 12 stays "12"). The bars
                // show the row's share of its side's total: 300 of 1200 gives 0.25.
                float exportDmgProgress = (float)this.data.exportDmg / data.teamExportDmgSum;
                float getDmgProgress = (float)this.data.getDmg / data.teamGetDmgSum;
                _exportDmgBar.value = exportDmgProgress;
                _getDmgBar.value = getDmgProgress;
            }

            /// <summary>
            /// Turns the row oid into a uid, because the follow request takes a uid. It then swaps
            /// the button for the label at once, without waiting for a reply.
            /// </summary>
            private void careHandler()
            {
                //请求关注 oid 要转uid 
                int uid = TeamDungeonController.instance.getUidByOid(data.oid); ;
                NetManager.instance.sendProto(683, new Proto_MSG_FRIEND_FOLLOW((uint)uid), true);
                _careBtn.gameObject.SetActive(false);
                _haveCareLabel.gameObject.SetActive(true);
            }

        }
    }
    //data
    public class HighLadderData
    {
        /// <summary>
        /// The side totals filled in the second pass of initPassData; they divide this row's damage
        /// for the bars.
        /// </summary>
        public int teamExportDmgSum;
        public int teamGetDmgSum;

        /// <summary>
        /// True when the row is on the own or watched player's team.
        /// </summary>
        public bool isLeft;
        //uid 关注uid要转uid
        public int oid;
        //输赢
        public int isWin;
        //名称
        public string name;
        //加分
        public int score;
        //是否关注
        public bool haveCare;
        //输出总伤害
        public int exportDmg;
        //承受伤害
        public int getDmg;
        //tankIcon
        public int tankID;
        //性别
        public int sex;
        //队伍id
        public int team_id;


        //是否是Mvp
        public bool isMvp = false;
        public string faceIcon;
        public int technicalRankID;

        //data
        //"kill_tower": "2",
        public int killTower;
        //"assist_tower": "1",
        public int assistToewr;
        //"kill": "1",
        public int kill;
        //"die": "0",
        public int dead;
        //"assist": "2"
        public int assistKill;
    }
}
