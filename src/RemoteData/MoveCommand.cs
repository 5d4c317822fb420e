using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Starts a trip to a map's spawn point: the distance on the world map, by car (1) or on foot (0),
	/// from a point of the world map.
	/// </summary>
	public class MoveCommand : RemoteCommand
	{
		private readonly int mapId_;
		private readonly int spawnPointId_;
		private readonly double distance_;
		private readonly int byCar_;
		private readonly float fromX_;
		private readonly float fromY_;

		public MoveCommand(int mapId, int spawnPointId, double distance, int byCar, float fromX, float fromY)
		{
			mapId_ = mapId;
			spawnPointId_ = spawnPointId;
			distance_ = distance;
			byCar_ = byCar;
			fromX_ = fromX;
			fromY_ = fromY;
			cmd = "move";
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteInt("map_id", mapId_);
			WriteInt("spawn_point_id", spawnPointId_);
			WriteDouble("distance", distance_);
			WriteInt("by_car", byCar_);
			WriteDouble("from_x", fromX_);
			WriteDouble("from_y", fromY_);
			WriteString("cmd", cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("MoveCommand: mapId: {0}; spawnPointId: {1}; distance: {2}; byCar: {3}; from: {4};{5}", mapId_, spawnPointId_, distance_, byCar_, fromX_, fromY_);
		}
	}
}
