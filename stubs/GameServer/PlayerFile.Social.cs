// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile, the social part:
// the server's other players (friends, fans, visitors, ranked players) and whom the player follows.
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// Another player the server knows. fan: this player follows the player of the file. state is
    /// the online state the client shows: 0 offline, 1 online, 2 in a battle, 3 watching, 4 matching.
    /// </summary>
    public class OtherPlayer
    {
        public uint uid;
        public string name = string.Empty;
        public int sex = 1;
        public string face = string.Empty;
        public uint pictureId;
        public int lv = 1;
        public int roleId = 1;
        /// <summary>
        /// The tank it fights with in a battle of the server's: as the player's party member, or
        /// watched.
        /// </summary>
        public int tankId = 1;
        public uint dan;
        public uint score;
        public uint power;
        public string desc = string.Empty;
        public string region = string.Empty;
        public int marinesId;
        public int state;
        public bool fan;
        public int like;
        public int follow;
        public int fans;
        /// <summary>
        /// The name the player of the file gave this player (SET_BACKUP_NAME).
        /// </summary>
        public string remark = string.Empty;
        public Record record = new Record();
    }

    /// <summary>
    /// A battle of a record, most recent first in Record.recent.
    /// </summary>
    public class RecentBattle
    {
        public string name = string.Empty;
        public string face = string.Empty;
        public uint rank;
        public uint num;
        public uint kill;
        public uint multiKill;
        public uint die;
        public uint score;
    }

    public class Record
    {
        public uint allBattle;
        public uint allMvp;
        public uint onceKill;
        public uint onceMultiKill;
        public uint onceScore;
        public uint averageScore;
        public uint allKill;
        public List<RecentBattle> recent = new List<RecentBattle>();
    }

    /// <summary>
    /// A message left on the board of target by uid; liked: the player of the file liked it.
    /// </summary>
    public class LeaveMessage
    {
        public int id;
        public uint target;
        public uint uid;
        public string content = string.Empty;
        public int likes;
        public bool liked;
        public bool reported;
    }

    public List<OtherPlayer> players = new List<OtherPlayer>();
    /// <summary>
    /// The uids of the other players the player of the file follows.
    /// </summary>
    public List<uint> follows = new List<uint>();
    /// <summary>
    /// The player's own battle record.
    /// </summary>
    public Record record = new Record();
    /// <summary>
    /// The message boards of the player and of the other players.
    /// </summary>
    public List<LeaveMessage> leaveMessages = new List<LeaveMessage>();

    public OtherPlayer findPlayer(uint uid)
    {
        return players.Find(o => o.uid == uid);
    }
}
