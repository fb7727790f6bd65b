using System.Collections.Generic;
using AutoProtoClass;
using UnityEngine;

/// <summary>
/// Achievements window: the task list of AchievementManager, tasks with an unclaimed reward first,
/// then the unfinished ones, then the rewarded ones. The list is asked for (301) on every open and
/// redrawn on "achievement_update"; claiming sends 303 with the task id.
/// </summary>
public class AchievementUI : WindowBase
{
    private UILabel _cupCount;
    private UILabel _nextLock;
    private UIScrollView _taskView;
    private UIGrid _taskGrid;
    private GameObject _taskItemPre;
    private List<GameObject> _taskItems = new List<GameObject>();
    private List<AchievementTask> _showTasks = new List<AchievementTask>();

    public override void initComponent()
    {
        base.initComponent();
        _cupCount = _transform.Find("cupCount").GetComponent<UILabel>();
        _nextLock = _transform.Find("nextLock").GetComponent<UILabel>();
        _taskView = _transform.Find("taskView").GetComponent<UIScrollView>();
        _taskGrid = _transform.Find("taskView/taskGrid").GetComponent<UIGrid>();
        _taskItemPre = _transform.Find("taskView/taskGrid/taskItem").gameObject;
        // The template leaves the grid so the grid holds only real rows.
        _taskItemPre.transform.parent = _taskView.transform;
        _taskItemPre.SetActive(false);

        this.addUpdateEvent("achievement_update", updateUI);
    }

    public override void updateByModle(object initData)
    {
        base.updateByModle(initData);
        GameData.itn.mp.achievementManager.init();
        updateUI(null);
        NetManager.instance.sendProto(301u, new Proto_MSG_ACHIVE_GET_LIST(), true);
    }

    private void updateUI(EventBase e)
    {
        AchievementManager mgr = GameData.itn.mp.achievementManager;
        _showTasks.Clear();
        _showTasks.AddRange(mgr.notGetAwardTask());
        _showTasks.AddRange(mgr.unfinishedTask());
        _showTasks.AddRange(mgr.finishedTask());

        _cupCount.text = mgr.awardCupCount + string.Empty;
        int next = mgr.getNextLock();
        _nextLock.text = next < 0 ? string.Empty : next + string.Empty;

        // Rows are reused; a row's name carries its index in _showTasks.
        for (int i = _taskItems.Count; i < _showTasks.Count; i++)
        {
            GameObject item = NGUITools.AddChild(_taskGrid.gameObject, _taskItemPre);
            item.name = "task" + i;
            EventDelegate.Add(item.transform.Find("getBtn").GetComponent<UIButton>().onClick, getReward);
            _taskItems.Add(item);
        }
        for (int i = 0; i < _taskItems.Count; i++)
        {
            _taskItems[i].SetActive(i < _showTasks.Count);
            if (i < _showTasks.Count)
            {
                updateItem(_taskItems[i].transform, _showTasks[i]);
            }
        }
        _taskGrid.repositionNow = true;
    }

    private void updateItem(Transform tf, AchievementTask task)
    {
        // A task without a config row shows only its state.
        if (task.config != null)
        {
            tf.Find("name").GetComponent<UILabel>().text = task.config.name;
            tf.Find("desc").GetComponent<UILabel>().text = task.config.description;
            tf.Find("reward").GetComponent<UILabel>().text = task.config.rewards + string.Empty;
            int process = task.process > task.total ? task.total : task.process;
            tf.Find("progress").GetComponent<UIProgressBar>().value = task.total > 0 ? (float)process / task.total : 1f;
            tf.Find("progressLabel").GetComponent<UILabel>().text = string.Format("{0}/{1}", process, task.total);
        }
        tf.Find("getBtn").gameObject.SetActive(task.state == AchievementTask.FINISHED);
        tf.Find("done").gameObject.SetActive(task.state == AchievementTask.REWARDED);
    }

    private void getReward()
    {
        int idx = System.Convert.ToInt32(UIButton.current.transform.parent.name.Substring(4));
        NetManager.instance.sendProtoParams(303u, new object[] { _showTasks[idx].taskId });
    }
}
