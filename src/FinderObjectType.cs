/// <summary>
/// Integer codes for kinds of findable objects, from UNKNOWN (0) to QUEST_DIALOG (15). They are
/// plain int constants, so nothing limits a stored value to this range.
/// </summary>
public class FinderObjectType
{
	public const int UNKNOWN = 0;

	public const int INITIAL = 1;

	public const int START_LOCATION = 2;

	public const int WORLD_MAP_SPAWN_POINT = 3;

	public const int VOXEL_CLUSTER = 4;

	public const int MOB = 5;

	public const int SHAPE = 6;

	public const int WORLD_MAP_BUTTON = 7;

	public const int ARTIKUL = 8;

	public const int MAP_ZONE = 9;

	public const int BUILDING = 10;

	public const int MOB_GROUP = 11;

	public const int RECIPE = 12;

	public const int MOB_SPAWN = 13;

	public const int RADIO_BUTTON = 14;

	public const int QUEST_DIALOG = 15;
}
