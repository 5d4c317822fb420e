/*
 * Packs an open_spawn_point request that names the map and the spawn point.
 */
using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Opens a map's spawn point for the player.
	/// </summary>
	public class OpenSpawnPointCommand : RemoteCommand
	{
		private readonly int mapId_;
		private readonly int spawnPointId_;

		public OpenSpawnPointCommand(int mapId, int spawnPointId)
		{
			mapId_ = mapId;
			spawnPointId_ = spawnPointId;
			cmd = "open_spawn_point";
		}

		/// <summary>
		/// A new AMF object is built on each call, with the command name written last.
		/// </summary>
		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("map_id", mapId_);
			WriteInt("spawn_point_id", spawnPointId_);
			WriteString("cmd", cmd);
			return source;
		}
	}
}
