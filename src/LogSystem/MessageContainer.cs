using System.Collections.Generic;

namespace LogSystem
{
    /// <summary>
    /// One log message: its category (6 warning, 7 error), text and optional stack. Containers are
    /// pooled: Release hands one back, after which it must not be touched.
    /// </summary>
    public class MessageContainer
    {
        private static readonly Stack<MessageContainer> pool_ = new Stack<MessageContainer>();

        public int category;
        public string message;
        public string stack;

        public static MessageContainer Get(int category, string message)
        {
            MessageContainer container = null;
            lock (pool_)
            {
                if (pool_.Count > 0)
                {
                    container = pool_.Pop();
                }
            }
            container = container ?? new MessageContainer();
            container.category = category;
            container.message = message;
            return container;
        }

        public void Release()
        {
            message = null;
            stack = null;
            lock (pool_)
            {
                pool_.Push(this);
            }
        }

        public override string ToString()
        {
            return message;
        }
    }
}
