using SolleTo.Content;

namespace GameOptionsModule
{
	/// <summary>
	/// A language the player can choose: its id and flag icon.
	/// </summary>
	public class LangSelectEntries : ContentItem
	{
		public string lang_id;
		public string icon;

		public override void Deserialize()
		{
			lang_id = TryGetString("lang_id", "");
			stringKey = lang_id;
			icon = TryGetString("icon", "");
			base.Deserialize();
		}

		/// <summary>
		/// Empty when the language has no icon.
		/// </summary>
		public string GetFullIconPath()
		{
			return string.IsNullOrEmpty(icon) ? string.Empty : "content/langs/" + icon;
		}
	}
}
