/*
 * Finds map objects whose drop bonus list contains the requested artikul and prices each matching
 * drop. ValidateShapeObject filters objects first. Then every matching drop item yields its own
 * finder object, so an object listing the artikul twice is emitted twice. Cost mixes the drop data
 * with the level of the mob grid cell the object stands in.
 */
using System;
using BonusRouletteModule;
using InventoryModule;
using MapsModule;
using MobsGridModule;
using PlayerModule.MyPlayer;
using RemoteData;
using ShapesModule;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class ArtikulShapeFinderObjectsProvider : ShapeFinderObjectsProvider
    {
        private readonly MobsGridManager mobsGridManager_;
        private readonly MyPlayerModel myPlayerModel_;
        private readonly ShapeManager shapesInteractionController_;

        public ArtikulShapeFinderObjectsProvider()
        {
            Shared.Get(out mobsGridManager_);
            Shared.Get(out myPlayerModel_);
            Shared.Get(out shapesInteractionController_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            IterateMapObjects(args, baseObject, 0, iterator);
        }

        protected override void IterateMapObject(FinderObjectArgs args, MapObjectsEntries mapObject, Vector3 from, Action<FinderObject> iterator)
        {
            if (!ValidateShapeObject(mapObject)) return;
            
            var itemList = BonusRoulette.ExtractArtikuls(mapObject.drop_bonus_id);
            for (int itemInd = 0, length = itemList.Count; itemInd < length; itemInd++)
            {
                var item = itemList[itemInd];
                if (item.entry.id != args.id) continue;
                var finder = GetFinderObject(mapObject);
                CalcObjectCost(finder, item, mapObject, from);
                iterator.SafeInvoke(finder);
            }
        }
        
        /// <summary>
        /// Reads the finder's MapId and Position, so it must run after GetFinderObject has set
        /// them. The cell penalty applies only above the player's level: medLevel 15, player 10 and
        /// weight 2 add 10. The quest chest term is added when the object has a drop quest and
        /// ValidateQuestObject passes.
        /// </summary>
        private void CalcObjectCost(FinderObject finderObject, BonusArtikul bonusArtikul, MapObjectsEntries mapObject, Vector3 from)
        {
            var costData = objectsProviderManager_.CostData;
            
            float bonusArtikulCount = bonusArtikul.count * costData.artikulCount;
            float bonusArtikulProb = bonusArtikul.prob * costData.bonusProb;
            float bonusRouletteDuration = 0;
            float dropQuestChest = 0;

            var cellMessage = mobsGridManager_.GetMapCellByPosition(finderObject.MapId, finderObject.Position);
            float mobLevelDiff = 0;
            if (cellMessage != null && cellMessage.medLevel > myPlayerModel_.model.experience.Level)
            {
                mobLevelDiff = (float) (cellMessage.medLevel - myPlayerModel_.model.experience.Level) * costData.mobGridLevelDiff;
            }
            if (mapObject.drop_quest_id > 0 && ValidateQuestObject(mapObject))
            {
                dropQuestChest = costData.questChest;
            }

            finderObject.Cost = costData.openChestLoot + bonusArtikulCount + bonusArtikulProb + mobLevelDiff + bonusRouletteDuration + dropQuestChest;
        }
        
        protected bool ValidateShapeObject(MapObjectsEntries mapObject)
        {
            // On the current map, the object must also have a live shape that still has loot.
            // Objects on other maps are accepted on a nonzero bonus id alone.
            if (mapObject.drop_bonus_id == 0) return false;
            if (mapObject.map_id == locationModel_.MapId)
            {
                shapesInteractionController_.GetShape(mapObject.id, out var shape);
                if (shape == null || !shape.HasLoot) return false;
            }

            return true;
        }
    }
}
