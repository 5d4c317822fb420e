/*
 * Opens the PvP mode window by instantiating its NGUI prefab under the safe area and handing it to
 * the GameWindow as content, and Dispose destroys that instance.
 */
using WindowsModule;

namespace PvpMapSelectionModule
{
    /// <summary>
    /// The window of the PvP modes: the PvpModeWindow prefab.
    /// </summary>
    public class PvpModeSelectionWindow : GameWindow
    {
        private PvpModeWindowHierarcy hierarchy_;

        public PvpModeSelectionWindow()
        {
            hierarchy_ = prefabsManager.InstantiateNGUIIn<PvpModeWindowHierarcy>(PrefabNamesNgui.PvpModeWindow, nguiManager.SafeArea.gameObject);
            SetContent(hierarchy_.transform, true, true, false, false);
        }

        /// <summary>
        /// The null check and the reset below make a second Dispose do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (hierarchy_ == null)
                return;
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
            hierarchy_ = null;
        }
    }
}
