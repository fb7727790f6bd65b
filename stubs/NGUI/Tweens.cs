// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// UITweener and the tweens: a factor runs from 0 to 1 (or back) over `duration` seconds after `delay`,
// frame by frame in Update, eased by `method` and `animationCurve`, and repeats by `style`. When a Once
// tween ends it switches itself off and runs onFinished with UITweener.current set.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    /// <summary>
    /// Only four easing methods exist in this stub; NGUI also has BounceIn and BounceOut.
    /// </summary>
    public enum Method { Linear, EaseIn, EaseOut, EaseInOut }

    public enum Style { Once, Loop, PingPong }

    public static UITweener current;

    public Method method = Method.Linear;
    public Style style = Style.Once;
    public AnimationCurve animationCurve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    public bool ignoreTimeScale = true;
    public float delay;
    public float duration = 1f;
    public List<EventDelegate> onFinished = new List<EventDelegate>();

    bool mStarted;
    float mStartTime;
    float mFactor;
    float mDirection = 1f;

    protected virtual void Start() { }

    void OnDisable() { mStarted = false; }

    void Update() { Step(ignoreTimeScale ? Time.unscaledDeltaTime : Time.deltaTime); }

    void Step(float delta)
    {
        float time = ignoreTimeScale ? Time.unscaledTime : Time.time;
        if (!mStarted)
        {
            mStarted = true;
            mStartTime = time + delay;
            delta = 0f;
        }
        if (time < mStartTime) return;
        mFactor += (duration > 0f ? delta / duration : 1f) * mDirection;

        if (style == Style.Loop)
        {
            if (mFactor > 1f) mFactor -= Mathf.Floor(mFactor);
        }
        else if (style == Style.PingPong)
        {
            if (mFactor > 1f)
            {
                mFactor = 1f - (mFactor - Mathf.Floor(mFactor));
                mDirection = -1f;
            }
            else if (mFactor < 0f)
            {
                mFactor = -mFactor;
                mFactor -= Mathf.Floor(mFactor);
                mDirection = 1f;
            }
        }

        if (style == Style.Once && (duration == 0f || mFactor > 1f || mFactor < 0f))
        {
            mFactor = Mathf.Clamp01(mFactor);
            Sample(mFactor, true);
            enabled = false;
            UITweener prev = current;
            current = this;
            EventDelegate.Execute(onFinished);
            current = prev;
        }
        else Sample(mFactor, false);
    }

    public void Sample(float factor, bool isFinished)
    {
        float val = Mathf.Clamp01(factor);
        const float pi2 = Mathf.PI * 2f;
        switch (method)
        {
            case Method.EaseIn: val = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - val)); break;
            case Method.EaseOut: val = Mathf.Sin(0.5f * Mathf.PI * val); break;
            case Method.EaseInOut: val = val - Mathf.Sin(val * pi2) / pi2; break;
        }
        if (animationCurve != null && animationCurve.keys != null && animationCurve.keys.Length > 0)
            val = animationCurve.Evaluate(val);
        OnUpdate(val, isFinished);
    }

    protected virtual void OnUpdate(float factor, bool isFinished) { }

    public void PlayForward() { Play(true); }

    public void PlayReverse() { Play(false); }

    public void Play(bool forward)
    {
        mDirection = forward ? 1f : -1f;
        enabled = true;
        Step(0f);
    }

    public void ResetToBeginning()
    {
        mStarted = false;
        mFactor = mDirection < 0f ? 1f : 0f;
        Sample(mFactor, false);
    }

    // from the start, forward
    public void resetToPlay()
    {
        mDirection = 1f;
        ResetToBeginning();
        PlayForward();
    }

    public void SetOnFinished(EventDelegate.Callback del) { EventDelegate.Set(onFinished, del); }

    public void AddOnFinished(EventDelegate.Callback del) { EventDelegate.Add(onFinished, del); }
}

public class TweenPosition : UITweener
{
    public Vector3 from;
    public Vector3 to;
    public bool worldSpace;

    public Transform cachedTransform { get { return transform; } }

    public Vector3 value
    {
        get { return worldSpace ? transform.position : transform.localPosition; }
        set
        {
            if (worldSpace) transform.position = value;
            else transform.localPosition = value;
        }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenScale : UITweener
{
    public Vector3 from = Vector3.one;
    public Vector3 to = Vector3.one;

    public Transform cachedTransform { get { return transform; } }

    public Vector3 value
    {
        get { return transform.localScale; }
        set { transform.localScale = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = from * (1f - factor) + to * factor; }
}

public class TweenRotation : UITweener
{
    public Vector3 from;
    public Vector3 to;

    public Transform cachedTransform { get { return transform; } }

    public Quaternion value
    {
        get { return transform.localRotation; }
        set { transform.localRotation = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished)
    {
        value = Quaternion.Euler(new Vector3(
            Mathf.LerpUnclamped(from.x, to.x, factor), Mathf.LerpUnclamped(from.y, to.y, factor), Mathf.LerpUnclamped(from.z, to.z, factor)));
    }
}

// the alpha of the widget or panel on the object (else the first under it)
public class TweenAlpha : UITweener
{
    public float from = 1f;
    public float to = 1f;

    UIRect target
    {
        get
        {
            UIRect r = GetComponent<UIRect>();
            return r != null ? r : GetComponentInChildren<UIRect>();
        }
    }

    public float value
    {
        get { UIRect r = target; return r != null ? r.alpha : 1f; }
        set { UIRect r = target; if (r != null) r.alpha = value; }
    }

    protected override void OnUpdate(float factor, bool isFinished) { value = Mathf.LerpUnclamped(from, to, factor); }
}

/// <summary>
/// TweenColor and the seven classes after it have no OnUpdate in this stub, so they run their
/// timing and finish callbacks but change nothing, unlike NGUI, where each drives its colour, field
/// of view, fill, size, transform or volume.
/// </summary>
public class TweenColor : UITweener { }
public class TweenFOV : UITweener { }
public class TweenFill : UITweener { }
public class TweenHeight : UITweener { }
public class TweenOrthoSize : UITweener { }
public class TweenTransform : UITweener { }
public class TweenVolume : UITweener { }
public class TweenWidth : UITweener { }
