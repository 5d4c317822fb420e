/*
 * Integer codes for how an exception is shown: floating, side or window.
 */
namespace ExceptionsModule
{
	public static class ExceptionViewType
	{
		public const int FloatingMessage = 1;
		public const int SideMessage = 2;
		public const int Window = 3;
	}
}
