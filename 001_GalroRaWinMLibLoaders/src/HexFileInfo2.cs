using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace GalroRa.WinMLib.Loaders
{
    public class HexFileInfo2
    {
        /// <summary>
        /// Stays null until a caller assigns it; the constructor creates no list.
        /// </summary>
        public List<HexFileInfo> Chunks;
        public int StartLinearAddress;

        public int Size
        {
            get
            {
                // The image size is the sum of its chunk sizes; no chunks give 0.
                return Chunks == null ? 0 : Chunks.Sum(c => c.Size);
            }
        }

        public HexFileInfo2()
        {
        }
    }
}
