using System;
using System.Collections.Generic;

namespace InteractiveUIModule
{
	/// <summary>
	/// The hints shown on UI elements: each points at an element (by its id) for an item, from its
	/// creation until it is disposed. Changed tells the views when the list changes.
	/// </summary>
	public class InteractiveUIController : SharedObject
	{
		public event Action Changed;

		private readonly List<UIElementController> elements_ = new List<UIElementController>();

		public IList<UIElementController> Elements
		{
			get { return elements_; }
		}

		public UIElementController CreateUIElementController(int elementId, int itemId)
		{
			var element = new UIElementController(this, elementId, itemId);
			elements_.Add(element);
			Changed.SafeInvoke();
			return element;
		}

		public override void Dispose()
		{
			elements_.Clear();
		}

		internal void Remove(UIElementController element)
		{
			if (elements_.Remove(element))
			{
				Changed.SafeInvoke();
			}
		}
	}
}
