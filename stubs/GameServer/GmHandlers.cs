// Stand-in for the game server (stubs/GameServer): not the game's server. The GM command handler: the
// lines of 651 CHAT_GM_CMD that GMCodeUI and DebugUI send, carried out on the in-memory player, who hears
// of the change as of any other (diamonds, base info, gives, a reset's items and skins).
using System;
using System.Reflection;
using System.Text.Json.Serialization;
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// What "give" gives, as DebugUI's buttons send it: give 1 1 n coins, give 2 1 n diamonds; give 9
    /// id n items, the bag's kind. give 14 1 n, the pink diamonds, gives diamonds too: the client has
    /// no other diamonds (Landebex.pinkDiamond is read nowhere; the tank factory's red diamond cost
    /// reads the diamonds).
    /// </summary>
    const int gmGiveCoin = 1;
    const int gmGiveDiamond = 2;
    const int gmGivePinkDiamond = 14;

    /// <summary>
    /// "give kind id count", "lv n", "kick" (out of the battle) and "reset"; any other line, or one whose numbers don't read, changes
    /// nothing and is only logged.
    /// </summary>
    static void gmCmd(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_CHAT_GM_CMD req = msg as Proto_MSG_CHAT_GM_CMD;
        PlayerFile p = link.player;
        string[] args = req.cmd.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
        int[] nums = new int[args.Length];
        for (int i = 1; i < args.Length; i++)
        {
            if (!int.TryParse(args[i], out nums[i]))
            {
                args = new string[0];
                break;
            }
        }
        if (args.Length == 4 && args[0] == "give" && nums[3] > 0)
        {
            if (nums[1] == gmGiveCoin)
            {
                p.coin += (uint)nums[3];
                sendMoney(link, kindCoin);
                return;
            }
            if (nums[1] == gmGiveDiamond || nums[1] == gmGivePinkDiamond)
            {
                p.diamond += (uint)nums[3];
                sendMoney(link, kindDiamond);
                return;
            }
            if (nums[1] == kindItem)
            {
                addItem(p, nums[2], nums[3]);
                link.send(new Proto_MSG_MAKE_GIVES(givesReasonGain, new Proto_MSG_MAKE_GIVES_count[] {
                    new Proto_MSG_MAKE_GIVES_count(kindItem, nums[2], nums[3]) }));
                return;
            }
        }
        if (args.Length == 1 && args[0] == "kick")
        {
            kickFromBattle(link);
            return;
        }
        if (args.Length == 1 && args[0] == "reset")
        {
            resetPlayer(link);
            return;
        }
        if (args.Length == 2 && args[0] == "lv" && nums[1] > 0)
        {
            p.lv = nums[1];
            getBaseInfo(link, new Proto_MSG_PLAYER_GET_BASE_INFO(p.uid));
            return;
        }
        GameServer.log("GM command not carried out: " + req.cmd);
    }

    /// <summary>
    /// The player as the player file started him: every field read from the file again, but for
    /// what the file doesn't hold (the match's team, match and invites sent), which the client has
    /// been told of and keeps; he hears of his money, base info, items and skins.
    /// </summary>
    static void resetPlayer(ClientLink link)
    {
        PlayerFile start = PlayerFile.load(link.server.settings.playerFile);
        foreach (FieldInfo field in typeof(PlayerFile.Match).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.IsDefined(typeof(JsonIgnoreAttribute)))
            {
                field.SetValue(start.match, field.GetValue(link.player.match));
            }
        }
        foreach (FieldInfo field in typeof(PlayerFile).GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            field.SetValue(link.player, field.GetValue(start));
        }
        sendMoney(link, kindDiamond);
        sendMoney(link, kindCoin);
        getMakeItemsInfo(link, null);
        getSkinList(link, null);
    }
}
