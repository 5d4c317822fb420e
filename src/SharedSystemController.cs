/*
 * Keeps one type-keyed SharedObjects registry per numbered context, plus a list of module
 * controllers found by assembly scan and sorted by priority. Init must run first, since it builds
 * both the module list and the registries that every other member indexes into. A context is
 * brought up by letting modules register their objects and then driving the Init and DataLoaded
 * phases, each wrapped by StateStarted and StateCompleted events. Lookups either target one
 * context or search all contexts in index order, and the strict getters report a missing object
 * before throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using SolleTo.Infrastructure.SharedObjectsModule;
using SolleTo.Utils;
using UnityEngine;

public class SharedSystemController : ISharedSystemController
{
    private List<ModuleController> modules_;
    private SharedObjects[] sharedMap_;


    public event Action<SharedContextState, int> StateCompleted;
    public event Action<SharedContextState, int> StateStarted;

    public void Init(int contextsAmount)
    {
        modules_ = AssemblyScanner.CreateInstances<ModuleController>();
        // The sort is deterministic: ascending Priority, with ties broken by ordinal comparison of
        // the type name.
        modules_.Sort(SortModules);
        if (CompileConstants.EDITOR)
        {
            ReportDetectedModules();
        }

        // Context indices run from 0 to contextsAmount-1, and each registry is named after its
        // index, e.g. index 2 gives "Context_2".
        sharedMap_ = new SharedObjects[contextsAmount];
        for (int i = 0; i < sharedMap_.Length; ++i)
        {
            sharedMap_[i] = new SharedObjects(i, "Context_" + i);
        }
    }

    public ISharedObject Add(Type type, ISharedObject sharedObject, int context)
    {
        var objects = sharedMap_[context];
        return objects.Add(type, sharedObject);
    }
    
    /// <summary>
    /// Any exception from constructing or registering T is reported and default(T) is returned
    /// instead of propagating.
    /// </summary>
    public T Add<T>(int context) where T : ISharedObject, new()
    {
        try
        {
            var work = new T();
            return (T) Add(typeof(T), work, context);
        }
        catch (Exception e)
        {
            Exc.Report(AnalyticEvents.Error_Shared, "Unable to add shared object", null, "Unable to add shared object " + typeof(T), e);
            return default(T);
        }        
    }

    public T Add<T>(T sharedObject, int context) where T : ISharedObject
    {
        return (T) Add(typeof(T), sharedObject, context);
    }

    /// <summary>
    /// An existing TName in the context is returned as is; otherwise one new instance is registered
    /// under both the TName and TAlias keys, so a lookup by either type finds it.
    /// </summary>
    public TName AddAlias<TName, TAlias>(int context) where TName : TAlias, new() where TAlias : ISharedObject
    {
        TName value;
        if (TryGet(out value, context))
        {
            return value;
        }
        value = new TName();
        Add(value, context);
        Add((TAlias) value, context);
        return value;
    }

    public void ClearContext(int context)
    {
        sharedMap_[context].Clear();
    }

    public void ClearEvents()
    {
        StateCompleted = null;
        StateStarted = null;
    }

    public bool Contains<T>() where T : ISharedObject
    {
        var type = typeof(T);
        for (var i = 0; i < sharedMap_.Length; i++)
        {
            if (sharedMap_[i].ContainsKey(type))
                return true;
        }
        return false;
    }

    public bool Contains<T>(int context) where T : ISharedObject
    {
        var type = typeof(T);
        return sharedMap_[context].ContainsKey(type);
    }

    /// <summary>
    /// After the contexts are cleared the array is dropped, so Init must run again before any
    /// member that indexes sharedMap_.
    /// </summary>
    public void Dispose()
    {
        if (sharedMap_ != null)
            for (int i = 0; i < sharedMap_.Length; i++)
            {
                ClearContext(i);
            }

        sharedMap_ = null;
    }

    public void DisposeCurrent()
    {
        // Clears the contexts from GameContext.Location up to, but not including, GameContext.UI;
        // Dialog and Popup then receive the Reset phase, and unused Unity assets are unloaded
        // last.
        for (int i = (int)GameContext.Location; i < (int)GameContext.UI; i++)
        {
            ClearContext(i);
        }
        InitiateState(SharedContextState.Reset, (int) GameContext.Dialog);
        InitiateState(SharedContextState.Reset, (int) GameContext.Popup);

        Resources.UnloadUnusedAssets();
    }

    public void Get<T>(out T sharedObject, int context) where T : ISharedObject
    {
        sharedObject = Get<T>(context);
    }

    public void Get<T>(out T sharedObject) where T : ISharedObject
    {
        sharedObject = Get<T>();
    }

    /// <summary>
    /// Unlike TryGet, a missing type is reported and then thrown as NullReferenceException.
    /// </summary>
    public T Get<T>(int context) where T : ISharedObject
    {
        T value;
        if (TryGet(out value, context))
            return value;

        var message = string.Format("Shared object {0} is not defined in context {1}!", typeof(T), context);
        Exc.Report(AnalyticEvents.Error_Shared, "Shared object not defined", null, message, null);
        throw new NullReferenceException(message);
    }

    public T Get<T>() where T : ISharedObject
    {
        T value;           
        if (TryGet(out value))
            return value;

        var message = string.Format("Shared object {0} is not defined!", typeof(T));
        Exc.Report(AnalyticEvents.Error_Shared, "Shared object not defined", null, message, null);
        throw new NullReferenceException(message);
    }

    public SharedObjects GetObjects(int context)
    {
        return sharedMap_[context];
    }

    public void InitContext(int context, bool dataLoaded = true)
    {
        InitiateState(SharedContextState.Init, context);
        if (dataLoaded)
        {
            InitiateState(SharedContextState.DataLoaded, context);
        }
    }

    public void InitContexts(params int[] contexts)
    {
        // Each step finishes across all listed contexts before the next begins: modules register
        // objects in every context, then every context gets Init, then every context gets
        // DataLoaded.
        foreach (var context in contexts)
            InitModules(context);
        foreach (var context in contexts)
            InitiateState(SharedContextState.Init, context);
        foreach (var context in contexts)
            InitiateState(SharedContextState.DataLoaded, context);
    }

    public void InitiateState(SharedContextState phase, int context)
    {
        // Listener exceptions are reported and swallowed so the phase still runs on the context's
        // objects; exceptions from Perform are not caught here.
        try
        {
            StateStarted.SafeInvoke(phase, context);
        }
        catch (Exception e)
        {
            Exc.Report(AnalyticEvents.Error_Shared, exc: e);
        }
        SharedObjectStateController.Perform(phase, sharedMap_[context], context);

        try
        {
            StateCompleted.SafeInvoke(phase, context);
        }
        catch (Exception e)
        {
            Exc.Report(AnalyticEvents.Error_Shared, exc: e);
        }
    }

    public void InitiateState(SharedContextState phase)
    {
        for (int i = 0; i < sharedMap_.Length; ++i)
        {
            InitiateState(phase, i);
        }
    }

    public void InitModules(int context)
    {
        for (var i = 0; i < modules_.Count; ++i)
        {
            var module = modules_[i];
            module.Init(context);

        }
    }

    public bool TryGet<T>(out T sharedObject, int context) where T : ISharedObject
    {
        // A context index at or past the array length yields false rather than an index exception.
        if (context < sharedMap_.Length)
        {
            var objects = sharedMap_[context];
            if (objects != null && objects.TryGet(out sharedObject))
            {
                return true;
            }
        }

        sharedObject = default(T);
        return false;
    }

    public bool TryGet<T>(out T sharedObject) where T : ISharedObject
    {
        // The match from the lowest-numbered context holding the type wins; an InterContext object
        // found this way is logged as an error but still returned.
        for (var i = 0; i < sharedMap_.Length; i++)
        {
            var objects = sharedMap_[i];
            if (objects.TryGet(out sharedObject))
            {
                if (sharedObject.InterContext)
                {
                    Log.Error("Getting intercontext sharedObject {0} without context argument!", sharedObject);
                }

                return true;
            }
        }

        sharedObject = default(T);
        return false;
    }
    
    private void ReportDetectedModules()
    {
        var builder = new StringBuilder();
        builder.AppendLine("Sorted modules:");
        foreach (var module in modules_)
        {
            builder.AppendLine(string.Format("{1}: {0}", module, module.Priority));
        }
        Debug.Log(builder.ToString());
    }

    private int SortModules(ModuleController x, ModuleController y)
    {
        // Example: two modules of equal Priority with type names "AModule" and "BModule" fall
        // through to the name comparison, so "AModule" sorts first.
        if (x.Priority != y.Priority)
        {
            return x.Priority.CompareTo(y.Priority);
        }
        return String.Compare(x.GetType().Name, y.GetType().Name, StringComparison.Ordinal);
    }

    
    
}
