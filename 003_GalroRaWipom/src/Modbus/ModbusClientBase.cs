/*
 * Implements the IModbusClient operations on top of one abstract SendReceive that each transport
 * provides. Every public call maps a table address to a function code and a 0-based PDU address
 * with MapAddress, then builds a PDU with BuildPdu. It sends the PDU through Transact, which
 * applies the interpacket delay and turns exception or mismatched replies into exceptions. Reads
 * decode the reply's byte-counted data into bits or 16-bit registers. Writes pick the matching
 * write function, so only coil and holding addresses can be written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace GalroRa.Modbus
{
    /// <summary>
    /// The PDU side shared by the TCP and RTU clients: address mapping, request PDUs, reply checks.
    /// A transport only sends one request PDU and returns the reply PDU (SendReceive).
    /// </summary>
    public abstract class ModbusClientBase : IModbusClient
    {
        public int LastRequestLen { get; protected set; }
        public int LastReplyLen { get; protected set; }
        /// <summary>
        /// Transact sleeps this long before each request; zero or a negative value sends at once.
        /// </summary>
        public int InterpacketDelay { get; set; }
        public byte Rtu { get; set; }
        public abstract int ReadTimeout { get; set; }
        public abstract bool Connected { get; }

        public abstract void Connect();
        public abstract void Disconnect();

        /// <summary>
        /// Sends a request PDU and returns the complete reply PDU; a reply timeout raises
        /// ModbusExceptionException with TimeoutCode.
        /// </summary>
        protected abstract byte[] SendReceive(byte[] pdu);

        /// <summary>
        /// Shared path for every request, so the delay and the reply checks apply to commands,
        /// reads and writes alike.
        /// </summary>
        private byte[] Transact(byte[] pdu)
        {
            if (InterpacketDelay > 0)
                Thread.Sleep(InterpacketDelay);
            byte[] reply = SendReceive(pdu);
            // Checked before the mismatch test, because an exception reply also differs from the
            // request's function code. Byte 1 then holds the exception code.
            if (reply[0] == (pdu[0] | ModbusFraming.ExceptionFlag))
                throw new ModbusExceptionException(reply[1]);
            if (reply[0] != pdu[0])
                throw new IOException("Modbus reply to another function code.");
            return reply;
        }

        public void ExecuteCommand(byte[] request, out byte[] response)
        {
            // The command is wrapped into a function 0x41 PDU, and the device's bytes are
            // unwrapped from the reply after Transact has checked it.
            response = ModbusFraming.UnwrapCommand(Transact(ModbusFraming.WrapCommand(request)));
        }

        /// <summary>
        /// Read function code of the table an address belongs to, and its 0-based PDU address.
        /// </summary>
        private static byte MapAddress(int addr, bool extendedAddr, out int pduAddr)
        {
            // Tables are tried in order coils, discrete inputs, input registers, holding. The
            // plain ranges do not overlap, so at most one matches. For example, 40010 is a holding
            // address with PDU address 9, and the extended 300005 is an input register with PDU
            // address 4. The plain holding range ends at 40001 + 0xFFFF = 105536, so 46000 maps to
            // PDU address 5999. Gap addresses such as 0 or 20000 throw.
            int[] origins = extendedAddr
                ? new int[] { ModbusConstants.MB_COILS_REGS_ORIGIN_EX, ModbusConstants.MB_DI_REGS_ORIGIN_EX, ModbusConstants.MB_AI_REGS_ORIGIN_EX, ModbusConstants.MB_HOLDING_REGS_ORIGIN_EX }
                : new int[] { ModbusConstants.MB_COILS_REGS_ORIGIN, ModbusConstants.MB_DI_REGS_ORIGIN, ModbusConstants.MB_AI_REGS_ORIGIN, ModbusConstants.MB_HOLDING_REGS_ORIGIN };
            int[] lasts = extendedAddr
                ? new int[] { ModbusConstants.MB_COILS_REGS_LAST_EX, ModbusConstants.MB_DI_REGS_LAST_EX, ModbusConstants.MB_AI_REGS_LAST_EX, ModbusConstants.MB_HOLDING_REGS_LAST_EX }
                : new int[] { ModbusConstants.MB_COILS_REGS_LAST, ModbusConstants.MB_DI_REGS_LAST, ModbusConstants.MB_AI_REGS_LAST, ModbusConstants.MB_HOLDING_REGS_ORIGIN + 0xFFFF };
            byte[] functions = { ModbusFraming.ReadCoils, ModbusFraming.ReadDiscreteInputs, ModbusFraming.ReadInputRegisters, ModbusFraming.ReadHoldingRegisters };
            for (int i = 0; i < functions.Length; i++)
            {
                if (addr >= origins[i] && addr <= lasts[i])
                {
                    pduAddr = addr - origins[i];
                    return functions[i];
                }
            }
            throw new ArgumentOutOfRangeException("addr", addr, "Not a Modbus table address.");
        }

        /// <summary>
        /// Layout: function, address high, address low, value high, value low. Write-multiple
        /// requests then add a byte count and the data. The value is the quantity for reads and
        /// multiple writes, and the value itself for single writes; for example, a read of 2 at PDU
        /// address 9 gives function, 00 09 00 02.
        /// </summary>
        private static byte[] BuildPdu(byte function, int pduAddr, int value, byte[] data = null)
        {
            int dataLen = data == null ? 0 : 1 + data.Length;
            byte[] pdu = new byte[5 + dataLen];
            pdu[0] = function;
            pdu[1] = (byte)(pduAddr >> 8);
            pdu[2] = (byte)pduAddr;
            pdu[3] = (byte)(value >> 8);
            pdu[4] = (byte)value;
            if (data != null)
            {
                pdu[5] = (byte)data.Length;
                Buffer.BlockCopy(data, 0, pdu, 6, data.Length);
            }
            return pdu;
        }

        /// <summary>
        /// Coils and discrete inputs come back as 0/1, registers as unsigned 16-bit values.
        /// </summary>
        public List<int> ReadBatchRegisters(int addr, int count, bool extendedAddr = false)
        {
            int pduAddr;
            byte function = MapAddress(addr, extendedAddr, out pduAddr);
            bool bits = function == ModbusFraming.ReadCoils || function == ModbusFraming.ReadDiscreteInputs;
            byte[] reply = Transact(BuildPdu(function, pduAddr, count));
            // Byte 1 is the reply's byte count. 10 bits need (10 + 7) / 8 = 2 bytes, and 10
            // registers need 20 bytes.
            if (reply[1] < (bits ? (count + 7) / 8 : 2 * count))
                throw new IOException("Modbus reply holds fewer values than requested.");
            List<int> values = new List<int>(count);
            for (int i = 0; i < count; i++)
            {
                if (bits)
                    values.Add((reply[2 + i / 8] >> (i % 8)) & 1);
                else
                    values.Add((reply[2 + 2 * i] << 8) | reply[3 + 2 * i]);
            }
            return values;
        }

        public int ReadRegister(int addr, bool extendedAddr = false)
        {
            return ReadBatchRegisters(addr, 1, extendedAddr)[0];
        }

        public float ReadRegister(int addr, FloatValueFormat format, bool extendedAddr = false)
        {
            // SpecialValueAddressing, the only format: high word at addr, low word at addr + 1.
            List<int> regs = ReadBatchRegisters(addr, 2, extendedAddr);
            // The high and low words form the 32-bit pattern. GetBytes and ToSingle use the same
            // machine byte order, so the result is the IEEE float with those bits: registers
            // 0x3F80 and 0x0000 give 1.0.
            return BitConverter.ToSingle(BitConverter.GetBytes((regs[0] << 16) | regs[1]), 0);
        }

        private static byte WriteFunction(byte readFunction, bool multiple)
        {
            // Discrete inputs and input registers map correctly for reading but throw here, so a
            // write to them fails before any request is sent.
            if (readFunction == ModbusFraming.ReadCoils)
                return multiple ? ModbusFraming.WriteMultipleCoils : ModbusFraming.WriteSingleCoil;
            if (readFunction == ModbusFraming.ReadHoldingRegisters)
                return multiple ? ModbusFraming.WriteMultipleRegisters : ModbusFraming.WriteSingleRegister;
            throw new ArgumentOutOfRangeException("addr", "Discrete inputs and input registers are read-only.");
        }

        /// <summary>
        /// A coil is switched on by any nonzero value.
        /// </summary>
        public void WriteRegister(int addr, int value, bool extendedAddr = false)
        {
            int pduAddr;
            byte function = WriteFunction(MapAddress(addr, extendedAddr, out pduAddr), false);
            if (function == ModbusFraming.WriteSingleCoil)
                value = value != 0 ? 0xFF00 : 0x0000;
            Transact(BuildPdu(function, pduAddr, value));
        }

        public void WriteBatchRegister(int addr, List<int> values, bool extendedAddr = false)
        {
            int pduAddr;
            byte function = WriteFunction(MapAddress(addr, extendedAddr, out pduAddr), true);
            byte[] data;
            if (function == ModbusFraming.WriteMultipleCoils)
            {
                // Packed lowest bit first, like the read side: 10 values need 2 bytes, and value 9
                // sets bit 1 of data[1].
                data = new byte[(values.Count + 7) / 8];
                for (int i = 0; i < values.Count; i++)
                    if (values[i] != 0)
                        data[i / 8] |= (byte)(1 << (i % 8));
            }
            else
            {
                // Each value is sent big-endian, and only its low 16 bits are kept.
                data = new byte[2 * values.Count];
                for (int i = 0; i < values.Count; i++)
                {
                    data[2 * i] = (byte)(values[i] >> 8);
                    data[2 * i + 1] = (byte)values[i];
                }
            }
            // The quantity is values.Count, and BuildPdu adds the data's byte count in front of
            // the data.
            Transact(BuildPdu(function, pduAddr, values.Count, data));
        }
    }
}
