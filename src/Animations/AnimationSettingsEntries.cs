using SolleTo.Content;

namespace Animations {
	/// <summary>
	/// The animations' part of the "settings" table (no key is read yet).
	/// </summary>
	public class AnimationSettingsEntries : ContentItem {
	}
}
