/*
 * Bundles an optional validator, a work step and callbacks that all operate by reference on the
 * one arguments field, so changes Work makes are seen by the callbacks that follow. Validate
 * returns true when no validator is set, and HasCallback is true when either event kind has
 * handlers.
 */
using System;

public class AsyncRefWork<T> : IAsyncWork
{
    public RefAction<T> Work;
    public RefFunc<T> Validator;
    public bool background;

    public event RefAction<T> Callback;

    public T arguments;
    
    #region Interface implementation
    public bool CallbackInUnityThread { get; set; }
    public int WorkType { get; set; }
    public string DebugName { get; set; }
    public bool HasCallback { get { return Callback != null || (object) RawCallback != null; } }
    public bool HasWork { get { return Work != null; } }
    public bool HasValidator { get { return Validator != null; } }

    public bool Validate()
    {
        return Validator == null || Validator(ref arguments);
    }
    
    public event Action<object> RawCallback;

    public void DoWork()
    {
        if (Work != null)
        {
            Work(ref arguments);
        }
    }

    public void InvokeCallback()
    {
        // RawCallback runs first and receives arguments as object, so for a value-type T it gets a
        // boxed copy; Callback then gets the field itself by reference.
        if(RawCallback != null) {
            RawCallback(arguments);
        }		    
        if (Callback != null)
        {
            Callback(ref arguments);
        }
    }
    #endregion
    
    public SolleTo.Utils.AverageDurationAccount Account { get; set; }

    public override string ToString()
    {
        return string.Format("AsyncWork {0} ({1})", DebugName, WorkType);
    }
}
