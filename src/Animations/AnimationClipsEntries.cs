using SolleTo.Content;

namespace Animations {
	/// <summary>
	/// A row of the "animation_clips" table, by id: an animation clip an effect or a cast plays.
	/// </summary>
	public class AnimationClipsEntries : ContentItem {
		public int id;

		public string ClipName { get; set; }

		public override void Deserialize() {
			id = TryGetInt(AnimationsContentKeys.id);
			intKey = id;
			ClipName = TryGetString("clip_name", string.Empty);
			base.Deserialize();
		}
	}
}
