// Stand-in for the WiPOM RTU (the Modbus device WipomDevice talks to, which these machines lack).
// This file: the device's byte commands, request [cmd][args...], reply [cmd][error u16 BE][payload...].
// Writes are kept as the bytes written (keyed by the id that 003's own codecs read from them) and the
// matching reads and lists answer from them. Logged data records use LogRecord's 26-byte layout.
// DF CRC (0x10): CRC-16/MODBUS (poly 0xA001 reflected, init 0xFFFF, no final xor) over the bytes of the
// sectors in order (ModbusFraming.Crc16), sent high byte first.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using GalroRa.Modbus;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Stubs
{
    public partial class RtuStandIn
    {
        private const int RecordsPerReply = 16;

        // Write command -> read command of the single configuration records.
        private static readonly Dictionary<byte, byte> RecordReadOf = new Dictionary<byte, byte>
        {
            { 0x19, 0x1A }, { 0x1C, 0x1B }, { 0x29, 0x28 }, { 0x2B, 0x2A }, { 0x33, 0x32 }, { 0x38, 0x37 },
            { 0x3D, 0x3C }, { 0x43, 0x42 }, { 0x59, 0x58 }, { 0x62, 0x61 }, { 0x6A, 0x69 }, { 0x6C, 0x6B },
            { 0x6E, 0x6D }, { 0x70, 0x6F },
        };

        private byte[] _DeviceInfo;
        private readonly Dictionary<byte, byte[]> _Records = new Dictionary<byte, byte[]>();
        private readonly SortedDictionary<int, byte[]> _Tags = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _Contacts = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _Messages = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _VMaps = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _BitMaps = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _Expressions = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _Actions = new SortedDictionary<int, byte[]>();
        private readonly SortedDictionary<int, byte[]> _Sensors = new SortedDictionary<int, byte[]>();
        private readonly Dictionary<int, byte[]> _DfSectors = new Dictionary<int, byte[]>();
        private readonly float[] _AdcZeroOffsets = new float[2];

        private bool _LoggerRunning;
        private uint _LoggerTicks;
        private uint _NextRecordId = 1;
        private readonly List<byte[]> _Log = new List<byte[]>();
        private Queue<byte[]> _LogReading;

        /// <summary>
        /// Factory configuration: no list items, and every single record as 003's codecs write a
        /// new (default) object, sent through this device's own write commands.
        /// </summary>
        private void SetDefaults()
        {
            foreach (var store in new[] { _Tags, _Contacts, _Messages, _VMaps, _BitMaps, _Expressions, _Actions, _Sensors })
                store.Clear();
            Execute(Protocol.BuildWriteCfgCmd(new DeviceInfo(), _Hw, _Fw));
            Execute(Protocol.BuildWriteFeaturesCmd(new FirmwareFeatures(0)));
            Execute(Protocol.BuildWriteRS485CfgCmd(new SerialPortConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteUart1CfgCmd(new SerialPortConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteCellCfgCmd(new CellConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteDataPushingCfgCmd(new DataPushingConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteSmtpCfgCmd(new SmtpConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteDOStateConfigCmd(new DigitalOutputsStateConfig(), _Fw));
            Execute(Protocol.BuildWriteLcdCfgCmd(new LcdConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteDOControlByTagCmd(new DigitalOutputControlByTag(), _Fw));
            Execute(Protocol.BuildWriteCGMiniDioConfigCmd(new CGMiniPeripheralsConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteFX30ConfigCmd(new FX30PeripheralsConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWritePicoConfigCmd(new PicoWipomPeripheralsConfig(), _Hw, _Fw));
            Execute(Protocol.BuildWriteCGProbeDioConfigCmd(new CGProbeDIOConfig(), _Hw, _Fw));
            Execute(new byte[] { 0x6E, 0x01, 0 });     // no licence number
            _ConfigChanged = false;
        }

        private byte[] Execute(byte[] req)
        {
            List<byte> payload = new List<byte>();
            int err;
            try
            {
                err = Command(req, payload);
            }
            catch (Exception)
            {
                // A request too short or with fields the codecs cannot read.
                err = Errors.E_INVALID_ARGUMENT;
                payload.Clear();
            }
            if (err != 0)
                _LastError = err;
            List<byte> reply = new List<byte> { req[0], (byte)(err >> 8), (byte)err };
            reply.AddRange(payload);
            return reply.ToArray();
        }

        private int Command(byte[] req, List<byte> p)
        {
            byte[] args = req.Skip(1).ToArray();
            bool wideCount = HardwareNames.IsLinuxBased(_Hw) || _Fw > 266;
            switch (req[0])
            {
                case 0x01: p.AddRange(DeviceInfoReply()); return 0;
                case 0x02: _DeviceInfo = args; return Changed();
                case 0x03:
                    DateTime now = DeviceClock;
                    p.AddRange(new byte[] { 0x01, (byte)(now.Year >> 8), (byte)now.Year, (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second });
                    return 0;
                case 0x04:
                    _ClockOffset = new DateTime(U16(req, 2), req[4], req[5], req[6], req[7], req[8]) - DateTime.UtcNow;
                    return 0;

                case 0x05: ListIds(_Tags, p, false, 2); return 0;
                case 0x5B: ListIds(_Tags, p, true, 2); return 0;
                case 0x06: return Item(_Tags, U16(req, 1), p, Errors.E_MISSING);
                case 0x07: return Put(_Tags, ParseTag(args).Id, args);
                case 0x08: return Remove(_Tags, U16(req, 1), Errors.E_MISSING);
                case 0x16: return Clear(_Tags);

                case 0x1E: ListIds(_Contacts, p, false, 2); return 0;
                case 0x1F: return Item(_Contacts, U16(req, 1), p, Errors.E_CFG_INVALID_CONTACTS_ID);
                case 0x20:
                    ContactInfo ci = new ContactInfo();
                    ci.Parse(args, 1);
                    return Put(_Contacts, ci.Id, args);
                case 0x21: return Remove(_Contacts, U16(req, 1), Errors.E_CFG_INVALID_CONTACTS_ID);
                case 0x22: return Clear(_Contacts);

                case 0x23: ListIds(_Messages, p, wideCount, 2); return 0;
                case 0x24: return Item(_Messages, U16(req, 1), p, Errors.E_CFG_INVALID_MESSAGE_ID);
                case 0x25:
                    MessageInfo mi = new MessageInfo();
                    mi.Parse(args, 1);
                    return Put(_Messages, mi.Id, args);
                case 0x26: return Remove(_Messages, U16(req, 1), Errors.E_CFG_INVALID_MESSAGE_ID);
                case 0x27: return Clear(_Messages);

                case 0x2D: ListIds(_VMaps, p, wideCount, 2); return 0;
                case 0x2E: return Item(_VMaps, U16(req, 1), p, Errors.E_CFG_NO_VMAP_ITEM);
                case 0x2F:
                    VMapItem vm = new VMapItem();
                    vm.Parse(args, 0, _Hw, _Fw);
                    return Put(_VMaps, vm.Id, args);
                case 0x30: return Remove(_VMaps, U16(req, 1), Errors.E_CFG_NO_VMAP_ITEM);
                case 0x31: return Clear(_VMaps);

                case 0x48: ListIds(_BitMaps, p, true, 2); return 0;
                case 0x49: return Item(_BitMaps, U16(req, 1), p, Errors.E_CFG_NO_BMAP_ITEM);
                case 0x4A: return Put(_BitMaps, ParseBitMap(args).Id, args);
                case 0x4B: return Remove(_BitMaps, U16(req, 1), Errors.E_CFG_NO_BMAP_ITEM);
                case 0x4C: return Clear(_BitMaps);
                case 0x4D:
                    foreach (int id in _BitMaps.Keys.Where(k => ParseBitMap(_BitMaps[k]).TagId == U16(req, 1)).ToList())
                        _BitMaps.Remove(id);
                    return Changed();

                case 0x4E: ListIds(_Expressions, p, true, 4); return 0;
                case 0x4F: return Item(_Expressions, (int)U32(req, 1), p, Errors.E_CFG_NO_UEXPR_ITEM);
                case 0x50:
                    UserDefinedExpression ude = new UserDefinedExpression();
                    ude.Parse(args, 0);
                    return Put(_Expressions, ude.RegAddress, args);
                case 0x51: return Remove(_Expressions, (int)U32(req, 1), Errors.E_CFG_NO_UEXPR_ITEM);
                case 0x52: return Clear(_Expressions);

                case 0x5C: ListIds(_Actions, p, true, 2); return 0;
                case 0x5D: return Item(_Actions, U16(req, 1), p, Errors.E_MISSING);
                case 0x5E:
                    ActionConfig ac = new ActionConfig();
                    ac.Parse(args, 0, _Hw, _Fw);
                    return Put(_Actions, ac.Id, args);
                case 0x5F: return Remove(_Actions, U16(req, 1), Errors.E_MISSING);
                case 0x60: return Clear(_Actions);

                case 0x64: ListIds(_Sensors, p, true, 2); return 0;
                case 0x65: return Item(_Sensors, U16(req, 1), p, Errors.E_MISSING);
                case 0x66: return Put(_Sensors, U16(req, 1), args.Take(4).ToArray());
                case 0x67: return Remove(_Sensors, U16(req, 1), Errors.E_MISSING);
                case 0x68: return Clear(_Sensors);

                case 0x39:
                case 0x5A:
                    // 0x5A answers with the value's state and the tag id, 0x39 with the value only.
                    TagConfig tv = Tags().FirstOrDefault(t => t.Id == (int)U32(req, 1));
                    if (tv == null)
                        return Errors.E_MISSING;
                    AddValue(p, tv, req[0] == 0x5A, req[0] == 0x5A, 4);
                    return 0;
                case 0x40:
                    p.Add((byte)_Tags.Count);
                    foreach (TagConfig t in Tags())
                        AddValue(p, t, true, true, 2);
                    return 0;
                case 0x45:
                    p.AddRange(new byte[] { 0, (byte)(_Tags.Count >> 8), (byte)_Tags.Count });
                    foreach (TagConfig t in Tags())
                        AddValue(p, t, true, true, 4);
                    return 0;
                case 0x63:
                    p.AddRange(new byte[] { 0, req[1], req[2] });
                    for (int i = 0; i < U16(req, 1); i++)
                    {
                        TagConfig t = Tags().FirstOrDefault(x => x.Id == (int)U32(req, 3 + 4 * i));
                        if (t != null)
                            AddValue(p, t, true, false, 4);
                        else
                            p.AddRange(new byte[] { TagValueState.NotValid, 0, 0, 0, 0, 0, 0, 0, 0 });
                    }
                    return 0;

                case 0x09: return InitLogReading(r => U32(req, 1) == 0xFFFFFFFF || U32(r, 0) >= U32(req, 1));
                case 0x57:
                    DateTime? from = Minute(req, 7), to = Minute(req, 12);
                    return InitLogReading(r => (req[1] == 0 || U32(r, 0) >= U32(req, 2))
                        && (req[6] & (r[4] == (byte)RecordTypes.Data ? 1 : r[4] == (byte)RecordTypes.Alarm ? 2 : 4)) != 0
                        && (from == null || Minute(r, 5) >= from) && (to == null || Minute(r, 5) <= to));
                case 0x0A:
                    if (_LogReading == null)
                        return Errors.E_DS_FIND_NOT_INIT;
                    int n = Math.Min(_LogReading.Count, RecordsPerReply);
                    p.Add((byte)n);
                    p.Add(0);           // sensor count
                    for (int i = 0; i < n; i++)
                        p.AddRange(_LogReading.Dequeue());
                    return _LogReading.Count == 0 ? Errors.E_DS_FIND_EOF : 0;
                case 0x0B:
                    _Log.Clear();
                    _LogReading = null;
                    return 0;
                case 0x47:
                    AddU32(p, _Log.Count > 0 ? U32(_Log[0], 0) : _NextRecordId);
                    AddU32(p, _NextRecordId);
                    AddU32(p, (uint)_Log.Count);
                    if (_Fw >= 320)
                    {
                        p.AddRange(_Log.Count > 0 ? _Log[0].Skip(5).Take(5) : new byte[5]);
                        p.AddRange(_Log.Count > 0 ? _Log[_Log.Count - 1].Skip(5).Take(5) : new byte[5]);
                    }
                    return 0;
                case 0x17:
                    if (req[1] != 0 && !_LoggerRunning)
                        _LoggerTicks = 0;
                    _LoggerRunning = req[1] != 0;
                    return 0;
                case 0x18: p.Add((byte)(_LoggerRunning ? 1 : 0)); return 0;

                case 0x0C: SetDefaults(); return 0;
                case 0x0D:
                    // Restart: the reply goes out, then the device runs as just rebooted. The logger
                    // keeps its state; the DOs take their reboot behaviour (0x3C record).
                    _Started = DateTime.UtcNow;
                    _SoftwareReset = true;
                    _ConfigChanged = false;
                    _LogReading = null;
                    for (int i = 0; i < DoCount; i++)
                        if (_Records[0x3C][1 + i] != (byte)DOBehaviorOnReboot.LastState)
                            _Coils[i] = _Records[0x3C][1 + i] == (byte)DOBehaviorOnReboot.ON;
                    return 0;
                case 0x3E: return 0;    // save counters: the counters are always kept

                case 0x0E:
                    if (U32(req, 1) >= DfSectors)
                        return Errors.E_DS_INCORRECT_SECTOR_NUMBER;
                    p.AddRange(DfSector((int)U32(req, 1)));
                    return 0;
                case 0x0F:
                    if (U32(req, 1) >= DfSectors)
                        return Errors.E_DS_INCORRECT_SECTOR_NUMBER;
                    if (req.Length != 5 + Limits.DATA_SECTOR_SIZE)
                        return Errors.E_INVALID_ARGUMENT;
                    _DfSectors[(int)U32(req, 1)] = req.Skip(5).ToArray();
                    return 0;
                case 0x10:
                    if (U32(req, 1) + U16(req, 5) > DfSectors)
                        return Errors.E_DS_INCORRECT_SECTOR_NUMBER;
                    byte[] data = Enumerable.Range((int)U32(req, 1), U16(req, 5)).SelectMany(s => DfSector(s)).ToArray();
                    ushort crc = ModbusFraming.Crc16(data, 0, data.Length);
                    p.Add((byte)(crc >> 8));
                    p.Add((byte)crc);
                    return 0;

                case 0x14:
                    p.AddRange(BitConverter.GetBytes(_AdcZeroOffsets[0]));
                    p.AddRange(BitConverter.GetBytes(_AdcZeroOffsets[1]));
                    return 0;
                case 0x15:
                    // Calibration measures the channel's present input (12 bits over 3.3 V) as its zero offset.
                    _AdcZeroOffsets[req[1]] = AiValue(req[1]) * 3.3f / 4096;
                    p.AddRange(BitConverter.GetBytes(_AdcZeroOffsets[req[1]]));
                    return 0;
                case 0x1D:
                    p.Add(0x0A);
                    AddU32(p, HardwareStatusBits());
                    return 0;
                case 0x2C: return Errors.E_NOT_SUPPORTED;     // no TLC2543 board fitted
                case 0x44:
                case 0x53:
                    p.Add(0);           // no modem: empty model and revision text
                    return 0;
                case 0x54:
                    // Data push info: the last push is the last PushNow (register 40002).
                    bool v2 = req.Length > 1 && req[1] == 2;
                    if (v2)
                        p.Add(2);
                    DateTime t0 = _LastPush;
                    p.AddRange(t0 == DateTime.MinValue ? new byte[7] : new byte[] { (byte)(t0.Year >> 8), (byte)t0.Year, (byte)t0.Month, (byte)t0.Day, (byte)t0.Hour, (byte)t0.Minute, (byte)t0.Second });
                    p.AddRange(new byte[4]);    // server error, error: none
                    if (v2)
                        p.Add((byte)DataPushState.Idle);
                    return 0;
                case 0x55:
                    // Statistics: version 3, cell task idle, the served IP address, no operator, no SIM.
                    string ip = ((IPEndPoint)_Listener.LocalEndpoint).Address.ToString();
                    p.AddRange(new byte[] { 3, (byte)WipomCellState.WCS_Idle, (byte)ip.Length });
                    Utils.AddStringToBytesList(ip, p, ip.Length);
                    p.AddRange(new byte[] { 0, 0 });
                    return 0;
            }

            byte read;
            if (RecordReadOf.TryGetValue(req[0], out read))
            {
                _Records[read] = args;
                return Changed();
            }
            byte[] record;
            if (_Records.TryGetValue(req[0], out record))
            {
                p.AddRange(record);
                return 0;
            }
            return Errors.E_MODBUS_CORE_UNKNOWN_COMMAND;
        }

        /// <summary>
        /// The 0x01 reply from the 0x02 bytes: DeviceInfo reads a 12-byte uid after the version, and
        /// from version 4 a serial slot before the TCP fields (a length and the serial text on the
        /// Linux gateways, which keep no wake-up period; one byte on the others).
        /// </summary>
        private byte[] DeviceInfoReply()
        {
            byte[] w = _DeviceInfo;
            int ver = w[0];
            int len = new DeviceInfo().ToArray(_Hw, _Fw).Length;
            int tail = 2 * ((ver > 4 ? 1 : 0) + (ver > 5 ? 1 : 0) + (ver > 6 ? 1 : 0));
            bool linux = HardwareNames.IsLinuxBased(_Hw);
            List<byte> r = new List<byte> { w[0] };
            foreach (uint u in Uid)
                AddU32(r, u);
            r.AddRange(w.Skip(1).Take(len - 1 - tail - (linux ? 2 : 0)));
            if (ver >= 4 && linux)
            {
                string serial = string.Format("{0:X08}-{1:X08}-{2:X08}", Uid[0], Uid[1], Uid[2]);
                r.Add((byte)serial.Length);
                Utils.AddStringToBytesList(serial, r, serial.Length);
            }
            else if (ver >= 4)
                r.Add(0);
            r.AddRange(w.Skip(len - tail).Take(tail));
            return r.ToArray();
        }

        private int Changed()
        {
            _ConfigChanged = true;
            return 0;
        }

        private int Put(SortedDictionary<int, byte[]> store, int id, byte[] data)
        {
            store[id] = data;
            return Changed();
        }

        private int Remove(SortedDictionary<int, byte[]> store, int id, int missing)
        {
            return store.Remove(id) ? Changed() : missing;
        }

        private int Clear(SortedDictionary<int, byte[]> store)
        {
            store.Clear();
            return Changed();
        }

        private static int Item(SortedDictionary<int, byte[]> store, int id, List<byte> p, int missing)
        {
            byte[] data;
            if (!store.TryGetValue(id, out data))
                return missing;
            p.AddRange(data);
            return 0;
        }

        /// <summary>[count u8, or u16 when wide][ids, idBytes each, big-endian]</summary>
        private static void ListIds(SortedDictionary<int, byte[]> store, List<byte> p, bool wideCount, int idBytes)
        {
            if (wideCount)
                p.Add((byte)(store.Count >> 8));
            p.Add((byte)store.Count);
            foreach (int id in store.Keys)
                for (int shift = 8 * (idBytes - 1); shift >= 0; shift -= 8)
                    p.Add((byte)(id >> shift));
        }

        private TagConfig ParseTag(byte[] data)
        {
            TagConfig tc = new TagConfig();
            tc.Parse(data, 0, _Hw, _Fw);
            return tc;
        }

        private static BitMapItem ParseBitMap(byte[] data)
        {
            BitMapItem item = new BitMapItem();
            item.Parse(data, 0);
            return item;
        }

        private IEnumerable<TagConfig> Tags()
        {
            return _Tags.Values.Select(ParseTag);
        }

        /// <summary>
        /// A tag's current value: what its address reads (coil, DI, AI, holding register below the
        /// tag value area), else a deterministic function of the uptime and its id.
        /// </summary>
        private uint RawValue(TagConfig tc)
        {
            int a = tc.Addr;
            if (a >= ModbusMap.WRTU_MB_DIN1_COUNTER && a < ModbusMap.WRTU_MB_DIN1_COUNTER + 2 * DiCount)
                return _DiCounters[(a - ModbusMap.WRTU_MB_DIN1_COUNTER) / 2];
            bool? bit = ReadBit(a);
            int? v = bit.HasValue ? (bit.Value ? 1 : 0)
                : a >= ModbusMap.WRTU_MB_AIN1 && a < ModbusMap.WRTU_MB_HW_TYPE_REG ? Input(a)
                : a >= ModbusMap.WRTU_MB_HW_TYPE_REG && a < ModbusMap.WRTU_MB_TAG_VAL_FIRST ? Holding(a) : null;
            return v.HasValue ? (uint)v.Value : (uint)((UptimeSeconds + tc.Id) % 1000);
        }

        /// <summary>[state][id u32][raw, rawBytes big-endian][calc f32 host order]; calc = raw.</summary>
        private void AddValue(List<byte> p, TagConfig tc, bool withState, bool withId, int rawBytes)
        {
            uint raw = RawValue(tc);
            if (withState)
                p.Add(tc.IsScanEnabled ? TagValueState.Valid : TagValueState.NotRead);
            if (withId)
                AddU32(p, (uint)tc.Id);
            if (rawBytes == 4)
                AddU32(p, raw);
            else
                p.AddRange(new byte[] { (byte)(raw >> 8), (byte)raw });
            p.AddRange(BitConverter.GetBytes((float)raw));
        }

        /// <summary>While the logger runs: each second, a data record of every logged tag whose log period (s) is due.</summary>
        private void LogTick(object state)
        {
            lock (_Lock)
            {
                if (!_LoggerRunning)
                    return;
                _LoggerTicks++;
                foreach (TagConfig tc in Tags().Where(t => t.IsLogEnabled && _LoggerTicks % Math.Max(1, t.LogPeriod) == 0))
                {
                    uint raw = RawValue(tc);
                    DateTime now = DeviceClock;
                    List<byte> r = new List<byte>();
                    AddU32(r, _NextRecordId++);
                    r.Add((byte)RecordTypes.Data);
                    r.AddRange(new byte[] { (byte)(now.Year - 2000), (byte)now.Month, (byte)now.Day, (byte)now.Hour, (byte)now.Minute, (byte)now.Second });
                    AddU32(r, (uint)tc.Id);
                    r.Add(0);
                    AddU32(r, raw);
                    r.AddRange(BitConverter.GetBytes((float)raw));
                    r.AddRange(new byte[2]);
                    _Log.Add(r.ToArray());
                }
            }
        }

        private int InitLogReading(Func<byte[], bool> select)
        {
            _LogReading = new Queue<byte[]>(_Log.Where(select));
            return _LogReading.Count == 0 ? Errors.E_DS_FIND_EOF : 0;
        }

        private byte[] DfSector(int sector)
        {
            byte[] data;
            return _DfSectors.TryGetValue(sector, out data) ? data : Enumerable.Repeat((byte)0xFF, Limits.DATA_SECTOR_SIZE).ToArray();   // erased flash
        }

        /// <summary>[year-2000][month][day][hour][minute] at offset; all zero = no limit.</summary>
        private static DateTime? Minute(byte[] b, int offset)
        {
            if (b.Skip(offset).Take(5).All(x => x == 0))
                return null;
            return new DateTime(2000 + b[offset], b[offset + 1], b[offset + 2], b[offset + 3], b[offset + 4], 0);
        }

        private static int U16(byte[] b, int offset)
        {
            return (b[offset] << 8) | b[offset + 1];
        }

        private static uint U32(byte[] b, int offset)
        {
            return ((uint)b[offset] << 24) | ((uint)b[offset + 1] << 16) | ((uint)b[offset + 2] << 8) | b[offset + 3];
        }

        private static void AddU32(List<byte> p, uint v)
        {
            p.AddRange(new byte[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v });
        }
    }
}
