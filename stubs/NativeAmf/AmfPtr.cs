// Stands in for NativeAmf.AmfPtr, the native AMF plug-in's handle to an AMF object or array.
using System;

namespace NativeAmf
{
    /// <summary>
    /// A handle made by AmfPlugin; default (Zero) points at nothing.
    /// </summary>
    public struct AmfPtr
    {
        public static readonly AmfPtr Zero = default(AmfPtr);

        public IntPtr ptr;

        public static bool operator ==(AmfPtr a, AmfPtr b)
        {
            return a.ptr == b.ptr;
        }

        public static bool operator !=(AmfPtr a, AmfPtr b)
        {
            return a.ptr != b.ptr;
        }

        public override bool Equals(object obj)
        {
            return obj is AmfPtr other && other.ptr == ptr;
        }

        public override int GetHashCode()
        {
            return ptr.GetHashCode();
        }
    }
}
