using System;
using System.IO;
using CraftyVoxelEngine;
using UnityEngine;
using Xunit;

/// <summary>
/// Test classes whose jobs need the game server stand-in: for each test it runs on free ports with its
/// log kept in serverLog_, and BootOnServer starts the game pointed at it. Dispose stops it and clears
/// the ports the start was given.
/// </summary>
public abstract class ServerTests : IDisposable
{
    protected readonly GameServer.Server server_ = new GameServer.Server(0, 0);
    protected readonly StringWriter serverLog_ = new StringWriter();

    protected ServerTests()
    {
        server_.Log = TextWriter.Synchronized(serverLog_);
        server_.Start();
    }

    public virtual void Dispose()
    {
        server_.Dispose();
        Environment.SetEnvironmentVariable("GAME_SERVER_PORT", null);
        Environment.SetEnvironmentVariable("GAME_SERVER_HTTP_PORT", null);
        Environment.SetEnvironmentVariable("GAME_SERVER_TRANSPORT", null);
    }

    protected Boot BootOnServer(bool editor = false)
    {
        return new Boot(() =>
        {
            Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server_.TcpPort.ToString());
            Environment.SetEnvironmentVariable("GAME_SERVER_HTTP_PORT", server_.HttpPort.ToString());
        }, editor);
    }

    /// <summary>
    /// Starts the game on the server and runs frames until the shared part T, which the sync brings, is there.
    /// </summary>
    protected Boot BootSynced<T>() where T : ISharedObject
    {
        var boot = BootOnServer();
        Assert.True(boot.FramesUntil(() => Shared.TryGet(out T part)), boot.Output);
        return boot;
    }

    /// <summary>
    /// Starts the game on the server's ports and runs frames until the location's map has loaded.
    /// </summary>
    protected Boot BootAtLocation(bool editor = false)
    {
        var boot = BootOnServer(editor);
        Assert.True(boot.FramesUntil(() => Shared.Get<GameModel>().levelLoaded), boot.Output);
        boot.Frames(2);
        return boot;
    }

    protected static ushort VoxelAt(int x, int y, int z)
    {
        Voxel voxel;
        Assert.True(Shared.Get<VoxelEngine>().core.GetVoxel(new VoxelKey(x, y, z), out voxel));
        return voxel.Value;
    }

    protected static void HoldKey(Boot boot, KeyCode key, int frames)
    {
        EngineHost.SetKey(key, true);
        boot.Frames(frames);
        EngineHost.SetKey(key, false);
        boot.Frames(1);
    }
}
