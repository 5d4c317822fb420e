using System;
using System.IO;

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

    protected Boot BootOnServer()
    {
        return new Boot(() => Environment.SetEnvironmentVariable("GAME_SERVER_PORT", server_.TcpPort.ToString()));
    }
}
