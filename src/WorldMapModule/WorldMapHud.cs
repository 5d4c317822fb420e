/*
 * Loads the world map prefab holder, builds one HUD button from it and passes each click on
 * through an event; Dispose removes every subscriber and destroys the button object.
 */
using System;
using HudSystem;

namespace WorldMapModule
{
    /// <summary>
    /// The HUD's world map button, in the top-right container; ButtonClicked fires on its click.
    /// </summary>
    public class WorldMapHud : HeadUpDisplay
    {
        private readonly UIButton button_;

        public event Action ButtonClicked;

        public WorldMapHud()
        {
            prefabsManager.Load(PrefabHolders.WorldMapModule);
            button_ = prefabsManager.InstantiateNGUIIn<UIButton>(PrefabNamesNgui.WorldMapButton, nguiManager.FullArea.TopRightContainer.gameObject);
            // The lambda reads ButtonClicked at each click, so handlers subscribed after
            // construction still receive it.
            ButtonSet.Up(button_, () => ButtonClicked.SafeInvoke(), ButtonSetGroup.Hud);
        }

        public override void Dispose()
        {
            ButtonClicked = null;
            if (button_ != null)
            {
                UnityEngine.Object.Destroy(button_.gameObject);
            }
        }
    }
}
