using SolleTo.Content;
using UnityEngine;

namespace MapsModule
{
	/// <summary>
	/// One spawn point of a map. position and rotation are "x;y;z" texts; opened and
	/// unlock_at_approach are 1 or 0.
	/// </summary>
	public class MapSpawnPointsEntries : ContentItem
	{
		public int id;
		public int map_id;
		public string position;
		public string rotation;
		public int opened;
		public int unlock_at_approach;
		public int hide_if_closed;

		public WorldMapModule.HideIfClosed HideIfClosed
		{
			get { return (WorldMapModule.HideIfClosed) hide_if_closed; }
		}

		/// <summary>
		/// map_id under the name some callers read.
		/// </summary>
		public int MapId
		{
			get { return map_id; }
		}

		public Vector3 Position
		{
			get { return Vector3Utils.SafeParse(position, ';'); }
		}

		/// <summary>
		/// The world map object that stands for this spawn point, or null.
		/// </summary>
		public WorldMapModule.WorldMapObjectsEntries WorldMapObject
		{
			get { return WorldMapModule.WorldMapUtils.GetMapObjectBySpawnPoint(id); }
		}

		public override void Deserialize()
		{
			id = TryGetInt(MapsModuleContentKeys.id, 0);
			intKey = id;
			map_id = TryGetInt(MapsModuleContentKeys.map_id, 0);
			position = TryGetString(MapsModuleContentKeys.position, string.Empty);
			rotation = TryGetString(MapsModuleContentKeys.rotation, string.Empty);
			opened = TryGetInt(MapsModuleContentKeys.opened, 0);
			unlock_at_approach = TryGetInt(MapsModuleContentKeys.unlock_at_approach, 0);
			hide_if_closed = TryGetInt("hide_if_closed", 0);
			base.Deserialize();
		}
	}
}
