namespace SolleTo.Requirements;

/// <summary>
/// How a task's value meets its need: done or not, or a count that must reach it.
/// </summary>
public enum RequirementCheckType
{
	Boolean,
	MoreOrEqual
}
