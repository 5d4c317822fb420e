/*
 * Four binding states; Uninitialized is zero and therefore the default value.
 */
namespace RestoreServiceModule
{
	public enum RestoreServiceState
	{
		Uninitialized,
		NotBound,
		Bound,
		AnotherIdFound
	}
}
