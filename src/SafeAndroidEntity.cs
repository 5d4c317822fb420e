/*
 * Abstract base of the Android wrappers: it names each instance for logging, logs its creation,
 * and swaps wrapper arguments for their underlying Unity objects.
 */
using UnityEngine;
using HeapObjectProfiling;

public abstract class SafeAndroidEntity
{
    protected string entityName_;

    protected abstract object RawObject {get;}

    protected SafeAndroidEntity(string entityName)
    {
        entityName_ = entityName;

        Log("Create");
    }

    protected void Log(string action, string name = null)
    {
        Debug.LogFormat("{0} {1} {2}", entityName_, action, name);
    }

    /// <summary>
    /// Replaces matching elements in place, so the caller's array itself is changed; other values,
    /// including nulls, stay as they are.
    /// </summary>
    public static void ConvertArgs(object[] args)
    {
        if (args == null || args.Length == 0)
        {
            return;
        }

        for (int i = 0; i < args.Length; ++i)
        {
            object obj = args[i];

            SafeAndroidEntity safeEntity = obj as SafeAndroidEntity;

            if (safeEntity != null)
            {
                args[i] = safeEntity.RawObject;
            }
        }
    }
}
