/*
 * References the banner's fading container widget and its text label, as used by
 * TopMessageController.
 */
using UnityEngine;

public class TopMessageHierarchy : MonoBehaviour
{
    public UIWidget container;
    public UILabel label;
}
