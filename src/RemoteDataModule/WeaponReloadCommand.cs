/*
 * Outgoing weapon_reload command that writes its cartridge slot messages under cartridge_slots,
 * together with the cmd name.
 */
using NativeAmf;
using RemoteDataModule;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class WeaponReloadCommand : RemoteCommand
	{
		private CartridgeSlotMessage[] cartridgeSlots;

		public WeaponReloadCommand(CartridgeSlotMessage[] cartridgeSlots)
		{
			this.cartridgeSlots = cartridgeSlots;
			this.cmd = "weapon_reload";
		}

		public override AmfPtr Serialize()
		{
			source_ = AmfPlugin.CreateNew();
			// Unlike the arrays in the message types, this array is written without a null check.
			WriteObjectArray<CartridgeSlotMessage>("cartridge_slots", cartridgeSlots);
			WriteString("cmd", cmd);
			return source_;
		}

		public override string ToString()
		{
			return string.Format("WeaponReloadCommand:\n cartridgeSlots: {0}", ArrayUtils.ArrayToString(cartridgeSlots, "\n\t"));
		}
	}
}
