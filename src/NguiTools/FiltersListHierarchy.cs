using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// A list's filter bar: the "all" button, a button for each filter made from the template in
    /// the grid, the search input, and the label shown when nothing passes.
    /// </summary>
    public class FiltersListHierarchy : MonoBehaviour
    {
        public UIButton AllButton;
        public UIGridExtended FilterGrid;
        public Filters.FiltersWidgetItemHierarchy FilterItemTemplate;
        public UIInput SearchInput;
        public UILabel NoItemsLabel;
    }
}
