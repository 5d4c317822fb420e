using Newtonsoft.Json.Linq;
using SolleTo.Content;

namespace ContentSettingsModule
{
	/// <summary>
	/// An entry of the game settings: a new one reads the content's one "settings" object, so its
	/// Deserialize picks up the shipped values.
	/// </summary>
	public class SettingsItem : ContentItem
	{
		public SettingsItem()
		{
			SetData(ContentLoader.ReadTable("settings") as JObject);
		}
	}
}
