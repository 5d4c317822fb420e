using SolleTo.Requirements;

namespace RequirementsModule
{
    /// <summary>
    /// Questions about a requirement kind by its id.
    /// </summary>
    public static class RequirementUtils
    {
        /// <summary>
        /// True where the kind of that id is known and counts several objects at once.
        /// </summary>
        public static bool IsMultiRequirement(string requirementId)
        {
            RequirementModel model;
            IRequirement requirement;
            return Shared.TryGet(out model) && model.TryGetRequirement(requirementId, out requirement) && requirement.IsMultiTask;
        }
    }
}
