using System.Collections.Generic;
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
                return 0;
            }
        }

        public HexFileInfo2()
        {
        }
    }
}
