/*
 * Carries the reply to an unlock request, with money changes under "money_update" and unlocked
 * artikuls under "unlocked_artikul_update". Serialize writes the same keys that Deserialize reads.
 * Unlike the by-requirements reply, it holds money updates and no slot updates.
 */
using NativeAmf;
using SolleTo.Utils;

namespace RemoteData
{
	public class UnlockArtikulResponse : RemoteMessage
	{
		public MoneyMessage[] moneyUpdate;
		public UnlockedArtikulMessage[] unlockedArtikulUpdate;

		public UnlockArtikulResponse()
		{
		}
		public UnlockArtikulResponse(MoneyMessage[] moneyUpdate, UnlockedArtikulMessage[] unlockedArtikulUpdate)
		{
			this.moneyUpdate = moneyUpdate;
			this.unlockedArtikulUpdate = unlockedArtikulUpdate;
		}

		public override void Deserialize()
		{
			moneyUpdate = GetObjectArray<MoneyMessage>("money_update",false);
			unlockedArtikulUpdate = GetObjectArray<UnlockedArtikulMessage>("unlocked_artikul_update",false);
		}

		public override AmfPtr Serialize()
		{
			source =NativeAmf.AmfPlugin.CreateNew();
			WriteObjectArray<MoneyMessage>("money_update",moneyUpdate);
			WriteObjectArray<UnlockedArtikulMessage>("unlocked_artikul_update",unlockedArtikulUpdate);
			return source;
		}

		public override string ToString()
		{
			return string.Format("UnlockArtikulResponse:\n moneyUpdate: {0}\n unlockedArtikulUpdate: {1}",moneyUpdate.ArrayToString("\n\t"),unlockedArtikulUpdate.ArrayToString("\n\t"));
		}
	}
}
