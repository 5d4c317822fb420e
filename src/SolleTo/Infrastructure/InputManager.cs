using System;
using System.Collections.Generic;
using HudSystem;
using MyPlayerInput;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Turns the engine's touches into input instances: PointerDown for each new touch, then its
    /// click utility pressed, moved along and released with it. Touches on the screen outside the
    /// UI are in the rotate zone, and their moves turn the camera through MobileInput; a touch that
    /// starts on the shown move joystick is on the UI and walks, by how far it has gone from where
    /// it began. No touch starts while the player's input is off.
    /// </summary>
    public class InputManager : SharedObject
    {
        private readonly Dictionary<int, InputInstance> touches_ = new Dictionary<int, InputInstance>();
        private UnityEvent unityEvent_;
        private InputModel model_;
        private MyPlayerInputModel playerInput_;
        private float joystickRadius_ = 1f;

        public event EventHandler<InputEventArgs> PointerDown;

        public MobileInput MobileInput { get; private set; }

        public override void Init()
        {
            GetSharedObject(out unityEvent_);
            GetSharedObject(out model_);
            GetSharedObject(out playerInput_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void OnDataLoaded()
        {
            MobileInput = new MobileInput { touchSensitivity = MyPlayerInputContentMap.PlayerSettings.touchSensitivity };
        }

        public override void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.Update, Update);
            touches_.Clear();
        }

        private void Update()
        {
            var drag = Vector2.zero;
            var move = Vector2.zero;
            for (int i = 0; i < Input.touchCount; i++)
            {
                Touch touch = Input.GetTouch(i);
                InputInstance instance;
                if (touch.phase == TouchPhase.Began)
                {
                    if (playerInput_.EnabledByUi && playerInput_.EnabledByGameState)
                    {
                        Begin(touch);
                    }
                }
                else if (touches_.TryGetValue(touch.fingerId, out instance))
                {
                    instance.CurrentPosition = touch.position;
                    if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
                    {
                        touches_.Remove(touch.fingerId);
                        instance.ClickUtility.Release();
                    }
                    else if (instance.type == MobileInputType.Rotate)
                    {
                        drag += touch.deltaPosition;
                    }
                    else if (instance.type == MobileInputType.Move)
                    {
                        move = (touch.position - instance.StartPressPosition) / joystickRadius_;
                    }
                }
            }
            if (MobileInput != null)
            {
                MobileInput.SetDrag(drag);
                MobileInput.SetMove(move);
            }
        }

        private void Begin(Touch touch)
        {
            var onJoystick = OnMoveJoystick(touch.position);
            var instance = new InputInstance(onJoystick, touch.fingerId)
            {
                type = onJoystick ? MobileInputType.Move : MobileInputType.Rotate,
                StartPressPosition = touch.position,
                CurrentPosition = touch.position
            };
            touches_[touch.fingerId] = instance;
            model_.CurrentInstance = instance;
            PointerDown.SafeInvoke(this, new InputEventArgs { touch = instance });
            instance.ClickUtility.Press();
        }

        /// <summary>
        /// Whether the point is on the touch area of the move joystick the controls show; it keeps
        /// the joystick's radius. The UI root draws one unit a pixel, its origin at the screen's
        /// centre.
        /// </summary>
        private bool OnMoveJoystick(Vector2 point)
        {
            PlayerControlsHud controls;
            if (!GuiModuleHolder.TryGet(out controls) || controls.moveJoystick == null || !controls.moveJoystick.gameObject.activeInHierarchy)
            {
                return false;
            }
            var widget = controls.moveJoystick.widget;
            var centre = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f);
            var corners = widget.worldCorners;
            var min = widget.transform.root.InverseTransformPoint(corners[0]) + centre;
            var max = widget.transform.root.InverseTransformPoint(corners[2]) + centre;
            joystickRadius_ = controls.moveJoystick.foundation.width * 0.5f;
            return point.x >= min.x && point.x <= max.x && point.y >= min.y && point.y <= max.y;
        }
    }
}
