/*
 * Keyless pools owned by an instance: one for components of type T, one for plain GameObjects and
 * one for PoolGameObject wrappers. Each takes an item from its stack, skipping destroyed entries,
 * or instantiates the prefab under an NGUI parent if one is given, and then activates it.
 * Recycling deactivates the item and, when poolParentName is set, reparents it under
 * PoolObjManager's shared root of that name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PoolObjSimple<T> where T:Component
{
	public string poolParentName;
	Stack<T> _caches;

	public PoolObjSimple()
	{
		_caches = new Stack<T>();
	}

	public T getGameObj(Object prefab, GameObject nguiParent = null)
	{
		T go = null;
		// Pops past entries that Unity reports as destroyed.
		while(go == null && _caches.Count > 0)
		{
			go = _caches.Pop();
		}

		if(go == null)
		{
			GameObject tmpGo = null;
			if(nguiParent == null)
			{
				tmpGo = GameObject.Instantiate(prefab) as GameObject;
			}
			else
			{
				tmpGo = NGUITools.AddChild(nguiParent, prefab as GameObject);
			}
			// Uses the T already on the instance, or adds one if there is none.
			go = tmpGo.GetComponent<T>();
			if(go == null)
			{
				go = tmpGo.AddComponent<T>();
			}
		}

		if(go != null)
		{
			go.gameObject.SetActive(true);
		}
		return go;
	}

	public void recycleGameObj(T gameObj , object poolKey = null)
	{
		gameObj.gameObject.SetActive(false);
		// The duplicate check keeps an object from being pushed or reparented twice.
		if( !_caches.Contains(gameObj) )
		{
			if(!string.IsNullOrEmpty(poolParentName))
			{
				gameObj.transform.parent = PoolObjManager.getPoolObjParent(poolParentName);
			}
			_caches.Push(gameObj);
		}
	}
}

public class PoolObjSimple
{
	public string poolParentName;
	Stack<GameObject> _caches;
	
	public PoolObjSimple()
	{
		_caches = new Stack<GameObject>();
	}
	
	public GameObject getGameObj(Object prefab, GameObject nguiParent = null)
	{
		GameObject go = null;
		while(go == null && _caches.Count > 0)
		{
			go = _caches.Pop();
		}
		
		if(go == null)
		{
			GameObject tmpGo = null;
			if(nguiParent == null)
			{
				tmpGo = GameObject.Instantiate(prefab) as GameObject;
			}
			else
			{
				tmpGo = NGUITools.AddChild(nguiParent, prefab as GameObject);
			}
			go = tmpGo;
		}
		
		if(go != null)
		{
			go.SetActive(true);
		}
		return go;
	}
	
	public void recycleGameObj(GameObject gameObj)
	{
		gameObj.SetActive(false);
		if( !_caches.Contains(gameObj) )
		{
			if(!string.IsNullOrEmpty(poolParentName))
			{
				gameObj.transform.parent = PoolObjManager.getPoolObjParent(poolParentName);
			}
			_caches.Push(gameObj);
		}
	}

	/// <summary>
	/// Destroys only idle objects; objects that have been handed out are not tracked.
	/// </summary>
	public void destroyAll()
	{
		GameObject go = null;
		while(_caches.Count > 0)
		{
			go = _caches.Pop();
			if(go != null)
			{
				GameObject.Destroy(go);
			}
		}
	}
}

public class PoolObjSimpleGobj<T> where T:PoolGameObject,new()
{
	public string poolParentName;
	Stack<T> _caches;
	
	public PoolObjSimpleGobj()
	{
		_caches = new Stack<T>();
	}
	
	public T getGameObj(Object prefab, GameObject nguiParent = null)
	{
		T go = null;
		// A wrapper whose GameObject is gone is dropped, and a new instance is created when none
		// is left.
		while((go == null || go.mGameObject == null) && _caches.Count > 0)
		{
			go = _caches.Pop();
		}
		// The loop can end on a dead wrapper when the stack empties, so that wrapper is dropped
		// here.
		if(go != null && go.mGameObject == null)
		{
			go = null;
		}
		
		if(go == null)
		{
			GameObject tmpGo = null;
			if(nguiParent == null)
			{
				tmpGo = GameObject.Instantiate(prefab) as GameObject;
			}
			else
			{
				tmpGo = NGUITools.AddChild(nguiParent, prefab as GameObject);
			}

			// A new wrapper is bound to its instance by initTF before setRecycle(false) activates
			// it.
			go = System.Activator.CreateInstance<T>();
			go.initTF(tmpGo.transform);
		}
		
		if(go != null)
		{
			go.setRecycle(false);
		}
		return go;
	}
	
	public void recycleGameObj(T gameObj)
	{
		gameObj.setRecycle(true);
		if( !_caches.Contains(gameObj) )
		{
			if(!string.IsNullOrEmpty(poolParentName))
			{
				// Wrappers are reparented through mTransform, which initTF sets.
				gameObj.mTransform.parent = PoolObjManager.getPoolObjParent(poolParentName);
			}
			_caches.Push(gameObj);
		}
	}

	/// <summary>
	/// Each idle wrapper destroys its GameObject and marks itself destroyed.
	/// </summary>
	public void destroyAll()
	{
		T go = null;
		while(_caches.Count > 0)
		{
			go = _caches.Pop();
			if(go != null)
			{
				go.destorySelf();
			}
		}
	}
}
