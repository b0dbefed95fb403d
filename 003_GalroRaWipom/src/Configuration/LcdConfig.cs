/*
 * Holds the LCD switch delay and the set of screens shown, and converts them to and from a record
 * whose version byte decides whether the screen set is included.
 */
using GalroRa.Wipom.Constants;
using System;
using System.Collections.Generic;

namespace GalroRa.Wipom.Configuration
{
    public class LcdConfig
    {
        /// <summary>
        /// The screen bits combine; All is 0x0F, which is the four single screens 1 + 2 + 4 + 8
        /// together.
        /// </summary>
        [Flags]
        public enum Screens : int
        {
            Info    = 1 << 0,
            Start   = 1 << 1,
            Modem   = 1 << 2,
            Tags    = 1 << 3,
            All     = 0x0F
        };

        public byte LcdSwitchDelay;
        public Screens LcdScreens;

        public LcdConfig()
        {
            LcdSwitchDelay = 2;
            LcdScreens = Screens.All;
        }

        public void Parse(byte[] RawData, int Offset, int firmwareVersion)
        {
            int Index = Offset;

            byte RecVer = RawData[Index++];

            LcdSwitchDelay = RawData[Index++];
            // Records before version 2 carry no screen byte, so LcdScreens keeps its current
            // value, which is All on a new instance.
            if (RecVer >= 2)
            {
                LcdScreens = (Screens)RawData[Index++];
            }
        }

        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            byte RecVer = 1;
            // Only FX30 at firmware 399 or later gets version 2 and the screen byte; any other
            // hardware or firmware gets a two-byte record.
            if (hwId == HardwareId.FX30 && firmwareVersion >= 399)
            {
                RecVer = 2;
            }

            List<byte> TmpData = new List<byte>();

            TmpData.Add(RecVer);                                

            TmpData.Add(LcdSwitchDelay);
            if (RecVer >= 2)
            {
                TmpData.Add((byte)LcdScreens);
            }

            return TmpData.ToArray();
        }
    }
}
