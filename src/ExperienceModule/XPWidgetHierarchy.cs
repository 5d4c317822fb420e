/*
 * Inspector-assigned references to an experience widget's root, experience and level labels, and
 * slider.
 */
namespace ExperienceModule
{
    public class XPWidgetHierarchy : UnityEngine.MonoBehaviour
    {
        public UIWidget widget;
        public UILabel xpLabel;
        public UILabel levelLabel;
        public UISlider slider;
    }
}
