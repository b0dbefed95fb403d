/*
 * Byte codes for the numeric type of a Modbus tag value.
 */
namespace GalroRa.Wipom.Constants
{
    public static class ModbusTagType
    {
        public const byte Int16 = 0;
        public const byte UInt16 = 1;
        public const byte Int32 = 2;
        public const byte UInt32 = 3;
        public const byte Float = 4;
    }
}
