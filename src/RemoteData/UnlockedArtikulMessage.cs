/*
 * One unlocked artikul and its ctime, read and written under "artikul_id" and "ctime".
 */
using NativeAmf;

namespace RemoteData
{
	public class UnlockedArtikulMessage : RemoteMessage
	{
		public int artikulId;
		public double ctime;

		public UnlockedArtikulMessage()
		{
		}
		public UnlockedArtikulMessage(int artikulId, double ctime)
		{
			this.artikulId = artikulId;
			this.ctime = ctime;
		}

		public override void Deserialize()
		{
			artikulId = GetInt("artikul_id",false);
			// Deserialize also copies the id into intId, which the two-argument constructor never
			// sets.
			intId=artikulId;
			ctime = GetDouble("ctime",false);
		}

		public override AmfPtr Serialize()
		{
			source =NativeAmf.AmfPlugin.CreateNew();
			WriteInt("artikul_id",artikulId);
			WriteDouble("ctime",ctime);
			return source;
		}

		public override string ToString()
		{
			return string.Format("UnlockedArtikulMessage: artikulId: {0}; ctime: {1};",artikulId,ctime);
		}
	}
}
