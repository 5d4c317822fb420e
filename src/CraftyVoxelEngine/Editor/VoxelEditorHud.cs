using HudSystem;

namespace CraftyVoxelEngine.Editor
{
    /// <summary>
    /// The voxel editor's HUD: its toolbar (NoClip, Fly, Save), the editor title, and the info panel
    /// with the player's and the cursor's positions, the voxel at the cursor and the editor buttons.
    /// </summary>
    public class VoxelEditorHud : HeadUpDisplay
    {
        public VoxelEditorHud()
        {
            prefabsManager.Load(PrefabHolders.CraftyVoxelEngineEditorUiPrefabsHolder);
            Hierarchy = prefabsManager.InstantiateNGUIIn<VoxelEditorHudHierarchy>(PrefabNamesNGUI.VoxelEditorHud, nguiManager.SafeArea.gameObject);
            InfoPanel = prefabsManager.InstantiateNGUIIn<VoxelEditorInfoPanelHierarchy>(PrefabNamesNGUI.VoxelEditorInfoPanel, Hierarchy.InfoContainer.gameObject);
        }

        public VoxelEditorHudHierarchy Hierarchy { get; private set; }

        public VoxelEditorInfoPanelHierarchy InfoPanel { get; private set; }

        public override void Dispose()
        {
            UnityEngine.Object.Destroy(Hierarchy.gameObject);
        }
    }
}
