/*
 * Runs the in-match ratings table. On data load it chooses a deathmatch or team-deathmatch window
 * by game mode id, creates the top HUD score bar, and places a timer widget inside the window. It
 * then toggles the window once. It keeps a pool of row views that the score blocks borrow through
 * GetRaw and return through ReleaseRaw. When the ratings model reports a result, it closes all
 * windows, toggles the table and freezes every block so the scores stop changing. Hiding the
 * window afterwards unfreezes them. While frozen, Toggle does nothing unless the caller passes
 * unfreeze.
 */
using System;
using System.Collections.Generic;
using NguiTools;
using JetBrains.Annotations;
using SolleTo.Infrastructure;
using HudSystem;
using PlayerModule.MyPlayer;
using PlayersRatingsModule;
using PrimeModule;
using WindowsModule;
using Object = UnityEngine.Object;

namespace PlayersRatingsTableModule
{
    [UsedImplicitly]
    public class PlayersRatingsTableController : SharedObject
    {
        /// <summary>
        /// Raised by AddTimerWidget right after the timer widget has been instantiated.
        /// </summary>
        public event Action TimeWidgetAdded;

        /// <summary>
        /// False when no window was built, as happens with no game mode or a mode id other than 7
        /// or 8.
        /// </summary>
        public bool WindowVisible
        {
            get { return Window != null && Window.Visible; }
        }

        public event Action WindowToggled;

        #region Constructor

        public PlayersRatingsTableController()
        {
        }

        #endregion

        public PvpScoreHudHierarcy Hud { get; private set; }
        public RatingsTableTimeWidget TimeWidget { get; private set; }
        public ObjectPool<PlayerRatingRowView> ViewsPool { get; private set; }
        public GameWindow Window { get; private set; }

        private NguiManager nguiManager_;
        private PrefabsManagerNGUI prefabsManagerNgui_;
        private WindowsManager windowsManager_;
        private PlayersRatingsModel playerRatingModel_;
        private List<PvpScoreBlockController> blocks_;

        /// <summary>
        /// Set only by SetFreeze. While true, Toggle(false) returns without touching the window.
        /// </summary>
        private bool frozen_;

        #region Base Impl

        /// <summary>
        /// Unsubscribing from the model stops HandleResultRecieved, which would otherwise reach a
        /// disposed window and blocks.
        /// </summary>
        public override void Dispose()
        {
            if (Window != null)
            {
                Window.Dispose();
                Window = null;
            }

            if (Hud != null)
                Object.Destroy(Hud.gameObject);

            if (TimeWidget != null)
                Object.Destroy(TimeWidget.gameObject);

            if (ViewsPool != null)
                ViewsPool.Dispose();

            if (playerRatingModel_ != null)
            {
                playerRatingModel_.ResultRecieved -= HandleResultRecieved;
            }
        }

        /// <summary>
        /// Views in the pool keep their hierarchy after release. So a view is instantiated from the
        /// prefab only the first time it is borrowed, and is reparented on later borrows. The
        /// prefab name therefore matters only on that first borrow.
        /// </summary>
        public PlayerRatingRowView GetRaw(string rawPrefabName, UnityEngine.GameObject parent)
        {
            var r = ViewsPool.Get();
            if (r.hierarchy == null)
                r.hierarchy = prefabsManagerNgui_.InstantiateNGUIIn<PvpScoreRawHierarchy>(rawPrefabName, parent);
            else
                r.hierarchy.transform.SetParent(parent.transform, false);

            return r;
        }

        public override void OnDataLoaded()
        {
            Shared.Get(out nguiManager_);
            Shared.Get(out windowsManager_);
            Shared.Get(out playerRatingModel_);
            Shared.Get(out prefabsManagerNgui_, 2);
            // The holder must be loaded before any InstantiateNGUIIn call that follows.
            prefabsManagerNgui_.Load(PrefabHolders.PlayersRatingsTableModule);

            var model = Shared.Get<PrimeModel>();

            var gameMode = model.gameMode;
            // Returning here leaves ViewsPool, blocks_ and Window null and skips the result
            // subscription, so SetFreeze and HandleViewChanged can never run.
            if (gameMode == null)
                return;

            ViewsPool = new ObjectPool<PlayerRatingRowView>(null);
            // Pre-fills the pool with 14 empty views. Their hierarchies are built lazily by
            // GetRaw.
            for (var i = 0; i < 14; i++)
                ViewsPool.Release(new PlayerRatingRowView());
            blocks_ = new List<PvpScoreBlockController>();


            switch (gameMode.Id)
            {
                case 7:
                {
                    // The HUD must exist before the window is created: the DM window gets its
                    // score label from it, and the TDM window's constructor reads Hud directly.
                    Hud = AddStartHud(PrefabNamesNgui.PvpScoreDmHud);
                    var wnd = new PvpScoreDmWindow();
                    blocks_.Add(wnd.BlockController);
                    Window = wnd;
                    wnd.score = Hud.myScoreLabel;
                    // Assigned after construction, so any sync that runs inside the window
                    // constructor finds score null and leaves the label alone.
                    AddTimerWidget(wnd.timeWidgetContainer);
                }
                    break;
                case 8:
                {
                    Hud = AddStartHud(PrefabNamesNgui.PvpScoreTdmHud);
                    var wnd = new PvpScoreTdmWindow();
                    blocks_.AddRange(wnd.BlockControllers);
                    Window = wnd;
                    AddTimerWidget(wnd.timeWidgetContainer);
                }
                    break;
            }

            if (Window != null)
            {
                Window.ViewChanged += HandleViewChanged;
            }

            // Runs while frozen_ is still false, so the window is toggled at load.
            Toggle();

            playerRatingModel_.ResultRecieved += HandleResultRecieved;
        }

        /// <summary>
        /// Closing the window after a result unfreezes the blocks so they resume syncing with the
        /// live model.
        /// </summary>
        private void HandleViewChanged(object sender, BoolEventArguments e)
        {
            if (!Window.Visible)
                SetFreeze(false);
        }

        /// <summary>
        /// Toggle runs before SetFreeze because Toggle(false) is ignored once frozen_ is true. A
        /// second result that arrives while frozen closes the windows but does not toggle.
        /// </summary>
        private void HandleResultRecieved()
        {
            windowsManager_.CloseAll();
            Toggle();
            SetFreeze(true);
        }

        /// <summary>
        /// Order matters. Freezing syncs first so the snapshot is current, because Syncronize
        /// returns early once a block is frozen. Unfreezing clears the flag first so the following
        /// sync takes effect. Example: a result arrives, so freeze is true and the clock is false,
        /// and both timers hide.
        /// </summary>
        private void SetFreeze(bool freeze)
        {
            frozen_ = freeze;
            foreach (var block in blocks_)
            {
                if (freeze)
                {
                    block.Syncronize();
                    block.Freeze();
                }
                else
                {
                    block.Unfreeze();
                    block.Syncronize();
                }
            }

            // Once the match has its result the clock stays hidden.
            var clock = !freeze && playerRatingModel_.GetBattleResult() == BattleResult.None;
            if (TimeWidget != null)
                TimeWidget.gameObject.SetActive(clock);

            if (Hud != null && Hud.timeWidget != null)
                Hud.timeWidget.gameObject.SetActive(clock);
        }

        /// <summary>
        /// Clearing the model and setting mode None stops a pooled view from showing stale data.
        /// Its hierarchy stays under the last parent until GetRaw moves it.
        /// </summary>
        public void ReleaseRaw(PlayerRatingRowView view)
        {
            view.model = null;
            view.SetMode(PlayerRatingViewMode.None);
            ViewsPool.Release(view);
        }

        #endregion

        /// <summary>
        /// Registers the HUD with the state switcher under the score counters id, and binds its
        /// button to Toggle.
        /// </summary>
        private PvpScoreHudHierarcy AddStartHud(string prefab)
        {
            var hierarchy = prefabsManagerNgui_.InstantiateNGUIIn<PvpScoreHudHierarcy>(prefab, nguiManager_.FullArea.TopCenterContainer.gameObject);
            var switcher = Shared.Get<IHudStateSwitcher>();
            switcher.Register(PlayersRatingsTableUiElements.PVP_DEATHMATCH_SCORE_COUNTERS, hierarchy.gameObject);

            ButtonSet.Up(hierarchy.button, Toggle, ButtonSetGroup.Hud);
            return hierarchy;
        }

        private void AddTimerWidget(UIWidget timeWidgetContainer)
        {
            TimeWidget = prefabsManagerNgui_.InstantiateNGUIIn<RatingsTableTimeWidget>(PrefabNamesNgui.TimeLeftWidget, timeWidgetContainer.gameObject);
            TimeWidgetAdded.SafeInvoke();
        }

        public void Toggle()
        {
            Toggle(false);
        }

        /// <summary>
        /// Pass true to toggle even while frozen.
        /// </summary>
        public void Toggle(bool unfreeze)
        {
            if (frozen_ && !unfreeze)
                return;

            if (Window != null)
            {
                windowsManager_.ToggleWindow(Window);
                WindowToggled.SafeInvoke();
            }
        }
    }
}
