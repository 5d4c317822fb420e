using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace SolleTo.Content
{
	/// <summary>
	/// A content map: DeserializeSettings and Deserialize fill its static tables, each read by name
	/// through ContentLoader. A table the data lacks gives an empty map.
	/// </summary>
	public abstract class ContentMapBase
	{
		public virtual void Deserialize()
		{
		}

		public virtual void DeserializeSettings()
		{
		}

		/// <summary>
		/// The table's rows keyed by intKey; a later row with the same key replaces the earlier.
		/// </summary>
		protected Dictionary<int, T> ReadInt<T>(string table) where T : ContentItem, new()
		{
			var result = new Dictionary<int, T>();
			foreach (var item in Read<T>(table))
			{
				result[item.intKey] = item;
			}
			return result;
		}

		/// <summary>
		/// The table's rows keyed by stringKey; a row without one is keyed by "".
		/// </summary>
		protected Dictionary<string, T> ReadString<T>(string table) where T : ContentItem, new()
		{
			var result = new Dictionary<string, T>();
			foreach (var item in Read<T>(table))
			{
				result[item.stringKey ?? string.Empty] = item;
			}
			return result;
		}

		/// <summary>
		/// One entry read from a table that is one object of key to value, such as "settings".
		/// </summary>
		protected T FillSettings<T>(string table) where T : ContentItem, new()
		{
			var item = new T();
			item.SetData(ContentLoader.ReadTable(table) as JObject);
			item.Deserialize();
			return item;
		}

		private static List<T> Read<T>(string table) where T : ContentItem, new()
		{
			var items = new List<T>();
			var rows = ContentLoader.ReadTable(table) as JArray;
			if (rows == null)
			{
				return items;
			}
			foreach (var row in rows)
			{
				var item = new T();
				item.SetData(row as JObject);
				item.Deserialize();
				items.Add(item);
			}
			return items;
		}
	}
}
