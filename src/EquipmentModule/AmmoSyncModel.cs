/*
 * Keeps the player's weapons keyed by item id. They are refreshed from a sync packet's "player"
 * node, a "weapons_update" node, or the weapon arrays of shot and reload replies, and events
 * announce the changes.
 */
using NativeAmf;
using System;
using System.Collections.Generic;
using UnityEngine;
using RemoteDataModule;
using SolleTo.Utils;

namespace EquipmentModule
{
	/// <summary>
	/// Синхронизация оружия
	/// </summary>
	public class AmmoSyncModel : SyncModel
	{
		public AmmoSyncModel ()
		{
			priority = -10;
			Weapons = new Dictionary <int, WeaponMessage> ();
			Updatable = true;
		}

		public 		event 	Action 					Synchronized;
		public 		event 	Action <WeaponMessage> 	WeaponsChanged;
		public 		event 	Action 					WeaponsSynchronized;

		public 		Dictionary<int, WeaponMessage> 	Weapons 					{ get; private set; }

		/// <summary>Уничтожение</summary>
		public override void Dispose()
		{
			WeaponsChanged = null;
			WeaponsSynchronized = null;
			Synchronized = null;
		}

		/// <summary>Разбор пакета Sync</summary>
		/// <param name="data">Данные пакета</param>
		public override void Sync (AmfPtr data, bool silent)
		{
			// Only a packet with a "player" node updates Weapons; TryGetNode stores that node in
			// source.
			if (TryGetNode (data, out source, "player"))
			{
				// The event's current delegate is passed, so handlers subscribed after this call
				// are not reached.
				this.ReadObjectIntDictionary <WeaponMessage> (Weapons, "weapons", silent, WeaponsSynchronized);

				if (!silent)
				{
					Log.Online (ToString());
				}
			}

			// Fires even when no "player" node was found.
			Synchronized.SafeInvoke ();
		}

		public override string ToString()
		{
			return string.Format ("{0}:\n Weapons: {1}", "AmmoSyncModel", Weapons.ArrayToString ("\n\t"));
		}

		/// <summary>Обновление только оружия</summary>
		/// <param name="data">Данные</param>
		public override void Update(AmfPtr data)
		{
			source = data;

			// An empty pointer leaves Weapons unchanged.
			if (source == AmfPtr.Zero)
				return;

			this.ReadObjectIntDictionary <WeaponMessage> (Weapons, "weapons_update", true, WeaponsChanged);
		}

		/// <summary>The weapons of a shot's or a reload's reply (miss, hit_multi, weapon_reload), none for null</summary>
		public void UpdateWeapons (WeaponMessage[] weapons)
		{
			// Null counts as empty; a repeated itemId replaces the stored weapon, and
			// WeaponsChanged fires once per element.
			foreach (var weapon in weapons ?? new WeaponMessage[0])
			{
				Weapons [weapon.itemId] = weapon;
				WeaponsChanged.SafeInvoke (weapon);
			}
		}
	}
}
