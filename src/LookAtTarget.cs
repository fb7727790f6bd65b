/*
 * Turns this object to face target every frame, using the transform cached in Awake; mTransform is
 * null before Awake runs.
 */
using UnityEngine;

public class LookAtTarget : MonoBehaviour {
    public Transform target;

    private Transform _mTransform;
    public Transform mTransform
    {
        get
        {
            return _mTransform;
        }
    }

    void Awake()
    {
        _mTransform = transform;
    }

	void Update () {
	    if(target!=null)
        {
            _mTransform.LookAt(target);
        }
	}
}
