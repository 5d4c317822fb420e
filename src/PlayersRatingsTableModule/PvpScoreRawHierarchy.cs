/*
 * Unity-serialized references to one ratings-table row's five labels, its background and its root
 * widget, which PlayerRatingRowView fills and recolours.
 */
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public class PvpScoreRawHierarchy : MonoBehaviour
    {
        public UILabel placeLabel;
        public UILabel nicknameLabel;
        public UILabel levelLabel;
        public UILabel scoreLabel;
        public UILabel killsLabel;
        public UIWidget background;
        public UIWidget widget;
    }
}
