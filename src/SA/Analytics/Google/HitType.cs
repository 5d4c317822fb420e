/*
 * Google Analytics hit types; PAGEVIEW is zero and the default.
 */
namespace SA.Analytics.Google
{
	public enum HitType
	{
		PAGEVIEW,
		APPVIEW,
		EVENT,
		TRANSACTION,
		ITEM,
		SOCIAL,
		EXCEPTION,
		TIMING,
		SCREENVIEW
	}
}
