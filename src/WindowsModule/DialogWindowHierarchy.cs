using UnityEngine;

namespace WindowsModule
{
    /// <summary>
    /// The dialog window's widgets: its text and its button.
    /// </summary>
    public class DialogWindowHierarchy : MonoBehaviour
    {
        public UILabel text;
        public UIButton okButton;
        public UILabel okButtonLabel;
    }
}
