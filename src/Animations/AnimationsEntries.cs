using SolleTo.Content;

namespace Animations {
	/// <summary>
	/// A row of the "animations" table, by id.
	/// </summary>
	public class AnimationsEntries : ContentItem {
		public int id;

		public override void Deserialize() {
			id = TryGetInt(AnimationsContentKeys.id);
			intKey = id;
			base.Deserialize();
		}
	}
}
