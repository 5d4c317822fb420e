/*
 * Outcome codes of a socket operation, with Success as zero.
 */
namespace ExitGames.Client.Photon
{
	public enum PhotonSocketError : int
	{
		Success,
		Skipped,
		NoData,
		Exception,
	}
}
