/*
 * Runs coroutines on one lazily created host object that survives scene loads, so static code with
 * no MonoBehaviour can start them. When a coroutine finishes, its optional finish callback is
 * queued in a static list rather than called at once. The static update must be called from
 * elsewhere to run the queued callbacks. An exception thrown by one callback is logged and does
 * not stop the others.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class StartCoroutineFunObj : MonoBehaviour
{
	class UIThreadFunInfo
	{
		public System.Threading.ParameterizedThreadStart func;
		public System.Object param;

		public UIThreadFunInfo (System.Threading.ParameterizedThreadStart pFunc, System.Object pParam)
		{
			func = pFunc;
			param = pParam;
		}
	}

	static GameObject _startCoroutineFunObj = null;
	static List<UIThreadFunInfo> _uiThreadDelegates = new List<UIThreadFunInfo> ();

	public static void update()
    {
        if (_uiThreadDelegates.Count <= 0)
        {
            return;
        }
        List<UIThreadFunInfo> tfunc = new List<UIThreadFunInfo>(_uiThreadDelegates);
        for (int i = 0; i < tfunc.Count; i++)
        {
            try
            {
                tfunc[i].func(tfunc[i].param);
            }
            catch (Exception e)
            {
                MyLog.LogExption(e);
            }
        }
        // Removes only the callbacks that ran, so anything added during the callbacks runs on
        // the next call.
        _uiThreadDelegates.RemoveRange(0, tfunc.Count);
	}

	public void starFunc (IEnumerator em)
	{
		StartCoroutine (em);
	}

	public void starFunc (IEnumerator em, System.Threading.ParameterizedThreadStart finishFunc, System.Object finishInfo)
	{
		StartCoroutine (coroutineFun (em, finishFunc, finishInfo));
	}

	/// <summary>
	/// Steps the given enumerator by hand and yields each of its values to Unity, then queues
	/// finishFunc for the next static update call.
	/// </summary>
	IEnumerator coroutineFun (IEnumerator em, System.Threading.ParameterizedThreadStart finishFunc, System.Object finishInfo)
	{
		while (em.MoveNext ()) {
			yield return em.Current;
		}
		if (finishFunc != null) {
			_uiThreadDelegates.Add (new UIThreadFunInfo (finishFunc, finishInfo));
		}
		yield return 0;
	}


	public static void starFuncStatic (IEnumerator em)
	{
		starFuncStatic (em, null, null);
	}

	public static void starFuncStatic (IEnumerator em, System.Threading.ParameterizedThreadStart finishFunc, System.Object finishInfo)
	{
		// The host object is created once and carries the component that runs every static
		// coroutine.
		if (_startCoroutineFunObj == null) {
			_startCoroutineFunObj = new GameObject ("_startCoroutineFunObj");
			DontDestroyOnLoad (_startCoroutineFunObj);
			_startCoroutineFunObj.AddComponent<StartCoroutineFunObj> ();
		}
		if (_startCoroutineFunObj != null) {
			_startCoroutineFunObj.GetComponent<StartCoroutineFunObj> ().starFunc (em, finishFunc, finishInfo);
		}
	}
}
