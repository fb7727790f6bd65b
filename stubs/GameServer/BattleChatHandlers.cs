// Stand-in for the game server (stubs/GameServer): not the game's server. Battle chat handlers: a line
// said in the battle chat and an emotion picked on the fight screen go to the battle's players (the
// file's bots have no client, so the player hears its own); the server's kick, or a new login of the
// player, takes the player out of a battle.
using AutoProtoClass;

public static partial class Handlers
{
    /// <summary>
    /// A line of the battle chat; out of a battle there is no one to hear it.
    /// </summary>
    static void chatToBattle(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_CHAT_TO_BATTLE req = msg as Proto_MSG_CHAT_TO_BATTLE;
        if (battleOf(link) == null || chatRefused(link, req.content))
        {
            return;
        }
        link.send(new Proto_MSG_CHAT_BATTLE_MSG(link.player.uid, req.content, 0));
    }

    /// <summary>
    /// The emotion shows over the tank of the player who picked it.
    /// </summary>
    static void battleEmotion(ClientLink link, ProtoDataClass msg)
    {
        Proto_MSG_BATTLE_EMOTION req = msg as Proto_MSG_BATTLE_EMOTION;
        Battle battle = battleOf(link);
        if (battle == null)
        {
            return;
        }
        link.send(new Proto_MSG_BATTLE_P_EMOTION(battle.me.oid, req.emotion_id));
    }

    /// <summary>
    /// A link of the player is gone (the player logged in again): the server takes the player out
    /// of the link's battle.
    /// </summary>
    public static void dropLink(ClientLink link)
    {
        _battles.Remove(link);
    }

    /// <summary>
    /// The server takes the player out of its battle before the end (the GM command "kick"): the
    /// battle goes on without the player, counts nothing for it, and the client goes back to the
    /// main screen.
    /// </summary>
    static void kickFromBattle(ClientLink link)
    {
        if (_battles.Remove(link))
        {
            link.send(new Proto_MSG_BATTLE_KICK());
            link.flush();
        }
    }
}
