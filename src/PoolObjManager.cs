/*
 * Static object pools keyed by a string, which defaults to the prefab name. One pool holds plain
 * GameObjects, tagged with PoolObjKey so they can be returned without the key, and the other holds
 * PoolGameObject wrappers. Objects are deactivated on recycle and reactivated on reuse. update()
 * must be called every frame to drive delayed recycling, periodic trimming of idle plain objects,
 * and periodic destruction of all idle wrappers.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class PoolObjKey : MonoBehaviour
{
	public string poolKey;
}

public class PoolObjManager
{
	const string METHOD_RESET = "reset";

	static Dictionary<string, Stack<GameObject>> _gameObjPool = new Dictionary<string, Stack<GameObject>>();//key:poolKey
	static Dictionary<string,int> _stackMinCount = new Dictionary<string, int>();//key:poolKey

	static float UPDATE_NUM_TIME = 5f;//更新_stackNumMini间隔时间
	static float RESIZE_STACK_TIME = 60f;//stack调整间隔时间
	static float CHECK_DELAY_TIME = 1;//检测延迟销毁列表间隔时间
	static float _updateNumTime = 0;//检测stackMinCount 累加器，记录上个周期的 stack中的 gameObject
	static float _resizeStackTime = 0;//stackMinCount 累加器，记录循环周期
	static float _checkDelayEnd = 0;//下次检测间隔时间
	class PoolObjMes
	{
		public GameObject gObj;
		public PoolGameObject gObjPool;
		public float recyleEnd;
	}
	static List<PoolObjMes> _poolMes = new List<PoolObjMes>();
	static Dictionary<string, Transform> __poolObjParent = new Dictionary<string, Transform>();
	/// <summary>
	/// Creates one root GameObject per name at the origin and returns that same root on later
	/// calls.
	/// </summary>
	public static Transform getPoolObjParent(string objName)
	{
		Transform tf;
		if(!__poolObjParent.TryGetValue(objName,out tf))
		{
			tf = (new GameObject(objName)).transform;
			tf.position = Vector3.zero;
			tf.eulerAngles = Vector3.zero;
			tf.localScale = Vector3.one;
			__poolObjParent.Add(objName,tf);
		}
		return tf;
	}
	public static void update()
	{
		_updateNumTime+=Time.deltaTime;
		_resizeStackTime+=Time.deltaTime;
		checkGameObje();
		checkStackMini();
		checkPollMes();

		updateGameObjPool();
	}

	/// <summary>
	/// Keys to lower are gathered first and written after the loop, because assigning into the
	/// dictionary while enumerating it breaks the enumerator. Up to 128 keys fit.
	/// </summary>
	static string[] tmpKeys = new string[128];
	static int[] tmpCount = new int[128];
	static void checkGameObje()
	{
		if(_updateNumTime<=UPDATE_NUM_TIME)return;
		_updateNumTime = 0;
		Dictionary<string,int>.Enumerator it = _stackMinCount.GetEnumerator();
		int kNum = 0;
		Stack<GameObject> st;
		while(it.MoveNext())
		{
			string k = it.Current.Key;
			if(!_gameObjPool.TryGetValue(k,out st))
			{
				_gameObjPool.Add(k,new Stack<GameObject>());
			}
			// Keeps the lowest idle count seen since the last trim, sampled every 5 seconds. For
			// example, stack sizes 4, 2 and 3 leave a minimum of 2.
			if(st.Count < _stackMinCount[k])
			{
				tmpKeys[kNum] = k;
				tmpCount[kNum] = st.Count;
				kNum++;
			}
		}
		for(int n=0;n<kNum;n++)
		{
			_stackMinCount[tmpKeys[n]] = tmpCount[n];
		}
	}
	static void checkStackMini()
	{
		if(_resizeStackTime>RESIZE_STACK_TIME)
		{
			_resizeStackTime = 0;
			List<string> keys = new List<string>(_stackMinCount.Keys);
			for(int n=0;n<keys.Count;n++)
			{
				string key = keys[n];
				if(key == null)
				{
					MyLog.LogError("pool key contain null!");
					keys.RemoveAt(n);
					n--;
					break;
				}

				if(!_stackMinCount.ContainsKey(key))
				{
					MyLog.LogError("pool stackMinCount not contain key:"+key);
					_stackMinCount[key] = int.MaxValue;
				}

				int count = _stackMinCount[key];
				// int.MaxValue marks a key with no sample since the last trim, so nothing is
				// destroyed for it.
				if(count == int.MaxValue)continue;

				Stack<GameObject> gs = _gameObjPool[key];
				// Destroys as many idle objects as were never taken during the period. With a
				// minimum of 2 and 3 in the stack, 2 are destroyed and 1 stays, and the minimum
				// then resets to int.MaxValue.
				while(count>0)
				{
					if(gs.Count == 0)break;
					GameObject.Destroy(gs.Pop());
					count--;
				}
				_stackMinCount[key] = int.MaxValue;
			}
		}
	}

	static void checkPollMes()
	{
		if(Time.time >_checkDelayEnd)
		{
			_checkDelayEnd = Time.time + CHECK_DELAY_TIME;
			int n=0;
			// Runs once per second. n advances only when the current entry stays, because RemoveAt
			// shifts the next entry into slot n.
			while(n<_poolMes.Count)
			{
				if(Time.time > _poolMes[n].recyleEnd)
				{
					// An entry whose GameObject was destroyed falls through to the wrapper branch
					// and is simply removed.
					if(_poolMes[n].gObj != null)recycleGameObj(_poolMes[n].gObj);
					else if(_poolMes[n].gObjPool != null)recycleGameObj(_poolMes[n].gObjPool);
					_poolMes.RemoveAt(n);
				}
				else n++;
			}
		}
	}

	public static void recyleObjDelay(GameObject gObj,float delay)
	{
		PoolObjMes mes = new PoolObjMes();
		mes.gObj = gObj;
		mes.recyleEnd = Time.time + delay;
		_poolMes.Add(mes);
	}

	/// <summary>
	/// Cancels only the first GameObject entry for this object. Wrapper entries cannot be cancelled
	/// here.
	/// </summary>
	public static void clearObjDelay(GameObject gObj)
	{
		for(int n=0;n<_poolMes.Count;n++)
		{
			if(_poolMes[n].gObj == gObj)
			{
				_poolMes.RemoveAt(n);
				break;
			}
		}
	}


	//---------GameObject-----------
	/// <summary>
	/// 创建或获取 prefab实体对象
	/// </summary>
	/// <returns>The game object.</returns>
	/// <param name="prefab">Prefab.</param>
	/// <param name="nguiParent">Nguui parent.</param>
	/// <param name="objPool">Obj pool.</param>
	public static GameObject getGameObj(GameObject prefab, GameObject nguiParent = null , string poolKey = null )
	{
		if(prefab == null) 
		{ 
			return null;
		}
		if(poolKey == null)poolKey = prefab.name;

		Stack<GameObject> gs;
		GameObject go = null;
		if(_gameObjPool.TryGetValue(poolKey,out gs))
		{
			// Destroyed entries popped here are discarded. A live one is reactivated and, when a
			// parent is given, reparented; otherwise it keeps its previous parent.
			while(gs.Count>0)
			{
				go = gs.Pop();
				if(go != null)
				{
					resetGameObj(go);
					if(nguiParent != null)
					{
						go.transform.parent = nguiParent.transform;
					}
					return go;
				}
			}
		}
		if(nguiParent == null)
		{
			go = GameObject.Instantiate(prefab) as GameObject;
		}
		else
		{
			go = NGUITools.AddChild(nguiParent, prefab) as GameObject;
		}

		// A PoolObjKey copied from the prefab is reused below, and its key is overwritten.
		if(go.GetComponent<PoolObjKey>() != null)
		{
			MyLog.LogWarning("prefab can not contain PoolObjKey "+prefab);
		}

		PoolObjKey key = go.GetComponent<PoolObjKey>();
		if(key == null)key = go.AddComponent<PoolObjKey>();
		key.poolKey = poolKey;

		return go;
	}

	static void resetGameObj(GameObject obj)
	{
		obj.SetActive(true);
	}

	public static void recycleGameObj( GameObject gameObj , string poolKey = null)
	{
		if(gameObj == null) 
		{ 
			return;
		}

		if(poolKey == null)
		{
			PoolObjKey pk = gameObj.GetComponent<PoolObjKey>();
			if(pk == null)
			{
				MyLog.LogWarning("can not get pool key, do you use getGameObj creat this obj ? name:"+gameObj.name);
				return;
			}
			poolKey = pk.poolKey;
		}

		Stack<GameObject> gs = null;
		if(!_gameObjPool.TryGetValue(poolKey,out gs))
		{
			gs = new Stack<GameObject>();
			_gameObjPool.Add(poolKey,gs);
			// A new key starts with a minimum of 1. If its stack never drops to 0 before the next
			// trim, one idle object is destroyed then.
			_stackMinCount[poolKey] = 1;
		}

		gameObj.SetActive(false);

		// Recycling the same object twice pushes it only once.
		if(!gs.Contains(gameObj))
		{
			gs.Push(gameObj);
		}
	}

	static float __destroyPoolEndTime = 0;
	public static void updateGameObjPool()
	{
		if(Time.time>__destroyPoolEndTime)
		{
			// Every 60 seconds, and on the first update, every idle wrapper in every pool is
			// destroyed and popped.
			__destroyPoolEndTime = Time.time + (float)(1*60);
			try
			{
				foreach(KeyValuePair<string,Stack<PoolGameObject>> it in _gameObjPoolBag)
				{
					Stack<PoolGameObject> gs = it.Value;
					while(gs.Count>0)
					{
						PoolGameObject jo = gs.Pop();
						if(jo!=null && jo.mGameObject!=null)
						{
							jo.destorySelf();
						}
					}

				}
			}
			catch(Exception e)
			{
				MyLog.LogExption(e);
			}
		}
	}

	//------PoolGameObject----------
	static Dictionary<string, Stack<PoolGameObject>> _gameObjPoolBag = new Dictionary<string, Stack<PoolGameObject>>();//key:poolKey
	public static T getGameObj<T>(GameObject prefab, GameObject nguiParent, string poolKey) where T:PoolGameObject,new()
	{
		PoolGameObject go = null;
		if(poolKey == null)poolKey = prefab.name;
		Stack<PoolGameObject> gs;
		if(_gameObjPoolBag.TryGetValue(poolKey,out gs))
		{
			// Pops past wrappers whose GameObject was destroyed. If the stack runs out on such a
			// wrapper, it is discarded as well.
			while(	(go == null || go.mGameObject == null) && gs.Count>0)
			{
				go = gs.Pop();
			}
			if(go != null && go.mGameObject == null)go = null;
		}

		if(go == null)
		{
			if(prefab == null) { return null; }
			GameObject tmpGo = null;
			if(nguiParent == null)
			{
				tmpGo = GameObject.Instantiate(prefab) as GameObject;
			}
			else
			{
				tmpGo = NGUITools.AddChild(nguiParent, prefab) as GameObject;
			}
			tmpGo.gameObject.SetActive(true);
			
			// New wrappers get isNewCreate true and the requested key. Reused wrappers get false
			// and keep the key they were recycled with.
			go = Activator.CreateInstance<T>();
			go.isNewCreate = true;
			go.initTF(tmpGo.transform);
			go.setRecycle(false);
			go.poolKey = poolKey;
			return go as T;
		}
		go.isNewCreate = false;
		go.setRecycle(false);
		if(nguiParent != null)
		{
			go.mTransform.parent = nguiParent.transform;
		}
		return go as T;
	}
	
	static void resetGameObj(PoolGameObject obj)
	{
		obj.mGameObject.SetActive(true);
	}
	
	public static void recycleGameObj( PoolGameObject gameObj)
	{
		if(gameObj == null || gameObj.mGameObject == null)
		{ 
			return;
		}
		
		Stack<PoolGameObject> gs = null;
		// Pools by the wrapper's own poolKey and adds no minimum-count entry, so these pools are
		// emptied only by updateGameObjPool.
		if(!_gameObjPoolBag.TryGetValue(gameObj.poolKey,out gs))
		{
			gs = new Stack<PoolGameObject>();
			_gameObjPoolBag[gameObj.poolKey] = gs;
		}
		gameObj.setRecycle(true);
		
		if(!gs.Contains(gameObj))
		{
			gs.Push(gameObj);
		}
	}

	public static void recyleObjDelay(PoolGameObject gameObj,float delay)
	{
		if(gameObj == null || gameObj.mGameObject == null)
		{ 
			return;
		}

		PoolObjMes mes = new PoolObjMes();
		mes.gObjPool = gameObj;
		mes.recyleEnd = Time.time + delay;
		_poolMes.Add(mes);
	}
}
