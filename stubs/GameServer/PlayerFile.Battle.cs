// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile, battle part: the
// bots a match puts beside the player, and the rules of the battles the server runs.
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// A player of the server's own that joins the player's battles; in a team battle the bots
    /// fill the two teams in turn, the player's team first.
    /// </summary>
    public class Bot
    {
        public uint uid;
        public string name = string.Empty;
        public int tankId = 1;
        public int sex = 1;
    }

    public List<Bot> bots = new List<Bot>();
    /// <summary>
    /// The tank the player fights with until the tank select picks another.
    /// </summary>
    public int battleTankId = 1;
    /// <summary>
    /// Seconds from the enter to the result; at most the scene's game_time, which the battle's clock
    /// counts down.
    /// </summary>
    public int battleTime = 60;
    public uint battleHp = 1000;
    /// <summary>
    /// Hit points a shot of the player takes from the tank it hits, shots a second.
    /// </summary>
    public uint shotDamage = 250;
    public float shotsPerSecond = 2;
    /// <summary>
    /// Server units (256 a client unit): how far a shot reaches, and the side of the square map.
    /// </summary>
    public int shotRange = 30 * 256;
    /// <summary>
    /// Server units: how far off a shot's line a tank's middle may be and the shot still hit it.
    /// </summary>
    public int hitRadius = 2 * 256;
    public int mapSize = 40 * 256;
    public int reliveSeconds = 3;
    /// <summary>
    /// Score a kill is worth, in the battle and added to the player's score when the battle ends.
    /// </summary>
    public uint killScore = 10;
    /// <summary>
    /// The bots on the server's clock: a step every botStepSeconds, driving botSpeed (server units
    /// a second) towards the nearest enemy until botRange away, and shooting botShotsPerSecond
    /// shots of botShotDamage.
    /// </summary>
    public float botStepSeconds = 0.5f;
    public int botSpeed = 4 * 256;
    public int botRange = 10 * 256;
    public uint botShotDamage = 100;
    public float botShotsPerSecond = 1;
}
