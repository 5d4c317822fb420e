/*
 * Declares the numeric id constant used for the HUD's watch-ad button.
 */
namespace HudSystem
{
    public class AdsUiElements
    {
        public const int WATCH_AD_BUTTON = 76;
    }
}
