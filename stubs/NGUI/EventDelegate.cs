// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// EventDelegate: a callback kept in the lists the widgets run (onClick, onChange, onFinished, ...);
// BetterList<T>: the growable list the text helpers fill.
using System.Collections;
using System.Collections.Generic;

public class EventDelegate
{
    public delegate void Callback();

    Callback mCallback;

    public EventDelegate(Callback call) { mCallback = call; }

    public bool Execute()
    {
        if (mCallback == null) return false;
        mCallback();
        return true;
    }

    public override bool Equals(object obj)
    {
        if (obj is Callback c) return mCallback == c;
        if (obj is EventDelegate d) return ReferenceEquals(this, d) || (mCallback != null && mCallback == d.mCallback);
        return false;
    }

    public override int GetHashCode() { return mCallback == null ? 0 : mCallback.GetHashCode(); }

    // Runs the list in order; a callback may add or remove entries (itself included) while it runs.
    public static void Execute(List<EventDelegate> list)
    {
        if (list == null) return;
        for (int i = 0; i < list.Count; )
        {
            EventDelegate del = list[i];
            if (del != null) del.Execute();
            // Advances only when the current entry is still in place; unlike NGUI, no entry is
            // ever removed after running, since this stub has no oneShot delegates.
            if (i < list.Count && list[i] == del) i++;
        }
    }

    public static EventDelegate Add(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(callback)) return d;
        EventDelegate del = new EventDelegate(callback);
        list.Add(del);
        return del;
    }

    public static void Add(List<EventDelegate> list, EventDelegate ev)
    {
        if (list == null || ev == null) return;
        foreach (EventDelegate d in list)
            if (d != null && d.Equals(ev)) return;
        list.Add(ev);
    }

    public static EventDelegate Set(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return null;
        list.Clear();
        return Add(list, callback);
    }

    public static bool Remove(List<EventDelegate> list, Callback callback)
    {
        if (list == null) return false;
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] != null && list[i].Equals(callback))
            {
                list.RemoveAt(i);
                return true;
            }
        }
        return false;
    }
}

public class BetterList<T> : IEnumerable<T>
{
    public T[] buffer;
    public int size;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (buffer == null) buffer = new T[32];
        else if (size == buffer.Length) System.Array.Resize(ref buffer, size * 2);
        buffer[size++] = item;
    }

    public void Clear() { size = 0; }

    /// <summary>
    /// Returns a new copy of the first size items, whereas NGUI's BetterList trims its buffer and
    /// returns that buffer itself.
    /// </summary>
    public T[] ToArray()
    {
        T[] r = new T[size];
        if (size > 0) System.Array.Copy(buffer, r, size);
        return r;
    }

    public IEnumerator<T> GetEnumerator()
    {
        for (int i = 0; i < size; i++) yield return buffer[i];
    }

    IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
}
