// Stand-in for Unity's prefab assets: reads the plain-text prefab files of Resources into inactive template GameObjects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// A prefab file "&lt;Name&gt;.prefab" describes the root GameObject (named Name): one line per component,
    /// the component type's full name, then space-separated field=value pairs ("..." quotes a value with spaces;
    /// empty lines and lines starting with '#' are skipped). A line that starts with a child path ending in '/'
    /// ("a/b/") puts its component on that child, made if missing. A value for a GameObject, Component or other asset
    /// field is such a child path (under the line's object), a Resources path (or a path beside this prefab), for an
    /// array or List field a comma-separated list of them;
    /// other values are parsed as int, float, bool, string or enum. Like Unity's deserialization, null strings,
    /// arrays, lists and [Serializable] class fields of the components become empty ones.
    /// </summary>
    internal static class PrefabLoader
    {
        private const int BlankChildDepth = 4;
        private const int DefaultsDepth = 7;

        private static readonly Dictionary<string, GameObject> loaded_ = new Dictionary<string, GameObject>();
        private static readonly Dictionary<string, Type> types_ = new Dictionary<string, Type>();

        /// <summary>The template for the file: not in the scene, so its components get no messages until it is instantiated.</summary>
        internal static GameObject Load(string file)
        {
            if (loaded_.TryGetValue(file, out GameObject cached) && cached != null)
            {
                return cached;
            }
            var root = new GameObject(Path.GetFileNameWithoutExtension(file), false) { isPrefab_ = true };
            loaded_[file] = root;
            string dir = Path.GetDirectoryName(Path.GetRelativePath(Resources.Root, file)).Replace('\\', '/');
            Fill(root, File.ReadAllLines(file), dir, file);
            return root;
        }

        /// <summary>A template read from prefab text that is not a file of Resources (an asset bundle's content).</summary>
        internal static GameObject Parse(string name, string text)
        {
            var root = new GameObject(name, false) { isPrefab_ = true };
            Fill(root, text.Split('\n'), string.Empty, name);
            return root;
        }

        private static void Fill(GameObject root, string[] lines, string dir, string source)
        {
            for (int n = 0; n < lines.Length; n++)
            {
                string line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#", StringComparison.Ordinal))
                {
                    continue;
                }
                List<string> tokens = Tokenize(line);
                GameObject target = root;
                if (tokens[0].EndsWith("/", StringComparison.Ordinal))
                {
                    target = Child(root, tokens[0]);
                    tokens.RemoveAt(0);
                }
                Type type = FindType(tokens[0]);
                if (type == null || !typeof(Component).IsAssignableFrom(type))
                {
                    Debug.LogError(source + ":" + (n + 1) + ": unknown component type " + tokens[0]);
                    continue;
                }
                Component existing = target.GetComponent(type);
                Component component = existing != null && existing.GetType() == type ? existing : target.AddComponent(type);
                FillDefaults(component, 0);
                for (int i = 1; i < tokens.Count; i++)
                {
                    SetField(component, tokens[i], dir, source + ":" + (n + 1));
                }
            }
        }

        /// <summary>
        /// Gives each unset GameObject or Component field of a freshly instantiated prefab component a blank child
        /// named after the field, carrying a component of the field's type (whose own unset fields get the same, a few levels deep);
        /// a child of that name that the prefab file made is taken instead of a blank one.
        /// </summary>
        internal static void AddBlankChildren(Component component, int depth)
        {
            foreach (FieldInfo f in SerializedFields.Of(component.GetType()))
            {
                Type type = f.FieldType;
                bool isGameObject = type == typeof(GameObject);
                if (!isGameObject && (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract
                    || type == typeof(Component) || type == typeof(Behaviour) || type == typeof(MonoBehaviour)))
                {
                    continue;
                }
                if (f.GetValue(component) as Object != null)
                {
                    continue;
                }
                GameObject child = Child(component.gameObject, f.Name);
                object value;
                if (isGameObject)
                {
                    value = child;
                }
                else if (type == typeof(Transform))
                {
                    value = child.transform;
                }
                else if (child.GetComponent(type) != null)
                {
                    value = child.GetComponent(type);
                }
                else
                {
                    Component added = child.AddComponent(type);
                    FillDefaults(added, 0);
                    if (depth < BlankChildDepth)
                    {
                        AddBlankChildren(added, depth + 1);
                    }
                    value = added;
                }
                f.SetValue(component, value);
            }
        }

        internal static void Clear()
        {
            loaded_.Clear();
        }

        /// <summary>The child at the path ("a/b/") under parent, made with the missing objects along it.</summary>
        private static GameObject Child(GameObject parent, string path)
        {
            foreach (string name in path.Split('/', StringSplitOptions.RemoveEmptyEntries))
            {
                Transform child = parent.transform.Find(name);
                if (child == null)
                {
                    child = new GameObject(name, false).transform;
                    child.SetParentSilently(parent.transform, false);
                }
                parent = child.gameObject;
            }
            return parent;
        }

        private static void FillDefaults(object target, int depth)
        {
            foreach (FieldInfo f in SerializedFields.Of(target.GetType()))
            {
                if (f.GetValue(target) != null)
                {
                    continue;
                }
                Type type = f.FieldType;
                Type element = SerializedFields.ElementType(type);
                if (type == typeof(string))
                {
                    f.SetValue(target, string.Empty);
                }
                else if (element != null)
                {
                    f.SetValue(target, type.IsArray ? Array.CreateInstance(element, 0) : Activator.CreateInstance(type));
                }
                else if (SerializedFields.IsSerializableClass(type) && depth < DefaultsDepth)
                {
                    object value = SerializedFields.CreateInstance(type);
                    FillDefaults(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        private static void SetField(Component component, string token, string dir, string where)
        {
            int eq = token.IndexOf('=');
            string fieldName = eq < 0 ? token : token.Substring(0, eq);
            FieldInfo field = SerializedFields.Find(component.GetType(), fieldName);
            if (eq < 0 || field == null)
            {
                Debug.LogError(where + ": " + component.GetType().Name + " has no serialized field " + fieldName);
                return;
            }
            try
            {
                field.SetValue(component, Parse(field.FieldType, token.Substring(eq + 1), dir, component.gameObject));
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
                Debug.LogError(where + ": bad value for " + fieldName + ": " + e.Message);
            }
        }

        private static object Parse(Type type, string text, string dir, GameObject owner)
        {
            Type element = SerializedFields.ElementType(type);
            if (element != null)
            {
                string[] items = text.Length == 0 ? new string[0] : text.Split(',');
                IList list = type.IsArray ? Array.CreateInstance(element, items.Length) : (IList)Activator.CreateInstance(type);
                for (int i = 0; i < items.Length; i++)
                {
                    object item = Parse(element, items[i].Trim(), dir, owner);
                    if (type.IsArray)
                    {
                        list[i] = item;
                    }
                    else
                    {
                        list.Add(item);
                    }
                }
                return list;
            }
            if (type == typeof(string))
            {
                return text;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text, true);
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                Object asset;
                if (text.EndsWith("/", StringComparison.Ordinal))
                {
                    Transform child = owner.transform.Find(text.TrimEnd('/'));
                    asset = child == null || type == typeof(GameObject) ? child?.gameObject : child.GetComponent(type);
                }
                else
                {
                    asset = Resources.Load(text, type);
                }
                if (asset == null && dir.Length > 0)
                {
                    asset = Resources.Load(dir + "/" + text, type);
                }
                if (asset == null)
                {
                    Debug.LogError("Prefab reference " + text + " (" + type.Name + ") not found in Resources");
                }
                return asset;
            }
            if (type.IsPrimitive)
            {
                return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            }
            throw new FormatException("a " + type.Name + " field cannot be set from text");
        }

        private static List<string> Tokenize(string line)
        {
            var tokens = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            bool started = false;
            foreach (char ch in line)
            {
                if (ch == '"')
                {
                    quoted = !quoted;
                    started = true;
                }
                else if (char.IsWhiteSpace(ch) && !quoted)
                {
                    if (started)
                    {
                        tokens.Add(current.ToString());
                        current.Clear();
                        started = false;
                    }
                }
                else
                {
                    current.Append(ch);
                    started = true;
                }
            }
            if (started)
            {
                tokens.Add(current.ToString());
            }
            return tokens;
        }

        /// <summary>A type by full name, searched in every loaded assembly.</summary>
        private static Type FindType(string fullName)
        {
            if (types_.TryGetValue(fullName, out Type type))
            {
                return type;
            }
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName, false);
                if (type != null)
                {
                    break;
                }
            }
            if (type != null)
            {
                types_[fullName] = type;
            }
            return type;
        }
    }
}
