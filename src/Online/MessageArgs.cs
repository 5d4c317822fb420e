using System;
using NativeAmf;

namespace Online
{
	/// <summary>
	/// One outgoing message: the command's AMF object and name, the sequence number the messenger gives
	/// it, the bytes it is sent as, and what gets the reply (null for nothing).
	/// </summary>
	public struct MessageArgs
	{
		public AmfPtr amf;
		public string command;
		public int seq;
		public byte[] bytes;
		public Action<AmfArgs> response;
	}
}
