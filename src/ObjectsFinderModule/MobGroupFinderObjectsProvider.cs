/*
 * Yields finder objects for every mob in one mob group, taking the group id from args.id. When the
 * base object is on the loaded map, live mob entities are checked first. Only if none of them
 * carries the group does the search fall back to the mob spawn entries in map content, which works
 * for any map.
 */
using MobsModule;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class MobGroupFinderObjectsProvider : MobFinderObjectsProvider
    {
        public MobGroupFinderObjectsProvider() {}

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, System.Action<FinderObject> iterator)
        {
            IterateMobGroups(args, baseObject, args.id, iterator);
        }

        protected void IterateMobGroups(FinderObjectArgs args, FinderObject baseObject, int groupId, System.Action<FinderObject> iterator)
        {
            int mapId = baseObject.MapId;
            bool iterated = false;
            // Live entities exist only for the loaded map, so for any other map iterated stays
            // false and the content fallback runs.
            if (locationModel_.MapId == mapId)
                iterated = IterateActiveMobGroups(args, groupId, iterator);
            if (!iterated)
                IterateMapMobGroups(args, mapId, groupId, iterator);
        }

        private bool IterateActiveMobGroups(FinderObjectArgs args, int groupId, System.Action<FinderObject> iterator)
        {
            bool hasMobs = false;
            foreach (MobEntity entity in entitiesHolder_.EntitiesList)
            {
                if (entity == null)
                    continue;

                MobsModule.Content.MobGroupsEntries[] groups = entity.MobEntries.groups;
                if (groups == null)
                    continue;

                // A mob whose groups array lists the same group id more than once is yielded once
                // per match.
                for (int i = 0; i < groups.Length; i++)
                {
                    MobsModule.Content.MobGroupsEntries group = groups[i];
                    if (group.id != groupId)
                        continue;

                    hasMobs = true;
                    // Uses the entity's current position rather than its spawn position.
                    FinderObject mobObject = GetFinderObject(entity.MobModel.BehaviorEntry, entity.Model.Position);
                    iterator.SafeInvoke(mobObject);
                }
            }

            return hasMobs;
        }

        private void IterateMapMobGroups(FinderObjectArgs args, int mapId, int groupId, System.Action<FinderObject> iterator)
        {
            MapsModule.MapsEntries mapEntry;
            // An unknown map id yields nothing.
            if (!MapsModule.MapsModuleContentMap.Maps.TryGetValue(mapId, out mapEntry))
                return;

            foreach (MobsModule.Content.MapMobBehaviorsEntries entry in mapEntry.Mobs)
            {
                MobsModule.Content.MobGroupsEntries[] groups = entry.Mob.groups;
                if (groups == null)
                    continue;

                for (int i = 0; i < groups.Length; i++)
                {
                    MobsModule.Content.MobGroupsEntries group = groups[i];
                    if (group.id != groupId)
                        continue;

                    // Content entries are tagged MapMobType and placed at their spawn position.
                    FinderObject mobObject = GetFinderObject(FinderObject.MapMobType, entry, entry.SpawnPosition);
                    iterator.SafeInvoke(mobObject);
                }
            }
        }
    }
}
