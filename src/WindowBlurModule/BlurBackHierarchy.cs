/*
 * Prefab references for the window blur backdrop: a textured blur and a sprite-based fake blur,
 * each with its own click button.
 */
using UnityEngine;

namespace WindowBlurModule
{
    public class BlurBackHierarchy : MonoBehaviour
    {
        public UIWidget blurWidget;
        public UIWidget fakeBlurWidget;
        public UISprite fakeBlurSprite;
        public UIButton blurButton;
        public UIButton fakeBlurbutton;
        public UITexture blurredTexture;
    }
}
