/*
 * Byte codes 0 to 3 for swapping bytes, words, both or neither. The fields are plain statics, so
 * they stay writable at run time.
 */
namespace GalroRa.Wipom.Constants
{
    public static class ByteOrder
    {
        public static byte NoSwap = 0;
        public static byte ByteAndWordSwap = 1;
        public static byte ByteSwap = 2;
        public static byte WordSwap = 3;
    }
}
