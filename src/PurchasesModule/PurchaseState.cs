/*
 * Two purchase states; Idle is zero, so it is the default.
 */
namespace PurchasesModule
{
	public enum PurchaseState
	{
		Idle,
		InProgress
	}
}
