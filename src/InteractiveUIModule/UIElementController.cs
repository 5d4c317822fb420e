using System;

namespace InteractiveUIModule
{
	/// <summary>
	/// One hint on a UI element for an item; disposing it takes the hint away.
	/// </summary>
	public class UIElementController : IDisposable
	{
		private readonly InteractiveUIController controller_;

		public UIElementController(InteractiveUIController controller, int elementId, int itemId)
		{
			controller_ = controller;
			ElementId = elementId;
			ItemId = itemId;
		}

		public int ElementId { get; private set; }
		public int ItemId { get; private set; }

		public void Dispose()
		{
			controller_.Remove(this);
		}
	}
}
