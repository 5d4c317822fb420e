/*
 * Base type with an integer id, an always-true registration flag, an empty register hook and
 * amount one.
 */
using UnityEngine;

public class HeapObject
{
    public int heapObjectId;

    public virtual bool AutoRegisterHeap
    {
        get
        {
            return true;
        }
    }

    protected void RegisterHeapObject()
    {
    }

    public virtual int GetSupposedAmount()
    {
        return 1;
    }
}
