using System;
using System.Collections.Generic;
using System.Reflection;

/// <summary>
/// Finds the concrete classes of the game's assembly that derive from a type.
/// </summary>
public static class AssemblyScanner
{
    public static List<Type> FindTypes<T>()
    {
        var result = new List<Type>();
        foreach (var type in typeof(AssemblyScanner).Assembly.GetTypes())
        {
            if (!type.IsAbstract && !type.IsGenericTypeDefinition && typeof(T).IsAssignableFrom(type))
            {
                result.Add(type);
            }
        }
        return result;
    }

    /// <summary>
    /// One instance of each class, made with its parameterless constructor.
    /// </summary>
    public static List<T> CreateInstances<T>()
    {
        var result = new List<T>();
        foreach (var type in FindTypes<T>())
        {
            if (type.GetConstructor(Type.EmptyTypes) != null)
            {
                result.Add((T) Activator.CreateInstance(type));
            }
        }
        return result;
    }
}
