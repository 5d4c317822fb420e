namespace CraftModule
{
    /// <summary>
    /// How a recipe is had (its type_id): crafted in a building, or given, crafted anywhere.
    /// </summary>
    public enum RecipeEntriesTypes
    {
        Building = 0,
        Given = 1
    }
}
