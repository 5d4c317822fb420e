/// <summary>
/// Switches of the log: stacks on messages (shortened or whole) and input logging.
/// </summary>
public static class LogCategorySettings
{
    public static bool enableStack;
    public static bool enableStackShorten;
    public static bool enableInput;
}
