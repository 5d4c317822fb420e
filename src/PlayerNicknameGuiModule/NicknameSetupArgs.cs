/*
 * Value-type bundle of a display entry, nickname, level, conflict and white-nickname flags, and
 * the nickname and level UILabel references.
 */
using PlayerModule;
using UnityEngine;

namespace PlayerNicknameGuiModule
{
    public struct NicknameSetupArgs
    {
        public PlayerDisplayEntries entry;
        public string nickname;
        public int level;
        public bool inConflict;
        public bool whiteNickname;
        public UILabel nickLabel;
        public UILabel levelLabel;
    }
}
