/*
 * Reply message holding an optional array of WeaponMessage entries under the weapons key. It is
 * read with the true flag, and Serialize leaves the key out when the array is null.
 */
using NativeAmf;
using RemoteDataModule;
using SolleTo.Utils;

namespace RemoteDataModule
{
	public class WeaponReloadResponse : RemoteMessage
	{
		public WeaponMessage[] weapons;

		public WeaponReloadResponse()
		{
		}

		public override void Deserialize()
		{
			weapons = GetObjectArray<WeaponMessage>("weapons", true);
		}

		public override AmfPtr Serialize()
		{
			source_ = AmfPlugin.CreateNew();
			if (weapons != null)
			{
				WriteObjectArray<WeaponMessage>("weapons", weapons);
			}
			return source_;
		}

		public override string ToString()
		{
			return string.Format("WeaponReloadResponse:\n weapons: {0}", ArrayUtils.ArrayToString(weapons, "\n\t"));
		}
	}
}
