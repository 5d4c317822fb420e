using System;

namespace InventoryModule
{
	/// <summary>
	/// An item in use, such as the weapon in hand: its artikul, the ammo in its clip and the ammo
	/// left to reload it with.
	/// </summary>
	public class ArtikulInUse
	{
		private int clipAmmo_;

		public ArtikulInUse(ArtikulsEntries entry)
		{
			Entry = entry;
		}

		public event Action ClipAmmoChanged;

		public ArtikulsEntries Entry { get; private set; }

		public int TotalAmmo { get; set; }

		public int ClipAmmo
		{
			get { return clipAmmo_; }
			set
			{
				if (clipAmmo_ != value)
				{
					clipAmmo_ = value;
					ClipAmmoChanged.SafeInvoke();
				}
			}
		}
	}
}
