/*
 * Gender value for analytics, with Female as zero and Male as one.
 */
namespace FlurryAnalyticsModule
{
	public enum Gender
	{
		Female = 0,
		Male
	}
}
