/*
 * Named integer ids for scenario behaviours and checks, from disabling the HUD, buildings or UI
 * elements to showing windows, offers and hints, or quitting PvP, so code can test a scenario id
 * against a name instead of a bare number.
 */
namespace ScenarioModule
{
	/// <summary>
	/// The ids are not contiguous, for example 15 is followed by 18, so a new entry must not assume
	/// the next number after the last one is free; choose one no existing constant uses.
	/// </summary>
	public class ScenarioMap
	{
		public const int DISABLE_HUD								= 3;
		public const int START_SHAPE_ANIMATION						= 4;
		public const int MAKE_SHAPE_INTERACTIVE_LIKE				= 5;
		public const int KEEP_FIRST_SLOT_FREE						= 6;
		public const int KEEP_PANEL_SLOTS_FREE						= 7;
		public const int HIT_MYSELF_ON_OWN_BASE						= 8;
		public const int FORBID_ITEMS_DELETION						= 9;
		public const int CANCEL_ALL_ACTIVE_QUESTS					= 10;
		public const int ENABLE_DIALOGUE_OPTIONS					= 11;
		public const int PLAY_COMICS_ONCE							= 12;
		public const int DISABLE_BUILDING							= 13;
		public const int CHANGE_BEHAVIOUR							= 14;
		public const int DISABLE_UI_ELEMENT							= 15;
		public const int IS_TUTORIAL_UNFINISHED						= 18;
		public const int ADD_INTERACTIVE_ELEMENT					= 19;
		public const int TUTORIAL_SPAWN_OWN_BASE					= 20;
		public const int SHOW_PROC_WINDOW							= 21;
		public const int ENABLE_RATE								= 22;
		public const int HARD_QUIT_PVP								= 23;
		public const int DISABLE_BUILDING_HOLOGRAM					= 24;
		public const int ENABLE_LOAD_MISSING_FILES					= 25;
		public const int SHOW_MARATHON_WINDOW						= 26;
		public const int SHOW_SPECIAL_OFFER							= 27;
		public const int SHOW_HINT_ON_INTERACT_WITH_SHAPE			= 28;
		public const int DISABLE_WORLDMAP							= 29;
		public const int DISABLE_QUIT_PVP_BUTTON					= 30;
		public const int DISABLE_CHANGE_DESIGNATION					= 31;
	}
}
