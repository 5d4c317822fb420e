/// <summary>
/// The current location: the map it shows and the spawn point the player entered it at.
/// </summary>
public class LocationModel : SharedObject
{
    public int MapId;

    public int SpawnPointId;
}
