// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile.Notice: the
// server's notices (CHAT_NOTICE) the player hears.
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// Sent after each login, one message each, in order.
    /// </summary>
    public List<string> serverNotices = new List<string>();
}
