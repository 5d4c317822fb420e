/*
 * Forwards the Update event of the UnityEvent shared on a given layer to Updated. Dispose
 * unsubscribes, so the shared source stops calling this object.
 */
using System;

namespace SolleTo.Infrastructure;

public class Updater : IUpdate, IDisposable
{
	private UnityEvent unityEvent;

	public event Action Updated;

	public Updater(int layer)
	{
		Shared.Get<UnityEvent>(out this.unityEvent, layer);
		this.unityEvent.Subscribe(UnityEventType.Update, Update);
	}

	private void Update()
	{
		this.Updated.SafeInvoke();
	}

	public void Dispose()
	{
		this.unityEvent.Unsubscribe(UnityEventType.Update, Update);
	}
}
