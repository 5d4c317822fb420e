/*
 * Subscription records pair a callback with a priority and flag themselves invoked once fired.
 */
using System;

public abstract class BaseEventSubscribtion
{
	public int priority;
	public bool invoked;
}

public class EventSubscribtion<T> : BaseEventSubscribtion
{
	public Action<T> action;

	public void Invoke(T p)
	{
		invoked = true;
		action(p);
	}
}
