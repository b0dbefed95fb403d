/*
 * Holds the reboot behaviour of each of the eight digital outputs. It converts these to and from a
 * nine-byte record: a version byte followed by one byte per output, in output order.
 */
using GalroRa.Wipom.Constants;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration
{
    public class DigitalOutputsStateConfig
    {
        public const int DO_BOR_COUNT = 8;  // count of bevavior_on_reboot items - DOs count

        public DOBehaviorOnReboot[] DOBehaviorOnReboot;     // bevavior_on_reboot per DO

        public DigitalOutputsStateConfig()
        {
            SetDefaults();
        }

        public void SetDefaults()
        {
            // A new array starts every output at the enum's zero value.
            DOBehaviorOnReboot = new DOBehaviorOnReboot[DO_BOR_COUNT];
        }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int Index = Offset;

            // The version byte is skipped unchecked; Parse needs the array already allocated,
            // which the constructor does.
            _ = RawData[Index++];                               // RecVer

            for (int n = 0; n < DO_BOR_COUNT; n++)
            {
                DOBehaviorOnReboot[n] = (DOBehaviorOnReboot)RawData[Index++];
            }
        }

        public byte[] ToArray(int firmwareVersion)
        {
            List<byte> TmpData = new List<byte>();

            TmpData.Add(1);                                     // RecVer

            for (int n = 0; n < DO_BOR_COUNT; n++)
            {
                // Each value is cast to a byte, so only its low eight bits are written.
                TmpData.Add((byte)DOBehaviorOnReboot[n]);
            }

            return TmpData.ToArray();
        }
    }
}
