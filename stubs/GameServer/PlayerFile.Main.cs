// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile.Main: the
// activation codes the server knows (the share window's code entry).
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// A code gives diamonds once; a player takes one code of each kind.
    /// </summary>
    public class ActiveCode
    {
        public string code = string.Empty;
        public int kind;
        public uint diamond;
        public bool used;
    }

    public List<ActiveCode> activeCodes = new List<ActiveCode>();
}
