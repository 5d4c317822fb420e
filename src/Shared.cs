/*
 * Every member forwards to the SharedSystemController passed to Bind, which also sets Inited to
 * whether a controller was given. Add, AddAlias and Get use the controller directly, so they need
 * Bind first. Only the TryGet overloads check for a missing controller, and in that case they
 * return false with a default value.
 */
using System;

/// <summary>
/// Static front of the one SharedSystemController that the start binds. Calls without a context
/// search every context in index order.
/// </summary>
public static class Shared
{
    private static SharedSystemController controller_;

    public static bool Inited { get; set; }

    public static SharedSystemController Controller
    {
        get { return controller_; }
    }

    /// <summary>
    /// Passing null unbinds the controller and clears Inited.
    /// </summary>
    public static void Bind(SharedSystemController controller)
    {
        controller_ = controller;
        Inited = controller != null;
    }

    /// <summary>
    /// The new() constraint requires T to have a parameterless constructor; the context index picks
    /// the context that receives it.
    /// </summary>
    public static T Add<T>(int context) where T : ISharedObject, new()
    {
        return controller_.Add<T>(context);
    }

    public static T Add<T>(T sharedObject, int context) where T : ISharedObject
    {
        return controller_.Add(sharedObject, context);
    }

    public static ISharedObject Add(Type type, ISharedObject sharedObject, int context)
    {
        return controller_.Add(type, sharedObject, context);
    }

    /// <summary>
    /// The constraints require TName to implement TAlias and to have a parameterless constructor.
    /// </summary>
    public static TName AddAlias<TName, TAlias>(int context) where TName : TAlias, new() where TAlias : ISharedObject
    {
        return controller_.AddAlias<TName, TAlias>(context);
    }

    public static T Get<T>() where T : ISharedObject
    {
        return controller_.Get<T>();
    }

    public static T Get<T>(int context) where T : ISharedObject
    {
        return controller_.Get<T>(context);
    }

    public static void Get<T>(out T sharedObject) where T : ISharedObject
    {
        controller_.Get(out sharedObject);
    }

    public static void Get<T>(out T sharedObject, int context) where T : ISharedObject
    {
        controller_.Get(out sharedObject, context);
    }

    public static void Get<T>(out T sharedObject, SharedObjectMode mode) where T : ISharedObject
    {
        controller_.Get(out sharedObject);
    }

    /// <summary>
    /// Works before Bind or after Bind(null), returning false and a default value.
    /// </summary>
    public static bool TryGet<T>(out T sharedObject) where T : ISharedObject
    {
        if (controller_ == null)
        {
            sharedObject = default(T);
            return false;
        }
        return controller_.TryGet(out sharedObject);
    }

    /// <summary>
    /// Same guard as the context-free TryGet, then a lookup in the given context only.
    /// </summary>
    public static bool TryGet<T>(out T sharedObject, int context) where T : ISharedObject
    {
        if (controller_ == null)
        {
            sharedObject = default(T);
            return false;
        }
        return controller_.TryGet(out sharedObject, context);
    }
}
