using SolleTo.Content;

namespace InventoryModule
{
	/// <summary>
	/// One weapon type: the action button's icon and picture (under content/weapon_types/).
	/// </summary>
	public class WeaponTypesEntries : ContentItem
	{
		public int Id { get; set; }

		public string Icon { get; set; }

		public string Picture { get; set; }

		public override void Deserialize()
		{
			Id = TryGetInt("id", 0);
			intKey = Id;
			Icon = TryGetString("icon", string.Empty);
			Picture = TryGetString("picture", string.Empty);
			base.Deserialize();
		}

		public string GetFullPicturePath()
		{
			return "content/weapon_types/" + Picture;
		}
	}
}
