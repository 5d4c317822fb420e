using System.Collections.Generic;

namespace PrimeModule
{
	/// <summary>
	/// A PvP mode: its id in the pvp_modes table and the maps that play it.
	/// </summary>
	public class GameModeModel
	{
		public int Id;
		public List<int> maps = new List<int>();
	}
}
