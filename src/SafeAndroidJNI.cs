/*
 * Logging guards over Unity's JNI calls. GetMethodID, CallObjectMethod and the two static-field
 * methods compare each pointer they need with zero; on a zero they log an error and return zero or
 * skip the call instead of reaching JNI, and otherwise they log the call name and forward the
 * arguments unchanged. FindClass and CreateJNIArgArray forward without such checks.
 */
using System;
using UnityEngine;

public class SafeAndroidJNIHelper
{
    public static IntPtr GetMethodID(IntPtr javaClass, string methodName, string sig)
    {
        if (javaClass == default(IntPtr))
        {
            // Object doesn't exist
            Debug.LogError("Attmpt to get static method on null pointer");
            return default(IntPtr);
        }
        else
        {
            Debug.Log("AndroidJNIHelper.GetMethodID");
            return AndroidJNIHelper.GetMethodID(javaClass, methodName, sig);
        }
    }

    public static jvalue[] CreateJNIArgArray(object[] args)
    {
        Debug.Log("AndroidJNIHelper.CreateJNIArgArray");

        // Wrappers are unwrapped first so Unity sees AndroidJavaObject or AndroidJavaClass values;
        // this rewrites the caller's array in place.
        SafeAndroidEntity.ConvertArgs(args);
        return AndroidJNIHelper.CreateJNIArgArray(args);
    }
}

public class SafeAndroidJNI
{
    public static void CallObjectMethod(IntPtr obj, IntPtr methodId, jvalue[] args)
    {
        if (obj == default(IntPtr))
        {
            // Object doesn't exist
            Debug.LogError("Attmpt to call method on null pointer");
        }
        else if (methodId == default(IntPtr))
        {
            // Method doesn't exist
            Debug.LogError("Attmpt to call null pointer method");
        }
        else
        {
            Debug.Log("AndroidJNI.CallObjectMethod");
            // The Java object returned by the call is not handed back; this method returns
            // nothing.
            AndroidJNI.CallObjectMethod(obj, methodId, args);
        }
    }

    public static IntPtr FindClass(string name)
    {
        Debug.Log("AndroidJNI.FindClass");
        return AndroidJNI.FindClass(name);
    }

    public static IntPtr GetStaticFieldID(IntPtr clazz, string name, string sig)
    {
        if (clazz == default(IntPtr))
        {
            // Class doesn't exist
            Debug.LogError("Attmpt to get static filed on null pointer");
            return default(IntPtr);
        }
        else
        {
            Debug.Log("AndroidJNI.GetStaticFieldID");
            return AndroidJNI.GetStaticFieldID(clazz, name, sig);
        }
    }

    public static int GetStaticIntField(IntPtr clazz, IntPtr fieldId)
    {
        if (clazz == default(IntPtr))
        {
            // Class doesn't exist
            Debug.LogError("Attmpt to get static filed on null pointer");
            // A zero result is ambiguous: it is returned for a missing class or field and also for
            // a field whose value really is zero.
            return 0;
        }
        else if (fieldId == default(IntPtr))
        {
            // Field doesn't exist
            Debug.LogError("Attmpt to get static filed on null pointer");
            return 0;
        }
        else
        {
            Debug.Log("AndroidJNI.GetStaticIntField");
            return AndroidJNI.GetStaticIntField(clazz, fieldId);
        }
    }
}
