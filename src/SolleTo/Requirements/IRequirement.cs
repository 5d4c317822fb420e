namespace SolleTo.Requirements;

/// <summary>
/// A kind of requirement, by its key in the requirements tables: how its tasks are checked, what
/// they count, and the task that watches one of them.
/// </summary>
public interface IRequirement
{
	bool IsMultiTask { get; }

	RequirementCheckType CheckType { get; }

	string Key { get; }

	int ObjectType { get; }

	string GetItemTitle(int id);

	RequirementTaskController GetTask();

	bool TryGetValue(int id, out int value);

	bool TryGetFinderObject(int id, out int objectId);

	bool CanCraft(int id);
}
