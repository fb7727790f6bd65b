/*
 * Forwards Unity physics, trigger, particle, transform, visibility and application messages, on
 * top of the lifecycle and update ones, to public delegate fields that other code assigns. Each
 * handler checks its field for null and, if set, calls it with the GameObject cached in Awake,
 * plus the Collision, Collider or other GameObject that Unity supplied. The cache lives in the
 * base class's fields and is shared with its cacheGameObject and cacheTransform getters.
 */
using UnityEngine;

public class MonoBehaviourDelegate : MonoBehaviourDelegateSim
{
	/// <summary>
	/// Collision callbacks receive the cached GameObject and the Collision that Unity passed in.
	/// </summary>
	public MonoDelegate3			delegateOnCollisionEnter;
	public MonoDelegate3			delegateOnCollisionExit;
	public MonoDelegate3			delegateOnCollisionStay;

	/// <summary>
	/// Receives the cached GameObject and the other GameObject that Unity passes to
	/// OnParticleCollision.
	/// </summary>
	public MonoDelegate4			delegateOnParticleCollision;

	/// <summary>
	/// Trigger callbacks receive the cached GameObject and the other Collider involved.
	/// </summary>
	public MonoDelegate2			delegateOnTriggerEnter;
	public MonoDelegate2			delegateOnTriggerExit;
	public MonoDelegate2			delegateOnTriggerStay;

	/// <summary>
	/// These callbacks receive only the cached GameObject.
	/// </summary>
	public MonoDelegate				delegateOnTransformChildrenChanged;
	public MonoDelegate				delegateOnTransformParentChanged;
	public MonoDelegate				delegateOnBecameInvisible;  
	public MonoDelegate				delegateOnBecameVisible;
	public MonoDelegate				delegateOnApplicationFocus;
	public MonoDelegate				delegateOnApplicationPause;
	public MonoDelegate				delegateOnApplicationQuit;

	/// <summary>
	/// Caches gameObject and transform before invoking delegateAwake, so the Awake callback and
	/// every later one get the cached object. A delegate assigned only after Awake has run is not
	/// called for Awake.
	/// </summary>
	void Awake()
	{
		_mGameObject = gameObject;
		_mTransfrom = transform;

		if( null != delegateAwake )
		{
			delegateAwake( _mGameObject );
		}
	}

	void Start()
	{
		if( null != delegateStart )
		{
			delegateStart( _mGameObject );
		}
	}

	void Update()
	{
		if( null != delegateUpdate )
		{
			delegateUpdate( _mGameObject );
		}
	}

	void OnEnable()
	{
		if( null != delegateOnEnable )
		{
			delegateOnEnable( _mGameObject );
		}
	}

	void OnDisable()
	{
		if( null != delegateOnDisable )
		{
			delegateOnDisable( _mGameObject );
		}
	}

	void OnDestroy()
	{
		if( null != delegateOnDestroy )
		{
			delegateOnDestroy( _mGameObject );
		}
	}

	void FixedUpdate()
	{
		if( null != delegateFixedUpdate )
		{
			delegateFixedUpdate( _mGameObject );
		}
	}

	void LateUpdate()
	{
		if( null != delegateLateUpdate )
		{
			delegateLateUpdate( _mGameObject );
		}
	}

	/// <summary>
	/// A null delegate makes the message a no-op. Assigning a handler with = replaces any earlier
	/// one, while += chains several onto the same message.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if( null != delegateOnCollisionEnter )
		{
			delegateOnCollisionEnter( _mGameObject, collision );
		}
	}

	void OnCollisionExit(Collision collision)
	{
		if( null != delegateOnCollisionExit )
		{
			delegateOnCollisionExit( _mGameObject, collision );
		}
	}

	void OnCollisionStay(Collision collision)
	{
		if( null != delegateOnCollisionStay )
		{
			delegateOnCollisionStay( _mGameObject, collision );
		}
	}

	void OnParticleCollision(GameObject other)
	{
		if( null != delegateOnParticleCollision )
		{
			delegateOnParticleCollision( _mGameObject, other );
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if( null != delegateOnTriggerEnter )
		{
			delegateOnTriggerEnter( _mGameObject, other );
		}
	}

	void OnTriggerExit(Collider other)
	{
		if( null != delegateOnTriggerExit )
		{
			delegateOnTriggerExit( _mGameObject, other );
		}
	}

	void OnTriggerStay(Collider other)
	{
		if( null != delegateOnTriggerStay )
		{
			delegateOnTriggerStay( _mGameObject, other );
		}
	}

	void OnTransformChildrenChanged()
	{
		if( null != delegateOnTransformChildrenChanged )
		{
			delegateOnTransformChildrenChanged( _mGameObject );
		} 
	}

	void OnTransformParentChanged()
	{
		if( null != delegateOnTransformParentChanged )
		{
			delegateOnTransformParentChanged( _mGameObject );
		} 
	}

	void OnBecameInvisible()
	{
		if( null != delegateOnBecameInvisible )
		{
			delegateOnBecameInvisible( _mGameObject );
		} 
	}

	void OnBecameVisible()
	{
		if( null != delegateOnBecameVisible )
		{
			delegateOnBecameVisible( _mGameObject );
		} 
	}

	void OnApplicationFocus()
	{
		if( null != delegateOnApplicationFocus )
		{
			delegateOnApplicationFocus( _mGameObject );
		} 
	}

	void OnApplicationPause()
	{
		if( null != delegateOnApplicationPause )
		{
			delegateOnApplicationPause( _mGameObject );
		} 
	}

	void OnApplicationQuit()
	{
		if( null != delegateOnApplicationQuit )
		{
			delegateOnApplicationQuit( _mGameObject );
		} 
	}
}
