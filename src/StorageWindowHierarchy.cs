/*
 * Plain container of serialized references to the backpack and storage tables and their title and
 * description labels.
 */
using UnityEngine;

public class StorageWindowHierarchy : MonoBehaviour {
    public UITable BackpackContentsTable;

    public UITable StorageContentsTable;

    public UILabel DescriptionLabel;

    public UILabel BackpackTitle;

    public UILabel StorageTitle;
}
