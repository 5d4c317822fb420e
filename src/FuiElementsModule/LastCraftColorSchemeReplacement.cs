/*
 * Overrides the shared ColorScheme values with this color palette. The three Color fields are
 * converted from hex when the class is first used. Setup writes them and a set of hex strings into
 * ColorScheme's static members, so only code that reads ColorScheme after Setup sees the new
 * colors.
 */
using GuiElementsModule;
using UnityEngine;

namespace FuiElementsModule
{
    public class LastCraftColorSchemeReplacement
    {
        public static Color lcYellow = ColorUtils.HexToColor("F8C750");
        public static Color lcGreen = ColorUtils.HexToColor("AEFF4E");
        public static Color lcGrayText = ColorUtils.HexToColor("D2D2D2FF");

        public LastCraftColorSchemeReplacement()
        {
        }

        public static void Setup()
        {
            ColorScheme.playerNicknameColor = lcYellow;
            ColorScheme.mobNicknameColor = lcGreen;
            ColorScheme.textColor = lcGrayText;
            // The hex strings below are eight-digit RRGGBBAA values; the Color fields above use
            // both six- and eight-digit forms.
            ColorScheme.WHITE = "FFFFFFFF";
            ColorScheme.BLUE = "9CD1E7FF";
            ColorScheme.LIGHT_BLUE = "9DD0E8FF";
            ColorScheme.RED = "EA6D50FF";
            ColorScheme.YELLOW = "FFCB4EFF";
            ColorScheme.ORANGE = "E5AB1DFF";
            ColorScheme.GREEN = "AEFF4BFF";
            ColorScheme.GRAY = "B0B0B0FF";
            ColorScheme.LIGHT_GRAY = "3C3C3CFF";
            ColorScheme.DARK_GRAY = "2C2C2CFF";
            ColorScheme.BACKGROUND_COLOR = "424242FF";
        }
    }
}
