/*
 * Supplies building and craft steps for finding an artikul on the island map. When expansion
 * starts from anything other than a building, every island building is visited. Only two kinds are
 * emitted: factories with a recipe for the artikul, and fuel buildings whose 's' inventory count
 * for it is above zero. Factories point back to this provider, so expanding a factory later
 * re-enters IterateSurround and emits the craft node for the artikul's recipe. Nothing is emitted
 * off the island map.
 */
using System;
using BuildingsModule;
using CraftModule;
using IslandModule;
using InventoryModule;
using UnityEngine;

namespace ObjectsFinderModule
{
    public class ArtikulBuildingFinderObjectsProvider : BuildingFinderObjectsProvider
    {
        private readonly CraftController craftController_;
        private readonly InventoryRequirementUtils inventoryRequirementUtils_;

        public ArtikulBuildingFinderObjectsProvider()
        {
            Shared.Get(out craftController_);
            Shared.Get(out inventoryRequirementUtils_);
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            if (baseObject.MapId != islandMap_.id) return;
            
            // A building reached here is a factory emitted below with this provider as its
            // expander. Its only neighbour is the craft step, priced at the flat craftArtikul cost
            // and marked as a goal.
            if (baseObject.ObjectType == FinderObject.BuildingType)
            {
                var recipe = craftController_.GetRecipeByArtikul(args.id);
                if (recipe != null)
                {
                    var craftFinderObject = objectsProviderManager_.GetObjectFromPool(FinderObject.CraftArtikulType, recipe.artikul_id);
                    craftFinderObject.Cost = objectsProviderManager_.CostData.craftArtikul;
                    craftFinderObject.CanGoalObject = true;
                    iterator(craftFinderObject);
                }

                return;
            }

            // Passing 0 lifts the building id filter, so every building reaches IterateBuilding.
            IterateBuildings(args, 0, iterator);
        }

        protected override void IterateBuilding(FinderObjectArgs args, BuildingsEntries building, Vector3 buildingPosition, Action<FinderObject> iterator)
        {
            bool canGoalObject = false;
            // Factories stay non-goal and keep this provider, so the search expands them further.
            // Fuel buildings are goals in themselves, but only while the 's' count for the artikul
            // is above zero. Any other building type is dropped.
            if (building.type_id == (int)BuildingType.Factory)
            {
                if (!CheckBuildingRecipe(building.id, args.id, out var recipe)) return;
            }
            else if (building.type_id == (int)BuildingType.Fuel)
            {
                canGoalObject = true;
                if (inventoryRequirementUtils_.GetArticulCount('s', args.id) == 0) return;
            }
            else
            {
                return;
            }

            var finder = GetFinderObject(building, buildingPosition);
            finder.CanGoalObject = canGoalObject;
            finder.ObjectsProvider = !canGoalObject ? this : null;
            iterator.SafeInvoke(finder);
        }

        private bool CheckBuildingRecipe(int buildingId, int artikulId, out RecipesEntries recipe)
        {
            recipe = null;
            var recipeList = craftController_.ExtractBuildingRecipes(buildingId);
            for (var i = 0; i < recipeList.Count; i++)
            {
                if (recipeList[i].artikul_id == artikulId)
                {
                    recipe = recipeList[i];
                    return true;
                }
            }

            return false;
        }
    }
}
