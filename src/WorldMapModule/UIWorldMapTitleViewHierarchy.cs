using UnityEngine;

namespace WorldMapModule
{
    /// <summary>
    /// A title on the world map: its label.
    /// </summary>
    public class UIWorldMapTitleViewHierarchy : MonoBehaviour
    {
        public UILabel label;
    }
}
