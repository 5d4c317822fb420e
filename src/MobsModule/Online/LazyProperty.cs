/*
 * Tracks values read through a getter and writes them into a native AMF message by field name.
 * Update polls the getter and sets changed when the result differs from the stored value. Set
 * writes the stored value as an int or a double field, chosen by type, and does nothing for any
 * other type. This code only ever sets changed; it never clears it.
 */
using NativeAmf;
using System;

namespace MobsModule.Online
{
    public abstract class LazyProperty
    {
        public bool changed;
        public bool important;
        public bool alwaysDirty;
        public string name;
        public AmfApiValueType type;
        public string vector;

        public abstract void Set(IntPtr message);
        public abstract void Update();
    }

    public class LazyProperty<T> : LazyProperty
    {
        public Func<T> getter;
        public T value;

        public override void Set(IntPtr message)
        {
            switch (type)
            {
                case AmfApiValueType.Int:
                    // The cast goes through object, so it unboxes. T must therefore be exactly int
                    // when type is Int, and exactly float when type is Double.
                    AmfPlugin.TrySetIntByString(message, name, (int)(object)value);
                    break;
                case AmfApiValueType.Double:
                    AmfPlugin.TrySetDoubleByString(message, name, (float)(object)value);
                    break;
            }
        }

        public override void Update()
        {
            T get = getter();
            // Equals is called on the stored value, so for a reference-type T the stored value
            // must not be null. For example, a stored 3 and a returned 3 compare equal and leave
            // changed untouched.
            if (!value.Equals(get))
            {
                value = get;
                changed = true;
            }
        }
    }

}
