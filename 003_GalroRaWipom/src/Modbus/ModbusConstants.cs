namespace GalroRa.Modbus
{
    /// <summary>
    /// Register address ranges of the 1-based table convention (the leading digit selects the
    /// table, as in GalroRa.Wipom.Constants.ModbusMap): 4 digits after the table digit for the
    /// plain form, and a 6-digit form (*_EX) that reaches the full 16-bit PDU address
    /// (ModbusRegisterTypes ...Ext). ModbusClientBase maps addresses with these, except that the
    /// plain holding range runs on past MB_HOLDING_REGS_LAST to PDU address 65535, because the
    /// device's own map has tag values at 46000..51999.
    /// </summary>
    public static class ModbusConstants
    {
        public const int MB_COILS_REGS_ORIGIN = 1;
        public const int MB_COILS_REGS_LAST = 9999;
        public const int MB_DI_REGS_ORIGIN = 10001;
        public const int MB_DI_REGS_LAST = 19999;
        public const int MB_AI_REGS_ORIGIN = 30001;
        public const int MB_AI_REGS_LAST = 39999;
        public const int MB_HOLDING_REGS_ORIGIN = 40001;
        public const int MB_HOLDING_REGS_LAST = 49999;

        public const int MB_COILS_REGS_ORIGIN_EX = 1;
        public const int MB_COILS_REGS_LAST_EX = 65535;
        public const int MB_DI_REGS_ORIGIN_EX = 100001;
        public const int MB_DI_REGS_LAST_EX = 165535;
        public const int MB_AI_REGS_ORIGIN_EX = 300001;
        public const int MB_AI_REGS_LAST_EX = 365535;
        public const int MB_HOLDING_REGS_ORIGIN_EX = 400001;
        public const int MB_HOLDING_REGS_LAST_EX = 465535;
    }
}
