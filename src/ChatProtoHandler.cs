/*
 * Handles chat traffic with the server. regist ties message ids to handlers, and incoming world,
 * other, team and battle messages all pass through optionByList, which wraps each one in
 * PlayerChatData, flags it new and hands it to playChatMan. Voice payloads arrive separately and
 * are attached afterward to stored entries whose recordSvrID matches. Outgoing text goes through
 * sendChatMes and sendMes, which throttle one message id and pick the parameter layout by id.
 * Login confirmation and time replies are forwarded to ChatServerTime; other notices become
 * tooltips or dispatcher events.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using AutoProtoClass;

public class ChatProtoHandler {
        public static uint loginKey = 0;
        /// <summary>
        /// Time.time of the last send that passed validation; it is updated for every pid, though
        /// only pid 641 is checked against it.
        /// </summary>
        private static float _sendMeslastTime = 0;
        public static Dictionary<int, bool> _chatAutoVoice = new Dictionary<int, bool>();

        public ChatProtoHandler() {
        }

        /// <summary>
        /// Must run before chat messages arrive. Ids 650 and 652 use HandlProtoDelegate and receive
        /// a DynamicObj; the rest use HandlProtoDelegate2 and receive a typed ProtoDataClass.
        /// </summary>
        public static void regist() {
            NetManager.instance.registProtoCallback(60, new NetManager.HandlProtoDelegate2(UpdateChatServerTime));

            NetManager.instance.registProtoCallback(64, new NetManager.HandlProtoDelegate2(loginChatOk));

            NetManager.instance.registProtoCallback(645, new NetManager.HandlProtoDelegate2(worldMsg));

            NetManager.instance.registProtoCallback(649, new NetManager.HandlProtoDelegate2(ortherMsg));
            NetManager.instance.registProtoCallback(650, new NetManager.HandlProtoDelegate(notFind));

            NetManager.instance.registProtoCallback(652, new NetManager.HandlProtoDelegate(chatSilence));

            NetManager.instance.registProtoCallback(646, new NetManager.HandlProtoDelegate2(chatBattle));

            NetManager.instance.registProtoCallback(647, new NetManager.HandlProtoDelegate2(teamMsg));

            NetManager.instance.registProtoCallback(1791, new NetManager.HandlProtoDelegate2(chatPlayerInfo));

            NetManager.instance.registProtoCallback(656, new NetManager.HandlProtoDelegate2(openNotice));
            NetManager.instance.registProtoCallback(1792, new NetManager.HandlProtoDelegate2(canChatHandler));
            NetManager.instance.registProtoCallback(654, new NetManager.HandlProtoDelegate2(voice));
           
        }

        /// <summary>
        /// Scans both collections returned by getChatDatas(false) and getChatDatas(true) and sets
        /// the audio on every entry whose recordSvrID matches, not just the first. The event is
        /// dispatched even when nothing matched.
        /// </summary>
        private static void voice(ProtoDataClass obj)
        {
            Proto_MSG_CHAT_VOICE msgData = obj as Proto_MSG_CHAT_VOICE;
            int svid = (int)msgData.voice_id;
            byte[] record = msgData.voice;
            var dic =  GameData.itn.mp.playChatMan.getChatDatas(false);
            foreach (var item in dic)
            {
                for (  int i = 0; i < item.Value.Count; i++)
                {
                    if(item.Value[i].recordSvrID == svid)
                    {
                        item.Value[i].record = record;
                    }
                }
            }
            dic = GameData.itn.mp.playChatMan.getChatDatas(true);
            foreach (var item in dic)
            {
                for (int i = 0; i < item.Value.Count; i++)
                {
                    if (item.Value[i].recordSvrID == svid)
                    {
                        item.Value[i].record = record;
                    }
                }
            }
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_voice_data_update",svid));
        }
        /// <summary>
        /// Builds an entry with the content-only PlayerChatData constructor, stores it with the
        /// other chat data, and also shows it as a global tooltip stamped with the entry's
        /// clientCreateTime.
        /// </summary>
        public static void openNotice(ProtoDataClass obj)
        {
            Proto_MSG_CHAT_NOTICE msgData = obj as Proto_MSG_CHAT_NOTICE;
            string content = msgData.content;

            List<PlayerChatData> playerchatDatas = new List<PlayerChatData>();
            PlayerChatData data = new PlayerChatData(content);
            playerchatDatas.Add(data);
            if (playerchatDatas.Count > 0) {
                GameData.itn.mp.playChatMan.addPlayerChatData(playerchatDatas);
            }
            ToolTipManager.instance.addGlobalMes(data.Content, data.clientCreateTime, 0f, 1);
        }
        
        private static void UpdateChatServerTime(ProtoDataClass obj)
        {
            Proto_MSG_SYS_CHAT ret = obj as Proto_MSG_SYS_CHAT;
            // The cast yields null for any other message type; in that case nothing is forwarded.
            if(ret != null)
            {
                int serverTime = ret.server_unixtime;
                uint requestTime = ret.request_time;
                // ChatServerTime treats this call as the heartbeat reply, which clears the
                // unanswered count and records a round-trip sample.
                Singleton<ChatServerTime>.getInstance().onGetServerTime(serverTime, requestTime);
            }
           
        }

        private static void setChatKey(ProtoDataClass msg)
        {
        }
        private static void loginChatOk(ProtoDataClass obj)
        {
            Proto_MSG_SYS_LOGIN_CHAT_OK msgData = obj as Proto_MSG_SYS_LOGIN_CHAT_OK;
            Debug.LogWarning("chat login OK");
            // initChatServerTime resets the heartbeat counters and re-registers the repeating
            // timer, so each successful chat login restarts heartbeats from zero.
            Singleton<ChatServerTime>.getInstance().initChatServerTime();//chat服成功时才进行同步时间
        }



        private static void canChatHandler(ProtoDataClass msg)
        {
            // The raw message is passed as the event payload, so listeners must cast it to the
            // concrete type themselves.
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_can_chat", msg));
        }

        private static void chatPlayerInfo(ProtoDataClass msg)
        {
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("battle_chat_state", msg));
        }

        private static void chatBattle(ProtoDataClass msg)
        {
            // If msg is not a battle message, ret is null and optionByList matches no branch, so
            // nothing is stored.
            Proto_MSG_CHAT_BATTLE_MSG ret = msg as Proto_MSG_CHAT_BATTLE_MSG;
            optionByList(ret);

        }

        private static void teamMsg(ProtoDataClass msg)
        {
            optionByList(msg);
        }

        /// <summary>
        /// One specific content string opens a window by name instead of being sent. The method
        /// returns true in every case, including when sendMes rejects the message.
        /// </summary>
        public static bool sendChatMes(uint pid, bool showload, string content, byte[] data, int otherid = 0)
        {
            if (content == "!opengmzhaoxi")
            {
                UIManager.instance.loadWindow("pre_ui_gm_test_use", null, null, null, true, true, 0.5f, 3);
                return true;
            }
            sendMes(pid, showload, content, data, otherid);
            return true;
        }
        public static void sendMes(uint pid, bool showload, string content,byte[] data,int otherid = 0)
        {
            bool tooOften = false;
            // Only pid 641 is throttled, but the timestamp comes from any accepted send. Example:
            // an accepted pid 643 send at Time.time 10.0 followed by a pid 641 send at 12.0 gives
            // 2 < 3, so the second is refused. Refused sends leave the timestamp unchanged.
            if(pid == 641 && Time.time - _sendMeslastTime < 3)
            {
                tooOften = true;
            }
            if(tooOften)
            {
                ToolTipManager.instance.showNormalMes("发送太频繁了");
                return;
            }
            // Replacing null with an empty array lets the next check treat both cases alike: empty
            // content passes only if data carries bytes, such as a voice clip.
            if(data == null)
            {
                data = new byte[] { };
            }
            if (string.IsNullOrEmpty(content))
            { 
                if(data  == null || data.Length<=0)
                {
                    ToolTipManager.instance.showNormalMes("请输入内容");
                    return;
                }
            }
            _sendMeslastTime = Time.time;
            // Pid 643 sends otherid ahead of content and data; every other pid sends content and
            // data only.
            if (pid == 643)
            {
                 
                NetManager.instance.sendProtoParamsByLoading(pid, showload, otherid, content, data);
            }
            else
            {
                NetManager.instance.sendProtoParamsByLoading(pid, showload, content,data);
            }
        }

        private static void chatSilence(DynamicObj obj)
        {
            // The "endtime" field is read from the dynamic object, converted to int and then to a
            // date, and the end time is dispatched as the event payload.
            var time = Convert.ToInt32(obj["endtime"]);
            var endTime = DateUtil.ConvertIntDateTime(time);
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_silence", endTime));
        }

        /// <summary>
        /// The payload is ignored; only a tooltip is shown.
        /// </summary>
        private static void notFind(DynamicObj obj)
        {
            ToolTipManager.instance.showNormalMes("对方不在线！");
        }

        private static void worldMsg(ProtoDataClass obj)
        {
            optionByList(obj);

        }

        private static void ortherMsg(ProtoDataClass obj)
        {
            Proto_MSG_CHAT_OTHER_MSG msg = obj as Proto_MSG_CHAT_OTHER_MSG;
            optionByList(obj);
        }
        /// <summary>
        /// Chooses a branch by the message's runtime type and stamps a chat type code: 0 world, 1
        /// other, 3 team, 4 battle. A type matching no branch does nothing. The world message can
        /// carry many entries in its count array; the other types carry one each.
        /// </summary>
        private static void optionByList(ProtoDataClass obj)
        {
            int chatType = 0;
            if (obj is Proto_MSG_CHAT_WORLD_MSG)
            {
                chatType = 0;
                Proto_MSG_CHAT_WORLD_MSG ret = obj as Proto_MSG_CHAT_WORLD_MSG;

                List<PlayerChatData> playerchatDatas = new List<PlayerChatData>();

                for (int i = 0; i < ret.count.Length; i++)
                {
                    // Convert.ToInt32 throws OverflowException for a numeric uid outside the int
                    // range.
                    int uid = Convert.ToInt32(ret.count[i].uid);
                    string content = Convert.ToString(ret.count[i].content);

                    PlayerChatData data = new PlayerChatData(chatType, uid, content);
                    // Storing the server voice id lets the voice handler attach audio to this
                    // entry when it arrives later.
                    data.recordSvrID = (int)ret.count[i].voice_id;
                    data.isNew = true;
                    playerchatDatas.Add(data);
                }
                GameData.itn.mp.playChatMan.addPlayerChatData(playerchatDatas);
            }
            else if (obj is Proto_MSG_CHAT_OTHER_MSG)
            {
                chatType = 1;
                Proto_MSG_CHAT_OTHER_MSG ret = obj as Proto_MSG_CHAT_OTHER_MSG;
                // Both inner paths return, so a message refused with res 1 is never stored. The
                // tooltip appears only when ret.uid is the local player.
                if (ret.res == 1)//被对方拉入黑名单
                {
                    if (GameData.itn.isMeUid((int)ret.uid))
                    {
                        ToolTipManager.instance.showNormalMes("你被对方拉黑了");
                    }
                    else
                    {//自己拉黑对方
                        return;
                    }
                    return;//聊天被拒绝
                }

                int uid = Convert.ToInt32(ret.uid);
                // target_id goes into the four-argument constructor, which records the receiving
                // side alongside the sender uid.
                int tardId = Convert.ToInt32(ret.target_id);
                string content = Convert.ToString(ret.content);

                List<PlayerChatData> playerchatDatas = new List<PlayerChatData>();

                PlayerChatData data = new PlayerChatData(chatType, uid, tardId, content);
                data.recordSvrID = (int)ret.voice_id;
                data.isNew = true;
                playerchatDatas.Add(data);
                GameData.itn.mp.playChatMan.addPlayerChatData(playerchatDatas);

            }
            else if (obj is Proto_MSG_CHAT_TEAM_MSG)
            {
                // Team and battle entries use the same three-argument constructor as world entries
                // and differ only in the chat type code.
                chatType = 3;
                Proto_MSG_CHAT_TEAM_MSG ret = obj as Proto_MSG_CHAT_TEAM_MSG;

                int uid = Convert.ToInt32(ret.uid);
                string content = Convert.ToString(ret.content);

                List<PlayerChatData> playerchatDatas = new List<PlayerChatData>();

                PlayerChatData data = new PlayerChatData(chatType, uid, content);
                data.recordSvrID = (int)ret.voice_id;
                data.isNew = true;
                playerchatDatas.Add(data);
                GameData.itn.mp.playChatMan.addPlayerChatData(playerchatDatas);
            }
            else if (obj is Proto_MSG_CHAT_BATTLE_MSG)
            {
                chatType = 4;
                Proto_MSG_CHAT_BATTLE_MSG ret = obj as Proto_MSG_CHAT_BATTLE_MSG;

                int uid = Convert.ToInt32(ret.uid);
                string content = Convert.ToString(ret.content);

                List<PlayerChatData> playerchatDatas = new List<PlayerChatData>();

                PlayerChatData data = new PlayerChatData(chatType, uid, content);
                data.recordSvrID = (int)ret.voice_id;
                data.isNew = true;
                playerchatDatas.Add(data);
                GameData.itn.mp.playChatMan.addPlayerChatData(playerchatDatas);
            }

        }

        /// <summary>
        /// 收到全服广播开启组队竞技，插入聊天
        /// </summary>
        /// <param name="data"></param>
        public static void addWorleMsgByAllPlayerInvite(Proto_MSG_TEAM_INVITE_INFO data)
        {
            // Builds a world-channel (type 0) entry whose content carries link markup embedding
            // the sender's uid. It is stored, and chat_change is dispatched with a separate
            // one-item list holding the same entry.
            int  senduid = Convert.ToInt32(data.from_uid);
            string content = "我已发起组队竞技的邀请，赶紧来战吧！[url=" + senduid + "][u][C41CFF]加入[-][/u]";//其他玩家信息超链接
            PlayerChatData newPlayerChatMsg = new PlayerChatData(0, senduid, content);
            newPlayerChatMsg.isNew = true;
            //世界频道有信息
            GameData.itn.mp.playChatMan.addPlayerChatData(new List<PlayerChatData>() { newPlayerChatMsg });
            //发送更新信息
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_change", new List<PlayerChatData>() { newPlayerChatMsg }));

            // The chat view opens only when the sender is the local player and
            // TeamDungeonController is not running.
            if (!TeamDungeonController.instance.isRuning && GameData.itn.isMeUid(senduid) )//在战斗中创建则不显示聊天界面
            {
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("chat_open", 0));
            }
        }


    }
