/*
 * Collects firmware error codes as int constants in a static class, grouped by subsystem into
 * blocks of one hundred. The hundreds digit of a code tells its group: general failures, storage,
 * serial and USB drivers, DP responses, application tasks, configuration, Modbus, and cell and
 * hardware drivers. For example, 1603 falls in the configuration block. A nested static class
 * holds the TCP and HTTP codes, and the SMTP codes sit apart at small values outside the block
 * scheme. All members are const, so their values are compiled into the code that reads them.
 */
using System.Collections.Generic;

namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Constants with firmware error codes
    ///</summary>
    public static class Errors
    {
        /// <summary>
        /// The 900s hold failures not tied to one subsystem, from 901 to 913 in a row and then 931
        /// on its own, so 914 to 930 match no named constant in this class.
        /// </summary>
        public const int E_INVALID_ARGUMENT = 901;
        public const int E_QUEUE_EMPTY = 902;
        public const int E_QUEUE_LOCKED = 903;
        public const int E_TIMEOUT = 904;
        public const int E_OUT_OF_RANGE = 905;

        /// <summary>
        /// Input parameter is empty
        ///</summary>
        public const int E_EMPTY = 906;

        public const int E_NULL_POINTER = 907;
        public const int E_BUFFER_EMPTY = 908;
        public const int E_BUFFER_LOCKED = 909;
        public const int E_MISSING = 910;
        public const int E_HTTP_BAD_RESPONSE = 911;
        public const int E_BAD_VERSION = 912;
        public const int E_NOT_SUPPORTED = 913;



        public const int E_DATA_IS_LOCKED = 931;

        /// 
        /// APPLICATION
        /// 	
        /// Main Task Not Started
        /// 
        public const int E_APP_MAIN_TASK_FAILED = 1501;

        /// 
        /// Cell Task Not Started
        /// 
        public const int E_APP_CELL_TASK_FAILED = 1502;

        /// 
        /// RS485 Task Not Started
        /// 
        public const int E_APP_RS485_TASK_FAILED = 1503;

        /// 
        /// UBS Task Not Started
        /// 
        public const int E_APP_USB_TASK_FAILED = 1504;

        /// 
        /// UART0 Task Not Started
        /// 
        public const int E_APP_UART0_TASK_FAILED = 1505;

        /// 
        /// Logger Task Not Started
        /// 
        public const int E_APP_LOGGER_TASK_FAILED = 1506;

        /// 
        /// Lock Alarm Queue Fail
        /// 
        public const int E_APP_LOCK_ALARM_QUEUE_FAILED = 1507;

        /// 
        /// Cloudgate Task Not Started
        /// 
        public const int E_APP_CLOUDGATE_TASK_FAILED = 1508;
        /// <summary>
        /// Last of the application block 1501 to 1509; it has no comment naming a task, unlike 1501
        /// to 1508, and its value is separate from the E_SMTP_ codes further down.
        /// </summary>
        public const int E_APP_SMTP_NOT_VALID = 1509;

        /// 
        /// CONFIG
        /// 
        public const int E_CFG_NO_MORE_TAG_SLOTS = 1601;
        /// <summary>
        /// Configuration codes run without gaps from 1601 to 1626 and repeat one pattern for each
        /// stored item kind (contacts, messages, VMAP, BMAP, UEXPR): no free slot, no item or bad
        /// id or index, and unsupported version, as with 1615 to 1617 for VMAP.
        /// </summary>
        public const int E_CFG_LOAD_CONFIG_FAILED = 1602;
        public const int E_CFG_LOAD_TAGS_FAILED = 1603;
        public const int E_CFG_NO_MORE_CONTACTS_SLOTS = 1604;
        public const int E_CFG_INVALID_CONTACTS_ID = 1605;
        public const int E_CFG_INVALID_CONTACTS_INDEX = 1606;
        public const int E_CFG_UNSUPPORTED_CONTACT_VERSION = 1607;
        public const int E_CFG_LOAD_CONTACTS_FAILED = 1608;
        public const int E_CFG_LOAD_MESSAGES_FAILED = 1609;
        public const int E_CFG_NO_MORE_MESSAGE_SLOTS = 1610;
        public const int E_CFG_INVALID_MESSAGE_ID = 1611;
        public const int E_CFG_INVALID_MESSAGE_INDEX = 1612;
        public const int E_CFG_UNSUPPORTED_MESSAGE_VERSION = 1613;
        public const int E_CFG_UNSUPPORTED_TAG_VERSION = 1614;
        public const int E_CFG_NO_MORE_VMAP_SLOTS = 1615;
        public const int E_CFG_NO_VMAP_ITEM = 1616;
        public const int E_CFG_UNSUPPORTED_VMAP_ITEM_VERSION = 1617;
        public const int E_CFG_DP_INVALID = 1618;
        public const int E_CFG_DP_NOT_SUPPORTED = 1619;
        public const int E_CFG_NO_MORE_BMAP_SLOTS = 1620;
        public const int E_CFG_NO_BMAP_ITEM = 1621;
        public const int E_CFG_UNSUPPORTED_BMAP_ITEM_VERSION = 1622;
        public const int E_CFG_NO_MORE_UEXPR_SLOTS = 1623;
        public const int E_CFG_NO_UEXPR_ITEM = 1624;
        public const int E_CFG_UNSUPPORTED_UEXPR_ITEM_VERSION = 1625;
        public const int E_CFG_OLD_TAG_VERSION_DETECTED = 1626;

        /// 
        /// MODBUS CORE
        /// 
        public const int E_MODBUS_CORE_UNSUPPORTED_REGISTER = 1801;
        /// <summary>
        /// Modbus uses three hundreds: 1801 to 1806 for the core, 1901 to 1905 for RTU and 2001 to
        /// 2006 for TCP; only the first three RTU and TCP names share offsets, so
        /// E_MODBUS_RTU_UNKNOWN_FUNC 1903 matches E_MODBUS_TCP_UNKNOWN_FUNC 2003.
        /// </summary>
        public const int E_MODBUS_CORE_UNKNOWN_COMMAND = 1802;
        public const int E_MODBUS_CORE_REPLY_BAD_RTU = 1803;
        public const int E_MODBUS_CORE_REPLY_BAD_CMD = 1804;
        public const int E_MODBUS_CORE_REPLY_BAD_CRC = 1805;
        public const int E_MODBUS_CORE_EXCEPTION = 1806;

        /// 
        /// MODBUS RTU
        /// 
        public const int E_MODBUS_RTU_INCOMPLETE_REQUEST = 1901;
        public const int E_MODBUS_RTU_REQUEST_TOO_LONG = 1902;
        public const int E_MODBUS_RTU_UNKNOWN_FUNC = 1903;
        public const int E_MODBUS_RTU_BAD_CRC = 1904;
        public const int E_MODBUS_RTU_REQUEST_PROCESS_FAILED = 1905;

        /// 
        /// MODBUS TCP
        /// 
        public const int E_MODBUS_TCP_INCOMPLETE_REQUEST = 2001;
        public const int E_MODBUS_TCP_REQUEST_TOO_LONG = 2002;
        public const int E_MODBUS_TCP_UNKNOWN_FUNC = 2003;
        public const int E_MODBUS_TCP_REQUEST_PROCESS_FAILED = 2004;
        /// <summary>
        /// TCP adds 2005 and 2006, which have no RTU counterpart, and its request-processing code
        /// is 2004, where RTU puts its CRC code at 1904 and request processing at 1905.
        /// </summary>
        public const int E_MODBUS_TCP_UNKNOWN_PROTO = 2005;
        public const int E_MODBUS_TCP_WRONG_LENGTH = 2006;

        /// 
        /// DRIVERS
        /// 
        public const int E_DRV_RS485_NOT_INIT = 2101;
        /// <summary>
        /// Each driver block here and below repeats six offsets: 01 not initialised, 02 cannot
        /// clear RX, 03 cannot clear TX, 04 read timeout, 05 write timeout, 06 read with no data;
        /// so RS485 read timeout is 2104, and the UART0, UART5, USB and UART2 ones are 1104, 1124,
        /// 1204 and 1304. RS485 then adds 2107.
        /// </summary>
        public const int E_DRV_RS485_CANNOT_CLEAR_RX = 2102;
        public const int E_DRV_RS485_CANNOT_CLEAR_TX = 2103;
        public const int E_DRV_RS485_READ_TIMEOUT = 2104;
        public const int E_DRV_RS485_WRITE_TIMEOUT = 2105;
        public const int E_DRV_RS485_READ_NO_DATA = 2106;
        public const int E_DRV_RS485_ECHO_NOT_RECEIVED = 2107;
        /// <summary>
        /// The cell driver keeps the six shared offsets and continues to 2214 with connection,
        /// reply, parameter and mode results; 2210 is named for data being available rather than
        /// for a failure.
        /// </summary>
        public const int E_DRV_CELL_NOT_INIT = 2201;
        public const int E_DRV_CELL_CANNOT_CLEAR_RX = 2202;
        public const int E_DRV_CELL_CANNOT_CLEAR_TX = 2203;
        public const int E_DRV_CELL_READ_TIMEOUT = 2204;
        public const int E_DRV_CELL_WRITE_TIMEOUT = 2205;
        public const int E_DRV_CELL_READ_NO_DATA = 2206;
        public const int E_DRV_CELL_NO_CONNECTION = 2207;
        public const int E_DRV_CELL_NO_REPLY = 2208;
        public const int E_DRV_CELL_UNKNOWN_REPLY = 2209;
        public const int E_DRV_CELL_DATA_AVAILABLE = 2210;
        public const int E_DRV_CELL_PARAM_NOT_VALID = 2211;
        public const int E_DRV_CELL_SMS_NOT_SUPPORTED = 2212;
        public const int E_DRV_CELL_EMAIL_NOT_SUPPORTED = 2213;
        public const int E_DRV_CELL_BINARY_MODE = 2214;
        /// <summary>
        /// Hardware codes run 2301 to 2324 without gaps, after the RS485 block at 2101 and the cell
        /// block at 2201.
        /// </summary>
        public const int E_HW_NOT_INIT = 2301;
        public const int E_HW_ADC_SELFTEST_FAILED = 2302;
        public const int E_HW_ADC_NOT_INIT = 2303;
        public const int E_HW_ADC_CHANNEL_INCORRECT = 2304;
        public const int E_HW_DI_PIN_INCORRECT = 2305;
        public const int E_HW_DO_PIN_INCORRECT = 2306;
        public const int E_HW_WRITE_DO_FAILED = 2307;
        public const int E_HW_READ_DI_FAILED = 2308;
        public const int E_HW_DISPLAY_CONTRAST_ADJUST_FAILED = 2309;
        public const int E_HW_DISPLAY_BACKLITE_ADJUST_FAILED = 2310;
        public const int E_HW_DISPLAY_INIT_FAILED = 2311;
        public const int E_HW_DISPLAY_BAD_LINE_NUMBER = 2312;
        public const int E_HW_CELL_PORT_NOT_AVAILABLE = 2313;
        public const int E_HW_DF_INIT_FAILED = 2314;
        public const int E_HW_SD_INIT_FAILED = 2315;
        public const int E_HW_STORAGE_MISSING = 2316;
        public const int E_HW_FREQ_CHANNEL_INCORRECT = 2317;
        public const int E_HW_TLC2543_CHANNEL_INCORRECT = 2318;
        public const int E_HW_TLC2543_SELF_TEST_FAILED = 2319;
        public const int E_HW_INIT_DI_CNT_FAILED = 2320;
        public const int E_HW_START_DI_CNT_FAILED = 2321;
        public const int E_HW_STOP_DI_CNT_FAILED = 2322;
        public const int E_HW_READ_DI_CNT_FAILED = 2323;
        public const int E_HW_INVALID_DRVIVER_ID = 2324;

        /// <summary>
        /// Common device storage (flash) errors
        ///</summary>
        public const int E_DS_UNKNOWN_DEVICE = 1001;
        /// <summary>
        /// Storage codes take 1001 to 1015; the lines below do not follow numeric order, since
        /// UART0 at 1101 comes before UART2 at 1301, which comes before USB at 1201.
        /// </summary>
        public const int E_DS_DEVICE_NOT_INIT = 1002;
        public const int E_DS_VERSION_BAD_SIG = 1003;
        public const int E_DS_VERSION_BAD_VER = 1004;
        public const int E_DS_VERSION_BAD_CRC = 1005;
        public const int E_DS_DATA_BAD_CRC = 1006;
        public const int E_DS_NO_DATA = 1007;
        public const int E_DS_DIFFERENT_DATA = 1008;
        public const int E_DS_READ_FAILED = 1009;
        public const int E_DS_WRITE_FAILED = 1010;
        public const int E_DS_FIND_NOT_INIT = 1011;
        public const int E_DS_FIND_ALREADY_INIT = 1012;
        public const int E_DS_FIND_EOF = 1013;
        public const int E_DS_INCORRECT_SECTOR_NUMBER = 1014;
        public const int E_DS_INCORRECT_RECORD_TYPE = 1015;
        public const int E_DRV_UART0_NOT_INIT = 1101;
        public const int E_DRV_UART0_CANNOT_CLEAR_RX = 1102;
        public const int E_DRV_UART0_CANNOT_CLEAR_TX = 1103;
        public const int E_DRV_UART0_READ_TIMEOUT = 1104;
        public const int E_DRV_UART0_WRITE_TIMEOUT = 1105;
        public const int E_DRV_UART0_READ_NO_DATA = 1106;
        public const int E_DRV_UART2_NOT_INIT = 1301;
        public const int E_DRV_UART2_CANNOT_CLEAR_RX = 1302;
        public const int E_DRV_UART2_CANNOT_CLEAR_TX = 1303;
        public const int E_DRV_UART2_READ_TIMEOUT = 1304;
        public const int E_DRV_UART2_WRITE_TIMEOUT = 1305;
        public const int E_DRV_UART2_READ_NO_DATA = 1306;
        // USB driver status
        public const int E_DRV_USB_NOT_INIT = 1201;
        public const int E_DRV_USB_CANNOT_CLEAR_RX = 1202;
        public const int E_DRV_USB_CANNOT_CLEAR_TX = 1203;
        public const int E_DRV_USB_READ_TIMEOUT = 1204;
        public const int E_DRV_USB_WRITE_TIMEOUT = 1205;
        public const int E_DRV_USB_READ_NO_DATA = 1206;

        /// <summary>
        /// Cloudgate
        ///</summary>
        public const int E_DP_RESP_DP_FAILED = 1401;
        /// <summary>
        /// The DP codes 1401 to 1407 are declared again with the same names and values inside
        /// WiPOMCloudgate, so Errors.E_DP_REQUEST_FAILED and
        /// Errors.WiPOMCloudgate.E_DP_REQUEST_FAILED both equal 1406 and compare equal.
        /// </summary>
        public const int E_DP_RESP_USER_IS_NOT_VALID = 1402;
        public const int E_DP_RESP_DEVICE_IS_MISSING = 1403;
        public const int E_DP_RESP_DEVICE_IS_NOT_UNDER_CTRL = 1404;
        public const int E_DP_RESP_SERVER_FAILED = 1405;
        public const int E_DP_REQUEST_FAILED = 1406;
        public const int E_DP_REQUEST_REDIRECTED = 1407;
        /// <summary>
        /// UART5 shares the 1100 block with UART0 by starting twenty higher at 1121, so the offsets
        /// line up: E_DRV_UART5_READ_NO_DATA 1126 mirrors UART0's 1106.
        /// </summary>
        public const int E_DRV_UART5_NOT_INIT = 1121;
        public const int E_DRV_UART5_CANNOT_CLEAR_RX = 1122;
        public const int E_DRV_UART5_CANNOT_CLEAR_TX = 1123;
        public const int E_DRV_UART5_READ_TIMEOUT = 1124;
        public const int E_DRV_UART5_WRITE_TIMEOUT = 1125;
        public const int E_DRV_UART5_READ_NO_DATA = 1126;

        /// <summary>
        /// SMTP codes restart at 1 and run to 16, then jump to 109 for E_SMTP_BAD_CFG; these small
        /// values are the same integers ErrorModem uses, such as 1 for MODEM_TIMEOUT, so the source
        /// of a bare number must be known before it can be named.
        /// </summary>
        public const int E_SMTP_INVALID_OBJECT = 1;
        public const int E_SMTP_INVALID_SOCKET = 2;
        public const int E_SMTP_SERVER_NOT_READY = 3;
        public const int E_SMTP_UNDEF_STATUS = 4;
        public const int E_SMTP_COMMAND_EHLO = 5;
        public const int E_SMTP_COMMAND_AUTH_LOGIN = 6;
        public const int E_SMTP_BAD_LOGIN_PASS = 7;
        public const int E_SMTP_COMMAND_MAIL_FROM = 8;
        public const int E_SMTP_COMMAND_RCPT_TO = 9;
        public const int E_SMTP_COMMAND_DATA = 10;
        public const int E_SMTP_COMMAND_QUIT = 11;
        public const int E_SMTP_UNDEF_LOGIN = 12;
        public const int E_SMTP_UNDEF_PASSWORD = 13;
        public const int E_SMTP_UNDEF_MAIL_FROM = 14;
        public const int E_SMTP_UNDEF_RECIPIENTS = 15;
        public const int E_SMTP_NOMORE_RECIPIENTS = 16;
        public const int E_SMTP_BAD_CFG = 109;

        /// <summary>
        /// Cloudgate error codes
        /// </summary>
        public static class WiPOMCloudgate
        {
            /// <summary>
            /// Reached as Errors.WiPOMCloudgate; besides repeating 1401 to 1407 it holds one run
            /// without gaps from 2601 to 2626, with TCP socket codes up to 2622 and HTTP codes
            /// after them.
            /// </summary>
            public const int E_DP_RESP_DP_FAILED = 1401;
            public const int E_DP_RESP_USER_IS_NOT_VALID = 1402;
            public const int E_DP_RESP_DEVICE_IS_MISSING = 1403;
            public const int E_DP_RESP_DEVICE_IS_NOT_UNDER_CTRL = 1404;
            public const int E_DP_RESP_SERVER_FAILED = 1405;
            public const int E_DP_REQUEST_FAILED = 1406;
            public const int E_DP_REQUEST_REDIRECTED = 1407;
            public const int E_TCP_SOCKET_FORBIDDEN = 2601;
            public const int E_TCP_SOCKET_ALREADY_OPENED = 2602;
            public const int E_TCP_CREATE_SOCKET = 2603;
            public const int E_TCP_GETOPT_FAILED = 2604;
            public const int E_TCP_SETOPT_FAILED = 2605;
            public const int E_TCP_FCNTL_GET_FAILED = 2606;
            public const int E_TCP_FCNTL_SET_FAILED = 2607;
            public const int E_TCP_GET_HOST_INFO = 2608;
            public const int E_TCP_CONNECT_FAILED = 2609;
            public const int E_TCP_SELECT_FAILED = 2610;
            public const int E_TCP_CONNECT_TIMEOUT = 2611;
            public const int E_TCP_NOT_CONNECTED = 2612;
            public const int E_TCP_IP_ADDR_INVALID = 2613;
            public const int E_TCP_BIND_FAILED = 2614;
            public const int E_TCP_LISTEN_FAILED = 2615;
            public const int E_TCP_SOCKET_INVALID = 2616;
            public const int E_TCP_PEER_CLOSE_CONNECTION = 2617;
            public const int E_TCP_READ_NOT_COMPLETED = 2618;
            public const int E_TCP_READ_ERROR = 2619;
            public const int E_TCP_WRITE_ERROR = 2620;
            public const int E_TCP_SOCKET_NOT_OPENED = 2621;
            public const int E_TCP_SOCKET_NOT_CONNECTED = 2622;
            /// <summary>
            /// The HTTP codes follow the TCP run directly and are separate from the outer
            /// E_HTTP_BAD_RESPONSE 911, which has no counterpart in this nested class.
            /// </summary>
            public const int E_HTTP_HDR_BAD = 2623;
            public const int E_HTTP_REQUEST_INIT_FAILED = 2624;
            public const int E_HTTP_REQUEST_EXEC_FAILED = 2625;
            public const int E_HTTP_REQUEST_STATUS_BAD = 2626;
        }
    }
}
