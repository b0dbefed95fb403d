using System;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// The firmware feature bit mask (read with 0x1A, written with 0x19).
    /// </summary>
    public class FirmwareFeatures
    {
        public UInt64 FeaturesFlags { get; }

        public FirmwareFeatures()
        {
        }

        public FirmwareFeatures(UInt64 flags)
        {
            FeaturesFlags = flags;
        }
    }
}
