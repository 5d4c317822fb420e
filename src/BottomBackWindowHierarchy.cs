/*
 * Plain container of serialized references to the NGUI panel, widgets, title, background sprite
 * and button holders that BottomBackWindow fills and anchors.
 */
using UnityEngine;

public class BottomBackWindowHierarchy : MonoBehaviour {
    public UILabel title;

    public UIPanel panel;
    public UIWidget widget;

    public UIWidget contentContainer;

    public UIWidget beltHolder;

    public UIWidget backButtonHolder;
    public UIWidget rightButtonHolder;
    public UIWidget bottomCenterHolder;

    public UISprite backgroundSprite;
}
