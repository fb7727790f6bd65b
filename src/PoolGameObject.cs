/*
 * Wrapper around a pooled scene object that tracks its recycled and destroyed state. Recycling is
 * shown by deactivating the GameObject, and initTF must run before setRecycle.
 */
using UnityEngine;

public class PoolGameObject
{
	public Transform mTransform;
	public GameObject mGameObject;

	protected bool _settedRecycled;
	protected bool _recycled;
	protected bool _destoryed;
	protected bool _inited;

	public string poolKey = string.Empty;
	public bool isNewCreate = true;

	public bool recycled { get { return _recycled; } }

	public bool destoryed { get { return _destoryed; } }

	public virtual void initTF(Transform tf)
	{
		mTransform = tf;
		mGameObject = tf.gameObject;
		_inited = true;
	}

	public virtual void setRecycle(bool v)
	{
		if(_destoryed)return;

		// The first call always applies, and later calls apply only when the value changes. After
		// destorySelf, calls do nothing.
		if(!_settedRecycled || _recycled != v)
		{
			_settedRecycled = true;
			_recycled = v;
			if(_recycled)
			{
				mGameObject.SetActive(false);
			}
			else
			{
				mGameObject.SetActive(true);
			}
		}
	}

	public virtual void destorySelf()
	{
		if(mGameObject != null)
		{
			GameObject.Destroy(mGameObject);
		}
		_destoryed = true;
	}

	public bool isNull()
	{
		// Returns true while the GameObject still exists, since Unity's == treats destroyed
		// objects as null.
		return this != null && mGameObject != null;
	}
}
