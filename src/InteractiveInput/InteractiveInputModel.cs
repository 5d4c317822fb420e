/*
 * Holds the current input action and its screen and world positions, and raises events when the
 * action or the activation switch changes.
 */
using UnityEngine;

namespace InteractiveInput
{
    public class InteractiveInputModel : SharedObject
    {
        public InteractiveInputModel() {
            // Goes through the setter, so the field turns true from its default false.
            EnableActivation = true;
        }
        
        public event System.Action EnableActivationChanged;
        public event System.Action InputActionChanged;
        public event System.Action InputActionBlocked;

        public Vector3 position;
        public Vector2 screenPosition;

        private bool enableActivation_;

        private InputPlayerAction inputAction_;
        
        public bool EnableActivation {
            get => enableActivation_;
            set {
                if (enableActivation_ == value) return;
                enableActivation_ = value;
                Extensions.SafeInvoke(EnableActivationChanged);
            }
        }

        public InputPlayerAction InputAction {
            get => inputAction_;
            set {
                // Repeating the current value raises nothing. The value is stored even when
                // blocked: setting Activate while EnableActivation is false raises
                // InputActionBlocked instead of InputActionChanged.
                if (inputAction_ == value) return;
                inputAction_ = value;

                if (enableActivation_ || inputAction_ != InputPlayerAction.Activate) {
                    Extensions.SafeInvoke(InputActionChanged);
                }
                else {
                    Extensions.SafeInvoke(InputActionBlocked);
                }
            }
        }
    }
}
