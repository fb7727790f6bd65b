/*
 * Runs delayed or repeating callbacks and per-frame callbacks from one update call that the game
 * must make each frame, through a lazily created shared instance. Delayed entries advance at most
 * once per MIN_DELAY of Time.time. update also counts its calls per real second into gameFPS. It
 * calls Application.Quit when 10 seconds of summed deltaTime pass in under 8 seconds of wall-clock
 * time.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class TimerUtil
{
	/// <summary>
	/// One registered callback: func, func2 with info, or both. curTime accumulates elapsed time
	/// toward delayTime, and repeatCount is the number of firings left, with a negative value
	/// meaning unlimited.
	/// </summary>
	class FuncMes
	{
		public FuncMes (SimpleDelegate.VoidDelegate pFunc, float pDelayTime, int pRepeatCount)
		{
			func = pFunc;
			curTime = 0;
			delayTime = pDelayTime;
			repeatCount = pRepeatCount;
		}

		public FuncMes (SimpleDelegate.VoidDelegate pFunc, float pDelayTime, int pRepeatCount, SimpleDelegate.ObjDelegate tfunc2, object tinfo)
		{
			func = pFunc;
			curTime = 0;
			delayTime = pDelayTime;
			repeatCount = pRepeatCount;
			info = tinfo;
			func2 = tfunc2;
			info = tinfo;
		}

		public SimpleDelegate.VoidDelegate func;
		public SimpleDelegate.ObjDelegate func2;
		public float curTime;
		public float delayTime;
		public int repeatCount;
		public object info;

		public void doFunc ()
		{
			if (func != null) {
				func ();
			}
			if (func2 != null) {
				func2 (info);
			}
		}
	}

	public const float MIN_DELAY = 0.02f;
	private static TimerUtil __instance;
	private float _timerTime;
	private float _lastCheckTime;
	private List <FuncMes> _delayFuns;
	private List<FuncMes> _updateFuns;
	private bool _initedGtime;
	private float _gtime;
	private DateTime _lastcheckTime = DateTime.Now;
	private int _gameFPS;
	private int _gameFPSCount;
	private float _gameFPSEndTime;//每秒计数

	public TimerUtil ()
	{
		_delayFuns = new List<FuncMes> ();
		_updateFuns = new List<FuncMes> ();
	}


	public static TimerUtil instance {
		get {
			if (__instance == null) {
				__instance = new TimerUtil ();
			}
			return __instance;
		}
	}

	public int gameFPS {
		get {
			return _gameFPS;
		}
	}

	public void update (float t)
	{
		if (!_initedGtime) {
			_lastcheckTime = DateTime.Now;
			_gtime = 0;
			_initedGtime = true;
		}
		// Each real-time second, the number of update calls since the last rollover becomes
		// gameFPS.
		if (Time.realtimeSinceStartup >= _gameFPSEndTime) {
			_gameFPS = _gameFPSCount;
			_gameFPSCount = 0;
			_gameFPSEndTime = Time.realtimeSinceStartup + 1;
		}

		_gameFPSCount ++;




		_gtime += Time.deltaTime;
		// Compares 10 seconds of summed frame time with wall-clock time and quits if fewer than 8
		// real seconds elapsed; both counters then restart.
		if (_gtime >= 10) {
			DateTime nowDate = DateTime.Now;
			double tspace = (nowDate - _lastcheckTime).TotalSeconds;
			if (tspace < 8) {
				Application.Quit ();
			}
			_lastcheckTime = DateTime.Now;
			_gtime = 0;
		}

		// Update callbacks run on every call, before the MIN_DELAY throttle below.
		for (int j = 0; j < _updateFuns.Count; j ++) {
			FuncMes tmes = _updateFuns [j];
			if (tmes.func2 != null) {
				tmes.func2 (tmes.info);
			}
		}

		if (Time.time < _lastCheckTime + MIN_DELAY) {
			return;
		}
		// space is the Time.time elapsed since the last pass, and it is added to every pending
		// entry.
		float space = Time.time - _lastCheckTime;

		_lastCheckTime = Time.time;

		FuncMes funcItem;
		int i = 0;
		int count = _delayFuns.Count;
		while (i >= 0 && i < _delayFuns.Count) {
			funcItem = _delayFuns [i];
			// Entries with no callbacks are dropped without advancing i.
			if (funcItem.func == null && funcItem.func2 == null) {
				_delayFuns.RemoveAt (i);
				count--;
				continue;
			}
			funcItem.curTime += space;
			if (funcItem.curTime >= funcItem.delayTime) {
				// Keeping the remainder holds the cadence: a delay of 0.5 with 0.7 elapsed fires
				// once and starts the next wait at 0.2. An entry fires at most once per pass, even
				// when space covers several delays.
				funcItem.curTime -= funcItem.delayTime;
				// Negative counts are never decremented, so -1 repeats forever. A count of 2 fires
				// twice, and the entry is removed on the second firing.
				if (funcItem.repeatCount > 0) {
					funcItem.repeatCount--;
				}
				if (funcItem.repeatCount == 0) {
					_delayFuns.RemoveAt (i);
					count--;
				} else {
					i++;
				}
				// The entry is removed or i advanced before the callback runs; an exception is
				// logged and does not stop the loop.
				try {
					funcItem.doFunc ();
				} catch (Exception exp) {
					MyLog.LogExption (exp);
				}
			} else {
				i++;
			}
		}
	}

	/// <summary>
	/// A func2 that is already registered is left as is, including its old info.
	/// </summary>
	public void addUpdateFunc (SimpleDelegate.ObjDelegate func, System.Object info)
	{
		if (func == null) {
			return;
		}
		FuncMes tfunc = getUpdateFunMes (func);
		if (tfunc == null) {
			tfunc = new FuncMes (null, 0, 0);
			tfunc.func2 = func;
			tfunc.info = info;
			_updateFuns.Add (tfunc);
			return;
		}
	}

	public void removeUpdateFunc (SimpleDelegate.ObjDelegate func)
	{
		for (int i = 0; i < _updateFuns.Count; i ++) {
			if (_updateFuns [i].func2 == func) {
				_updateFuns.RemoveAt (i);
				return;
			}
		}
	}

	private FuncMes getUpdateFunMes (SimpleDelegate.ObjDelegate func)
	{
		for (int i = 0; i < _updateFuns.Count; i ++) {
			if (_updateFuns [i].func2 == func) {
				return _updateFuns [i];
			}
		}
		return null;
	}

	/// <summary>
	/// A repeatCount of 0 is ignored, and a func already queued is not added again. Delays below
	/// MIN_DELAY are accepted with a warning but still fire at most once per pass.
	/// </summary>
	public void registRepeatFunc (SimpleDelegate.VoidDelegate func, float delayTime, int repeatCount = -1)
	{
		if (repeatCount == 0) {
			return;
		}
		if (getFuncIdx (func) >= 0) {
			return;
		}

		if (delayTime < MIN_DELAY) {
			MyLog.LogWarning ("delayTime is too small:" + MIN_DELAY + "," + delayTime);
		}
		FuncMes funcMes = new FuncMes (func, delayTime, repeatCount);
		_delayFuns.Add (funcMes);
	}

	/// <summary>
	/// With checkUniq, either callback already present in the delayed list blocks registration.
	/// </summary>
	public void registRepeatFunc (SimpleDelegate.VoidDelegate func, float delayTime, int repeatCount, SimpleDelegate.ObjDelegate func2, object info, bool checkUniq)
	{
		if (repeatCount == 0) {
			return;
		}
		if (func == null && func2 == null) {
			return;
		}
		if (checkUniq && func != null) {
			if (getFuncIdx (func) >= 0) {
				return;
			}
		}
		if (checkUniq && func2 != null) {
			if (getFuncIdx (func2) >= 0) {
				return;
			}
		}

		if (delayTime < MIN_DELAY) {
			MyLog.LogWarning ("delayTime is too small:" + MIN_DELAY + "," + delayTime);
		}
		FuncMes funcMes = new FuncMes (func, delayTime, repeatCount, func2, info);
		_delayFuns.Add (funcMes);
	}

	public int getFuncIdx (SimpleDelegate.VoidDelegate func)
	{
		int count = _delayFuns.Count;
		for (int i = 0; i < count; i ++) {
			if (_delayFuns [i].func == func) {
				return i;
			}
		}
		return -1;
	}

	private int getFuncIdx (SimpleDelegate.ObjDelegate func)
	{
		int count = _delayFuns.Count;
		for (int i = 0; i < count; i ++) {
			if (_delayFuns [i].func2 == func) {
				return i;
			}
		}
		return -1;
	}

	public void unregistRepeatFunc (SimpleDelegate.VoidDelegate func)
	{
		int idx = getFuncIdx (func);
		if (idx >= 0) {
			_delayFuns.RemoveAt (idx);
		}
	}

	public void unregistRepeatFunc (SimpleDelegate.ObjDelegate func)
	{
		int idx = getFuncIdx (func);
		if (idx >= 0) {
			_delayFuns.RemoveAt (idx);
		}
	}

	/// <summary>
	/// Returns the entry's remaining repeat count, not a time: 0 when it is not registered and -1
	/// for the default unlimited registration.
	/// </summary>
	public int getFuncRetainTime (SimpleDelegate.VoidDelegate func)
	{
		int idx = getFuncIdx (func);
		if (idx >= 0) {
			return _delayFuns [idx].repeatCount;
		}
		return 0;
	}
}
