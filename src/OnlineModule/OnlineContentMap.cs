using ContentSettingsModule;
using SolleTo;

namespace OnlineModule
{
	public class OnlineContentMap : ContentMapBase
	{
		public static OnlineModuleEntry OnlineModule;

		public override void DeserializeSettings()
		{
			// Each settings load replaces the shared static entry.
			OnlineModule = new OnlineModuleEntry();
			OnlineModule.Deserialize();
		}
	}

	public class OnlineModuleEntry : SettingsItem
	{
		public float networkPlayerSendTick = 0.1f;
		public float networkMobsSendTick = 0.1f;
		public float networkPlayerRecieveTick = 0.1f;		
		
		public override void Deserialize()
		{	
			// Missing keys fall back to 0.1, matching the field defaults.
			networkPlayerSendTick = TryGetFloat("networkPlayerSendTick", 0.1f);	
			networkMobsSendTick = TryGetFloat("networkMobsSendTick", 0.1f);
			networkPlayerRecieveTick = TryGetFloat("networkPlayerRecieveTick", 0.1f);	
			
			base.Deserialize();
		}
	}
}
