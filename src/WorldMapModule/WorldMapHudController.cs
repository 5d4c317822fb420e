/*
 * Adds the world map HUD button once shared data is loaded, and toggles the world map when the
 * button is clicked or the MAP_BUTTON game option fires. A toggle is refused with an info message
 * when the map is locked in settings or the player is in combat.
 */
using GameOptionsModule;
using HudSystem;
using PlayerModule.MyPlayer;
using SolleTo.Infrastructure;

namespace WorldMapModule
{
    public class WorldMapHudController : SharedObject
    {
        public override void OnDataLoaded()
        {
            GetSharedObject(out worldMapController_);
            GetSharedObject(out myPlayerModel_);
            GetSharedObject(out gameOptionsController_);
            hud_ = GuiModuleHolder.Add<WorldMapHud>();
            hud_.ButtonClicked += HandleHudButtonClicked;
            gameOptionsController_.AddHandler(GameOptionsType.MAP_BUTTON, HandleOptionChanged);
        }

        public override void Dispose()
        {
            // hud_ is only set in OnDataLoaded; if that never ran, nothing was subscribed or
            // added, so there is nothing to undo.
            if (hud_ == null)
            {
                return;
            }
            hud_.ButtonClicked -= HandleHudButtonClicked;
            GuiModuleHolder.Remove(hud_);
            gameOptionsController_.RemoveHandler(HandleOptionChanged);
        }

        private void HandleHudButtonClicked()
        {
            // The lock check comes before the combat check, so a locked map reports its own
            // message even during combat.
            if (WorldMapContentMap.WorldMapSettings.worldMap_Locked == 1)
            {
                MessageBroadcaster.ReportInfo(Localisations.Get("UI_WorldMap_Locked"));
                return;
            }
            if (myPlayerModel_.model.combat.InCombat)
            {
                MessageBroadcaster.ReportInfo(Localisations.Get("UI_TravelRestrictedInCombat"));
                return;
            }
            worldMapController_.ToggleWorldMap();
        }

        private void HandleOptionChanged(bool value)
        {
            // The option's bool value is ignored; every change goes through the same checks and
            // toggle as a button click.
            HandleHudButtonClicked();
        }

        private GameOptionsController gameOptionsController_;
        private WorldMapHud hud_;
        private MyPlayerModel myPlayerModel_;
        private WorldMapController worldMapController_;
    }
}
