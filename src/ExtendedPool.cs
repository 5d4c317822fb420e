/*
 * Wraps ObjectPool<T> so each item knows its pool, gets a sequential PoolItemId, and carries
 * Released and FreeMarked flags that Get, Release and Free keep in step. Release and Free ignore
 * an item already in that state, and each accepted call restarts an optional repeating inactivity
 * timer. When the timer completes, it is disabled and the inner pool is disposed.
 */
using System;
using SolleTo.Utils;


public class ExtendedPool<T> : IPool where T : IPoolItem, new()
{
    private readonly ObjectPool<T> pool_;
    private readonly UnityTimer cleanTimer_;

    public ExtendedPool(Action<T> objectInitializer, float inactiveDuration = 0f)
	{
		// The local initializer captures this counter, so ids are counted per pool: the first item
		// initialized gets 1, the next 2.
		var poolItemOrdinal = 0;
	    void PoolItemInit(T item)
	    {
	        item.PoolItemId = ++poolItemOrdinal;
	        objectInitializer?.Invoke(item);
	    }

		pool_ = new ObjectPool<T>(PoolItemInit);

	    UnityTimerManager timerManager;
	    // There is no timer when inactiveDuration is zero or less or no manager is found;
	    // cleanTimer_ then stays null, and ResetTimer and Dispose skip it.
	    if (inactiveDuration > 0f && Shared.TryGet(out timerManager, 1))
	    {
	        cleanTimer_ = timerManager.SetTimer(inactiveDuration, true);
	        cleanTimer_.repeat = true;
	        cleanTimer_.Completed += HandleCleanTimerCompleted;
	    }
	}

	//
	// IDisposable
	//

	public void Dispose()
	{
	    if (cleanTimer_ != null)
	    {
	        cleanTimer_.Stop();
	    }
		pool_.Dispose();
	}

	//
	// IPool
	//

	public T Get()
	{
		T item = pool_.Get();
		item.Pool = this;

		// Pool is set just before this, so for a PoolItem the call reaches this pool's Release
		// before the flags are cleared.
		if (!item.Released) item.Release();

		item.Released = false;
		item.FreeMarked = false;

		item.Reset();
		return item;
	}

	public void Release(IPoolItem item)
	{
		if (item.Released) return;

		pool_.Release((T)item);
		item.Released = true;

	    ResetTimer();
	}

	public void Free(IPoolItem item)
	{
		if (item.Released || item.FreeMarked) return;

		pool_.MarkFree((T)item);
		item.FreeMarked = true;

		ResetTimer();
	}

    public void SetMaxAmount(int maxAmount)
    {
        pool_.SetMaxAmount(maxAmount);
    }

    /// <summary>
    /// Makes the items ahead of use: amount items are taken and released again.
    /// </summary>
    public void Preload(int amount)
    {
        // Every item is taken before any is released, so an item just returned is not simply taken
        // again within the loop.
        var items = new System.Collections.Generic.List<T>();
        for (var i = 0; i < amount; i++)
        {
            items.Add(Get());
        }
        foreach (T item in items)
        {
            item.Release();
        }
    }

    private void HandleCleanTimerCompleted()
    {
        // The timer stays disabled until the next Release or Free resets it.
        cleanTimer_.enable = false;
        pool_.Dispose();
    }

    private void ResetTimer()
    {
        if (cleanTimer_ == null) return;
        cleanTimer_.enable = true;
        cleanTimer_.Reset();
    }
}
