/*
 * Inspector-assigned references to the kill experience label's container, label and follow
 * tracker, which KillExpWidget uses.
 */
namespace ExperienceModule
{
    public class KillExpWidgetHierarchy : UnityEngine.MonoBehaviour
    {
        public UnityEngine.GameObject container;
        public UILabel expLabel;
        public UIFollowTarget followTarget;
    }
}
