/*
 * Requirement type KILL_MOB_GROUP with object type 11. It passes when the counted value is at or
 * above the target, and item ids are resolved as mob groups.
 */
using SolleTo.Requirements;
using MobsModule.Content;

namespace MobsModule
{
    public class KillMobGroupRequirement : BasicRequirement
    {
        public override RequirementCheckType CheckType
        {
            get { return RequirementCheckType.MoreOrEqual; }
        }

        public override string Key
        {
            get { return "KILL_MOB_GROUP"; }
        }

        public override int ObjectType
        {
            get { return 11; }
        }
		
        /// <summary>
        /// Looks the id up in the mob group content and returns an empty string when there is no
        /// entry.
        /// </summary>
        public override string GetItemTitle(int id)
        {
            MobGroupsEntries entry;
            if(MobsContentMap.MobGroups.TryGetValue(id, out entry))
            {
                return entry.title;
            }

            return string.Empty;
        }
    }
}
