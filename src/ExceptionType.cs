/// <summary>
/// Exception kinds by the names some callers use, over the ExcMap ids.
/// </summary>
public static class ExceptionType
{
    public const int Assert = ExcMap.RUNTIME_ERROR;
}
