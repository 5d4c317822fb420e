namespace SolleTo.Requirements;

/// <summary>
/// A kind of requirement with the plain answers: one task at a time, done or not, no title, no
/// task watcher, no count, its own id as the finder's object and nothing to craft.
/// </summary>
public abstract class BasicRequirement : IRequirement
{
	public virtual bool IsMultiTask => false;

	public virtual RequirementCheckType CheckType => RequirementCheckType.Boolean;

	public abstract string Key { get; }

	public abstract int ObjectType { get; }

	public virtual string GetItemTitle(int id) => string.Empty;

	public virtual RequirementTaskController GetTask() => null;

	public virtual bool TryGetValue(int id, out int value)
	{
		value = 0;
		return false;
	}

	public virtual bool TryGetFinderObject(int id, out int objectId)
	{
		objectId = id;
		return true;
	}

	public virtual bool CanCraft(int id) => false;
}
