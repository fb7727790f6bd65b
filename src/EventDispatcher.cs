/*
 * Per-instance event bus that maps an event type string to an array of handlers. addEventListener
 * and removeEventListener replace that array with a resized copy instead of editing it in place.
 * Once-only handlers are also kept in a per-type list, and dispatch checks that list to unregister
 * them before their single call. dispatch walks a copy of the handler array, catches each
 * handler's exceptions, and limits re-entrant dispatching with a shared flag and counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;

[System.Reflection.Obfuscation(Exclude = true)]
public class EventDispatcher
{

	public delegate void EventDelegate(EventBase param);
	
	private Dictionary<string, EventDelegate[]> _callbacks;

	private Dictionary<string,List<EventDelegate>> _onceCall;

	/// <summary>
	/// _isCallingDispatch is true while an outermost dispatch runs, and _dispatchcount counts the
	/// nested dispatch calls made during it.
	/// </summary>
	private bool _isCallingDispatch;

	private int _dispatchcount;
	private int maxDispatchCalls = 96;

	private class CallBackInfo
	{
		public EventDelegate func;
		public bool once;
	}

	public EventDispatcher()
	{
		_callbacks = new Dictionary<string, EventDelegate[]> ();
		_onceCall = new Dictionary<string, List<EventDelegate>>();
	}
	
	public void addEventListener(string type, EventDelegate handler, bool once = false)
	{
		EventDelegate[] infoArr = null;
		_callbacks.TryGetValue(type,out infoArr);

		int infoIdx = -1;
		if(infoArr == null)
		{
			infoArr = new EventDelegate[1];
		}
		else
		{
			// A handler already registered under this type is not added again, and its once status
			// is left as it was.
			infoIdx = arrayIndexOf(infoArr,handler) ;
			if(infoIdx < 0)
			{
				// Grows the array by one. createArrayByLength copies the non-null entries forward,
				// which leaves the last slot free for the new handler.
				infoArr = createArrayByLength(infoArr,infoArr.Length+1);
			}
		}
		_callbacks[type] = infoArr;
		if(infoIdx<0)infoArr[infoArr.Length-1] = handler;
		
		if(once && infoIdx < 0)
		{
			List<EventDelegate> onceCallArr = null;
			if(!_onceCall.TryGetValue(type,out onceCallArr))
			{
				onceCallArr = new List<EventDelegate>();
				onceCallArr.Add(handler);
				_onceCall.Add(type,onceCallArr);
			}
			else if(!onceCallArr.Contains(handler))
			{
				onceCallArr.Add(handler);
			}
		}

	}
	
	public void removeEventListener(string type, EventDelegate handler)
	{
		int infoIdx = -1;
		EventDelegate[] infoArr = null;
		if(_callbacks.TryGetValue(type,out infoArr))
		{
			infoIdx = arrayIndexOf(infoArr,handler);
			if(infoIdx >= 0)
			{
				// Nulling the slot lets createArrayByLength skip it, so removing b turns [a,b,c]
				// into [a,null,c] and then into [a,c].
				infoArr[infoIdx] = null;
				infoArr = createArrayByLength(infoArr,infoArr.Length-1);
				_callbacks[type] = infoArr;

				if(_onceCall.ContainsKey(type))
				{
					_onceCall[type].Remove(handler);
				}
			}
		}
	}

	/// <summary>
	/// Removes all event listeners of type
	/// </summary>
	/// <param name="type">type.</param>
	private void removeAllEventListener(string type)
	{
		_callbacks.Remove(type);
		if(_onceCall.ContainsKey(type))
		{
			_onceCall[type].Clear();
		}
	}

	public void dispatch(EventBase e)
	{
		bool isCalling = _isCallingDispatch;
		if(isCalling)
		{
			_dispatchcount++;
			// Counts every nested dispatch made during one outermost call, not the nesting depth.
			// The 96th nested call logs an error with a stack trace, resets the guard and drops
			// this event.
			if(_dispatchcount >= maxDispatchCalls)
			{
				_isCallingDispatch = false;
				_dispatchcount = 0;
				Debug.LogError("dispatch max ! event"+e);
				Debug.LogException(new Exception());
				return;
			}
		}

		if(!isCalling)
		{
			_dispatchcount = 0;
			_isCallingDispatch = true;	
		}
		EventDelegate[] infoArr = null;
		if(_callbacks.TryGetValue(e.type,out infoArr))
		{
			int length = infoArr.Length;
			// Works on a copy, so handlers added or removed by callbacks don't change this pass.
			// An ordinary handler removed during the pass is still called.
			EventDelegate[] callBacks = new EventDelegate[length];
			infoArr.CopyTo(callBacks,0);
			List<EventDelegate> onceList = null;
			_onceCall.TryGetValue(e.type,out onceList);
			EventDelegate[] onceSnapshot = onceList != null ? onceList.ToArray() : null;
			
			for(int n=0;n<length;n++)
			{
				// A once handler that is still listed is unregistered before its call, so a
				// re-entrant dispatch won't call it again. A handler that was in the once list
				// when dispatch began but has since been removed is skipped.
				if(_onceCall.ContainsKey(e.type) && _onceCall[e.type].Contains(callBacks[n]))
				{
					removeEventListener(e.type,callBacks[n]);
				}
				else if(onceSnapshot != null && Array.IndexOf(onceSnapshot,callBacks[n]) >= 0)
				{
					continue;
				}

				try
				{
					callBacks[n](e);
				}
				catch(Exception exc)
				{
					MyLog.LogExption(exc);
				}
			}
		}

		if(!isCalling)
		{
			_isCallingDispatch = false;
			_dispatchcount = 0;
		}
	}

	private int getInfoIdx(IList<CallBackInfo> arr, EventDelegate func)
	{
		for(int i = 0,len = arr.Count; i < len; i++)
		{
			if(arr[i].func == func)
			{
				return i;
			}
		}
		return -1;
	}

	private CallBackInfo[] createInfoArrayByLength(CallBackInfo[] source,int length)
	{
		CallBackInfo[] rst = new CallBackInfo[length];
		int rstIdx = 0;
		for(int n=0;n<source.Length;n++)
		{
			if(rstIdx >= length)break;
			
			if(source[n]!=null && source[n].func!=null)
			{
				rst[rstIdx] = source[n];
				rstIdx++;
			}
		}
		return rst;
	}

	private bool arrayContains<T>(T[] arr, T v)
	{
		for(int n=0;n<arr.Length;n++)
		{
			if(arr[n].Equals(v))return true;
		}
		return false;
	}

	private int arrayIndexOf<T>(T[] arr, T v)
	{
		int idx = 0;
		foreach(T i in arr)
		{
			if(i.Equals(v))return idx;
			idx++;
		}
		return -1;
	}

	private T[] createArrayByLength<T>(T[] source, int length)
	{
		T[] rst = new T[length];
		int rstIdx = 0;
		for(int n=0; n<source.Length;n++)
		{
			if(rstIdx>=length)break;
			
			if(source[n] != null)
			{
				rst[rstIdx] = source[n];
				rstIdx++;
			}
		}
		return rst;
	}
}
