/*
 * Wraps each unit of queued work in an AsyncRefWork. The Create overloads adapt plain delegates to
 * ref delegates, and CreateRef fills in the arguments, work, validator, callback and thread flag.
 * The AsyncWork properties then read and write the wrapped work's settings and keep none of their
 * own.
 */
using System;
using SolleTo.Utils;

/// <summary>
/// The item AsyncWorkManager queues: a front over an IAsyncWork (an AsyncRefWork for every
/// Create), whose settings it exposes under the manager's names.
/// </summary>
public class AsyncWork
{
    public AsyncWork(IAsyncWork work)
    {
        Work = work;
    }

    /// <summary>
    /// Set once by the constructor, and every property below reads and writes through it, so two
    /// fronts over the same IAsyncWork share all settings.
    /// </summary>
    public IAsyncWork Work { get; private set; }

    public int workType
    {
        get { return Work.WorkType; }
        set { Work.WorkType = value; }
    }

    public string debugName
    {
        get { return Work.DebugName; }
        set { Work.DebugName = value; }
    }

    public AverageDurationAccount account
    {
        get { return Work.Account; }
        set { Work.Account = value; }
    }

    public bool callbackInUnityThread
    {
        get { return Work.CallbackInUnityThread; }
        set { Work.CallbackInUnityThread = value; }
    }

    public void InvokeCallback()
    {
        Work.InvokeCallback();
    }

    public override string ToString()
    {
        return Work.ToString();
    }

    /// <summary>
    /// Null delegates stay unset, so a null work runs nothing and a null validator passes.
    /// </summary>
    public static AsyncWork Create<T>(T args, Action<T> work, Action<T> callBack,
        bool callbackInUnityThread, Func<T, bool> validator)
    {
        RefAction<T> refWork = null;
        if (work != null)
            refWork = (ref T a) => work(a);
        RefAction<T> refCallBack = null;
        if (callBack != null)
            refCallBack = (ref T a) => callBack(a);
        RefFunc<T> refValidator = null;
        if (validator != null)
            refValidator = (ref T a) => validator(a);
        return CreateRef(args, refWork, refCallBack, callbackInUnityThread, refValidator);
    }

    /// <summary>
    /// The parameterless form runs on an AsyncRefWork&lt;object&gt; whose arguments are null, and
    /// each adapted delegate ignores that ref argument.
    /// </summary>
    public static AsyncWork Create(Action work, Action callBack, bool callbackInUnityThread,
        Func<bool> validator)
    {
        RefAction<object> refWork = null;
        if (work != null)
            refWork = (ref object a) => work();
        RefAction<object> refCallBack = null;
        if (callBack != null)
            refCallBack = (ref object a) => callBack();
        RefFunc<object> refValidator = null;
        if (validator != null)
            refValidator = (ref object a) => validator();
        return CreateRef<object>(null, refWork, refCallBack, callbackInUnityThread, refValidator);
    }

    public static AsyncWork CreateRef<T>(T args, RefAction<T> work, RefAction<T> callBack,
        bool callbackInUnityThread, RefFunc<T> validator)
    {
        var refWork = new AsyncRefWork<T>();
        refWork.arguments = args;
        refWork.Work = work;
        refWork.Validator = validator;
        // The callback is added with += rather than assigned, and adding a null delegate adds
        // nothing, so a null callBack leaves no callback of its own.
        refWork.Callback += callBack;
        refWork.CallbackInUnityThread = callbackInUnityThread;
        return new AsyncWork(refWork);
    }
}
