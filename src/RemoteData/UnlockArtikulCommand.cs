/*
 * Builds the "unlock_artikul" request for one artikul id, written under "artikul_id" next to
 * "cmd"; only the command name differs from the by-requirements request.
 */
using NativeAmf;

namespace RemoteData
{
	public class UnlockArtikulCommand : RemoteCommand
	{
		int artikulId;
		public UnlockArtikulCommand(int artikulId)
		{
			this.artikulId = artikulId;
			cmd="unlock_artikul";
		}

		public override AmfPtr Serialize()
		{
			source =NativeAmf.AmfPlugin.CreateNew();
			WriteInt("artikul_id",artikulId);
			WriteString("cmd",cmd);
			return source;
		}

		public override string ToString()
		{
			return string.Format("UnlockArtikulCommand: artikulId: {0};",artikulId);
		}
	}
}
