/*
 * Loads the recipes table into the static Recipes, keyed by int, before the base deserialization
 * runs.
 */
using System.Collections.Generic;

namespace CraftModule
{
    public class CraftContentMap : SolleTo.Content.ContentMapBase
    {
        public static Dictionary<int, RecipesEntries> Recipes;

        public override void Deserialize()
        {
            Recipes = ReadInt<RecipesEntries>("recipes");
            base.Deserialize();
        }
    }
}
