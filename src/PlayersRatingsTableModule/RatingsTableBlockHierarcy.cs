/*
 * Unity-serialized references to one ratings-table block: grid and header containers, scroll view,
 * and title and score labels.
 */
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public class RatingsTableBlockHierarcy : MonoBehaviour
    {
        public UIWidget gridContainer;
        public UIWidget headerContainer;
        public UIScrollView scroll;
        public UILabel titleLabel;
        public UILabel scoreLabel;
    }
}
