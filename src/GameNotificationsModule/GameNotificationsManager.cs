using System.Collections.Generic;

namespace GameNotificationsModule
{
	/// <summary>
	/// The game's notifications by id; Get makes one on first use.
	/// </summary>
	public class GameNotificationsManager : SharedObject
	{
		private readonly Dictionary<int, GameNotification> notifications_ = new Dictionary<int, GameNotification>();

		public GameNotification Get(int id)
		{
			GameNotification notification;
			if (!notifications_.TryGetValue(id, out notification))
			{
				notification = new GameNotification();
				notifications_.Add(id, notification);
			}
			return notification;
		}
	}
}
