// Stand-in for the game server (stubs/GameServer): not the game's server. The server's notices: the
// lines of the player file that the client shows in its scrolling global message and keeps in the chat.
using AutoProtoClass;

public static partial class Handlers
{
    static void pushServerNotices(ClientLink link)
    {
        foreach (string notice in link.player.serverNotices)
        {
            link.send(new Proto_MSG_CHAT_NOTICE(notice));
        }
    }
}
