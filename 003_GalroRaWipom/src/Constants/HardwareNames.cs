using System;

namespace GalroRa.Wipom.Constants
{
    public static class HardwareNames
    {
        /// <summary>
        /// The Linux gateways (FX30, Cloudgate Mini, CELIA); the other devices run on STM32.
        /// </summary>
        public static bool IsLinuxBased(HardwareId hwId)
        {
            return (hwId == HardwareId.FX30 || hwId == HardwareId.CloudgateMini || hwId == HardwareId.CELIA);
        }

        /// <summary>
        /// Rewrites a HardwareIdOld name (project files up to 4.4.3) to the HardwareId name of the
        /// same numeric value; a name that is not an old one is returned unchanged.
        /// </summary>
        public static string UpdateHardwareIdTextValue(string oldName)
        {
            HardwareIdOld oldId;
            if (Enum.TryParse(oldName, out oldId) && Enum.IsDefined(typeof(HardwareId), (int)oldId))
                return ((HardwareId)(int)oldId).ToString();
            return oldName;
        }
    }
}
