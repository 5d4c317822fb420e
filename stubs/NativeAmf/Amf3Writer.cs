// Stands in for the native AMF plug-in's encoder: writes a tree of AmfNode values as AMF3 bytes.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NativeAmf
{
    /// <summary>
    /// Strings (keys included) go by reference after their first use, and a node or byte array met
    /// again goes by object reference, so shared and cyclic trees encode finitely.
    /// </summary>
    internal sealed class Amf3Writer
    {
        private readonly MemoryStream stream_ = new MemoryStream();
        private readonly Dictionary<string, int> strings_ = new Dictionary<string, int>(StringComparer.Ordinal);
        private readonly Dictionary<object, int> objects_ = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);

        public static byte[] Write(AmfNode root)
        {
            Amf3Writer writer = new Amf3Writer();
            writer.WriteValue(root);
            return writer.stream_.ToArray();
        }

        private void WriteValue(object value)
        {
            if (value == AmfNode.Undefined)
            {
                stream_.WriteByte(0x00);
                return;
            }
            switch (value)
            {
                case null:
                    stream_.WriteByte(0x01);
                    break;
                case bool b:
                    stream_.WriteByte(b ? (byte)0x03 : (byte)0x02);
                    break;
                case int i when i >= -0x10000000 && i <= 0x0FFFFFFF:
                    stream_.WriteByte(0x04);
                    WriteU29(i & 0x1FFFFFFF);
                    break;
                case int i:
                    WriteDouble(i);
                    break;
                case double d:
                    WriteDouble(d);
                    break;
                case string s:
                    stream_.WriteByte(0x06);
                    WriteString(s);
                    break;
                case byte[] bytes:
                    stream_.WriteByte(0x0C);
                    if (!WriteReference(bytes))
                    {
                        WriteU29((bytes.Length << 1) | 1);
                        stream_.Write(bytes, 0, bytes.Length);
                    }
                    break;
                case AmfNode node:
                    WriteNode(node);
                    break;
                default:
                    throw new InvalidOperationException("Cannot encode " + value.GetType() + " as AMF3.");
            }
        }

        private void WriteNode(AmfNode node)
        {
            bool array = node.IsArray || node.Dense.Count > 0;
            stream_.WriteByte(array ? (byte)0x09 : (byte)0x0A);
            if (WriteReference(node))
            {
                return;
            }
            if (array)
            {
                WriteU29((node.Dense.Count << 1) | 1);
                WriteMembers(node);
                foreach (object item in node.Dense)
                {
                    WriteValue(item);
                }
            }
            else
            {
                WriteU29(0x0B);
                WriteString(string.Empty);
                WriteMembers(node);
            }
        }

        private void WriteMembers(AmfNode node)
        {
            foreach (KeyValuePair<string, object> member in node.Members)
            {
                // An empty name would end the list, so it cannot be sent.
                if (member.Key.Length > 0)
                {
                    WriteString(member.Key);
                    WriteValue(member.Value);
                }
            }
            WriteString(string.Empty);
        }

        private bool WriteReference(object value)
        {
            if (objects_.TryGetValue(value, out int index))
            {
                WriteU29(index << 1);
                return true;
            }
            objects_.Add(value, objects_.Count);
            return false;
        }

        private void WriteString(string value)
        {
            if (value.Length == 0)
            {
                stream_.WriteByte(0x01);
                return;
            }
            if (strings_.TryGetValue(value, out int index))
            {
                WriteU29(index << 1);
                return;
            }
            strings_.Add(value, strings_.Count);
            byte[] utf8 = Encoding.UTF8.GetBytes(value);
            WriteU29((utf8.Length << 1) | 1);
            stream_.Write(utf8, 0, utf8.Length);
        }

        private void WriteDouble(double value)
        {
            Span<byte> bytes = stackalloc byte[8];
            BinaryPrimitives.WriteDoubleBigEndian(bytes, value);
            stream_.WriteByte(0x05);
            stream_.Write(bytes);
        }

        private void WriteU29(int value)
        {
            if (value < 0 || value > 0x1FFFFFFF)
            {
                throw new InvalidOperationException("Value too large for AMF3: " + value);
            }
            if (value >= 0x200000)
            {
                stream_.WriteByte((byte)(value >> 22 | 0x80));
                stream_.WriteByte((byte)(value >> 15 & 0x7F | 0x80));
                stream_.WriteByte((byte)(value >> 8 & 0x7F | 0x80));
                stream_.WriteByte((byte)value);
                return;
            }
            if (value >= 0x4000)
            {
                stream_.WriteByte((byte)(value >> 14 | 0x80));
            }
            if (value >= 0x80)
            {
                stream_.WriteByte((byte)(value >> 7 & 0x7F | 0x80));
            }
            stream_.WriteByte((byte)(value & 0x7F));
        }
    }
}
