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
        SolleTo.Content.ContentLoader.Load();
        system_.InitContexts((int) GameContext.Auto, (int) GameContext.Application, (int) GameContext.Game,
            (int) GameContext.UI, (int) GameContext.Dialog, (int) GameContext.Popup);
        closeButton_ = new WindowsModule.WindowCloseButtonController();

        loading_ = new BatchQueuesManager((int) GameContext.Game);
        loading_.Completed += HandleLoaded;
        loading_.Start();
        if (Shared.Get<BatchQueuesModel>().queues.Count == 0)
        {
            HandleLoaded();
        }
    }

    private void Update()
    {
        SolleTo.Utils.ThreadPool.Proxy.InvokeUpdate();
    }

    private void OnDestroy()
    {
        loading_?.Dispose();
        closeButton_?.Dispose();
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
        Shared.Add<DebugUtils.DebugGuiController>(game);
        Shared.Add<NguiTools.ToggleUiRectController>(game);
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
        // The connection to the game server; once its sync has filled the SyncModels, the online context.
        Shared.Get<Online.OnlineConnection>().Connect(Online.ConnectionType.TcpIp, () => system_.InitContexts((int) GameContext.Online));
    }
}
