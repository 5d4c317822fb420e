// The stand-in game server: converts between the AMF3 messages of the wire and the JSON nodes the server works with.
using System;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Nodes;
using NativeAmf;

namespace GameServer
{
	/// <summary>
	/// A JSON object as one AMF3 object and back. Whole JSON numbers within the int range go as AMF
	/// ints, the rest as doubles.
	/// </summary>
	public static class AmfJson
	{
		public static byte[] Write(JsonObject message)
		{
			return Amf3Writer.Write((AmfNode) ToAmf(message));
		}

		/// <summary>
		/// Throws FormatException for bytes that are not one AMF3 object.
		/// </summary>
		public static JsonObject Read(byte[] data)
		{
			return ToJson(Amf3Reader.Read(data, 0, data.Length)) as JsonObject
				?? throw new FormatException("The message is not an AMF3 object.");
		}

		private static object ToAmf(JsonNode json)
		{
			switch (json)
			{
				case null:
					return null;
				case JsonObject jsonObject:
					var node = new AmfNode();
					foreach (var member in jsonObject)
					{
						node.Members[member.Key] = ToAmf(member.Value);
					}
					return node;
				case JsonArray jsonArray:
					var array = new AmfNode { IsArray = true };
					foreach (var item in jsonArray)
					{
						array.Dense.Add(ToAmf(item));
					}
					return array;
			}
			var value = json.AsValue();
			switch (value.GetValueKind())
			{
				case JsonValueKind.String:
					return value.GetValue<string>();
				case JsonValueKind.True:
					return true;
				case JsonValueKind.False:
					return false;
			}
			int whole;
			return value.TryGetValue(out whole) ? whole : (object) value.GetValue<double>();
		}

		private static JsonNode ToJson(object amf)
		{
			switch (amf)
			{
				case AmfNode node when node.IsArray && node.Members.Count == 0:
					return new JsonArray(node.Dense.Select(ToJson).ToArray());
				case AmfNode node:
					var jsonObject = new JsonObject();
					foreach (var member in node.Members)
					{
						jsonObject[member.Key] = ToJson(member.Value);
					}
					return jsonObject;
				case int i:
					return i;
				case double d:
					return d;
				case bool b:
					return b;
				case string s:
					return s;
				case byte[] bytes:
					return Convert.ToBase64String(bytes);
			}
			return null;
		}
	}
}
