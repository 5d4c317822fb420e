/*
 * Routes queued jobs to one worker controller per work-type number and hands their callbacks back
 * either directly or through a queue that is drained on the main loop. Every AddWork,
 * AddHeavyWork, Ref and ProcessInUnityThread overload builds an AsyncWork, sets its debug name and
 * optionally the heavy type, and funnels into AddWork(AsyncWork). That method creates the single
 * static instance on demand and enqueues the job with the controller for its type. Finished jobs
 * return through HandleWorkCompleted, and those flagged for the Unity thread wait in
 * callbackQueue_ until Update runs on FixedUpdate. RequestPause, Update and InvokePauseAchieved
 * keep every controller paused until none reports working, then run the caller's handler.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolleTo.Infrastructure;
using SolleTo.Concurrent;
using SolleTo.Utils;

public class AsyncWorkManager : SharedObject
{
    public static void AddHeavyWork<T>(string debugName, T args, Action<T> work, Action<T> callBack = null,
        bool callbackInUnityThread = false, Func<T, bool> validator = null)
    {
        AsyncWork wl = AsyncWork.Create(args, work, callBack, callbackInUnityThread, validator);
        wl.workType = WorkType.HEAVY;
        wl.debugName = debugName;
        AddWork(wl);
    }

    /// <summary>
    /// With workInUnityThread set, the action goes in the second argument slot with the
    /// unity-thread flag, the same shape ProcessInUnityThread uses with null work; otherwise it is
    /// the first argument and there is no callback.
    /// </summary>
    public static void AddHeavyWork(string debugName, Action work, bool workInUnityThread = false,
        Func<bool> validator = null)
    {
        var wl = workInUnityThread
            ? AsyncWork.Create(null, work, true, validator)
            : AsyncWork.Create(work, null, false, validator);
        wl.debugName = debugName;
        wl.workType = WorkType.HEAVY;
        AddWork(wl);
    }

    public static void AddHeavyWorkRef<T>(string debugName, T args, RefAction<T> work, RefAction<T> callBack = null,
        bool callbackInUnityThread = false, RefFunc<T> validator = null)
    {
        AsyncWork wl = AsyncWork.CreateRef(args, work, callBack, callbackInUnityThread, validator);
        wl.workType = WorkType.HEAVY;
        wl.debugName = debugName;
        AddWork(wl);
    }

    public static void AddWork(string debugName, Action work, bool workInUnityThread = false,
        Func<bool> validator = null)
    {
        var wl = workInUnityThread
            ? AsyncWork.Create(null, work, true, validator)
            : AsyncWork.Create(work, null, false, validator);
        wl.debugName = debugName;
        AddWork(wl);
    }

    public static void AddWork<T>(string debugName, T args, Action<T> work, Action<T> callBack = null,
        bool callbackInUnityThread = false, Func<T, bool> validator = null)
    {
        AsyncWork wl = AsyncWork.Create(args, work, callBack, callbackInUnityThread, validator);
        wl.debugName = debugName;
        AddWork(wl);
    }

    public static void AddWork(string debugName, AsyncWork work)
    {
        work.debugName = debugName;
        AddWork(work);
    }

    public static void AddWork(string debugName, IAsyncWork work) => AddWork(debugName, new AsyncWork(work));

    public static void AddWork(AsyncWork work)
    {
        // The warning can only fire for an instance that was created while playing; one created in
        // edit mode never warns here.
        if (createdDuringPlay_ && !UnityEvent.IsPlaying)
            UnityEngine.Debug.LogWarningFormat("Adding work while game is Paused! {0}", work);

        if (instance_ == null)
            instance_ = new AsyncWorkManager();
        // Accounts are keyed by debug name, so all jobs that share a name feed one
        // average-duration record.
        if (DeveloperSettings.profileAsyncWork)
            work.account = GetAccount(work);
        // The work type number picks the controller, and after the constructor's remapping several
        // types may share controller 0.
        GetController(work.workType).TryEnqueue(work);
    }

    public static void AddWorkRef<T>(string debugName, T args, RefAction<T> work, RefAction<T> callBack = null,
        bool callbackInUnityThread = false, RefFunc<T> validator = null)
    {
        AsyncWork wl = AsyncWork.CreateRef(args, work, callBack, callbackInUnityThread, validator);
        wl.debugName = debugName;
        AddWork(wl);
    }

    public static void ProcessInUnityThread<T>(string debugName, T args, RefAction<T> callBack = null)
    {
        AsyncWork aw = AsyncWork.CreateRef(args, null, callBack, true, null);
        aw.debugName = debugName;
        AddWork(aw);
    }

    /// <summary>
    /// With no instance or controllers there is nothing to wait for, so the handler runs at once.
    /// Otherwise a second call made before the pause completes replaces the stored handler.
    /// </summary>
    public static void RequestPause(Action action)
    {
        if (instance_ == null || instance_.controllers_ == null)
        {
            action.SafeInvoke();
            return;
        }
        pauseHandler_ = action;
        pausePending_ = true;
        Log.ChronologyStart("AsyncWorkManager pause");
        foreach (var c in instance_.controllers_.Values)
            c.pause = true;
    }

    /// <summary>
    /// Clears instance_ only when it still points at this object, so disposing a replaced manager
    /// leaves the newer one in place. Because the dictionary is emptied, the next AddWork builds
    /// fresh controllers.
    /// </summary>
    public override void Dispose()
    {
        if (instance_ == this)
            instance_ = null;
        if (unityEvent_ != null)
            unityEvent_.Unsubscribe(UnityEventType.FixedUpdate, Update);

        if (controllers_ != null)
        {
            foreach (var controller in controllers_.Values)
                controller.Dispose();
            controllers_.Clear();
        }
        if (callbackQueue_ != null)
        {
            callbackQueue_.Clear();
            callbackQueue_ = null;
        }
    }

    /// <summary>
    /// Only the AUTO shared-object context is supported. createdDuringPlay_ is recorded here so
    /// that AddWork can warn when jobs arrive while the game is paused.
    /// </summary>
    public override void Init()
    {
        inited_ = true;
        if (Context != SharedObjectContext.AUTO)
            throw new NotImplementedException();
        GetSharedObject(out unityEvent_);
        createdDuringPlay_ = UnityEvent.IsPlaying;
        unityEvent_.Subscribe(UnityEventType.FixedUpdate, Update, null);
    }

    public AsyncWorkManager()
    {
        // Work type numbers are static fields, so this remap is global. With combined threads or
        // at most four cores, MOB, NORMAL and AMF all become 0 and share one controller, while
        // HEAVY (1) and NETWORK (4) stay separate.
        if (DeveloperSettings.combineThreads || UnityEngine.SystemInfo.processorCount <= 4)
        {
            WorkType.MOB = WorkType.NORMAL = WorkType.AMF = 0;
        }

        // Unless network logging is on, LOG jobs go to the NORMAL controller, which is key 0
        // either way.
        if (!DeveloperSettings.logNetwork)
            WorkType.LOG = WorkType.NORMAL;

        // An existing instance that never ran Init hands its controllers, accounts and queue to
        // this one, and the new collections below are skipped. An initialised instance is disposed
        // and replaced with fresh collections.
        if (instance_ != null)
        {
            if (!instance_.inited_)
            {
                Transfer(instance_);
                instance_ = this;
                return;
            }
            instance_.Dispose();
        }
        instance_ = this;

        controllers_ = new Dictionary<int, AsyncWorkController>();
        accounts_ = new Dictionary<string, AverageDurationAccount>();
        callbackQueue_ = new ConcurrentQueue<AsyncWork>("AsyncWorkManagerCallback",
            ConcurrentQueueMode.Locked);
    }

    ~AsyncWorkManager()
    {
        Dispose();
    }

    private static AverageDurationAccount GetAccount(AsyncWork work)
    {
        AverageDurationAccount account;
        if (instance_.accounts_.TryGetValue(work.debugName, out account))
            return account;

        account = new AverageDurationAccount();
        account.name = work.debugName;
        instance_.accounts_[work.debugName] = account;
        return account;
    }

    /// <summary>
    /// A controller that is no longer alive is disposed and replaced under the same key. Heavy jobs
    /// get a desired execution time of 30, every other type gets 10, and each new controller
    /// reports completions to the current instance.
    /// </summary>
    private static AsyncWorkController GetController(int type)
    {
        AsyncWorkController controller;
        if (instance_.controllers_.TryGetValue(type, out controller))
        {
            if (controller.IsAlive)
                return controller;
            else
                controller.Dispose();
        }
        float desiredExecutionTime = type == WorkType.HEAVY ? 30 : 10;
        controller = new AsyncWorkController("AsyncWorkController" + type, desiredExecutionTime);
        controller.WorkCompleted += instance_.HandleWorkCompleted;
        instance_.controllers_[type] = controller;
        return controller;
    }

    /// <summary>
    /// Used only for queued Unity-thread callbacks: an exception is reported and swallowed, so the
    /// rest of the queue still drains.
    /// </summary>
    private static void TryInvokeCallback(AsyncWork work)
    {
        try
        {
            work.InvokeCallback();
        }
        catch (Exception ex)
        {
            Exc.Report(3001, "Exception in callback", null, null, ex);
        }
    }

    /// <summary>
    /// Callbacks not flagged for the Unity thread run right here, on whatever thread the controller
    /// raises WorkCompleted from, and without the exception guard that TryInvokeCallback adds.
    /// </summary>
    private void HandleWorkCompleted(AsyncWork work)
    {
        if (work.callbackInUnityThread)
            callbackQueue_.TryEnqueue(work);
        else
            work.InvokeCallback();
    }

    /// <summary>
    /// Stops the pause timing started in RequestPause, runs the handler and then forgets it, and
    /// finally lets every controller resume.
    /// </summary>
    private void InvokePauseAchieved()
    {
        Log.ChronologyStop("AsyncWorkManager pause");
        pausePending_ = false;
        pauseHandler_.SafeInvoke();
        pauseHandler_ = null;

        if (instance_.controllers_ != null)
        {
            foreach (var c in instance_.controllers_.Values)
                c.pause = false;
        }
    }

    private void Transfer(AsyncWorkManager from)
    {
        callbackQueue_ = from.callbackQueue_;
        controllers_ = from.controllers_;
        accounts_ = from.accounts_;
    }

    /// <summary>
    /// Runs on each FixedUpdate. working ends true if any controller is busy. The callback queue is
    /// drained before the pause check, so callbacks from the last finished jobs run before the
    /// pause handler does.
    /// </summary>
    private void Update()
    {
        bool working = false;
        if (pausePending_ && controllers_ != null)
        {
            foreach (var controller in controllers_.Values)
            {
                working = controller.working;
                if (working)
                    break;
            }
        }

        callbackQueue_.DequeueAll((a) => TryInvokeCallback(a));
        if (pausePending_ && !working)
            InvokePauseAchieved();
    }

    private bool inited_ = false;
    private UnityEvent unityEvent_;
    private Dictionary<int, AsyncWorkController> controllers_;
    private ConcurrentQueue<AsyncWork> callbackQueue_;
    private Dictionary<string, AverageDurationAccount> accounts_;
    private static AsyncWorkManager instance_;
    private static bool createdDuringPlay_ = false;
    private static bool pausePending_ = false;
    private static Action pauseHandler_ = null;
}

/// <summary>
/// Mutable numbers used as controller keys; the AsyncWorkManager constructor may overwrite some of
/// them.
/// </summary>
public class WorkType
{
    public static int NORMAL = 0;
    public static int HEAVY = 1;
    public static int AMF = 2;
    public static int MOB = 3;
    public static int NETWORK = 4;
    public static int LOG = 5;
}
