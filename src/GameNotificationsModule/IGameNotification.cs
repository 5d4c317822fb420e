/*
 * Notification counter with a current Value, a SnapValue and a change event.
 */
using System;

namespace GameNotificationsModule
{
	public interface IGameNotification
	{
		event Action<int> ValueChanged;

		int Value { get; }
		int SnapValue { get; }
	} 
}
