/*
 * String constants that name the kinds of requirement, each with a value spelled exactly like its
 * field name, for example KILL_MOB holding "KILL_MOB".
 */
namespace SolleTo.Requirements
{
	/// <summary>
	/// A class with only const members: a const value is copied into every assembly that uses it at
	/// compile time, so changing a value means rebuilding everything that references it.
	/// </summary>
	public class RequirementType
	{
		public const string BRING_ARTIKUL = "BRING_ARTIKUL";
		public const string KILL_MOB = "KILL_MOB";
		public const string KILL_MOB_GROUP = "KILL_MOB_GROUP";
		public const string KILL_MAP_MOB_GROUP = "KILL_MAP_MOB_GROUP";
		public const string HAVE_ARTIKUL = "HAVE_ARTIKUL";
		public const string UNLOCK_ARTIKUL = "UNLOCK_ARTIKUL";
		public const string EQUIP_ARTIKUL = "EQUIP_ARTIKUL";
		public const string SELECT_ARTIKUL = "SELECT_ARTIKUL";
		public const string BUILDING_INTERACT = "BUILDING_INTERACT";
		public const string UI_INTERACT = "UI_INTERACT";
		public const string IN_MAP_ZONE = "IN_MAP_ZONE";
		public const string MAP_OBJECT_INTERACT = "MAP_OBJECT_INTERACT";
		public const string PLAYER_LEVEL = "PLAYER_LEVEL";
		public const string BUILDING_LEVEL = "BUILDING_LEVEL";
		public const string QUEST_PERFORM = "QUEST_PERFORM";
		public const string DIALOG_COMPLETE = "DIALOG_COMPLETE";
		public const string USE_ARTIKUL = "USE_ARTIKUL";
		public const string MOVE_ARTIKUL = "MOVE_ARTIKUL";
		public const string QUEST_STATUS = "QUEST_STATUS";
		public const string QUEST_ACTIVE = "QUEST_ACTIVE";
		public const string MAP_PLAY = "MAP_PLAY";
		public const string PVP_MODE_PLAY = "PVP_MODE_PLAY";
		public const string VISIT_MAP = "VISIT_MAP";
	}
}
