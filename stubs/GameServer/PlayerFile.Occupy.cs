// Stand-in for the game server (stubs/GameServer): not the game's server. PlayerFile, the capture-point
// part: the maps whose team battles are capture-point battles (their spawn areas and capture area) and
// the capture rules.
using System.Collections.Generic;

public partial class PlayerFile
{
    /// <summary>
    /// A rect on the map in server units (256 a client unit): x, y its corner, w, h its sides; a
    /// spawn area is the one of teamId.
    /// </summary>
    public class Area
    {
        public int teamId;
        public int x;
        public int y;
        public int w;
        public int h;
    }

    public class CaptureMap
    {
        public int mapId;
        public List<Area> bornAreas = new List<Area>();
        public Area area = new Area();
    }

    public List<CaptureMap> captureMaps = new List<CaptureMap>();
    /// <summary>
    /// Seconds from the enter to the opening of the spawn areas, from when the area can be taken.
    /// </summary>
    public float openSeconds = 5;
    /// <summary>
    /// Seconds a team alone in the capture area takes to take it.
    /// </summary>
    public float captureSeconds = 5;
    /// <summary>
    /// Seconds the team holding the area needs to reach full capture, which wins the battle.
    /// </summary>
    public float holdSeconds = 30;
}
