/*
 * Checks that the client's codecs round-trip. Each write test builds a device write frame with a
 * Protocol.Build…Cmd method and uses Reply to reshape it into the matching read reply. A fresh
 * object then parses that reply from offset 3, and the test compares both objects through a
 * one-line Describe string. Other tests cover project XML save and load (including an old file
 * format), the URL-to-profile table of DataPushingConfig, log records parsed from hand-built
 * bytes, and the size of a chunked hex image. Hw and Fw are the hardware and firmware used
 * wherever a test does not name its own pair.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GalroRa.WinMLib.Loaders;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using Xunit;

public class CodecTests
{
    /// <summary>
    /// Default hardware for every build and parse call that does not pass another device.
    /// </summary>
    const HardwareId Hw = HardwareId.MCAM_M7;
    /// <summary>
    /// Default firmware number; the same value goes to the builder and the parser so both pick one
    /// frame layout.
    /// </summary>
    const int Fw = 457;

    // What the device answers to the matching read: [read cmd][error 0][payload of the write frame].
    static byte[] Reply(byte readCmd, byte[] writeFrame)
    {
        // Drops the write command byte and puts three header bytes in its place, so the payload
        // starts at index 3. For example, write frame [W, a, b] becomes [readCmd, 0, 0, a, b],
        // which is why each Parse call below gets offset 3.
        return new byte[] { readCmd, 0, 0 }.Concat(writeFrame.Skip(1)).ToArray();
    }

    static ActionConfig SampleAction()
    {
        // The times are DateTime.MinValue plus a time of day, so only hours, minutes and seconds
        // carry data; 6:30:15 also checks that seconds survive.
        return new ActionConfig
        {
            Id = 300, TagId = 70000, Name = "Pump on", Enabled = false, EventTrigger = ActionEventTrigger.Timer,
            ActionAlarm = ActionAlarm.LimitHigh, ActionTime = DateTime.MinValue + new TimeSpan(6, 30, 15),
            WorkHoursStart = DateTime.MinValue + new TimeSpan(8, 0, 0), WorkHoursEnd = DateTime.MinValue + new TimeSpan(17, 45, 0),
            RepeatIntervalInMinutes = 1440
        };
    }

    static void FillDataPushing(DataPushingConfig d)
    {
        // Period 86400 and, below, MqttReConnectPeriod2 70000 both exceed 65535, so a field cut to
        // 16 bits would change them and fail the comparison; the 600-character PostDataTemplate
        // checks a long text field.
        d.IsEnabled = true; d.Url1 = "http://a.example/p"; d.Url2 = "mqtt://b.example"; d.Profile = DataPushingProfile.Id.HTTP_CUSTOM;
        d.Period = 86400; d.Offset = 120; d.Login = "u"; d.Password = "p"; d.DataFormat = DataPushingFormat.Text;
        d.MqttKeepAlivePeriod = 30; d.MqttReConnectPeriod = 90; d.MqttKeepConnection = false; d.HttpMethod = "PUT";
        d.HttpHeaders.Add("Content-Type", "text/plain"); d.HttpHeaders.Add("X-Key", "42");
        d.PostDataTemplate = new string('t', 600); d.ClientID = "c1"; d.Topic = "t1"; d.Use2ndMqtt = true;
        d.Login2 = "u2"; d.Password2 = "p2"; d.MqttKeepAlivePeriod2 = 45; d.MqttReConnectPeriod2 = 70000;
        d.MqttKeepConnection2 = false; d.ClientID2 = "c2"; d.Topic2 = "t2"; d.WipomAppKey = "k1"; d.WipomAppKey2 = "k2";
    }

    static string Describe(ActionConfig a)
    {
        // The round-trip "O" format keeps ticks and DateTimeKind, so a lost second or a changed
        // kind makes the strings differ; one string lets Assert.Equal show both sides whole on
        // failure.
        return $"{a.Id}|{a.TagId}|{a.Name}|{a.Enabled}|{a.EventTrigger}|{a.ActionAlarm}|{a.ActionTime:O}|{a.WorkHoursStart:O}|{a.WorkHoursEnd:O}|{a.RepeatIntervalInMinutes}";
    }

    static string Describe(DataPushingConfig d)
    {
        // Headers are joined as key=value in enumeration order, so a reordered or missing header
        // also shows as a mismatch.
        return string.Join("|", d.IsEnabled, d.Url1, d.Url2, d.Profile, d.Period, d.Offset, d.Login, d.Password, d.DataFormat,
            d.MqttKeepAlivePeriod, d.MqttReConnectPeriod, d.MqttKeepConnection, d.HttpMethod,
            string.Join(",", d.HttpHeaders.Select(h => h.Key + "=" + h.Value)), d.PostDataTemplate, d.ClientID, d.Topic,
            d.Use2ndMqtt, d.Login2, d.Password2, d.MqttKeepAlivePeriod2, d.MqttReConnectPeriod2, d.MqttKeepConnection2,
            d.ClientID2, d.Topic2, d.WipomAppKey, d.WipomAppKey2);
    }

    [Fact]
    public void DeviceInfo_FirmwareBefore390GetsPacketVersion3()
    {
        // Firmware 389 is the last value below 390; the first byte of the encoded DeviceInfo is
        // the packet version, which must be 3 there.
        Assert.Equal(3, new DeviceInfo().ToArray(Hw, 389)[0]);
    }

    [Fact]
    public void SmtpConfig_FixedWidthFieldsOfOldFirmwareReadBack()
    {
        // Firmware 280 makes the builder and the parser take the fixed-width layout named in the
        // test.
        const int fw = 280;
        SmtpConfig sent = new SmtpConfig { Address = "smtp.example.org", Port = 587, Login = "ann", Password = "pw" };
        SmtpConfig read = new SmtpConfig();
        // 0x37 is the read command put at the head of the reply; Parse gets the same firmware so
        // it reads the layout the builder wrote.
        read.Parse(Reply(0x37, Protocol.BuildWriteSmtpCfgCmd(sent, Hw, fw)), 3, fw);
        Assert.Equal(new object[] { sent.Address, sent.Port, sent.Login, sent.Password }, new object[] { read.Address, read.Port, read.Login, read.Password });
    }

    [Fact]
    public void ActionConfig_WriteFrameReadsBack()
    {
        ActionConfig sent = SampleAction();
        ActionConfig read = new ActionConfig();
        // Read command 0x5D heads the reply; hardware and firmware match the build call.
        read.Parse(Reply(0x5D, Protocol.BuildWriteActionCfgCmd(sent, Hw, Fw)), 3, Hw, Fw);
        Assert.Equal(Describe(sent), Describe(read));
    }

    [Fact]
    public void CellConfig_WriteFrameReadsBack()
    {
        // ModemType is an int, so the enum value is cast to be stored.
        CellConfig sent = new CellConfig { Apn = "internet.example", UserName = "user", Password = "secret", ModemType = (int)CellModemTypes.HL75XX };
        CellConfig read = new CellConfig();
        read.Parse(Reply(0x2A, Protocol.BuildWriteCellCfgCmd(sent, Hw, Fw)), 3);
        Assert.Equal(new object[] { sent.Apn, sent.UserName, sent.Password, sent.ModemType }, new object[] { read.Apn, read.UserName, read.Password, read.ModemType });
    }

    [Fact]
    public void CGMiniConfig_WriteFrameReadsBack()
    {
        CGMiniPeripheralsConfig sent = new CGMiniPeripheralsConfig { UartMode = UartMode.RS232, EnableTermination = false };
        // Entries are set at different indices (2, 1, 0), so a shift between array positions in
        // the frame would show in the comparison.
        sent.DioFunction[2] = DioFunction.S0Counter; sent.DOMode[1] = DOMode.OpenDrain; sent.DIPullUpDownMode[0] = DIPullUpDownMode.PullDown;
        // 3600000 and 1000000 both need more than 16 bits, so truncation would be caught.
        sent.S0CounterPeriodMs[2] = 3600000; sent.S0CounterSamples[2] = 1000000;
        CGMiniPeripheralsConfig read = new CGMiniPeripheralsConfig();
        // This frame is built and parsed for CloudgateMini at firmware 520, not the class
        // defaults.
        read.Parse(Reply(0x61, Protocol.BuildWriteCGMiniDioConfigCmd(sent, HardwareId.CloudgateMini, 520)), 3, HardwareId.CloudgateMini, 520);
        // Flattens every array and the two scalar fields into one string for a single comparison.
        Func<CGMiniPeripheralsConfig, string> d = c => string.Join("|", string.Join(",", c.DioFunction), string.Join(",", c.DOMode),
            string.Join(",", c.DIPullUpDownMode), string.Join(",", c.S0CounterPeriodMs), string.Join(",", c.S0CounterSamples), c.UartMode, c.EnableTermination);
        Assert.Equal(d(sent), d(read));
    }

    [Fact]
    public void DataPushingConfig_WriteFrameReadsBack()
    {
        DataPushingConfig sent = new DataPushingConfig();
        FillDataPushing(sent);
        DataPushingConfig read = new DataPushingConfig();
        // FX30 at firmware 520 selects the data-pushing layout tested here, with the same pair on
        // both sides.
        read.Parse(Reply(0x32, Protocol.BuildWriteDataPushingCfgCmd(sent, HardwareId.FX30, 520)), 3, HardwareId.FX30, 520);
        Assert.Equal(Describe(sent), Describe(read));
    }

    [Fact]
    public void ProjectXml_SaveThenLoad_KeepsActionsAndDataPushing()
    {
        DeviceConfiguration cfg = new DeviceConfiguration { TargetDevice = Hw };
        cfg.AddAction(SampleAction());
        // This second action has no Id set; after loading, its round-tripped values must still
        // match.
        cfg.AddAction(new ActionConfig { TagId = 5, Name = "second" });
        FillDataPushing(cfg.DataPushingCfg);
        // XML parsing turns a literal \r\n into \n unless it is escaped, so this template checks
        // that line breaks come back unchanged.
        cfg.DataPushingCfg.PostDataTemplate = "{\r\n\"v\":1\r\n}";
        // The version string is written into the project; loading passes the same version.
        string xml = cfg.SaveToString("4.5.0");

        DeviceConfiguration loaded = new DeviceConfiguration();
        loaded.LoadFromString(xml, "4.5.0");

        Assert.Equal(cfg.Actions.Select(Describe), loaded.Actions.Select(Describe));
        Assert.Equal(Describe(cfg.DataPushingCfg), Describe(loaded.DataPushingCfg));
        // With two actions loaded, the next action id is expected to be 3, even though the first
        // action carries Id 300.
        Assert.Equal(3, loaded.GetNextActionId());
    }

    [Fact]
    public void ProjectXml_OldFile_MapsOldHardwareNameAndDerivesProfile()
    {
        DeviceConfiguration cfg = new DeviceConfiguration { TargetDevice = HardwareId.MCAM_M7 };
        cfg.DataPushingCfg.Url1 = "mqtt://10.11.0.2";
        // Saves as version 4.4.3 and renames the target device to its old spelling, so loading
        // must map nanoWiPOM_M7 back to MCAM_M7.
        string xml = cfg.SaveToString("4.4.3").Replace("<TargetDevice>MCAM_M7<", "<TargetDevice>nanoWiPOM_M7<");
        // Removing the Profile element leaves loading to derive the profile from Url1.
        xml = System.Text.RegularExpressions.Regex.Replace(xml, "<Profile>[0-9]+</Profile>", "");

        DeviceConfiguration loaded = new DeviceConfiguration();
        loaded.LoadFromString(xml, "4.4.3");

        Assert.Equal(HardwareId.MCAM_M7, loaded.TargetDevice);
        Assert.Equal(DataPushingProfile.Id.GalroRa_MQTT_OVER_OPENVPN, loaded.DataPushingCfg.Profile);
    }

    [Theory]
    [InlineData("http://www.pushserver.example/pushdata", DataPushingProfile.Id.GalroRa_HTTP)]
    [InlineData("https://www.pushserver.example/pushdata", DataPushingProfile.Id.GalroRa_HTTPS)]
    [InlineData("http://10.11.0.2/pushdata", DataPushingProfile.Id.GalroRa_OVER_OPENVPN)]
    [InlineData("mqtt://mqtt-broker.example", DataPushingProfile.Id.GalroRa_MQTT)]
    [InlineData("mqtt://broker.other.example", DataPushingProfile.Id.MQTT_CUSTOM)]
    [InlineData("https://server.other.example/in", DataPushingProfile.Id.HTTP_CUSTOM)]
    [InlineData("", DataPushingProfile.Id.WIPOM_JSON_HTTP)]
    public void CalcProfile_PicksProfileByUrl(string url, DataPushingProfile.Id expected)
    {
        // Each row gives a URL and the profile expected for it; an empty URL gives
        // WIPOM_JSON_HTTP.
        Assert.Equal(expected, DataPushingConfig.CalcProfile(url));
    }

    [Fact]
    public void LogRecord_ParsesDataAndEventRecords()
    {
        float calc = 12.5f;
        byte[] c = BitConverter.GetBytes(calc);
        // BitConverter writes the host's byte order, which is little-endian on common hosts;
        // reversing it gives the big-endian raw value, while the calc value c stays in host order.
        byte[] raw = BitConverter.GetBytes(-2.25f).Reverse().ToArray(); // big-endian bits of -2.25f
        // Record layout traced: id 00 00 01 2C = 300, type byte, then 24,2,29,23,59,58 =
        // 2024-02-29 23:59:58 UTC, tag id 00 00 00 07 = 7, one 0 byte, raw (4), calc (4) and two
        // trailing bytes: 26 bytes in all.
        byte[] data = new byte[] { 0, 0, 1, 0x2C, (byte)RecordTypes.Data, 24, 2, 29, 23, 59, 58, 0, 0, 0, 7, 0 }
            .Concat(raw).Concat(c).Concat(new byte[] { 0, 0 }).ToArray();
        // Same 26-byte frame: id 0x12D = 301, time 2024-03-01 00:00:01, event id 79, the event
        // type byte, four zero bytes, c, and error code 0x03F5 = 1013.
        byte[] evt = new byte[] { 0, 0, 1, 0x2D, (byte)RecordTypes.Event, 24, 3, 1, 0, 0, 1, 0, 0, 0, 79, (byte)EventType.Error, 0, 0, 0, 0 }
            .Concat(c).Concat(new byte[] { 0x03, 0xF5 }).ToArray();
        // The five header bytes put the first record at offset 5, and the second record follows 26
        // bytes later.
        byte[] reply = new byte[] { 0x0A, 0, 0, 2, 0 }.Concat(data).Concat(evt).ToArray();

        LogRecord d = new LogRecord(), e = new LogRecord();
        d.Parse(reply, 5, 0, Hw, Fw);
        e.Parse(reply, 5 + 26, 0, Hw, Fw);

        Assert.Equal(new object[] { 300, RecordTypes.Data, new DateTime(2024, 2, 29, 23, 59, 58, DateTimeKind.Utc), 7, -2.25f, 12.5f },
            new object[] { d.Id, d.Type, d.Time, d.TagId, d.RawValueAsFloat, d.CalcValue });
        // -2.25 is -1.125 × 2^1: sign 1, exponent 128, fraction 0.125, giving the bit pattern
        // 0xC0100000.
        Assert.Equal(0xC0100000u, d.RawValueAsUInt);
        Assert.Equal(new object[] { 301, RecordTypes.Event, 79, EventType.Error, 1013 },
            new object[] { e.Id, e.Type, e.EventId, e.EventType, e.ErrorCode });
    }

    [Fact]
    public void HexFileInfo2_Size_IsSumOfChunks()
    {
        HexFileInfo2 image = new HexFileInfo2
        {
            Chunks = new List<HexFileInfo> { new HexFileInfo { StartAddress = 0, Data = new byte[3] }, new HexFileInfo { StartAddress = 0x100, Data = new byte[5] } }
        };
        // Size sums the chunk lengths (3 + 5 = 8) and does not span the gap up to address 0x100.
        Assert.Equal(8, image.Size);
    }
}
