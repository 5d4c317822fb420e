using System;
using ExceptionsModule;
using LogSystem;
using SolleTo.Infrastructure;
using SolleTo.Infrastructure.FileSystem;
using SolleTo.Utils;
using UnityEngine;

/// <summary>
/// The component the scene starts: it sets the game going in the order the modules need (developer
/// settings, localisation, the contexts bound to Shared, the services nothing else adds, the
/// content, the modules at their layers, the loading queues) and feeds the frames to the thread
/// pool proxy.
/// </summary>
public class GameStarter : MonoBehaviour
{
    private SharedSystemController system_;
    private BatchQueuesManager loading_;
    private WindowsModule.WindowCloseButtonController closeButton_;
    private bool http_;
    private MyPlayerInput.PersonInputController movement_;

    /// <summary>
    /// Starts in the Editor state (the voxel editor) in place of the map's own; the host sets it from
    /// its command line.
    /// </summary>
    public bool editor;

    public event Action Loaded;

    public bool IsLoaded { get; private set; }

    private void Awake()
    {
        Log.AddTarget(new LogTargetConsole());
        DeveloperSettingsAssign.Init();
        Localisations.Init();

        system_ = new SharedSystemController();
        system_.Init((int) GameContext.Count);
        Shared.Bind(system_);

        AddServices();
        AddUi();
        AddShop();
        AddVoxelEngine();
        AddPlayer();
        AddCombat();
        AddMobsGrid();
        AddSocial();
        AddRelocation();
        AddItems();
        WordFilter.WordFilterModule.InitModule((int) GameContext.Game);
        SolleTo.Content.ContentLoader.Load();
        system_.InitContexts((int) GameContext.Auto, (int) GameContext.Application, (int) GameContext.Game,
            (int) GameContext.UI, (int) GameContext.Dialog, (int) GameContext.Popup, (int) GameContext.WorldMap);
        closeButton_ = new WindowsModule.WindowCloseButtonController();

        loading_ = new BatchQueuesManager((int) GameContext.Game);
        loading_.Completed += HandleLoaded;
        loading_.Start();
        if (Shared.Get<BatchQueuesModel>().queues.Count == 0)
        {
            HandleLoaded();
        }
    }

    private void Start()
    {
        if (editor)
        {
            Shared.Get<GameModel>().CurrentGameStateType = GameStateType.Editor;
        }
    }

    private void Update()
    {
        SolleTo.Utils.ThreadPool.Proxy.InvokeUpdate();
        movement_?.Update();
    }

    private void OnDestroy()
    {
        loading_?.Dispose();
        closeButton_?.Dispose();
        HudSystem.GuiModuleHolder.Remove<PlayerModule.MyPlayer.MyPlayerHealthHud>();
        HudSystem.GuiModuleHolder.Remove<PlayerModule.MyPlayer.CastBarHud>();
        // The location goes first, as when it is left: its services still reach the game's.
        system_?.DisposeCurrent();
        system_?.Dispose();
        Shared.Bind(null);
        Log.ClearTargets();
        Localisations.Dispose();
    }

    private static void AddServices()
    {
        Shared.Add<AsyncWorkManager>((int) GameContext.Auto);
        Shared.Add<ExceptionsManager>((int) GameContext.Application);
        foreach (var context in new[] { GameContext.Application, GameContext.Game })
        {
            Shared.Add<UnityEvent>((int) context);
            Shared.Add<UnityTimerManager>((int) context);
        }
        Shared.Add<BatchQueuesModel>((int) GameContext.Game);
        Shared.Add<TimeManager>((int) GameContext.Game);
        Shared.Add<FilesManager>((int) GameContext.Game);
    }

    /// <summary>
    /// The UI of the game context: the NGUI services (NguiManager builds the UI root), the models the
    /// HUD follows, the window stack and HUD state switcher, then the HUD parts over them.
    /// </summary>
    private static void AddUi()
    {
        var game = (int) GameContext.Game;
        Shared.Add<NguiTools.PrefabsManagerNGUI>(game);
        Shared.Add<NguiTools.UnityScreenSizeTracker>(game);
        NguiTools.NguiModuleController.InitModule(game);
        Shared.Add<GameModel>(game);
        Shared.Add<GameOptionsModule.GameOptionsController>(game);
        Shared.Add<KeyboardInputManager>(game);
        Shared.Add<CameraManager>(game);
        Shared.Add<MyPlayerInput.MouseCursorManager>(game);
        Shared.Add<MyPlayerInput.MyPlayerInputModel>(game);
        Shared.Add<SplashesModule.SplashScreenModel>(game);
        Shared.Add<NguiTools.CornerButtonsController>(game);
        Shared.Add<WindowsModule.WindowsManager>(game);
        Shared.AddAlias<HudSystem.HudStateMatrixSwitcher, HudSystem.IHudStateSwitcher>(game);
        Shared.Add<HudSystem.GameHudManager>(game);
        Shared.Add<WindowBlurController>(game);
        Shared.Add<PopUpModule.TopMessageController>(game);
        Shared.Add<GameNotificationsModule.GameNotificationsManager>(game);
        Shared.Add<InGameMenuModule.SimpleInGameMenuManager>(game);
        Shared.Add<FpsModule.FpsController>(game);
        Shared.Add<DebugButtonsManager>(game);
        var debugGui = Shared.Add<DebugUtils.DebugGuiController>(game);
        if (CompileConstants.DEVELOP)
        {
            // The debug panel's buttons, shown and hidden in a developer build.
            Shared.Get<KeyboardInputManager>(game).AddHotkey(KeyCode.F12, debugGui.ToggleVisibility);
        }
        Shared.Add<NguiTools.ToggleUiRectController>(game);
    }

    /// <summary>
    /// The local player, its input (touches, settings, the lock) and its camera.
    /// </summary>
    private static void AddPlayer()
    {
        var game = (int) GameContext.Game;
        Shared.Add<PlayerModule.MyPlayer.MyPlayerModel>(game);
        Shared.Add<InputModel>(game);
        Shared.Add<InputManager>(game);
        Shared.Add<MyPlayerInput.InputSettings>(game);
        Shared.Add<MyPlayerInput.ControlModeManager>(game);
        Shared.Add<MyPlayerInput.GameLocker>(game);
        Shared.Add<PlayerCameraModule.PlayerCameraManager>(game);
        Shared.Add<PlayerCameraModule.CameraDistancePcController>(game);
        StatsModule.StatsModuleController.InitPermanentModule(game);
    }

    /// <summary>
    /// The raycasts and the combat services of the game layer, with the experience events that the
    /// kills and the match rewards raise, and the server's game mode (which the nickname tags and the
    /// match read) with the prefabs of the nickname tags; the weapon sights (crosshair and scope) and
    /// how far other players are drawn, which thermal vision changes.
    /// </summary>
    private static void AddCombat()
    {
        var game = (int) GameContext.Game;
        Shared.Add<RaycastModule.RaycastController>(game);
        CombatOnline.CombatOnlineModuleController.InitModulePermanent(game);
        DamageIndicatorModule.DamageIndicatorModuleController.InitModule(game);
        Shared.Add<ExperienceModule.ExperienceManager>(game);
        Shared.Add<PrimeModule.PrimeModel>(SharedType.PerServer);
        Shared.Add<NguiTools.PrefabsManagerNGUI>(SharedType.PerServer);
        Shared.Add<WeaponSightsModule.WeaponSightsPermanentController>(game);
        Shared.Add<PlaymateFarClippingModule.PlaymateFarClippingModel>(game);
        Shared.Add<FxEngineModule.FxPoolManager>(game);
    }

    /// <summary>
    /// The location's fight: the aim, the shots and their hits over the socket, with the client's
    /// damage prediction checked against the server's (over HTTP, the misses and reloads alone); the
    /// damage arrows, the reload, the death screens, the kill experience and the pop-ups' place the
    /// death screen resets; the buffs the server pushes.
    /// </summary>
    private static void AddCombatCurrent(int location, bool http)
    {
        CombatOnline.CombatOnlineModuleController.InitModule(location, http);
        DamageIndicatorModule.DamageIndicatorModuleController.InitCurrent(location);
        Shared.Add<ProjectilesModule.ProjectilesManager>(location);
        Shared.Add<CombatOnline.WeaponReloadController>(location);
        Shared.Add<AutoShootModule.AutoAimingController>(location);
        Shared.Add<PurchasePopupModule.RecommendedPopupController>(location);
        Shared.Add<DeathScreenModule.DeathScreenController>(location);
        Shared.Add<ExperienceModule.KillExpController>(location);
        Shared.Add<PlayerResourcesModule.NetworkPlayerResources>(location);
        Shared.Add<FatClientDamageModule.FatClientDamageController>(location);
        Shared.Add<FatClientDamageModule.FatClientDamageChecker>(location);
        if (!http)
        {
            Shared.Add<FatClientDamageModule.FatClientNetworkController>(location);
        }
        Shared.Add<BuffsModule.BuffsOnline>((int) GameContext.Online);
    }

    /// <summary>
    /// The combat HUD that no controller adds: the local player's health and the cast bar, one each
    /// for the game (its end removes them), subscribed to the player of this location, and the level
    /// widget.
    /// </summary>
    private static void AddCombatHud()
    {
        HudSystem.GuiModuleHolder.GetOrAdd<PlayerModule.MyPlayer.MyPlayerHealthHud>().Resubscribe();
        HudSystem.GuiModuleHolder.GetOrAdd<PlayerModule.MyPlayer.CastBarHud>().Resubscribe();
        HudSystem.GuiModuleHolder.Add<ExperienceModule.XPWidgetHud>();
    }

    /// <summary>
    /// The voxel engine's permanent services, with the content manager that hands it the voxel
    /// content while the game loads, the location model that the map's spawn point fills, and the
    /// map zone types with the services the zones use (prefabs, pop-ups, the requirement registry),
    /// and creative mode's models of the unlocked voxels.
    /// </summary>
    private static void AddVoxelEngine()
    {
        var game = (int) GameContext.Game;
        CraftyVoxelEngine.VoxelEngineModule.InitModulePermanent(game);
        Shared.Add<CraftyVoxelEngine.VoxelContentManager>(game);
        Shared.Add<LocationModel>(game);
        Shared.Add<SolleTo.Infrastructure.PrefabsManager>(game);
        Shared.Add<PopUpModule.PopUpManager>(game);
        Shared.Add<SolleTo.Requirements.RequirementModel>(game);
        MapZonesModule.MapZonesManager.InitModulePermanent(game);
        Shared.Add<CreativeModeModule.CreativeModeController>(game);
        Shared.Add<CreativeModeModule.CreativeModeInventoryModel>(game);
        Shared.Add<CreativeModeModule.VoxelInventoryModel>(game);
        Shared.Add<EquipmentViewModule.EquipmentActionsPanelModel>(game);
    }

    /// <summary>
    /// The location the sync names, from its spawn point (or its map's first opened one), and the game
    /// state its map gives (outside the Editor state), with the
    /// voxel engine's and the map zones' services of the location layer (in the Editor state, the voxel
    /// editor's too), and the voxel APIs of its online layer.
    /// </summary>
    private static void AddMap(int location)
    {
        RelocationModule.RelocationSyncModel sync;
        SyncModelsManager.Get(out sync);
        if (sync.Location == null)
        {
            Log.Error("The sync names no location");
            return;
        }
        var spawnPointId = sync.Location.toSpawnPointId;
        if (spawnPointId <= 0)
        {
            MapsModule.MapUtils.TryGetSpawnPoint(sync.Location.mapId, out spawnPointId);
        }
        MapsModule.MapUtils.AssignLocationDataBySpawnPoint(spawnPointId);
        if (Shared.Get<GameModel>().CurrentGameStateType != GameStateType.Editor)
        {
            MapsModule.MapUtils.SetNextGameStateByMap();
        }
        CraftyVoxelEngine.VoxelEngineModule.InitModuleCurrent(location);
        MapZonesModule.MapZonesManager.InitModuleCurrent(location);
        Shared.Add<TargetDesignation3D.TargetDesignation3DModel>(location);
        Shared.Add<TargetDesignation3D.VoxelTargetCursorManager>(location);
        Shared.Add<TargetDesignation3D.TargetDesignation3DManager>(location);
        Shared.Add<PrivVoxelsModule.PrivVoxelsSpawnDataHolder>(location);
        Shared.Add<PrivVoxelsModule.PrivVoxelsSpawnController>(location);
        if (Shared.Get<GameModel>().CurrentGameStateType == GameStateType.Editor)
        {
            Shared.Add<NguiTools.PrefabsManagerNGUI>((int) GameContext.Hud);
            Shared.Add<CraftyVoxelEngine.Editor.VoxelEditorModel>(location);
            CraftyVoxelEngine.Editor.ArtikulSelectManager.Init(location);
            CraftyVoxelEngine.Editor.AdditionalEditorsManager.InitModule(location);
            Pathfinding.Voxels.PathfindingVoxelsDebug.InitModule(location);
            Shared.Add<CraftyVoxelEngine.Editor.DeveloperVoxelEditorController>(location);
        }
        var online = (int) GameContext.Online;
        Shared.Add<PrivVoxelsModule.PrivVoxelsOnline>(online);
        Shared.AddAlias<HttpVoxels.HttpMyVoxelsOnline, TcpIpVoxels.IMyVoxelsOnline>(online);
    }

    /// <summary>
    /// The item windows (the goal item window that shows an item asked for), the goals they set, the
    /// tutorial's flags they read (the match's widgets too), and the requirement on the selected artikul;
    /// the inventory window with the HUD button that opens it.
    /// </summary>
    private static void AddItems()
    {
        var game = (int) GameContext.Game;
        Shared.Add<GoalsModule.GoalsManager>(game);
        Shared.Add<LastCraftGame.TutorialPermanentController>(game);
        Shared.Add<CraftModule.CraftController>(game);
        Shared.Add<InventoryViewModule.InventoryViewController>(game);
        Shared.Get<SolleTo.Requirements.RequirementModel>().AddRequirement(new PlayerModule.MyPlayer.SelectArtikulRequirement());
    }

    /// <summary>
    /// The kill requirements, and the mobs grids of the maps, built in the loading queue.
    /// </summary>
    private static void AddMobsGrid()
    {
        var game = (int) GameContext.Game;
        Shared.Get<SolleTo.Requirements.RequirementModel>().AddRequirement(new MobsModule.KillMobRequirement());
        Shared.Get<SolleTo.Requirements.RequirementModel>().AddRequirement(new MobsModule.KillMobGroupRequirement());
        Shared.Add<MobsGridModule.MobsGridModel>(game);
        Shared.Add<MobsGridModule.MobsGridManager>(game);
        Shared.Get<BatchQueuesModel>().AddQueue("loadMobsGrid", true).Add(new MobsGridModule.LoadMobsGridTask(game));
    }

    /// <summary>
    /// The location's mobs (with the grid of its map): the map's mobs flagged offline made here, the
    /// others from the server's in and out pushes over TCP (the connection the start makes), with the
    /// sender of the owned mobs' states at the online layer.
    /// </summary>
    private static void AddMobs(int location)
    {
        Shared.AddAlias<LastCraftMobsModule.LastCraftMobsFactory, MobsModule.IMobsFactory>(location);
        Shared.Add<MobsModule.MobEntitiesHolder>(location);
        Shared.Add<MobsGridModule.MobsGridController>(location);
        Shared.Add<MobsOfflineModule.OfflineMobsManager>(location).offlineMobsOnly = true;
        Shared.Get<PlayerModule.PlayerModelsHolder>(location).directInOutLogic = true;
        MobsModule.Online.MobsOnlineModuleController.InitModule((int) GameContext.Online, false);
    }

    /// <summary>
    /// The location's loot (drops and chests with their window) and the private loot over it: the
    /// drops the server makes for kills, the chests near the player, the takes; its messages at the
    /// online layer.
    /// </summary>
    private static void AddLoot(int location)
    {
        Shared.Add<LootModule.LootManager>(location);
        Shared.Add<LootPrivModule.NetworkPrivLootManager>(location);
        Shared.Add<LootPrivModule.PrivLootShapeChecker>(location);
        Shared.Add<LootPrivModule.PrivLootOnline>((int) GameContext.Online);
    }

    /// <summary>
    /// The shop's services that nothing else adds: the restart-on-focus switch the bank blocks, the
    /// account the purchase reports read, the pop-ups, the player's skins, what the inventory holds;
    /// then the market and the web view at the game layer.
    /// </summary>
    private static void AddShop()
    {
        var game = (int) GameContext.Game;
        Shared.Add<GameScreenManagerModule.GameState.GameRestartOnFocusController>(game);
        Shared.Add<Authorization.AuthorizationModel>(game);
        Shared.Add<PopUpModule.PopUpManager>(game);
        Shared.Add<PlayerModule.PlayerSkinsManager>(game);
        Shared.Add<InventoryModule.InventoryRequirementUtils>(game);
        MarketModule.MarketModuleController.InitModule(game);
        WebViewModule.WebViewModuleController.InitModule(game);
    }

    private void HandleLoaded()
    {
        if (IsLoaded)
        {
            return;
        }
        IsLoaded = true;
        Log.Info("Game loaded");
        Loaded.SafeInvoke();
        // The connection to the game server; once its sync has filled the SyncModels, the location. Over
        // HTTP where the settings ask for it, unless the developer flag keeps the socket.
        http_ = OnlineModule.OnlineContentMap.OnlineModule.http && !DeveloperSettings.useTcpIp;
        Shared.Get<Online.OnlineConnection>().Connect(http_ ? Online.ConnectionType.Http : Online.ConnectionType.TcpIp, EnterLocation);
    }

    /// <summary>
    /// The location the sync names: the services and static registrations of the location layer, then
    /// the location and online contexts.
    /// </summary>
    private void EnterLocation()
    {
        var location = (int) GameContext.Location;
        Shared.Add<UnityEvent>(location);
        Shared.Add<NguiTools.PrefabsManagerNGUI>(location);
        Shared.Add<PlayerModule.PlayerModelsHolder>(location);
        Shared.AddAlias<PrimePlayers.NetworkPlayersManager, PrimePlayers.IPlayersOnline>((int) GameContext.Online);
        AddSocialOnline();
        AddMobs(location);
        AddLoot(location);
        AddMap(location);
        ChatModule.ChatModuleController.InitModule(location);
        AddCombatCurrent(location, http_);
        AddWorldMap(location);
        AddShapes(location);
        Shared.Add<RequirementsModule.RequirementController>(location);
        StatsModule.StatsModuleController.InitModule(location, http_);
        AddObjectsFinder(location);
        system_.InitContexts(location, (int) GameContext.Hud, (int) GameContext.Online);
        // My player walks in the location with its body, turned by the player's camera.
        movement_ = new MyPlayerInput.FirstPersonInputController(Shared.Get<PlayerModule.MyPlayer.MyPlayerModel>().model.visual.Transform,
            Shared.Get<PlayerCameraModule.PlayerCameraManager>().Transform);
        AddCombatHud();
        AddMatch();
        // In the location the game asks for the play HUD (state 1 of the shipped HUD state matrix).
        Shared.Get<GameModel>().CurrentGameHudState = 1;
    }

    /// <summary>
    /// On a PvP map, its match: the game mode its mode setting names (with the maps of that mode),
    /// the ratings with the pushes that feed them, the stage clock, what the match progress widgets
    /// reach (their prefabs, experience, the ready button, the way out and the
    /// appointment it sets), then the match context.
    /// </summary>
    private void AddMatch()
    {
        MapsModule.MapsEntries map;
        MapsModule.ModeSettingsEntries settings;
        if (!MapsModule.MapsModuleContentMap.Maps.TryGetValue(Shared.Get<LocationModel>().MapId, out map)
            || !MapsModule.MapsModuleContentMap.ModeSettings.TryGetValue(map.ModeSettingId, out settings))
        {
            return;
        }
        var match = (int) GameContext.Match;
        var mode = new PrimeModule.GameModeModel { Id = settings.ModeId };
        foreach (var other in MapsModule.MapsModuleContentMap.Maps.Values)
        {
            if (MapsModule.MapsModuleContentMap.ModeSettings.TryGetValue(other.ModeSettingId, out settings) && settings.ModeId == mode.Id)
            {
                mode.maps.Add(other.id);
            }
        }
        Shared.Get<PrimeModule.PrimeModel>(SharedType.PerServer).SetGameMode(mode);
        Shared.Add<PlayersRatingsModule.PlayersRatingsModel>(match);
        Shared.Add<PrimeModule.PrimeStageController>(match);
        Shared.Add<PlayersRatingsOnlineModule.PlayersRatingsOnline>(match);
        Shared.Add<NguiTools.PrefabsManagerNGUI>(match);
        Shared.Add<ReadyButtonModule.ReadyButtonController>(match);
        Shared.Add<PvpMapSelectionModule.PvpMapSelectionController>(match);
        Shared.Add<PlayerModule.MyPlayer.MyPlayerAppointmentModel>(match);
        Shared.Add<PrimeModule.PrimeGameExitController>(match);
        system_.InitContexts(match);
    }

    /// <summary>
    /// In the location: the relocation's services there (the spawn point models with their unlock at
    /// approach, the switch to the relocation state, the move commands, the arrival sound) and the
    /// respawn at the nearest opened spawn point.
    /// </summary>
    private static void AddWorldMap(int location)
    {
        RelocationModule.RelocationModuleController.InitCurrentModule(location);
        Shared.Add<WorldMapModule.SpawnPointDeathBroadcaster>(location);
    }

    /// <summary>
    /// The trips between maps: the relocation's permanent services, and the world map's context, which
    /// outlives the location (the prefabs and frame events its views take from it; its module
    /// controller adds the rest there and the HUD button in the HUD context). When a trip starts the
    /// location is left for the relocation state; when it ends the sync names the new location, which
    /// is entered.
    /// </summary>
    private void AddRelocation()
    {
        RelocationModule.RelocationModuleController.InitModule((int) GameContext.Game);
        Shared.Add<NguiTools.PrefabsManagerNGUI>(Contexts.WorldMap);
        Shared.Add<UnityEvent>(Contexts.WorldMap);
        Shared.Get<GameModel>().relocation.Changed += relocation => UnityEvent.OnNextUpdate(() => SwitchLocation(relocation));
    }

    /// <summary>
    /// Leaves the location (or the relocation state): for a trip, the relocation state's services; at
    /// its end, a sync, whose reply enters the location it names. Nothing once this game is gone.
    /// </summary>
    private void SwitchLocation(bool relocation)
    {
        if (Shared.Controller != system_)
        {
            return;
        }
        var location = (int) GameContext.Location;
        movement_ = null;
        system_.DisposeCurrent();
        Shared.Get<GameModel>().stateCompleted.Value = false;
        if (relocation)
        {
            RelocationModule.RelocationModuleController.InitRelocationStateModule(location);
            system_.InitContexts(location);
            return;
        }
        Shared.Get<Online.ISyncOnlineController>().SyncPlayerResponseRecieved += HandleRelocationSynced;
        RelocationModule.RelocationModuleController.Sync();
    }

    /// <summary>
    /// Enters the location the sync names; a sync that still names the trip (map 0: the server's clock
    /// has not reached its end) goes back to the relocation state.
    /// </summary>
    private void HandleRelocationSynced(AmfArgs args)
    {
        Shared.Get<Online.ISyncOnlineController>().SyncPlayerResponseRecieved -= HandleRelocationSynced;
        RelocationModule.RelocationSyncModel sync;
        SyncModelsManager.Get(out sync);
        if (sync.Location != null && sync.Location.mapId == 0)
        {
            Shared.Get<GameModel>().relocation.Value = true;
            return;
        }
        EnterLocation();
    }

    /// <summary>
    /// The location's shapes (the map objects with their hints, doors, holograms and casts), the
    /// holograms they show, and the windows their hints open.
    /// </summary>
    private static void AddShapes(int location)
    {
        Shared.Add<HoloFxModule.HologramManager>(location);
        Shared.Add<WindowsModule.DialogWindowManager>(location);
        Shared.Add<GenericWindowsModule.GenericWindowsManager>(location);
        Shared.Add<ShapesModule.ShapeManager>(location);
    }

    /// <summary>
    /// Analytics, sign-in and the social services in the game context: the statistics events, who
    /// the game plays as, the Facebook friends and gifts with the SDK bridge, the account links, and
    /// the analytics forwarders at this layer.
    /// </summary>
    private static void AddSocial()
    {
        var game = (int) GameContext.Game;
        Shared.Add<StatisticsModule.StatisticsController>(game);
        Shared.Add<LoginModel>(game);
        Shared.Add<FacebookFriendsModule.FacebookFriendsModel>(game);
        Shared.Add<FacebookFriendsModule.FacebookController>(game);
        Shared.Add<FacebookFriendsModule.FacebookServiceBridge>(game);
        Shared.Add<FacebookFriendsModule.FacebookFriendsOnline>(game);
        Shared.Add<AccountLinkModule.AccountLinksModel>(game);
        Shared.Add<AccountLinkModule.AccountLinkController>(game);
        FlurryAnalyticsModule.FlurryAnalyticsModuleController.InitModule(game);
        AppsFlyerModule.AppsFlyerController.InitModule(game);
    }

    /// <summary>
    /// The social services' part of each online context: the player_data push, and what hands the
    /// Facebook and account link answers of the server on.
    /// </summary>
    private static void AddSocialOnline()
    {
        var online = (int) GameContext.Online;
        Shared.Add<StatsModule.PlayerDataOnline>(online);
        Shared.Add<FacebookFriendsModule.FacebookFriendsNetworkController>(online);
        Shared.Add<AccountLinkModule.AccountLinkNetworkController>(online);
    }

    /// <summary>
    /// The objects finder, after every location service its providers fetch: the active quests, the
    /// mobs found dead, the dialogues with the quests' side of them, the voxel clusters, the hints on
    /// UI elements and the walk over the voxel ground, then the finder's own module.
    /// </summary>
    private static void AddObjectsFinder(int location)
    {
        Shared.Add<QuestsModule.QuestsManager>(location);
        Shared.Add<MobsModule.MobsDeadManager>(location);
        Shared.Add<DialogueModule.DialoguesManager>(location);
        Shared.AddAlias<DialogueModule.DialoguesQuestsBridge, DialogueModule.IDialoguesQuestsBridge>(location);
        Shared.Add<VoxelClusters.VoxelClustersManager>(location);
        Shared.Add<InteractiveUIModule.InteractiveUIController>(location);
        Shared.AddAlias<Pathfinding.Voxels.VoxelNodesCustomChecker, Pathfinding.Voxels.IVoxelNodesCustomChecker>(location);
        ObjectsFinderModule.ObjectsFinderModuleController.InitModule(location);
    }
}
