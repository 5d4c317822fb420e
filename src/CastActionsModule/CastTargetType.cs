namespace CastActionsModule
{
    /// <summary>
    /// What a cast action is cast on.
    /// </summary>
    public enum CastTargetType
    {
        Shape,
    }
}
