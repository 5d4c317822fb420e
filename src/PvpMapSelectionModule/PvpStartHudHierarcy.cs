/*
 * Serialized references to a start HUD's button, widget and label.
 */
using UnityEngine;

namespace PvpMapSelectionModule
{
    public class PvpStartHudHierarcy : MonoBehaviour
    {
        public UIButton button;
        public UIWidget widget;
        public UILabel label;
    }
}
