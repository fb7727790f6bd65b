// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// The controls: UIButtonColor, UIButton, UIToggle, UIEventListener, UIEventTrigger, UIInput, UIPopupList,
// UIProgressBar, UISlider, UITextList. They react to the OnPress/OnClick/OnDrag messages UICamera sends
// to the touched object's components, and run their EventDelegate lists with `current` set.
using System.Collections.Generic;
using UnityEngine;

public class UIButtonColor : MonoBehaviour
{
    public enum State { Normal, Hover, Pressed, Disabled }

    public GameObject tweenTarget;

    protected State mState = State.Normal;

    public State state
    {
        get { return mState; }
        set { SetState(value, false); }
    }

    public void SetState(State state, bool instant) { mState = state; }
}

public class UIButton : UIButtonColor
{
    public static UIButton current;

    // run after every button's onClick, with current still set
    public static List<EventDelegate> everyClick = new List<EventDelegate>();

    public List<EventDelegate> onClick = new List<EventDelegate>();
    public bool clickSound = true;

    string mNormalSprite;

    UISprite targetSprite
    {
        get
        {
            GameObject go = tweenTarget != null ? tweenTarget : gameObject;
            return go.GetComponent<UISprite>();
        }
    }

    public string normalSprite
    {
        get
        {
            if (mNormalSprite == null && targetSprite != null) return targetSprite.spriteName;
            return mNormalSprite;
        }
        set
        {
            mNormalSprite = value;
            if (mState == State.Normal && targetSprite != null) targetSprite.spriteName = value;
        }
    }

    // a disabled button takes no clicks: the button and its collider are switched off
    public bool isEnabled
    {
        get
        {
            if (!enabled) return false;
            Collider c = GetComponent<Collider>();
            return c == null || c.enabled;
        }
        set
        {
            if (isEnabled == value) return;
            Collider c = GetComponent<Collider>();
            if (c != null) c.enabled = value;
            enabled = value;
            SetState(value ? State.Normal : State.Disabled, false);
        }
    }

    void OnClick()
    {
        if (!isEnabled) return;
        UIButton prev = current;
        current = this;
        EventDelegate.Execute(onClick);
        EventDelegate.Execute(everyClick);
        current = prev;
    }
}

public class UIToggle : MonoBehaviour
{
    public static UIToggle current;

    // run after every toggle's click, with current still set
    public static List<EventDelegate> everyClick = new List<EventDelegate>();

    static readonly List<UIToggle> mLive = new List<UIToggle>();

    // toggles of the same group other than 0: at most one is on
    public int group;
    public bool optionCanBeNone;
    // the view's starting tab: turned on at Start, its onChange told
    public bool startsActive;
    // the mark a player sees while the toggle is on: its alpha follows the value
    public UIWidget activeSprite;
    public List<EventDelegate> onChange = new List<EventDelegate>();

    bool mValue;

    public bool value
    {
        get { return mValue; }
        set { Set(value, true); }
    }

    public void Set(bool state, bool notify)
    {
        if (mValue == state) return;
        // the others of the group go off first, then this one goes on
        if (state && group != 0 && mLive.Contains(this))
            foreach (UIToggle t in mLive.ToArray())
                if (t != this && t.group == group && t.mValue) t.Set(false, notify);
        mValue = state;
        if (activeSprite != null) activeSprite.alpha = state ? 1f : 0f;
        if (notify)
        {
            UIToggle prev = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }

    void Start()
    {
        if (activeSprite != null) activeSprite.alpha = mValue ? 1f : 0f;
        if (startsActive) Set(true, true);
    }

    void OnEnable() { mLive.Add(this); }

    void OnDisable() { mLive.Remove(this); }

    void OnClick()
    {
        if (!enabled) return;
        if (!(mValue && group != 0 && !optionCanBeNone)) Set(!mValue, true);
        UIToggle prev = current;
        current = this;
        EventDelegate.Execute(everyClick);
        current = prev;
    }
}

public class UIEventListener : MonoBehaviour
{
    public delegate void VoidDelegate(GameObject go);
    public delegate void BoolDelegate(GameObject go, bool state);
    public delegate void VectorDelegate(GameObject go, Vector2 delta);

    public VoidDelegate onClick;
    public BoolDelegate onPress;
    public VectorDelegate onDrag;

    public static UIEventListener Get(GameObject go)
    {
        UIEventListener l = go.GetComponent<UIEventListener>();
        if (l == null) l = go.AddComponent<UIEventListener>();
        return l;
    }

    void OnClick() { if (onClick != null) onClick(gameObject); }

    void OnPress(bool isPressed) { if (onPress != null) onPress(gameObject, isPressed); }

    void OnDrag(Vector2 delta) { if (onDrag != null) onDrag(gameObject, delta); }
}

public class UIEventTrigger : MonoBehaviour
{
    public static UIEventTrigger current;

    public List<EventDelegate> onPress = new List<EventDelegate>();
    public List<EventDelegate> onRelease = new List<EventDelegate>();
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public List<EventDelegate> onDrag = new List<EventDelegate>();

    void Run(List<EventDelegate> list)
    {
        UIEventTrigger prev = current;
        current = this;
        EventDelegate.Execute(list);
        current = prev;
    }

    void OnPress(bool pressed) { Run(pressed ? onPress : onRelease); }

    void OnClick() { Run(onClick); }

    void OnDrag(Vector2 delta) { Run(onDrag); }
}

// A text field. A press selects it; while selected it takes Input.inputString: characters are added,
// backspace removes the last one, Enter submits.
public class UIInput : MonoBehaviour
{
    public static UIInput current;
    public static UIInput selection;

    public UILabel label;
    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();
    public int selectionStart;
    public int selectionEnd;

    string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set
        {
            if (value == null) value = string.Empty;
            if (mValue == value) return;
            mValue = value;
            if (label != null) label.text = value;
            UIInput prev = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }

    public bool isSelected
    {
        get { return selection == this; }
        set
        {
            if (value) selection = this;
            else if (selection == this) selection = null;
        }
    }

    public void Submit()
    {
        UIInput prev = current;
        current = this;
        EventDelegate.Execute(onSubmit);
        current = prev;
    }

    void OnPress(bool isPressed)
    {
        if (isPressed && enabled) selection = this;
    }

    void OnDisable()
    {
        if (selection == this) selection = null;
    }

    void Update()
    {
        if (selection != this || !enabled) return;
        string s = Input.inputString;
        if (string.IsNullOrEmpty(s)) return;
        foreach (char c in s)
        {
            if (c == '\b') { if (mValue.Length > 0) value = mValue.Substring(0, mValue.Length - 1); }
            else if (c == '\n' || c == '\r') Submit();
            else value = mValue + c;
        }
    }
}

public class UIPopupList : MonoBehaviour
{
    public static UIPopupList current;

    public List<string> items = new List<string>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    string mSelectedItem;

    public string value
    {
        get { return mSelectedItem; }
        set
        {
            if (mSelectedItem == value) return;
            mSelectedItem = value;
            UIPopupList prev = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }
}

public class UIProgressBar : MonoBehaviour
{
    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();

    float mValue = 1f;
    float mAlpha = 1f;

    public float value
    {
        get { return mValue; }
        set
        {
            float v = Mathf.Clamp01(value);
            if (mValue == v) return;
            mValue = v;
            UIProgressBar prev = current;
            current = this;
            EventDelegate.Execute(onChange);
            current = prev;
        }
    }

    public float alpha
    {
        get { return mAlpha; }
        set { mAlpha = value; }
    }
}

// A bar the finger moves: a drag on the bar or on its thumb moves the value by the drag's share of the
// bar's widget, left to right, and so tells onChange.
public class UISlider : UIProgressBar
{
    public Transform thumb;

    void Awake()
    {
        if (thumb != null) UIEventListener.Get(thumb.gameObject).onDrag += OnDragThumb;
    }

    void OnDrag(Vector2 delta)
    {
        UIWidget w = GetComponent<UIWidget>();
        if (w == null) return;
        // a world unit is half the screen's height in pixels, as UICamera places its touches
        value += delta.x / (w.width * transform.lossyScale.x * Screen.height * 0.5f);
    }

    void OnDragThumb(GameObject go, Vector2 delta) { OnDrag(delta); }
}

public class UITextList : MonoBehaviour
{
    public UILabel textLabel;
    public int paragraphHistory = 100;

    List<string> mParagraphs = new List<string>();

    public void Add(string text)
    {
        mParagraphs.Add(text);
        if (mParagraphs.Count > paragraphHistory) mParagraphs.RemoveAt(0);
        if (textLabel != null) textLabel.text = string.Join("\n", mParagraphs);
    }
}
