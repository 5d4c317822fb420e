/*
 * Disposable pool contract that takes an IPoolItem back through either Release or Free.
 */
using System;

public interface IPool : IDisposable
{
	void Release(IPoolItem item);
	void Free(IPoolItem item);
}
