/*
 * Moves a slot name and a cartridge count to and from AMF.
 */
using NativeAmf;

namespace RemoteDataModule
{
	/// <summary>
	/// The cartridges of one slot: the slot's name and their count.
	/// </summary>
	public class CartridgeSlotMessage : RemoteMessage
	{
		public string name;
		public int count;

		public CartridgeSlotMessage(string name, int count)
		{
			this.name = name;
			this.count = count;
		}

		public CartridgeSlotMessage()
		{
		}

		/// <summary>
		/// Reads the two fields by the same names that Serialize writes.
		/// </summary>
		public override void Deserialize()
		{
			name = GetString("name");
			count = GetInt("count");
		}

		/// <summary>
		/// Builds a new AMF object on each call.
		/// </summary>
		public override AmfPtr Serialize()
		{
			source_ = AmfPlugin.CreateNew();
			WriteString("name", name);
			WriteInt("count", count);
			return source_;
		}

		public override string ToString()
		{
			return $"CartridgeSlotMessage: name: {name}; count: {count};";
		}
	}
}
