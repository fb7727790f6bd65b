using UnityEngine;

/// <summary>
/// Holds a position and Euler angles; the empty constructor leaves both zero.
/// </summary>
class PosInfo
{
    public Vector3 pos;
    public Vector3 euler;

    public PosInfo(Vector3 pos, Vector3 euler)
    {
        this.pos = pos;
        this.euler = euler;
    }

    public PosInfo()
    {

    }
}
