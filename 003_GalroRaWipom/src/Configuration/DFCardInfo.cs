/*
 * Holds a DF card's detection flag, its capacity, and its read and write error counts.
 */
namespace GalroRa.Wipom.Configuration
{
    public class DFCardInfo
    {
        public bool Detected;

        public ulong Capacity;

        public int ReadErrors;

        public int WriteErrors;

        public DFCardInfo()
        {
        }
    }
}
