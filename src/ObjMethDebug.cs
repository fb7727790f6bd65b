/*
 * Writes a Debug.Log line with the object's name for lifecycle, trigger, collision and
 * particle-collision messages. The frequent stay messages appear only with showTriggerStay, and
 * debugPos logs world and local position every frame.
 */
using UnityEngine;

public class ObjMethDebug : MonoBehaviour
{
    /// <summary>
    /// Gates both OnTriggerStay and OnCollisionStay, which fire every physics step during contact.
    /// </summary>
    public bool showTriggerStay;
    public bool debugPos;

    // Use this for initialization
    void Awake()
    {
        Debug.Log("Awake " + name);
    }

    void Start()
    {
        Debug.Log("Start " + name);
    }

    // Update is called once per frame
    void Update()
    {
        if (debugPos)
        {
            Debug.Log("pos: " + transform.position+" local:"+transform.localPosition);
        }
    }

    /// <summary>
    /// Declared without parameters, so the other object is not available here.
    /// </summary>
    void OnTriggerEnter()
    {
        Debug.Log("OnTriggerEnter " + name);
    }

    void OnTriggerExit()
    {
        Debug.Log("OnTriggerExit " + name);
    }

    void OnTriggerStay()
    {
        if (showTriggerStay)
        {
            Debug.Log("OnTriggerStay " + name);
        }
    }

    void OnCollisionEnter()
    {
        Debug.Log("OnCollisionEnter " + name);
    }

    void OnCollisionExit()
    {
        Debug.Log("OnCollisionExit " + name);
    }

    void OnCollisionStay()
    {
        if (showTriggerStay)
        {
            Debug.Log("OnCollisionStay " + name);
        }
    }

    void OnParticleCollision()
    {
        Debug.Log("OnParticleCollision " + name);
    }

    void OnEnable()
    {
        Debug.Log("OnEnable " + name);
    }

    void OnDisable()
    {
        Debug.Log("OnDisable " + name);
    }

    void OnDestroy()
    {
        Debug.Log("OnDestroy " + name);
    }
}
