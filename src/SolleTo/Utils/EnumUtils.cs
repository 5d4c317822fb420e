namespace SolleTo.Utils
{
    public static class EnumUtils
    {
        /// <summary>
        /// True when every bit of flag is set in flags.
        /// </summary>
        public static bool Contains(int flags, int flag)
        {
            return (flags & flag) == flag;
        }
    }
}
