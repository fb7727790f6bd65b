using UnityEngine;

/// <summary>
/// An on-screen stick of the fight screen. Pressing it and dragging moves the thumb inside the
/// "bg" ring; JoystickAxis is the thumb's offset divided by the ring's radius, so a drag of half
/// the radius to the right reads (0.5, 0). The three static events are shared by every stick and
/// hand over the stick that raised them.
/// </summary>
public class Joystick : MonoBehaviour
{
    public delegate void JoystickEventHandler(Joystick joystick);

    public static event JoystickEventHandler On_JoystickMoveStart;
    public static event JoystickEventHandler On_JoystickHolding;
    public static event JoystickEventHandler On_JoystickMoveEnd;

    /// <summary>
    /// Follows the finger while the stick is held; null for a stick without one.
    /// </summary>
    public UISprite thumb;
    /// <summary>
    /// Turns to point along the stick while it is held; null for a stick without one.
    /// </summary>
    public UISprite arrow;
    /// <summary>
    /// A forbidden stick ignores presses and drags.
    /// </summary>
    public bool IsForBid = false;

    private float _radius = 50f;
    private Vector2 _offset = Vector2.zero;
    private bool _isHolding = false;

    public bool IsHolding
    {
        get { return _isHolding; }
    }

    public Vector2 JoystickAxis
    {
        get { return _offset / _radius; }
    }

    public void Init()
    {
        Transform bg = transform.Find("bg");
        if (bg != null && bg.GetComponent<UIWidget>() != null && bg.GetComponent<UIWidget>().width > 0)
        {
            _radius = bg.GetComponent<UIWidget>().width * 0.5f;
        }
        if (thumb == null)
        {
            Transform thumbTf = transform.Find("thumb");
            if (thumbTf != null)
            {
                thumb = thumbTf.GetComponent<UISprite>();
            }
        }
        resetThumb();
    }

    void OnPress(bool pressed)
    {
        if (IsForBid)
        {
            return;
        }
        if (pressed)
        {
            _isHolding = true;
            _offset = Vector2.zero;
            if (On_JoystickMoveStart != null)
            {
                On_JoystickMoveStart(this);
            }
        }
        else if (_isHolding)
        {
            _isHolding = false;
            // The end event still sees the last axis, so a skill stick can aim where it was let go.
            if (On_JoystickMoveEnd != null)
            {
                On_JoystickMoveEnd(this);
            }
            resetThumb();
        }
    }

    void OnDrag(Vector2 delta)
    {
        if (IsForBid || !_isHolding)
        {
            return;
        }
        _offset += delta;
        // The thumb stays inside the ring.
        if (_offset.magnitude > _radius)
        {
            _offset = _offset.normalized * _radius;
        }
        if (thumb != null)
        {
            thumb.transform.localPosition = new Vector3(_offset.x, _offset.y, 0f);
        }
        if (arrow != null)
        {
            arrow.transform.localEulerAngles = new Vector3(0f, 0f, Mathf.Atan2(_offset.y, _offset.x) * Mathf.Rad2Deg);
        }
    }

    void Update()
    {
        if (_isHolding && On_JoystickHolding != null)
        {
            On_JoystickHolding(this);
        }
    }

    void OnDisable()
    {
        // A stick hidden while held is let go quietly, so nothing is left held when it shows again.
        _isHolding = false;
        resetThumb();
    }

    private void resetThumb()
    {
        _offset = Vector2.zero;
        if (thumb != null)
        {
            thumb.transform.localPosition = Vector3.zero;
        }
    }
}
