/*
 * Wraps text in NGUI color markup, so that a label with markup enabled draws the text in the given
 * color.
 */
using UnityEngine;

namespace GuiElementsModule
{
    public class BBUtils
    {
        public BBUtils()
        {
        }

        public static string SetColor(string text, Color color)
        {
            string colorHex = ColorUtils.ColorToHex(color);
            // For example, text "Hi" with a color whose hex is "FF0000" becomes "[FF0000]Hi[-]".
            // The "[-]" restores the previous color.
            return string.Format("[{0}]{1}[-]", colorHex, text);
        }

        /// <summary>
        /// The string overload inserts the color as given, so it must already be a hex value NGUI
        /// accepts.
        /// </summary>
        public static string SetColor(string text, string color)
        {
            return string.Format("[{0}]{1}[-]", color, text);
        }
    }
}
