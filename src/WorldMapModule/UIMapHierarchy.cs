using UnityEngine;

namespace WorldMapModule
{
    /// <summary>
    /// The view of the global map in the world map window.
    /// </summary>
    public class UIMapHierarchy : MonoBehaviour
    {
    }
}
