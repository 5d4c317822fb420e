/*
 * Ping reply carrying one message string, written to and read from AMF under the key "message";
 * Serialize starts a new AMF object in source_ on each call.
 */
using NativeAmf;

namespace RemoteDataModule
{
	public class PingResponse : RemoteMessage
	{
		public string message;

		public PingResponse(string message)
		{
			this.message = message;
		}

		public PingResponse(){}

		public override void Deserialize()
		{
			message = GetString("message", false);
		}

		public override AmfPtr Serialize()
		{			
			source_ = AmfPlugin.CreateNew ();

			WriteString ("message", message);

			return source_;
		}

		public override string ToString()
		{
			return $"PingResponse: message: {message};";
		}
	}
}
