using UnityEngine;

/// <summary>
/// The small map in a corner of the fight screen. It is a plain class around the "Map" object,
/// which FightUI moves between the fight and the watch panels.
/// </summary>
public class FightMiniMap
{
    public GameObject gameobject;

    /// <summary>
    /// Colour of the team holding the capture area: 1 own team, 2 the other, 0 none yet.
    /// </summary>
    private int _occupyColorID = 0;

    public FightMiniMap(Transform tf)
    {
        gameobject = tf.gameObject;
    }

    public void initMapData()
    {
        _occupyColorID = 0;
    }

    public void onTick()
    {
    }

    public void refreshOccupyRectColor(int colorID)
    {
        _occupyColorID = colorID;
    }

    public void clean()
    {
        _occupyColorID = 0;
    }
}
