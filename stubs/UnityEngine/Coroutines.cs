// Stand-in for the Unity engine (UnityEngine): not the engine; written from the calls the game makes.
// What a coroutine can wait on: YieldInstruction and its kinds, CustomYieldInstruction, AsyncOperation.
// EngineHost resumes them; any other yielded value waits one frame.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Yieldable types; here Coroutine keeps its run state in internal fields (owner, routine,
    /// nested enumerator stack, wait target, time, frame, done), which Unity's Coroutine keeps
    /// inside the engine.
    /// </summary>
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour _owner;
        internal IEnumerator _routine;
        internal string _methodName;
        internal readonly Stack<IEnumerator> _stack = new Stack<IEnumerator>();
        internal object _waitFor;
        internal float _waitUntil;
        internal int _waitFrame;
        internal bool _done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float _seconds;
        public WaitForSeconds(float seconds) { _seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class WaitForFixedUpdate : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current { get { return null; } }
        public bool MoveNext() { return keepWaiting; }
        public void Reset() { }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly float _until;
        public WaitForSecondsRealtime(float time) { _until = Time.realtimeSinceStartup + time; }
        public override bool keepWaiting { get { return Time.realtimeSinceStartup < _until; } }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal bool _isDone;
        internal float _progress;

        public bool isDone { get { return _isDone; } }
        public float progress { get { return _progress; } }
        public int priority { get; set; }
        public bool allowSceneActivation { get; set; } = true;

        internal void Finish()
        {
            _isDone = true;
            _progress = 1f;
        }
    }
}
