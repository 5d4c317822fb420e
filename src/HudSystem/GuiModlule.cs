/*
 * Abstract disposable base whose Resubscribe does nothing unless it is overridden.
 */
using System;

namespace HudSystem
{
    public abstract class GuiModlule : HeapObject,  IDisposable
    {
        public abstract void Dispose();

        public virtual void Resubscribe()
        {

        }
    }
}
