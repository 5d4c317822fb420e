/*
 * Deathmatch ratings window with a single block. The block's Side is never set, so it lists every
 * player. The constructor subscribes to model syncs so the optional score label shows my player's
 * points. It then builds the table in the safe area, attaches and syncs the block, and titles it
 * with the PvP mode title. That title is found by following the current map to its mode settings
 * and then to the PvP mode. Dispose returns early once the hierarchy is gone, so a second call
 * does nothing.
 */
using SolleTo.Infrastructure;
using WindowsModule;
using PlayersRatingsModule;
using PrimeModule;

namespace PlayersRatingsTableModule
{
    public class PvpScoreDmWindow : GameWindow
    {
        #region Constructor

        public PvpScoreDmWindow() : base(64, false)
        {
            Shared.Get(out model_);
            model_.Synchronized += HandleSynchronized;

            BlockController = new PvpScoreBlockController(PrefabNamesNgui.PlayerRatingRawDm);


            hierarchy_ = prefabsManager.InstantiateNGUIIn<RatingsTableHierarcyDm>(PrefabNamesNgui.PlayersRatingsTableDm, nguiManager.SafeArea.gameObject);
            timeWidgetContainer = hierarchy_.timeWidgetContainer;
            BlockController.SetContainer(hierarchy_.block);
            BlockController.Syncronize();

            var location = Shared.Get<LocationModel>();
            var map = MapsModule.MapsModuleContentMap.Maps[location.MapId];
            var modeSettings = PrimeContentMap.ModeSettings[map.ModeSettingId];
            var modes = PrimeContentMap.PvpModes[modeSettings.ModeId];
            hierarchy_.block.titleLabel.text = modes.Title;



            SetContent(hierarchy_.transform, true, true, false, false);
            ViewChanged += HandleViewChanged;
        }

        #endregion

        public UIWidget timeWidgetContainer;
        public UILabel score;

        #region Base impl

        public PvpScoreBlockController BlockController { get; private set; }

        private RatingsTableHierarcyDm hierarchy_;
        private PlayersRatingsModel model_;

        /// <summary>
        /// hierarchy_ doubles as the disposed flag, so the base dispose and the unsubscription run
        /// once.
        /// </summary>
        public override void Dispose()
        {
            if (hierarchy_ == null)
                return;
            base.Dispose();

            model_.Synchronized -= HandleSynchronized;
            BlockController.Dispose();
            UnityEngine.Object.Destroy(hierarchy_.gameObject);
            hierarchy_ = null;
        }

        void HandleSynchronized()
        {
            // score is null until PlayersRatingsTableController assigns the HUD label, so earlier
            // syncs skip it.
            if (score != null)
            {
                score.text = model_.myPlayerRatingModel.points.ToString();
            }
        }

        
        /// <summary>
        /// Each time the window becomes visible, the block's list scrolls back to its start.
        /// </summary>
        void HandleViewChanged(object sender, BoolEventArguments e)
        {
            if (Visible)
                BlockController.Reset();
        }

        #endregion
    }
}
