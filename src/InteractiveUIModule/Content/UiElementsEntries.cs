using SolleTo.Content;

namespace InteractiveUIModule.Content
{
    /// <summary>
    /// The row of the interactive UI elements' table that an InteractiveUIElement shows.
    /// </summary>
    public class UiElementsEntries : ContentItem
    {
    }
}
