using System;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// A pointer's input instance, or a key.
    /// </summary>
    public class InputEventArgs : EventArgs
    {
        public InputInstance touch;
        public KeyCode keyCode;
    }
}
