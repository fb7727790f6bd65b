/*
 * Holds the desired state of a pooled effect object before it exists. Setters record parent, name,
 * transform, active and particle values, and apply them immediately only when a live object is
 * cached. Setting effObjActive true triggers a single load through ResManager, after which
 * updateEffInfo applies everything recorded. recycleEff returns the object to PoolObjManager and
 * destroyEff destroys it. Either ends the instance, and later loads or updates are ignored.
 */
using UnityEngine;

public class GameObjVisualLoadSimple
{
	public delegate void SimpleDelegate(GameObjVisualLoadSimple gobj);

	public SimpleDelegate loadedResCallBack;

	private GameObject _effObj;

	private bool _resCalledLoad;

	private bool _recycled;

	private bool _destroyed;

	private bool _particlePlaySeted;

	/// <summary>
	/// Reapplied after loading only when _particlePlaySeted shows a value was requested.
	/// </summary>
	private bool _particlePlay;

	private bool _effObjActive;

	public string resName;

	private bool _useLocalEuler = true;

	private Vector3 _effLocalEuler = Vector3.zero;

	private Vector3 _effEuler = Vector3.zero;

	private Vector3 _effLocalScale = Vector3.one;

	private bool _useLocalPosition = true;

	private Vector3 _effLocalPosition = Vector3.zero;

	private Vector3 _effPosition = Vector3.zero;

	private Transform _effParent;

	private string _objName;

	private CachSimpleComponent _cachComponent;

	public bool particlePlay
	{
		get
		{
			return _particlePlay;
		}
		// Plays or stops only when the current state differs. playParticle and stopParticle always
		// issue the call.
		set
		{
			_particlePlaySeted = true;
			_particlePlay = value;
			if (cachComponent == null || cachComponent.mChildOrSelfParticle == null)
			{
				return;
			}
			if (cachComponent.mChildOrSelfParticle.isPlaying != _particlePlay)
			{
				if (_particlePlay)
				{
					cachComponent.mChildOrSelfParticle.play(true);
				}
				else
				{
					cachComponent.mChildOrSelfParticle.stop(true);
				}
			}
		}
	}

	public void playParticle()
	{
		_particlePlaySeted = true;
		_particlePlay = true;
		if (cachComponent != null && cachComponent.mChildOrSelfParticle != null)
		{
			cachComponent.mChildOrSelfParticle.play(true);
		}
	}

	public void stopParticle()
	{
		_particlePlaySeted = true;
		_particlePlay = false;
		if (cachComponent != null && cachComponent.mChildOrSelfParticle != null)
		{
			cachComponent.mChildOrSelfParticle.stop(true);
		}
	}

	private void setParticlePLayForce(bool p)
	{
		_particlePlaySeted = true;
		_particlePlay = p;
		if (!(cachComponent == null) && !(cachComponent.mChildOrSelfParticle == null))
		{
			if (_particlePlay)
			{
				cachComponent.mChildOrSelfParticle.play(true);
			}
			else
			{
				cachComponent.mChildOrSelfParticle.stop(true);
			}
		}
	}

	public bool effObjActive
	{
		get
		{
			return _effObjActive;
		}
		// Setting true with no object starts the load; setting false before loading only records
		// the value.
		set
		{
			_effObjActive = value;
			if (_effObjActive && _effObj == null)
			{
				beginLoadRes();
			}
			else if (_effObj != null)
			{
				updateEffInfo();
			}
		}
	}

	public Vector3 effLocalEuler
	{
		get
		{
			return _effLocalEuler;
		}
		// The euler and position setters each flip a flag, so whichever of a local/world pair was
		// set last is the one updateEffInfo applies.
		set
		{
			_effLocalEuler = value;
			_useLocalEuler = true;
			if (cachComponent != null)
			{
				cachComponent.mTransfrom.localEulerAngles = _effLocalEuler;
			}
		}
	}

	public Vector3 effEuler
	{
		get
		{
			return _effEuler;
		}
		set
		{
			_effEuler = value;
			_useLocalEuler = false;
			if (cachComponent != null)
			{
				cachComponent.mTransfrom.eulerAngles = _effEuler;
			}
		}
	}

	public Vector3 effLocalScale
	{
		get
		{
			return _effLocalScale;
		}
		set
		{
			_effLocalScale = value;
			if (cachComponent != null)
			{
				cachComponent.mTransfrom.localScale = _effLocalScale;
			}
		}
	}

	public Vector3 effLocalPosition
	{
		get
		{
			return _effLocalPosition;
		}
		set
		{
			_effLocalPosition = value;
			_useLocalPosition = true;
			if (cachComponent != null)
			{
				cachComponent.mTransfrom.localPosition = _effLocalPosition;
			}
		}
	}

	public Vector3 effPosition
	{
		get
		{
			return _effPosition;
		}
		set
		{
			_effPosition = value;
			_useLocalPosition = false;
			if (cachComponent != null)
			{
				cachComponent.mTransfrom.position = _effPosition;
			}
		}
	}

	public Transform effParent
	{
		get
		{
			return _effParent;
		}
		set
		{
			_effParent = value;
			if (cachComponent != null)
			{
				cachComponent.mTransfrom.parent = _effParent;
			}
		}
	}

	public string objName
	{
		get
		{
			return _objName;
		}
		set
		{
			_objName = value;
			if (cachComponent != null)
			{
				cachComponent.mGameObject.name = _objName;
			}
		}
	}

	public CachSimpleComponent cachComponent
	{
		get
		{
			// Drops the cache once its GameObject has been destroyed, so setters and particle
			// calls skip a dead object.
			if (_cachComponent != null && _cachComponent.mGameObject == null)
			{
				_cachComponent = null;
			}
			return _cachComponent;
		}
	}

	public GameObjVisualLoadSimple(string effName, Transform tfParent)
	{
		resName = effName;
		_objName = effName;
		_effParent = tfParent;
	}

	public void beginLoadRes()
	{
		// _resCalledLoad allows only one load request per instance.
		if (!_recycled && !_destroyed && !_resCalledLoad)
		{
			_resCalledLoad = true;
			ResManager.instance.load(resName, loadedEff, null, null, null, true);
		}
	}

	private void loadedEff(object res, object info)
	{
		if (!_recycled && !_destroyed)
		{
			GameObject gameObject = res as GameObject;
			// Only the first loaded object is kept. If the result is not a GameObject, the
			// callback still fires, and updateEffInfo does nothing because _effObj stays null.
			if (gameObject != null && _effObj == null)
			{
				gameObject = PoolObjManager.getGameObj(gameObject, null, null);
				gameObject.transform.parent = _effParent;
				_effObj = gameObject;
				_cachComponent = new CachSimpleComponent(_effObj);
			}
			updateEffInfo();
			if (loadedResCallBack != null)
			{
				loadedResCallBack(this);
			}
		}
	}

	private void updateEffInfo()
	{
		if (!_recycled && !_destroyed && !(_effObj == null))
		{
			// Activation is applied first; name, parent and transform are pushed only while
			// active.
			_effObj.SetActive(_effObjActive);
			if (_effObjActive)
			{
				_effObj.name = _objName;
				_effObj.transform.parent = _effParent;
				if (_useLocalEuler)
				{
					_effObj.transform.localEulerAngles = _effLocalEuler;
				}
				else
				{
					_effObj.transform.eulerAngles = _effEuler;
				}
				_effObj.transform.localScale = _effLocalScale;
				if (_useLocalPosition)
				{
					_effObj.transform.localPosition = _effLocalPosition;
				}
				else
				{
					_effObj.transform.position = _effPosition;
				}
			}
			if (_particlePlaySeted)
			{
				setParticlePLayForce(_particlePlay);
			}
		}
	}

	public void recycleEff()
	{
		if (!_recycled && !_destroyed)
		{
			_recycled = true;
			if (_cachComponent != null)
			{
				_cachComponent.dispose();
				_cachComponent = null;
			}
			if (_effObj != null)
			{
				// Reparents under a pool holder named from resName before handing the object back
				// to the pool.
				_effObj.transform.parent = PoolObjManager.getPoolObjParent("poolparent_" + resName);
				PoolObjManager.recycleGameObj(_effObj, null);
			}
		}
	}

	public void destroyEff()
	{
		if (!_recycled && !_destroyed)
		{
			_destroyed = true;
			if (_cachComponent != null)
			{
				_cachComponent.dispose();
				_cachComponent = null;
			}
			if (_effObj != null)
			{
				Object.Destroy(_effObj);
			}
		}
	}
}
