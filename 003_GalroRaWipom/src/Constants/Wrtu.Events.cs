/*
 * Names the event codes as byte constants, from 0 for no event up to 100, so that each event can
 * be stored or compared as a single byte. The values mostly rise with declaration order but not
 * always: 11, 14 and 99 are never assigned, and 83 is declared after 84 and 85. Any code that
 * reads an event byte therefore cannot assume the codes form one unbroken run. Many codes come in
 * matching pairs of opposite outcomes, such as open and close, start and stop, enabled and
 * disabled, or failed and success.
 */
namespace GalroRa.Wipom.Constants
{
    public static class Events
    {
        //-------------------- EVENT CODES -------------
		public const byte WRTU_EVENT_NONE = 0;
		/// <summary>
		/// Start is 1, one above the no-event value 0, so a zero byte can always be told apart from
		/// a real event.
		/// </summary>
		public const byte WRTU_EVENT_START = 1;
		public const byte WRTU_EVENT_DS_INIT_FAILED = 2;
		public const byte WRTU_EVENT_INIT_CELL_DRV = 3;
		public const byte WRTU_EVENT_INIT_RS485_DRV = 4;
		public const byte WRTU_EVENT_INIT_UART0_DRV = 5;
		public const byte WRTU_EVENT_INIT_DIO = 6;
		public const byte WRTU_EVENT_INIT_ADC = 7;
		public const byte WRTU_EVENT_INIT_DISPLAY = 8;
		public const byte WRTU_EVENT_CELL_OPEN = 9;
		public const byte WRTU_EVENT_CELL_CLOSE = 10;
		/// <summary>
		/// The start-server code jumps from 10 to 12, and no constant in this class has the value
		/// 11.
		/// </summary>
		public const byte WRTU_EVENT_CELL_START_SERVER = 12;
		public const byte WRTU_EVENT_CELL_STOP_SERVER = 13;
		/// <summary>
		/// The save-config-failed code jumps from 13 to 15, and no constant here has the value 14.
		/// </summary>
		public const byte WRTU_EVENT_PROTO_SAVE_CFG_FAILED = 15;
		public const byte WRTU_EVENT_INIT_USB_DRV = 16;
		public const byte WRTU_EVENT_ADD_TAG = 17;
		public const byte WRTU_EVENT_UPDATE_TAG = 18;
		public const byte WRTU_EVENT_LOAD_TAG = 19;
		public const byte WRTU_EVENT_INIT_UART2 = 20;
		public const byte WRTU_EVENT_INIT_UART3 = 21;
		public const byte WRTU_EVENT_INIT_TLC2543 = 22;
		public const byte WRTU_EVENT_ADD_CONTACT = 23;
		public const byte WRTU_EVENT_LOAD_CONTACTS_FAILED = 24;
		public const byte WRTU_EVENT_LOAD_CONFIG_FAILED = 25;
		public const byte WRTU_EVENT_LOAD_TAGS_FAILED = 26;
		public const byte WRTU_EVENT_PROTO_SAVE_TAGS_FAILED = 27;
		public const byte WRTU_EVENT_ADD_MESSAGE = 28;
		public const byte WRTU_EVENT_LOAD_MESSAGES_FAILED = 29;
		public const byte WRTU_EVENT_PROTO_SAVE_MESSAGE_FAILED = 30;
		public const byte WRTU_EVENT_LOAD_TAG_FAILED = 31;
		public const byte WRTU_EVENT_CELL_ENABLED = 32;
		public const byte WRTU_EVENT_CELL_DISABLED = 33;
		public const byte WRTU_EVENT_DS_CFG_DEVICE = 34;
		public const byte WRTU_EVENT_DS_LOG_DEVICE = 35;
		/// <summary>
		/// The SMS outcome pair uses 36 and 37, and the email pair further down uses 42 and 43,
		/// with failure one below success in both.
		/// </summary>
		public const byte WRTU_EVENT_SMS_SENT_FAILED = 36;
		public const byte WRTU_EVENT_SMS_SENT_SUCCESS = 37;
		public const byte WRTU_EVENT_DI_CNT_INIT_FAILED = 38;
		public const byte WRTU_EVENT_DI_CNT_START_FAILED = 39;
		public const byte WRTU_EVENT_DI_CNT_STOP_FAILED = 40;
		public const byte WRTU_EVENT_CELL_DETECT = 41;
		public const byte WRTU_EVENT_EMAIL_SENT_FAILED = 42;
		public const byte WRTU_EVENT_EMAIL_SENT_SUCCESS = 43;
		public const byte WRTU_EVENT_LOAD_DEVICE_CONFIG_FAILED = 44;
		public const byte WRTU_EVENT_LOAD_CELL_CONFIG_FAILED = 45;
		public const byte WRTU_EVENT_LOAD_PERIPH_CONFIG_FAILED = 46;
		public const byte WRTU_EVENT_LOAD_PUSHING_DATA_CONFIG_FAILED = 47;
		public const byte WRTU_EVENT_LOAD_SMTP_CONFIG_FAILED = 48;
		public const byte WRTU_EVENT_LOAD_COUNTERS_CONFIG_FAILED = 49;
		public const byte WRTU_EVENT_CELL_REINIT_MODEM = 50;
		public const byte WRTU_EVENT_CELL_MODEM_MODEL = 51;
		public const byte WRTU_EVENT_CELL_READ_TIMEOUT = 52;
		public const byte WRTU_EVENT_CELL_STOP_CLIENT = 53;
		public const byte WRTU_EVENT_CELL_START_CLIENT = 54;
		public const byte WRTU_EVENT_CELL_CONN_CLOSED_BY_PEER = 55;
		public const byte WRTU_EVENT_CELL_TEST_INCOMING_CONN_FAILED = 56;
		public const byte WRTU_EVENT_CELL_CLOSE_TCP_SERVER = 57;
		public const byte WRTU_EVENT_CELL_OPEN_TCP_SERVER = 58;
		public const byte WRTU_EVENT_CELL_NET_STATUS = 59;
		public const byte WRTU_EVENT_CELL_READ_NET_STATUS = 60;
		public const byte WRTU_EVENT_CELL_REG_STATUS = 61;
		public const byte WRTU_EVENT_CELL_READ_REG_STATUS = 62;
		public const byte WRTU_EVENT_CELL_SIM_ERROR = 63;
		public const byte WRTU_EVENT_CELL_SIM_STATUS = 64;
		public const byte WRTU_EVENT_CELL_READ_SIM_STATUS = 65;
		/// <summary>
		/// The signal quality is reported under two codes, 66 for the dBm level and 67 for the raw
		/// level, and 68 is the read step.
		/// </summary>
		public const byte WRTU_EVENT_CELL_CSQ_DBM_LEVEL = 66;
		public const byte WRTU_EVENT_CELL_CSQ_RAW_LEVEL = 67;
		public const byte WRTU_EVENT_CELL_READ_CSQ = 68;
		public const byte WRTU_EVENT_CELL_CLOSE_GPRS = 69;
		public const byte WRTU_EVENT_CELL_START_GPRS = 70;
		public const byte WRTU_EVENT_CELL_CFG_GPRS = 71;
		public const byte WRTU_EVENT_CELL_UPDATE_STATUS = 72;
		public const byte WRTU_EVENT_CELL_MODEM_ERR_CODE = 73;
		public const byte WRTU_EVENT_CELL_SOFTWARE_RESET = 74;
		public const byte WRTU_EVENT_CELL_HARDWARE_RESET = 75;
		public const byte WRTU_EVENT_CELL_WRITE_TIMEOUT = 76;
		public const byte WRTU_EVENT_SMTP_ERR_CODE = 77;
		public const byte WRTU_EVENT_SOFT_RESTART = 78;
		public const byte WRTU_EVENT_FIRMWARE_REV = 79;
		/// <summary>
		/// The data-pushing codes 80 to 85 are success, send error, HTTP status, read-response
		/// error and response error, with 83 taken by another code.
		/// </summary>
		public const byte WRTU_EVENT_DP_SUCCESS = 80;
		public const byte WRTU_EVENT_DP_SEND_ERR_CODE = 81;
		public const byte WRTU_EVENT_DP_HTTP_STATUS_CODE = 82;
		public const byte WRTU_EVENT_DP_READ_RESP_ERR_CODE = 84;
		public const byte WRTU_EVENT_DP_RESP_ERR_CODE = 85;
		/// <summary>
		/// This is declared among the data-pushing codes, but its value 83 fills the gap between 82
		/// and 84, so reading the values in declaration order does not give a sorted list.
		/// </summary>
		public const byte WRTU_EVENT_CELL_RESTORE_FROM_BINARY_MODE = 83;
		public const byte WRTU_EVENT_PROTO_DELETE_TAG_FAILED = 86;
		public const byte WRTU_EVENT_CG_STARTED = 87;
		public const byte WRTU_EVENT_CG_3G_CONNECTED = 88;
		public const byte WRTU_EVENT_CG_3G_DISCONNECTED = 89;
		public const byte WRTU_EVENT_INIT_UART5 = 90;
		public const byte WRTU_EVENT_INIT_UART5_DRV = 91;
		public const byte WRTU_EVENT_CELL_FACTORY_RESET = 92;
		public const byte WRTU_EVENT_CELL_FLASH_ERASE = 93;
		public const byte WRTU_EVENT_CELL_MODEM_ON = 94;
		public const byte WRTU_EVENT_CELL_MODEM_OFF = 95;
		public const byte WRTU_EVENT_CELL_MODEM_RESET = 96;
		public const byte WRTU_EVENT_CELL_MODEM_CONFIG = 97;
		public const byte WRTU_EVENT_DO_STATE_CHANGED = 98;
		/// <summary>
		/// At 100 this is the highest code, and 99 is skipped. A byte can hold values up to 255, so
		/// there is room above it.
		/// </summary>
		public const byte WRTU_EVENT_CELL_STEP_DBG = 100;
	}
}
