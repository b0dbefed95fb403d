/*
 * Tag kinds in a byte. The WiPOM kinds run without a gap from 0 to 15, and the other product lines
 * use 0xE0 to 0xEC (224 to 236). Values 16 to 223 are left unused.
 */
namespace GalroRa.Wipom.Constants
{
	public enum TagType : byte
	{
		/// <summary>
		/// 0xFF (255) is the top byte value and lies outside both ranges. The default value of this
		/// enum is still WRTU_TAG_TYPE_AI (0).
		/// </summary>
		WRTU_TAG_TYPE_UNKNOWN = 0xFF,
		WRTU_TAG_TYPE_AI = 0,
		WRTU_TAG_TYPE_AI_RMS = 1,
		WRTU_TAG_TYPE_DI = 2,
		WRTU_TAG_TYPE_DI_FREQ = 3,
		WRTU_TAG_TYPE_DO = 4,
		WRTU_TAG_TYPE_REG = 5,
		WRTU_TAG_TYPE_MB = 6,
		WRTU_TAG_TYPE_TLC2543 = 7,
		WRTU_TAG_TYPE_DI_COUNTER = 8,
		WRTU_TAG_TYPE_DI_OPTO9 = 9,
		WRTU_TAG_TYPE_DI_OPTO8DC = 10,
		WRTU_TAG_TYPE_EXPR = 11,
		WRTU_TAG_TYPE_MB7389 = 12,
		WRTU_TAG_TYPE_SDI12 = 13,
		WRTU_TAG_TYPE_MBTCP = 14,
		WRTU_TAG_TYPE_DS = 15,
		// Tag types of other product lines that the client's code names; no WiPOM device uses these.
		OilMonitor = 0xE0,
		OilMonitorQop = 0xE1,
		QualityMonitor = 0xE2,
		Scale = 0xE3,
		FlowMeter = 0xE4,
		CoriolisMassFlow = 0xE5,
		Led = 0xE6,
		SetPoint = 0xE7,
		ON_OFF = 0xE8,
		QuoVadisLED = 0xE9,
		Discrete = 0xEA,
		AO = 0xEB,
		RMV100 = 0xEC
	}
}
