// Device-command encapsulation (shared by the clients here and the device stand-in):
// the device's byte commands (request [cmd][args...], reply [cmd][error u16 BE][payload...]) travel
// in a Modbus PDU with the user-defined function code 0x41:
//   request PDU [0x41][len u16 BE][len bytes of command], reply PDU [0x41][len u16 BE][len bytes of reply].
// The explicit 16-bit length lets a PDU exceed the 253 bytes of standard Modbus. An exception reply
// is [0xC1][exception code], as for the standard function codes.
//   Modbus TCP: MBAP [transaction id u16][protocol id u16 = 0][length u16 = 1 + PDU length][unit id] + PDU.
//   Modbus RTU: [unit id][PDU][CRC-16/MODBUS, low byte first]; the frame end comes from the length fields.
using System;
using System.IO;

namespace GalroRa.Modbus
{
    /// <summary>
    /// Function codes, CRC and PDU helpers used by both clients (and by the device stand-in).
    /// </summary>
    public static class ModbusFraming
    {
        public const byte ReadCoils = 0x01;
        public const byte ReadDiscreteInputs = 0x02;
        public const byte ReadHoldingRegisters = 0x03;
        public const byte ReadInputRegisters = 0x04;
        public const byte WriteSingleCoil = 0x05;
        public const byte WriteSingleRegister = 0x06;
        public const byte WriteMultipleCoils = 0x0F;
        public const byte WriteMultipleRegisters = 0x10;
        public const byte DeviceCommand = 0x41;
        public const byte ExceptionFlag = 0x80;

        /// <summary>
        /// CRC-16/MODBUS (poly 0xA001 reflected, init 0xFFFF); sent low byte first.
        /// </summary>
        public static ushort Crc16(byte[] data, int offset, int count)
        {
            ushort crc = 0xFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                    crc = (ushort)((crc & 1) != 0 ? (crc >> 1) ^ 0xA001 : crc >> 1);
            }
            return crc;
        }

        /// <summary>
        /// [0x41][len u16 BE][data]: a device command request or its reply as a PDU.
        /// </summary>
        public static byte[] WrapCommand(byte[] data)
        {
            byte[] pdu = new byte[3 + data.Length];
            pdu[0] = DeviceCommand;
            pdu[1] = (byte)(data.Length >> 8);
            pdu[2] = (byte)data.Length;
            Buffer.BlockCopy(data, 0, pdu, 3, data.Length);
            return pdu;
        }

        /// <summary>
        /// The command bytes carried by a 0x41 PDU (the inverse of WrapCommand).
        /// </summary>
        public static byte[] UnwrapCommand(byte[] pdu)
        {
            byte[] data = new byte[(pdu[1] << 8) | pdu[2]];
            Buffer.BlockCopy(pdu, 3, data, 0, data.Length);
            return data;
        }

        /// <summary>
        /// Total length of a reply PDU, known from its first <paramref name="count"/> bytes
        /// (function code and length fields); -1 while more bytes are needed to tell.
        /// </summary>
        public static int ReplyPduLength(byte[] pdu, int count)
        {
            if (count < 1)
                return -1;
            byte fc = pdu[0];
            if ((fc & ExceptionFlag) != 0)
                return 2;
            switch (fc)
            {
                case ReadCoils:
                case ReadDiscreteInputs:
                case ReadHoldingRegisters:
                case ReadInputRegisters:
                    return count < 2 ? -1 : 2 + pdu[1];
                case WriteSingleCoil:
                case WriteSingleRegister:
                case WriteMultipleCoils:
                case WriteMultipleRegisters:
                    return 5;
                case DeviceCommand:
                    return count < 3 ? -1 : 3 + ((pdu[1] << 8) | pdu[2]);
            }
            throw new IOException(string.Format("Unexpected Modbus function code 0x{0:X2} in the reply.", fc));
        }
    }
}
