/*
 * Unity-serialized references to the score HUD's time widget, both score labels, the button and
 * the root widget.
 */
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public class PvpScoreHudHierarcy : MonoBehaviour
    {
        public RatingsTableTimeWidget timeWidget;
        public UILabel myScoreLabel;
        public UILabel enemyScoreLabel;
        public UIButton button;
        public UIWidget widget;
    }
}
