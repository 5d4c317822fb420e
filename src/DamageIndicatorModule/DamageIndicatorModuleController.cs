/*
 * Registers the damage indicator systems with the shared object layers. When data loads, it
 * creates or fetches the HUD and copies the content settings into it. It reads
 * DamageIndicatorContentMap.DamageIndicatorSettings, so that map must have been deserialized
 * before this OnDataLoaded runs.
 */
using SolleTo;

namespace DamageIndicatorModule
{
    public class DamageIndicatorModuleController : SharedObject
    {
        public DamageIndicatorModuleController()
        {
        }

        /// <summary>
        /// Adds the per-session controller that feeds hits into the HUD.
        /// </summary>
        public static void InitCurrent(int layer)
        {
            Shared.Add<DamageIndicatorController>(layer);
        }

        public static void InitModule(int layer)
        {
            Shared.Add<DamageIndicatorModuleController>(layer);
        }

        public override void OnDataLoaded()
        {
            DamageIndicatorSettingsEntries settings = DamageIndicatorContentMap.DamageIndicatorSettings;
            // GetOrAdd ensures the HUD exists before DamageIndicatorController fetches it with a
            // plain Get.
            var hud = HudSystem.GuiModuleHolder.GetOrAdd<DamageIndicatorHud>();
            // The content cap replaces the HUD's built-in pool cap of 10.
            hud.SetMaxAmount(settings.damageIndicatorMax);
            hud.DelayDuration = settings.damageIndicatorDelay;
            hud.FadeDuration = settings.damageIndicatorFade;
            hud.Scale = settings.damageIndicatorScale;
            hud.Alpha = settings.damageIndicatorAlpha;
            hud.MinVisibleDistance = settings.damageIndicatorMinVisibleDistance;
        }
    }
}
