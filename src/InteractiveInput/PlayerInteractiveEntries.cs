/*
 * Loads the player-interactive content table. InteractiveInputContentMap.Deserialize first fills
 * the static key strings, then reads the table named by player_interactive into a static
 * dictionary of PlayerInteractiveEntries keyed by int. Each entry's Deserialize reads its fields
 * through those key strings, falling back to 0 or an empty string when a value is absent. The key
 * strings stay null until InteractiveInputContentKeys.Deserialize runs, which is why the map sets
 * them before reading the table.
 */
using System.Collections.Generic;
using SolleTo.Content;

namespace InteractiveInput
{
    public class PlayerInteractiveEntries : ContentItem
	{
		public bool holdInstant;
		public bool holdDelay;
		public bool inCreativeModeOnly;
		public bool inCombatOnly;
		public bool voxelOnly;
		public bool meleeOnly;
		public bool rangedOnly;

		public int id;
		public string title;
		public float logic_priority;
		public int action;
		public int place;
		public int in_hand;
		public int editor_mode;
		public int pvp_mode;
		public int looks_at;
		public int near_enemies;
		public int player_action;

		/// <summary>
		/// Reads every numeric and text field through the shared key strings; the bool flags above
		/// are not read here.
		/// </summary>
		public override void Deserialize()
		{
			id = TryGetInt(InteractiveInputContentKeys.id, 0);
			// Copies id into the base class's intKey, so an entry with no id ends up with both at
			// 0.
			intKey = id;
			title = TryGetString(InteractiveInputContentKeys.title, string.Empty);
			logic_priority = TryGetFloat(InteractiveInputContentKeys.logic_priority, 0);
			action = TryGetInt(InteractiveInputContentKeys.action, 0);
			place = TryGetInt(InteractiveInputContentKeys.place, 0);
			in_hand = TryGetInt(InteractiveInputContentKeys.in_hand, 0);
			editor_mode = TryGetInt(InteractiveInputContentKeys.editor_mode, 0);
			pvp_mode = TryGetInt(InteractiveInputContentKeys.pvp_mode, 0);
			looks_at = TryGetInt(InteractiveInputContentKeys.looks_at, 0);
			near_enemies = TryGetInt(InteractiveInputContentKeys.near_enemies, 0);
			player_action = TryGetInt(InteractiveInputContentKeys.player_action, 0);

			// Base deserialization runs only after every field here has been filled.
			base.Deserialize();
		}

	}

	/// <summary>
	/// Holds the content column names as static strings so entries and the map share one set of
	/// lookups.
	/// </summary>
	public class InteractiveInputContentKeys
    {
		public static string id;
		public static string title;
		public static string logic_priority;
		public static string action;
		public static string place;
		public static string in_hand;
		public static string editor_mode;
		public static string pvp_mode;
		public static string looks_at;
		public static string near_enemies;
		public static string player_action;

		public static string player_interactive;

		/// <summary>
		/// Gives each key the text of its own field name; it must run before any entry is
		/// deserialized, because the keys start out null.
		/// </summary>
		public static void Deserialize()
		{
			id = "id";
			title = "title";
			logic_priority = "logic_priority";
			action = "action";
			place = "place";
			in_hand = "in_hand";
			editor_mode = "editor_mode";
			pvp_mode = "pvp_mode";
			looks_at = "looks_at";
			near_enemies = "near_enemies";
			player_action = "player_action";
			player_interactive = "player_interactive";
		}
	}

	public class InteractiveInputContentMap: ContentMapBase
	{
		public static Dictionary<int, PlayerInteractiveEntries> PlayerInteractive;

		public override void Deserialize()
		{
			// Keys are set first because the table name below and every entry lookup read these
			// static strings.
			InteractiveInputContentKeys.Deserialize();

			// PlayerInteractive is static and is replaced by a new dictionary on every call.
			PlayerInteractive = ReadInt<PlayerInteractiveEntries>(InteractiveInputContentKeys.player_interactive);

			base.Deserialize();
		}
	}
}
