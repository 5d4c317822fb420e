using System.Linq;
using SolleTo.Content;
using WeaponSightsModule;

namespace InventoryModule
{
	/// <summary>
	/// One artikul. type_id is an ArtikulTypeId, kind_id an ArtikulKindId; a block names its voxel.
	/// Callers read some columns under two names, so the PascalCase members read the same fields.
	/// The *_aim and autoaiming members are set from the weapon sight once the data is loaded.
	/// </summary>
	public class ArtikulsEntries : ContentItem
	{
		public int id;
		public string title;
		public int type_id;
		public int kind_id;
		public int voxel_id;
		public int damage;
		public bool ranged;
		public int weapon_type_id;
		public int weapon_sight_id;
		public float weapon_range_aim;
		public float weapon_optimal_range_aim;
		public bool autoaiming_enable;
		public bool sniper_autoaiming_enable;
		public float attack_cone;
		public float hit_repulsion_force;
		public int projectile_fx_id;
		public int trail_fx_id;
		public int fx_id;

		public int Id
		{
			get { return id; }
		}

		/// <summary>
		/// The bare hand of the craft settings.
		/// </summary>
		public bool isHand
		{
			get { return this == InventoryContentMap.CraftSettings.handArtikul; }
		}

		public int VoxelId
		{
			get { return voxel_id; }
		}

		public string Title
		{
			get { return title; }
		}

		public bool UseConsumableAmmo { get; set; }

		public int ReloadShots { get; set; }

		public float Cooldown { get; set; }

		public int ProjectilesPerShot { get; set; }

		public float WeaponRange { get; set; }

		public float WeaponOptimalRange { get; set; }

		/// <summary>
		/// Null for an artikul without a weapon type, or while the table is not loaded.
		/// </summary>
		public WeaponTypesEntries weaponType
		{
			get
			{
				WeaponTypesEntries entry = null;
				if (InventoryContentMap.WeaponTypes != null)
				{
					InventoryContentMap.WeaponTypes.TryGetValue(weapon_type_id, out entry);
				}
				return entry;
			}
		}

		/// <summary>
		/// Null for an artikul without a sight, or while the table is not loaded.
		/// </summary>
		public WeaponSightsEntries WeaponSight
		{
			get
			{
				WeaponSightsEntries entry = null;
				if (WeaponSightsContentMap.WeaponSights != null)
				{
					WeaponSightsContentMap.WeaponSights.TryGetValue(weapon_sight_id, out entry);
				}
				return entry;
			}
		}

		/// <summary>
		/// The effects of the fx table that the artikul names: its projectile's, its trail's and the
		/// one it plays at its own moment; none for an id the table lacks.
		/// </summary>
		public FxEntries[] ProjectileFxEntries
		{
			get { return FindFx(projectile_fx_id); }
		}

		public FxEntries TrailFx
		{
			get { return FindFx(trail_fx_id).FirstOrDefault(); }
		}

		public FxEntries[] FxEntries
		{
			get { return FindFx(fx_id); }
		}

		private static FxEntries[] FindFx(int fxId)
		{
			FxEntries entry = null;
			if (FxEngineModule.FxEngineContentMap.Fx != null)
			{
				FxEngineModule.FxEngineContentMap.Fx.TryGetValue(fxId, out entry);
			}
			return entry != null ? new[] { entry } : new FxEntries[0];
		}

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			title = TryGetString("title", string.Empty);
			type_id = TryGetInt("type_id", 0);
			kind_id = TryGetInt("kind_id", 0);
			voxel_id = TryGetInt("voxel_id", 0);
			damage = TryGetInt("damage", 0);
			ranged = TryGetInt("ranged", 0) == 1;
			weapon_type_id = TryGetInt("weapon_type_id", 0);
			weapon_sight_id = TryGetInt("weapon_sight_id", 0);
			ReloadShots = TryGetInt("reload_shots", 0);
			Cooldown = TryGetFloat("cooldown", 0f);
			ProjectilesPerShot = TryGetInt("projectiles_per_shot", 0);
			WeaponRange = TryGetFloat("weapon_range", 0f);
			WeaponOptimalRange = TryGetFloat("weapon_optimal_range", 0f);
			attack_cone = TryGetFloat("attack_cone", 0f);
			hit_repulsion_force = TryGetFloat("hit_repulsion_force", 0f);
			UseConsumableAmmo = TryGetInt("use_consumable_ammo", 0) == 1;
			projectile_fx_id = TryGetInt("projectile_fx_id", 0);
			trail_fx_id = TryGetInt("trail_fx_id", 0);
			fx_id = TryGetInt("fx_id", 0);
			base.Deserialize();
		}
	}
}
