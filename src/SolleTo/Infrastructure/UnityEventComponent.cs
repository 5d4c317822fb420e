using System;
using UnityEngine;

namespace SolleTo.Infrastructure
{
    /// <summary>
    /// The MonoBehaviour that feeds the frames: NullEvent is raised with the type of each Update,
    /// FixedUpdate and LateUpdate, and FocusChanged when the application gains or loses focus.
    /// </summary>
    public class UnityEventComponent : MonoBehaviour
    {
        public event Action<UnityEventType> NullEvent;

        public event Action<bool> FocusChanged;

        private void Update()
        {
            Raise(UnityEventType.Update);
        }

        private void FixedUpdate()
        {
            Raise(UnityEventType.FixedUpdate);
        }

        private void LateUpdate()
        {
            Raise(UnityEventType.LateUpdate);
        }

        private void OnApplicationFocus(bool focus)
        {
            FocusChanged?.Invoke(focus);
        }

        private void Raise(UnityEventType type)
        {
            NullEvent?.Invoke(type);
        }
    }
}
