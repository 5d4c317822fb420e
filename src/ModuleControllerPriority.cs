/// <summary>
/// Modules with a lower value add their objects first; LastLogic comes last.
/// </summary>
public enum ModuleControllerPriority
{
    Bridge,
    HighLogic,
    LowLogic,
    LastLogic
}
