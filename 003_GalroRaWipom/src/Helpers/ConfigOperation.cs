/*
 * Config step codes as an int enum. Only ReadHardwareId has a value, 0, so the others count up in
 * declaration order: the reads run from 0 to 23 and SetDefaults is 24. The clears run from 25 to
 * 30 and the writes from 31 to 52, ending at WriteLicenseNumber. The blank lines do not change any
 * value.
 */
namespace GalroRa.Wipom.Helpers
{
    public enum ConfigOperation : int
    {
        ReadHardwareId = 0,
        ReadFirmwareVersion,
        ReadDeviceInfo,
        ReadDataPushingConfig,
        ReadSmtpConfig,
        ReadFeatures,
        ReadContacts,
        ReadMessages,
        ReadVMapList,
        ReadBitMapList,
        ReadTags,
        ReadActions,
        ReadLcdConfig,
        ReadApnConfig,
        ReadUart1Config,
        ReadRS485Config,
        ReadDOStateConfig,
        ReadDOControlByTag,
        ReadUserExpressionList,
        ReadCGMiniDioConfig,
        ReadCGProbeDioConfig,
        ReadFX30Config,
        ReadPicoConfig,
        ReadLicenseNumber,


        SetDefaults,

        ClearContacts,
        ClearMessages,
        ClearTags,
        ClearActions,
        ClearVMap,
        DeleteAllUserExpressions,
        

        WriteSmtpConfig,
        WriteDeviceInfo,
        WriteDataPushingConfig,
        WriteFeatures,
        WriteRS485Config,
        WriteUart1Config,
        WriteApnConfig,
        WriteLcdConfig,
        WriteDOStateConfig,
        WriteDOControlByTag,
        WriteContacts,
        WriteMessages,
        WriteVMapItems,
        WriteTags,
        WriteActions,
        WriteBitMapItems,
        WriteUserExpressions,
        WriteCGMiniDioConfig,
        WriteCGProbeDioConfig,
        WriteFX30Config,
        WritePicoConfig,
        WriteLicenseNumber,

        /// <summary>
        /// SaveCounters is 53, and the sensor operations come after it as 54 to 56. They sit
        /// outside the read, clear and write blocks above.
        /// </summary>
        SaveCounters,

        ClearSensors,
        ReadSensors,
        WriteSensors,
    }
}
