using System;

namespace ReactivePrimitives
{
    /// <summary>
    /// A value that tells its listeners when it changes.
    /// </summary>
    public class ReactiveProperty<T>
    {
        private T value_;

        public event Action<T> Changed;

        public T Value
        {
            get { return value_; }
            set
            {
                if (!Equals(value_, value))
                {
                    value_ = value;
                    Changed.SafeInvoke(value);
                }
            }
        }
    }
}
