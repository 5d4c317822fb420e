/*
 * Keeps one ThreadObjectPool per id and maps an index to an id by integer division by ratio, so
 * with ratio 10 the indices 0 to 9 share id 0. A pool is created on the first Get for its id, and
 * a release to an id with no pool is dropped.
 */
using System.Collections.Generic;

public class IndexObjectPool<T> where T : new()
{
    Dictionary<int, ThreadObjectPool<T>> pools_;
	public int ratio;

    public IndexObjectPool(int ratio) 
	{
	    this.ratio = ratio;
        pools_ = new DicList<int, ThreadObjectPool<T>>();
	}

    public void ReleaseByIndex(T item, int index) 
	{
		// A ratio of zero makes this division throw DivideByZeroException.
		ReleaseById(item, index / ratio);
	}

	public void ReleaseById(T item, int id)
	{
		ThreadObjectPool<T> pool;
		if (pools_.TryGetValue(id, out pool))
		{
			pool.Release(item);
		}
	}

	public T GetById(int id) 
	{
		ThreadObjectPool<T> pool;
		if(!pools_.TryGetValue(id, out pool))
		{
			pool = new ThreadObjectPool<T>();
            pools_.Add(id, pool);
		}
		return pool.Get();
	}

	public void GetByIndex(int index, out T obj, out int id)
	{
		id = index / ratio;
		obj = GetById(id);
	}
}
