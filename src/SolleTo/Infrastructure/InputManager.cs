using System;
using System.Collections.Generic;
using MyPlayerInput;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// Turns the engine's touches into input instances: PointerDown for each new touch, then its
    /// click utility pressed, moved along and released with it. Touches on the screen outside the
    /// UI are in the rotate zone, and their moves turn the camera through MobileInput. No touch
    /// starts while the player's input is off.
    /// </summary>
    public class InputManager : SharedObject
    {
        private readonly Dictionary<int, InputInstance> touches_ = new Dictionary<int, InputInstance>();
        private UnityEvent unityEvent_;
        private InputModel model_;
        private MyPlayerInputModel playerInput_;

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
                }
            }
            if (MobileInput != null)
            {
                MobileInput.SetDrag(drag);
            }
        }

        private void Begin(Touch touch)
        {
            var instance = new InputInstance(false, touch.fingerId)
            {
                type = MobileInputType.Rotate,
                StartPressPosition = touch.position,
                CurrentPosition = touch.position
            };
            touches_[touch.fingerId] = instance;
            model_.CurrentInstance = instance;
            PointerDown.SafeInvoke(this, new InputEventArgs { touch = instance });
            instance.ClickUtility.Press();
        }
    }
}
