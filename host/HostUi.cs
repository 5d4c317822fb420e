// The host's eyes and hands on the NGUI screen: prints the active UI under the UI root and finds
// widgets by name for clicks and presses.
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class HostUi
{
    /// <summary>
    /// The active objects under each UI root, indented by depth, one a line: the name, then the
    /// label's text in quotes or the sprite's name in brackets. Objects with no label or sprite
    /// text, in them or under them, are left out.
    /// </summary>
    public static string Screen()
    {
        var text = new StringBuilder();
        foreach (var root in UiRoots())
        {
            Print(root.transform, 0, text);
        }
        return text.ToString();
    }

    /// <summary>
    /// The first active object, under the UI roots first, whose name (without "(Clone)") is the
    /// given name or whose path ends with it ("Parent/Child").
    /// </summary>
    public static GameObject Find(string name)
    {
        var roots = UiRoots().Concat(EngineHost.RootObjects.Where(g => g.activeInHierarchy && g.GetComponent<UIRootHierarchy>() == null));
        foreach (var root in roots)
        {
            var found = Find(root.transform, "", name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Sends the click to the named object, as NGUI does on a tap; false when there is none.
    /// </summary>
    public static bool Click(string name)
    {
        var target = Find(name);
        target?.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        return target != null;
    }

    /// <summary>
    /// Holds the named object down (pressed true) or lets it go; false when there is none.
    /// </summary>
    public static bool Press(string name, bool pressed)
    {
        var target = Find(name);
        target?.SendMessage("OnPress", pressed, SendMessageOptions.DontRequireReceiver);
        return target != null;
    }

    private static IEnumerable<GameObject> UiRoots()
    {
        return EngineHost.RootObjects.Where(g => g.activeInHierarchy && g.GetComponent<UIRootHierarchy>() != null);
    }

    private static string NameOf(Transform t)
    {
        var name = t.name;
        return name.EndsWith("(Clone)") ? name.Substring(0, name.Length - "(Clone)".Length) : name;
    }

    private static string Content(GameObject go)
    {
        var label = go.GetComponent<UILabel>();
        if (label != null && label.enabled && label.text.Length > 0)
        {
            return " \"" + label.text + "\"";
        }
        var sprite = go.GetComponent<UISprite>();
        if (sprite != null && sprite.enabled && sprite.spriteName.Length > 0)
        {
            return " [" + sprite.spriteName + "]";
        }
        var slider = go.GetComponent<UISlider>();
        if (slider != null && slider.enabled)
        {
            return " (" + Mathf.RoundToInt(slider.value * 100) + "%)";
        }
        return null;
    }

    private static bool Print(Transform t, int depth, StringBuilder text)
    {
        if (!t.gameObject.activeSelf)
        {
            return false;
        }
        var children = new StringBuilder();
        var any = false;
        for (var i = 0; i < t.childCount; i++)
        {
            any |= Print(t.GetChild(i), depth + 1, children);
        }
        var content = Content(t.gameObject);
        if (content == null && !any && depth > 0)
        {
            return false;
        }
        text.Append(' ', depth * 2).Append(NameOf(t)).Append(content).AppendLine();
        text.Append(children);
        return true;
    }

    private static GameObject Find(Transform t, string parentPath, string name)
    {
        if (!t.gameObject.activeSelf)
        {
            return null;
        }
        var path = parentPath.Length == 0 ? NameOf(t) : parentPath + "/" + NameOf(t);
        if (path == name || path.EndsWith("/" + name))
        {
            return t.gameObject;
        }
        for (var i = 0; i < t.childCount; i++)
        {
            var found = Find(t.GetChild(i), path, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }
}
