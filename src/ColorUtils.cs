using System.Globalization;
using UnityEngine;

/// <summary>
/// Colours as hex text: "RRGGBB" or "RRGGBBAA", without '#'.
/// </summary>
public static class ColorUtils
{
    /// <summary>
    /// Six digits give an opaque colour; a text that is not hex gives black.
    /// </summary>
    public static Color HexToColor(string hex)
    {
        uint value;
        if (string.IsNullOrEmpty(hex) || !uint.TryParse(hex.TrimStart('#'), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
        {
            return Color.black;
        }
        if (hex.TrimStart('#').Length <= 6)
        {
            value = (value << 8) | 0xFF;
        }
        return new Color(((value >> 24) & 0xFF) / 255f, ((value >> 16) & 0xFF) / 255f, ((value >> 8) & 0xFF) / 255f, (value & 0xFF) / 255f);
    }

    /// <summary>
    /// Eight digits, alpha last, as ColorScheme stores them.
    /// </summary>
    public static string ColorToHex(Color color)
    {
        return string.Format("{0:X2}{1:X2}{2:X2}{3:X2}", Channel(color.r), Channel(color.g), Channel(color.b), Channel(color.a));
    }

    private static int Channel(float value)
    {
        return Mathf.RoundToInt(Mathf.Clamp01(value) * 255f);
    }
}
