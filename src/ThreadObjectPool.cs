/*
 * Reuses instances through a locked ConcurrentQueue and makes a new T when the queue is empty.
 * Dispose empties the queue, disposing any IDisposable items, and a second Dispose does nothing.
 */
using System;
using SolleTo.Concurrent;

public abstract class ThreadObjectPool {}

public class ThreadObjectPool<T> : ThreadObjectPool where T : new()
{	
	private ConcurrentQueue<T> pool_ = new ConcurrentQueue<T>("ThreadObjectPool", ConcurrentQueueMode.Locked);

	public ThreadObjectPool() {}

	public T Get()
	{
		if (pool_.TryDequeue(out T item))
		{
			return item;
		}

		// When the queue is empty a fresh instance is created, so Get returns an object either
		// way.
		return new T();
	}

	public void Dispose()
	{
		if(pool_ == null)
			return;
		
		while(pool_.TryDequeue(out T item))
		{
			var disposable = item as IDisposable;
			disposable?.Dispose();
		}
		pool_ = null;
	}

	/// <summary>
	/// 释放对象进对象池
	/// </summary>
	/// <param name="data">要释放的对象</param>
	public void Release(T data)
	{
		pool_.TryEnqueue(data);
	}
}
