// Stand-in for NGUI's NGUITools: the helpers the game calls (components, parents, camera corners).
using UnityEngine;

public static class NGUITools
{
    /// <summary>The component of that type on the object, added when missing.</summary>
    public static T AddMissingComponent<T>(this GameObject go) where T : Component
    {
        T component = go.GetComponent<T>();
        return component != null ? component : go.AddComponent<T>();
    }

    /// <summary>The first component of that type on the object or one of its parents.</summary>
    public static T FindInParents<T>(GameObject go) where T : Component
    {
        for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
        {
            T component = t.GetComponent<T>();
            if (component != null)
            {
                return component;
            }
        }
        return null;
    }

    /// <summary>The corners of what the camera sees, halfway between its clip planes: bottom-left, top-left, top-right, bottom-right.</summary>
    public static Vector3[] GetWorldCorners(Camera cam)
    {
        float z = Mathf.Lerp(cam.nearClipPlane, cam.farClipPlane, 0.5f);
        return new[]
        {
            cam.ViewportToWorldPoint(new Vector3(0f, 0f, z)),
            cam.ViewportToWorldPoint(new Vector3(0f, 1f, z)),
            cam.ViewportToWorldPoint(new Vector3(1f, 1f, z)),
            cam.ViewportToWorldPoint(new Vector3(1f, 0f, z))
        };
    }
}
