/*
 * Gender values for the analytics plugin; Male is zero and the default.
 */
namespace Prime31
{
	public enum FlurryGender
	{
		Male,
		Female,
		Unknown
	}
}
