using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace HoloFxModule
{
    /// <summary>
    /// A hologram in the world: an object named after its model that takes clicks. A click calls the
    /// callback; a hologram that is not persistent goes after its click.
    /// </summary>
    public class HologramObject : IDisposable
    {
        private readonly bool isPersistent_;
        private readonly Action callback_;
        private GameObject gameObject_;

        public HologramObject(HologramsEntries entry, bool isPersistent, Action callback)
        {
            isPersistent_ = isPersistent;
            callback_ = callback;
            gameObject_ = new GameObject(entry.bundle);
            EventDelegate.Add(gameObject_.AddComponent<UIButton>().onClick, HandleClick);
        }

        public void SetParent(Transform parent, Vector3 localPosition, Vector3 localRotation)
        {
            gameObject_.transform.SetParent(parent, false);
            gameObject_.transform.localPosition = localPosition;
            gameObject_.transform.localEulerAngles = localRotation;
        }

        public void Dispose()
        {
            if (gameObject_ != null)
            {
                Object.Destroy(gameObject_);
                gameObject_ = null;
            }
        }

        private void HandleClick()
        {
            callback_.SafeInvoke();
            if (!isPersistent_)
            {
                Dispose();
            }
        }
    }
}
