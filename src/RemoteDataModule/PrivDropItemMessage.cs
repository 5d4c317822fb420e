/*
 * One private drop: its id, an expiry time and the map object it belongs to. It is read from and
 * written to AMF under matching keys.
 */
using NativeAmf;
using SolleTo;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivDropItemMessage : RemoteMessage
	{
		public int id;
		/// <summary>
		/// Compared with TimeManager.CurrentTimestamp. The drop counts as valid while dtime is not
		/// below it, unless its object has RespawnTime 0.
		/// </summary>
		public double dtime;
		/// <summary>
		/// Zero or less means the drop has no chest, and NetworkPrivLootManager skips it when
		/// spawning chest loot.
		/// </summary>
		public int mapObjectId;

		public PrivDropItemMessage(int id, double dtime, int mapObjectId)
		{
			this.id = id;
			this.dtime = dtime;
			this.mapObjectId = mapObjectId;
		}

		public PrivDropItemMessage()
		{
		}

		public override void Deserialize()
		{
			id = GetInt("id");
			intId = id;
			dtime = GetDouble("dtime");
			mapObjectId = GetInt("map_object_id");
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteInt("id", id);
			WriteDouble("dtime", dtime);
			WriteInt("map_object_id", mapObjectId);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivDropItemMessage: id: {0}; dtime: {1}; mapObjectId: {2};", id, dtime, mapObjectId);
		}
	}
}
