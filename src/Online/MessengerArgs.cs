/*
 * Delegate that takes MessageArgs by ref, so a handler can change or replace the args in place.
 */
namespace Online
{
	public delegate void MessageReview(ref MessageArgs ars);
}
