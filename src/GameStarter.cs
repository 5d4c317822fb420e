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
/// modules at their layers, the loading queues) and feeds the frames to the thread pool proxy.
/// </summary>
public class GameStarter : MonoBehaviour
{
    private SharedSystemController system_;
    private BatchQueuesManager loading_;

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
        system_.InitContexts((int) GameContext.Auto, (int) GameContext.Application, (int) GameContext.Game,
            (int) GameContext.UI, (int) GameContext.Dialog, (int) GameContext.Popup);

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

    private void HandleLoaded()
    {
        if (IsLoaded)
        {
            return;
        }
        IsLoaded = true;
        Log.Info("Game loaded");
        Loaded.SafeInvoke();
    }
}
