/*
 * Modbus RTU master for a serial port: SendReceive frames a PDU with the unit id and a CRC, writes
 * it, then reads the reply byte by byte until its length is known. The rest of the reply is read
 * in one go, its CRC and unit id are checked, and the bare reply PDU is returned. Timeouts from
 * the port become a ModbusExceptionException carrying TimeoutCode.
 */
using System;
using System.IO;
using System.IO.Ports;

namespace GalroRa.Modbus
{
    /// <summary>
    /// Modbus RTU master on a serial port opened by the caller: [unit id][PDU][CRC-16 low, high]
    /// (see ModbusFraming). The reply timeout is the port's ReadTimeout.
    /// </summary>
    public class ModbusRtuClient : ModbusClientBase
    {
        public SerialPort SerialPort { get; }

        /// <summary>
        /// The port is only stored here; it is opened by the caller or by Connect. Rtu is the unit
        /// id placed in every request and expected in every reply.
        /// </summary>
        public ModbusRtuClient(SerialPort port, byte rtu)
        {
            SerialPort = port;
            Rtu = rtu;
        }

        /// <summary>
        /// SerialPort applies this timeout to each Read call in ReadExactly. A reply that arrives
        /// in several slow pieces can therefore take longer in total than this value.
        /// </summary>
        public override int ReadTimeout
        {
            get { return SerialPort.ReadTimeout; }
            set { SerialPort.ReadTimeout = value; }
        }

        public override bool Connected
        {
            get { return SerialPort.IsOpen; }
        }

        /// <summary>
        /// Connect does nothing when the port is already open, so calling it twice is harmless.
        /// </summary>
        public override void Connect()
        {
            if (!SerialPort.IsOpen)
                SerialPort.Open();
        }

        public override void Disconnect()
        {
            SerialPort.Close();
        }

        protected override byte[] SendReceive(byte[] pdu)
        {
            // The frame is the unit id, the PDU, then two CRC bytes. A 5-byte PDU gives an 8-byte
            // frame whose CRC covers its first 6 bytes.
            byte[] adu = new byte[pdu.Length + 3];
            adu[0] = Rtu;
            Buffer.BlockCopy(pdu, 0, adu, 1, pdu.Length);
            ushort crc = ModbusFraming.Crc16(adu, 0, pdu.Length + 1);
            adu[pdu.Length + 1] = (byte)crc;
            adu[pdu.Length + 2] = (byte)(crc >> 8);
            // Dropping unread input keeps leftover bytes, such as a late reply to an earlier
            // request, from being parsed as the start of this reply.
            SerialPort.DiscardInBuffer();
            SerialPort.Write(adu, 0, adu.Length);
            LastRequestLen = adu.Length;

            // Unit id, then PDU bytes until the function code and length fields give the PDU length.
            byte[] unit = new byte[1];
            ReadExactly(unit, 0, 1);
            // Three bytes are enough for ReplyPduLength to decide the length of any reply, since
            // 0x41 replies need the most (code plus a 16-bit length).
            byte[] head = new byte[3];
            int have = 0;
            int pduLen;
            // This reads one byte per pass until the length is known. For a read-registers reply,
            // the first byte 0x03 is not yet enough; a byte count of 4 then gives pduLen 6 with
            // have = 2.
            while ((pduLen = ModbusFraming.ReplyPduLength(head, have)) < 0)
                ReadExactly(head, have++, 1);
            byte[] reply = new byte[pduLen + 3];
            reply[0] = unit[0];
            Buffer.BlockCopy(head, 0, reply, 1, have);
            // The remaining PDU bytes and the CRC are read here. With pduLen 6 and have 2, that is
            // 6 more bytes (4 data, 2 CRC), making a 9-byte reply.
            ReadExactly(reply, 1 + have, pduLen + 2 - have);
            LastReplyLen = reply.Length;
            crc = ModbusFraming.Crc16(reply, 0, reply.Length - 2);
            // The CRC is checked before the unit id, so corrupted frames are reported as CRC
            // errors. The CRC low byte comes first, as it is sent.
            if (reply[reply.Length - 2] != (byte)crc || reply[reply.Length - 1] != (byte)(crc >> 8))
                throw new IOException("CRC error in the Modbus reply.");
            if (reply[0] != Rtu)
                throw new IOException("Modbus reply from another unit.");
            byte[] replyPdu = new byte[pduLen];
            Buffer.BlockCopy(reply, 1, replyPdu, 0, pduLen);
            return replyPdu;
        }

        /// <summary>
        /// SerialPort.Read may return fewer bytes than asked, so the loop repeats until count
        /// reaches zero.
        /// </summary>
        private void ReadExactly(byte[] buffer, int offset, int count)
        {
            try
            {
                while (count > 0)
                {
                    int n = SerialPort.Read(buffer, offset, count);
                    offset += n;
                    count -= n;
                }
            }
            catch (TimeoutException)
            {
                throw new ModbusExceptionException(ModbusExceptionException.TimeoutCode,
                    string.Format("No reply on {0} within {1} ms.", SerialPort.PortName, SerialPort.ReadTimeout));
            }
        }
    }
}
