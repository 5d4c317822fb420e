using SolleTo.Content;

namespace PvpMapSelectionModule
{
    /// <summary>
    /// The settings of the PvP map selection.
    /// </summary>
    public class PvpMapSelectionContentMap : ContentMapBase
    {
        public static PvpMapSelectionModuleEntry PvpMapSelectionModule;

        public override void DeserializeSettings()
        {
            PvpMapSelectionModule = new PvpMapSelectionModuleEntry();
            PvpMapSelectionModule.Deserialize();
        }
    }
}
