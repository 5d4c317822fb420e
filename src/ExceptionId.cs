/// <summary>
/// Exception ids by the names some callers use, over the ExcMap ids.
/// </summary>
public static class ExceptionId
{
    public const int TargetDesignation3DLocalModelMissing = ExcMap.CONTENT_MISSING_DATA;
    public const int TargetDesignation3DInstantiate = ExcMap.CREATE_INSTANCE_ERROR;
}
