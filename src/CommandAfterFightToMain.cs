/*
 * Holds commands that must wait until the game is back in its normal main state, used here for
 * item-give protos that arrive during a fight. addCommand stores, for give protos, whether the box
 * system is full at arrival time in data2, appends the command, and runs execute at once if the
 * team dungeon is not running. execute removes and handles each ProtoCMDAtMain command only while
 * GameModeController reports a normal state; otherwise the command stays queued for a later
 * execute. openBoxRet branches on the proto's reason code to show messages, dispatch events or
 * update counts.
 */
using UnityEngine;
using System.Collections.Generic;
using AutoProtoClass;

public class CommandAfterFightToMain {
    static CommandAfterFightToMain __instance = null;
    public static CommandAfterFightToMain instance
    {
        get
        {
            if (__instance == null)
            {
                __instance = new CommandAfterFightToMain();
            }
            return __instance;
        }
    }
    public List<CommandBase> _cmds = new List<CommandBase>();

    public void execute()
    {
        for (int i = 0; i < _cmds.Count; i++)
        {
            CommandBase cmd = _cmds[i];
            if (CommandName.ProtoCMDAtMain == cmd.command &&
                GameModeController.instance.isNormalState(GameModeController.instance.curState))
            {
                // Removing an item and decrementing i keeps the loop on the next item. For
                // example, removing index 0 of 3 sets i to -1, and the loop's increment moves it
                // to 0, the former index 1.
                _cmds.RemoveAt(i);
                i--;
               
                // A matching command whose data is not a give proto is still removed but does
                // nothing.
                if (cmd.data is ProtoDataClass)
                {
                    ProtoDataClass proto = cmd.data as ProtoDataClass;
                    if (proto.getProtoID() == (uint)MSG.MSG_MAKE_GIVES)
                    {
                        //打开宝箱
                        openBoxRet(proto , cmd.data2);
                       
                    }
                    
                }
            }
        }
        
    }

    static void openBoxRet(ProtoDataClass protoData ,object data2)
    {
        Proto_MSG_MAKE_GIVES proto = protoData as Proto_MSG_MAKE_GIVES;
        int reason = (protoData as Proto_MSG_MAKE_GIVES).reason;
        // Reasons 11 and 8 show a diamond message, 2 opens the box UI and asks for items, 3 adds a
        // skin, and 1 shows a goods tip.
        if (reason == 11)
        {//挂机掉落
            MessageBoxManager.instance.addMes("获得 钻石 X" + proto.count[0].num, null, null);
        }
        else if (reason == 8)
        {//每日签到
            MessageBoxManager.instance.addMes("获得 钻石 X" + proto.count[0].num, null, null);
            
        }
        else if (reason == 2)
        {//宝箱
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("makesystem_open_baoxiangbyproto", protoData));
                BoxSystemManager.instance.sendGetItemProto();
        }
        else if (reason == 3)
        {
            MvcEventDispatcher.instance.dispatch(new EventSimpleParam("makesystem_add_skin", (protoData as Proto_MSG_MAKE_GIVES).count[0].id));
        } 
        else if (reason == 1)
        {
            Goods goods = GoodsFactory.createGood((int)proto.count[0].type, (int)proto.count[0].id, proto.count[0].num);
            // A give with type 9 and id 10 also adds to the role's name-change card count and
            // tells the player info views to refresh.
            if (proto.count[0].type == 9 && proto.count[0].id == 10)
            {
                GameData.itn.mp.role.changeNameCard += proto.count[0].num;
                MvcEventDispatcher.instance.dispatch(new EventSimpleParam("player_change_info_res", "changeNameCardUpdate"));
            }
            ToolTipManager.instance.showGameTipFrameNoReturn("恭喜你获得了" + goods.name);
        }
        // This runs for every reason. A type 8 item updates the get-box UI with the fullness flag,
        // and the cast relies on addCommand having stored a bool in data2.
        if (proto.count.Length > 0)
        {
            if (((int)proto.count[0].type) == 8)
            {
                ToolTipManager.instance.getBoxUI.updateByCMD(proto, (bool)data2);
            }
        }
    }
    /// <summary>
    /// 如果战斗结束执行此命令 （针对宝箱开启尸斗结束）
    /// </summary>
    public void addCommand(CommandBase cmd)
    {
        if (cmd.data is ProtoDataClass)
        {
            ProtoDataClass proto = cmd.data as ProtoDataClass;
            if (proto.getProtoID() == (uint)MSG.MSG_MAKE_GIVES)
            {//宝箱开启
                Proto_MSG_MAKE_GIVES givesProto = proto as Proto_MSG_MAKE_GIVES;
                //判断是否满了
                cmd.data2 = BoxSystemManager.instance.isFull;
            }
        }
        _cmds.Add(cmd);
        // Outside a running team dungeon, the queue is processed right away, including any
        // commands left over from earlier calls.
        if (!TeamDungeonController.instance.isRuning)
        {
            execute();
        }
    }
}

/// <summary>
/// Plain holder for a command name and up to two payloads; data2 defaults to null.
/// </summary>
public class CommandBase
{
    public string command = string.Empty;
    public object data;
    public object data2;
    public CommandBase(string command, object data,object data2 = null)
    {
        this.command = command;
        this.data = data;
        this.data2 = data2;
    }
}

public class CommandName
{
    public const string ProtoCMDAtMain = "proto_cmd_at_main";
}
