/*
 * Three connection states; CONNECTED is zero, so it is the default value.
 */
namespace SA.Fitness
{
	public enum ConnectionState
	{
		CONNECTED,
		CONNECTING,
		DISCONNECTED
	}
}
