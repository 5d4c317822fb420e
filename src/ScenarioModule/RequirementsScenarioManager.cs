namespace ScenarioModule
{
	/// <summary>
	/// The location's scenario service, added at layer 3 by ScenarioModuleController. The first
	/// commit gives no scenario logic (IScenario has no implementation) and no caller of its
	/// members, so it only holds the place in the location's context.
	/// </summary>
	public class RequirementsScenarioManager : SharedObject
	{
	}
}
