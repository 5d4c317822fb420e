/*
 * Wraps an AndroidJavaObject in the same way as SafeAndroidJavaClass: calls and static reads log a
 * start and a done message, call arguments are unwrapped first, and results requested as either
 * wrapper type are fetched as the raw Unity type and rewrapped, while other types pass straight
 * through. The instance Call<T> logs its start as "Start Call" rather than "Call".
 */
using System;
using UnityEngine;


public class SafeAndroidJavaObject : SafeAndroidEntity, IDisposable
{
    private AndroidJavaObject object_;

    /// <summary>
    /// Keeps the caller's object rather than a copy, so Dispose here also disposes it; a null
    /// object falls back to the type name for logging.
    /// </summary>
    public SafeAndroidJavaObject(AndroidJavaObject obj) : base((obj != null) ? obj.ToString() : "AndroidJavaObject")
    {
        object_ = obj;
    }

    /// <summary>
    /// Arguments are unwrapped before construction, so wrappers can be passed as constructor
    /// arguments; the class name doubles as the log name.
    /// </summary>
    public SafeAndroidJavaObject(string name, params object[] args) : base(name)
    {
        ConvertArgs(args);
        object_ = new AndroidJavaObject(name, args);
    }

    protected override object RawObject => object_;

    public T Call<T>(string name, params object[] args)
    {
        Log("Start Call", name);
        ConvertArgs(args);

        if (typeof(T) == typeof(SafeAndroidJavaClass))
        {
            AndroidJavaClass javaClass = object_.Call<AndroidJavaClass>(name, args);
            Log("Done Call", name);

            return (T)(object)new SafeAndroidJavaClass(javaClass);
        }
        else if (typeof(T) == typeof(SafeAndroidJavaObject))
        {
            AndroidJavaObject javaObject = object_.Call<AndroidJavaObject>(name, args);
            Log("Done Call", name);

            // Every such call returns a new wrapper owning a new Unity object, to be disposed
            // separately.
            return (T)(object)new SafeAndroidJavaObject(javaObject);
        }
        else
        {
            Log("Done Call", name);

            // The done message precedes the forwarded call here, so it is logged even when that
            // call throws.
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

        // As in Call<T>, the branch is chosen from typeof(T) and the result is cast through object
        // to reach T.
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
