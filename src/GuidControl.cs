/*
 * Tracks the tutorial guides, each run by a GuidHand, through a lazily created shared instance.
 * Guide definitions come from GameData.itn.cfg.getGuids(), and finished guide ids are recorded
 * with the server time in GameData.itn.mp._finishGuids. checkGuid starts the first eligible guide,
 * and addFinishGuid records a finish and then calls checkGuid, so guides chain in config order.
 * isStartingGuid is set when a guide starts and blocks further starts while true; reLogin resets
 * it. The first-death record also starts a one-hour gift window.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class GuidControl
{
    private static GuidControl _instance;
    public const int NewbieGuid = 1;

    /// <summary>
    /// 第一次死亡的guid
    /// </summary>
    public const int FirstDie = 90;
    /// <summary>
    /// 新手礼包攻击存档位置
    /// </summary>
    public const int ShowDieGift = 91;
    /// <summary>
    /// 新手礼包攻击完成存档位置
    /// </summary>
    public const int FinishDieGift = 92;
    /// <summary>
    /// 第二次死亡展示存档位置
    /// </summary>
    public const int ShowDieGift2 = 93;
    /// <summary>
    /// 18级开始修改名称
    /// </summary>
    public const int ChangeNameGuid = 98;
    /// <summary>
    /// 跑马开战教程
    /// </summary>
    public const int WarGuid = 99;
    public const string GUIDKEY = "guid_";
    public const string GROUPKEY = "group_";

    /// <summary>
    /// Guides started and not yet cleaned up; getRunningGuid and reLogin destroy and remove
    /// entries.
    /// </summary>
    private List<GuidHand> _guidHands;

    public bool isStartingGuid;

    //是否已完教程的主城引导
    public bool finishedGuid1 = true;

    //是否已完教程的副本引导
    public bool finishedGuid2 = true;

    List<int> _spStars = new List<int>();

    bool _tmp1 = false;
    public GuidControl()
    {
        _guidHands = new List<GuidHand>();
    }

    /// <summary>
    /// Created on first access. Later calls return the same object until the process ends.
    /// </summary>
    public static GuidControl instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GuidControl();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 重设流程
    /// </summary>
    public void reLogin()
    {
        // Destroys every guide and iterates backwards so RemoveAt does not shift entries still to
        // be visited.
        for (int i = _guidHands.Count - 1; i >= 0; i--)
        {
            _guidHands[i].destroy();
            _guidHands.RemoveAt(i);
        }
        isStartingGuid = false;
    }

    /// <summary>
    /// 引导没完成锁定对于的按钮
    /// </summary>
    public bool isLock(int btnIdx, out int needLv)
    {
        needLv = 0;
        if (GameSetting.instance.skipAllGuid)
        {
            return false;
        }
        GuidConfig[] gc = GameData.itn.cfg.getGuids();
        for (int i = 0; i < gc.Length; i++)
        {
            if (gc[i].lockBtn == btnIdx)
            {
                // The prerequisite counts as done when a finish is recorded under needPre + 1, or
                // under 4 when needPre is 2, and that guide is not running. Example: needPre 5
                // checks key 6. The level must also be reached when needLv is nonzero.
                if ((gc[i].needPre == 0 || (GameData.itn.mp._finishGuids.ContainsKey(gc[i].needPre + (gc[i].needPre == 2 ? 2 : 1)) && !isRunning(gc[i].needPre))) && (gc[i].needLv == 0 || GameData.itn.mp.playerLevel >= gc[i].needLv))
                {
                    return false;
                }
                else
                {
                    // Reports the required level even when the lock comes from the prerequisite,
                    // so it can be 0 on a locked button.
                    needLv = gc[i].needLv;
                }
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the active guides in config order. While walking the configs it destroys and removes
    /// the guides that have finished or hit an error, so one call also cleans up.
    /// </summary>
    public List<GuidHand> getRunningGuid()
    {
        List<GuidHand> list = new List<GuidHand>();
        GuidConfig[] gc = GameData.itn.cfg.getGuids();
        for (int i = 0; i < gc.Length; i++)
        {
            GuidHand guid = getGuid(gc[i].id);
            if (guid != null)
            {
                //结束了或者事件掉了要销毁guid
                if (guid._finish || guid.error)
                {
                    guid.destroy();
                    _guidHands.Remove(guid);
                    guid = null;
                }
            }
            if (guid != null)
            {
                list.Add(guid);
            }
        }
        return list;
    }

    /// <summary>
    /// 检查引导是否启动
    /// </summary>
    public bool checkGuid(bool guidState = false)
    {
        if (GameSetting.instance.skipAllGuid)
        {
            return false;
        }
        // Starts the first main-screen guide in config order that is not finished, whose
        // prerequisite guide is finished and whose level is reached; startGuidByID lets one run
        // at a time.
        GuidConfig[] gc = GameData.itn.cfg.getGuids();
        for (int i = 0; i < gc.Length; i++)
        {
            if (gc[i].startDungeon == 0 && !GameData.itn.mp._finishGuids.ContainsKey(gc[i].id) && (gc[i].needPre == 0 || GameData.itn.mp._finishGuids.ContainsKey(gc[i].needPre)) && (gc[i].needLv == 0 || GameData.itn.mp.playerLevel >= gc[i].needLv))
            {
                startGuidByID(gc[i].id);
                // Returns true even when startGuidByID declined because another guide was already
                // starting.
                return true;
            }
        }
        return false;
    }

    #region 副本中的引导
    /// <param name="dungeonId">- 39801  40103</param>
    public void checkDungeonGuid(int dungeonId)
    {
        // Same gate as startGuidByID, but the guide is picked from the dungeon id and no warning
        // is logged.
        if (instance.isStartingGuid)
        {
            return;
        }
        GuidConfig gc = GameData.itn.cfg.getGuidConfigByDungeonId(dungeonId);
        if (gc == null)
        {
            return;
        }
        if (GameData.itn.mp._finishGuids.ContainsKey(gc.id))
        {
            return;
        }
        instance.isStartingGuid = true;
        GuidHand guidHand = new GuidHand();
        _guidHands.Add(guidHand);
        guidHand.startGuid(gc.id);
    }
    #endregion
    #region 死亡送礼guid
    /// <summary>
    /// 检查第一次死亡的guid
    /// </summary>
    public void checkIsFirstDie()
    {
        if (GameData.itn.mp._finishGuids.ContainsKey(FirstDie))
        {
            return;
        }
        // The local record is added right after the send, so later calls return before sending
        // again.
        NetManager.instance.sendProtoParamsByLoading(7, false, FirstDie);
        GameData.itn.mp._finishGuids.Add(FirstDie, GameData.itn.serverTime);
    }
    /// <summary>
    /// 检查购买死亡礼包的剩余时间
    /// </summary>
    public TimeSpan checkBuyGuidGift()
    {
        if (!GameData.itn.mp._finishGuids.ContainsKey(FirstDie))
        {
            // Before a first death the result is a zero TimeSpan.
            return default(TimeSpan);
        }
        DateTime firstDieTime = GameData.itn.mp._finishGuids[FirstDie];
        // The window closes one hour after the recorded death. Example: a death 20 minutes ago
        // leaves 40 minutes, and after the hour the result is negative.
        TimeSpan span = firstDieTime.AddHours(1) - GameData.itn.serverTime;
        return span;
    }

    #endregion
    public void checkSP(int idx)
    {
        if (!_spStars.Contains(idx))
        {
            _spStars.Add(idx);
        }
        // Records the index only once, then runs the normal guide check.
        checkGuid(false);
    }

    public bool isRunning(int id)
    {
        GuidHand guid = getGuid(id);
        if (guid == null) return false;
        return guid.isGuiding;
    }

    /// <summary>
    /// Linear search that returns the first guide whose current config id matches, or null.
    /// </summary>
    public GuidHand getGuid(int id)
    {
        for (int i = 0; i < _guidHands.Count; i++)
        {
            if (_guidHands[i]._curGuid.id == id)
            {
                return _guidHands[i];
            }
        }
        return null;
    }

    //共用了好多次，放到一个方法里
    public void addFinishGuid(int gid)
    {
        // A finish keeps its first recorded time, and the check still runs so the next guide in
        // the chain can start.
        if (!GameData.itn.mp._finishGuids.ContainsKey(gid))
        {
            GameData.itn.mp._finishGuids.Add(gid, GameData.itn.serverTime);
        }
        GuidControl.instance.checkGuid(false);
    }

    public void startGuidByID(int id)
    {
        // Only one guide starts at a time, and already finished ids are ignored.
        if (instance.isStartingGuid)
        {
            MyLog.LogWarning("guid is runing "+id);
            return;
        }
        if (GameData.itn.mp._finishGuids.ContainsKey(id))
        {
            return;
        }
        instance.isStartingGuid = true;
        GuidHand guidHand = new GuidHand();
        _guidHands.Add(guidHand);
        guidHand.startGuid(id);
    }
    public void checkStartChangeNameGuid()
    {
        //18级开始显示修改名称的方法
        if (GameData.itn.mp.playerLevel < 18 || GameData.itn.mp._finishGuids.ContainsKey(ChangeNameGuid))
        {
            return;
        }
        // Checks isStartingGuid first, so startGuidByID's warning is not logged while another
        // guide is running.
        if (GameData.itn.mp.playerLevel >= 18 && !GuidControl.instance.isStartingGuid)
        {
            startGuidByID(GuidControl.ChangeNameGuid);
        }
    }


    public void checkStartFirstWarGuid()
    {
        if (GameData.itn.mp._finishGuids.ContainsKey(WarGuid))
        {
            return;
        }
        // This only opens the window; it does not record WarGuid as finished.
        UIManager.instance.loadWindow("pre_ui_war_guid");
    }
}
