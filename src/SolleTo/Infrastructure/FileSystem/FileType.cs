namespace SolleTo.Infrastructure.FileSystem
{
    /// <summary>
    /// What a loaded file holds, which decides how it is read.
    /// </summary>
    public enum FileType
    {
        Text,
        AssetBundle,
        Audio
    }
}
