/*
 * Holds Low, Mid and Top readings for up to three boards, indexed by the Board constants, and
 * reads them from a block of 16-bit big-endian values.
 */
namespace GalroRa.Wipom.Configuration
{
    public class Tlc2543Selftest
    {
        public int[] Low = new int[3];
        public int[] Mid = new int[3];
        public int[] Top = new int[3];

        public const int Board1 = 0;
        public const int Board2 = 1;
        public const int Board3 = 2;
        public const int BoardCount = 3;


        /// <summary>
        /// Reads board 1 (6 bytes) and, from firmware 348, boards 2 and 3 as well, 18 bytes in
        /// total. Values are ORed into the arrays, which start at zero on a new instance.
        /// </summary>
        public void Parse(byte[] Data, int Offset, int firmwareVersion)
        {
            int Index = Offset;
            Low[0] |= Data[Index++] << 8;
            Low[0] |= Data[Index++];
            Mid[0] |= Data[Index++] << 8;
            Mid[0] |= Data[Index++];
            Top[0] |= Data[Index++] << 8;
            Top[0] |= Data[Index++];

            if (firmwareVersion >= 348)
            {
                Low[1] |= Data[Index++] << 8;
                Low[1] |= Data[Index++];
                Mid[1] |= Data[Index++] << 8;
                Mid[1] |= Data[Index++];
                Top[1] |= Data[Index++] << 8;
                Top[1] |= Data[Index++];

                Low[2] |= Data[Index++] << 8;
                Low[2] |= Data[Index++];
                Mid[2] |= Data[Index++] << 8;
                Mid[2] |= Data[Index++];
                Top[2] |= Data[Index++] << 8;
                Top[2] |= Data[Index++];
            }
        }
    }
}
