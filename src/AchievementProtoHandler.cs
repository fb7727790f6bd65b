/*
 * Receives achievement messages: id 302 replaces the whole task list and cup count in
 * achievementManager, and id 304 updates one task. Both then dispatch achievement_update so views
 * can refresh.
 */
using UnityEngine;
using AutoProtoClass;

public class AchievementProtoHandler
{
        public AchievementProtoHandler() {
        }

        public static void regist() {
            NetManager.instance.registProtoCallback(302u, achiveLst);
            NetManager.instance.registProtoCallback(304u, updateAchive);
        }

        private static void achiveLst(ProtoDataClass protoData) {
            var list = (protoData as Proto_MSG_ACHIVE_LIST).count;
            var mgr = GameData.itn.mp.achievementManager;
            // Clearing first makes the list message a full snapshot, so tasks absent from it are
            // dropped.
            mgr.tasks.Clear();
            mgr.awardCupCount = (int)(protoData as Proto_MSG_ACHIVE_LIST).achive_point;
            for (int i = 0; i < list.Length; i++) {
                var task = new AchievementTask(list[i].id, list[i].state, list[i].process);
                mgr.add(task);
            }
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("achievement_update", 1));
        }

        private static void updateAchive(ProtoDataClass protoData) {
            var msg = protoData as Proto_MSG_ACHIVE_UPDATE;
            var mgr = GameData.itn.mp.achievementManager;
            mgr.update(new AchievementTask(msg.id, msg.state, msg.process));
            // State 2 also raises achievement_tishi with the task id. The payload of
            // achievement_update differs between the two handlers: 1 here, "update" below.
            if(msg.state == 2) {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("achievement_tishi", msg.id));
            }
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("achievement_update", "update"));
        }
    }
