using CreativeModeModule;
using SolleTo.Infrastructure;
using WindowsModule;

namespace InventoryViewModule
{
    /// <summary>
    /// The inventory window: the player's belt along its bottom, and tabs of subwindows above it,
    /// here the creative palette's voxels (slot type UnlockableVoxelsSubwindow.SlotType), the first
    /// tab shown at the first opening. BlinkTabBySlotType blinks the tab of a slot type.
    /// </summary>
    public class InventoryWindow : BottomBackWindow
    {
        private readonly TabsWidgetWithSubwindows tabs_;
        private bool opened_;

        public InventoryWindow()
            : base((int) GameWindows.Inventory, true, false)
        {
            tabs_ = new TabsWidgetWithSubwindows(null, false, true);
            SetContent(tabs_.hierarchy.transform);
            tabs_.hierarchy.title.gameObject.SetActive(false);
            tabs_.SetAnchor(hierarchy.contentContainer.gameObject);
            var voxels = tabs_.AddSubWindow<UnlockableVoxelsSubwindow>("UI_Voxels");
            voxels.container.transform.SetParent(hierarchy.contentContainer.transform, false);
            ViewChanged += HandleViewChanged;
        }

        protected void BlinkTabBySlotType(int slotType)
        {
            if (slotType == UnlockableVoxelsSubwindow.SlotType)
            {
                tabs_.BlinkTab(0);
            }
        }

        private void HandleViewChanged(object sender, BoolEventArguments e)
        {
            if (Visible && !opened_)
            {
                opened_ = true;
                tabs_.ActivateTab(0);
            }
            tabs_.UpdateVisibility(Visible);
        }

        public override void Dispose()
        {
            ViewChanged -= HandleViewChanged;
            tabs_.Dispose();
            base.Dispose();
        }
    }
}
