using System.Globalization;
using UnityEngine;

/// <summary>
/// Vector helpers for content values.
/// </summary>
public static class Vector3Utils
{
    /// <summary>
    /// Reads "x;y;z" (any separator); a missing or unreadable component is 0, so an empty text
    /// gives Vector3.zero.
    /// </summary>
    public static Vector3 SafeParse(string text, char separator)
    {
        var values = new float[3];
        var parts = (text ?? string.Empty).Split(separator);
        for (var i = 0; i < parts.Length && i < 3; i++)
        {
            float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out values[i]);
        }
        return new Vector3(values[0], values[1], values[2]);
    }

    /// <summary>
    /// The "x;y;z" text that SafeParse reads back.
    /// </summary>
    public static string ToString(Vector3 vector)
    {
        return string.Format(CultureInfo.InvariantCulture, "{0};{1};{2}", vector.x, vector.y, vector.z);
    }

    /// <summary>
    /// The size grown by the amount on each axis.
    /// </summary>
    public static Vector3 AddSize(Vector3 size, float amount)
    {
        return size + Vector3.one * amount;
    }

    public static float GetDistance(Vector2 from, Vector2 to)
    {
        return Vector2.Distance(from, to);
    }
}
