using System.Collections.Generic;

namespace SolleTo.Requirements;

/// <summary>
/// The kinds of requirement the game knows, by key; a later one of the same key replaces the
/// earlier.
/// </summary>
public class RequirementModel : SharedObject
{
	private readonly Dictionary<string, IRequirement> requirements_ = new Dictionary<string, IRequirement>();

	public void AddRequirement(IRequirement requirement)
	{
		requirements_[requirement.Key] = requirement;
	}

	public bool TryGetRequirement(string key, out IRequirement requirement)
	{
		return requirements_.TryGetValue(key, out requirement);
	}
}
