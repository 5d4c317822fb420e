/// <summary>
/// Ids of the analytic error events.
/// </summary>
public static class AnalyticEvents
{
    public const int Error_Shared = ExcMap.SHARED_OBJECT_ERROR;
}
