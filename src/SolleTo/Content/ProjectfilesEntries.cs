/*
 * Reads one project file entry whose fields are all strings, keys it by its string id, and builds
 * a path by prefixing filename with a fixed path.
 */
using SolleTo.Content;

namespace SolleTo.Content
{
	public class ProjectFilesEntries : ContentItem
	{
		public string id;
		public string name;
		public string filename;
		public string bundle;

		public override void Deserialize()
		{
			id = TryGetString(SolleToContentKeys.id, string.Empty);
			// stringKey is filled before base.Deserialize is called, so the base step sees the
			// key.
			stringKey = id;
			name = TryGetString(SolleToContentKeys.name, string.Empty);
			filename = TryGetString(SolleToContentKeys.filename, string.Empty);
			bundle = TryGetString(SolleToContentKeys.bundle, string.Empty);
			base.Deserialize();
		}

		public string GetFullnamePath()
		{
			return SolleToContentKeys.GetFullnamePath23 + filename;
		}
	}
}
