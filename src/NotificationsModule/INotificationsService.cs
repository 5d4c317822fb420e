/*
 * Schedules a local notification after a number of seconds and returns an int; CancelNotification
 * takes an int id. It can also request permissions and clear badges.
 */
namespace NotificationsModule
{
    public interface INotificationsService : ISharedObject
	{
		int ScheduleLocalNotification(string message, int seconds, bool isSilent);
		void CancelNotification(int id);
		void RequestNotificationPermissions();
		void ClearBadges();
	}
}
