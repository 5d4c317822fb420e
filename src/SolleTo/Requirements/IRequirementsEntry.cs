namespace SolleTo.Requirements;

/// <summary>
/// A row that asks for one requirement: its kind, the object it counts and the value it needs.
/// </summary>
public interface IRequirementsEntry
{
	string RequirementId { get; }

	int Key1 { get; }

	float Value { get; }
}
