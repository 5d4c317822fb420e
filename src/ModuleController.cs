/// <summary>
/// A module: found by reflection, sorted by Priority, and asked to add its objects to each context
/// that is initialised.
/// </summary>
public abstract class ModuleController
{
    public virtual ModuleControllerPriority Priority
    {
        get { return ModuleControllerPriority.LowLogic; }
    }

    public abstract void Init(int context);

    public override string ToString()
    {
        return GetType().FullName;
    }
}
