/*
 * Serialized references to a window's root widget and its NGUI table.
 */
using UnityEngine;

namespace PvpMapSelectionModule
{
    public class PvpModeWindowHierarcy : MonoBehaviour
    {
        public UIWidget widget;
        public UITable table;
    }
}
