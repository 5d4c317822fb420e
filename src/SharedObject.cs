using System.Collections.Generic;

/// <summary>
/// Base of every service kept in a context: Init, then OnDataLoaded, in the order the context holds
/// them; OnReset when the context is reset; Dispose when it is cleared. Lookups start in the
/// object's own context and fall back to every context.
/// </summary>
public abstract class SharedObject : ISharedObject
{
    public int Context { get; set; }

    public virtual bool InterContext
    {
        get { return false; }
    }

    public virtual void Init()
    {
    }

    public virtual void OnDataLoaded()
    {
    }

    public virtual void OnReset()
    {
    }

    public virtual void Dispose()
    {
    }

    public T GetSharedObject<T>() where T : ISharedObject
    {
        T value;
        if (Shared.TryGet(out value, Context))
        {
            return value;
        }
        return Shared.Get<T>();
    }

    public void GetSharedObject<T>(out T sharedObject) where T : ISharedObject
    {
        sharedObject = GetSharedObject<T>();
    }

    public bool TryGetSharedObject<T>(out T sharedObject) where T : ISharedObject
    {
        return Shared.TryGet(out sharedObject, Context) || Shared.TryGet(out sharedObject);
    }

    public bool TrtGetSharedObject<T>(out T sharedObject) where T : ISharedObject
    {
        return TryGetSharedObject(out sharedObject);
    }

    protected static void Destroy(UnityEngine.Object obj)
    {
        UnityEngine.Object.Destroy(obj);
    }

    protected static void DontDestroyOnLoad(UnityEngine.Object obj)
    {
        UnityEngine.Object.DontDestroyOnLoad(obj);
    }

    protected static T[] FindObjectsOfType<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectsOfType<T>();
    }
}
