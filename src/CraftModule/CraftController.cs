using System.Collections.Generic;
using HudSystem;

namespace CraftModule
{
    /// <summary>
    /// The item windows of the location: an item asked for is shown in the goal item window.
    /// </summary>
    public class CraftController : SharedObject
    {
        private GoalItemWindow goalItemWindow_;

        public override void Init()
        {
            goalItemWindow_ = GuiModuleHolder.Add<GoalItemWindow>();
        }

        public override void Dispose()
        {
            GuiModuleHolder.Remove(goalItemWindow_);
        }

        public void ShowCraftItemWindow(int artikulId)
        {
            goalItemWindow_.Show(artikulId);
        }

        /// <summary>
        /// The recipe that crafts the item, or null.
        /// </summary>
        public RecipesEntries GetRecipeByArtikul(int artikulId)
        {
            foreach (var recipe in CraftContentMap.Recipes.Values)
            {
                if (recipe.artikul_id == artikulId)
                    return recipe;
            }
            return null;
        }

        /// <summary>
        /// The recipes the building crafts.
        /// </summary>
        public List<RecipesEntries> ExtractBuildingRecipes(int buildingId)
        {
            var recipes = new List<RecipesEntries>();
            foreach (var recipe in CraftContentMap.Recipes.Values)
            {
                if (recipe.building_id == buildingId)
                    recipes.Add(recipe);
            }
            return recipes;
        }
    }
}
