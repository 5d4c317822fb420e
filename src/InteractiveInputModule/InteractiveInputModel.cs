/*
 * Holds the action InputMediator decided on, plus its world and screen positions, and notifies
 * listeners when the action changes.
 */
using System;
using SolleTo.Infrastructure;
using UnityEngine;

namespace InteractiveInputModule
{
    public class InteractiveInputModel : SharedObject
    {
        /// <summary>
        /// Checked only when InputAction changes to Activate.
        /// </summary>
        private bool enableActivation_;

        private InputPlayerAction inputAction_;

        public PriorityEvent InputActionChanged;

        public Vector3 position;

        public Vector2 screenPosition;


        public event Action InputActionBlocked;
        public event Action EnableActivationChanged;

        public InteractiveInputModel()
        {
            // enableActivation_ starts false, so this assignment changes it and raises
            // EnableActivationChanged.
            EnableActivation = true;
            InputActionChanged = new PriorityEvent();
        }

        public bool EnableActivation
        {
            get { return enableActivation_; }
            set
            {
                if (enableActivation_ != value)
                {
                    enableActivation_ = value;
                    EnableActivationChanged.SafeInvoke();
                }
            }
        }

        public InputPlayerAction InputAction
        {
            get { return inputAction_; }
            set
            {
                if (inputAction_ != value)
                {
                    inputAction_ = value;
                    // An Activate change made while activation is disabled is still stored, but it
                    // raises InputActionBlocked instead of InputActionChanged. Re-enabling later
                    // does not dispatch it again.
                    if (enableActivation_ || inputAction_ != InputPlayerAction.Activate)
                    {
                        InputActionChanged.Dispatch();
                    }
                    else
                    {
                        InputActionBlocked.SafeInvoke();
                    }
                }
            }
        }
    }
}
