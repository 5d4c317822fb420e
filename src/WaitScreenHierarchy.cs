/*
 * Holds references set in the editor to the wait screen's panel, anchor widget, title label and
 * roller widget.
 */
using UnityEngine;


public class WaitScreenHierarchy : MonoBehaviour
{
    public UIPanel panel;
    public UIWidget widget;
    public UILabel title;
    public UIWidget roller;
}
