// Stands in for NativeAmf.AmfPlugin, the native AMF plug-in: AMF objects and arrays behind handles, typed access, AMF3 for the wire.
using System;

namespace NativeAmf
{
    /// <summary>
    /// Getters return false for a missing key or index, an unknown handle, a null or undefined value,
    /// or a value of another type. The numeric getters cross over: an int reads as a double, and a
    /// whole double within the int range reads as an int (AMF3 carries ints beyond 29 bits as doubles).
    /// </summary>
    public static class AmfPlugin
    {
        public static AmfPtr CreateNew()
        {
            return new AmfPtr { ptr = new AmfNode().Handle };
        }

        public static int GetDenseCount(IntPtr amf)
        {
            AmfNode node = AmfNode.Find(amf);
            return node == null ? 0 : node.Dense.Count;
        }

        public static bool TryGetAmfByString(IntPtr amf, string key, out IntPtr value)
        {
            return AsAmf(Get(amf, key), out value);
        }

        public static bool TryGetBoolByString(IntPtr amf, string key, out bool value)
        {
            return AsBool(Get(amf, key), out value);
        }

        public static bool TryGetIntByString(IntPtr amf, string key, out int value)
        {
            return AsInt(Get(amf, key), out value);
        }

        public static bool TryGetDoubleByString(IntPtr amf, string key, out double value)
        {
            return AsDouble(Get(amf, key), out value);
        }

        /// <summary>
        /// buffer is the native call's scratch buffer; every caller passes null and it is not used.
        /// </summary>
        public static bool TryGetStringByString(IntPtr amf, string key, out string value, byte[] buffer)
        {
            value = Get(amf, key) as string;
            return value != null;
        }

        /// <summary>
        /// Returns a copy, so the caller may keep or change it. buffer is unused, as above.
        /// </summary>
        public static bool TryGetBytesByString(IntPtr amf, string key, out byte[] value, byte[] buffer)
        {
            value = (Get(amf, key) as byte[])?.Clone() as byte[];
            return value != null;
        }

        public static bool TryGetAmfByInt(IntPtr amf, int index, out IntPtr value)
        {
            return AsAmf(Get(amf, index), out value);
        }

        public static bool TryGetBoolByInt(IntPtr amf, int index, out bool value)
        {
            return AsBool(Get(amf, index), out value);
        }

        public static bool TryGetIntByInt(IntPtr amf, int index, out int value)
        {
            return AsInt(Get(amf, index), out value);
        }

        public static bool TryGetDoubleByInt(IntPtr amf, int index, out double value)
        {
            return AsDouble(Get(amf, index), out value);
        }

        public static bool TryGetStringByInt(IntPtr amf, int index, out string value, byte[] buffer)
        {
            value = Get(amf, index) as string;
            return value != null;
        }

        /// <summary>
        /// Stores a reference to the node, not a copy; IntPtr.Zero stores null.
        /// </summary>
        public static bool TrySetAmfByString(IntPtr amf, string key, IntPtr value)
        {
            return ToValue(value, out object node) && Set(amf, key, node);
        }

        public static bool TrySetBoolByString(IntPtr amf, string key, bool value)
        {
            return Set(amf, key, value);
        }

        public static bool TrySetIntByString(IntPtr amf, string key, int value)
        {
            return Set(amf, key, value);
        }

        public static bool TrySetDoubleByString(IntPtr amf, string key, double value)
        {
            return Set(amf, key, value);
        }

        /// <summary>
        /// A null string is stored as null.
        /// </summary>
        public static bool TrySetStringByString(IntPtr amf, string key, string value)
        {
            return Set(amf, key, value);
        }

        public static bool TryAddString(IntPtr amf, string value)
        {
            return Add(amf, value);
        }

        public static bool TryAddInt(IntPtr amf, int value)
        {
            return Add(amf, value);
        }

        /// <summary>
        /// IntPtr.Zero appends null, so later indices still match the caller's.
        /// </summary>
        public static bool TryAddAmf(IntPtr amf, IntPtr value)
        {
            return ToValue(value, out object node) && Add(amf, node);
        }

        /// <summary>
        /// Encodes the tree under the handle as one AMF3 value: a node with a dense part (or one that
        /// was appended to) as an array, any other as an anonymous dynamic object.
        /// </summary>
        public static byte[] Serialize(IntPtr amf)
        {
            AmfNode node = AmfNode.Find(amf);
            if (node == null)
            {
                throw new ArgumentException("Unknown AMF handle.", nameof(amf));
            }
            return Amf3Writer.Write(node);
        }

        /// <summary>
        /// Decodes one AMF3 object or array from data[offset..offset+count) into new handles.
        /// Throws FormatException for malformed data or a top value that is neither.
        /// </summary>
        public static AmfPtr Deserialize(byte[] data, int offset, int count)
        {
            return new AmfPtr { ptr = Amf3Reader.Read(data, offset, count).Handle };
        }

        private static object Get(IntPtr amf, string key)
        {
            AmfNode node = AmfNode.Find(amf);
            object value = null;
            if (node != null && key != null)
            {
                node.Members.TryGetValue(key, out value);
            }
            return value;
        }

        private static object Get(IntPtr amf, int index)
        {
            AmfNode node = AmfNode.Find(amf);
            return node != null && index >= 0 && index < node.Dense.Count ? node.Dense[index] : null;
        }

        private static bool Set(IntPtr amf, string key, object value)
        {
            AmfNode node = AmfNode.Find(amf);
            if (node == null || key == null)
            {
                return false;
            }
            node.Members[key] = value;
            return true;
        }

        private static bool Add(IntPtr amf, object value)
        {
            AmfNode node = AmfNode.Find(amf);
            if (node == null)
            {
                return false;
            }
            node.Dense.Add(value);
            node.IsArray = true;
            return true;
        }

        private static bool ToValue(IntPtr handle, out object value)
        {
            value = handle == IntPtr.Zero ? null : AmfNode.Find(handle);
            return handle == IntPtr.Zero || value != null;
        }

        private static bool AsAmf(object raw, out IntPtr value)
        {
            AmfNode node = raw as AmfNode;
            value = node == null ? IntPtr.Zero : node.Handle;
            return node != null;
        }

        private static bool AsBool(object raw, out bool value)
        {
            value = raw is bool b && b;
            return raw is bool;
        }

        private static bool AsInt(object raw, out int value)
        {
            if (raw is int i)
            {
                value = i;
                return true;
            }
            if (raw is double d && d == Math.Floor(d) && d >= int.MinValue && d <= int.MaxValue)
            {
                value = (int)d;
                return true;
            }
            value = 0;
            return false;
        }

        private static bool AsDouble(object raw, out double value)
        {
            if (raw is int i)
            {
                value = i;
                return true;
            }
            value = raw is double d ? d : 0;
            return raw is double;
        }
    }
}
