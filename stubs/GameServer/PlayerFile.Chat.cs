// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile, the chat and mail
// part: what the other players (of players) have said in the channels, the words the server refuses,
// the player's silence, and the attachments of the mails.
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// A line another player (uid, of players) said: channel 0 world, 1 private (to the player),
    /// 3 team. The server sends them at the chat login.
    /// </summary>
    public class ChatLine
    {
        public uint uid;
        public int channel;
        public string content = string.Empty;
    }

    /// <summary>
    /// Goods in mail mailId: type as the client's goods (1 diamonds, 9 an item, 11 coins), id and
    /// num; taken once the player has them.
    /// </summary>
    public class MailAttach
    {
        public int mailId;
        public int type;
        public int id;
        public int num;
        public bool taken;
    }

    public List<ChatLine> chatLines = new List<ChatLine>();
    /// <summary>
    /// A line holding one of these words is refused (SYS_ILLEGAL_WORD) and goes nowhere.
    /// </summary>
    public List<string> illegalWords = new List<string>();
    /// <summary>
    /// Unix seconds the player may not chat until (0: not silenced).
    /// </summary>
    public uint silenceEnd;
    /// <summary>
    /// The uids of the other players who have the player on their blacklist: a private line to
    /// them comes back refused.
    /// </summary>
    public List<uint> blockedBy = new List<uint>();
    public List<MailAttach> mailAttachs = new List<MailAttach>();
}
