using UnityEngine;

namespace ReadyButtonModule
{
    /// <summary>
    /// The match's ready button: where it stands and what it does.
    /// </summary>
    public class ReadyButtonController : SharedObject
    {
        private GameObject parent_;
        private ReadyButtonType type_;

        public void SetParent(GameObject parent)
        {
            parent_ = parent;
        }

        public void SetType(ReadyButtonType type)
        {
            type_ = type;
        }
    }
}
