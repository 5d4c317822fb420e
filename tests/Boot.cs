using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Boots the game as the host does: a GameObject with the start component, then frames until the
/// start reports it has loaded. Everything it printed is kept in Output. Dispose quits the engine.
/// </summary>
public sealed class Boot : IDisposable
{
    private readonly StringWriter output_ = new StringWriter();
    private readonly TextWriter console_ = Console.Out;

    public Boot(Action beforeStart = null, bool editor = false)
    {
        EngineHost.Reset();
        Console.SetOut(output_);
        beforeStart?.Invoke();
        Starter = new GameObject("GameStarter", typeof(GameStarter)).GetComponent<GameStarter>();
        Starter.editor = editor;
        Frames(1);
        Assert.True(Starter.IsLoaded, Output);
    }

    public GameStarter Starter { get; }

    public string Output
    {
        get { return output_.ToString(); }
    }

    /// <summary>
    /// Runs frames of the given length, 30 a second by default.
    /// </summary>
    public void Frames(int count, float seconds = 1f / 30f)
    {
        for (var i = 0; i < count; i++)
        {
            EngineHost.RunFrame(seconds);
        }
    }

    /// <summary>
    /// Runs frames until the condition holds, at most the given number.
    /// </summary>
    public bool FramesUntil(Func<bool> condition, int most = 1500)
    {
        for (var i = 0; i < most && !condition(); i++)
        {
            EngineHost.RunFrame(1f / 30f);
            System.Threading.Thread.Sleep(2);
        }
        return condition();
    }

    public void Dispose()
    {
        EngineHost.Quit();
        EngineHost.Reset();
        // Finalizers of this boot's objects (AsyncWorkManager's clears its static instance) run
        // now, not during the next boot.
        GC.Collect();
        GC.WaitForPendingFinalizers();
        Console.SetOut(console_);
    }
}
