/*
 * Modbus TCP master over one TcpClient connection. Each request carries an MBAP header with a
 * fresh transaction id; replies whose transaction id or unit id do not match are read and
 * discarded. The reply PDU's length is then cross-checked with its function code. Connect must
 * succeed before SendReceive, since that method uses the stream Connect opens.
 */
using System;
using System.IO;
using System.Net.Sockets;

namespace GalroRa.Modbus
{
    /// <summary>
    /// Modbus TCP master: MBAP header with a transaction id per request (see ModbusFraming).
    /// </summary>
    public class ModbusTcpClient : ModbusClientBase
    {
        private readonly string _IPAddr;
        private readonly int _Port;
        private TcpClient _Client;
        private NetworkStream _Stream;
        /// <summary>
        /// As a ushort, this counter wraps from 65535 to 0.
        /// </summary>
        private ushort _TransactionId;

        public int ConnectTimeout { get; set; }
        public override int ReadTimeout { get; set; }
        public int WriteTimeout { get; set; }

        /// <summary>
        /// Only settings are stored here; no connection is made until Connect. All three timeouts
        /// default to 30 s.
        /// </summary>
        public ModbusTcpClient(byte rtu, string ip, int port)
        {
            Rtu = rtu;
            _IPAddr = ip;
            _Port = port;
            ConnectTimeout = 30000;
            ReadTimeout = 30000;
            WriteTimeout = 30000;
        }

        public override bool Connected
        {
            get { return _Client != null && _Client.Connected; }
        }

        public override void Connect()
        {
            // Any previous connection is closed first, so Connect also serves as a reconnect.
            Disconnect();
            _Client = new TcpClient();
            _Client.NoDelay = true;
            IAsyncResult ar = _Client.BeginConnect(_IPAddr, _Port, null, null);
            // WaitOne bounds the connect attempt by ConnectTimeout. EndConnect then rethrows any
            // failure of the attempt itself.
            if (!ar.AsyncWaitHandle.WaitOne(ConnectTimeout))
            {
                Disconnect();
                throw new TimeoutException(string.Format("No connection to {0}:{1} within {2} ms.", _IPAddr, _Port, ConnectTimeout));
            }
            _Client.EndConnect(ar);
            _Stream = _Client.GetStream();
        }

        public override void Disconnect()
        {
            if (_Client != null)
                _Client.Close();
            _Client = null;
            _Stream = null;
        }

        protected override byte[] SendReceive(byte[] pdu)
        {
            // The id is incremented before use, so the first request carries 1. Bytes 2 and 3
            // (protocol id) stay zero from array creation.
            _TransactionId++;
            byte[] adu = new byte[7 + pdu.Length];
            adu[0] = (byte)(_TransactionId >> 8);
            adu[1] = (byte)_TransactionId;
            // The MBAP length counts the unit id plus the PDU. A 5-byte PDU gives length 6 and a
            // 12-byte frame.
            adu[4] = (byte)((pdu.Length + 1) >> 8);
            adu[5] = (byte)(pdu.Length + 1);
            adu[6] = Rtu;
            Buffer.BlockCopy(pdu, 0, adu, 7, pdu.Length);
            // Timeouts are copied to the stream on every request, so property changes take effect
            // on the next call.
            _Stream.WriteTimeout = WriteTimeout;
            _Stream.ReadTimeout = ReadTimeout;
            _Stream.Write(adu, 0, adu.Length);
            LastRequestLen = adu.Length;

            // A reply with another transaction id answers an earlier request that timed out: skip it.
            byte[] header = new byte[7];
            byte[] reply;
            do
            {
                ReadExactly(header);
                // The unit id is already in the 7-byte header, so the PDU is the MBAP length minus
                // one. A length of 6 gives a 5-byte PDU.
                reply = new byte[((header[4] << 8) | header[5]) - 1];
                ReadExactly(reply);
            }
            while (((header[0] << 8) | header[1]) != _TransactionId || header[6] != Rtu);
            LastReplyLen = header.Length + reply.Length;
            // The MBAP length must agree with the PDU's own (function code and length fields).
            if (ModbusFraming.ReplyPduLength(reply, reply.Length) != reply.Length)
                throw new IOException("Malformed Modbus reply.");
            return reply;
        }

        private void ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n;
                try
                {
                    n = _Stream.Read(buffer, read, buffer.Length - read);
                }
                catch (IOException ex) when (IsTimeout(ex.InnerException as SocketException))
                {
                    throw new ModbusExceptionException(ModbusExceptionException.TimeoutCode,
                        string.Format("No reply from {0}:{1} within {2} ms.", _IPAddr, _Port, ReadTimeout));
                }
                // A read returning zero bytes means the remote side closed the connection. Without
                // this check, the loop would spin forever.
                if (n == 0)
                    throw new IOException("The device closed the connection.");
                read += n;
            }
        }

        // Mono reports a receive timeout as WouldBlock, .NET Framework as TimedOut.
        private static bool IsTimeout(SocketException ex)
        {
            // Both socket error codes are treated as timeouts and become a
            // ModbusExceptionException with TimeoutCode.
            return ex != null && (ex.SocketErrorCode == SocketError.TimedOut || ex.SocketErrorCode == SocketError.WouldBlock);
        }
    }
}
