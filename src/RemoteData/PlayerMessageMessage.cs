using NativeAmf;

namespace RemoteData
{
	/// <summary>
	/// Another player's chat line, pushed by the server: the text and the speaker's pers id.
	/// </summary>
	public class PlayerMessageMessage : RemoteMessage
	{
		public string message;
		public string persId;

		public override void Deserialize()
		{
			message = GetString("message");
			persId = GetString("pers_id");
		}

		public override AmfPtr Serialize()
		{
			source = AmfPlugin.CreateNew();
			WriteString("message", message);
			WriteString("pers_id", persId);
			return source;
		}

		public override string ToString()
		{
			return string.Format("PlayerMessageMessage: message: {0}; persId: {1};", message, persId);
		}
	}
}
