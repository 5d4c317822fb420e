// Stand-in for UnityEngine's JsonUtility: JSON to and from the serialized fields of plain [Serializable] objects.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Reads and writes public and [SerializeField] fields (not properties); nested [Serializable] classes and structs,
    /// arrays and List&lt;T&gt; are followed; enums are numbers; keys missing from the JSON leave fields as they are.
    /// </summary>
    public static class JsonUtility
    {
        private const int MaxDepth = 10;

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));

        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return type.IsValueType ? Activator.CreateInstance(type) : null;
            }
            object target = SerializedFields.CreateInstance(type);
            FromJsonOverwrite(json, target);
            return target;
        }

        public static void FromJsonOverwrite(string json, object objectToOverwrite)
        {
            using (JsonDocument doc = JsonDocument.Parse(json, new JsonDocumentOptions { AllowTrailingCommas = true }))
            {
                if (doc.RootElement.ValueKind != JsonValueKind.Object)
                {
                    throw new ArgumentException("JSON must represent an object type.");
                }
                ReadInto(objectToOverwrite, doc.RootElement, 0);
            }
        }

        public static string ToJson(object obj) => ToJson(obj, false);

        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null)
            {
                return string.Empty;
            }
            var sb = new StringBuilder();
            WriteObject(sb, obj, prettyPrint, 0);
            return sb.ToString();
        }

        private static void ReadInto(object target, JsonElement json, int depth)
        {
            foreach (FieldInfo f in SerializedFields.Of(target.GetType()))
            {
                if (typeof(Object).IsAssignableFrom(f.FieldType) || !json.TryGetProperty(f.Name, out JsonElement value))
                {
                    continue;
                }
                f.SetValue(target, Read(value, f.FieldType, f.GetValue(target), depth));
            }
        }

        private static object Read(JsonElement json, Type type, object existing, int depth)
        {
            if (type == typeof(string))
            {
                return json.ValueKind == JsonValueKind.String ? json.GetString()
                    : json.ValueKind == JsonValueKind.Null ? null : json.GetRawText();
            }
            if (type == typeof(bool))
            {
                return json.ValueKind == JsonValueKind.True || (json.ValueKind == JsonValueKind.Number && json.GetDouble() != 0);
            }
            if (type.IsEnum)
            {
                return json.ValueKind == JsonValueKind.String
                    ? Enum.Parse(type, json.GetString(), true)
                    : Enum.ToObject(type, (long)json.GetDouble());
            }
            if (type.IsPrimitive)
            {
                double number = json.ValueKind == JsonValueKind.String
                    ? double.Parse(json.GetString(), CultureInfo.InvariantCulture)
                    : json.GetDouble();
                if (type == typeof(float) || type == typeof(double))
                {
                    return Convert.ChangeType(number, type, CultureInfo.InvariantCulture);
                }
                return type == typeof(char) ? (object)(char)number : Convert.ChangeType(Math.Truncate(number), type, CultureInfo.InvariantCulture);
            }
            Type element = SerializedFields.ElementType(type);
            if (element != null)
            {
                int count = json.ValueKind == JsonValueKind.Array ? json.GetArrayLength() : 0;
                IList list = type.IsArray ? Array.CreateInstance(element, count) : (IList)Activator.CreateInstance(type);
                int i = 0;
                if (count > 0)
                {
                    foreach (JsonElement item in json.EnumerateArray())
                    {
                        object value = Read(item, element, null, depth + 1);
                        if (type.IsArray)
                        {
                            list[i++] = value;
                        }
                        else
                        {
                            list.Add(value);
                        }
                    }
                }
                return list;
            }
            if (json.ValueKind == JsonValueKind.Object && depth < MaxDepth && (type.IsValueType || SerializedFields.IsSerializableClass(type)))
            {
                object target = type.IsValueType ? existing ?? Activator.CreateInstance(type) : SerializedFields.CreateInstance(type);
                ReadInto(target, json, depth + 1);
                return target;
            }
            return existing;
        }

        private static void WriteObject(StringBuilder sb, object obj, bool pretty, int depth)
        {
            sb.Append('{');
            bool first = true;
            foreach (FieldInfo f in SerializedFields.Of(obj.GetType()))
            {
                if (!first)
                {
                    sb.Append(',');
                }
                first = false;
                NewLine(sb, pretty, depth + 1);
                WriteString(sb, f.Name);
                sb.Append(pretty ? ": " : ":");
                WriteValue(sb, f.GetValue(obj), f.FieldType, pretty, depth + 1);
            }
            if (!first)
            {
                NewLine(sb, pretty, depth);
            }
            sb.Append('}');
        }

        private static void WriteValue(StringBuilder sb, object value, Type type, bool pretty, int depth)
        {
            if (typeof(Object).IsAssignableFrom(type))
            {
                sb.Append("{\"instanceID\":").Append((value as Object)?.GetInstanceID() ?? 0).Append('}');
            }
            else if (type == typeof(string))
            {
                WriteString(sb, (string)value ?? string.Empty);
            }
            else if (type == typeof(bool))
            {
                sb.Append((bool)value ? "true" : "false");
            }
            else if (type.IsEnum)
            {
                sb.Append(Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture));
            }
            else if (type == typeof(float))
            {
                sb.Append(((float)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(double))
            {
                sb.Append(((double)value).ToString("R", CultureInfo.InvariantCulture));
            }
            else if (type == typeof(char))
            {
                sb.Append((int)(char)value);
            }
            else if (type.IsPrimitive)
            {
                sb.Append(Convert.ToString(value, CultureInfo.InvariantCulture));
            }
            else if (SerializedFields.ElementType(type) is Type element)
            {
                sb.Append('[');
                int i = 0;
                if (value != null)
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        if (i++ > 0)
                        {
                            sb.Append(',');
                        }
                        NewLine(sb, pretty, depth + 1);
                        WriteValue(sb, item, element, pretty, depth + 1);
                    }
                }
                if (i > 0)
                {
                    NewLine(sb, pretty, depth);
                }
                sb.Append(']');
            }
            else if (depth < MaxDepth)
            {
                WriteObject(sb, value ?? SerializedFields.CreateInstance(type), pretty, depth);
            }
            else
            {
                sb.Append("{}");
            }
        }

        private static void NewLine(StringBuilder sb, bool pretty, int depth)
        {
            if (pretty)
            {
                sb.Append('\n').Append(' ', depth * 4);
            }
        }

        private static void WriteString(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (char c in s)
            {
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    case '\b': sb.Append("\\b"); break;
                    case '\f': sb.Append("\\f"); break;
                    default:
                        if (c < ' ')
                        {
                            sb.Append("\\u").Append(((int)c).ToString("x4"));
                        }
                        else
                        {
                            sb.Append(c);
                        }
                        break;
                }
            }
            sb.Append('"');
        }
    }
}
