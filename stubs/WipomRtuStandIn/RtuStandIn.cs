// Stand-in for the WiPOM RTU (the Modbus device WipomDevice talks to, which these machines lack).
// This file: the Modbus TCP server on 127.0.0.1 and the RTU's registers, coils and inputs.
// The device's byte commands (function 0x41, GalroRa.Modbus.ModbusFraming) are in RtuStandIn.Commands.cs.
// Emulated I/O: DO1/DO2 are coils 1-2; DI1/DI2 (10001-10002) are wired back from DO1/DO2, DI3/DI4 are
// open; each DI counter (40122..40129, high word first) counts its DI's rising edges; AIN1/AIN2/BAT/USB5V
// (30001-30004, RMS at 30006-30007) are a 12-bit ramp of the uptime; the two DAC outputs (42000-42001) keep what is written. No cell modem and no SD card.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using GalroRa.Modbus;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

namespace GalroRa.Wipom.Stubs
{
    public partial class RtuStandIn
    {
        private const int DoCount = 2;
        private const int DiCount = 4;
        private const int AiCount = 4;
        private const int DfSectors = 8192;

        private readonly object _Lock = new object();
        private readonly List<TcpClient> _Clients = new List<TcpClient>();
        private readonly HardwareId _Hw;
        private readonly int _Fw;
        private TcpListener _Listener;
        private Timer _LogTimer;

        private DateTime _Started = DateTime.UtcNow;
        private TimeSpan _ClockOffset;
        private bool _SoftwareReset;
        private bool _ConfigChanged;
        private readonly bool[] _Coils = new bool[DoCount];
        private readonly uint[] _DiCounters = new uint[DiCount];
        // Plain read/write holding registers: control, light level, DAC, general purpose, user defined.
        private readonly Dictionary<int, int> _Holding = new Dictionary<int, int>();
        private bool _PushUnlocked;
        private DateTime _LastPush = DateTime.MinValue;
        private int _ExceptionCount;
        private int _LastError;

        public RtuStandIn(HardwareId hw, int fw)
        {
            _Hw = hw;
            _Fw = fw;
            foreach (int a in new[] { ModbusMap.WRTU_MB_CONTROL_REG, 40200, 42000, 42001 }
                .Concat(Enumerable.Range(ModbusMap.WRTU_MB_GPR_FIRST, 100))
                .Concat(Enumerable.Range(ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST, 200)))
                _Holding[a] = 0;
            SetDefaults();
        }

        /// <summary>The TCP port served (the one given to Start, or the free one picked for 0).</summary>
        public int Port => ((IPEndPoint)_Listener.LocalEndpoint).Port;

        /// <summary>The device's unique id words, reported by ReadDeviceInfo: "WPOM", hardware id, firmware.</summary>
        private uint[] Uid => new uint[] { 0x57504F4D, (uint)_Hw, (uint)_Fw };

        private DateTime DeviceClock => DateTime.UtcNow + _ClockOffset;

        private uint UptimeSeconds => (uint)(DateTime.UtcNow - _Started).TotalSeconds;

        public void Start(int port)
        {
            _Listener = new TcpListener(IPAddress.Loopback, port);
            _Listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
            _LogTimer = new Timer(LogTick, null, 1000, 1000);
        }

        public void Stop()
        {
            _LogTimer.Dispose();
            _Listener.Stop();
            lock (_Clients)
                foreach (TcpClient c in _Clients)
                    c.Close();
        }

        private void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _Listener.AcceptTcpClient();
                    lock (_Clients)
                        _Clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (SocketException) { }         // Stop() closed the listener
            catch (ObjectDisposedException) { }
            catch (InvalidOperationException) { } // Stop() came before the loop reached AcceptTcpClient
        }

        /// <summary>
        /// One Modbus TCP connection: MBAP [transaction u16][protocol u16][length u16][unit] + PDU;
        /// the reply echoes the transaction, protocol and unit id (any unit id is answered).
        /// </summary>
        private void Serve(TcpClient client)
        {
            try
            {
                using (client)
                {
                    NetworkStream s = client.GetStream();
                    byte[] mbap = new byte[7];
                    while (ReadFull(s, mbap))
                    {
                        byte[] pdu = new byte[((mbap[4] << 8) | mbap[5]) - 1];
                        if (!ReadFull(s, pdu))
                            break;
                        byte[] reply;
                        lock (_Lock)
                            reply = HandlePdu(pdu);
                        byte[] adu = new byte[7 + reply.Length];
                        Buffer.BlockCopy(mbap, 0, adu, 0, 4);
                        adu[4] = (byte)((reply.Length + 1) >> 8);
                        adu[5] = (byte)(reply.Length + 1);
                        adu[6] = mbap[6];
                        Buffer.BlockCopy(reply, 0, adu, 7, reply.Length);
                        s.Write(adu, 0, adu.Length);
                    }
                }
            }
            catch (Exception) { }               // the connection closed, or a frame it cannot read
        }

        private static bool ReadFull(Stream s, byte[] buf)
        {
            int n = 0;
            while (n < buf.Length)
            {
                int r = s.Read(buf, n, buf.Length - n);
                if (r <= 0)
                    return false;
                n += r;
            }
            return true;
        }

        private byte[] HandlePdu(byte[] pdu)
        {
            byte fc = pdu[0];
            if (fc == ModbusFraming.DeviceCommand)
                return ModbusFraming.WrapCommand(Execute(ModbusFraming.UnwrapCommand(pdu)));
            if (pdu.Length < 5)
                return Exception(fc, 3);

            int addr = (pdu[1] << 8) | pdu[2];
            int qty = (pdu[3] << 8) | pdu[4];   // the value for 05 and 06
            List<byte> r = new List<byte> { fc };
            switch (fc)
            {
                // Any quantity is read here until an address falls outside the emulated map, which
                // gives exception 2. The Modbus standard caps one request at 2000 coils or inputs
                // and at 125 registers, and answers a larger quantity with exception 3.
                case ModbusFraming.ReadCoils:
                case ModbusFraming.ReadDiscreteInputs:
                    byte[] bits = new byte[(qty + 7) / 8];
                    for (int i = 0; i < qty; i++)
                    {
                        bool? b = ReadBit((fc == ModbusFraming.ReadCoils ? 1 : 10001) + addr + i);
                        if (b == null)
                            return Exception(fc, 2);
                        if (b.Value)
                            bits[i / 8] |= (byte)(1 << (i % 8));
                    }
                    r.Add((byte)bits.Length);
                    r.AddRange(bits);
                    break;
                case ModbusFraming.ReadHoldingRegisters:
                case ModbusFraming.ReadInputRegisters:
                    r.Add((byte)(qty * 2));
                    for (int i = 0; i < qty; i++)
                    {
                        int a = (fc == ModbusFraming.ReadHoldingRegisters ? 40001 : 30001) + addr + i;
                        int? v = fc == ModbusFraming.ReadHoldingRegisters ? Holding(a) : Input(a);
                        if (v == null)
                            return Exception(fc, 2);
                        r.Add((byte)(v.Value >> 8));
                        r.Add((byte)v.Value);
                    }
                    break;
                case ModbusFraming.WriteSingleCoil:
                    if (!WriteBit(1 + addr, qty == 0xFF00))
                        return Exception(fc, 2);
                    r.AddRange(pdu.Skip(1).Take(4));
                    break;
                case ModbusFraming.WriteSingleRegister:
                    if (!WriteHolding(40001 + addr, qty))
                        return Exception(fc, 2);
                    r.AddRange(pdu.Skip(1).Take(4));
                    break;
                case ModbusFraming.WriteMultipleCoils:
                    for (int i = 0; i < qty; i++)
                        if (!WriteBit(1 + addr + i, ((pdu[6 + i / 8] >> (i % 8)) & 1) != 0))
                            return Exception(fc, 2);
                    r.AddRange(pdu.Skip(1).Take(4));
                    break;
                case ModbusFraming.WriteMultipleRegisters:
                    for (int i = 0; i < qty; i++)
                        if (!WriteHolding(40001 + addr + i, (pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i]))
                            return Exception(fc, 2);
                    r.AddRange(pdu.Skip(1).Take(4));
                    break;
                default:
                    return Exception(fc, 1);
            }
            return r.ToArray();
        }

        private byte[] Exception(byte fc, byte code)
        {
            _ExceptionCount++;
            return new byte[] { (byte)(fc | ModbusFraming.ExceptionFlag), code };
        }

        private bool DiState(int channel)
        {
            return channel < DoCount && _Coils[channel];
        }

        private bool? ReadBit(int a)
        {
            if (a >= ModbusMap.WRTU_MB_DO1 && a < ModbusMap.WRTU_MB_DO1 + DoCount)
                return _Coils[a - ModbusMap.WRTU_MB_DO1];
            if (a >= ModbusMap.WRTU_MB_DIN1 && a < ModbusMap.WRTU_MB_DIN1 + DiCount)
                return DiState(a - ModbusMap.WRTU_MB_DIN1);
            return null;
        }

        private bool WriteBit(int a, bool on)
        {
            if (a < ModbusMap.WRTU_MB_DO1 || a >= ModbusMap.WRTU_MB_DO1 + DoCount)
                return false;
            int ch = a - ModbusMap.WRTU_MB_DO1;
            if (on && !DiState(ch))
                _DiCounters[ch]++;
            _Coils[ch] = on;
            return true;
        }

        private int AiValue(int channel)
        {
            return (int)((UptimeSeconds * 7 * (channel + 1) + 1000 * channel) % 4096);
        }

        private int? Input(int a)
        {
            if (a >= ModbusMap.WRTU_MB_AIN1 && a < ModbusMap.WRTU_MB_AIN1 + AiCount)
                return AiValue(a - ModbusMap.WRTU_MB_AIN1);
            if (a == ModbusMap.WRTU_MB_AIN1RMS || a == ModbusMap.WRTU_MB_AIN2RMS)
                return AiValue(a - ModbusMap.WRTU_MB_AIN1RMS);
            return null;
        }

        private int? Holding(int a)
        {
            DateTime now = DeviceClock;
            if (a >= ModbusMap.WRTU_MB_DIN1_COUNTER && a < ModbusMap.WRTU_MB_DIN1_COUNTER + 2 * DiCount)
            {
                uint c = _DiCounters[(a - ModbusMap.WRTU_MB_DIN1_COUNTER) / 2];
                return (int)((a - ModbusMap.WRTU_MB_DIN1_COUNTER) % 2 == 0 ? c >> 16 : c & 0xFFFF);
            }
            if (a >= ModbusMap.WRTU_MB_TAG_VAL_FIRST && a <= ModbusMap.WRTU_MB_TAG_VAL_LAST)
            {
                // A tag's value as a float in two registers (high word first) at 46000 + 2 * its
                // virtual register offset.
                TagConfig tc = Tags().FirstOrDefault(t => t.VirtualRegisterOffset == (a - ModbusMap.WRTU_MB_TAG_VAL_FIRST) / 2);
                uint bits = tc == null ? 0 : BitConverter.ToUInt32(BitConverter.GetBytes((float)RawValue(tc)), 0);
                return (int)((a - ModbusMap.WRTU_MB_TAG_VAL_FIRST) % 2 == 0 ? bits >> 16 : bits & 0xFFFF);
            }
            int v;
            if (_Holding.TryGetValue(a, out v))
                return v;
            switch (a)
            {
                case ModbusMap.WRTU_MB_HW_TYPE_REG: return (int)_Hw;
                case ModbusMap.WRTU_MB_RTU_REG: return _DeviceInfo[1];
                case ModbusMap.WRTU_MB_YEAR: return now.Year;
                case ModbusMap.WRTU_MB_MONTH: return now.Month;
                case ModbusMap.WRTU_MB_DAY: return now.Day;
                case ModbusMap.WRTU_MB_HOUR: return now.Hour;
                case ModbusMap.WRTU_MB_MIN: return now.Minute;
                case ModbusMap.WRTU_MB_SEC: return now.Second;
                case ModbusMap.WRTU_MB_REBOOT_SRC: return _SoftwareReset ? 6 : 1;   // software reset, power-on reset
                case ModbusMap.WRTU_MB_LAST_ERR: return _LastError;
                case ModbusMap.WRTU_MB_UPTIME_LOW: return (int)(UptimeSeconds & 0xFFFF);
                case ModbusMap.WRTU_MB_UPTIME_HIGH: return (int)(UptimeSeconds >> 16);
                case ModbusMap.WRTU_MB_HARDWARE_STATUS: return (int)(HardwareStatusBits() & 0xFFFF);
                case ModbusMap.WRTU_MB_FIRMWARE_VER: return _Fw;
                case ModbusMap.WRTU_MB_DI_FREQ_FIRST: return 0;          // the DIs change only with the DOs
                case ModbusMap.WRTU_MB_DI_FREQ_SECOND: return 0;
                case ModbusMap.WRTU_MB_MB_TOTAL_ERRORS: return 0;
                case ModbusMap.WRTU_MB_MB_TOTAL_EXCEPTIONS: return _ExceptionCount;
                case ModbusMap.WRTU_MB_TOTAL_DF_WRITE_ERRORS: return 0;  // the emulated storage never fails
                case ModbusMap.WRTU_MB_TOTAL_DF_READ_ERRORS: return 0;
                case ModbusMap.WRTU_MB_TOTAL_SD_WRITE_ERRORS: return 0;
                case ModbusMap.WRTU_MB_TOTAL_SD_READ_ERRORS: return 0;
                case ModbusMap.WRTU_MB_MODEM_TYPE: return (int)CellModemTypes.Unknown;   // no modem
                case ModbusMap.WRTU_MB_LOOP_POWER: return 0;
                case ModbusMap.WRTU_MB_CELL_ENABLED: return 0;
                case ModbusMap.WRTU_MB_MODEM_DETECTED: return 0;
                case ModbusMap.WRTU_MB_CSQ_RAW: return 99;               // 99: signal not known
                case ModbusMap.WRTU_MB_CSQ_DBM: return 0;
                case ModbusMap.WRTU_MB_SIM_ERROR: return 0;
                case ModbusMap.WRTU_MB_SIM_STATUS: return 0;
                case ModbusMap.WRTU_MB_NET_STATUS: return 0;
                case ModbusMap.WRTU_MB_REG_STATUS: return 0;
                case ModbusMap.WRTU_MB_SD_CARD_DETECTED: return 0;       // no SD card
                case ModbusMap.WRTU_MB_SD_CARD_TYPE: return 0;
                case ModbusMap.WRTU_MB_SD_CARD_BLOCK_SIZE: return 0;
                case ModbusMap.WRTU_MB_SD_CARD_CAPACITY_LO: return 0;
                case ModbusMap.WRTU_MB_SD_CARD_CAPACITY_HI: return 0;
                case ModbusMap.WRTU_MB_DF_DETECTED: return 1;            // the DF sector store, in bytes
                case ModbusMap.WRTU_MB_DF_CAPACITY_LO: return (DfSectors * Limits.DATA_SECTOR_SIZE) & 0xFFFF;
                case ModbusMap.WRTU_MB_DF_CAPACITY_HI: return (DfSectors * Limits.DATA_SECTOR_SIZE) >> 16;
            }
            return null;
        }

        private bool WriteHolding(int a, int value)
        {
            if (a >= ModbusMap.WRTU_MB_DIN1_COUNTER && a < ModbusMap.WRTU_MB_DIN1_COUNTER + 2 * DiCount)
            {
                int ch = (a - ModbusMap.WRTU_MB_DIN1_COUNTER) / 2;
                if ((a - ModbusMap.WRTU_MB_DIN1_COUNTER) % 2 == 0)
                    _DiCounters[ch] = (_DiCounters[ch] & 0xFFFF) | ((uint)value << 16);
                else
                    _DiCounters[ch] = (_DiCounters[ch] & 0xFFFF0000) | (uint)value;
                return true;
            }
            if (!_Holding.ContainsKey(a))
                return false;
            if (a == ModbusMap.WRTU_MB_CONTROL_REG)
            {
                // Push now: the unlock value, then the push value.
                if (_PushUnlocked && value == ModbusMap.WRTU_PUSH_NOW_CMD)
                    _LastPush = DeviceClock;
                _PushUnlocked = value == ModbusMap.WRTU_UNLOCK_PUSHNOW_CMD;
            }
            _Holding[a] = value;
            return true;
        }

        /// <summary>
        /// HardwareStatus bits (set = working): every part of the board works, there is no cell
        /// driver or modem, and bit 15 asks for a reboot after a configuration write.
        /// </summary>
        private uint HardwareStatusBits()
        {
            uint bits = 0x1FFF & ~(1u << 10);
            if (_ConfigChanged)
                bits |= 1u << 15;
            return bits;
        }
    }
}
