/*
 * Caches a component's GameObject and Transform in Awake and forwards the basic lifecycle and
 * update messages to optional public delegates. Each delegate, when non-null, is called with the
 * cached GameObject. A string tag, monoName, lets several such components on one GameObject be
 * told apart, and the static lookup returns the first one whose tag matches.
 */
using UnityEngine;

public class MonoBehaviourDelegateSim : MonoBehaviour
{
	/// <summary>
	/// Filled in Awake and null until then, so cacheGameObject and cacheTransform return null
	/// before Awake runs.
	/// </summary>
	protected GameObject _mGameObject;
	protected Transform  _mTransfrom;

	public GameObject cacheGameObject
	{
		get { return _mGameObject; }
	}

	public Transform cacheTransform
	{
		get { return _mTransfrom; }
	}

	public MonoDelegate				delegateAwake;
	public MonoDelegate				delegateStart;
	public MonoDelegate				delegateUpdate;
	public MonoDelegate				delegateOnEnable;
	public MonoDelegate				delegateOnDisable;
	public MonoDelegate				delegateOnDestroy;
	public MonoDelegate				delegateFixedUpdate;
	public MonoDelegate				delegateLateUpdate;

	/// <summary>
	/// This is the tag matched by getMonoBehaviourDelegate. Components left at the default all
	/// share this value, so each needs a distinct name to be found individually.
	/// </summary>
	public string monoName   = "MonoBehaviourDelegate";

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
	/// GetComponents also returns derived MonoBehaviourDelegate components. With two components
	/// tagged "A" and "B", searching for "B" returns the second and searching for "C" returns null.
	/// Matching uses exact string equality.
	/// </summary>
	static public MonoBehaviourDelegateSim getMonoBehaviourDelegate( GameObject go, string monoName )
	{
		MonoBehaviourDelegateSim[] mbds = go.GetComponents<MonoBehaviourDelegateSim>();
		for( int i = 0; i < mbds.Length; ++i )
		{
			if( mbds[ i ].monoName == monoName )
			{
				return mbds[ i ];
			}
		}

		return null;
	}
}
