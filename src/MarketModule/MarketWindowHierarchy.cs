using UnityEngine;

namespace MarketModule
{
    /// <summary>
    /// The market window's content (prefab UIMarketWindow): the section tabs, the lots of the open
    /// section, and the mailbox with its note for when it is empty.
    /// </summary>
    public class MarketWindowHierarchy : MonoBehaviour
    {
        public UIGrid sections;
        public UIGrid lots;
        public UIGrid post;
        public UIScrollView postScrollView;
        public UILabel postEmpty;
    }
}
