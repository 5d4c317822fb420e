/*
 * Wraps an AndroidJavaClass so that each call, static call and static read logs a start and a done
 * message, and call arguments are unwrapped first. When the requested result type is
 * SafeAndroidJavaClass or SafeAndroidJavaObject, the raw Unity type is fetched instead and put in
 * a new wrapper, while any other type is passed through to Unity. Dispose and the raw-pointer
 * getters log and forward.
 */
using System;
using UnityEngine;
using HeapObjectProfiling;

public class SafeAndroidJavaClass : SafeAndroidEntity, IDisposable
{
    private AndroidJavaClass object_;

    /// <summary>
    /// Wraps the given object without copying it, so disposing this wrapper disposes it too; a null
    /// object is accepted and named by its type, but any later call would throw a
    /// NullReferenceException.
    /// </summary>
    public SafeAndroidJavaClass(AndroidJavaClass obj) : base((obj != null) ? obj.ToString() : "AndroidJavaClass")
    {
        object_ = obj;
    }

    public SafeAndroidJavaClass(string name) : base(name)
    {
        object_ = new AndroidJavaClass(name);
    }

    protected override object RawObject => object_;

    public T Call<T>(string name, params object[] args)
    {
        Log("Call", name);
        ConvertArgs(args);

        // The type test picks the branch at run time; the double cast through object is needed
        // because C# cannot convert a concrete class to an unconstrained T directly.
        if (typeof(T) == typeof(SafeAndroidJavaClass))
        {
            AndroidJavaClass javaClass = object_.Call<AndroidJavaClass>(name, args);
            Log("Done Call", name);

            // Each call yields a fresh wrapper around a new Unity object, which needs its own
            // Dispose.
            return (T)(object)new SafeAndroidJavaClass(javaClass);
        }
        else if (typeof(T) == typeof(SafeAndroidJavaObject))
        {
            AndroidJavaObject javaObject = object_.Call<AndroidJavaObject>(name, args);
            Log("Done Call", name);

            return (T)(object)new SafeAndroidJavaObject(javaObject);
        }
        else
        {
            // Here the done message is logged before the forwarded call runs, so it appears even
            // if that call throws.
            Log("Done Call", name);

            return object_.Call<T>(name, args);
        }
    }

    public void Call(string name, params object[] args)
    {
        Log("Call", name);
        ConvertArgs(args);

        object_.Call(name, args);

        Log("Done Call", name);
    }

    public void CallStatic(string name, params object[] args)
    {
        Log("CallStatic", name);
        ConvertArgs(args);

        object_.CallStatic(name, args);

        Log("Done CallStatic", name);
    }

    public T CallStatic<T>(string name, params object[] args)
    {
        Log("CallStatic", name);
        ConvertArgs(args);

        if (typeof(T) == typeof(SafeAndroidJavaClass))
        {
            AndroidJavaClass javaClass = object_.CallStatic<AndroidJavaClass>(name, args);
            Log("Done CallStatic", name);

            return (T)(object)new SafeAndroidJavaClass(javaClass);
        }
        else if (typeof(T) == typeof(SafeAndroidJavaObject))
        {
            AndroidJavaObject javaObject = object_.CallStatic<AndroidJavaObject>(name, args);
            Log("Done CallStatic", name);

            return (T)(object)new SafeAndroidJavaObject(javaObject);
        }
        else
        {
            Log("Done CallStatic", name);

            return object_.CallStatic<T>(name, args);
        }
    }

    public void Dispose()
    {
        Log("Dispose");
        
        object_.Dispose();
    }

    public IntPtr GetRawClass()
    {
        Log("GetRawClass");

        return object_.GetRawClass();
    }

    public IntPtr GetRawObject()
    {
        Log("GetRawObject");

        return object_.GetRawObject();
    }

    public T GetStatic<T>(string name)
    {
        Log("GetStatic", name);

        if (typeof(T) == typeof(SafeAndroidJavaClass))
        {
            AndroidJavaClass javaClass = object_.GetStatic<AndroidJavaClass>(name);
            Log("Done GetStatic", name);

            return (T)(object)new SafeAndroidJavaClass(javaClass);
        }
        else if (typeof(T) == typeof(SafeAndroidJavaObject))
        {
            AndroidJavaObject javaObject = object_.GetStatic<AndroidJavaObject>(name);
            Log("Done GetStatic", name);

            return (T)(object)new SafeAndroidJavaObject(javaObject);
        }
        else
        {
            Log("Done GetStatic", name);

            return object_.GetStatic<T>(name);
        }
    }
}
