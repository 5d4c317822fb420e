namespace PrimePlayers
{
	/// <summary>
	/// The base of the managers that keep a kind of remote actor (players, mobs) in
	/// PlayerModelsHolder from the server's reports.
	/// </summary>
	public abstract class NetworkBasicPlayersManager : SharedObject
	{
	}
}
