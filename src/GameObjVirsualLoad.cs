/*
 * Stands in for a resource-backed object. It starts as an empty GameObject that callers can parent
 * and position, then loadObj fetches a resource through ResManager. On arrival the instance takes
 * over the placeholder's parent, local transform, name, active state and children, and the
 * placeholder is destroyed.
 */
using UnityEngine;

public class GameObjVirsualLoad
{
	private Transform _mTransform;

	private GameObject _gameObject;

	public CachSimpleComponent cachComponent;

	public GameObjVirsualLoadedDelegate loadedCallback;

	private bool _isLoadedRes;

	private string _curResName = string.Empty;

	public Transform transform
	{
		get
		{
			return _mTransform;
		}
	}

	public GameObject gameObject
	{
		get
		{
			return _gameObject;
		}
	}

	public string curResName
	{
		get
		{
			return _curResName;
		}
	}

	public bool isLoadedRes
	{
		get
		{
			return _isLoadedRes;
		}
	}

	public GameObjVirsualLoad()
	{
		_gameObject = new GameObject("GameObjVirsualLoad");
		_mTransform = _gameObject.transform;
		cachComponent = new CachSimpleComponent(_gameObject);
	}

	public GameObjVirsualLoad(string gName)
	{
		_gameObject = new GameObject(gName);
		_mTransform = _gameObject.transform;
		cachComponent = new CachSimpleComponent(_gameObject);
	}

	public void loadObj(string rName)
	{
		// Repeating the current name is ignored. A new name supersedes any load still in flight,
		// because the callback checks _curResName before acting.
		if (!string.IsNullOrEmpty(rName) && _curResName != rName)
		{
			_curResName = rName;
			_isLoadedRes = false;
			ResManager.instance.load(rName, (o, i) =>
			{
				if (_curResName == rName && !_isLoadedRes)
				{
					loadedObj(o, i);
				}
			}, null, null, null, true);
		}
	}

	private void loadedObj(object rObj, object info)
	{
		GameObject gameObject = rObj as GameObject;
		gameObject = Object.Instantiate(gameObject) as GameObject;
		changeTarget(gameObject.transform);
	}

	/// <summary>
	/// Also callable directly to swap in an existing transform; it marks the object loaded either
	/// way.
	/// </summary>
	public void changeTarget(Transform tf)
	{
		Transform mTransform = _mTransform;
		_mTransform = tf;
		_gameObject = tf.gameObject;
		tf.parent = mTransform.parent;
		tf.localPosition = mTransform.localPosition;
		tf.localEulerAngles = mTransform.localEulerAngles;
		tf.localScale = mTransform.localScale;
		tf.gameObject.name = mTransform.gameObject.name;
		tf.gameObject.SetActive(mTransform.gameObject.activeSelf);
		// Iterates backwards because reparenting shrinks the child list. Children must be moved
		// before the old object is destroyed, or they would go with it.
		for (int i = mTransform.childCount - 1; i >= 0; i--)
		{
			mTransform.GetChild(i).parent = tf;
		}
		cachComponent = new CachSimpleComponent(tf.gameObject);
		Object.Destroy(mTransform.gameObject);
		_isLoadedRes = true;
		if (loadedCallback != null)
		{
			loadedCallback(this);
		}
	}

	public delegate void GameObjVirsualLoadedDelegate(GameObjVirsualLoad obj);
}
