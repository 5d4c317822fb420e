/*
 * Checks the start itself with a plain Boot and no server: the sorted module list and loaded
 * contexts in the output, second ticks and timers, localisation lookups, developer flags read from
 * PlayerPrefs, exception handlers, the async worker, and the start's batch queues. Each test reads
 * the boot's captured output or the services registered in Shared; disposing the boot tears Shared
 * down again.
 */
using System.Linq;
using System.Threading;
using ExceptionsModule;
using SolleTo.Infrastructure;
using SolleTo.Utils;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartListsModulesInitialisesContextsAndRunsTimers()
    {
        using (var boot = new Boot())
        {
            // Takes the lines after the "Sorted modules:" header for as long as they contain ": ",
            // so the first line without it ends the list.
            var modules = boot.Output.Split('\n').SkipWhile(line => !line.StartsWith("Sorted modules:")).Skip(1)
                .TakeWhile(line => line.Contains(": ")).ToList();
            Assert.NotEmpty(modules);
            Assert.EndsWith("SlowpokeModuleController", modules.Last().Trim());
            foreach (var context in new[] { 0, 1, 2, 11, 12, 13 })
            {
                Assert.Contains("Context " + context + " loaded", boot.Output);
            }

            var ticks = 0;
            Shared.Get<TimeManager>().EachSecondTick += () => ticks++;
            var fired = false;
            // The timer comes from the Game context's manager.
            Shared.Get<UnityTimerManager>((int) GameContext.Game).SetTimer(0.5f).Completed += () => fired = true;
            // The 65 frames are expected to fire the half-second timer and give exactly two second
            // ticks.
            boot.Frames(65);
            Assert.True(fired);
            Assert.Equal(2, ticks);
        }
        // Disposing the boot leaves Shared uninitialised for the next test.
        Assert.False(Shared.Inited);
    }

    [Fact]
    public void LocalisationGivesTheEmbeddedTextOrTheKey()
    {
        using (new Boot())
        {
            Assert.Equal("You died", Localisations.Get("UI_YouDied"));
            // With true as the second argument, a missing key returns the key itself.
            Assert.Equal("UI_NoSuchKey", Localisations.Get("UI_NoSuchKey", true));
        }
    }

    [Fact]
    public void DeveloperSettingsTurnOnOnlyTheFlagsTheirSourceNames()
    {
        // The setup action runs before the start reads the settings, so only logQueue, the flag
        // whose key is set, turns on; the prefs are cleared afterwards for other tests.
        using (new Boot(() => PlayerPrefs.SetInt(DeveloperSettingsAssign.KEY + "logQueue", 1)))
        {
            Assert.True(DeveloperSettings.logQueue);
            Assert.False(DeveloperSettings.logNetwork);
            Assert.False(DeveloperSettings.drawVoxelsInEditorWndow);
        }
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void ReportsReachTheirHandlerOrTheLog()
    {
        using (var boot = new Boot())
        {
            ExceptionArgs handled = null;
            // The handler stores the args and returns true, and it is registered only for
            // ERR_LOCK.
            Shared.Get<ExceptionsManager>().AddHandler(args => (handled = args) != null, ExcMap.ERR_LOCK);
            Exc.Report(ExcMap.ERR_LOCK, "locked", data: "door");
            Assert.Equal("door", handled.data);

            // A code with no handler is written to the output as unhandled.
            Exc.Report(ExcMap.ERR_SHM, "unhandled");
            Assert.Contains("Unhandled exception " + ExcMap.ERR_SHM + " unhandled", boot.Output);
        }
    }

    [Fact]
    public void AsyncWorkRunsOnAWorkerAndCallsBackOnTheMainThreadLater()
    {
        using (var boot = new Boot())
        {
            var mainThread = Thread.CurrentThread.ManagedThreadId;
            int workThread = 0, callbackThread = 0, callbackFrame = 0;
            // The work receives 21 and runs on a worker thread. With callbackInUnityThread set,
            // the callback runs on the test's thread in a later frame than the one the work was
            // added in.
            AsyncWorkManager.AddWork("test", 21, value => workThread = Thread.CurrentThread.ManagedThreadId,
                value =>
                {
                    callbackThread = Thread.CurrentThread.ManagedThreadId;
                    callbackFrame = Time.frameCount;
                }, callbackInUnityThread: true);
            var addedFrame = Time.frameCount;
            Assert.True(boot.FramesUntil(() => callbackThread != 0));
            Assert.NotEqual(mainThread, workThread);
            Assert.Equal(mainThread, callbackThread);
            Assert.True(callbackFrame > addedFrame);
        }
    }

    [Fact]
    public void TheStartsLoadingQueuesRunOnceBuiltBeforeTheGameIsLoaded()
    {
        using (var boot = new Boot())
        {
            var lines = boot.Output.Split('\n').Where(line => line.StartsWith("BatchQueuesManager: ")).Select(line => line.Trim());
            // All three queues start together once the queue is built and complete in this order,
            // all of them before "Game loaded".
            Assert.Equal(new[]
            {
                "BatchQueuesManager: Start loadUiContent, loadVoxelContent, loadMobsGrid",
                "BatchQueuesManager: Milestone BatchQueueBuilt achieved.",
                "BatchQueuesManager: Queue loadUiContent Completed",
                "BatchQueuesManager: Queue loadVoxelContent Completed",
                "BatchQueuesManager: Queue loadMobsGrid Completed",
            }, lines);
            Assert.True(boot.Output.IndexOf("Queue loadMobsGrid Completed") < boot.Output.IndexOf("Game loaded"));
            Assert.All(Shared.Get<BatchQueuesModel>().queues, queue => Assert.True(queue.completed));
            // The grid that loadMobsGrid built for map 1 holds three mobs in all.
            Assert.Equal(3, Shared.Get<MobsGridModule.MobsGridManager>().GetGridForMap(1).cells.Sum(cell => cell.mobsCount));
        }
    }
}
