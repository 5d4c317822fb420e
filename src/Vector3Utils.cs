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
}
