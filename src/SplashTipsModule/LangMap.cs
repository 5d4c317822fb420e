/*
 * Holds one key constant for the splash tip link hint.
 */
using UnityEngine;
using SolleTo.Infrastructure;

namespace SplashTipsModule
{
    public static class LangMap
    {
        public const string uiSplashTipLinkHint = "UI_SplashTip_LinkHint";
    }
}
