/*
 * Compares the screen's width, height and safe area against stored values on each Update and
 * raises ScreenSizeChanged once per change.
 */
using System;
using SolleTo.Infrastructure;
using UnityEngine;

namespace NguiTools
{
    /// <summary>
    /// Raises ScreenSizeChanged on the first Update after the screen's size or safe area changed.
    /// </summary>
    public class UnityScreenSizeTracker : SharedObject
    {
        private UnityEvent unityEvent_;
        private int width_;
        private int height_;
        private Rect safeArea_;

        public event Action ScreenSizeChanged;

        public override void Init()
        {
            // The baseline is taken at Init, so the first Update raises nothing.
            width_ = Screen.width;
            height_ = Screen.height;
            safeArea_ = Screen.safeArea;
            GetSharedObject(out unityEvent_);
            unityEvent_.Subscribe(UnityEventType.Update, Update);
        }

        public override void Dispose()
        {
            unityEvent_?.Unsubscribe(UnityEventType.Update, Update);
        }

        private void Update()
        {
            if (width_ == Screen.width && height_ == Screen.height && safeArea_ == Screen.safeArea)
            {
                return;
            }
            // The new values are stored before raising, so the same change never fires twice.
            width_ = Screen.width;
            height_ = Screen.height;
            safeArea_ = Screen.safeArea;
            ScreenSizeChanged.SafeInvoke();
        }
    }
}
