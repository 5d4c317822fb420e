using System.IO;
using SolleTo;
using SolleTo.Utils;
using UnityEngine;

/// <summary>
/// Keeps one object of each type as a JSON file, named after the type, under directory.
/// </summary>
public static class PersistanceManager
{
    private static readonly IJsonSerializer serializer_ = new UnityJsonSerializer();

    public static string directory
    {
        get { return Application.persistentDataPath; }
    }

    /// <summary>
    /// Reads the saved object, or gives a new one when nothing was saved yet.
    /// </summary>
    public static void Get<T>(out T data) where T : new()
    {
        string path = GetPath<T>();
        data = default(T);
        if (File.Exists(path))
            data = serializer_.Deserialize<T>(File.ReadAllText(path));
        if (data == null)
            data = new T();
    }

    public static void Save<T>(T data)
    {
        IOUtils.TrySaveText(GetPath<T>(), serializer_.Serialize(data));
    }

    private static string GetPath<T>()
    {
        return Path.Combine(directory, typeof(T).Name + ".json");
    }
}
