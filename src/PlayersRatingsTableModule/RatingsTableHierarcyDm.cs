/*
 * A ratings table layout with one block plus a time widget container.
 */
using UnityEngine;

namespace PlayersRatingsTableModule
{
    public class RatingsTableHierarcyDm : MonoBehaviour
    {
        public RatingsTableBlockHierarcy block;
        public UIWidget timeWidgetContainer;
    }
}
