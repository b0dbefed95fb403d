/*
 * Integer codes 0 to 17, one per state of a cellular communication task. The states cover server
 * and client start and stop, open and close, hardware on, off and reset, request, alarm and
 * push-data processing, detection, software reset, time sync and an MQTT loop. Because the values
 * are const, they are compiled into every use site, so changing a value means rebuilding the code
 * that uses it.
 */
namespace GalroRa.Wipom.Constants
{
    public class CellTaskState
    {
        public const int WRTU_COMM_STATE_IDLE = 0;
        public const int WRTU_COMM_STATE_START_SERVER = 1;
        public const int WRTU_COMM_STATE_WAIT_CONNECTION = 2;
        public const int WRTU_COMM_STATE_STOP_SERVER = 3;
        public const int WRTU_COMM_STATE_START_CLIENT = 4;
        public const int WRTU_COMM_STATE_STOP_CLIENT = 5;
        public const int WRTU_COMM_STATE_OPEN = 6;
        public const int WRTU_COMM_STATE_CLOSE = 7;
        public const int WRTU_COMM_STATE_HARDWARE_ON = 8;
        public const int WRTU_COMM_STATE_HARDWARE_OFF = 9;
        public const int WRTU_COMM_STATE_HARDWARE_RESET = 10;
        public const int WRTU_COMM_STATE_PROCESS_REQUEST = 11;
        public const int WRTU_COMM_STATE_PROCESS_ALARMS = 12;
        public const int WRTU_COMM_STATE_DETECT = 13;
        public const int WRTU_COMM_STATE_SOFTWARE_RESET = 14;
        public const int WRTU_COMM_STATE_PROCESS_PUSH_DATA = 15;
        public const int WRTU_COMM_STATE_SYNC_TIME = 16;
        public const int WRTU_COMM_STATE_MQTT_LOOP = 17;
    }
}
