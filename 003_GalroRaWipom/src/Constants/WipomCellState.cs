/*
 * Names the cell communication task states the device reports. Each value is taken from the
 * matching CellTaskState member, so a state number read from the device can be cast to either enum
 * with the same meaning, and the two stay equal within a build.
 */
namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Cell task states reported by the device, numbered as in CellTaskState.
    /// </summary>
    public enum WipomCellState
    {
        WCS_Idle = CellTaskState.WRTU_COMM_STATE_IDLE,
        WCS_StartingTCPServer = CellTaskState.WRTU_COMM_STATE_START_SERVER,
        WCS_WaitingForIncomingConn = CellTaskState.WRTU_COMM_STATE_WAIT_CONNECTION,
        WCS_StoppingTCPServer = CellTaskState.WRTU_COMM_STATE_STOP_SERVER,
        WCS_StartingTCPClient = CellTaskState.WRTU_COMM_STATE_START_CLIENT,
        WCS_StopTCPClient = CellTaskState.WRTU_COMM_STATE_STOP_CLIENT,
        /// <summary>
        /// CellTaskState's OPEN and CLOSE states appear here as starting and stopping the cell data
        /// connection.
        /// </summary>
        WCS_StartingCellData = CellTaskState.WRTU_COMM_STATE_OPEN,
        WCS_StoppingCellData = CellTaskState.WRTU_COMM_STATE_CLOSE,
        /// <summary>
        /// The modem power and hard reset states. The software reset further down is a separate
        /// state, WCS_SoftResetModem.
        /// </summary>
        WCS_TurnONModem = CellTaskState.WRTU_COMM_STATE_HARDWARE_ON,
        WCS_TurnOFFModem = CellTaskState.WRTU_COMM_STATE_HARDWARE_OFF,
        WCS_HardResetModem = CellTaskState.WRTU_COMM_STATE_HARDWARE_RESET,
        WCS_ProcessingIncomingRequest = CellTaskState.WRTU_COMM_STATE_PROCESS_REQUEST,
        WCS_ProcessingAlarms = CellTaskState.WRTU_COMM_STATE_PROCESS_ALARMS,
        WCS_ModemDetect = CellTaskState.WRTU_COMM_STATE_DETECT,
        WCS_SoftResetModem = CellTaskState.WRTU_COMM_STATE_SOFTWARE_RESET,
        WCS_ProcessingDataPush = CellTaskState.WRTU_COMM_STATE_PROCESS_PUSH_DATA,
        WCS_SyncTimeFromInternet = CellTaskState.WRTU_COMM_STATE_SYNC_TIME,
        WCS_MQTTService = CellTaskState.WRTU_COMM_STATE_MQTT_LOOP
    }
}
