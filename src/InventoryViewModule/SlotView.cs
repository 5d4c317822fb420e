using UnityEngine;

namespace InventoryViewModule
{
    /// <summary>
    /// A slot's widgets: its button, the artikul's icon and title, the lock mark and the extra
    /// background that marks a slot in use.
    /// </summary>
    public class SlotView : MonoBehaviour
    {
        public UIButton button;
        public UISprite icon;
        public UILabel label;
        public GameObject goLockedIcon_;
        public UISprite additionalBackground;
        public UITexture texture;
        public UISprite background;

        /// <summary>
        /// The view's widgets (the view is its own hierarchy).
        /// </summary>
        public SlotView Hierarchy
        {
            get { return this; }
        }

        /// <summary>
        /// Shows the slot as not in use.
        /// </summary>
        public void SetAdditionalBackgroundUnused()
        {
            additionalBackground.gameObject.SetActive(false);
        }
    }
}
