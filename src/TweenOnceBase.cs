/*
 * Returns its object to the pool once the last of its UITweeners finishes. Awake picks the tween
 * that ends latest and hooks its finish event. The handler unhooks itself and, if destroyAfterEnd
 * is set, hands the object back to PoolObjManager. bindObj stores a world position, a camera and
 * the screen point of that position.
 */
using UnityEngine;

public class TweenOnceBase : MonoBehaviour
{

    UITweener _endTween;
    TweenPosition _positionTween;

    public bool destroyAfterEnd = true;

    Vector3 _bindPos;
    Camera _screenCamera;
    private Vector2 _lastPoint;

    void Awake()
    {
        initEndHandler();
    }

    public void initEndHandler()
    {
        UITweener[] tweens = gameObject.GetComponents<UITweener>();

        foreach (UITweener t in tweens)
        {
            // The tween that ends last, by delay plus duration, is kept, and ties keep the earlier
            // one. For example, A with delay 0.2 and duration 0.5 ends at 0.7 while B with delay 0
            // and duration 1 ends at 1, so B is chosen.
            if (_endTween == null)
            {
                _endTween = t;
            }
            else if (t.delay + t.duration > _endTween.delay + _endTween.duration)
            {
                _endTween = t;
            }

            if (t is TweenPosition)
            {
                _positionTween = t as TweenPosition;
            }
        }

        // With no tweens on the object, nothing is hooked.
        if (_endTween != null)
        {
            EventDelegate.Add(_endTween.onFinished, endTweenHandler);
        }
    }

    void endTweenHandler()
    {
        // Removing the handler first means it runs once per hook.
        EventDelegate.Remove(_endTween.onFinished, endTweenHandler);
        if (destroyAfterEnd)
        {
            PoolObjManager.recycleGameObj(gameObject);
        }
    }

    public void bindObj(Vector3 bindPos, Camera screenCamera)
    {
        if (screenCamera == null)
        {
            // A null camera leaves any earlier bound values as they were.
            return;
        }

        _bindPos = bindPos;
        _screenCamera = screenCamera;
        _lastPoint = _screenCamera.WorldToScreenPoint(_bindPos);
    }
}
