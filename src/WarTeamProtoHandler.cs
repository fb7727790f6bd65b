/*
 * Routes team-related server packets to client reactions. regist binds each numeric protocol ID to
 * a private static handler on NetManager, and each handler downcasts the incoming ProtoDataClass
 * to its concrete packet type. Handlers then show a tooltip, dispatch a named MvcEventDispatcher
 * event that carries the packet so views can refresh, update GameData's team id, or do a mix of
 * these. The invite and apply notifications need the main UI; when it is missing they register a
 * repeating TimerUtil callback that waits for it, shows the reminder, and unregisters itself.
 * regist must run before these packets arrive, since the handlers are reachable only through it.
 */
using UnityEngine;
using AutoProtoClass;


//按照详细的Proto进行接收数据
//改方法中用来监听战队协议
public  class WarTeamProtoHandler  
{

    /// <summary>
    /// Holds the most recent invite packet received by WarTeamInviteInfo, and each new invite
    /// overwrites it. It is written before the main-UI check, so it is set even when the reminder
    /// is deferred.
    /// </summary>
    public static Proto_MSG_MARINES_INVITE_INFO inviteInfo;

    
    

    //注册战队接受的相关协议
    public static void regist()
    {
        //WarTeamCreateError
        NetManager.instance.registProtoCallback((uint)403, WarTeamCreateError);
        //WarTeamCreateOK
        NetManager.instance.registProtoCallback((uint)404, WarTeamCreateOK);
        //WarTeamJOINOK
        NetManager.instance.registProtoCallback((uint)407, WarTeamJOINOK);
        //WarTeamJOINError
        NetManager.instance.registProtoCallback((uint)406, WarTeamJOINError);
        //WarTeamPrepareList
        NetManager.instance.registProtoCallback((uint)409, WarTeamPrepareList);

        //WarTeamFindResult
        NetManager.instance.registProtoCallback((uint)411, WarTeamFindResult);

        //WarTeamKICKError
        NetManager.instance.registProtoCallback((uint)413, WarTeamKICKError);
        //WarTeamKICKOK
        NetManager.instance.registProtoCallback((uint)414, WarTeamKICKOK);

        //WarTeamAPPLIES
        NetManager.instance.registProtoCallback((uint)417, WarTeamAPPLIES);
        //WarTeamREPLYERROR
        NetManager.instance.registProtoCallback((uint)416, WarTeamREPLYERROR);

        //WarTeamInfo
        NetManager.instance.registProtoCallback((uint)420, WarTeamInfo);
        //WarTeamChangeLeaderError
        NetManager.instance.registProtoCallback((uint)422, WarTeamChangeLeaderError);
        //WarTeamChangeLeaderOK
        NetManager.instance.registProtoCallback((uint)423, WarTeamChangeLeaderOK);

        //WarTeamChangeInfoError
        NetManager.instance.registProtoCallback((uint)425, WarTeamChangeInfoError);

        //WarTeamInviteInfo
        NetManager.instance.registProtoCallback((uint)427, WarTeamInviteInfo);
        //WarTeamReplyInviteError
        NetManager.instance.registProtoCallback((uint)429, WarTeamReplyInviteError);

        //WarTeamGuanZhu
        NetManager.instance.registProtoCallback((uint)435, WarTeamGuanZhu);

        //WarTeamExitOk
        NetManager.instance.registProtoCallback((uint)444, WarTeamExitOk);

        //WarTeamDistoryRESULT
        NetManager.instance.registProtoCallback((uint)436, WarTeamDistoryRESULT);

        //WarTeamMember
        NetManager.instance.registProtoCallback((uint)432, WarTeamMember);
        //WarTeamApplyNotify
        NetManager.instance.registProtoCallback((uint)448, WarTeamApplyNotify);
        //WarTeamFocusOk
        NetManager.instance.registProtoCallback((uint)443, WarTeamFocusOk);
        //marines_ApplyOK
        NetManager.instance.registProtoCallback((uint)451, WarTeamApplyOk);

        //Proto_MSG_MARINES_SEND_EVENT
        NetManager.instance.registProtoCallback((uint)439, WarTeamGetEventOk);
        //任命副队
        NetManager.instance.registProtoCallback((uint)453, WarTeamAppointResponse);
        //任命副队通知
        NetManager.instance.registProtoCallback((uint)454, WarTeamAppointNotice);
        //撤销副队结果
        NetManager.instance.registProtoCallback((uint)456, WarTeamResignResponse);
        
    }

    /// <summary>
    /// 403 
    /// Proto_MSG_MARINES_CREATE_RESULT --err
    /// </summary>
    private static void WarTeamCreateError(ProtoDataClass msg)
    {
        // The cast uses as, so a packet of another type yields null rather than throwing; the
        // handlers below that test for null rely on this.
        Proto_MSG_MARINES_CREATE_ERROR info = msg as Proto_MSG_MARINES_CREATE_ERROR;

        int reason = info.reason;
        string mes;
        // The nested ternary maps reason 0 to the not-enough-diamonds text, 1 to the level text, 2
        // to the already-in-team text, and any other value to the duplicate-name text; for
        // example, reason 7 shows the duplicate-name message.
        mes = reason == 0 ? "钻石不够" : (reason == 1 ? "等级不够" : ((reason == 2 ? "已在战队中" : "重名")));
        ToolTipManager.instance.showNormalMes(mes);
    }
    /// <summary>
    /// 404
    /// Proto_MSG_MARINES_CREATE_RESULT --ok
    /// </summary>
    private static void WarTeamCreateOK(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CREATE_MARINS_OK info = msg as Proto_MSG_MARINES_CREATE_MARINS_OK;

        

        int state = info.marines_state;
        int id = info.marines_id;
        string mes;
        // State 0 means the team is still in preparation. Any other state shows the success text
        // with the id appended by string concatenation, so id 1024 ends the message with 1024.
        mes = state == 0 ? "正在筹备中" : "创建成功！战队ID为：" + id;

        // The event is dispatched before the tooltip and carries the whole packet, so listeners
        // can read both the state and the id.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_after_create_warteam", info));

        ToolTipManager.instance.showNormalMes(mes);
    }
    /// <summary>
    /// 406
    /// </summary>
    private static void WarTeamJOINError(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_JOIN_ERROR info = msg as Proto_MSG_MARINES_JOIN_ERROR;

        int reason = info.reason;
        string mes;
        // Only reason 0 gets the already-in-team text; every nonzero reason shows the cooldown
        // text.
        mes = reason == 0 ? "已经有战队" : "冷却中";

        ToolTipManager.instance.showNormalMes(mes);
    }

    /// <summary>
    /// Handler for 407. It shows the success tip and passes only the team id, not the packet, to
    /// the refresh event.
    /// </summary>
    private static void WarTeamJOINOK(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_JOIN_OK info = msg as Proto_MSG_MARINES_JOIN_OK;

        ToolTipManager.instance.showNormalMes("申请成功！");
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_after_prepare_apply",info.marines_id));
    }


    /// <summary>
    /// 409
    /// </summary>
    private static void WarTeamPrepareList(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_PREPARE_LIST info = msg as Proto_MSG_MARINES_PREPARE_LIST;


        // The prepare list is not interpreted here; the packet is handed whole to the listeners of
        // this event.
        EventSimpleParam ep = new EventSimpleParam("get_prepare_war_team_info",info );
        MvcEventDispatcher.instance.dispatch(ep);
    }
    /// <summary>
    /// 411
    /// </summary>
    private static void WarTeamFindResult(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_FIND_RESULT info = msg as Proto_MSG_MARINES_FIND_RESULT;


        // Search results are forwarded unchanged to the find-view listeners.
        EventSimpleParam ep = new EventSimpleParam("get_war_team_find_info", info);
        MvcEventDispatcher.instance.dispatch(ep);
    }

    /// <summary>
    /// 413 
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamKICKError(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_KICK_ERROR info = msg as Proto_MSG_MARINES_KICK_ERROR;
        // Starts empty and is assigned by whichever of the two reason checks matches; the checks
        // are independent ifs, not else-if.
        string mes = string.Empty;
        if (info.reason == (int)Proto_MSG_MARINES_KICK_ERROR.reason_no_power) //权限不够
        {
            mes = "权限不够";
        }
        if (info.reason == (int)Proto_MSG_MARINES_KICK_ERROR.reason_not_in_marines)//不在战队中
        {
            mes = "不在战队中";
        }
        ToolTipManager.instance.showNormalMes(mes);
    }
    /// <summary>
    /// 414
    /// Proto_MSG_MARINES_KICK_OK
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamKICKOK(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_KICK_OK info = msg as Proto_MSG_MARINES_KICK_OK;

        // A successful kick shows no tooltip here; any feedback is left to the listeners of the
        // refresh event.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_view_after_kick_player_success", info));
    }
    /// <summary>
    /// 417
    /// Proto_MSG_MARINES_APPLIES
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamAPPLIES(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_APPLIES info = msg as Proto_MSG_MARINES_APPLIES;
        // The null check means a packet of another type produces no event instead of a dispatch
        // carrying null.
        if (info != null)
        {
            EventSimpleParam ep = new EventSimpleParam("get_apply_war_team_info", info);
            MvcEventDispatcher.instance.dispatch(ep);
        }
    }
    /// <summary>
    /// 416
    /// Proto_MSG_MARINES_REPLY_ANSWER
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamREPLYERROR(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_REPLY_RESPONSE info = msg as Proto_MSG_MARINES_REPLY_RESPONSE;

        // Each reason constant is tested by its own if. If several matched, the last assignment
        // would win, so the order of these checks decides the text.
        string mes = string.Empty;
        if(info.reason == (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_ok)
        {
            mes = "操作成功！";
        }
        if(info.reason == (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_full)
        {
            mes = "战队人数已满！";
        }
        if(info.reason == (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_applit_in_other)
        {
            mes = "申请人已加入其他战队！";
        }
        if(info.reason == (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_applit_in_self)
        {
            mes = "申请人已加入本战队！";
        }
        if(info.reason == (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_not_in_applit)
        {
            mes = "不在申请列表中！";
        }
        if(info.reason == (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_no_power)
        {
            mes = "权限不够";
        }

        // The apply view is refreshed for every reason except full and no-power. For example, a
        // success or an applicant who already joined another team triggers a refresh, while a full
        // team leaves the view as it was.
        if(info.reason != (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_full &&
            info.reason != (int)Proto_MSG_MARINES_REPLY_RESPONSE.reason_no_power)
        {
            EventSimpleParam ep = new EventSimpleParam("refresh_view_after_process_apply_view",info);
            MvcEventDispatcher.instance.dispatch(ep);
        }

        // The tooltip is shown after the refresh event has been dispatched.
        ToolTipManager.instance.showNormalMes(mes);
    }

    /// <summary>
    /// 420
    /// Proto_MSG_MARINES_INFO
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamInfo(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_INFO info = msg as Proto_MSG_MARINES_INFO;

        // Team info is only forwarded; no tooltip or GameData change happens here.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_after_get_warteam_info",info));
    }
    /// <summary>
    /// 422
    /// Proto_MSG_MARINES_CHANGE_LEADER_ERROR
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamChangeLeaderError(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CHANGE_LEADER_ERROR info = msg as Proto_MSG_MARINES_CHANGE_LEADER_ERROR;

        // The packet's fields are not read, so every 422 shows the same failure text.
        ToolTipManager.instance.showNormalMes("更改队长失败！");
    }
    /// <summary>
    /// 423
    /// Proto_MSG_MARINES_CHANGE_LEADER_OK
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamChangeLeaderOK(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CHANGE_LEADER_OK info = msg as Proto_MSG_MARINES_CHANGE_LEADER_OK;

        ToolTipManager.instance.showNormalMes("更改队长成功！");
        // The success tip is shown before the refresh event, the reverse of the create handler's
        // order.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_view_after_change_leader",info));
    }

    /// <summary>
    /// 425
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamChangeInfoError(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_CHANGE_INFO_RESULT info = msg as Proto_MSG_MARINES_CHANGE_INFO_RESULT;

        int reason = info.reason;
        string mes;
        // Although it is registered as the error handler, this packet also reports success: reason
        // 3 is the only value that dispatches a refresh.
        if(reason == 3)
        {
            mes = "修改成功！";
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_view_after_change_warteam_info", info));
        }
        else
        {
             // Reason 0 shows the no-permission text and 1 the cost text. Any other value except
             // 3, such as 2, shows the duplicate-name text.
             mes = reason == 0 ? "不够权限" : (reason == 1 ? "费用不够" : ("重名"));
        }

        ToolTipManager.instance.showNormalMes(mes);
    }

    /// <summary>
    /// 427
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamInviteInfo(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_INVITE_INFO info = msg as Proto_MSG_MARINES_INVITE_INFO;

        inviteInfo = info;
        // When mainUI is null there is nowhere to add the reminder, so it is deferred by polling
        // instead of being dropped.
        if(UIManager.instance.mainUI == null)
        {
            // The callback stays registered until CheckShowInviteInfo finds mainUI and unregisters
            // itself.
            TimerUtil.instance.registRepeatFunc(CheckShowInviteInfo,0.5f,-1);

        }
        else
        {
            doShowInviteInfo();
        }
    }

    private static void CheckShowInviteInfo()
    {
        // The reminder is shown first and the callback unregistered afterwards, so the reminder
        // appears on the first check that finds the main UI.
        if (UIManager.instance.mainUI != null)
        {
            doShowInviteInfo();
            TimerUtil.instance.unregistRepeatFunc(CheckShowInviteInfo);
        }
    }

    private static void doShowInviteInfo()
    {
        // The reminder does not carry inviteInfo. It is a new notify packet whose constructor
        // argument, 3, differs from the apply path's 4.
        Proto_MSG_SNS_NOTIFY np = new Proto_MSG_SNS_NOTIFY(3);
        // An empty event name is used because the param is passed directly to addNewInfoRemaind
        // rather than dispatched.
        EventSimpleParam param = new EventSimpleParam(string.Empty, np);
        UIManager.instance.mainUI.addNewInfoRemaind(param);
    }

    /// <summary>
    /// 429
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamReplyInviteError(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_REPLY_INVITE_ANSWER info = msg as Proto_MSG_MARINES_REPLY_INVITE_ANSWER;

        // The three answer checks are independent. An answer that matches none of them shows no
        // tooltip but still reaches the refresh event below.
        if (info != null && info.answer == (int)Proto_MSG_MARINES_REPLY_INVITE_ANSWER.reason_ok)
        {
            ToolTipManager.instance.showNormalMes("加入战队成功！");
        }
        if (info != null && info.answer == (int)Proto_MSG_MARINES_REPLY_INVITE_ANSWER.reason_full)
        {
            ToolTipManager.instance.showNormalMes("加入失败，战队人数已满！");
        }
        if (info != null && info.answer ==(int)Proto_MSG_MARINES_REPLY_INVITE_ANSWER.reason_been_marinesed)
        {
            ToolTipManager.instance.showNormalMes("加入失败，已在战队中！");
        }

        // Only the answer code, not the packet, is sent to listeners.
        MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_view_after_reply_invite", info.answer));
    }

    /// <summary>
    /// 435
    /// Proto_MSG_MARINES_SEND_MARINES_TO_FANS
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamGuanZhu(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_SEND_MARINES_TO_FANS info = msg as Proto_MSG_MARINES_SEND_MARINES_TO_FANS;

        // The follow-list packet is forwarded whole to its view.
        EventSimpleParam ep = new EventSimpleParam("get_guanzhu_war_team_info", info);
        MvcEventDispatcher.instance.dispatch(ep); 
    }
     
    /// <summary>
    /// 444
    /// Proto_MSG_MARINES_EXIT_OK
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamExitOk(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_EXIT_OK info = msg as Proto_MSG_MARINES_EXIT_OK;
        // Only result_ok clears the team and refreshes. reason_exit_forbid shows the one-hour
        // text, and any other value does nothing.
        if (info.result == (int)Proto_MSG_MARINES_EXIT_OK.result_ok)
        {
            ToolTipManager.instance.showNormalMes("退出战队成功！");
            // The team id is reset before dispatching, so listeners that read GameData already see
            // no team.
            GameData.itn.mp.marines_id = 0;
            EventSimpleParam ep = new EventSimpleParam("refresh_view_after_exit_warteam", info);
            MvcEventDispatcher.instance.dispatch(ep);
        }
        else if(info.result == (int)Proto_MSG_MARINES_EXIT_OK.reason_exit_forbid)
        {
            ToolTipManager.instance.showNormalMes("1小时内不能退出战队！");
        }
    }

    /// <summary>
    /// 436
    /// Proto_MSG_MARINES_DISSOLVE_RESULT
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamDistoryRESULT(ProtoDataClass msg)
    {
        // Dissolution is handled the same way every time: the packet's fields are not inspected.
        Proto_MSG_MARINES_DISSOLVE_RESULT info = msg as Proto_MSG_MARINES_DISSOLVE_RESULT;

        ToolTipManager.instance.showNormalMes("战队已解散！");
        GameData.itn.mp.marines_id = 0;

        // Reuses the exit event name, so views react to a dissolved team the same way as to
        // leaving it.
        EventSimpleParam ep = new EventSimpleParam("refresh_view_after_exit_warteam", info);
        MvcEventDispatcher.instance.dispatch(ep);
    }

    /// <summary>
    /// 432
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamMember(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_SEND_MEMBER info = msg as Proto_MSG_MARINES_SEND_MEMBER;
        // Member lists are forwarded whole to the member view.
        EventSimpleParam ep = new EventSimpleParam("refresh_view_after_get_warteam_member", info);
        MvcEventDispatcher.instance.dispatch(ep);
    }

    /// <summary>
    /// 448
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamApplyNotify(ProtoDataClass msg)
    {
        // The packet's contents are not used; its arrival alone triggers the apply reminder.
        Proto_MSG_MARINES_APPLIES_NOTIFY info = msg as Proto_MSG_MARINES_APPLIES_NOTIFY;

        if (UIManager.instance.mainUI == null)
        {
            // Uses the same deferral as invites, but with its own callback, so the two pollers are
            // registered and unregistered independently.
            TimerUtil.instance.registRepeatFunc(CheckShowApplyInfo, 0.5f, -1);

        }

        else
        {
            doShowApplyInfo();
        }
    }

    private static void CheckShowApplyInfo()
    {
        if (UIManager.instance.mainUI != null)
        {
            doShowApplyInfo();
            TimerUtil.instance.unregistRepeatFunc(CheckShowApplyInfo);
        }
    }

    private static void doShowApplyInfo()
    {
        // Constructor argument 4 separates this reminder from the invite reminder's 3.
        Proto_MSG_SNS_NOTIFY np = new Proto_MSG_SNS_NOTIFY(4);
        EventSimpleParam param = new EventSimpleParam(string.Empty, np);
        UIManager.instance.mainUI.addNewInfoRemaind(param);
    }

    /// <summary>
    /// 443 
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamFocusOk(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_FOCUS_OK info = msg as Proto_MSG_MARINES_FOCUS_OK;
        if(info != null)
        {
            // Only the two known results get a tooltip, but the refresh event is sent for any
            // packet that passed the cast.
            if(info.result == (int)Proto_MSG_MARINES_FOCUS_OK.reason_uncare_ok)
            {
                ToolTipManager.instance.showNormalMes("已取消关注！");
            }
            else if(info.result == (int)Proto_MSG_MARINES_FOCUS_OK.reason_care_ok)
            {
                ToolTipManager.instance.showNormalMes("关注成功！");
            }
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("refresh_view_after_focus_ok", info));
        }
    }

    /// <summary>
    /// 451
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamApplyOk(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_APPLY_OK info = msg as Proto_MSG_MARINES_APPLY_OK;

        if (info != null)
        {
            // Stores the joined team id in GameData before the refresh, so the war system view
            // sees the new id.
            GameData.itn.mp.marines_id = info.marines_id;
            // The window is looked up by its key and refreshed only when it exists and is open;
            // updateByModle receives null rather than this packet.
            WarSystemUI ui = UIManager.instance.getWiondowBase("pre_ui_war_system") as WarSystemUI;
            if (ui != null && ui.isOpen)
                ui.updateByModle(null);
        }
    }

    /// <summary>
    /// 439 
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamGetEventOk(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_SEND_EVENT info = msg as Proto_MSG_MARINES_SEND_EVENT;

        if (info != null)
        {

            // Team events reach listeners only when the cast succeeded.
            EventSimpleParam ep = new EventSimpleParam("refresh_view_after_get_warteam_event", info);
            MvcEventDispatcher.instance.dispatch(ep);
        }
    }

    /// <summary>
    /// Proto_MSG_MARINES_APPOINT_RESPONSE  # 战队任命副队
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamAppointResponse(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_APPOINT_RESPONSE info = msg as Proto_MSG_MARINES_APPOINT_RESPONSE;

        if (info != null)
        {
            // res 0 is the only value that refreshes views. Values 1 and 2 only show their
            // reasons, and any other value does nothing.
            if (info.res == 0)
            {
                ToolTipManager.instance.showNormalMes("任命成功！");
                EventSimpleParam ep = new EventSimpleParam("refresh_view_after_appoint_job", info);
                MvcEventDispatcher.instance.dispatch(ep);
            }
            else if (info.res == 1)
            {
                ToolTipManager.instance.showNormalMes("你不是队长！");
            }
            else if (info.res == 2)
            {
                ToolTipManager.instance.showNormalMes("战队最多两个副队长！");
            }
        }
    }

    /// <summary>
    /// Proto_MSG_MARINES_APPOINT_NOTICE # 战队任命副队通知
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamAppointNotice(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_APPOINT_NOTICE info = msg as Proto_MSG_MARINES_APPOINT_NOTICE;
        if (info != null)
        {
            if (info.res == 0)
            {
                string mess = string.Empty;
                // isMeUid checks the notice's uid, cast to int, against the local player, to
                // choose between the second-person text and one built from info.name.
                if (GameData.itn.isMeUid((int)info.uid))
                {
                    mess = string.Format("你被任命为副队长！");
                }
                else
                {
                    mess = string.Format("{0}被任命为副队长！",info.name);
                }
                ToolTipManager.instance.showNormalMes(mess);
            }
            else if (info.res == 1)
            {
                string mess = string.Empty;
                if (GameData.itn.isMeUid((int)info.uid))
                {
                    mess = string.Format("你被撤销副队长！");
                }
                else
                {
                    mess = string.Format("{0}被撤销副队长！", info.name);
                }
                ToolTipManager.instance.showNormalMes(mess);
            }
        }

        // The tooltip is shown for any player named in the notice, but the refresh event fires
        // only when that player is the local one.
        if (GameData.itn.isMeUid((int)info.uid))
        {
            EventSimpleParam ep = new EventSimpleParam("refresh_view_after_appoint_notice", info);
            MvcEventDispatcher.instance.dispatch(ep);
        }
    }

    /// <summary>
    /// Proto_MSG_MARINES_RESIGN_RESPONSE # 战队撤销副队结果
    /// </summary>
    /// <param name="msg"></param>
    private static void WarTeamResignResponse(ProtoDataClass msg)
    {
        Proto_MSG_MARINES_RESIGN_RESPONSE info = msg as Proto_MSG_MARINES_RESIGN_RESPONSE;

        // Only res 0 produces feedback and a refresh; any other result is silent.
        if(info != null && info.res == 0)
        {
            ToolTipManager.instance.showNormalMes("撤销职位成功！");
            EventSimpleParam ep = new EventSimpleParam("refresh_view_after_remove_job", info);
            MvcEventDispatcher.instance.dispatch(ep);
        }

    }
}
