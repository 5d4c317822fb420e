/*
 * Base item for an IPool: it starts as Released and forwards Free and Release to its Pool, running
 * OnRelease first. After Dispose, both calls do nothing, and OnDispose runs only once.
 */
using System;
using SolleTo.Utils;

public abstract class PoolItem : IPoolItem, IDisposable
{
	private bool disposed_;

	public PoolItem()
	{
		Released = true;
	}

	//
	// interface
	//

	public IPool Pool { get; set; }

	public bool Released { get; set; }

	public bool FreeMarked { get; set; }

	public int PoolItemId { get; set; }

	public virtual void Reset()
	{
	}

	public void Free()
	{
		if (disposed_) return;

		Pool.Free(this);
	}

	public void Release()
	{
		if (disposed_) return;

		OnRelease();
		// Pool must already be assigned; ExtendedPool.Get sets it before handing the item out.
		Pool.Release(this);
	}

	public void Dispose()
	{
		if (disposed_) return;

		disposed_ = true;
		OnDispose();
	}

	public virtual void SetTag(string tag)
	{
	}

	protected virtual void OnRelease()
	{
	}

	protected virtual void OnDispose()
	{
	}
}
