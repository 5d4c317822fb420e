/*
 * A content row for one mode's settings, with a title, mode id, player limit, ttl, forbidden time
 * left, flags, drop bonus id and a wear value. Every integer defaults to 0 and the title to empty
 * when its key is missing.
 */
using SolleTo.Content;

namespace MapsModule
{
	public class ModeSettingsEntries : ContentItem
	{
		public int id;
		public string title;
		public int mode_id;
		public int players_limit;
		public int ttl;
		public int forbidden_time_left;
		public int flags;
		public int player_drop_bonus_id;
		public int wear_for_damage;

		/// <summary>
		/// mode_id under the name some callers read.
		/// </summary>
		public int ModeId { get { return mode_id; } }

		public ModeSettingsEntries()
		{
			
		}
	
		public override void Deserialize()
		{
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			// Like the other entry classes, the row is keyed by id.
			intKey = id;
			title = TryGetString(MapsModuleContentKeys.title, string.Empty);
			mode_id = TryGetInt(MapsModuleContentKeys.mode_id, 0);
			players_limit = TryGetInt(MapsModuleContentKeys.players_limit, 0);
			ttl = TryGetInt(MapsModuleContentKeys.ttl, 0);
			forbidden_time_left = TryGetInt(MapsModuleContentKeys.forbidden_time_left, 0);
			flags = TryGetInt(MapsModuleContentKeys.flags, 0);
			player_drop_bonus_id = TryGetInt(MapsModuleContentKeys.player_drop_bonus_id, 0);
			wear_for_damage = TryGetInt(MapsModuleContentKeys.wear_for_damage, 0);
			// Fields are read before the base step runs.
			base.Deserialize();
		}
	}
}
