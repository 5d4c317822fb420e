using System.Collections.Generic;
using GraphicsLoaderModule;
using PlayerModule.Playmate;

namespace EquipmentModule
{
	/// <summary>
	/// Shows what a player wears on its body: an equipment item of its graphics for each worn
	/// artikul, replaced when its slot changes.
	/// </summary>
	public class PlayerEquipmentComponent : PlayerGraphicsComponent
	{
		private readonly Dictionary<string, GraphicsItemController> items_ = new Dictionary<string, GraphicsItemController>();

		public override void Init()
		{
			base.Init();
			playerModel_.equipment.SlotChanged += HandleSlotChanged;
			foreach (string slot in new List<string>(playerModel_.equipment.Items.Keys))
			{
				HandleSlotChanged(slot);
			}
		}

		public override void Dispose()
		{
			playerModel_.equipment.SlotChanged -= HandleSlotChanged;
		}

		private void HandleSlotChanged(string slot)
		{
			GraphicsItemController item;
			if (items_.TryGetValue(slot, out item))
			{
				graphics_.Remove(item);
				items_.Remove(slot);
			}

			var artikul = playerModel_.equipment.Items[slot];
			if (artikul != null)
			{
				item = graphics_.AddItem(GraphicsItemType.EquipmentArtikulModel);
				items_[slot] = item;
				item.Load(artikul.id);
			}
		}
	}
}
