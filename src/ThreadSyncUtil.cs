/*
 * Lets any thread queue a callback with runInUIThread; the callbacks run later on whichever thread
 * calls update, normally the main loop. The shared queue is guarded by its own monitor, which
 * runInUIThread and update take in turn.
 */
using UnityEngine;
using System;
using System.Threading;
using System.Collections.Generic;
using System.Security;

class ThreadSyncUtil
{
    class UIThreadFunInfo
    {
		public ParameterizedThreadStart func;
        public System.Object param;
        public UIThreadFunInfo(ParameterizedThreadStart pFunc, System.Object pParam)
        {
            func = pFunc;
            param = pParam;
        }
    }
	
	static List<UIThreadFunInfo> _uiThreadDelegates = new List<UIThreadFunInfo>();

    public static void update()
    {
        // Retrying TryEnter with a 100 ms timeout waits until the lock is held, like a blocking
        // Enter.
        bool tlockToken = Monitor.TryEnter(_uiThreadDelegates, 100);
        while (!tlockToken)
        {
            tlockToken = Monitor.TryEnter(_uiThreadDelegates, 100);
        }


        if (_uiThreadDelegates.Count <= 0)
        {
            Monitor.Exit(_uiThreadDelegates);
            return;
        }
		// The callbacks are copied and the queue cleared under the lock, then run after it is
		// released, so other threads can keep queuing meanwhile.
		List<UIThreadFunInfo> tfunc = new List<UIThreadFunInfo>(_uiThreadDelegates);
        _uiThreadDelegates.Clear();
        Monitor.Exit(_uiThreadDelegates);

		for (int i = 0; i < tfunc.Count ; i ++) {
			try
            {
				tfunc[i].func(tfunc[i].param);
            }
            catch(Exception exp) {
                MyLog.LogExption(exp);
            }
		}
    }

    public static void runInUIThread(ParameterizedThreadStart func, System.Object param)
    {
        bool tlockToken = Monitor.TryEnter(_uiThreadDelegates, 100);
        while (!tlockToken)
        {
            tlockToken = Monitor.TryEnter(_uiThreadDelegates, 100);
        }
		_uiThreadDelegates.Add (new UIThreadFunInfo (func, param));
        Monitor.Exit(_uiThreadDelegates);
    }
	
	/// <summary>
	/// Returns holding the monitor of obj; the caller must call Monitor.Exit on it.
	/// </summary>
	public static void getLockUseWhile(System.Object obj){
		bool tlockToken = Monitor.TryEnter(obj, 100);
        while (!tlockToken)
        {
            tlockToken = Monitor.TryEnter(obj, 100);
        }
	}
}
