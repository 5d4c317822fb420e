/*
 * Serializable data classes matching a version-info JSON document. The document holds per-platform
 * build entries, per-bundle build entries with maintenance fields, and a deploy string.
 */
namespace SolleTo.Content
{
	[System.Serializable]
	public class ContentPlatformInfo
	{
		public string build;
		public string build_min;
		public string url;
		public string pf;
	}
	[System.Serializable]
	public class ContentBundleInfo
	{
		public string build;
		public string build_min;
		public string pf;
		public string url;
		public string bid;
		public string content_url;
		public int maintenance;
		public int maintenance_time;
	}
	[System.Serializable]
	public class ContentVersionInfo
	{
		public ContentPlatformInfo[] builds;
		public ContentBundleInfo[] bundle_builds;
		public string deploy;
	}
}
