using UnityEngine;

namespace RequirementsModule
{
    /// <summary>
    /// The parts of a requirement task block: title, done and undone marks, the detail label, the
    /// status root, and the counters' template, grid and table.
    /// </summary>
    public class RequirementTaskWidgetHierarchy : MonoBehaviour
    {
        public UILabel    titleLabel;
        public UILabel    detailLabel;
        public UISprite   doneSprite;
        public UISprite   undoneSprite;
        public GameObject statusRoot;
        public UILabel    artikulWidgetTemplate;
        public UIGrid     artikulWidgetsGrid;
        public UITable    table;
    }
}
