namespace NotificationsModule
{
	/// <summary>
	/// The game's local notifications: the reminder that a trip between maps has ended.
	/// </summary>
	public interface INotifications : ISharedObject
	{
		void SetRelocationCompletedNotification(int seconds);

		void CancelRelocationCompletedNotification();
	}
}
