/*
 * A ratings table layout with left and right blocks plus a time widget container.
 */
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public class RatingsTableHierarcyTdm : MonoBehaviour
    {
        public RatingsTableBlockHierarcy leftBlock;
        public RatingsTableBlockHierarcy rightBlock;
        public UIWidget timeWidgetContainer;
    }
}
