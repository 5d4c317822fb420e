/*
 * Loads the online module's settings into a static entry each time content settings are
 * deserialized. Ticks default to 0.1, and environment variables can override the ports and choose
 * the transport.
 */
using ContentSettingsModule;
using SolleTo;
using SolleTo.Content;

namespace OnlineModule
{
	public class OnlineContentMap : ContentMapBase
	{
		/// <summary>
		/// A fresh entry replaces this one on every DeserializeSettings call, so references held
		/// elsewhere keep the old values.
		/// </summary>
		public static OnlineModuleEntry OnlineModule;

		public override void DeserializeSettings()
		{
			OnlineModule = new OnlineModuleEntry();
			OnlineModule.Deserialize();
		}
	}

	public class OnlineModuleEntry : SettingsItem
	{
		public float networkPlayerSendTick = 0.1f;
		public float networkMobsSendTick = 0.1f;
		public float networkPlayerRecieveTick = 0.1f;		
		public string gameServer;
		public int gameServerTcpPort;
		public int gameServerHttpPort;
		/// <summary>
		/// The connection goes over HTTP, not the socket.
		/// </summary>
		public bool http;
		
		public override void Deserialize()
		{	
			networkPlayerSendTick = TryGetFloat("networkPlayerSendTick", 0.1f);	
			networkMobsSendTick = TryGetFloat("networkMobsSendTick", 0.1f);
			networkPlayerRecieveTick = TryGetFloat("networkPlayerRecieveTick", 0.1f);	
			// The game server; the host and the tests may give other ports in these environment variables.
			gameServer = TryGetString("gameServer");
			gameServerTcpPort = GetPort("gameServerTcpPort", "GAME_SERVER_PORT");
			gameServerHttpPort = GetPort("gameServerHttpPort", "GAME_SERVER_HTTP_PORT");
			// Only the exact text "http" turns this on; an unset variable or any other value
			// leaves it false.
			http = System.Environment.GetEnvironmentVariable("GAME_SERVER_TRANSPORT") == "http";
			
			base.Deserialize();
		}

		private int GetPort(string key, string variable)
		{
			int port;
			// The environment wins when it parses: "7000" gives 7000, while an unset or
			// non-integer value falls back to the settings key.
			return int.TryParse(System.Environment.GetEnvironmentVariable(variable), out port) ? port : TryGetInt(key);
		}
	}
}
