/*
 * Non-generic base class for pools that expose their storage as an ICollection; ToString reports
 * its type and count.
 */
using System;
using FastLog;

using System.Collections;

public abstract class ObjectPool : IDisposable
{
    public ICollection collection;

	protected ObjectPool() {}

	public override string ToString()
	{
		return string.Format ("ObjectPool {0}: {1}", collection.GetType (), collection.Count);
	}

	public abstract void Dispose ();
}
