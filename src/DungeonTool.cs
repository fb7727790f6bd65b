using UnityEngine;

/// <summary>
/// Dungeon data kept for the tutorial.
/// </summary>
public class DungeonTool
{
    /// <summary>
    /// An enemy placed on the map by a spawner.
    /// </summary>
    public class EnemyMapSpawnerData
    {
    }
}
