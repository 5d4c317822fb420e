/*
 * Base for requirement tasks. Subclasses call InvokeChanged to notify listeners, and Dispose drops
 * every Changed subscriber at once.
 */
using System;

namespace SolleTo.Requirements;

public class RequirementTaskController : IDisposable
{
	public bool byUserActionOnly;

	public event Action Changed;

	public virtual void Init(int id)
	{
	}

	protected void InvokeChanged()
	{
		this.Changed.SafeInvoke();
	}

	public virtual void Dispose()
	{
		this.Changed = null;
	}
}
