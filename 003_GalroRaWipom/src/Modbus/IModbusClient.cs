using System.Collections.Generic;

namespace GalroRa.Modbus
{
    /// <summary>
    /// How ReadRegister turns registers into a float.
    /// </summary>
    public enum FloatValueFormat
    {
        /// <summary>
        /// Two holding registers at addr, high word first: bits = (reg[addr] &lt;&lt; 16) | reg[addr + 1]
        /// (the device's tag values at 46000 + 2 * index).
        /// </summary>
        SpecialValueAddressing
    }

    /// <summary>
    /// Modbus master used by WipomDevice. Register addresses carry their table in the leading
    /// digit(s) (see ModbusConstants). The last argument, extendedAddr, selects the 6-digit form
    /// (coils 1..65535, discrete inputs 100001.., input registers 300001.., holding 400001..,
    /// the *_EX ranges); false (what every caller passes) selects the usual 5-digit form
    /// (1.., 10001.., 30001.., 40001..).
    /// </summary>
    public interface IModbusClient
    {
        /// <summary>Bytes of the last request ADU sent (MBAP header or unit id and CRC included).</summary>
        int LastRequestLen { get; }
        /// <summary>Bytes of the last reply ADU received.</summary>
        int LastReplyLen { get; }
        /// <summary>Pause in milliseconds before each request frame.</summary>
        int InterpacketDelay { get; set; }
        /// <summary>Reply timeout in milliseconds; a timeout raises ModbusExceptionException.</summary>
        int ReadTimeout { get; set; }
        bool Connected { get; }
        /// <summary>Unit id (RTU address) of the requests.</summary>
        byte Rtu { get; set; }

        void Connect();
        void Disconnect();
        /// <summary>
        /// Sends a device command through function 0x41 and returns the device's reply bytes.
        /// </summary>
        void ExecuteCommand(byte[] request, out byte[] response);
        int ReadRegister(int addr, bool extendedAddr = false);
        float ReadRegister(int addr, FloatValueFormat format, bool extendedAddr = false);
        List<int> ReadBatchRegisters(int addr, int count, bool extendedAddr = false);
        void WriteRegister(int addr, int value, bool extendedAddr = false);
        void WriteBatchRegister(int addr, List<int> values, bool extendedAddr = false);
    }
}
