/*
 * Holds the row's button, check sprite, and name and id labels, which are assigned on the prefab.
 */
using UnityEngine;

namespace CraftyVoxelEngine.Editor
{
    public class UIArtikulSelectionTableItemHierarchy : MonoBehaviour
    {
        public UIButton toggleButton;
        public UISprite toggleSprite;
        public UILabel nameLabel;
        public UILabel idLabel;
    }
}
