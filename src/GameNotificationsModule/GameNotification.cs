using System;

namespace GameNotificationsModule
{
	/// <summary>
	/// A count of new things and the count already seen (SnapValue). ValueChanged fires with Value
	/// when either changes.
	/// </summary>
	public class GameNotification : IGameNotification
	{
		private int value_;
		private int snapValue_;

		public event Action<int> ValueChanged;

		public int Value
		{
			get { return value_; }
			set
			{
				if (value_ != value)
				{
					value_ = value;
					ValueChanged.SafeInvoke(value_);
				}
			}
		}

		public int SnapValue
		{
			get { return snapValue_; }
			set
			{
				if (snapValue_ != value)
				{
					snapValue_ = value;
					ValueChanged.SafeInvoke(value_);
				}
			}
		}
	}
}
