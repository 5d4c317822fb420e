/*
 * Finds mobs whose bonus drop list contains the requested artikul and prices each matching drop.
 * Live mobs go through TryIterateActiveMob and spawn entries through TryIterateMapMob. Both are
 * driven by the inherited IterateMobs with no mob id filter, and spawn entries are used only when
 * no live mob produced a result. Both paths apply the same level and quest gate and the same cost
 * formula.
 */
using System;
using BonusRouletteModule;
using InventoryModule;
using MobsModule;
using MobsModule.Content;
using PlayerModule.MyPlayer;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class ArtikulMobFinderObjectsProvider : MobFinderObjectsProvider
    {
        private readonly MyPlayerModel myPlayerModel_;
        private readonly QuestsModule.QuestsManager questsManager_;
        
        public ArtikulMobFinderObjectsProvider()
        {
            Shared.Get(out myPlayerModel_);
            Shared.Get(out questsManager_);
        }
        
        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            // Mob id 0 means every mob is checked; the artikul match happens per drop item below.
            IterateMobs(args, baseObject, 0, iterator);
        }

        protected override bool TryIterateActiveMob(FinderObjectArgs args, MobEntity entity, Vector3 from, Action<FinderObject> iterator)
        {
            var validated = false;
            // Mobs without a bonus list, and NPCs, are skipped.
            if (entity.MobEntries.bonus_id == 0 || entity.MobEntries.IsNPC) return false;
            var levelDiff = myPlayerModel_.model.experience.Level - entity.MobEntries.level;
            var itemList = BonusRoulette.ExtractArtikuls(entity.MobEntries.bonus_id);
            for (var itemInd = 0; itemInd < itemList.Count; itemInd++)
            {
                var item = itemList[itemInd];
                if (item.entry.id != args.id) continue;
                // When the player outlevels the mob by at least mobDropLevelDiffMax, a drop still
                // counts only if it requires an active quest the player has. Example: player 20,
                // mob 14 and limit 5 give a gap of 6, so plain drops are skipped.
                if (levelDiff >= MobsContentMap.MobSettings.mobDropLevelDiffMax)
                {
                    if (item.bonusItem.req_active_quest_id == 0 ||
                        !questsManager_.HasActiveQuest(item.bonusItem.req_active_quest_id)) continue;
                }

                // Any emitted drop sets validated, which stops IterateMobs from falling back to
                // spawn entries.
                validated = true;
                var finder = GetFinderObject(entity.MobModel.BehaviorEntry, entity.Model.Position);
                CalcObjectCost(finder, item, entity.MobEntries.level, from);
                iterator.SafeInvoke(finder);
            }

            return validated;
        }

        protected override void TryIterateMapMob(FinderObjectArgs args, MapMobBehaviorsEntries entry, Vector3 from, Action<FinderObject> iterator)
        {
            var mobEntry = entry.Mob;
            if (mobEntry.bonus_id == 0 || mobEntry.IsNPC) return;
            var levelDiff = myPlayerModel_.model.experience.Level - mobEntry.level;
            var itemList = BonusRoulette.ExtractArtikuls(mobEntry.bonus_id);
            for (var itemInd = 0; itemInd < itemList.Count; itemInd++)
            {
                var item = itemList[itemInd];
                if (item.entry.id != args.id) continue;
                if (levelDiff >= MobsContentMap.MobSettings.mobDropLevelDiffMax)
                {
                    if (item.bonusItem.req_active_quest_id == 0 ||
                        !questsManager_.HasActiveQuest(item.bonusItem.req_active_quest_id)) continue;
                }
                
                // Spawn entries are tagged MapMobType, unlike live mobs, and are placed at the
                // spawn position.
                var finder = GetFinderObject(FinderObject.MapMobType, entry, entry.SpawnPosition);
                CalcObjectCost(finder, item, mobEntry.level, from);
                iterator.SafeInvoke(finder);
            }
        }

        /// <summary>
        /// Cost is the sum of four terms: weighted drop count, weighted drop probability, a flat
        /// mobDrop term and a level penalty. ObjectPathfinder picks lower totals first. The penalty
        /// counts only when the mob is above the player: mob 12, player 10 and weight 3 give 6,
        /// while a lower-level mob gives 0 after clamping.
        /// </summary>
        private void CalcObjectCost(FinderObject finderObject, BonusArtikul bonusArtikul, int mobLevel, Vector3 from)
        {
            var costData = objectsProviderManager_.CostData;
            
            float bonusArtikulCount = bonusArtikul.count * costData.artikulCount;
            float bonusArtikulProb = bonusArtikul.prob * costData.bonusProb;
            float mobDrop = costData.mobDrop;
            float mobLevelDiff = (mobLevel - myPlayerModel_.model.experience.Level) * costData.mobLevelDiff;
            if (mobLevelDiff < 0) mobLevelDiff = 0;
            float bonusRouletteDuration = 0;

            finderObject.Cost = bonusArtikulCount + bonusArtikulProb + mobLevelDiff + bonusRouletteDuration +
                                mobDrop;
        }
    }
}
