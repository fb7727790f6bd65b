/*
 * Lets a plain class receive Unity lifecycle and event callbacks by binding its virtual methods to
 * delegate fields on a proxy component attached to a GameObject. The constructor finds an existing
 * proxy for monoName or adds a MonoBehaviourDelegateSim or a MonoBehaviourDelegate, then wires the
 * hooks; subclasses override only the hooks they need. The Sim proxy receives only the eight
 * lifecycle hooks, while the full MonoBehaviourDelegate also gets physics, visibility, transform
 * and application hooks.
 */
using UnityEngine;

public class LMonoBehaviour {
    /// <summary>
    /// Set whenever a proxy was found or added; backs the lifecycle hooks and the cached accessors.
    /// </summary>
    MonoBehaviourDelegateSim _mbDeleSim;
    /// <summary>
    /// Null when the proxy is only the Sim type, so the extra hooks are then left unbound.
    /// </summary>
    MonoBehaviourDelegate _mbDele;

    //isSim决定是否用模拟类
    public LMonoBehaviour(GameObject go, string monoName, bool isSim) {
        initGobj(go, monoName, isSim);
    }

    public MonoBehaviourDelegateSim mbDeleSim {
        get { return _mbDeleSim; }
    }

    public MonoBehaviourDelegate mbDele {
        get { return _mbDele; }
    }

    public GameObject cacheGameObject {
        get { return _mbDeleSim.cacheGameObject; }
    }

    public Transform cacheTransform {
        get { return _mbDeleSim.cacheTransform; }
    }

    void initGobj(GameObject go, string monoName, bool isSim) {
        // An existing proxy is reused and its delegates are rebound to this object, replacing any
        // earlier owner's handlers.
        var mb = MonoBehaviourDelegateSim.getMonoBehaviourDelegate(go, monoName);
        if (mb == null) {
            // isSim only matters when no proxy exists yet; a found Sim proxy stays Sim even if
            // isSim is false.
            if (isSim) {
                mb = go.AddComponent<MonoBehaviourDelegateSim>();
            } else {
                mb = go.AddComponent<MonoBehaviourDelegate>();
            }
        }

        if (mb != null) {
            // MonoBehaviourDelegate derives from MonoBehaviourDelegateSim, so this cast succeeds
            // only for the full proxy.
            _mbDele = mb as MonoBehaviourDelegate;
            _mbDeleSim = mb;

            // Method groups bind virtual methods, so subclass overrides are what the proxy calls.
            _mbDeleSim.delegateAwake = Awake;
            _mbDeleSim.delegateStart = Start;
            _mbDeleSim.delegateUpdate = Update;
            _mbDeleSim.delegateOnEnable = OnEnable;
            _mbDeleSim.delegateOnDisable = OnDisable;
            _mbDeleSim.delegateOnDestroy = OnDestroy;
            _mbDeleSim.delegateFixedUpdate = FixedUpdate;

            _mbDeleSim.delegateLateUpdate = LateUpdate;
            if (_mbDele != null) {
                _mbDele.delegateOnCollisionEnter = OnCollisionEnter;
                _mbDele.delegateOnCollisionExit = OnCollisionExit;
                _mbDele.delegateOnCollisionStay = OnCollisionStay;
                _mbDele.delegateOnParticleCollision = OnParticleCollision;
                _mbDele.delegateOnTriggerEnter = OnTriggerEnter;
                _mbDele.delegateOnTriggerExit = OnTriggerExit;
                _mbDele.delegateOnTriggerStay = OnTriggerStay;
                _mbDele.delegateOnTransformChildrenChanged = OnTransformChildrenChanged;
                _mbDele.delegateOnTransformParentChanged = OnTransformParentChanged;

                _mbDele.delegateOnBecameInvisible = OnBecameInvisible;
                _mbDele.delegateOnBecameVisible = OnBecameVisible;

                _mbDele.delegateOnApplicationFocus = OnApplicationFocus;
                _mbDele.delegateOnApplicationPause = OnApplicationPause;
                _mbDele.delegateOnApplicationQuit = OnApplicationQuit;
            }
        }
    }

    /// <summary>
    /// Empty defaults; override to react, each receiving a GameObject from the proxy.
    /// </summary>
    public virtual void Awake(GameObject go) {
    }
    public virtual void Start(GameObject go) {
    }
    public virtual void Update(GameObject go) {
    }
    public virtual void OnEnable(GameObject go) {
    }
    public virtual void OnDisable(GameObject go) {
    }
    public virtual void OnDestroy(GameObject go) {
    }
    public virtual void FixedUpdate(GameObject go) {
    }
    public virtual void LateUpdate(GameObject go) {
    }

    public virtual void OnCollisionEnter(GameObject go, Collision collision) {
    }
    public virtual void OnCollisionExit(GameObject go, Collision collision) {
    }
    public virtual void OnCollisionStay(GameObject go, Collision collision) {
    }
    public virtual void OnParticleCollision(GameObject go, GameObject other) {
    }
    public virtual void OnTriggerEnter(GameObject go, Collider other) {
    }
    public virtual void OnTriggerExit(GameObject go, Collider other) {
    }
    public virtual void OnTriggerStay(GameObject go, Collider other) {
    }
    public virtual void OnTransformChildrenChanged(GameObject go) {
    }
    public virtual void OnTransformParentChanged(GameObject go) {
    }
    public virtual void OnBecameInvisible(GameObject go) {
    }
    public virtual void OnBecameVisible(GameObject go) {
    }
    public virtual void OnApplicationFocus(GameObject go) {
    }
    public virtual void OnApplicationPause(GameObject go) {
    }
    public virtual void OnApplicationQuit(GameObject go) {
    }
}
