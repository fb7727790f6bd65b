// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile, the match part:
// how long a match takes to find a battle, the other players (of players) who invite the player to
// their teams, the battles that can be watched, and the player's team and match while the server runs.
using System;
using System.Collections.Generic;
using System.Text.Json.Serialization;

public partial class PlayerFile
{
    /// <summary>
    /// A battle another player (of players, state 2) is fighting, open to watchers.
    /// </summary>
    public class LiveBattle
    {
        public uint uid;
        public int mapId = 1;
        public int battleType = 1;
        public int watchers;
    }

    /// <summary>
    /// The player's team: its id is the captain's uid; members in the order they joined, the
    /// captain first. state as TEAM_INFO gives it: 1 a team, 2 in a battle.
    /// </summary>
    public class Team
    {
        public uint teamId;
        public uint captain;
        public List<uint> members = new List<uint>();
        public int state = 1;
        public bool matching;
    }

    public class Match
    {
        /// <summary>
        /// Seconds from the start of a match to the battle.
        /// </summary>
        public float waitSeconds = 3;
        public int mapId = 1;
        /// <summary>
        /// Other players (uids of players) with a team of their own, who invite the player when the
        /// player has no team and looks at the team list.
        /// </summary>
        public List<uint> inviters = new List<uint>();
        public List<LiveBattle> battles = new List<LiveBattle>();
        /// <summary>
        /// The players the player liked (PLAYER_LIKE).
        /// </summary>
        public List<uint> liked = new List<uint>();

        /// <summary>
        /// While the server runs: the player's team (null: none), the solo match, the battle
        /// watched (the uid of its player, 0: none), the wait for the battle.
        /// </summary>
        [JsonIgnore]
        public Team team;
        [JsonIgnore]
        public bool matching;
        [JsonIgnore]
        public uint watching;
        /// <summary>
        /// When the match in progress finds its battle, and the battle's type.
        /// </summary>
        [JsonIgnore]
        public DateTime foundTime = DateTime.MaxValue;
        [JsonIgnore]
        public int foundType;
        /// <summary>
        /// The inviters whose invite has been sent (TEAM_INVITE_INFO), while the server runs.
        /// </summary>
        [JsonIgnore]
        public List<uint> invitesSent = new List<uint>();
    }

    public Match match = new Match();
}
