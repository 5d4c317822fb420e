using ContentSettingsModule;

namespace InventoryModule
{
	/// <summary>
	/// The craft settings: the melee attack cone, and the artikul of the bare hand.
	/// </summary>
	public class CraftSettingsEntry : SettingsItem
	{
		public float meleeAttackConeAngle;
		public float meleeAttackConeStep;

		private int handArtikulId_;

		/// <summary>
		/// Looked up on every read, as settings load before the artikuls; null when unknown.
		/// </summary>
		public ArtikulsEntries handArtikul
		{
			get
			{
				ArtikulsEntries entry = null;
				if (InventoryContentMap.Artikuls != null)
				{
					InventoryContentMap.Artikuls.TryGetValue(handArtikulId_, out entry);
				}
				return entry;
			}
		}

		public override void Deserialize()
		{
			meleeAttackConeAngle = TryGetFloat("meleeAttackConeAngle", 0f);
			meleeAttackConeStep = TryGetFloat("meleeAttackConeStep", 0f);
			handArtikulId_ = TryGetInt("handArtikul", 0);
			base.Deserialize();
		}
	}
}
