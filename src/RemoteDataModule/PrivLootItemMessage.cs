/*
 * One private loot item: its server id, artikulId, count, wear, an optional drop id and optional
 * integer coordinates, with AMF conversion. Optional fields are read as nullable and written only
 * when set, so a missing key stays missing on the way back out.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class PrivLootItemMessage : RemoteMessage
	{
		public int id;
		public int artikulId;
		public int count;
		public int wear;
		/// <summary>
		/// NetworkPrivLootManager groups chest items by matching this against a drop id.
		/// </summary>
		public int? dropId;
		/// <summary>
		/// Loose loot spawns only when x, y and z are all present.
		/// </summary>
		public int? x;
		public int? y;
		public int? z;

		/// <summary>
		/// This constructor always sets all three coordinates and leaves dropId null.
		/// </summary>
		public PrivLootItemMessage(int id, int artikulId, int count, int wear, IIntVector3 vector)
		{
			this.id = id;
			this.artikulId = artikulId;
			this.count = count;
			this.wear = wear;
			x = vector.X;
			y = vector.Y;
			z = vector.Z;
		}

		public PrivLootItemMessage()
		{
		}

		public override void Deserialize()
		{
			id = GetInt("id");
			intId = id;
			artikulId = GetInt("artikul_id");
			count = GetInt("count");
			wear = GetInt("wear");
			dropId = GetIntNullable("drop_id");
			x = GetIntNullable("x");
			y = GetIntNullable("y");
			z = GetIntNullable("z");
		}

		public override AmfPtr Serialize()
		{
			source_ = NativeAmf.AmfPlugin.CreateNew();
			WriteInt("id", id);
			WriteInt("artikul_id", artikulId);
			WriteInt("count", count);
			WriteInt("wear", wear);
			if (dropId.HasValue)
				WriteInt("drop_id", (int)dropId);
			if (x.HasValue)
				WriteInt("x", (int)x);
			if (y.HasValue)
				WriteInt("y", (int)y);
			if (z.HasValue)
				WriteInt("z", (int)z);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("PrivLootItemMessage: id: {0}; artikulId: {1}; count: {2}; wear: {3}; dropId: {4}; x: {5}; y: {6}; z: {7};", id, artikulId, count, wear, dropId, x, y, z);
		}
	}
}
