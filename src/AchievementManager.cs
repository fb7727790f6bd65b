/*
 * Keeps the player's achievement tasks in one list and answers lookups by id, filters by state and
 * a sorted copy for the warfare view. add also tracks in _maxLuck the highest config unlockAmount
 * among added tasks. init loads and sorts the unlock amounts that getNextLock searches, so init
 * must run before getNextLock.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementManager {
    private List<AchievementTask> _tasks;

    private List<int> _nextLuckCup;
    private int _awardCupCount;
    private int _maxLuck = -1;
    public AchievementManager() {
        _tasks = new List<AchievementTask>();
    }

    public List<AchievementTask> tasks
    {
        get { 
            return _tasks;
        }
    }


    //战区中使用，因为战区中使用成就进行了排序显示
    public List<AchievementTask> getSortedListInWarfare(){
        // The copy keeps _tasks out of the sort; temp goes to CollectionUtil.PaoSort with
        // compairsion as the ordering and is then returned.
        List<AchievementTask> temp = new List<AchievementTask> ();
        for (int i = 0; i < tasks.Count; i++) {
            temp.Add (tasks [i]);
        }
        CollectionUtil.PaoSort (temp, compairsion);
        return temp;
    }

    private int compairsion(AchievementTask A, AchievementTask B){
        int res = A.sortValueForWarfare.CompareTo (B.sortValueForWarfare);
        if (res == 0) {
            // On ties the higher progress goes first: for 0.8 against 0.5, CompareTo gives 1,
            // which is negated to -1, so A precedes B.
            res = - A.progressPercentage.CompareTo (B.progressPercentage);
        }
        return res;
    }

    public AchievementTask getTaskById(int id)
    {
        for(int i = 0 ; i < _tasks.Count; i++)
        {
            if(_tasks[i].taskId == id)
            {
                return _tasks[i];
            }
        }

        // On a miss this logs and returns null. With duplicate ids the first match wins.
        MyLog.LogError(string.Format( "找不到该成就！ ID = {0}" , id));
        return null;
    }

    public int awardCupCount
    {
        get { return _awardCupCount; }
        set { _awardCupCount = value; }
    }

    public void add(AchievementTask task)
    {
        _tasks.Add(task);

        AchievementConfig config = GameData.itn.cfg.getAchievementConfigByid(task.taskId);
        if (config != null)
        {
            // _maxLuck starts at -1 and keeps a running maximum: unlockAmounts 5, 20 and 10 leave
            // it at 20. A task whose config is null leaves it unchanged.
            _maxLuck = config.unlockAmount > _maxLuck ? config.unlockAmount : _maxLuck;
        }


    }

    public void update(AchievementTask data)
    {
        for (int i = 0; i < _tasks.Count; i++)
        {
            if (_tasks[i].taskId == data.taskId)
            {
                // Only state and process are copied, onto every entry with that taskId. An id not
                // in the list is ignored, not added.
                _tasks[i].state = data.state;
                _tasks[i].process = data.process;
            }
        }
    }

    public List<AchievementTask> unfinishedTask()
    {
        List<AchievementTask> temp = new List<AchievementTask>();
        for(int i = 0 ; i < _tasks.Count; i++)
        {
            if(_tasks[i].state == AchievementTask.UNFINISH)
            {
                temp.Add(_tasks[i]);
            }
        }

        return temp;
    }

    public List<AchievementTask> finishedTask()
    {
        List<AchievementTask> temp = new List<AchievementTask>();
        for (int i = 0; i < _tasks.Count; i++)
        {
            // This returns tasks in state REWARDED (2); tasks in FINISHED (1) come from
            // notGetAwardTask instead.
            if (_tasks[i].state == AchievementTask.REWARDED)
            {
                temp.Add(_tasks[i]);
            }
        }

        return temp;
    }

    /// <summary>
    /// 奖励未领取
    /// </summary>
    public List<AchievementTask> notGetAwardTask()
    {
        List<AchievementTask> temp = new List<AchievementTask>();
        for (int i = 0; i < _tasks.Count; i++)
        {
            if (_tasks[i].state == AchievementTask.FINISHED)
            {
                temp.Add(_tasks[i]);
            }
        }

        return temp;
    }
   

    //计算下一个开锁杯子
    public void init()
    {
        _nextLuckCup = GameData.itn.cfg.getAchievementConfigUnLockAmount();
        _nextLuckCup.Sort();
    }

    public int getNextLock()
    {
        for (int i = 0; i < _nextLuckCup.Count; i++)
        {
            // Returns the smallest amount above _maxLuck. With [5, 10, 20] and _maxLuck 10 this
            // gives 20; at 20 no amount is larger, so the loop ends and -1 is returned.
            if (_nextLuckCup[i] > _maxLuck)
            {
                return _nextLuckCup[i];
            }
        }

        return -1;
    }
}
