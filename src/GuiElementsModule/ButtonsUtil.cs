/*
 * Switches a UIButton between an enabled and a disabled look, either by swapping its sprite
 * between the blue and grey names from ColorScheme or by dimming its widget's alpha.
 */
using UnityEngine;

namespace GuiElementsModule
{
    public static class ButtonsUtil
    {
        public static void ChangeVisualState(UIButton button, bool isEnable)
        {
            UISprite sprite = button.GetComponent<UISprite>();
            string spriteName = isEnable ? ColorScheme.BUTTON_BLUE : ColorScheme.BUTTON_GREY;
            if (sprite)
            {
                sprite.spriteName = spriteName;
                if (!isEnable)
                {
                    // Only the disabled case resets the sprite colour to the button's default
                    // colour; the enabled case leaves the current colour as it is.
                    sprite.color = button.defaultColor;
                }
            }
            // normalSprite is set as well as the sprite itself, so the button's own state handling
            // keeps showing the chosen sprite.
            button.normalSprite = spriteName;
            button.tweenTarget = isEnable ? button.gameObject : null;
        }

        public static void ChangeVisualStateAlpha(UIButton button, bool isEnable)
        {
            var widget = button.GetComponent<UIWidget>();
            if (widget != null)
            {
                widget.alpha = isEnable ? 1 : 0.5f;
            }
            // With tweenTarget null the button has no object to tween on hover or press, so a
            // disabled button stays still.
            button.tweenTarget = isEnable ? button.gameObject : null;
        }
    }
}
