using System.Linq;
using PlayerModule;
using PlayerModule.MyPlayer;
using RemoteDataModule;
using SolleTo.Infrastructure;

namespace CombatOnline {
	/// <summary>
	/// A reload the controls ask for (UiAction 4): the clip the weapon in hand should hold is sent
	/// as its cartridge slot (named by the artikul), and the server's reply sets the clip, taking the
	/// cartridges loaded from the reserve of a weapon with consumable ammo. The weapons of the replies
	/// to a reload and a miss go into the ammo sync, where the next weapon in hand takes its clip.
	/// </summary>
	public class WeaponReloadController : SharedObject {
		private MyPlayerModel myPlayerModel_;
		private IAmmoOnline ammoOnline_;
		private UnityEvent unityEvent_;

		public override void Init() {
			GetSharedObject(out myPlayerModel_);
			GetSharedObject(out ammoOnline_);
			GetSharedObject(out unityEvent_);
			ammoOnline_.WeaponReloadResponceReceived += HandleWeaponReloadResponce;
			ammoOnline_.MissResponceReceived += HandleMissResponce;
			unityEvent_.Subscribe(UnityEventType.Update, Update);
		}

		public override void Dispose() {
			ammoOnline_.WeaponReloadResponceReceived -= HandleWeaponReloadResponce;
			ammoOnline_.MissResponceReceived -= HandleMissResponce;
			unityEvent_.Unsubscribe(UnityEventType.Update, Update);
		}

		private void Update() {
			if (myPlayerModel_.UiAction != 4) {
				return;
			}
			myPlayerModel_.UiAction = 0;
			var weapon = (MyPlayerWeaponModel) myPlayerModel_.model.weapon;
			if (weapon.Reloading || !weapon.CanReload) {
				return;
			}
			weapon.Reloading = true;
			int clip = weapon.AmmoClipSize;
			if (weapon.UseConsumableAmmo) {
				clip = System.Math.Min(clip, weapon.CurrentClipAmmo + weapon.TotalAmmo);
			}
			weapon.InvokeSendReload(new[] { new StringInt { name = myPlayerModel_.model.SelectedArtikul.ToString(), count = clip } });
		}

		private void HandleMissResponce(MissResponse response) {
			SyncModelsManager.Get(out EquipmentModule.AmmoSyncModel ammo);
			ammo.UpdateWeapons(response.weapons);
		}

		private void HandleWeaponReloadResponce(WeaponReloadResponse response) {
			SyncModelsManager.Get(out EquipmentModule.AmmoSyncModel ammo);
			ammo.UpdateWeapons(response.weapons);
			var weapon = (MyPlayerWeaponModel) myPlayerModel_.model.weapon;
			if (!weapon.Reloading) {
				return;
			}
			weapon.Reloading = false;
			var reloaded = response.weapons?.FirstOrDefault(item => item.itemId == myPlayerModel_.model.SelectedArtikul);
			if (reloaded != null && weapon.ArtikulInUse != null) {
				if (weapon.UseConsumableAmmo) {
					weapon.ArtikulInUse.TotalAmmo -= reloaded.ammo - weapon.CurrentClipAmmo;
				}
				weapon.CurrentClipAmmo = reloaded.ammo;
			}
			weapon.InvokeReloadCompleted(reloaded != null);
		}
	}
}
