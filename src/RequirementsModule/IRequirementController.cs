/*
 * Shared-object contract that checks one requirement entry and returns the task controller for a
 * requirement id.
 */
using SolleTo.Infrastructure;
using SolleTo.Requirements;
using PlayerModule;

namespace RequirementsModule
{
    public interface IRequirementController : ISharedObject
    {
        bool CheckRequirement(IRequirementsEntry requirement);
        RequirementTaskController GetTask(string requirementId);
    }
}
