using NguiTools;

namespace HudSystem
{
    /// <summary>
    /// A part of the HUD: built from NGUI prefabs under the UI root, shown by the HUD state switcher.
    /// </summary>
    public abstract class HeadUpDisplay : GuiModlule
    {
        protected PrefabsManagerNGUI prefabsManager;
        protected NguiManager nguiManager;
        protected IHudStateSwitcher hudStateSwitcher;

        protected HeadUpDisplay()
        {
            Shared.Get(out prefabsManager, (int) GameContext.Game);
            Shared.Get(out nguiManager);
            Shared.Get(out hudStateSwitcher);
        }

        public override void Dispose()
        {
        }
    }
}
