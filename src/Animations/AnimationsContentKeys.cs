namespace Animations {
	public class AnimationsContentKeys {
		public static string animations;
		public static string id;

		/// <summary>
		/// The keys are null until this runs; AnimationsContentMap calls it first.
		/// </summary>
		public static void Deserialize() {
			animations = "animations";
			id = "id";
		}
	}
}
