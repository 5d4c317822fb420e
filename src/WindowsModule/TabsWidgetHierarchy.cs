using UnityEngine;

namespace WindowsModule
{
    /// <summary>
    /// A tabbed window's frame: its title and the strip of tab buttons.
    /// </summary>
    public class TabsWidgetHierarchy : MonoBehaviour
    {
        public UILabel title;
        public UIWidget tabsStrip;
        public UIGrid tabsGrid;
    }
}
