/*
 * Checks the Modbus TCP client byte for byte against a hand-written one-shot peer, and checks the
 * RTU CRC routine. Exchange connects a client to a loopback listener. A background task reads
 * exactly one request ADU, sized from its MBAP length, optionally answers with a given PDU, and
 * then waits for the client to disconnect. Each test inspects both the captured request and what
 * the client call returned or threw.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using GalroRa.Modbus;
using Xunit;

public class ModbusTests
{
    // A one-request Modbus TCP peer on 127.0.0.1: answers with replyPdu (none if null) under the
    // request's transaction and unit id, and returns the request ADU the client (unit 7) sent.
    private static byte[] Exchange(Action<ModbusTcpClient> call, byte[] replyPdu)
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        try
        {
            // The client connects before the peer accepts; the listener's backlog holds the
            // connection until AcceptTcpClient takes it. ReadTimeout 300 keeps the no-reply case
            // short.
            ModbusTcpClient client = new ModbusTcpClient(7, "127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port) { ReadTimeout = 300 };
            client.Connect();
            Task<byte[]> peer = Task.Run(() =>
            {
                using (TcpClient s = listener.AcceptTcpClient())
                {
                    NetworkStream st = s.GetStream();
                    byte[] head = ReadN(st, 7);
                    // The MBAP length counts the unit id plus the PDU, and the unit id is already
                    // among the 7 header bytes. So length − 1 PDU bytes remain; length 6 leaves 5.
                    byte[] request = head.Concat(ReadN(st, ((head[4] << 8) | head[5]) - 1)).ToArray();
                    if (replyPdu != null)
                    {
                        int n = replyPdu.Length + 1;
                        // The reply echoes the transaction id and unit id, uses protocol 0, and
                        // sets its length to the PDU size plus 1 for the unit id.
                        byte[] reply = new byte[] { head[0], head[1], 0, 0, (byte)(n >> 8), (byte)n, head[6] }.Concat(replyPdu).ToArray();
                        st.Write(reply, 0, reply.Length);
                    }
                    // Blocking here keeps the peer from closing first. With no reply, the client
                    // runs into its read timeout instead.
                    st.Read(new byte[1], 0, 1); // until the client disconnects
                    return request;
                }
            });
            try
            {
                call(client);
            }
            finally
            {
                client.Disconnect();
            }
            // Disconnect has already ended the peer's final read, so Result does not block
            // indefinitely.
            return peer.Result;
        }
        finally
        {
            listener.Stop();
        }
    }

    private static byte[] ReadN(Stream st, int count)
    {
        byte[] buf = new byte[count];
        // Stream.Read may return fewer bytes than asked for, so reading repeats until count bytes
        // are in.
        for (int read = 0; read < count; )
            read += st.Read(buf, read, count - read);
        return buf;
    }

    [Fact]
    public void TcpReadsFloatFromTwoHoldingRegisters()
    {
        float value = 0;
        // The reply PDU is function 3 with 4 data bytes, 3F C0 00 00, which is 1.5 as a big-endian
        // IEEE-754 float across the two registers.
        byte[] sent = Exchange(c => value = c.ReadRegister(46000, FloatValueFormat.SpecialValueAddressing), new byte[] { 3, 4, 0x3F, 0xC0, 0, 0 });
        // MBAP: transaction 1, protocol 0, length 6, unit 7; PDU: FC03 at 46000 - 40001 = 0x176F, 2 registers.
        Assert.Equal(new byte[] { 0, 1, 0, 0, 0, 6, 7, 3, 0x17, 0x6F, 0, 2 }, sent);
        Assert.Equal(1.5f, value);
    }

    [Fact]
    public void TcpCarriesLongDeviceCommand()
    {
        byte[] command = Enumerable.Range(0, 600).Select(i => (byte)i).ToArray();
        byte[] reply = Enumerable.Range(0, 515).Select(i => (byte)(i * 3)).ToArray();
        byte[] response = null;
        // The reply PDU is 0x41 followed by a 2-byte length 0x0203 = 515 and then the 515 response
        // bytes, which must come back unchanged.
        byte[] sent = Exchange(c => c.ExecuteCommand(command, out response), new byte[] { 0x41, 0x02, 0x03 }.Concat(reply).ToArray());
        // MBAP length 1 + 3 + 600 = 0x025C; PDU [0x41][600 = 0x0258][command].
        Assert.Equal(new byte[] { 0, 1, 0, 0, 0x02, 0x5C, 7, 0x41, 0x02, 0x58 }, sent.Take(10));
        Assert.Equal(command, sent.Skip(10));
        Assert.Equal(reply, response);
    }

    [Fact]
    public void ExceptionReplyRaisesModbusException()
    {
        // 0x86 is function 6 with the exception bit 0x80 set, followed by exception code 2.
        ModbusExceptionException ex = Assert.Throws<ModbusExceptionException>(() => Exchange(c => c.WriteRegister(40200, 5), new byte[] { 0x86, 0x02 }));
        Assert.Equal(2, ex.ExceptionCode);
    }

    [Fact]
    public void NoReplyRaisesModbusException()
    {
        // With no reply within ReadTimeout, the client reports the timeout as a
        // ModbusExceptionException carrying TimeoutCode.
        ModbusExceptionException ex = Assert.Throws<ModbusExceptionException>(() => Exchange(c => c.ReadRegister(40001), null));
        Assert.Equal(ModbusExceptionException.TimeoutCode, ex.ExceptionCode);
    }

    [Fact]
    public void RtuCrcMatchesKnownFrame()
    {
        // 01 03 00 00 00 0A is sent as ... C5 CD (CRC-16/MODBUS, low byte first).
        Assert.Equal(0xCDC5, ModbusFraming.Crc16(new byte[] { 1, 3, 0, 0, 0, 0x0A }, 0, 6));
    }
}
