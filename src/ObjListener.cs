/*
 * Logs through MyLog.LogNormal, with the object's name, each lifecycle event and every trigger,
 * collision and particle-collision message Unity sends to this object; Update does nothing.
 */
using UnityEngine;

public class ObjListener : MonoBehaviour {

	// Use this for initialization
    void Awake()
    {
        MyLog.LogNormal("Awake " + name);
    }

	void Start () {
        MyLog.LogNormal("Start "+name);
	}

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// The collider argument is ignored; only this object's name is logged.
    /// </summary>
    void OnTriggerEnter(Collider co)
    {
        MyLog.LogNormal("OnTriggerEnter "+name);
    }

    void OnTriggerExit(Collider co)
    {
        MyLog.LogNormal("OnTriggerExit " + name);
    }

    /// <summary>
    /// Fires every physics step while contact lasts, so it can log many lines per second.
    /// </summary>
    void OnTriggerStay(Collider co)
    {
        MyLog.LogNormal("OnTriggerStay " + name);
    }

    void OnCollisionEnter(Collision co )
    {
        MyLog.LogNormal("OnCollisionEnter " + name);
    }

    void OnCollisionExit(Collision co)
    {
        MyLog.LogNormal("OnCollisionExit " + name);
    }

    void OnCollisionStay(Collision co)
    {
        MyLog.LogNormal("OnCollisionStay " + name);
    }

    void OnParticleCollision(GameObject go)
    {
        MyLog.LogNormal("OnParticleCollision " + name);
    }

    void OnEnable()
    {
        MyLog.LogNormal("OnEnable " + name);
    }

    void OnDisable()
    {
        MyLog.LogNormal("OnDisable " + name);
    }

    void OnDestroy()
    {
        MyLog.LogNormal("OnDestroy " + name);
    }
}
