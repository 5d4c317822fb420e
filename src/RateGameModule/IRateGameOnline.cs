/*
 * Sends a rating with a forever flag, rate defaulting to zero; raises rating responses.
 */
using System;
using RemoteData;

namespace RateGameModule
{
	public interface IRateGameOnline : ISharedObject
	{
		event Action<AppRatingResponse> RateResponseReceived;

		void SendRate(bool forever, int rate = 0);
	}
}
