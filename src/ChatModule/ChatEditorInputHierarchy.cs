/*
 * Groups references to a UI panel, input field and cancel button.
 */
using UnityEngine;

namespace ChatModule
{
    public class ChatEditorInputHierarchy : MonoBehaviour
    {
        public UIPanel panel;
        public UIInput inputField;
        public UIButton cancelButton;
    }
}
