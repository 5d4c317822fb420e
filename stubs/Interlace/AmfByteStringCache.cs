// Stand-in for the Interlace AMF library's cache of decoded byte strings: the AMF stand-in decodes without one.
namespace Interlace.Amf
{
    public static class AmfByteStringCache
    {
        /// <summary>
        /// Drops the cached byte strings; the stand-in keeps none.
        /// </summary>
        public static void Clear()
        {
        }
    }
}
