/*
 * Config sync action codes as an int enum. Only All is given a value, 0, so every later member
 * counts up by one in declaration order. Inserting or reordering members therefore shifts the
 * values of all members after that point.
 */
namespace GalroRa.Wipom.Constants
{
    public enum WrtuCfgSyncActions : int
    {
        All = 0,

        UpdateDeviceInfo,
        UpdateFeatures,
        UpdateCellConfig,
        UpdateRS485Config,
        UpdateUart1Config,

        /// <summary>
        /// AddContact works out to 6: All 0, then 1 to 5 for the five update actions above it.
        /// </summary>
        AddContact,
        UpdateContact,
        DeleteContact,
        DeleteAllContacts,

        AddMesage,
        UpdateMesage,
        DeleteMessage,
        DeleteAllMessages,

        AddVMapItem,
        UpdateVMapItem,
        DeleteVMapItem,
        DeleteAllVMapItems,

        AddTag,
        UpdateTag,
        DeleteTag,
        DeleteAllTags,

        UpdateDataPushingConfig,
        UpdateSmtpConfig,
        UpdateLcdConfig,
        UpdateDOStateCfg,
        UpdateDOControlByTag,

        Counters,

        /// <summary>
        /// Unlike the other groups, the bit map group lists Update before Add, so here
        /// UpdateBitMapItem is 28 and AddBitMapItem is 29.
        /// </summary>
        UpdateBitMapItem,
        AddBitMapItem,
        DeleteBitMapItem,
        DeleteAllBitMapItems,

        DeleteTagBitMapItem,

        AddUserExpressionItem,
        UpdateUserExpressionItem,
        DeleteUserExpressionItem,
        DeleteAllUserExpressionItems,

        AddAction,
        UpdateAction,
        DeleteAction,
        DeleteAllActions,

        UpdateCGMiniDioConfig,

        UpdateFX30Config,

        UpdatePicoConfig,

        UpdateSensor,

        UpdateCGProbeDioConfig,

        ChangeRtcAge,
        ClearAlarmChannelStates,
        StartLogger,
        /// <summary>
        /// Counting on from All = 0, StopLogger is 49, the highest value.
        /// </summary>
        StopLogger,
    }
}
