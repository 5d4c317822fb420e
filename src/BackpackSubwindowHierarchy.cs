/*
 * Plain container of serialized references for a backpack subwindow's NGUI scroll, grid and
 * labels.
 */
using UnityEngine;

public class BackpackSubwindowHierarchy : MonoBehaviour {
    public UIWidget ScrollWidget;

    public UIGridExtended ContentsTable;

    public UIScrollView ScrollView;

    public UILabel DescriptionLabel;

    public UILabel BackpackTitle;
}
