// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile, the war team part:
// the server's war teams, their members, applications and events, the teams the player follows, and
// the invitations waiting for the player.
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// A member of a war team: the player of the file or one of the other players. state as the client
    /// reads it (WarTeamIdenState): 1 leader, 2 assistant, 3 formal member, 4 alternate member.
    /// offline: the seconds since an offline member was last online.
    /// </summary>
    public class WarTeamMember
    {
        public uint uid;
        public int state = 4;
        public uint active;
        public uint offline = 3600;
    }

    /// <summary>
    /// An event of a war team: 1 created, 2 invited in, 3 joined, 4 kicked.
    /// </summary>
    public class WarTeamEvent
    {
        public int type;
        public string leaderName = string.Empty;
        public string name = string.Empty;
        public uint time;
    }

    /// <summary>
    /// A war team. prepare: still being formed (the recommended list); createTime in unix seconds.
    /// iconId packs emblem, background and logo colour (WarTeamIconColorUtil). acceptApplies: its
    /// leader takes every application at once. applies: the uids applying; invited: the uids invited.
    /// </summary>
    public class WarTeam
    {
        public int id;
        public string name = string.Empty;
        public string word = string.Empty;
        public int iconId = 300;
        public uint rank;
        public uint score;
        public uint fans;
        public bool prepare;
        public uint createTime;
        public bool acceptApplies;
        public List<WarTeamMember> members = new List<WarTeamMember>();
        public List<uint> applies = new List<uint>();
        public List<uint> invited = new List<uint>();
        public List<WarTeamEvent> events = new List<WarTeamEvent>();

        public WarTeamMember findMember(uint uid)
        {
            return members.Find(m => m.uid == uid);
        }

        public uint leader
        {
            get
            {
                WarTeamMember m = members.Find(o => o.state == 1);
                return m == null ? 0 : m.uid;
            }
        }
    }

    /// <summary>
    /// A war team's invitation to the player, from invitor (a uid of the other players).
    /// </summary>
    public class WarTeamInvite
    {
        public int marinesId;
        public uint invitor;
    }

    public List<WarTeam> warTeams = new List<WarTeam>();
    /// <summary>
    /// The ids of the war teams the player follows.
    /// </summary>
    public List<int> focusTeams = new List<int>();
    public List<WarTeamInvite> warTeamInvites = new List<WarTeamInvite>();
    /// <summary>
    /// The team the player last left and when (unix seconds): no rejoining it within the hour.
    /// </summary>
    public int leftTeamId;
    public uint leftTeamTime;

    public WarTeam findWarTeam(int id)
    {
        return warTeams.Find(t => t.id == id);
    }
}
