/*
 * Team deathmatch window with two blocks, the left for my side and the right for the other side.
 * The constructor builds the table and creates both blocks, binding them to the HUD's own and
 * enemy score labels. It then assigns sides through HandleSideChanged, which also syncs the
 * blocks. Because it reads PlayersRatingsTableController.Hud, the HUD must exist before this
 * window is built. A side change of my player reassigns and resyncs both blocks. Dispose uses
 * hierarchy_ as a guard and then unsubscribes.
 */
using SolleTo.Infrastructure;
using WindowsModule;
using PlayerModule.MyPlayer;

namespace PlayersRatingsTableModule
{
    public class PvpScoreTdmWindow : GameWindow
    {
        #region Constructor

        public PvpScoreTdmWindow() : base(65, false)
        {
            Shared.Get(out myPlayerModel_);

            myPlayerModel_.model.SideChanged += HandleSideChanged;

            hierarchy_ = prefabsManager.InstantiateNGUIIn<RatingsTableHierarcyTdm>(PrefabNamesNgui.PlayersRatingsTableTdm, nguiManager.SafeArea.gameObject);
            timeWidgetContainer = hierarchy_.timeWidgetContainer;

            // Hud must already be assigned, or the label lookups below throw.
            var controller = Shared.Get<PlayersRatingsTableController>();

            BlockControllers = new PvpScoreBlockController[2];

            for (var index = 0; index < BlockControllers.Length; index++)
            {
                var pvpScoreBlockController = new PvpScoreBlockController(PrefabNamesNgui.PlayerRatingRawTdm);
                RatingsTableBlockHierarcy h;
                if (index == 0)
                {
                    h = hierarchy_.leftBlock;
                    h.titleLabel.text = Localisations.Get("UI_Your_Team");
                    pvpScoreBlockController.score = controller.Hud.myScoreLabel;
                }
                else
                {
                    h = hierarchy_.rightBlock;
                    h.titleLabel.text = Localisations.Get("UI_Enemy_Team");
                    pvpScoreBlockController.score = controller.Hud.enemyScoreLabel;
                }

                // Containers are set before any side exists. Blocks with a null Side accept every
                // player until HandleSideChanged runs.
                pvpScoreBlockController.SetContainer(h);
                BlockControllers[index] = pvpScoreBlockController;
            }

            // Gives both blocks their sides and performs the first sync.
            HandleSideChanged();
            
            SetContent(hierarchy_.transform, true, true, false, false);
            ViewChanged += HandleViewChanged;
        }

        #endregion

        public UIWidget timeWidgetContainer;

        public PvpScoreBlockController[] BlockControllers { get; private set; }

        #region Base impl

        /// <summary>
        /// Example: my side 1 makes the enemy side 2. Any other value, including 2, makes the enemy
        /// side 1.
        /// </summary>
        void HandleSideChanged()
        {
            var mySide = myPlayerModel_.model.Side;
            var enemySide = mySide == 1 ? 2 : 1;
            for (var index = 0; index < BlockControllers.Length; index++)
            {
                var block = BlockControllers[index];
                var side = index == 0 ? mySide : enemySide;
                block.Side = side;
                block.Syncronize();
            }
        }

        /// <summary>
        /// Resets the scroll of both columns whenever the window is shown.
        /// </summary>
        void HandleViewChanged(object sender, BoolEventArguments e)
        {
            if (Visible)
            {
                foreach (var t in BlockControllers)
                    t.Reset();
            }
        }

        private RatingsTableHierarcyTdm hierarchy_;
        private MyPlayerModel myPlayerModel_;

        public override void Dispose()
        {
            if (hierarchy_ == null)
                return;
            base.Dispose();

            foreach (var block in BlockControllers)
                block.Dispose();

            UnityEngine.Object.Destroy(hierarchy_.gameObject);
            hierarchy_ = null;

            myPlayerModel_.model.SideChanged -= HandleSideChanged;
        }

        #endregion
    }
}
