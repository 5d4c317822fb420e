/*
 * Holds the building content tables in static int-keyed dictionaries, so every reader sees the
 * last deserialized data. Deserialize fills the five tables from their named sources before the
 * base call, and DeserializeSettings replaces BuildingSettings with a fresh entry that
 * deserializes itself.
 */
using System.Collections.Generic;
using SolleTo.Requirements;
using UnityEngine;

namespace BuildingsModule
{
	public class BuildingsContentMap : SolleTo.Content.ContentMapBase
	{
		public static IDictionary<int, BuildingsEntries> Buildings;
		public static IDictionary<int, BuildingTypesEntries> BuildingTypes;
		public static IDictionary<int, BuildingUpgradeQuestRequirementsEntries> BuildingUpgradeQuestRequirements;
		public static IDictionary<int, BuildingUpgradeRequirementsEntries> BuildingUpgradeRequirements;
		public static IDictionary<int, BuildingUpgradesEntries> BuildingUpgrades;

		public static BuildingSettingsEntry BuildingSettings;
		
		public override void Deserialize()
		{
			BuildingTypes	= ReadInt<BuildingTypesEntries>("building_types");
			BuildingUpgradeQuestRequirements	= ReadInt<BuildingUpgradeQuestRequirementsEntries>("building_upgrade_quest_requirements");
			BuildingUpgradeRequirements	= ReadInt<BuildingUpgradeRequirementsEntries>("building_upgrade_requirements");
			BuildingUpgrades	= ReadInt<BuildingUpgradesEntries>("building_upgrades");
			Buildings	= ReadInt<BuildingsEntries>("buildings");
			
			base.Deserialize();
		}

		public override void DeserializeSettings()
		{
			// A new settings object is made on each call, so references taken earlier keep the old
			// values.
			BuildingSettings = new BuildingSettingsEntry();
			BuildingSettings.Deserialize();
		}

	}
}
