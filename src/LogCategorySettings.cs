/// <summary>
/// Switches of the log: stacks on messages (shortened or whole) and input logging.
/// </summary>
public static class LogCategorySettings
{
    public static bool enableStack;
    public static bool enableStackShorten;

    /// <summary>
    /// Input logging is the developer setting logInput.
    /// </summary>
    public static bool enableInput
    {
        get { return DeveloperSettings.logInput; }
    }
}
