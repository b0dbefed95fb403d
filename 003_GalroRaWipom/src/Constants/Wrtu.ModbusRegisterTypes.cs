/*
 * Register table codes; each Ext code is its base code plus 4, for example HoldingRegisterExt 7 =
 * HoldingRegister 3 + 4.
 */
namespace GalroRa.Wipom.Constants
{
    public static class ModbusRegisterTypes
    {
        public const byte Coil = 0;
        public const byte DigitalInput = 1;
        public const byte AnalogInput = 2;
        public const byte HoldingRegister = 3;

        public const byte CoilExt = 4;
        public const byte DigitalInputExt = 5;
        public const byte AnalogInputExt = 6;
        public const byte HoldingRegisterExt = 7;
    }
}
