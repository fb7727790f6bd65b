// Stand-in for the game server (stubs/GameServer): not the game's server. AchieveHandlers: the
// achievements: the tasks of the game's achievement table that the player's cups unlock, with the
// player's progress on them, the progress an action adds, and a finished task's reward: its diamonds
// (the store tells the player diamonds come from the achievements) and a cup.
using System;
using System.Collections.Generic;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// States of a task, as AchievementTask reads them.
    /// </summary>
    const int achieveUnfinish = 0;
    const int achieveFinished = 1;
    const int achieveRewarded = 2;
    /// <summary>
    /// Actions of the table (actionIndex) a battle does: a won battle, a tank destroyed.
    /// </summary>
    const int achieveActionWin = 1;
    const int achieveActionKill = 2;

    /// <summary>
    /// The tasks of the table the player's cups unlock (unlockAmount), in its order: the player's
    /// progress where the player file has it, else not begun; and the player's cups.
    /// </summary>
    static Proto_MSG_ACHIVE_LIST achiveList(PlayerFile p)
    {
        List<Proto_MSG_ACHIVE_LIST_count> list = new List<Proto_MSG_ACHIVE_LIST_count>();
        foreach (AchievementConfig config in table<AchievementConfig>("achievement_config_bin"))
        {
            if (config.unlockAmount > p.achivePoint)
            {
                continue;
            }
            PlayerFile.Achievement a = p.achievements.Find(x => x.id == config.id);
            list.Add(a == null ? new Proto_MSG_ACHIVE_LIST_count(config.id, achieveUnfinish, 0)
                : new Proto_MSG_ACHIVE_LIST_count(a.id, a.state, a.process));
        }
        return new Proto_MSG_ACHIVE_LIST(p.achivePoint, list.ToArray());
    }

    /// <summary>
    /// The reward of a finished task, once: its diamonds and a cup; the task turns rewarded. The new
    /// diamonds and the task's new state follow, then the list with the new cup count and the tasks it
    /// unlocks. A task not finished, or rewarded already, gives nothing.
    /// </summary>
    static void getAchiveReward(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_ACHIVE_GET_REWARD req = msg as Proto_MSG_ACHIVE_GET_REWARD;
        PlayerFile.Achievement a = link.player.achievements.Find(x => x.id == req.id);
        AchievementConfig config = Array.Find(table<AchievementConfig>("achievement_config_bin"), c => c.id == req.id);
        if (a == null || config == null || a.state != achieveFinished)
        {
            return;
        }
        a.state = achieveRewarded;
        link.player.diamond += (uint)config.rewards;
        link.player.achivePoint++;
        sendMoney(link, kindDiamond);
        link.send(new Proto_MSG_ACHIVE_UPDATE(a.id, a.state, a.process));
        link.send(achiveList(link.player));
    }

    /// <summary>
    /// An action of the player (the table's actionIndex) done amount times: each unlocked, unfinished
    /// task of that action gains it, finishes at its total, and its new progress is sent.
    /// </summary>
    public static void achieveProgress(ClientLink link, int actionIndex, int amount)
    {
        foreach (AchievementConfig config in table<AchievementConfig>("achievement_config_bin"))
        {
            if (config.actionIndex != actionIndex || config.unlockAmount > link.player.achivePoint)
            {
                continue;
            }
            PlayerFile.Achievement a = link.player.achievements.Find(x => x.id == config.id);
            if (a == null)
            {
                a = new PlayerFile.Achievement();
                a.id = config.id;
                link.player.achievements.Add(a);
            }
            if (a.state != achieveUnfinish)
            {
                continue;
            }
            a.process = Math.Min(a.process + amount, config.totalAmount);
            if (a.process >= config.totalAmount)
            {
                a.state = achieveFinished;
            }
            link.send(new Proto_MSG_ACHIVE_UPDATE(a.id, a.state, a.process));
        }
    }
}
