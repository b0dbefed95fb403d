/*
 * Plain data classes with public fields and no logic. DeviceProfileManager fills DeviceProfile
 * from a profile's DeviceProfile.json through Newtonsoft.Json, which matches fields by name. It
 * also writes DeviceProfileIndex entries into the InstalledProfiles.json index. UCMultiCopies
 * reads and produces CopyEntity rows.
 */
using System.Collections.Generic;

namespace GalroRa.WipomClient.Helpers
{
    /// <summary>
    /// One copy row. UCMultiCopies.Copies sets RTU to "" when RtuEnable is false, and sets IPAddr
    /// and Port to "" when IPEnable is false.
    /// </summary>
    public class CopyEntity
    {
        public string Name;
        public string RTU;
        public string IPAddr;
        public string Port;
        public bool RtuEnable;
        public bool IPEnable;
    }
    public class DeviceFeatureReadDataOptions
    {
        public bool ReadNewRecords;
        public bool ReadLastNRecords;
        public bool RecordTypeFilter;
        public bool DateRanges;
    }
    public class DeviceFeatures
    {
        public bool ModbusTcpClient;
        public bool CellSettings;
        public bool LCD;
        public bool DAQ2543;
        public bool DICounters;
        public DeviceFeatureReadDataOptions ReadDataOptions;
    }

    public class DeviceLimits
    {
        public int Tags;
        public int Contacts;
        public int ContactsPerAlarm;
        public int VMapItems;
        public int BMapItems;
        public int AI;
        public int DI;
        public int DO;
    }

    public class TagRegister
    {
        public int Address;
        public string Description;
    }

    public class DeviceTagType
    {
        public int Id;
        public string Name;
        public List<TagRegister> Registers;
    }

    /// <summary>
    /// Root object of DeviceProfile.json. DeviceName also names the profile's folder under the
    /// profiles folder.
    /// </summary>
    public class DeviceProfile
    {
        public string Version;
        public string DeviceName;
        public int HardwareType;
        public List<DeviceTagType> TagType;
        public DeviceLimits Limits;
        public DeviceFeatures Features;
    }

    /// <summary>
    /// Path is either relative, as ".\\Name" resolved against the profiles folder, or used as
    /// given.
    /// </summary>
    public class DeviceProfileIndex
    {
        public string Name;
        public string Path;
    }
}
