// Stands in for the native AMF plug-in's decoder: reads AMF3 bytes into a tree of AmfNode values.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.Text;

namespace NativeAmf
{
    /// <summary>
    /// Objects and arrays become nodes (sealed and dynamic members as keys, the class name dropped),
    /// vectors become dense arrays, dates doubles (ms), XML strings. Externalizable objects and
    /// dictionaries are refused.
    /// </summary>
    internal sealed class Amf3Reader
    {
        private sealed class Traits
        {
            public bool Externalizable;
            public bool Dynamic;
            public string ClassName;
            public string[] Sealed;
        }

        private readonly byte[] data_;
        private readonly int end_;
        private int position_;
        private readonly List<string> strings_ = new List<string>();
        private readonly List<object> objects_ = new List<object>();
        private readonly List<Traits> traits_ = new List<Traits>();

        private Amf3Reader(byte[] data, int offset, int count)
        {
            ArgumentNullException.ThrowIfNull(data);
            if (offset < 0 || count < 0 || count > data.Length - offset)
            {
                throw new ArgumentOutOfRangeException(nameof(count));
            }
            data_ = data;
            position_ = offset;
            end_ = offset + count;
        }

        public static AmfNode Read(byte[] data, int offset, int count)
        {
            if (new Amf3Reader(data, offset, count).ReadValue() is AmfNode root)
            {
                return root;
            }
            throw new FormatException("AMF3 message is not an object or array.");
        }

        private object ReadValue()
        {
            byte marker = ReadByte();
            switch (marker)
            {
                case 0x00:
                    return AmfNode.Undefined;
                case 0x01:
                    return null;
                case 0x02:
                    return false;
                case 0x03:
                    return true;
                case 0x04:
                    int value = ReadU29();
                    return (value & 0x10000000) != 0 ? value - 0x20000000 : value;
                case 0x05:
                    return ReadDouble();
                case 0x06:
                    return ReadString();
                case 0x07:
                case 0x0B:
                    return ReadXml();
                case 0x08:
                    return ReadDate();
                case 0x09:
                    return ReadArray();
                case 0x0A:
                    return ReadObject();
                case 0x0C:
                    return ReadByteArray();
                case 0x0D:
                case 0x0E:
                case 0x0F:
                case 0x10:
                    return ReadVector(marker);
                default:
                    throw new FormatException("Unsupported AMF3 marker 0x" + marker.ToString("X2") + ".");
            }
        }

        private object ReadArray()
        {
            int count = ReadHeader(out object reference);
            if (count < 0)
            {
                return reference;
            }
            AmfNode node = new AmfNode { IsArray = true };
            objects_.Add(node);
            ReadMembers(node);
            for (int i = 0; i < count; i++)
            {
                node.Dense.Add(ReadValue());
            }
            return node;
        }

        private object ReadObject()
        {
            int header = ReadHeader(out object reference);
            if (header < 0)
            {
                return reference;
            }
            Traits traits;
            if ((header & 1) == 0)
            {
                traits = At(traits_, header >> 1);
            }
            else
            {
                traits = new Traits { Externalizable = (header & 2) != 0, Dynamic = (header & 4) != 0, ClassName = ReadString() };
                traits.Sealed = new string[header >> 3];
                for (int i = 0; i < traits.Sealed.Length; i++)
                {
                    traits.Sealed[i] = ReadString();
                }
                traits_.Add(traits);
            }
            if (traits.Externalizable)
            {
                throw new FormatException("Externalizable AMF3 class '" + traits.ClassName + "' is not supported.");
            }
            AmfNode node = new AmfNode();
            objects_.Add(node);
            foreach (string name in traits.Sealed)
            {
                node.Members[name] = ReadValue();
            }
            if (traits.Dynamic)
            {
                ReadMembers(node);
            }
            return node;
        }

        private void ReadMembers(AmfNode node)
        {
            for (string key = ReadString(); key.Length > 0; key = ReadString())
            {
                node.Members[key] = ReadValue();
            }
        }

        private object ReadVector(byte marker)
        {
            int count = ReadHeader(out object reference);
            if (count < 0)
            {
                return reference;
            }
            ReadByte();
            if (marker == 0x10)
            {
                ReadString();
            }
            AmfNode node = new AmfNode { IsArray = true };
            objects_.Add(node);
            for (int i = 0; i < count; i++)
            {
                switch (marker)
                {
                    case 0x0D:
                        node.Dense.Add(BinaryPrimitives.ReadInt32BigEndian(Take(4)));
                        break;
                    case 0x0E:
                        uint item = BinaryPrimitives.ReadUInt32BigEndian(Take(4));
                        node.Dense.Add(item <= int.MaxValue ? (object)(int)item : (double)item);
                        break;
                    case 0x0F:
                        node.Dense.Add(ReadDouble());
                        break;
                    default:
                        node.Dense.Add(ReadValue());
                        break;
                }
            }
            return node;
        }

        private object ReadByteArray()
        {
            int length = ReadHeader(out object reference);
            if (length < 0)
            {
                return reference;
            }
            byte[] bytes = Take(length).ToArray();
            objects_.Add(bytes);
            return bytes;
        }

        private object ReadXml()
        {
            int length = ReadHeader(out object reference);
            if (length < 0)
            {
                return reference;
            }
            string xml = Encoding.UTF8.GetString(Take(length));
            objects_.Add(xml);
            return xml;
        }

        private object ReadDate()
        {
            if (ReadHeader(out object reference) < 0)
            {
                return reference;
            }
            object millis = ReadDouble();
            objects_.Add(millis);
            return millis;
        }

        /// <summary>
        /// Reads the U29 that starts a reference-able value: -1 with the referenced value, or the
        /// header's remaining bits for an inline value.
        /// </summary>
        private int ReadHeader(out object reference)
        {
            int header = ReadU29();
            if ((header & 1) == 0)
            {
                reference = At(objects_, header >> 1);
                return -1;
            }
            reference = null;
            return header >> 1;
        }

        private string ReadString()
        {
            int header = ReadU29();
            if ((header & 1) == 0)
            {
                return At(strings_, header >> 1);
            }
            if (header == 1)
            {
                return string.Empty;
            }
            string value = Encoding.UTF8.GetString(Take(header >> 1));
            strings_.Add(value);
            return value;
        }

        private double ReadDouble()
        {
            return BinaryPrimitives.ReadDoubleBigEndian(Take(8));
        }

        private int ReadU29()
        {
            int value = 0;
            for (int i = 0; i < 3; i++)
            {
                byte b = ReadByte();
                if ((b & 0x80) == 0)
                {
                    return value << 7 | b;
                }
                value = value << 7 | (b & 0x7F);
            }
            return value << 8 | ReadByte();
        }

        private byte ReadByte()
        {
            return Take(1)[0];
        }

        private ReadOnlySpan<byte> Take(int count)
        {
            if (count > end_ - position_)
            {
                throw new FormatException("AMF3 data ends early.");
            }
            position_ += count;
            return new ReadOnlySpan<byte>(data_, position_ - count, count);
        }

        private static T At<T>(List<T> table, int index)
        {
            if (index >= table.Count)
            {
                throw new FormatException("AMF3 reference " + index + " points past its table.");
            }
            return table[index];
        }
    }
}
