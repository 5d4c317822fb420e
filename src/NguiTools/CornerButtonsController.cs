namespace NguiTools
{
    /// <summary>
    /// The buttons in the top-right corner of the HUD; Reposition lays out the ones shown.
    /// </summary>
    public class CornerButtonsController : SharedObject
    {
        private NguiManager nguiManager_;

        public override void Init()
        {
            GetSharedObject(out nguiManager_);
        }

        public void Reposition()
        {
            var grid = nguiManager_.FullArea.TopRightHorizontalGrid;
            if (grid != null)
            {
                grid.repositionNow = true;
            }
        }
    }
}
