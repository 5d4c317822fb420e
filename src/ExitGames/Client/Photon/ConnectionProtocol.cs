/*
 * Byte-sized transport choices; the values skip 2 and 3.
 */
namespace ExitGames.Client.Photon
{
	public enum ConnectionProtocol : byte
	{
		Udp = 0,
		Tcp = 1,
		WebSocket = 4,
		WebSocketSecure = 5,
	}
}
