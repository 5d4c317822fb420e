using System;
using PlayerModule.MyPlayer;

namespace InventoryModule
{
	/// <summary>
	/// The player's inventory as far as the controls need it: the selected slot, which holds the
	/// artikul the local player has selected (a new slot each time it changes). It is the
	/// inventory's logic too; items move only as the server moves them (no drag between slots here),
	/// so no move of the player's reaches a wrong slot type.
	/// </summary>
	public class InventoryModel : SharedObject, IInventoryLogic
	{
		private MyPlayerModel myPlayerModel_;

		public SlotModel SelectedSlot { get; private set; }

		public event Action<int> AttemptToMoveItemToWrongSlotType;

		public override void Init()
		{
			GetSharedObject(out myPlayerModel_);
			myPlayerModel_.model.SelectedArtikulChanged += HandleSelectedArtikulChanged;
			HandleSelectedArtikulChanged(myPlayerModel_.model.SelectedArtikul);
		}

		public override void Dispose()
		{
			myPlayerModel_.model.SelectedArtikulChanged -= HandleSelectedArtikulChanged;
		}

		private void HandleSelectedArtikulChanged(int id)
		{
			SelectedSlot = new SlotModel { ArtikulId = id };
		}
	}
}
