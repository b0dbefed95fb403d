/*
 * The struct is laid out in sequence with Pack = 1, so no padding is added. Its size is 4+4+2+2,
 * plus 12×4 for the reserved ints, plus 2+2, which is 64 bytes. crc16 fills the last two bytes, at
 * offset 62.
 */
using System.Runtime.InteropServices;

namespace GalroRa.Wipom.FirmwareUpdater
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct AppInfo
    {
        public uint update;
        public uint size;
        public ushort checkSum;
        public ushort reserved16_1;
        public uint reserved32_1;
        public uint reserved32_2;
        public uint reserved32_3;
        public uint reserved32_4;
        public uint reserved32_5;
        public uint reserved32_6;
        public uint reserved32_7;
        public uint reserved32_8;
        public uint reserved32_9;
        public uint reserved32_10;
        public uint reserved32_11;
        public uint reserved32_12;
        public ushort reserved16_2;
        public ushort crc16;
    }
}
