using UnityEngine;

namespace MarketModule
{
    /// <summary>
    /// An item in the mailbox (prefab UIPostItem, a button that takes it): its name, how many, and
    /// the take caption.
    /// </summary>
    public class PostItemHierarchy : MonoBehaviour
    {
        public UILabel title;
        public UILabel count;
        public UILabel takeLabel;
    }
}
