/*
 * Runs the pre-fight PVP tank selection screen. The player picks an unlocked tank, which is sent
 * to the server, then confirms or cancels readiness, while server broadcasts fill the team rows.
 * Rows with no real player are padded with generated profiles and random tanks whose ready marks
 * change at random once a second. updateByModle must run on each opening: it resets data, builds
 * the filler players, requests the uid-to-side table and starts a countdown. Countdowns and the
 * readiness check share _curRetainTime and _curRetainType; when a countdown ends, callBeginFight
 * sends the begin-fight request once, and close stops both repeating ticks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;
using AutoProtoClass;

/// <summary>
/// 战斗中坦克选择ui
/// </summary>
public class FightUITankSelectTeam : AutoCreateFightUiTankSelectTeam
{
    public FightUITankSelectView _tankSelectView;
    /// <summary>
    /// Seconds left on the current countdown; updateTimeMes takes one off per tick.
    /// </summary>
    private int _curRetainTime;

    private TankItem _curTankItem;
    /// <summary>
    /// Last tank accepted by itemClick; sendCurProto reads its config id, so it must be set before
    /// sending.
    /// </summary>
    private TankItem _curSelectTank;

    private TankSelectPlayerItem _mePlayerItem;
    private UIButton _btnOK;
    private UIButton _btnCancle;

    /// <summary>
    /// True after the player confirms with OK; while true, itemClick ignores picks and Cancel is
    /// shown instead of OK.
    /// </summary>
    private bool _isSetTankOK;

    private List<TankSelectPlayerItem> _players1 = new List<TankSelectPlayerItem>();
    private List<TankSelectPlayerItem> _players2 = new List<TankSelectPlayerItem>();

    /// <summary>
    /// Broadcast entries keyed by uid: _playerDatas holds the player's own side and _playerDatas2
    /// the other side; setItem replaces the entry of a uid already present.
    /// </summary>
    private DicAndList<int, Proto_MSG_PVP_SEL_TANK_BRD_count> _playerDatas = new DicAndList<int, Proto_MSG_PVP_SEL_TANK_BRD_count>();
    private DicAndList<int, Proto_MSG_PVP_SEL_TANK_BRD_count> _playerDatas2 = new DicAndList<int, Proto_MSG_PVP_SEL_TANK_BRD_count>();

    /// <summary>
    /// Maps uid to side value from the battle size info message; two players are on the same side
    /// when their values match.
    /// </summary>
    private DicAndList<int, int> _uidToSize = new DicAndList<int, int>();
    /// <summary>
    /// Ticks left for the random ready-mark animation; createAllRandomPlayer sets it to 5.
    /// </summary>
    private int _randomUpdateRetain;
    /// <summary>
    /// Ten filler slots: indexes 0 to 4 pad side 1 and 5 to 9 pad side 2. State 1 shows the ready
    /// mark and 2 hides it.
    /// </summary>
    private int[] _randomTanks = new int[10];
    private int[] _randomTanksState = new int[10];
    /// <summary>
    /// Countdown kind passed to showRetain: 0 for free battle, 1 for team selection, 2 for entering
    /// the game.
    /// </summary>
    private int _curRetainType;

    /// <summary>
    /// Makes callBeginFight send its request once per opening; updateByModle resets it.
    /// </summary>
    private bool _sendedEnter;
    /// <summary>
    /// createAllRandomPlayer replaces these with the unlocked tank ids before any filler tanks are
    /// drawn.
    /// </summary>
    private int[] _randomTankIds = new int[] { 1, 4, 7, 10, 13 };

    public override void initComponent()
    {
        base.initComponent();

        _tankSelectView = new FightUITankSelectView();
        _tankSelectView.initUI(_tankSelectObj.transform);

        _curTankItem = new TankItem();
        _curTankItem.initTransform(_tankItem.transform);

        // Rows are the children picked by the name "-item"; their count sets how many rows
        // updatePlayerItem fills for side 1.
        Transform[] p1 = TransformUtil.getChildsByPreName(_pGrid1.transform, "-item");
        for (int i = 0; i < p1.Length; i++)
        {
            TankSelectPlayerItem tp = new TankSelectPlayerItem();
            tp.initTransform(p1[i]);
            _players1.Add(tp);
        }

        Transform[] p2 = TransformUtil.getChildsByPreName(_pGrid2.transform, "-item");
        for (int i = 0; i < p2.Length; i++)
        {
            TankSelectPlayerItem tp = new TankSelectPlayerItem();
            tp.initTransform(p2[i]);
            _players2.Add(tp);
        }

        _btnOK = _tankSelectObj.transform.Find("btnOK").GetComponent<UIButton>();
        _btnCancle = _tankSelectObj.transform.Find("btnCancle").GetComponent<UIButton>();

        // Both buttons share btnClickHandler, which tells them apart through UIButton.current.
        EventDelegate.Add(_btnOK.onClick, btnClickHandler);
        EventDelegate.Add(_btnCancle.onClick, btnClickHandler);

        _mePlayerItem = new TankSelectPlayerItem();
        _mePlayerItem.initTransform(_meItem.transform);
    }

    public override void initEvent()
    {
        base.initEvent();
        MvcEventDispatcher.instance.addEventListener("fight_tank_select", tankSelectProto);
    }

    private void tankSelectProto(EventBase eb)
    {
        // One event name carries three message types, told apart by the runtime type of objParams.
        EventSimpleParam psp = eb as EventSimpleParam;

        if (psp != null)
        {
            if (psp.objParams is Proto_MSG_PVP_SEL_TANK_RET)
            {
                Proto_MSG_PVP_SEL_TANK_RET prt = psp.objParams as Proto_MSG_PVP_SEL_TANK_RET;
                // Codes 1 and 2 show a tip; any other code shows nothing.
                if (prt.code == 1)
                {
                    ToolTipManager.instance.showNormalMes("无此坦克");
                }
                else if (prt.code == 2)
                {
                    ToolTipManager.instance.showNormalMes("选择失败");
                }
            }
            else if (psp.objParams is Proto_MSG_PVP_SEL_TANK_BRD)
            {
                Proto_MSG_PVP_SEL_TANK_BRD pst = psp.objParams as Proto_MSG_PVP_SEL_TANK_BRD;

                List<Proto_MSG_PVP_SEL_TANK_BRD_count> p1List = new List<Proto_MSG_PVP_SEL_TANK_BRD_count>();
                List<Proto_MSG_PVP_SEL_TANK_BRD_count> p2List = new List<Proto_MSG_PVP_SEL_TANK_BRD_count>();
                // Sides are split by comparing each uid's value in _uidToSize with the local
                // player's, so the battle size info must arrive first for the split to be right.
                int mySize = _uidToSize.getItemByKey(GameData.itn.mp.id);
                for (int i = 0; i < pst.count.Length; i++)
                {

                    if (_uidToSize.getItemByKey((int)pst.count[i].uid) == mySize)
                    {
                        p1List.Add(pst.count[i]);
                    }
                    else
                    {
                        p2List.Add(pst.count[i]);
                    }
                }
                updatePlayerItemByProto(p1List.ToArray(), 1);
                updatePlayerItemByProto(p2List.ToArray(), 2);
                checkAllReady();
                // Starts the one-second random ready-mark animation for the filler rows once
                // broadcasts arrive.
                TimerUtil.instance.registRepeatFunc(updateRandomSelect, 1f);
            }
            else if(psp.objParams is Proto_MSG_PVP_BATTLE_SIZE_INFO)
            {
                Proto_MSG_PVP_BATTLE_SIZE_INFO prt = psp.objParams as Proto_MSG_PVP_BATTLE_SIZE_INFO;
                // Fills the uid-to-side table that updateByModle requests with proto 1831.
                for (int i = 0; i < prt.count.Length; i++)
                {
                    _uidToSize.setItem((int)prt.count[i].uid, prt.count[i].size);
                }
            }
        }
    }

    private void updateRandomSelect()
    {
        // Once the counter runs out, further ticks do nothing.
        if (_randomUpdateRetain <= 0)
        {
            return;
        }
        _randomUpdateRetain--;

        for (int i = 0; i < _randomTanksState.Length; i++)
        {
            // A slot already marked ready stays ready, and the others are redrawn each tick.
            // Example: starting from 5, the fifth tick brings the counter to 0, and the check
            // below then forces every slot to 1.
            if (_randomTanksState[i] != 1)
            {
                _randomTanksState[i] = CollectionUtil.randomRange(1, 2);
            }

            if (_randomUpdateRetain <= 0)
            {
                _randomTanksState[i] = 1;
            }
        }

        // Only side 1 is refreshed here; side 2 filler marks change only when a side 2 refresh
        // runs.
        updatePlayerItem(1);
    }

    private void updatePlayerItemByProto(Proto_MSG_PVP_SEL_TANK_BRD_count[] count, int idx)
    {
        // idx 1 writes the player's own side; any other value writes the opposing side.
        DicAndList<int, Proto_MSG_PVP_SEL_TANK_BRD_count> curDatas = idx == 1 ? _playerDatas : _playerDatas2;

        for (int i = 0; i < count.Length; i++)
        {
            curDatas.setItem((int)count[i].uid, count[i]);
        }
        updatePlayerItem(idx);
    }

    private void updatePlayerItem(int idx)
    {
        DicAndList<int, Proto_MSG_PVP_SEL_TANK_BRD_count> curDatas = idx == 1 ? _playerDatas : _playerDatas2;
        List< TankSelectPlayerItem> pList = idx == 1 ? _players1 : _players2;
        // Offset into the filler arrays: 0 for side 1 and 5 for side 2. randomType + i must stay
        // below 10, so side 2 can have at most five rows.
        int randomType = idx == 1 ? 0 : 5;
        
        for (int i = 0; i < pList.Count; i++)
        {
            pList[i].SetActive(true);
        }

        for (int i = 0; i < pList.Count; i++)
        {
            // Real entries fill the rows first, in list order, and filler fills the rest. Example:
            // side 2 with one real entry shows uid 9000008 and _randomTanks[7] on row 2.
            if (i < curDatas.list.Count)
            {
                pList[i].updateByData1((int)curDatas.list[i].uid);
                pList[i].updateByData2(curDatas.list[i].tank_id);

                if (pList[i].tankItem.selectObj != null)
                {
                    // The ready mark shows when the broadcast state is 1.
                    pList[i].tankItem.selectObj.gameObject.SetActive(curDatas.list[i].state == 1);
                }
            }
            else
            {
                pList[i].updateByData1(9000001 + randomType + i);
                pList[i].updateByData2(_randomTanks[randomType + i]);

                if (pList[i].tankItem.selectObj != null)
                {
                    pList[i].tankItem.selectObj.gameObject.SetActive(_randomTanksState[randomType + i] == 1);
                }
            }
        }
    }

    private void checkAllReady()
    {
        // In free battle, the player's own confirmation alone ends the countdown.
        if (DungeonSceneMan.instance.isBattleFreeType)
        {
            if (_isSetTankOK)
            {
                _curRetainTime = 0;
                updateTimeMes();
            }
        }
        else
        {
            bool allReady = true;
            // Only side 1 entries are checked, up to the number of side 1 rows; an empty list
            // counts as all ready.
            for (int i = 0; i < _players1.Count && i < _playerDatas.list.Count; i++)
            {
                if (_playerDatas.list[i].state == 2)
                {
                    allReady = false;
                }
            }

            // Zeroing the timer and calling updateTimeMes at once skips the rest of the 30-second
            // countdown and goes straight to the VS view.
            if (allReady && _curRetainType == 1)
            {
                _curRetainTime = 0;
                updateTimeMes();
            }
        }

    }


    /// <summary>
    /// Each call starts the repeating updateTimeMes tick; a type other than 0, 1 or 2 keeps the
    /// previous seconds.
    /// </summary>
    public void showRetain(int type)
    {
        _curRetainType = type;

        if(type == 0)
        {
            _timeMessageBG.text = "开始倒计时";
            _curRetainTime = 10;
        } 
        if (type == 1)
        {
            _timeMessageBG.text = "开始倒计时";
            _curRetainTime = 30;
        } else if (type == 2)
        {
            _timeMessageBG.text = "正进入游戏";
            _curRetainTime = 5;
        }
        // Shows the full time before the first tick, which counts down first and then redraws.
        _timeRetain.text = DateUtil.getTimeSpanStr(_curRetainTime, 2);
        TimerUtil.instance.registRepeatFunc(updateTimeMes, 1f);
    }

    public void showVs(bool showvs)
    {
        // The VS view shows both grids and hides the picker and the preview tank.
        _vsObj.gameObject.SetActive(showvs);
        _pGrid2.gameObject.SetActive(showvs);

        _tankSelectObj.SetActive(!showvs);
        _tankItem.SetActive(!showvs);
    }

    private void updateTimeMes()
    {
        // At zero, the next step depends on the mode. Free battle begins the fight. A team
        // selection countdown becomes a 5-second entering countdown with the VS view. Any other
        // kind begins the fight. Example: team mode runs 30 seconds, then 5, then callBeginFight.
        if (_curRetainTime <= 0)
        {
            if (DungeonSceneMan.instance.isBattleFreeType)
            {
                TimerUtil.instance.unregistRepeatFunc(updateTimeMes);
                callBeginFight();
            }
            else
            {
                if (_curRetainType == 1)
                {
                    showVs(true);
                    // showRetain sets the seconds to 5 and the type to 2, so the next time zero is
                    // reached the else branch begins the fight.
                    showRetain(2);
                }
                else
                {
                    TimerUtil.instance.unregistRepeatFunc(updateTimeMes);
                    callBeginFight();
                }
            }
        } else
        {
            _curRetainTime--;
            _timeRetain.text = DateUtil.getTimeSpanStr(_curRetainTime, 2);
        }
    }

    private void callBeginFight()
    {
        // Also stops both ticks, so no tick runs after the request is sent.
        if (!_sendedEnter)
        {
            _sendedEnter = true;
            TimerUtil.instance.unregistRepeatFunc(updateTimeMes);
            TimerUtil.instance.unregistRepeatFunc(updateRandomSelect);
            MapProtoHandler.gameBeginFigtht(DungeonSceneMan.instance.curType, 10890);
        }
    }

    public  override void updateByModle(object initData)
    {
        base.updateByModle(initData);

        // Clearing before anything else keeps players from a previous opening out of the rows.
        _playerDatas.clear();
        _playerDatas2.clear();
        _uidToSize.clear();

        _sendedEnter = false;
        showVs(false);
        updateBtnOK(false);
        // Filler players are created before the picker is filled, so the first refresh has a tank
        // and a profile for every slot.
        createAllRandomPlayer();
        _tankSelectView.updateByModel();

        for (int i = 0; i < _tankSelectView._itemList.Count; i++)
        {
            _tankSelectView._itemList[i].onClick = itemClick;
        }

        // Side 2 rows start hidden; updatePlayerItem activates them on a side 2 refresh, and their
        // grid shows only with the VS view.
        for (int i = 0; i < _players2.Count; i++)
        {
            _players2[i].SetActive(false);
        }

        if (DungeonSceneMan.instance.isBattleFreeType)
        {
            _pGrid1.gameObject.SetActive(false);
            _mePlayerItem.gameObject.SetActive(true);
            _mePlayerItem.updateByData1(GameData.itn.mp.id);
            showRetain(0);
        }
        else
        {
            _pGrid1.gameObject.SetActive(true);
            _mePlayerItem.gameObject.SetActive(false);
            showRetain(1);

            for (int i = 0; i < _players1.Count; i++)
            {
                // Only the first row is shown, holding the local player, until broadcasts fill the
                // rest.
                _players1[i].SetActive(1 > i);
            }

            _players1[0].updateByData1(GameData.itn.mp.id);
        }

        // Requests the uid-to-side table that tankSelectProto needs to split broadcasts by side.
        NetManager.instance.sendProto(1831, new Proto_MSG_PVP_GET_BATTLE_SIZE_INFO(), true);

        if (_tankSelectView._itemList.Count > 0)
        {
            // Preselects the first tank; if it is locked, itemClick shows a tip and nothing is
            // selected or sent.
            itemClick(_tankSelectView._itemList[0]);
        }
    }

    private void createAllRandomPlayer()
    {
        // Filler tanks are drawn only from the tanks the config lists as unlocked.
        _randomTankIds = GameData.itn.cfg.getAllTankUnlockIds().ToArray();
        _randomUpdateRetain = 5;

        for (int i = 0; i < _randomTanks.Length; i++)
        {
            // Fake uids run from 9000001 to 9000010, matching the uids updatePlayerItem shows for
            // filler rows, and every slot starts not ready.
            createRandomSns(9000001 + i);

            _randomTanks[i] = CollectionUtil.getRandomItem(_randomTankIds);
            _randomTanksState[i] = 2;
        }
    }

    private void createRandomSns(int uid)
    {
        // Gets the profile entry for the fake uid from the chat profile store and fills it with
        // random name, sex, rank and face, so rows showing that uid display a generated player.
        PlayerSNSInfo pi = GameData.itn.mp.playChatMan.getSnsInfo(uid, true);
        pi.updateTime = Time.time;
        Proto_MSG_SNS_PLAYER_INFO cp = pi.pInfo;
        cp.uid = (uint)uid;
        cp.name = UIUtil.getRandomName();
        cp.sex = CollectionUtil.randomRange(1, 2);
        cp.dan = (uint)CollectionUtil.randomRange(1, 15);
        cp.picture_id = 1;
        cp.face = CollectionUtil.randomRange(1, 6).ToString();
        cp.region = string.Empty;
        pi.calSelfData();
    }

    private void updateBtnOK(bool v)
    {
        // OK and Cancel are never shown together; the same flag also locks tank picking.
        _isSetTankOK = v;
        _btnOK.gameObject.SetActive(!_isSetTankOK);
        _btnCancle.gameObject.SetActive(_isSetTankOK);
    }

    private void itemClick(TankItem tItem)
    {
        // While confirmed, picks are ignored; Cancel must be pressed first.
        if (_isSetTankOK)
        {
            return;
        }

        // The lock state is looked up by the tank's tankTree in the player's own tank data;
        // missing data counts as locked.
        PlayerTankData td = GameData.itn.mp.tankData.getTankDataById(tItem.tankConfig.tankTree);

        if (td == null || !td.isUnlocked)
        {
            ToolTipManager.instance.showNormalMes("未解锁");
            return;
        }

        setCurItem(tItem);

        sendCurProto();
    }

    private void sendCurProto()
    {
        // Proto 1826 reports the pick with the tank config id and the current dungeon type.
        NetManager.instance.sendProto(1826, new Proto_MSG_PVP_NOR_SEL_TANK(_curSelectTank.tankConfig.id, DungeonSceneMan.instance.curType), true);
    }

    protected override void btnClickHandler()
    {
        if (UIButton.current == _btnOK)
        {
            // Proto 1829 with state 1 marks ready and state 2 marks not ready, the same values
            // broadcasts carry in state.
            NetManager.instance.sendProto(1829, new Proto_MSG_PVP_SET_TANK_STATE(1), true);
            updateBtnOK(true);

            // In free battle this begins the fight at once; in team mode it ends the countdown
            // only when every checked side 1 entry is already ready.
            checkAllReady();
        }
        else if(UIButton.current == _btnCancle)
        {
            NetManager.instance.sendProto(1829, new Proto_MSG_PVP_SET_TANK_STATE(2), true);
            updateBtnOK(false);
        }
    }

    private void setCurItem(TankItem tItem)
    {
        _curSelectTank = tItem;

        _curTankItem.updateUI(tItem.tankConfig);
        _curTankItem.tankModel.update(tItem.tankConfig, GameData.itn.mp.role.curTankSkin, 18, 3000);

        // Highlights only the chosen item in the picker.
        for (int i = 0; i < _tankSelectView._itemList.Count; i++)
        {
            _tankSelectView._itemList[i].selectObj.gameObject.SetActive(tItem == _tankSelectView._itemList[i]);
        }

        // The choice is stored on the player's tank data in the free battle field or the 5v5
        // field, depending on the mode; free battle also updates the single player row.
        if (DungeonSceneMan.instance.isBattleFreeType)
        {
            GameData.itn.mp.tankData.curFreeBattleTank = _curSelectTank.tankConfig;
            _mePlayerItem.tankItem.updateUI(tItem.tankConfig);
        } else
        {
            GameData.itn.mp.tankData.cur5v5BattleTank = _curSelectTank.tankConfig;
        }
    }

    public override void close()
    {
        base.close();
        cleanUI();
    }

    public void cleanUI()
    {
        // Stops both repeating ticks so neither runs after the screen closes.
        TimerUtil.instance.unregistRepeatFunc(updateTimeMes);
        TimerUtil.instance.unregistRepeatFunc(updateRandomSelect);
        _tankSelectView.cleanUI();
    }

}

/// <summary>
/// One player row: a tank display, a profile area bound to a uid, and optional marker children.
/// </summary>
[Hotfix]
public class TankSelectPlayerItem : UIItemBase
{
    public TankItem tankItem;
    public GameObject pItem;
    public Transform[] spObj;

    protected override void initUI()
    {
        base.initUI();

        Transform tkItem = base.transform.Find("tkItem");
        tankItem = new TankItem();
        tankItem.initTransform(tkItem);

        Transform pItemTran = base.transform.Find("pItem");
        pItem = pItemTran.gameObject;

        // The spObj children are optional; only the first is used, as the local player marker.
        spObj = TransformUtil.getChildsByPreName(this.transform, "spObj");
        
    }

    public void updateByData1(int uid)
    {
        if (spObj.Length >= 1)
        {
            // The marker shows only on the row whose uid is the local player's.
            spObj[0].gameObject.SetActive(GameData.itn.isMeUid(uid));
        }
        

        // Binds the profile area to the uid, so it shows that player's cached profile.
        SNSProtoHandler.addSnsInfoUpdateObj(pItem, uid, true, true, null, null);

    }

    public void updateByData2(int tankid)
    {
        tankItem.updateUI(tankid);
    }
}
