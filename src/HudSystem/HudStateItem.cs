/*
 * Ties a HUD state handler to a GameObject through a weak reference and keeps the object's name
 * for ToString. ReportActivated passes an id to the subscribers of Activated, and Dispose drops
 * both the reference and the subscribers.
 */
using System;
using UnityEngine;

namespace HudSystem
{
    public class HudStateItem : HeapObject, IDisposable
    {
        WeakReference reference_;

        public event Action<int> Activated;

        public string debugName;

        public HudStateItem(GameObject gameObject)
        {
            reference_ = new WeakReference(gameObject);
            debugName = gameObject.name;
        }

        public HudStateItem(Behaviour behaviour)
        {
            reference_ = new WeakReference(behaviour.gameObject);
            // Component.name is the name of the component's GameObject, so both constructors store
            // the same kind of name.
            debugName = behaviour.name;
        }

        public GameObject GameObject
        {
            // Returns null after Dispose, or once the referenced object has been garbage
            // collected.
            get { return reference_ == null || !reference_.IsAlive ? null : reference_.Target as GameObject; }
        }

        public void ReportActivated(int id)
        {
            Activated.SafeInvoke(id);
        }

        public override string ToString()
        {
            return base.ToString() + " for " + debugName;
        }

        public void Dispose()
        {
            reference_ = null;
            Activated = null;
        }
    }
}
