namespace GalroRa.Wipom.Constants
{
	/// <summary>
	/// Unknown is -1 and lies outside the numbered models. Value 8 is skipped, so casting 8 gives
	/// an undefined enum member.
	/// </summary>
	public enum HardwareId
	{
		Unknown = -1,
		MCAM_M3 = 0,
		CG9104_900MT = 1,
		MCAM_CG = 2,
		ModGate = 3,
		ModGateLowPower = 4,
		Metrio = 5,
		Prometheus = 6,
		MCAM_M7 = 7,
		FX30 = 9,
		nanoWIPOM_ATM = 10,
		CloudgateMini = 11,
		MCAM_M7_DIN = 12,
		MCAM_PICO = 13,
		CELIA = 14,
		CloudGate3G = 15,
		CloudGateMicro = 16,
		CloudGateNano = 17,
		CloudGateRev2 = 18,
		CloudGateRev3 = 19,
		CloudGateRev4 = 20,
		CloudGateProbe = 21,
		// Named by DeviceInfo's packet-version rule only; its device value is not known, so it takes
		// an unused number (8 is left free: it was WiPOMCompanion in HardwareIdOld).
		CB_MIRABEX = 22,
		// Hardware of other product lines that the client's code names; no WiPOM device reports these.
		Companion = 100,
		Reserved = 101,
		WrtuBASIC = 102,
		WIPOM_EthernetModbus = 103,
		Wipom2TlcWiModGw = 104,
		Wipom2TlcSswiModGw = 105,
		Wipom2TlcWrtu = 106,
		Wipom2TlcSrwiModGw = 107,
		WTimeLink = 108,
		WM100 = 109,
		Pi_nanoPOM = 110,
		GALRORA_WIPOM4 = 111,
		GALRORA_WMB = 112,
		GALRORA_WAC = 113,
		GemisIO100 = 114,
		Daq474x = 115,
		Gem3Base = 116
	}
}
