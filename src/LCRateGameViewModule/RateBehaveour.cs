/*
 * Results of the rate-game view: three ways to close it and two ways to rate.
 */
namespace LCRateGameViewModule
{
	public enum RateBehaveour
	{
		CloseForNow,
		CloseForever,
		Close,
		RateMax,
		RateFew
	}
}
