using System;

namespace SA.Fitness
{
	/// <summary>
	/// Common Time Units
	/// </summary>
	[Serializable]
	public enum TimeUnit
	{
		///<summary>Days.</summary>
		Days,

		///<summary>Hours.</summary>
		Hours,

		///<summary>Microseconds.</summary>
		Microseconds,

		///<summary>Milliseconds.</summary>
		Milliseconds,

		///<summary>Nanoseconds.</summary>
		Nanoseconds,

		///<summary>Seconds.</summary>
		Seconds
	}
}
