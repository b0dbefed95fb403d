using GalroRa.Wipom.Constants;

namespace ModbusLib
{
    /// <summary>
    /// Register types of a tag's Modbus source, the values of GalroRa.Wipom.Constants.ModbusRegisterTypes:
    /// RTU_* use the plain 5-digit addresses, TCP_* the 6-digit ones (ModbusConstants *_EX).
    /// </summary>
    public static class MBRegisterTypes
    {
        public const byte RTU_Coils = ModbusRegisterTypes.Coil;
        public const byte RTU_DiscreteInputs = ModbusRegisterTypes.DigitalInput;
        public const byte RTU_InputRegisters = ModbusRegisterTypes.AnalogInput;
        public const byte RTU_HoldingRegisters = ModbusRegisterTypes.HoldingRegister;
        public const byte TCP_Coils = ModbusRegisterTypes.CoilExt;
        public const byte TCP_DiscreteInputs = ModbusRegisterTypes.DigitalInputExt;
        public const byte TCP_InputRegisters = ModbusRegisterTypes.AnalogInputExt;
        public const byte TCP_HoldingRegisters = ModbusRegisterTypes.HoldingRegisterExt;
    }
}
