using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects points and draws them as a line in the scene view.
/// </summary>
public class DebugLine : MonoBehaviour
{
    public static DebugLine Instance;
    public Color color = Color.green;
    List<Vector3> _points = new List<Vector3>();

    void Awake()
    {
        Instance = this;
    }

    void OnDestroy()
    {
        if (Instance == this)
        {
            Instance = null;
        }
    }

    public void AddLine(Vector3 pos)
    {
        _points.Add(pos);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = color;
        for (int i = 1; i < _points.Count; i++)
        {
            Gizmos.DrawLine(_points[i - 1], _points[i]);
        }
    }
}
