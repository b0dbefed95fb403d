/*
 * Holds a setting that links one digital output to a tag, with delays before and after. It
 * converts this to and from an eight-byte record made of a version byte, an enable byte, then a
 * 16-bit big-endian tag id and two 16-bit big-endian delays.
 */
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration
{
    public class DigitalOutputControlByTag
    {
        public bool IsEnabled;
        public int TagId;
        public int DelayBefore;
        public int DelayAfter;

        public DigitalOutputControlByTag()
        {
            SetDefaults();
        }

        public void SetDefaults()
        {
            IsEnabled = false;
            TagId = -1;
            DelayBefore = 5;
            DelayAfter = 5;
        }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int Index = Offset;

            // The version byte is read past but not checked.
            _ = RawData[Index++];                                               // RecVer

            IsEnabled = RawData[Index++] != 0;

            // Only two bytes are read: 0xFFFF, as ToArray writes TagId -1, reads back as -1.
            TagId = 0;
            TagId |= (RawData[Index++] << 8);
            TagId |= (RawData[Index++] << 0);
            if (TagId == 0xFFFF) TagId = -1;

            // Both delays are unsigned 16-bit values, 0 to 65535.
            DelayBefore = 0;
            DelayBefore |= (RawData[Index++] << 8);
            DelayBefore |= (RawData[Index++] << 0);

            DelayAfter = 0;
            DelayAfter |= (RawData[Index++] << 8);
            DelayAfter |= (RawData[Index++] << 0);
        }

        /// <summary>
        /// Always writes version 1; a TagId outside -1 to 65534 keeps only its low 16 bits, and
        /// 65535 would read back as -1.
        /// </summary>
        public byte[] ToArray(int firmwareVersion)
        {
            List<byte> TmpData = new List<byte>();

            TmpData.Add(1);                                                     // RecVer

            TmpData.Add(IsEnabled ? (byte) 1 : (byte) 0);
            TmpData.Add((byte)(TagId >> 8));
            TmpData.Add((byte)(TagId >> 0));
            TmpData.Add((byte)(DelayBefore >> 8));
            TmpData.Add((byte)(DelayBefore >> 0));
            TmpData.Add((byte)(DelayAfter >> 8));
            TmpData.Add((byte)(DelayAfter >> 0));

            return TmpData.ToArray();
        }
    }
}
