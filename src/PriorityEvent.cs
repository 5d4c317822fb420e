/*
 * Holds callbacks and runs them in priority order. Subscribe appends an entry and marks the list
 * dirty. When it is dirty, Dispatch sorts the list ascending by priority and then passes it to
 * IterateAndRemove with each entry's Invoke as the predicate. Unsubscribe passes the same list
 * with Remove, which matches entries by delegate equality.
 */
using System;
using System.Collections.Generic;
using SolleTo.Utils;

public class EventSubscribtion
{
	public int priority;

	public Action action;

	public Func<bool> predicate;

	public bool Invoke()
	{
		if (this.action == null)
		{
			// An entry with no action reports its predicate's result; entries made by Subscribe
			// always have an action and report false.
			return this.predicate();
		}
		this.action();
		return false;
	}
}
public class PriorityEvent : IDisposable
{
	private Action removeAction_;

	private List<EventSubscribtion> subscribtions_;

	private bool dirty_;

	public void Subscribe(Action action, int priority = 0)
	{
		if (this.subscribtions_ == null)
		{
			this.subscribtions_ = new List<EventSubscribtion>();
		}
		this.subscribtions_.Add(new EventSubscribtion
		{
			action = action,
			priority = priority,
		});
		this.dirty_ = true;
	}

	public void Unsubscribe(Action action)
	{
		// Held in a field because Remove is passed as a method group and cannot capture the
		// argument; cleared afterwards so the delegate is not kept.
		this.removeAction_ = action;
		if (this.subscribtions_ != null)
		{
			this.subscribtions_.IterateAndRemove(Remove);
		}
		this.removeAction_ = null;
	}

	private bool Remove(EventSubscribtion subscribtion)
	{
		return this.removeAction_ == subscribtion.action;
	}

	public void Dispose()
	{
		this.removeAction_ = null;
		if (this.subscribtions_ != null)
		{
			this.subscribtions_.Clear();
			this.subscribtions_ = null;
		}
	}

	public void Dispatch()
	{
		if (this.subscribtions_ == null)
		{
			return;
		}
		if (this.dirty_)
		{
			this.subscribtions_.Sort(Sort);
		}
		this.subscribtions_.IterateAndRemove(Invoke);
	}

	private bool Invoke(EventSubscribtion subscribtion)
	{
		return subscribtion.Invoke();
	}

	private int Sort(EventSubscribtion x, EventSubscribtion y)
	{
		// Ascending, so priority -1 runs before 0, and 0 runs before 5.
		return x.priority.CompareTo(y.priority);
	}
}
