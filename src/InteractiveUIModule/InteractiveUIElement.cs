/*
 * UI element contract with an entry, a description, an item id and an enable flag, plus
 * InvokeClick to trigger its click from code.
 */
namespace InteractiveUIModule
{
    using Content;

    public interface InteractiveUIElement
	{
		UiElementsEntries Entry { get; }
		string Description { get; }
		int ItemId { get; }
		bool Enable { get; }
		void InvokeClick();
	}
}
