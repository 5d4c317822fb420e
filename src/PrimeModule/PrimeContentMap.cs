using System.Collections.Generic;
using MapsModule;
using SolleTo.Content;

namespace PrimeModule
{
	/// <summary>
	/// The PvP tables: the modes, and the mode settings, which are the maps' table.
	/// </summary>
	public class PrimeContentMap : ContentMapBase
	{
		public static Dictionary<int, PvpModesEntries> PvpModes;

		public static Dictionary<int, ModeSettingsEntries> ModeSettings
		{
			get { return MapsModuleContentMap.ModeSettings; }
		}

		public override void Deserialize()
		{
			PvpModes = ReadInt<PvpModesEntries>("pvp_modes");
			base.Deserialize();
		}
	}
}
