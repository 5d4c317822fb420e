using GuiElementsModule;
using PlayerModule;
using PrimeModule;
using UnityEngine;

namespace PlayerNicknameGuiModule
{
    /// <summary>
    /// Fills a nickname label and a level label, and picks the nameplate display entry of a player.
    /// </summary>
    public static class NicknameUtils
    {
        /// <summary>
        /// The nickname in white when asked, else in the entry's fight or calm colour; the level
        /// through "UI_FormatLevel".
        /// </summary>
        public static void SetupNicknameWithLevel(NicknameSetupArgs args)
        {
            args.nickLabel.text = args.nickname;
            if (args.whiteNickname || args.entry == null)
                args.nickLabel.color = Color.white;
            else
                args.nickLabel.color = ColorUtils.HexToColor(args.inConflict ? args.entry.FightColor : args.entry.CalmColor);
            if (args.levelLabel != null)
                args.levelLabel.text = string.Format(Localisations.Get("UI_FormatLevel"), args.level);
        }

        /// <summary>
        /// The display entry of the player's nameplate: the first of the table.
        /// </summary>
        public static PlayerDisplayEntries GetNameplateEntry(PlayerModel player, PrimeModel primeModel = null)
        {
            foreach (var entry in PlayerContentMap.PlayerDisplay.Values)
                return entry;
            return null;
        }
    }
}
