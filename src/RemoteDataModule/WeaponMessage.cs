/*
 * AMF message pairing a weapon item id with its ammo count, stored under item_id and ammo.
 */
using NativeAmf;

namespace RemoteDataModule
{
	public class WeaponMessage : RemoteMessage
	{
		public int itemId;
		public int ammo;

		public WeaponMessage(int itemId, int ammo)
		{
			this.itemId = itemId;
			this.ammo = ammo;
		}

		public WeaponMessage()
		{
		}

		public override void Deserialize()
		{
			itemId = GetInt("item_id", false);
			// Deserialize also copies the id into the inherited intId; the constructor and
			// Serialize leave intId unset.
			intId = itemId;
			ammo = GetInt("ammo", false);
		}

		public override AmfPtr Serialize()
		{
			source_ = AmfPlugin.CreateNew();
			WriteInt("item_id", itemId);
			WriteInt("ammo", ammo);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("WeaponMessage: itemId: {0}; ammo: {1};", itemId, ammo);
		}
	}
}
