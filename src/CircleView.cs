using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its items out on the circle whose diameter runs from topPoint to botPoint, evenly spaced
/// and starting at topPoint.
/// </summary>
public class CircleView : MonoBehaviour
{
    public Transform topPoint;
    public Transform botPoint;

    private List<Transform> _childs = new List<Transform>();

    public void addChild(Transform child)
    {
        _childs.Add(child);
    }

    public void reposition()
    {
        if (topPoint == null || botPoint == null || _childs.Count == 0)
        {
            return;
        }
        Vector3 center = (topPoint.position + botPoint.position) * 0.5f;
        Vector3 radius = topPoint.position - center;
        float step = 360f / _childs.Count;
        for (int i = 0; i < _childs.Count; i++)
        {
            _childs[i].position = center + Quaternion.Euler(0f, 0f, step * i) * radius;
        }
    }
}
