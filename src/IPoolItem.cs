/*
 * Disposable pooled item that tracks its pool, an int id, and released and free-marked flags.
 */
using System;

public interface IPoolItem : IDisposable
{
	IPool Pool { get; set; }

	bool Released { get; set; }

	bool FreeMarked { get; set; }

	int PoolItemId { get; set; }

	void Reset();
	void Release();
	void Free();
}
