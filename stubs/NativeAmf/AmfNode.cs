// Stands in for the native AMF plug-in's memory: one AMF object or array, and the table of handles to them.
using System;
using System.Collections.Generic;

namespace NativeAmf
{
    /// <summary>
    /// Values are null, Undefined, bool, int, double, string, byte[] or AmfNode.
    /// Every node is registered under its handle as it is made and stays there.
    /// </summary>
    internal sealed class AmfNode
    {
        public static readonly object Undefined = new object();

        private static readonly object gate_ = new object();
        private static readonly Dictionary<IntPtr, AmfNode> table_ = new Dictionary<IntPtr, AmfNode>();
        private static long lastHandle_;

        public readonly IntPtr Handle;
        public readonly List<object> Dense = new List<object>();
        public readonly OrderedDictionary<string, object> Members = new OrderedDictionary<string, object>(StringComparer.Ordinal);
        /// <summary>
        /// Set once something is appended or the node was read as an array, so an empty array stays an array.
        /// </summary>
        public bool IsArray;

        public AmfNode()
        {
            lock (gate_)
            {
                Handle = new IntPtr(++lastHandle_);
                table_.Add(Handle, this);
            }
        }

        public static AmfNode Find(IntPtr handle)
        {
            lock (gate_)
            {
                table_.TryGetValue(handle, out AmfNode node);
                return node;
            }
        }
    }
}
