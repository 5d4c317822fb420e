/*
 * On data load, derives each inventory item's aim ranges and auto-aim flags from its weapon sight
 * entry, then registers the crosshair and scope HUD modules. Dispose removes those two modules
 * again.
 */
namespace WeaponSightsModule
{
    public class WeaponSightsPermanentController : SharedObject
    {
        public WeaponSightsPermanentController()
        {
        }

        public override void Dispose()
        {
            HudSystem.GuiModuleHolder.Remove<CrosshairHud>();
            HudSystem.GuiModuleHolder.Remove<AimScopeHud>();
        }
        
        public override void OnDataLoaded()
        {
            foreach (InventoryModule.ArtikulsEntries value in InventoryModule.InventoryContentMap.Artikuls.Values)
            {
                WeaponSightsEntries weaponSight = value.WeaponSight;
                if (weaponSight != null)
                {
                    // The sight ratio scales the base range: a ratio of 1.5 on a range of 100
                    // gives 150.
                    value.weapon_range_aim = (weaponSight.AimWeaponRangeRatio * value.WeaponRange);
                    value.weapon_optimal_range_aim = (weaponSight.AimWeaponRangeRatio * value.WeaponOptimalRange);
                    // Any nonzero value turns the flag on.
                    value.autoaiming_enable = !(weaponSight.AutoAiming == 0);
                    value.sniper_autoaiming_enable = !(weaponSight.SniperAutoAiming == 0);
                }
                else
                {
                    // Items without a sight aim at their base range. Their optimal aim range and
                    // auto-aim flags are left as they were.
                    value.weapon_range_aim = value.WeaponRange;
                }
            }
            HudSystem.GuiModuleHolder.Add<CrosshairHud>();
            HudSystem.GuiModuleHolder.Add<AimScopeHud>();
        }
    }
}
