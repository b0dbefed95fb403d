/*
 * Names the steps the connection wizard can carry out; no member has an explicit value, so each
 * one's integer is its position in the list.
 */
namespace GalroRa.WipomClient.Forms.ConnectionWizard
{
    public enum WizardOperation
    {
        /// <summary>
        /// Unknown is first, so it is 0, the value of a default WizardOperation.
        /// </summary>
        Unknown,
        AutodetectBaudrate,
        Connect,
        ResetBoard,
        ReadHardwareType,
        ReadFirmwareVersion,
        ReadLoggerState,       
        Backup,
        SyncTime,
        GoOfflineMode,        
        ReadTlc2543Selftest,

        /// <summary>
        /// Cfg_ members group configuration reads, writes and clears; inserting a member above here
        /// shifts every value below it.
        /// </summary>
        Cfg_ReadHardwareId,
        Cfg_ReadFirmwareVersion,
        Cfg_ReadDeviceInfo,
        Cfg_ReadDataPushingConfig,
        Cfg_ReadSmtpConfig,
        Cfg_ReadFeatures,
        Cfg_ReadContacts,
        Cfg_ReadMessages,
        Cfg_ReadVMapList,
        Cfg_ReadBitMapList,
        Cfg_ReadTags,
        Cfg_ReadLcdConfig,
        Cfg_ReadApnConfig,
        Cfg_ReadUart1Config,
        Cfg_ReadRS485Config,
        Cfg_ReadDOStateConfig,
        Cfg_ReadDOControlByTag,
        Cfg_ReadUserExpressionList,
        Cfg_SetDefaults,
        Cfg_ClearContacts,
        Cfg_ClearMessages,
        Cfg_ClearTags,
        Cfg_ClearVMap,
        Cfg_DeleteAllUserExpressions,
        Cfg_WriteSmtpConfig,
        Cfg_WriteDeviceInfo,
        Cfg_WriteDataPushingConfig,
        Cfg_WriteFeatures,
        Cfg_WriteRS485Config,
        Cfg_WriteUart1Confi,
        Cfg_WriteApnConfig,
        Cfg_WriteLcdConfig,
        Cfg_WriteDOStateConfig,
        Cfg_WriteDOControlByTag,
        Cfg_WriteContact,
        Cfg_WriteMessage,
        Cfg_WriteVMapItem,
        Cfg_WriteTag,
        Cfg_WriteBitMapItem,
        Cfg_WriteUserExpression,
        Cfg_SaveCounters,
        
        /// <summary>
        /// Adding new members after ReadConfig leaves all earlier values unchanged.
        /// </summary>
        WriteConfig,
        ReadConfig
        
    }
}
