using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;

namespace SolleTo.Content
{
	/// <summary>
	/// Loads the content at the start: every content map of the game reads its settings, then
	/// every one its tables. A table is StreamingAssets/content/&lt;name&gt;.json, an array of rows
	/// or, for settings, one object; a table the data lacks is reported as CONTENT_MISSING_DATA
	/// and read as empty.
	/// </summary>
	public static class ContentLoader
	{
		/// <summary>
		/// Tables read during Load, so that each file is parsed and reported once a load.
		/// </summary>
		private static Dictionary<string, JToken> tables_;

		public static void Load()
		{
			tables_ = new Dictionary<string, JToken>();
			var maps = AssemblyScanner.CreateInstances<ContentMapBase>();
			foreach (var map in maps)
			{
				map.DeserializeSettings();
			}
			foreach (var map in maps)
			{
				map.Deserialize();
			}
			tables_ = null;
		}

		/// <summary>
		/// The parsed table, or null when the data lacks it.
		/// </summary>
		internal static JToken ReadTable(string name)
		{
			JToken table;
			if (tables_ != null && tables_.TryGetValue(name, out table))
			{
				return table;
			}
			var path = Path.Combine(Application.streamingAssetsPath, "content", name + ".json");
			table = File.Exists(path) ? JToken.Parse(File.ReadAllText(path)) : null;
			if (table == null)
			{
				Exc.Report(ExcMap.CONTENT_MISSING_DATA, "Missing content table", name, path);
			}
			if (tables_ != null)
			{
				tables_[name] = table;
			}
			return table;
		}
	}
}
