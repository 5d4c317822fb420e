/// <summary>
/// Facts about the installed game: its version.
/// </summary>
public static class DataStorage
{
    public static string version
    {
        get { return UnityEngine.Application.version; }
    }
}
