using UnityEngine;

/// <summary>
/// A line of the tank tree: the widget it sits on is stretched and turned every frame so it runs
/// from startPoint to endPoint. The points are set through the ParamMono data of the view.
/// </summary>
public class TreeLineView : MonoBehaviour
{
    public Transform startPoint;
    public Transform endPoint;
    private UIWidget _widget;

    void Awake()
    {
        _widget = GetComponent<UIWidget>();
    }

    void LateUpdate()
    {
        if (startPoint == null || endPoint == null || _widget == null)
        {
            return;
        }
        Vector3 from = transform.parent.InverseTransformPoint(startPoint.position);
        Vector3 to = transform.parent.InverseTransformPoint(endPoint.position);
        Vector3 dir = to - from;
        transform.localPosition = from;
        transform.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg);
        _widget.width = (int)dir.magnitude;
    }
}
