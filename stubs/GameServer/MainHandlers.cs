// Stand-in for the game server (stubs/GameServer): not the game's server. MainHandlers: the requests of
// the main screen's small windows: signing in (and claiming the accumulated-day rewards), with the
// rewards of the game's DailySignInAward and AccumulateSignInAward tables, and activation codes.
using System;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// Results of PLAYER_SIGN, as SigninAwardUI shows them.
    /// </summary>
    const int signOk = 0;
    const int signRefused = 1;

    /// <summary>
    /// Days 32 to 34 claim the accumulated-day rewards 1 to 3.
    /// </summary>
    const int signAccFirstDay = 32;
    const int signAccCount = 3;

    /// <summary>
    /// Reasons of ACTIVE_CODE_ERROR, as SysProtoHandler shows them.
    /// </summary>
    const int codeErrorUsed = 0;
    const int codeErrorInvalid = 1;
    const int codeErrorSameKind = 2;

    /// <summary>
    /// Signs today, once, and gives the day's reward: another day of the month, or today again, is
    /// refused. An accumulated-day reward is given once, when the month has its days signed.
    /// </summary>
    static void sign(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_PLAYER_SIGN req = msg as Proto_MSG_PLAYER_SIGN;
        PlayerFile.SignIn signIn = link.player.signIn;
        int[][] reward = null;
        if (req.day >= signAccFirstDay && req.day < signAccFirstDay + signAccCount)
        {
            int bit = 1 << (req.day - signAccFirstDay);
            AccumulateSignInAwardConfig config = Array.Find(table<AccumulateSignInAwardConfig>("AccumulateSignInAward_bin"),
                c => c.id == req.day - signAccFirstDay + 1);
            if ((signIn.acc & bit) == 0 && config != null && signIn.days.Count >= config.dayCouont)
            {
                signIn.acc |= bit;
                reward = config.reward;
            }
        }
        else if (req.day == DateTime.Now.Day && !signIn.days.Contains(req.day))
        {
            signIn.days.Add(req.day);
            DailySignInAwardConfig config = Array.Find(table<DailySignInAwardConfig>("DailySignInAward_bin"), c => c.id == req.day);
            reward = config == null ? new int[0][] : config.reward;
        }
        link.send(new Proto_MSG_PLAYER_SIGN_RESULT(reward == null ? signRefused : signOk));
        if (reward != null)
        {
            giveReward(link, reward);
        }
    }

    /// <summary>
    /// Rewards as [kind, id, count]: diamonds, coins, or a skin for count hours.
    /// </summary>
    static void giveReward(ClientLink link, int[][] reward)
    {
        PlayerFile p = link.player;
        foreach (int[] r in reward)
        {
            if (r[0] == kindDiamond)
            {
                p.diamond += (uint)r[2];
            }
            else if (r[0] == kindCoin)
            {
                p.coin += (uint)r[2];
            }
            else if (r[0] == kindSkin)
            {
                addSkin(p, r[1], r[2]);
                getSkinList(link, null);
            }
            sendMoney(link, r[0]);
        }
    }

    /// <summary>
    /// A known, unused code of a kind not yet taken gives its diamonds; otherwise the reason.
    /// </summary>
    static void enterActiveCode(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_SYS_ENTER_ACTIVE_CODE req = msg as Proto_MSG_SYS_ENTER_ACTIVE_CODE;
        PlayerFile p = link.player;
        PlayerFile.ActiveCode code = p.activeCodes.Find(c => c.code == req.code.Trim());
        if (code == null)
        {
            link.send(new Proto_MSG_SYS_ACTIVE_CODE_ERROR(codeErrorInvalid));
            return;
        }
        if (code.used)
        {
            link.send(new Proto_MSG_SYS_ACTIVE_CODE_ERROR(codeErrorUsed));
            return;
        }
        if (p.activeCodes.Exists(c => c.used && c.kind == code.kind))
        {
            link.send(new Proto_MSG_SYS_ACTIVE_CODE_ERROR(codeErrorSameKind));
            return;
        }
        code.used = true;
        p.diamond += code.diamond;
        link.send(new Proto_MSG_PLAYER_DIAMOND(p.diamond));
    }
}
