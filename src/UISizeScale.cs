/*
 * Scales its widget once at Start so that it fits within given fractions of the screen width and
 * height while keeping its aspect ratio, and scales its anchor offsets by the same factor.
 */
using UnityEngine;

public class UISizeScale : MonoBehaviour 
{
    public float withPercentInScreen = 0.2f;

    public float heightPercentInScreen = 0.2f;

    private bool _resize = false;

    UIWidget _widget;
    void Start()
    {
        // The object must have a UIWidget.
        _widget = gameObject.GetComponent<UIWidget>();
        float rateW = (Screen.width * withPercentInScreen) / _widget.width;
        float rateH = (Screen.height * heightPercentInScreen) / _widget.height;
        // For example, a 1280x720 screen with both fractions at 0.2 targets 256x144; a 200x100
        // widget gives ratios of 1.28 and 1.44, so 1.28 is used.
        float rate = Mathf.Min(rateW, rateH);

        transform.localScale = new Vector3(rate, rate,1f);
        if (_widget.leftAnchor != null)
        {
            // Anchor offsets are multiplied and truncated to whole units; an offset of 10 at rate
            // 1.28 becomes 12.
            _widget.leftAnchor.absolute = (int)(_widget.leftAnchor.absolute * rate);
        }

        if (_widget.rightAnchor != null)
        {
            _widget.rightAnchor.absolute = (int)(_widget.rightAnchor.absolute * rate);
        }

        if (_widget.topAnchor != null)
        {
            _widget.topAnchor.absolute = (int)(_widget.topAnchor.absolute * rate);
        }

        if (_widget.bottomAnchor != null)
        {
            _widget.bottomAnchor.absolute = (int)(_widget.bottomAnchor.absolute * rate);
        }
    }

    void Update()
    {
    }
   
}
