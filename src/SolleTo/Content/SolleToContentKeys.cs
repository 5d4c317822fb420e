namespace SolleTo.Content
{
	/// <summary>
	/// Table names, column names and folder prefixes of SolleToContentMap. Every field stays null
	/// until Deserialize runs.
	/// </summary>
	public class SolleToContentKeys
	{
		public static string GetFullnamePath23;
		public static string GetFullPath44;
		public static string id;
		public static string name;
		public static string filename;
		public static string bundle;
		public static string atlas;
		public static string file_path;
		public static string exceptions;
		public static string project_files;
		public static string icons;

		public static void Deserialize()
		{
			GetFullnamePath23 = "content/project_files/";
			GetFullPath44 = "content/icons/";
			id = "id";
			name = "name";
			filename = "filename";
			bundle = "bundle";
			atlas = "atlas";
			file_path = "file_path";
			exceptions = "exceptions";
			project_files = "project_files";
			icons = "icons";
		}
	}
}
