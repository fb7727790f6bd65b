/*
 * Holds one achievement's id, state and progress, with its config looked up once at construction.
 * From these it derives a progress fraction and a sort key for the warfare list.
 */
using UnityEngine;

public class AchievementTask
{
    public int taskId;
    public int state; //（0:unfinis 1：finsih no reward 2：finish and reward）
    public int process;

    public AchievementConfig config;

    //用来表示是否已经领奖了
    public static int UNFINISH = 0;
    public static int FINISHED = 1;
    public static int REWARDED = 2;
  

    public AchievementTask(int taskId,int state,int process)
    {
        this.taskId = taskId;
        this.state = state;
        this.process = process;

        config = GameData.itn.cfg.getAchievementConfigByid(taskId);
    }

    public int total 
    {
        get { return config.totalAmount; }
    }

    public float progressPercentage
    {
        get
        {
            // Float division: process 3 of total 4 gives 0.75.
            float temp = (float)process/(float)total;
            return temp;
        }
    }

    /// <summary>
    /// 在战区中排序使用
    /// </summary>
    public float sortValueForWarfare{
        get{
            int unitevalueMaybe = 10;
            AchievementTask newTask = this;
            // Requires the same taskId to exist in the old player data, because getTaskById
            // returns null there on a miss.
            AchievementTask oldTask = TeamDungeonController.instance.oldPlayerData.achievementManager.getTaskById (taskId);

            float deltaPercetage = newTask.progressPercentage - oldTask.progressPercentage;
            float res;
            
            // Ascending order puts FINISHED tasks first near -10, then the rest by larger gain
            // first, and REWARDED last at 1. A finished gain of 0.2 gives -10.2; an unfinished
            // gain of 0.3 gives -0.3.
            if(newTask.state == AchievementTask.REWARDED){
                res = 1f;
            }else if(newTask.state == AchievementTask.FINISHED){
                res = -unitevalueMaybe - deltaPercetage;
            }else{
                res = -deltaPercetage;
            }
            
            return res;

        }
    }
}
