using System.Collections.Generic;

/// <summary>
/// First in, first out queue of the udp client. The capacity is only where it starts: it grows
/// past it, so nothing queued (an ack, a reliable message) is ever overwritten or dropped.
/// </summary>
public class UdpRingBuffer<T>
{
    private Queue<T> _queue;

    public UdpRingBuffer(int capacity)
    {
        _queue = new Queue<T>(capacity);
    }

    public int count
    {
        get { return _queue.Count; }
    }

    public void Enqueue(T item)
    {
        _queue.Enqueue(item);
    }

    public T Dequeue()
    {
        return _queue.Dequeue();
    }

    public T Peek()
    {
        return _queue.Peek();
    }

    public void Clear()
    {
        _queue.Clear();
    }
}
