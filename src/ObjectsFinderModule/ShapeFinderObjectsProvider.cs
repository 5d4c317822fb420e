/*
 * Yields map shapes that can drop loot, as finder objects on the base object's map.
 * IterateSurround takes the shape id from args.id: a positive id checks only that shape, and any
 * other value walks every map object of the map. Each candidate must pass ValidateObject before
 * IterateMapObject turns it into a pooled Shape finder object and hands it to the iterator.
 */
using System;
using SolleTo.Requirements;
using MapsModule;
using QuestsModule;
using RequirementsModule;
using ShapesModule;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class ShapeFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly RequirementController requirementController_;
        private readonly QuestsManager questsManager_;
        private readonly ShapeManager shapesInteractionController_;

        public ShapeFinderObjectsProvider()
        {
            Shared.TryGet(out requirementController_);
            Shared.TryGet(out questsManager_);
            Shared.Get(out shapesInteractionController_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            IterateMapObjects(args, baseObject, args.id, iterator);
        }

        protected FinderObject GetFinderObject(MapsModule.MapObjectsEntries mapObject)
        {
            FinderObject finderObject = objectsProviderManager_.GetObjectFromPool(ObjectsFinderConstants.FinderObjectType.Shape, mapObject.id);
            finderObject.CanGoalObject = true;
            // The object is placed on the shape's own map at its content position and marked as a
            // possible goal.
            finderObject.MapId = mapObject.map_id;
            finderObject.Position = mapObject.Position;
            return finderObject;
        }

        protected void IterateMapObjects(FinderObjectArgs args, FinderObject baseObject, int shapeId, Action<FinderObject> iterator)
        {
            int mapId = baseObject.MapId;
            if (shapeId > 0)
            {
                MapObjectsEntries entry;
                // A positive id that is missing from content or lies on another map yields
                // nothing, and the method returns without scanning the map.
                if (MapsModuleContentMap.MapObjects.TryGetValue(shapeId, out entry) && entry.map_id == mapId)
                {
                    if (ValidateObject(entry))
                        IterateMapObject(args, entry, baseObject.Position, iterator);
                }
                return;
            }

            MapsEntries mapEntry;
            if (!MapsModuleContentMap.Maps.TryGetValue(mapId, out mapEntry))
                return;

            int len = mapEntry.MapObjects.Count;
            Vector3 from = baseObject.Position;
            for (int i = 0; i < len; i++)
            {
                MapObjectsEntries entry = mapEntry.MapObjects[i];
                if (ValidateObject(entry))
                    IterateMapObject(args, entry, from, iterator);
            }
        }

        /// <summary>
        /// A virtual hook for subclasses; this version ignores from.
        /// </summary>
        protected virtual void IterateMapObject(FinderObjectArgs args, MapsModule.MapObjectsEntries mapObject, Vector3 from, Action<FinderObject> iterator)
        {
            var finderObject = GetFinderObject(mapObject);
            iterator.SafeInvoke(finderObject);
        }

        protected bool ValidateObject(MapsModule.MapObjectsEntries mapObject)
        {
            // Shapes with no drop bonus are never offered.
            if (mapObject.drop_bonus_id == 0)
                return false;

            // Every display requirement must pass, and the first one that fails rejects the shape.
            foreach (MapObjectDisplayRequirementsEntries requirement in mapObject.displayRequirements)
            {
                if (!requirementController_.CheckRequirement(requirement))
                    return false;
            }
            // Quest drops are checked only when the shape has a positive drop quest id.
            if (mapObject.drop_quest_id > 0 && !ValidateQuestObject(mapObject))
                return false;

            return true;
        }

        protected bool ValidateQuestObject(MapsModule.MapObjectsEntries mapObject)
        {
            if (!questsManager_.HasActiveQuest(mapObject.drop_quest_id))
                return false;

            // On the loaded map the live shape instance must exist and still have loot; shapes on
            // other maps only need the active quest. Example: a shape on the current map whose
            // quest is active but whose loot is gone is rejected.
            if (mapObject.map_id == locationModel_.MapId)
            {
                ShapeInstance shapeInstance;
                shapesInteractionController_.GetShape(mapObject.id, out shapeInstance);
                if (shapeInstance == null || !shapeInstance.HasLoot)
                    return false;
            }
            return true;
        }
    }
}
