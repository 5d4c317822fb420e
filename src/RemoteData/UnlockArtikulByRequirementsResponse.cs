/*
 * Carries the reply to an unlock-by-requirements request, with the unlocked artikul entries under
 * "unlocked_artikul_update" and the slot changes under "slot_update". Serialize writes the same
 * two keys that Deserialize reads, so an object it produces reads back into the same fields. The
 * parameterless constructor leaves both arrays null until Deserialize fills them.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteData
{
	public class UnlockArtikulByRequirementsResponse : RemoteMessage
	{
		public UnlockedArtikulMessage[] unlockedArtikulUpdate;
		public SlotUpdateMessage[] slotUpdate;

		public UnlockArtikulByRequirementsResponse()
		{
		}
		public UnlockArtikulByRequirementsResponse(UnlockedArtikulMessage[] unlockedArtikulUpdate, SlotUpdateMessage[] slotUpdate)
		{
			this.unlockedArtikulUpdate = unlockedArtikulUpdate;
			this.slotUpdate = slotUpdate;
		}

		public override void Deserialize()
		{
			unlockedArtikulUpdate = GetObjectArray<UnlockedArtikulMessage>("unlocked_artikul_update",false);
			slotUpdate = GetObjectArray<SlotUpdateMessage>("slot_update",false);
		}

		public override AmfPtr Serialize()
		{
			source =NativeAmf.AmfPlugin.CreateNew();
			WriteObjectArray<UnlockedArtikulMessage>("unlocked_artikul_update",unlockedArtikulUpdate);
			WriteObjectArray<SlotUpdateMessage>("slot_update",slotUpdate);
			return source;
		}

		public override string ToString()
		{
			return string.Format("UnlockArtikulByRequirementsResponse:\n unlockedArtikulUpdate: {0}\n slotUpdate: {1}",unlockedArtikulUpdate.ArrayToString("\n\t"),slotUpdate.ArrayToString("\n\t"));
		}
	}
}
