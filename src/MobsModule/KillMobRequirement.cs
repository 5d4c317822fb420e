/*
 * Requirement type KILL_MOB with object type 5. It passes when the counted value is at or above
 * the target, and item ids are resolved as individual mobs.
 */
using SolleTo.Requirements;
using MobsModule.Content;

namespace MobsModule
{
    public class KillMobRequirement : BasicRequirement
    {
        public override RequirementCheckType CheckType
        {
            get { return RequirementCheckType.MoreOrEqual; }
        }

        public override string Key
        {
            get { return "KILL_MOB"; }
        }

        public override int ObjectType
        {
            get { return 5; }
        }

        /// <summary>
        /// Returns the mob's content title, or an empty string when the id has no mob entry.
        /// </summary>
        public override string GetItemTitle(int id)
        {
            MobsEntries entry;
            if(MobsContentMap.Mobs.TryGetValue(id, out entry))
            {
                return entry.title;
            }

            return string.Empty;
        }

        /// <summary>
        /// This requirement provides no task controller.
        /// </summary>
        public override SolleTo.Requirements.RequirementTaskController GetTask()
        {
            return null;
        }
    }
}
