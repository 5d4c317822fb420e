/*
 * Rotates the widget about its z axis on every Update event of the game context while its
 * GameObject is active in the hierarchy; the handler stays subscribed until Dispose runs.
 */
using System;
using SolleTo.Infrastructure;
using UnityEngine;

namespace BankModule
{
    /// <summary>
    /// A spinner: turns its widget round a steady step every frame while the widget is shown.
    /// </summary>
    public class UiRoller : IDisposable
    {
        private const float DEGREES_PER_SECOND = -360f;

        private readonly UIWidget widget_;
        private readonly UnityEvent unityEvent_;

        public UiRoller(UIWidget widget)
        {
            widget_ = widget;
            Shared.Get(out unityEvent_, (int) GameContext.Game);
            unityEvent_.Subscribe(UnityEventType.Update, HandleUpdate);
        }

        public void Dispose()
        {
            unityEvent_.Unsubscribe(UnityEventType.Update, HandleUpdate);
        }

        private void HandleUpdate()
        {
            if (widget_ != null && widget_.gameObject.activeInHierarchy)
            {
                // Scaled by frame time: at 30 fps, -360 × 1/30 gives -12 degrees a frame, one full
                // turn a second.
                widget_.transform.localRotation *= Quaternion.Euler(0f, 0f, DEGREES_PER_SECOND * UnityEvent.deltaTime);
            }
        }
    }
}
