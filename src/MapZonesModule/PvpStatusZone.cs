namespace MapZonesModule
{
	/// <summary>
	/// A zone where fights are allowed (type 7) or forbidden (type 6); MapZonesPlayersController
	/// sets each player's status from the zone's type.
	/// </summary>
	public class PvpStatusZone : MapZone
	{
	}
}
