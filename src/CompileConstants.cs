/// <summary>
/// The build's switches. The start sets them before anything reads them; the defaults are a
/// desktop run of the editor's play mode with the shipped content.
/// </summary>
public static class CompileConstants
{
    public static bool EDITOR = true;
    public static bool DEVELOP = true;
    public static bool CONTENT_IS_RELEASE = true;
    public static bool RETAIL;
    public static bool MOBILE;
    public static bool ANDROID;
    public static bool IOS;
    public static bool STANDALONE;
}
