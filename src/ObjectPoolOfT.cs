using System;
using System.Collections.Generic;

/// <summary>
/// Items of one type for reuse. Get takes a released item first, then, once the maximum amount
/// is marked free, the oldest one marked free, and only then makes a new one (passing it to the
/// initializer). Released items above the maximum amount are disposed instead of kept.
/// </summary>
public class ObjectPool<T> : ObjectPool where T : new()
{
    private readonly Action<T> initializer_;
    private readonly Queue<T> released_ = new Queue<T>();
    private readonly List<T> free_ = new List<T>();
    private int maxAmount_ = int.MaxValue;

    public ObjectPool(Action<T> initializer)
    {
        initializer_ = initializer;
        collection = released_;
    }

    public T Get()
    {
        if (released_.Count > 0)
        {
            return released_.Dequeue();
        }
        if (free_.Count > 0 && free_.Count >= maxAmount_)
        {
            var item = free_[0];
            free_.RemoveAt(0);
            return item;
        }
        var created = new T();
        initializer_?.Invoke(created);
        return created;
    }

    public void Release(T item)
    {
        free_.Remove(item);
        if (released_.Count < maxAmount_)
        {
            released_.Enqueue(item);
        }
        else
        {
            (item as IDisposable)?.Dispose();
        }
    }

    public void MarkFree(T item)
    {
        free_.Add(item);
    }

    public void SetMaxAmount(int maxAmount)
    {
        maxAmount_ = maxAmount;
    }

    public override void Dispose()
    {
        foreach (var item in released_)
        {
            (item as IDisposable)?.Dispose();
        }
        foreach (var item in free_)
        {
            (item as IDisposable)?.Dispose();
        }
        released_.Clear();
        free_.Clear();
    }
}
