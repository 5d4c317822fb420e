/*
 * Gives the social button its element id for HUD state switching.
 */
namespace HudSystem
{
	public class SocialViewUiElements
	{
		public const int SOCIAL_BUTTON = 98;
	}
}
