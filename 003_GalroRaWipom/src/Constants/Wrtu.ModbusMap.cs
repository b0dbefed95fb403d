/*
 * Holds the Modbus addresses of the device's inputs, outputs and registers as ints. They follow
 * the usual five-digit Modbus scheme: the leading digit picks the table and the rest is a 1-based
 * number. So 1 and 2 are coils, 10001 to 10012 are discrete inputs, 30001 to 30018 are input
 * registers and 40001 upward are holding registers. For example, 40002 is the second holding
 * register. The class also holds four command values that are not addresses, and three fixed
 * 100-register blocks plus a 6000-register block for expressions and tags.
 */
namespace GalroRa.Wipom.Constants
{
	public static class ModbusMap
	{
		// Discrete Outputs - Read\Write-able coils
		public const int WRTU_MB_DO1 = 1;
		public const int WRTU_MB_DO2 = 2;

		// Discrete Inputs - Read-Only coils
		public const int WRTU_MB_DIN1 = 10001;
		/// <summary>
		/// The four plain discrete inputs use 10001 to 10004, and the eight opto channels continue
		/// without a gap from 10005 to 10012.
		/// </summary>
		public const int WRTU_MB_DIN2 = 10002;
		public const int WRTU_MB_DIN3 = 10003;
		public const int WRTU_MB_DIN4 = 10004;

		public const int WRTU_MB_OPTO_CH1 = 10005;
		public const int WRTU_MB_OPTO_CH2 = 10006;
		public const int WRTU_MB_OPTO_CH3 = 10007;
		public const int WRTU_MB_OPTO_CH4 = 10008;
		public const int WRTU_MB_OPTO_CH5 = 10009;
		public const int WRTU_MB_OPTO_CH6 = 10010;
		public const int WRTU_MB_OPTO_CH7 = 10011;
		public const int WRTU_MB_OPTO_CH8 = 10012;

		// Analog Inputs - Read-Only registers
		public const int WRTU_MB_AIN1 = 30001;
		public const int WRTU_MB_AIN2 = 30002;
		public const int WRTU_MB_BAT = 30003;
		public const int WRTU_MB_USB5V = 30004;
		/// <summary>
		/// 30005 is skipped, so the RMS readings start at 30006.
		/// </summary>
		public const int WRTU_MB_AIN1RMS = 30006;
		public const int WRTU_MB_AIN2RMS = 30007;
		public const int WRTU_MB_DAQ2543_0 = 30008;
		public const int WRTU_MB_DAQ2543_1 = 30009;
		public const int WRTU_MB_DAQ2543_2 = 30010;
		public const int WRTU_MB_DAQ2543_3 = 30011;
		public const int WRTU_MB_DAQ2543_4 = 30012;
		public const int WRTU_MB_DAQ2543_5 = 30013;
		public const int WRTU_MB_DAQ2543_6 = 30014;
		public const int WRTU_MB_DAQ2543_7 = 30015;
		public const int WRTU_MB_DAQ2543_8 = 30016;
		public const int WRTU_MB_DAQ2543_9 = 30017;
		public const int WRTU_MB_DAQ2543_10 = 30018;

		// Read\Write Holding Registers
		public const int WRTU_MB_HW_TYPE_REG = 40001;
		/// <summary>
		/// The four constants right after this one are command values, not register addresses.
		/// Their own comments set the order: the unlock value first, then the command after the
		/// stated wait.
		/// </summary>
		public const int WRTU_MB_CONTROL_REG = 40002;
		
		//- Unlock Low Power Mode (WRTU_LOWPOWER_CMD must come after 10 seconds)
		public const int WRTU_UNLOCK_LOWPOWER_CMD = 23287;
		
		//- Toggle Low Power Mode
		//- This command will be executed only after LowPower Mode Unlock
		public const int WRTU_LOWPOWER_CMD = 19617;
		
		//- Unlock Push Data Now Mode (WRTU_PUSH_NOW_CMD must come after 5 seconds)
		public const int WRTU_UNLOCK_PUSHNOW_CMD = 23288;
		
		//- Pushes waiting data even if Schedule Time is not passed 
		public const int WRTU_PUSH_NOW_CMD = 19618;

		public const int WRTU_MB_STATE_REG = 40003;

		public const int WRTU_MB_RTU_REG = 40100;
		public const int WRTU_MB_YEAR = 40101;
		public const int WRTU_MB_MONTH = 40102;
		public const int WRTU_MB_DAY = 40103;
		public const int WRTU_MB_HOUR = 40104;
		public const int WRTU_MB_MIN = 40105;
		public const int WRTU_MB_SEC = 40106;
		public const int WRTU_MB_REBOOT_SRC = 40107;
		public const int WRTU_MB_LAST_ERR = 40108;
		/// <summary>
		/// Low and high sit at neighbouring addresses, 40109 and 40110, so together the pair spans
		/// two 16-bit registers. The SD and DF capacity LO/HI pairs below follow the same layout.
		/// </summary>
		public const int WRTU_MB_UPTIME_LOW = 40109;
		public const int WRTU_MB_UPTIME_HIGH = 40110;
		public const int WRTU_MB_HARDWARE_STATUS = 40111;
		public const int WRTU_MB_FIRMWARE_VER = 40112;
		public const int WRTU_MB_DI_FREQ_FIRST = 40113;
		public const int WRTU_MB_DI_FREQ_SECOND = 40114;
		public const int WRTU_MB_MB_TOTAL_ERRORS = 40115;
		public const int WRTU_MB_MB_TOTAL_EXCEPTIONS = 40116;
		public const int WRTU_MB_TOTAL_DF_WRITE_ERRORS = 40117;
		public const int WRTU_MB_TOTAL_DF_READ_ERRORS = 40118;
		public const int WRTU_MB_TOTAL_SD_WRITE_ERRORS = 40119;
		public const int WRTU_MB_TOTAL_SD_READ_ERRORS = 40120;
		public const int WRTU_MB_MODEM_TYPE = 40121;
		/// <summary>
		/// The four counters are spaced two addresses apart, 40122, 40124, 40126 and 40128, so each
		/// one can span two registers, and the next free address is 40130.
		/// </summary>
		public const int WRTU_MB_DIN1_COUNTER = 40122;
		public const int WRTU_MB_DIN2_COUNTER = 40124;
		public const int WRTU_MB_DIN3_COUNTER = 40126;
		public const int WRTU_MB_DIN4_COUNTER = 40128;
		public const int WRTU_MB_LOOP_POWER = 40130;
		public const int WRTU_MB_CELL_ENABLED = 40131;
		public const int WRTU_MB_MODEM_DETECTED = 40132;
		public const int WRTU_MB_CSQ_RAW = 40133;
		public const int WRTU_MB_CSQ_DBM = 40134;
		public const int WRTU_MB_SIM_ERROR = 40135;
		public const int WRTU_MB_SIM_STATUS = 40136;
		public const int WRTU_MB_NET_STATUS = 40137;
		public const int WRTU_MB_REG_STATUS = 40138;
		public const int WRTU_MB_SD_CARD_DETECTED = 40139;
		public const int WRTU_MB_SD_CARD_TYPE = 40140;
		public const int WRTU_MB_SD_CARD_BLOCK_SIZE = 40141;
		public const int WRTU_MB_SD_CARD_CAPACITY_LO = 40142;
		public const int WRTU_MB_SD_CARD_CAPACITY_HI = 40143;
		public const int WRTU_MB_DF_DETECTED = 40144;
		public const int WRTU_MB_DF_CAPACITY_LO = 40145;
		public const int WRTU_MB_DF_CAPACITY_HI = 40146;

		// 41000..41099 - General purpose registers
		public const int WRTU_MB_GPR_FIRST = 41000;
		/// <summary>
		/// The range 41000 to 41099 is inclusive, so it holds 100 registers.
		/// WRTU_MB_TRANSGARD_VOLTAGE_RATE at 41054 lies inside it.
		/// </summary>
		public const int WRTU_MB_GPR_LAST = 41099;

		// 45000..45099 - HW header containing expression (length = 16 bytes)
		public const int WRTU_MB_USER_DEFINED_EXPRESSION_FIRST = 45000;
		public const int WRTU_MB_USER_DEFINED_EXPRESSION_LAST = 45099;

		// 45100..45199 - Results of above parsed expressions (each value is Float type takes 2 registers)
		public const int WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_FIRST = 45100;
		/// <summary>
		/// The range 45100 to 45199 holds 100 registers, and at two registers per float that makes
		/// 50 results. Result n, counted from 0, starts at 45100 + 2n, so result 3 is at 45106.
		/// </summary>
		public const int WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST = 45199;

		// 46000..51999 - HW header containing TAGs (length = 16 bytes)
		public const int WRTU_MB_TAG_VAL_FIRST = 46000;
		/// <summary>
		/// The range 46000 to 51999 is inclusive, so the tag block spans 6000 registers.
		/// </summary>
		public const int WRTU_MB_TAG_VAL_LAST = 51999;

		//- those registers for important fieldsites
		public const int WRTU_MB_TRANSGARD_VOLTAGE_RATE = 41054;
	}
}
