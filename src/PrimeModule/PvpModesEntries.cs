using SolleTo.Content;

namespace PrimeModule
{
	/// <summary>
	/// One PvP mode (7 deathmatch, 8 team deathmatch) and its title.
	/// </summary>
	public class PvpModesEntries : ContentItem
	{
		public int id;

		public string Title { get; set; }

		public override void Deserialize()
		{
			id = TryGetInt("id", 0);
			intKey = id;
			Title = TryGetString("title", string.Empty);
			base.Deserialize();
		}
	}
}
