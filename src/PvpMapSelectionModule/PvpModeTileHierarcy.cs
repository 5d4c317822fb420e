/*
 * Serialized references for one PvP mode tile: background, icon, title, lock sprite and label,
 * widget and button.
 */
using UnityEngine;

namespace PvpMapSelectionModule
{
    public class PvpModeTileHierarcy : MonoBehaviour
    {
        public UIWidget background;
        public UITexture icon;
        public UILabel titleLabel;
        public UISprite lockIcon;
        public UILabel lockLabel;
        public UIWidget widget;
        public UIButton button;
    }
}
