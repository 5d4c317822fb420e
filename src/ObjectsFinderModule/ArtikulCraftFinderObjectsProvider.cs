/*
 * Combines the building route with a direct craft step. The expansion first goes to its own
 * ArtikulBuildingFinderObjectsProvider. Then, when the artikul's recipe is of the Given type, it
 * emits one craft goal node priced at the flat craftArtikul cost. Both results go to the same
 * iterator in that order.
 */
using System;
using CraftModule;

namespace ObjectsFinderModule
{
    public class ArtikulCraftFinderObjectsProvider : BaseFinderObjectsProvider
    {
        private readonly ArtikulBuildingFinderObjectsProvider buildingFinderObjectsProvider_;
        private readonly CraftController craftController_;

        public ArtikulCraftFinderObjectsProvider()
        {
            Shared.Get(out craftController_);
            buildingFinderObjectsProvider_ = new ArtikulBuildingFinderObjectsProvider();
        }

        public override void IterateSurround(FinderObjectArgs args, FinderObject baseObject, Action<FinderObject> iterator)
        {
            buildingFinderObjectsProvider_.IterateSurround(args, baseObject, iterator);
            
            var recipe = craftController_.GetRecipeByArtikul(args.id);
            if (recipe != null && recipe.RecipeType == RecipeEntriesTypes.Given)
            {
                var craftFinderObject = objectsProviderManager_.GetObjectFromPool(FinderObject.CraftArtikulType, recipe.artikul_id);
                craftFinderObject.Cost = objectsProviderManager_.CostData.craftArtikul;
                craftFinderObject.CanGoalObject = true;
                iterator(craftFinderObject);
            }
        }
    }
}
