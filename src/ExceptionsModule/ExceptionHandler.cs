/*
 * Handler that takes exception arguments and returns a bool result.
 */
namespace ExceptionsModule
{
	public delegate bool ExceptionHandler(ExceptionArgs args);
}
