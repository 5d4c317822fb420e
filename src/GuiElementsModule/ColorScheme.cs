/*
 * Holds shared UI colours, sprite names and colour strings of eight hex digits. All fields are
 * public static and not readonly, so any code can reassign them at run time.
 */
using UnityEngine;


namespace GuiElementsModule
{

    public class ColorScheme
    {

        public static Color playerNicknameColor = Color.yellow;
        public static Color mobNicknameColor = Color.green;
        public static Color textColor = Color.white;

        /// <summary>
        /// These are sprite names; ButtonsUtil puts BUTTON_BLUE and BUTTON_GREY on a button's
        /// sprite and normalSprite.
        /// </summary>
        public static string BUTTON_BLUE = "button_blue";
        public static string BUTTON_GREY = "button_grey";
        public static string BUTTON_GREEN = "button_green";
        public static string BUTTON_BLUE_ACT = "button_blue_act";

        // Даже не знаю, как это назвать
        public static string WHITE = "FFFFFFFF";
        public static string BLUE = "9CD1E7FF";
        public static string BLACK = "000000FF";

        public static string LIGHT_BLUE = "9DD0E8FF";

        // Полезности
        public static string RED = "EA6D50FF";
        public static string YELLOW = "FFCB4EFF";
        public static string ORANGE = "E5AB1DFF";
        public static string GREEN = "AEFF4BFF";
        public static string GRAY = "B0B0B0FF";
        public static string LIGHT_GRAY = "3C3C3CFF";
        public static string DARK_GRAY = "2C2C2CFF";
        public static string GRAYED_TEXT = "8C8C8CFF";
        public static string GOLD = "FFD24AFF";
        public static string SILVER = "C8D2DCFF";
        public static string BRONZE = "D08A4EFF";
        // The ratings table: the own player's row, and the own and enemy teams' text.
        public static string MY_PLAYER_SPRITE_COLOR = "4E7A3CFF";
        /// <summary>
        /// This string holds the same digits as BLUE, and ENEMY_TEAM_TEXT_COLOR holds the same
        /// digits as RED. They are separate fields, so reassigning BLUE or RED does not change
        /// these two.
        /// </summary>
        public static string MY_TEAM_TEXT_COLOR = "9CD1E7FF";
        public static string ENEMY_TEAM_TEXT_COLOR = "EA6D50FF";

        // Sprite names of the services an account links with.
        public static string FACEBOOK_ICON = "facebook_icon";
        public static string IOS_GAME_CENTER_ICON = "game_center_icon";
        public static string ANDROID_PLAY_GAMES_ICON = "play_games_icon";

        // Для панелей фона глубокого
        public static string BACKGROUND_COLOR = "424242FF";

        /// <summary>
        /// The string is parsed through ColorUtils.HexToColor on every read and the result is not
        /// cached. A new value assigned to BACKGROUND_COLOR therefore shows up on the next read.
        /// </summary>
        public static Color BackgroundColor
        {
            get
            {
                return ColorUtils.HexToColor(BACKGROUND_COLOR);
            }
        }
    }

}
