/*
 * Builds the widget from its prefab and registers it with the HUD state switcher under EVENT_MODE.
 * It then listens to two sources: a sync resets the shown experience to the synced value, and each
 * finished gain adds to a local running total until the next sync.
 */
using HudSystem;

namespace ExperienceModule
{
    /// <summary>
    /// The level widget in the player level container, where the kill experience notes fly: the
    /// level and experience of the experience sync, the experience raised by each gain that lands.
    /// </summary>
    public class XPWidgetHud : HeadUpDisplay
    {
        private readonly XPWidgetHierarchy hierarchy_;
        private readonly ExpLevelSyncModel expLevel_;
        private readonly ExperienceManager experienceManager_;
        private int exp_;

        public XPWidgetHud()
        {
            prefabsManager.Load(PrefabHolders.ExpiriencePrefabsHolder);
            hierarchy_ = prefabsManager.InstantiateNGUIIn<XPWidgetHierarchy>(PrefabNamesNGUI.UIXPWidget, nguiManager.FullArea.PlayerLevelContainer.gameObject);
            hudStateSwitcher.Register(HudPlacementState.EVENT_MODE, hierarchy_);
            SyncModelsManager.Get(out expLevel_);
            Shared.Get(out experienceManager_);
            expLevel_.Synchronized += HandleSynchronized;
            experienceManager_.ExpGainCompleted += HandleExpGainCompleted;
            // Called once here so the labels show the current values before the first sync event.
            HandleSynchronized();
        }

        public override void Dispose()
        {
            expLevel_.Synchronized -= HandleSynchronized;
            experienceManager_.ExpGainCompleted -= HandleExpGainCompleted;
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
            base.Dispose();
        }

        private void HandleSynchronized()
        {
            exp_ = expLevel_.Exp;
            hierarchy_.levelLabel.text = expLevel_.Level.ToString();
            hierarchy_.xpLabel.text = exp_.ToString();
        }

        private void HandleExpGainCompleted(int exp)
        {
            // Example: a synced Exp of 100 followed by a gain of 25 shows 125; the next sync
            // replaces that with the synced value.
            exp_ += exp;
            hierarchy_.xpLabel.text = exp_.ToString();
        }
    }
}
