/*
 * Keeps the chat connection alive and estimates latency. A repeating timer sends a tick-stamped
 * request, replies record the round-trip in a 12-slot ring, and too many unanswered requests
 * trigger a chat re-login.
 */
using UnityEngine;
using System;
using AutoProtoClass;

public class ChatServerTime : Singleton<ChatServerTime>
{
    /// <summary>
    /// sendHeartCount minus recvHeartCount is the number of requests sent since the last reply; a
    /// reply sets the two equal.
    /// </summary>
    int sendHeartCount;
    int recvHeartCount;
    const int SEEDNUM = 12;
    int[] seeds;//存储延迟
    int seedsIndex;//当前存储index
    int _lastSendTick;
    public ChatServerTime()
    {
        seeds = new int[SEEDNUM];
        for (int i = 0; i < SEEDNUM; i++)
        {
            seeds[i] = 0;
        }
        seedsIndex = 0;
    }

    void checkHeart()
    {
        sendHeartCount++;
        _lastSendTick = System.Environment.TickCount;
        Proto_MSG_SYS_GET_CHAT req = new Proto_MSG_SYS_GET_CHAT((uint)_lastSendTick);
        req.isConfirm = false;
        NetManager.instance.sendProto(61u, req, false); 
    }

    public void initChatServerTime()
    {
        recvHeartCount = 0;
        sendHeartCount = recvHeartCount;
        _lastSendTick = System.Environment.TickCount;
        //心跳
        CommonConfig obj = GameData.itn.cfg.getCommonConfig(24);
        // Unregistering first keeps a repeated login from adding a second repeating timer.
        TimerUtil.instance.unregistRepeatFunc(onTimer);
        TimerUtil.instance.registRepeatFunc(onTimer, 5, -1);
    }

    void onTimer()
    {
        checkHeart();
        // More than 4 unanswered heartbeats in a row log in to the chat server again. The counters are
        // then resynced, so the next retry needs another 5 misses.
        if (sendHeartCount - recvHeartCount > 4)
        {
            Debug.LogError("判断chatserver的心跳连续5次无回应了,主动断开重连");
            recvHeartCount = sendHeartCount;
            NetManager.instance.sendProto(62, new Proto_MSG_SYS_LOGIN_CHAT(), true);
        }
    }

    public void onGetServerTime(int serverTime, uint requestTime)
    {
        recvHeartCount = sendHeartCount;
        // requestTime is treated as an Environment.TickCount value, like the one checkHeart sends,
        // so the difference is the round-trip in milliseconds.
        addSeed(System.Environment.TickCount - (int)requestTime);
    }

    void addSeed(int delay)
    {
        seeds[seedsIndex] = delay;
        seedsIndex++;
        if (seedsIndex >= SEEDNUM)
        {
            seedsIndex = 0;
        }
    }

    /// <summary>
    /// 单位 毫秒
    /// </summary>
    /// <returns></returns>
    public int getNetDealy()
    {
        int days = 0;
        for (int i = 0; i < SEEDNUM; i++)
        {
            days += seeds[i];
        }
        // Sums all 12 slots, counting unfilled ones as 0, and halves the mean. For example, twelve
        // 100 ms round-trips give 1200 / 12 / 2 = 50.
        days = days / SEEDNUM / 2;
        return days;
    }
}
