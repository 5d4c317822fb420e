/// <summary>
/// Builds works from a value without going through AsyncWork.
/// </summary>
public static class AsyncWorkExtensions
{
    /// <summary>
    /// The work gets args by ref; it has no callback and no validator.
    /// </summary>
    public static IAsyncWork CreateRef<T>(this T args, RefAction<T> work)
    {
        var refWork = new AsyncRefWork<T>();
        refWork.arguments = args;
        refWork.Work = work;
        return refWork;
    }
}
