using Newtonsoft.Json.Linq;

namespace SolleTo.Content
{
	/// <summary>
	/// One row of a content table. Deserialize reads the row's values by key into the subclass's
	/// fields and sets intKey or stringKey, the key its map files the row under. A key the row
	/// lacks gives the default.
	/// </summary>
	public class ContentItem
	{
		public int intKey;
		public string stringKey;

		private JObject data_;

		public virtual void Deserialize()
		{
		}

		public int TryGetInt(string key, int defaultValue = 0)
		{
			var value = Get(key);
			return value == null ? defaultValue : value.Value<int>();
		}

		public float TryGetFloat(string key, float defaultValue = 0f)
		{
			var value = Get(key);
			return value == null ? defaultValue : value.Value<float>();
		}

		public string TryGetString(string key, string defaultValue = null)
		{
			var value = Get(key);
			return value == null ? defaultValue : value.Value<string>();
		}

		internal void SetData(JObject data)
		{
			data_ = data;
		}

		private JToken Get(string key)
		{
			JToken value;
			if (data_ == null || key == null || !data_.TryGetValue(key, out value) || value.Type == JTokenType.Null)
			{
				return null;
			}
			return value;
		}
	}
}
