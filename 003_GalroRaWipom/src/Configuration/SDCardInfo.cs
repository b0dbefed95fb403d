/*
 * Holds an SD card's detection flag, type code and text, block size, capacity and read and write
 * error counts.
 */
namespace GalroRa.Wipom.Configuration
{
    public class SDCardInfo
    {
        public bool Detected;

        public int Type;

        public string TypeText;

        public int BlockSize;

        public ulong Capacity;

        public int ReadErrors;

        public int WriteErrors;
    }
}
