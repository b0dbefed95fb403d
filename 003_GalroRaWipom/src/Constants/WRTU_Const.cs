/*
 * Holds the fixed numbers this program shares for talking to its devices: size and count limits,
 * version bytes for configuration record layouts, channel indexes for the HW_NANO hardware, and
 * one-byte protocol command codes. Limits and ProtoCmds do not refer to each other, and no method
 * reads Limits here. The only behaviour is ProtoCmds.CommandIdToText, which switches over the
 * ProtoCmds constants to turn a command byte into a readable label. Most members are const and
 * fixed at compile time. The group of static fields near the end of Limits is ordinary mutable
 * state that any code can change at run time.
 */
using System;
using System.Collections.Generic;

namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Static holder of limits, versions and channel numbers. Changing a const here changes it for
    /// every caller that is rebuilt. Const values are copied into the code that uses them when that
    /// code is compiled, so an assembly built against an older value keeps the old one.
    /// </summary>
    public static class Limits
    {
        /// <summary>
        /// Template size limits come as a _FOR_LINUX and _FOR_STM32 pair, and the STM32 value is
        /// the smaller: 5120 against 512, one tenth.
        /// </summary>
        public const int DP_TEMPLATE_MAX_SIZE_FOR_LINUX = 5120;
        public const int DP_TEMPLATE_MAX_SIZE_FOR_STM32 = 512;
        /// <summary>
        /// Worked bound for the header limits: 10 headers of at most 127 + 255 = 382 gives 3820 for
        /// the Linux pair. For STM32 it is 4 × (31 + 127) = 632.
        /// </summary>
        public const int DP_HTTP_HEADER_KEY_MAX_SIZE_FOR_LINUX = 127;
        public const int DP_HTTP_HEADER_VALUE_MAX_SIZE_FOR_LINUX = 255;
        public const int DP_HTTP_HEADER_MAX_NUMBER_FOR_LINUX = 10;
        public const int DP_HTTP_HEADER_KEY_MAX_SIZE_FOR_STM32 = 31;
        public const int DP_HTTP_HEADER_VALUE_MAX_SIZE_FOR_STM32 = 127;
        public const int DP_HTTP_HEADER_MAX_NUMBER_FOR_STM32 = 4;
        /// <summary>
        /// Two bitmap record counts, 16 and 32, with a text length of 80 that is shared by both.
        /// </summary>
        public const int BITMAP_RECORDS_COUNT16 = 16;
        public const int BITMAP_RECORDS_COUNT32 = 32;
        public const int BITMAP_ITEM_TEXT_LEN = 80;
        /// <summary>
        /// 80, 443 and 21 are the standard well-known ports for HTTP, HTTPS and FTP control
        /// connections.
        /// </summary>
        public const int DEFAULT_HTTP_PORT = 80;
        public const int DEFAULT_HTTPS_PORT = 443;
        public const int DEFAULT_FTP_PORT = 21;
        /// <summary>
        /// Plain int compared as a number; this file gives it no unit or encoding.
        /// </summary>
        public const int MINIMUM_SUPPORTED_FIRMWARE_VERSION = 217;
        /// <summary>
        /// Tag capacity differs by suffix as named: 62 with no suffix, 1000 for _L, 200 for _M7 and
        /// 50 for _CGPROBE. The unsuffixed value is not the largest.
        /// </summary>
        public const int MAX_SUPPORTED_TAGS = 62;
        public const int MAX_SUPPORTED_TAGS_L = 1000;
        public const int MAX_SUPPORTED_TAGS_M7 = 200;
        public const int MAX_SUPPORTED_TAGS_CGPROBE = 50;
        /// <summary>
        /// Action capacity follows the same suffix pattern: 100 with no suffix and 500 for _L.
        /// </summary>
        public const int MAX_SUPPORTED_ACTIONS = 100;
        public const int MAX_SUPPORTED_ACTIONS_L = 500;
        /// <summary>
        /// Equal in value to DP_TEMPLATE_MAX_SIZE_FOR_STM32 (512) but a separate constant, so
        /// editing one leaves the other as it is.
        /// </summary>
        public const int DATA_SECTOR_SIZE = 512;
        /// <summary>
        /// A count of attempts, not a delay; 5 means at most five tries per sector under this name.
        /// </summary>
        public const int WRITE_DF_SECTOR_ATTEMPTS = 5;
        /// <summary>
        /// Version bytes are declared Byte, so each must fit in 0..255. WRTU_DEV_CFG_VER (7) is the
        /// unnumbered current value, and V6 down to V3 name the older ones; there is no _V7, _V2 or
        /// _V1 name.
        /// </summary>
        public const Byte WRTU_DEV_CFG_VER = 7;
        public const Byte WRTU_DEV_CFG_VER_V6 = 6;
        public const Byte WRTU_DEV_CFG_VER_V5 = 5;
        public const Byte WRTU_DEV_CFG_VER_V4 = 4;
        public const Byte WRTU_DEV_CFG_VER_V3 = 3;
        /// <summary>
        /// The LCD versions have only numbered names, V1 = 1 and V2 = 2, and no unnumbered current
        /// alias.
        /// </summary>
        public const Byte WRTU_LCD_CFG_VER_V1 = 1;
        public const Byte WRTU_LCD_CFG_VER_V2 = 2;
        /// <summary>
        /// Tag configuration versions 3 through 15, one constant per number, each value equal to
        /// its suffix.
        /// </summary>
        public const Byte WRTU_TAG_CFG_VER3 = 3;
        public const Byte WRTU_TAG_CFG_VER4 = 4;
        public const Byte WRTU_TAG_CFG_VER5 = 5;
        public const Byte WRTU_TAG_CFG_VER6 = 6;
        public const Byte WRTU_TAG_CFG_VER7 = 7;
        public const Byte WRTU_TAG_CFG_VER8 = 8;
        public const Byte WRTU_TAG_CFG_VER9 = 9;
        public const Byte WRTU_TAG_CFG_VER10 = 10;
        public const Byte WRTU_TAG_CFG_VER11 = 11;
        public const Byte WRTU_TAG_CFG_VER12 = 12;
        public const Byte WRTU_TAG_CFG_VER13 = 13;
        public const Byte WRTU_TAG_CFG_VER14 = 14;
        public const Byte WRTU_TAG_CFG_VER15 = 15;
        /// <summary>
        /// Holds the same value as WRTU_TAG_CFG_VER15. The two are independent constants, so
        /// raising this one to 16 leaves VER15 at 15 and adds no VER16.
        /// </summary>
        public const Byte WRTU_TAG_CFG_VER = 15;
        public const Byte WRTU_DATA_PUSH_INFO_VER = 2;
        public const Byte WRTU_ALARM_CFG_VER = 1;
        public const Byte WRTU_CONTACT_INFO_VER = 1;
        public const Byte WRTU_MESSAGE_INFO_VER = 1;
        /// <summary>
        /// The current cell version, 3, is equal to WRTU_CELL_CFG_VER_V3 just below. V1 and V2 name
        /// the two earlier layouts.
        /// </summary>
        public const Byte WRTU_CELL_CFG_VER = 3;
        public const Byte WRTU_CELL_CFG_VER_V1 = 1;
        public const Byte WRTU_CELL_CFG_VER_V2 = 2;
        public const Byte WRTU_CELL_CFG_VER_V3 = 3;
        public const Byte WRTU_UART_CFG_VER = 1;
        public const Byte WRTU_SMTP_CFG_VER = 3;
        public const Byte WRTU_TIME_INFO_VER = 1;
        public const Byte WRTU_FEATURES_CFG_VER = 1;
        public const Byte WRTU_DO_STATE_CFG_VER = 1;
        public const Byte WRTU_DO_CONTROL_BY_TAG_CFG_VER = 1;
        /// <summary>
        /// The current CGMINI DIO version is 2, and WRTU_CGMINI_DIO_CFG_VER_V1 (1) names the
        /// earlier one. The CGPROBE DIO version sits between them at 1 and is unrelated to either.
        /// </summary>
        public const Byte WRTU_CGMINI_DIO_CFG_VER = 2;
        public const Byte WRTU_CGPROBE_DIO_CFG_VER = 1;
        public const Byte WRTU_CGMINI_DIO_CFG_VER_V1 = 1;
        public const Byte WRTU_FX30_CFG_VER = 1;
        public const Byte WRTU_PICO_CFG_VER = 1;
        /// <summary>
        /// Values-map item versions: V1 = 1 and V2 = 2 are named, and the current
        /// WRTU_VMAP_ITEM_VER = 3 has no _V3 twin.
        /// </summary>
        public const Byte WRTU_VMAP_ITEM_VER_V1 = 1;
        public const Byte WRTU_VMAP_ITEM_VER_V2 = 2;
        public const Byte WRTU_VMAP_ITEM_VER = 3;
        public const Byte WRTU_BITMAP_ITEM_VER = 1;
        public const Byte WRTU_ACTION_ITEM_VER = 4;
        public const Byte WRTU_LICENSE_VER = 1;                         

        /// <summary>
        /// Text field lengths as plain ints. WRTU_NW_TAG_NAME_LEN_V13 (24) is 16 shorter than
        /// WRTU_NW_TAG_NAME_LEN (40), and WRTU_WCG_TAG_NAME_LEN (120) is three times the latter.
        /// </summary>
        public const int WRTU_DEV_NAME_LEN = 32;
        public const int WRTU_NW_TAG_NAME_LEN_V13 = 24;
        public const int WRTU_NW_TAG_NAME_LEN = 40;
        public const int WRTU_WCG_TAG_NAME_LEN = 120;
        public const int WRTU_TAG_UNITS_LEN = 24;
        public const int WRTU_TAG_UEXPR_LEN = 1024;
        /// <summary>
        /// SMTP login and password lengths: the _V1 names give 24 and the unsuffixed ones give 128.
        /// WRTU_SMTP_ADDRESS_LEN has only the 128 form.
        /// </summary>
        public const int WRTU_SMTP_LOGIN_LEN_V1 = 24;
        public const int WRTU_SMTP_PASSWORD_LEN_V1 = 24;
        public const int WRTU_SMTP_LOGIN_LEN = 128;
        public const int WRTU_SMTP_PASSWORD_LEN = 128;
        public const int WRTU_SMTP_ADDRESS_LEN = 128;

        /// <summary>
        /// Frequency channels are 0-based. FIRST and LAST alias the first and last channel
        /// constants, so LAST − FIRST + 1 = 1 − 0 + 1 = 2, which equals HW_NANO_FREQ_COUNT. Adding
        /// a channel needs all three kept in step by hand.
        /// </summary>
        public const int HW_NANO_FREQ_DIN1 = 0 ;
        public const int HW_NANO_FREQ_DIN2 = 1 ;
        public const int HW_NANO_FREQ_COUNT = 2;
        public const int HW_NANO_FREQ_FIRST_CHANNEL = HW_NANO_FREQ_DIN1;
        public const int HW_NANO_FREQ_LAST_CHANNEL = HW_NANO_FREQ_DIN2;

        /// <summary>
        /// Analog channels 0..3 cover the two AIN inputs plus BAT and USB5V in one index space.
        /// LAST − FIRST + 1 = 3 − 0 + 1 = 4, which equals HW_NANO_AI_COUNT.
        /// </summary>
        public const int HW_NANO_AI_CHANNEL_AIN1 = 0;
        public const int HW_NANO_AI_CHANNEL_AIN2 = 1;
        public const int HW_NANO_AI_CHANNEL_BAT = 2;
        public const int HW_NANO_AI_CHANNEL_USB5V = 3;
        public const int HW_NANO_AI_COUNT = 4;
        public const int HW_NANO_AI_FIRST_CHANNEL = HW_NANO_AI_CHANNEL_AIN1;
        public const int HW_NANO_AI_LAST_CHANNEL = HW_NANO_AI_CHANNEL_USB5V;

        /// <summary>
        /// Digital input channels 0..3: LAST − FIRST + 1 = 4, which equals HW_NANO_DI_COUNT.
        /// </summary>
        public const int HW_NANO_DI_CHANNEL_DIN1 = 0;
        public const int HW_NANO_DI_CHANNEL_DIN2 = 1;
        public const int HW_NANO_DI_CHANNEL_DIN3 = 2;
        public const int HW_NANO_DI_CHANNEL_DIN4 = 3;
        public const int HW_NANO_DI_COUNT = 4;
        public const int HW_NANO_DI_FIRST_CHANNEL = HW_NANO_DI_CHANNEL_DIN1;
        public const int HW_NANO_DI_LAST_CHANNEL = HW_NANO_DI_CHANNEL_DIN4;

        /// <summary>
        /// Unlike the FREQ, AI and DI groups, digital outputs start at 1. With FIRST = 1, LAST = 2
        /// and COUNT = 2, a two-element array is indexed by channel − FIRST: DOUT2 gives 2 − 1 = 1.
        /// Using the channel number directly would give index 2, past the end.
        /// </summary>
        public const int HW_NANO_DO_CHANNEL_DOUT1 = 1;
        public const int HW_NANO_DO_CHANNEL_DOUT2 = 2;
        public const int HW_NANO_DO_COUNT = 2;
        public const int HW_NANO_DO_FIRST_CHANNEL = HW_NANO_DO_CHANNEL_DOUT1;
        public const int HW_NANO_DO_LAST_CHANNEL = HW_NANO_DO_CHANNEL_DOUT2;

        /// <summary>
        /// Coil and register numbers run 1..9999 inclusive, which is 9999 addresses. The origin is
        /// 1, not 0.
        /// </summary>
        public const int HW_NANO_MB_COILS_REGS_ORIGIN = 1;
        public const int HW_NANO_MB_COILS_REGS_LAST = 9999;

        /// <summary>
        /// Its value, 4, matches HW_NANO_DI_COUNT, but it is a separate constant, so the two can
        /// drift apart.
        /// </summary>
        public const int HW_NANO_DI_CNT_CHANNEL_COUNT = 4;

        /// <summary>
        /// 20 alarm values per tag under this name. This is separate from WRTU_TAG_ALARM_COUNT (7)
        /// further down.
        /// </summary>
        public const int TAG_ALARM_VALUES_COUNT = 20;

        /// <summary>
        /// Declared int, unlike the Byte version constants. Because it is a constant in 0..255, it
        /// still converts implicitly wherever a byte is expected.
        /// </summary>
        public const int WRTU_USER_DEFINED_EXPRESSION_VER = 1;
        public const int WRTU_USER_DEFINED_EXPRESSION_ITEM_COUNT = 19;

        /// <summary>
        /// Push-data versions 1 through 10, each value equal to its suffix. No unnumbered alias
        /// marks the current one.
        /// </summary>
        public const byte WRTU_PUSHDATA_CFG_VER1 = 1;
        public const byte WRTU_PUSHDATA_CFG_VER2 = 2;
        public const byte WRTU_PUSHDATA_CFG_VER3 = 3;
        public const byte WRTU_PUSHDATA_CFG_VER4 = 4;
        public const byte WRTU_PUSHDATA_CFG_VER5 = 5;
        public const byte WRTU_PUSHDATA_CFG_VER6 = 6;
        public const byte WRTU_PUSHDATA_CFG_VER7 = 7;
        public const byte WRTU_PUSHDATA_CFG_VER8 = 8;
        public const byte WRTU_PUSHDATA_CFG_VER9 = 9;
        public const byte WRTU_PUSHDATA_CFG_VER10 = 10;

        /// <summary>
        /// From here on the members are static fields, neither const nor readonly. They are read at
        /// run time, any code can reassign them and every reader sees the change. They cannot
        /// appear in case labels, attribute arguments or other const initializers.
        /// </summary>
        public static Int32 WRTU_CONTACT_FIRST_NAME_LEN = 30;
        public static Int32 WRTU_CONTACT_LAST_NAME_LEN = 30;
        public static Int32 WRTU_CONTACT_PHONE_LEN = 20;
        public static Int32 WRTU_CONTACT_EMAIL_LEN = 40;
        public static Int32 WRTU_CONTACT_TITLE_LEN = 20;
        /// <summary>
        /// Contact store capacity is 100, and at most 5 contacts can be tied to a single alarm.
        /// </summary>
        public static Int32 WRTU_CONTACTS_COUNT = 100;
        public static Int32 WRTU_MAX_CONTACTS_PER_ALARM = 5;
        /// <summary>
        /// Message text length is 160; the VMAP item text length of 22 below is unrelated.
        /// </summary>
        public static Int32 WRTU_MESSAGE_LEN = 160;
        public static Int32 WRTU_VMAP_ITEM_TEXT_LEN = 22;
        /// <summary>
        /// Compare TAG_ALARM_VALUES_COUNT (20), which is a const; this count is a mutable static
        /// and holds 7.
        /// </summary>
        public static Int32 WRTU_TAG_ALARM_COUNT = 7;
        public static Int32 WRTU_APN_SERVER_LEN = 64;
        public static Int32 WRTU_APN_USER_LEN = 32;
        public static Int32 WRTU_APN_PASSWORD_LEN = 32;
        /// <summary>
        /// The largest values for 12-bit and 16-bit readings: 2^12 − 1 = 4095, and 2^16 − 1 =
        /// 65535, which is UInt16.MaxValue. They are stored as UInt16 statics, not consts.
        /// </summary>
        public static UInt16 WRTU_MAX_12BIT_ADC_VALUE = 4095;
        public static UInt16 WRTU_MAX_16BIT_ADC_VALUE = 65535;
        public static Int32 WRTU_DATA_PUSHING_ADDR_LEN = 128;
        /// <summary>
        /// FTP login and password lengths for the _V1 layout are 24. The unsuffixed data-pushing
        /// login and password lengths below are 128.
        /// </summary>
        public static Int32 WRTU_DATA_PUSHING_FTP_LOGIN_LEN_V1 = 24;
        public static Int32 WRTU_DATA_PUSHING_FTP_PASSWORD_LEN_V1 = 24;
        public static Int32 WRTU_DATA_PUSHING_LOGIN_LEN = 128;
        public static Int32 WRTU_DATA_PUSHING_PASSWORD_LEN = 128;
        public static Int32 WRTU_IP_ADDR_LEN = 16;
        


    }



    /// <summary>
    /// One-byte command codes for the device protocol, written in hex. They are const so that
    /// CommandIdToText can use them as case labels. The declaration order is not numeric order, so
    /// check the whole list for a clash before adding a code.
    /// </summary>
    public static class ProtoCmds
    {
        public const Byte WRTU_PROTO_READ_CFG = 0x01;
        public const Byte WRTU_PROTO_WRITE_CFG = 0x02;
        public const Byte WRTU_PROTO_READ_TIME = 0x03;
        public const Byte WRTU_PROTO_WRITE_TIME = 0x04;
        public const Byte WRTU_PROTO_READ_TAGS_LIST = 0x05;
        /// <summary>
        /// The _V2 code 0x5B is not next to its first version 0x05. Related commands are grouped
        /// here by meaning, not by value.
        /// </summary>
        public const Byte WRTU_PROTO_READ_TAGS_LIST_V2 = 0x5B;
        public const Byte WRTU_PROTO_READ_TAG = 0x06;
        public const Byte WRTU_PROTO_WRITE_TAG = 0x07;
        public const Byte WRTU_PROTO_DELETE_TAG = 0x08;
        /// <summary>
        /// 0x16 sits among the tag commands by meaning, while the numbers around it run 0x08 then
        /// 0x09.
        /// </summary>
        public const Byte WRTU_PROTO_DELETE_ALL_TAGS = 0x16;
        public const Byte WRTU_PROTO_INIT_LOG_READING = 0x09;
        public const Byte WRTU_PROTO_READ_LOG = 0x0A;
        public const Byte WRTU_PROTO_CLEAR_LOG = 0x0B;
        public const Byte WRTU_PROTO_SET_DEFAULTS = 0x0C;
        public const Byte WRTU_PROTO_RESTART = 0x0D;
        public const Byte WRTU_PROTO_READ_DF_SECTOR = 0x0E;
        public const Byte WRTU_PROTO_WRITE_DF_SECTOR = 0x0F;
        public const Byte WRTU_PROTO_READ_DF_CRC16 = 0x10;
        public const Byte WRTU_PROTO_READ_SD_SECTOR = 0x11;
        public const Byte WRTU_PROTO_WTITE_SD_SECTOR = 0x12;
        public const Byte WRTU_PROTO_READ_SD_CRC16 = 0x13;
        public const Byte WRTU_PROTO_READ_ADC_CALIBRATION = 0x14;
        public const Byte WRTU_PROTO_CALIBRATE_ADC = 0x15;
        public const Byte WRTU_PROTO_SET_LOGGER_STATE = 0x17;
        public const Byte WRTU_PROTO_GET_LOGGER_STATE = 0x18;
        public const Byte WRTU_PROTO_SET_FEATURES = 0x19;
        public const Byte WRTU_PROTO_GET_FEATURES = 0x1A; 
        public const Byte WRTU_PROTO_READ_RS485_CFG = 0x1b;
        public const Byte WRTU_PROTO_WRITE_RS485_CFG = 0x1c;
        public const Byte WRTU_PROTO_READ_HW_STATUS = 0x1d;
        /// <summary>
        /// Contacts use a five-code block in this order: list, read, write, delete, delete all
        /// (0x1E..0x22). Messages, values maps, bitmaps, expressions, actions and sensors follow
        /// the same pattern.
        /// </summary>
        public const Byte WRTU_PROTO_READ_CONTACTS_LIST = 0x1E;
        public const Byte WRTU_PROTO_READ_CONTACT = 0x1F;
        public const Byte WRTU_PROTO_WRITE_CONTACT = 0x20;
        public const Byte WRTU_PROTO_DELETE_CONTACT = 0x21;
        public const Byte WRTU_PROTO_DELETE_ALL_CONTACTS = 0x22;
        public const Byte WRTU_PROTO_READ_MESSAGES_LIST = 0x23;
        public const Byte WRTU_PROTO_READ_MESSAGE = 0x24;
        public const Byte WRTU_PROTO_WRITE_MESSAGE = 0x25;
        public const Byte WRTU_PROTO_DELETE_MESSAGE = 0x26;
        public const Byte WRTU_PROTO_DELETE_ALL_MESSAGES = 0x27;
        public const Byte WRTU_PROTO_READ_UART1_CFG = 0x28;
        public const Byte WRTU_PROTO_WRITE_UART1_CFG = 0x29;
        public const Byte WRTU_PROTO_READ_APN_CFG = 0x2A;
        public const Byte WRTU_PROTO_WRITE_APN_CFG = 0x2B;
        public const Byte WRTU_PROTO_GET_TLC2543_SELFTEST = 0x2C; 
        public const Byte WRTU_PROTO_READ_VMAP_LIST = 0x2D;
        public const Byte WRTU_PROTO_READ_VMAP_ITEM = 0x2E;
        public const Byte WRTU_PROTO_WRITE_VMAP_ITEM = 0x2F;
        public const Byte WRTU_PROTO_DELETE_VMAP_ITEM = 0x30;
        public const Byte WRTU_PROTO_DELETE_ALL_VMAP_ITEMS = 0x31;
        public const Byte WRTU_PROTO_READ_DATA_PUSHING_CFG = 0x32;
        public const Byte WRTU_PROTO_WRITE_DATA_PUSHING_CFG = 0x33;
        /// <summary>
        /// The SMTP pair starts at 0x37; no constant in this class uses 0x34..0x36.
        /// </summary>
        public const Byte WRTU_PROTO_READ_SMTP_CFG = 0x37;
        public const Byte WRTU_PROTO_WRITE_SMTP_CFG = 0x38;
        public const Byte WRTU_PROTO_READ_TAG_VALUE = 0x39;
        /// <summary>
        /// 0x5A is the second form of 0x39, declared next to it but far from it in value.
        /// </summary>
        public const Byte WRTU_PROTO_READ_TAG_VALUE_V2 = 0x5A;
        public const Byte WRTU_PROTO_READ_ALL_TAG_VALUES = 0x40;
        public const Byte WRTU_PROTO_READ_ALL_TAG_VALUES_V2 = 0x45;
        public const Byte WRTU_PROTO_CFG_CHANGED_EVENT = 0x41;
        public const Byte WRTU_PROTO_READ_LCD_CFG = 0x42;
        public const Byte WRTU_PROTO_WRITE_LCD_CFG = 0x43;
        public const Byte WRTU_PROTO_READ_MODEM_MODEL = 0x44;
        /// <summary>
        /// 0x3C..0x3E come after 0x44 in the listing but are lower in value.
        /// </summary>
        public const Byte WRTU_PROTO_READ_DO_STATE_CONFIG = 0x3C;
        public const Byte WRTU_PROTO_WRITE_DO_STATE_CONFIG = 0x3D;
        public const Byte WRTU_PROTO_SAVE_COUNTERS = 0x3E;
        public const Byte WRTU_PROTO_GET_LOG_INFO = 0x47;
        public const Byte WRTU_PROTO_READ_BITMAP_LIST = 0x48;
        public const Byte WRTU_PROTO_READ_BITMAP_ITEM = 0x49;
        public const Byte WRTU_PROTO_WRITE_BITMAP_ITEM = 0x4A;
        public const Byte WRTU_PROTO_DELETE_BITMAP_ITEM = 0x4B;
        public const Byte WRTU_PROTO_DELETE_ALL_BITMAP_ITEMS = 0x4C;
        public const Byte WRTU_PROTO_DELETE_ALL_TAG_BITMAP_ITEMS = 0x4D;
        public const Byte WRTU_PROTO_READ_EXPESSION_LIST = 0x4E;
        public const Byte WRTU_PROTO_READ_EXPESSION_ITEM = 0x4F;
        public const Byte WRTU_PROTO_WRITE_EXPESSION_ITEM = 0x50;
        public const Byte WRTU_PROTO_DELETE_EXPESSION_ITEM = 0x51;
        public const Byte WRTU_PROTO_DELETE_ALL_EXPESSION_ITEMS = 0x52;
        public const Byte WRTU_PROTO_READ_MODEM_FW_REV = 0x53;
        public const Byte WRTU_PROTO_READ_DATA_PUSH_INFO = 0x54;
        public const Byte WRTU_PROTO_READ_STATISTIC = 0x55;
        /// <summary>
        /// 0x57 is the second form of 0x09; no constant here uses 0x56.
        /// </summary>
        public const Byte WRTU_PROTO_INIT_LOG_READING_V2 = 0x57;
        public const Byte WRTU_PROTO_READ_DO_CONTROL_BY_TAG_CONFIG = 0x58;
        public const Byte WRTU_PROTO_WRITE_DO_CONTROL_BY_TAG_CONFIG = 0x59;
        public const Byte WRTU_PROTO_READ_ACTIONS_LIST = 0x5C;
        public const Byte WRTU_PROTO_READ_ACTION = 0x5D;
        public const Byte WRTU_PROTO_WRITE_ACTION = 0x5E;
        public const Byte WRTU_PROTO_DELETE_ACTION = 0x5F;
        public const Byte WRTU_PROTO_DELETE_ALL_ACTIONS = 0x60;
        public const Byte WRTU_PROTO_READ_CGMINI_DIO_CONFIG = 0x61;
        public const Byte WRTU_PROTO_WRITE_CGMINI_DIO_CONFIG = 0x62;
        public const Byte WRTU_PROTO_READ_VALUES_FOR_TAGS = 0x63;       

        /// <summary>
        /// Sensors take the consecutive block 0x64..0x68 in the usual
        /// list/read/write/delete/delete-all order. 0x69 onward adds read/write pairs.
        /// </summary>
        public const Byte WRTU_PROTO_READ_SENSORS_LIST = 0x64;
        public const Byte WRTU_PROTO_READ_SENSOR = 0x65;
        public const Byte WRTU_PROTO_WRITE_SENSOR = 0x66;
        public const Byte WRTU_PROTO_DELETE_SENSOR = 0x67;
        public const Byte WRTU_PROTO_DELETE_ALL_SENSORS = 0x68;
        public const Byte WRTU_PROTO_READ_FX30_CONFIG = 0x69;
        public const Byte WRTU_PROTO_WRITE_FX30_CONFIG = 0x6A;

        public const Byte WRTU_PROTO_READ_PICO_CONFIG = 0x6B;
        public const Byte WRTU_PROTO_WRITE_PICO_CONFIG = 0x6C;

        public const Byte WRTU_PROTO_READ_LICENSE = 0x6D;
        public const Byte WRTU_PROTO_WRITE_LICENSE = 0x6E;

        public const Byte WRTU_PROTO_READ_CGPROBE_DIO_CONFIG = 0x6F;
        public const Byte WRTU_PROTO_WRITE_CGPROBE_DIO_CONFIG = 0x70;

        /// <summary>
        /// Maps a command byte to a fixed English label by exact match on the constants above. Any
        /// byte without a case returns "Unknown", including some codes declared in this class. For
        /// example, 0x05 gives "READ TAGS LIST", while 0x5B (WRTU_PROTO_READ_TAGS_LIST_V2) and 0xFF
        /// both give "Unknown". The method has no state and can be called in any order.
        /// </summary>
        public static String CommandIdToText(byte CmdId)
        {
            // This preset is the only fallback, because the switch has no default branch. The
            // returned string is therefore never null.
            String result = "Unknown";

            // Case labels must be distinct compile-time constants. Giving a new command an
            // existing value and adding a case for it would fail to compile. The order of the
            // cases does not affect which one matches.
            switch (CmdId)
            {
                case WRTU_PROTO_READ_MODEM_FW_REV:
                    result = "Read Modem Firmware Version";
                    break;
                case WRTU_PROTO_READ_DATA_PUSH_INFO:
                    result = "Read Data Push Information";
                    break;
                case WRTU_PROTO_READ_STATISTIC:
                    result = "Read Firmware Statistic";
                    break;
                case WRTU_PROTO_INIT_LOG_READING_V2:
                    result = "Initialize Log Readings";
                    break;
                case WRTU_PROTO_READ_DO_CONTROL_BY_TAG_CONFIG:
                    result = "Read DO Control COnfiguration";
                    break;
                case WRTU_PROTO_WRITE_DO_CONTROL_BY_TAG_CONFIG:
                    result = "Write DO Control COnfiguration";
                    break;
                case WRTU_PROTO_READ_ACTIONS_LIST:
                    result = "Read Actions List";
                    break;
                case WRTU_PROTO_READ_ACTION:
                    result = "Read Action";
                    break;
                case WRTU_PROTO_WRITE_ACTION:
                    result = "Write Action";
                    break;
                case WRTU_PROTO_DELETE_ACTION:
                    result = "";
                    break;
                case WRTU_PROTO_DELETE_ALL_ACTIONS:
                    result = "Delete All Actions";
                    break;
                case WRTU_PROTO_READ_CGMINI_DIO_CONFIG:
                    result = "Read CG MINI DIO Configuration";
                    break;
                case WRTU_PROTO_WRITE_CGMINI_DIO_CONFIG:
                    result = "Write CG MINI DIO Configuration";
                    break;
                case WRTU_PROTO_READ_CGPROBE_DIO_CONFIG:
                    result = "Read CG Probe DIO Configuration";
                    break;
                case WRTU_PROTO_WRITE_CGPROBE_DIO_CONFIG:
                    result = "Write CG Probe DIO Configuration";
                    break;
                case WRTU_PROTO_READ_BITMAP_LIST:
                    result = "READ BIT MAP ITEM LIST";
                    break;
                case WRTU_PROTO_READ_BITMAP_ITEM:
                    result = "READ BIT MAP ITEM";
                    break;
                case WRTU_PROTO_WRITE_BITMAP_ITEM:
                    result = "WRITE BIT MAP ITEM";
                    break;
                case WRTU_PROTO_DELETE_BITMAP_ITEM:
                    result = "DELETE BIT MAP ITEM";
                    break;
                case WRTU_PROTO_DELETE_ALL_BITMAP_ITEMS:
                    result = "DELETE ALL BIT MAP ITEMS";
                    break;
                case WRTU_PROTO_DELETE_ALL_TAG_BITMAP_ITEMS:
                    result = "DELETE ALL TAG BIT MAP ITEMS";
                    break;
                // Only the first-version codes 0x40 and 0x39 are labelled here. Their second
                // forms, 0x45 and 0x5A, have no case and fall back to "Unknown".
                case WRTU_PROTO_READ_ALL_TAG_VALUES:
                    result = "READ ALL TAG VALUES";
                    break;
                case WRTU_PROTO_READ_TAG_VALUE:
                    result = "READ SINGLE TAG VALUE";
                    break;
                // The remaining cases follow the declaration order of the constants, starting from
                // 0x01. Where each case is placed does not change the result.
                case WRTU_PROTO_READ_CFG:
                    result = "READ DEVICE CONFIGURATION";
                    break;
                case WRTU_PROTO_WRITE_CFG:
                    result = "WRITE DEVICE CONFIGURATION";
                    break;
                case WRTU_PROTO_READ_TIME:
                    result = "READ DEVICE TIME (RTC)";
                    break;
                case WRTU_PROTO_WRITE_TIME:
                    result = "WRITE DEVICE TIME (RTC)";
                    break;
                case WRTU_PROTO_READ_TAGS_LIST:
                    result = "READ TAGS LIST";
                    break;
                case WRTU_PROTO_READ_TAG:
                    result = "READ TAG INFO";
                    break;
                case WRTU_PROTO_WRITE_TAG:
                    result = "WRITE TAG INFO";
                    break;
                case WRTU_PROTO_DELETE_TAG:
                    result = "DELETE TAG";
                    break;
                case WRTU_PROTO_DELETE_ALL_TAGS:
                    result = "DELETE ALL TAGS";
                    break;
                case WRTU_PROTO_INIT_LOG_READING:
                    result = "INITIALIZE LOG READING";
                    break;
                case WRTU_PROTO_READ_LOG:
                    result = "READ LOG RECORDS";
                    break;
                case WRTU_PROTO_CLEAR_LOG:
                    result = "CLEAR LOG";
                    break;
                case WRTU_PROTO_SET_DEFAULTS:
                    result = "SET DEFAULTS";
                    break;
                case WRTU_PROTO_RESTART:
                    result = "RESTART";
                    break;
                 case WRTU_PROTO_READ_DF_SECTOR:
                    result = "READ DATAFLASH SECTOR";
                    break;
                case WRTU_PROTO_WRITE_DF_SECTOR:
                    result = "WRITE DATAFLASH SECTOR";
                    break;
                case WRTU_PROTO_READ_DF_CRC16:
                    result = "READ DATAFLASH CRC16";
                    break;
                case WRTU_PROTO_READ_SD_SECTOR:
                    result = "READ SD SECTOR";
                    break;
                case WRTU_PROTO_WTITE_SD_SECTOR:
                    result = "WRITE SD SECTOR";
                    break;
                case WRTU_PROTO_READ_SD_CRC16:
                    result = "READ SD CRC16";
                    break;
                case WRTU_PROTO_READ_ADC_CALIBRATION:
                    result = "READ ADC CALIBRATION";
                    break;
                case WRTU_PROTO_CALIBRATE_ADC:
                    result = "CALIBRATE ADC";
                    break;
                case WRTU_PROTO_SET_LOGGER_STATE:
                    result = "SET LOGGER STATE";
                    break;
                case WRTU_PROTO_GET_LOGGER_STATE:
                    result = "GET LOGGER STATE";
                    break;
                case WRTU_PROTO_SET_FEATURES:
                    result = "SET FEATURES";
                    break;
                case WRTU_PROTO_GET_FEATURES:
                    result = "GET FEATURES";
                    break;
                case WRTU_PROTO_READ_RS485_CFG:
                    result = "READ RS485 CONFIGURATION";
                    break;
                case WRTU_PROTO_WRITE_RS485_CFG:
                    result = "WRITE RS485 CONFIGURATION";
                    break;
                case WRTU_PROTO_READ_HW_STATUS:
                    result = "READ HARDWARE STATUS";
                    break;
                case WRTU_PROTO_READ_CONTACTS_LIST:
                    result = "READ CONTACTS LIST";
                    break;
                case WRTU_PROTO_READ_CONTACT:
                    result = "READ CONTACT INFO";
                    break;
                case WRTU_PROTO_WRITE_CONTACT:
                    result = "WRITE CONTACT INFO";
                    break;
                case WRTU_PROTO_DELETE_CONTACT:
                    result = "DELETE CONTACT";
                    break;
                case WRTU_PROTO_DELETE_ALL_CONTACTS:
                    result = "DELETE ALL CONTACTS";
                    break;
                case WRTU_PROTO_READ_MESSAGES_LIST:
                    result = "READ MESSAGES LIST";
                    break;
                case WRTU_PROTO_READ_MESSAGE:
                    result = "READ MESSAGE INFO";
                    break;
                case WRTU_PROTO_WRITE_MESSAGE:
                    result = "WRITE MESSAGE INFO";
                    break;
                case WRTU_PROTO_DELETE_MESSAGE:
                    result = "DELETE MESSAGE";
                    break;
                case WRTU_PROTO_DELETE_ALL_MESSAGES:
                    result = "DELETE ALL MESSAGES";
                    break;
                case WRTU_PROTO_READ_UART1_CFG:
                    result = "READ UART1 CONFIGURATION";
                    break;
                case WRTU_PROTO_WRITE_UART1_CFG:
                    result = "WRITE UART1 CONFIGURATION";
                    break;
                case WRTU_PROTO_READ_APN_CFG:
                    result = "READ APN CONFIGURATION";
                    break;
                case WRTU_PROTO_WRITE_APN_CFG:
                    result = "WRITE APN CONFIGURATION";
                    break;
                case WRTU_PROTO_GET_TLC2543_SELFTEST:
                    result = "GET TLC2543 SELFTEST";
                    break;
                case WRTU_PROTO_READ_VMAP_LIST:
                    result = "READ VALUES MAP LIST";
                    break;
                case WRTU_PROTO_READ_VMAP_ITEM:
                    result = "READ VALUES MAP ITEM";
                    break;
                case WRTU_PROTO_WRITE_VMAP_ITEM:
                    result = "WRITE VALUES MAP ITEM";
                    break;
                case WRTU_PROTO_DELETE_VMAP_ITEM:
                    result = "DELETE VALUES MAP ITEM";
                    break;
                case WRTU_PROTO_DELETE_ALL_VMAP_ITEMS:
                    result = "DELETE ALL VALUES MAP ITEMS";
                    break;
                case WRTU_PROTO_READ_EXPESSION_LIST:
                    result = "READ EXPRESSION LIST";
                    break;
                case WRTU_PROTO_READ_EXPESSION_ITEM:
                    result = "READ EXPRESSION ITEM";
                    break;
                case WRTU_PROTO_WRITE_EXPESSION_ITEM:
                    result = "WRITE EXPRESSION ITEM";
                    break;
                case WRTU_PROTO_DELETE_EXPESSION_ITEM:
                    result = "Delete Expression Item";
                    break;
                case WRTU_PROTO_DELETE_ALL_EXPESSION_ITEMS:
                    result = "DELETE ALL EXPRESSION ITEMS";
                    break;
                // The sensor block 0x64..0x68 is fully covered. The later FX30, PICO, license and
                // CGPROBE codes, other than the CGPROBE DIO pair handled above, return "Unknown".
                case WRTU_PROTO_READ_SENSORS_LIST:
                    result = "READ SENSORS LIST";
                    break;
                case WRTU_PROTO_READ_SENSOR:
                    result = "READ SENSOR";
                    break;
                case WRTU_PROTO_WRITE_SENSOR:
                    result = "WRITE SENSOR";
                    break;
                case WRTU_PROTO_DELETE_SENSOR:
                    result = "DELETE SENSOR";
                    break;
                case WRTU_PROTO_DELETE_ALL_SENSORS:
                    result = "DELETE ALL SENSORS";
                    break;
            }

            // Returns either the label chosen by a case or the "Unknown" preset; no exception is
            // thrown for any byte value.
            return result;
        }
    }
}
