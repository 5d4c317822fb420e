/*
 * Offers mobs as goal objects and provides the mob walk reused by the artikul mob provider.
 * IterateMobs checks live entities when the base object is on the current map. It falls back to
 * that map's static spawn entries only if no live check reported a result. Subclasses override
 * TryIterateActiveMob and TryIterateMapMob to filter and price, while the defaults here emit every
 * candidate.
 */
using System;
using MapsModule;
using MobsModule;
using MobsModule.Content;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class MobFinderObjectsProvider : BaseFinderObjectsProvider
    {
        protected readonly MobEntitiesHolder entitiesHolder_;
        protected readonly MobsDeadManager mobsDeadManager_;

        public MobFinderObjectsProvider()
        {
            Shared.Get(out entitiesHolder_);
            Shared.Get(out mobsDeadManager_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            // The requested object id doubles as the mob id filter.
            IterateMobs(args, baseObject, args.id, iterator);
        }

        protected void IterateMobs(FinderObjectArgs args, FinderObject baseObject, int mobId, Action<FinderObject> iterator)
        {
            var mapId = baseObject.MapId;
            var position = baseObject.Position;
            bool validated = false;
            if (locationModel_.MapId == mapId)
            {
                validated = IterateActiveMobs(args, mobId, position, iterator);
            }

            // Other maps always use spawn entries; on the current map they are used only when no
            // live mob was validated.
            if (!validated)
            {
                IterateMapMobs(args, mapId, mobId, position, iterator);
            }
        }

        private bool IterateActiveMobs(FinderObjectArgs args, int mobId, Vector3 from, Action<FinderObject> iterator)
        {
            var validated = false;
            // An exception while walking live entities is reported and ends the walk, keeping
            // whatever was emitted and validated up to that point.
            try
            {
                for (int i = 0; i < entitiesHolder_.EntitiesList.Count; i++)
                {
                    var entity = entitiesHolder_.EntitiesList[i];
                    if (entity == null) continue;
                    // A positive mobId keeps only that mob kind; 0 or below checks every entity.
                    if (mobId > 0 && entity.MobEntries.id != mobId) continue;
                    validated |= TryIterateActiveMob(args, entity, from, iterator);
                }
            }
            catch (Exception e)
            {
                Exc.Report(3008, null, this, e);
                return validated;
            }

            return validated;
        }

        private void IterateMapMobs(FinderObjectArgs args, int mapId, int mobId, Vector3 from, Action<FinderObject> iterator)
        {
            // An unknown map id yields nothing.
            if (!MapsModuleContentMap.Maps.TryGetValue(mapId, out var mapEntry))
            {
                return;
            }

            var mobEntries = mapEntry.Mobs;
            for (int i = 0, length = mapEntry.Mobs.Count; i < length; i++)
            {
                var entry = mobEntries[i];
                if (mobId > 0 && entry.MapMob.mob_id != mobId) continue;
                // Spawn entries that the dead manager marks as dead are skipped.
                if (mobsDeadManager_.IsMobDead(entry)) continue;
                TryIterateMapMob(args, entry, from, iterator);
            }
        }

        protected virtual bool TryIterateActiveMob(FinderObjectArgs args, MobEntity entity, Vector3 from,
            Action<FinderObject> iterator)
        {
            var finder = GetFinderObject(FinderObject.MobType, entity.MobModel.BehaviorEntry, entity.Model.Position);
            iterator.SafeInvoke(finder);
            // Always true, so any matching live mob suppresses the spawn entry fallback.
            return true;
        }

        protected virtual void TryIterateMapMob(FinderObjectArgs args, MapMobBehaviorsEntries entry, Vector3 from,
            Action<FinderObject> iterator)
        {
            var finder = GetFinderObject(FinderObject.MapMobType, entry, entry.SpawnPosition);
            iterator.SafeInvoke(finder);
        }

        /// <summary>
        /// Shorthand that tags the object as MobType; the map id always comes from the spawn
        /// entry's map.
        /// </summary>
        protected FinderObject GetFinderObject(MapMobBehaviorsEntries entry, Vector3 position)
        {
            return GetFinderObject(FinderObject.MobType, entry, position);
        }
        
        protected FinderObject GetFinderObject(int objectType, MapMobBehaviorsEntries entry, Vector3 position)
        {
            var finder = objectsProviderManager_.GetObjectFromPool(objectType, entry.id);
            finder.MapId = entry.MapMob.map_id;
            finder.Position = position;
            finder.CanGoalObject = true;
            return finder;
        }
    }
}
