using SolleTo.Content;

namespace MobsModule
{
	/// <summary>
	/// One stat bonus of a mob kind (mob_stats): a flat value or a percent.
	/// </summary>
	public class MobStatsEntries : ContentItem
	{
		public int MobId;
		public string StatId;
		public float Value;
		public float ValuePct;

		public override void Deserialize()
		{
			intKey = TryGetInt("id", 0);
			MobId = TryGetInt("mob_id", 0);
			StatId = TryGetString("stat_id", string.Empty);
			Value = TryGetFloat("value", 0f);
			ValuePct = TryGetFloat("value_pct", 0f);
			base.Deserialize();
		}
	}
}
