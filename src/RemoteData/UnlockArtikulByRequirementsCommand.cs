/*
 * Builds the "unlock_artikul_by_requirements" request: a new AMF object holding the artikul id
 * under "artikul_id" and the command name under "cmd".
 */
using NativeAmf;

namespace RemoteData
{
	public class UnlockArtikulByRequirementsCommand : RemoteCommand
	{
		int artikulId;
		public UnlockArtikulByRequirementsCommand(int artikulId)
		{
			this.artikulId = artikulId;
			cmd="unlock_artikul_by_requirements";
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
			return string.Format("UnlockArtikulByRequirementsCommand: artikulId: {0};",artikulId);
		}
	}
}
