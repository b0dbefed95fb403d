using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using GalroRa.Wipom;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using GalroRa.Wipom.Stubs;
using Xunit;

// WipomDevice against the WiPOM RTU stand-in (stubs/WipomRtuStandIn), served in-process on a free 127.0.0.1 port.
public class DeviceStandInTests
{
    private static void WithDevice(HardwareId hw, int fw, Action<WipomDevice> body)
    {
        RtuStandIn rtu = new RtuStandIn(hw, fw);
        // Port 0 asks for any free port. rtu.Port then gives the port actually bound, which the
        // connect call below uses.
        rtu.Start(0);
        WipomDevice dev = new WipomDevice();
        try
        {
            dev.InitWithTCPAddr("127.0.0.1", rtu.Port, (byte)1, 5000, 5000, 5000);
            // Identification happens here, before body, so every test starts with HardwareId and
            // FirmwareVersion already filled in on the device.
            dev.ReadHardwareType();
            dev.ReadFirmwareVersion();
            body(dev);
        }
        finally
        {
            dev.Disconnect();
            rtu.Stop();
        }
    }

    [Fact]
    public void ConnectsAndIdentifies()
    {
        // The integer firmware 457 is expected back as the text "4.57".
        WithDevice(HardwareId.MCAM_M7, 457, dev =>
        {
            Assert.Equal(HardwareId.MCAM_M7, dev.HardwareId);
            Assert.Equal("4.57", dev.FirmwareVersion);
            Assert.Equal("57504F4D-00000007-000001C9", dev.ReadDeviceInfo().DeviceSerial);

            // After Reconnect the device must answer again. Disconnect is called here and again by
            // WithDevice's finally, so a second Disconnect must not throw.
            dev.Reconnect(false, null);
            Assert.True(dev.Connected);
            Assert.Equal(HardwareId.MCAM_M7, dev.ReadHardwareType());
            dev.Disconnect();
            Assert.False(dev.Connected);
        });
    }

    [Fact]
    public void ConfigurationWrittenPartByPartReadsBackEqual()
    {
        // The same hw and fw are passed to every ToArray on both sides, so the written and the
        // read object are serialized with one layout.
        const HardwareId hw = HardwareId.MCAM_M7;
        const int fw = 457;
        WithDevice(hw, fw, dev =>
        {
            DeviceInfo info = new DeviceInfo { Name = "Pump station", RtuNumber = 9, SmsLimit = 40, LogTagsPeriod = 60, ModbusTcpPort = 1502 };
            // A 39-character name exercises the long end of the name field. A truncated name would
            // make the read-back arrays differ.
            TagConfig tag = new TagConfig { Id = 300, Type = (byte)TagType.WRTU_TAG_TYPE_AI, Name = new string('n', 39), Addr = 30001, LogPeriod = 600, Units1 = "bar", a = 1.5f, VirtualRegisterOffset = 3 };
            ContactInfo contact = new ContactInfo { Id = 4, FirstName = "Ann", LastName = "Lee", Phone1 = "+100", Email1 = "a@example.com" };
            MessageInfo message = new MessageInfo { Id = 5, Text = "High level" };
            // Value 70000 is above 65535, so a value narrowed to 16 bits would not round-trip.
            VMapItem vmap = new VMapItem { Id = 6, TagId = 300, Value = 70000, Text = "open" };
            BitMapItem bitMap = new BitMapItem { Id = 7, TagId = 300, Position = 3, Value0 = "off", Value1 = "on" };
            UserDefinedExpression expression = new UserDefinedExpression { RegAddress = 45003 };
            // Only slot 0 of the expression is set. The remaining slots keep their defaults and
            // must round-trip as well.
            expression.Expression[0] = 300;
            ActionConfig action = new ActionConfig { Id = 8, TagId = 300, Name = "Alarm", Enabled = true, EventTrigger = ActionEventTrigger.TagAlarm, ActionAlarm = ActionAlarm.LimitHigh, RepeatIntervalInMinutes = 15 };
            SmtpConfig smtp = new SmtpConfig { Address = "smtp.example", Port = 587, Login = "rtu", FromEmail = "rtu@example.com" };
            DataPushingConfig push = new DataPushingConfig { IsEnabled = true, Url1 = "http://push.example/in", Period = 900, Login = "u" };
            CellConfig apn = new CellConfig { Apn = "internet", UserName = "user" };
            SerialPortConfig uart1 = new SerialPortConfig { Baudrate = 19200, Parity = SerialPortConfig.PARITY_EVEN, DataBits = 7, StopBits = 2, ReadTimeout = 900 };
            SerialPortConfig rs485 = new SerialPortConfig { Baudrate = 9600, Parity = SerialPortConfig.PARITY_ODD, DataBits = 7, StopBits = 2, ReadTimeout = 1500 };
            LcdConfig lcd = new LcdConfig { LcdSwitchDelay = 9 };
            DigitalOutputsStateConfig doState = new DigitalOutputsStateConfig();
            // Only output 1 differs from the default, so a device that ignored per-output entries
            // would fail the comparison.
            doState.DOBehaviorOnReboot[1] = DOBehaviorOnReboot.LastState;
            DigitalOutputControlByTag doByTag = new DigitalOutputControlByTag { IsEnabled = true, TagId = 300, DelayBefore = 2, DelayAfter = 7 };
            DateTime clock = new DateTime(2031, 5, 6, 7, 8, 9, DateTimeKind.Utc);

            // All writes come before any read, so each read-back also shows that later writes left
            // the earlier parts intact.
            dev.WriteDeviceInfo(info);
            dev.WriteTag(tag);
            dev.WriteContact(contact);
            dev.WriteMessage(message);
            dev.WriteVMapItem(vmap);
            dev.WriteBitMapItem(bitMap);
            dev.WriteUserExpression(expression);
            dev.WriteAction(action);
            dev.WriteSensor(11, SensorType.TwinProx);
            dev.WriteSmtpConfig(smtp);
            dev.WriteDataPushingConfig(push);
            dev.WriteApnConfig(apn);
            dev.WriteUart1Config(uart1);
            dev.WriteRS485Config(rs485);
            dev.WriteLcdConfig(lcd);
            dev.WriteDOStateConfig(doState);
            dev.WriteDOControlByTag(doByTag);
            dev.WriteFeatures(new FirmwareFeatures(0x80000005));
            dev.WriteDateTime(clock);

            Assert.Equal(info.ToArray(hw, fw), dev.ReadDeviceInfo().ToArray(hw, fw));
            Assert.Equal(tag.ToArray(hw, fw), dev.ReadTags().Single().ToArray(hw, fw));
            Assert.Equal(contact.ToArray(), dev.ReadContacts().Single().ToArray());
            Assert.Equal(message.ToArray(), dev.ReadMessages().Single().ToArray());
            // Unlike the other ToArray calls here, VMapItem.ToArray takes firmware before
            // hardware.
            Assert.Equal(vmap.ToArray(fw, hw), dev.ReadVMapList().Single().ToArray(fw, hw));
            Assert.Equal(bitMap.ToArray(), dev.ReadBitMapList().Single().ToArray());
            Assert.Equal(expression.ToArray(), dev.ReadUserExpressionList().Single().ToArray());
            Assert.Equal(action.ToArray(hw, fw), dev.ReadActions().Single().ToArray(hw, fw));
            // ReadSensors returns only written sensors, keyed by id with the type as an int. Here
            // that is the single entry 11 → TwinProx.
            Assert.Equal(new Dictionary<int, int> { { 11, (int)SensorType.TwinProx } }, dev.ReadSensors());
            Assert.Equal(smtp.ToArray(hw, fw), dev.ReadSmtpConfig().ToArray(hw, fw));
            Assert.Equal(push.ToArray(hw, fw), dev.ReadDataPushingConfig().ToArray(hw, fw));
            Assert.Equal(apn.ToArray(hw, fw), dev.ReadApnConfig().ToArray(hw, fw));
            Assert.Equal(uart1.ToArray(hw, fw), dev.ReadUart1Config().ToArray(hw, fw));
            // RS485 is compared field by field rather than through ToArray, and the expected list
            // pins PARITY_ODD to the value 1.
            SerialPortConfig rs485Read = dev.ReadRS485Config();
            Assert.Equal(new[] { 9600, 1, 7, 2, 1500 }, new[] { rs485Read.Baudrate, rs485Read.Parity, rs485Read.DataBits, rs485Read.StopBits, rs485Read.ReadTimeout });
            Assert.Equal(lcd.ToArray(hw, fw), dev.ReadLcdConfig().ToArray(hw, fw));
            // The DO state and DO-by-tag encodings take only the firmware version.
            Assert.Equal(doState.ToArray(fw), dev.ReadDOStateConfig().ToArray(fw));
            Assert.Equal(doByTag.ToArray(fw), dev.ReadDOControlByTag().ToArray(fw));
            // The flags are compared as an unsigned 64-bit value. If the top bit of 0x80000005
            // were sign-extended, the read would give 0xFFFFFFFF80000005 and fail.
            Assert.Equal(0x80000005UL, dev.ReadFeatures().FeaturesFlags);
            // The device clock keeps running after the write. The read-back may be up to 5 seconds
            // later, but never earlier than the written time.
            Assert.InRange((dev.ReadDateTime() - clock).TotalSeconds, 0, 5);
        });
    }

    [Fact]
    public void PeripheralsReadBackOnTheirOwnHardware()
    {
        WithDevice(HardwareId.CloudgateMini, 520, dev =>
        {
            CGMiniPeripheralsConfig cfg = new CGMiniPeripheralsConfig { UartMode = UartMode.RS232 };
            cfg.DioFunction[2] = DioFunction.S0Counter;
            dev.WriteCGMiniDioConfig(cfg);
            // dev.HardwareId is CloudgateMini here because WithDevice identified the device first.
            Assert.Equal(cfg.ToArray(dev.HardwareId, 520), dev.ReadCGMiniDioConfig().ToArray(dev.HardwareId, 520));
        });
        WithDevice(HardwareId.FX30, 520, dev =>
        {
            dev.WriteFX30Config(new FX30PeripheralsConfig { UartMode = FX30PeripheralsConfig.FX30UartMode.RS232, EnableTermination = false });
            FX30PeripheralsConfig read = dev.ReadFX30Config();
            // Boxing both fields into object arrays lets one assertion compare the enum and the
            // bool together.
            Assert.Equal(new object[] { FX30PeripheralsConfig.FX30UartMode.RS232, false }, new object[] { read.UartMode, read.EnableTermination });
        });
        WithDevice(HardwareId.MCAM_PICO, 457, dev =>
        {
            PicoWipomPeripheralsConfig cfg = new PicoWipomPeripheralsConfig();
            cfg.DioFunction[1] = DioFunction.DO;
            dev.WritePicoConfig(cfg);
            // Only the DioFunction arrays are compared, element by element.
            Assert.Equal(cfg.DioFunction, dev.ReadPicoConfig().DioFunction);
        });
        WithDevice(HardwareId.CloudGateProbe, 120, dev =>
        {
            dev.WriteCGProbeDioConfig(new CGProbeDIOConfig { DIFunction = DioFunction.S0Counter });
            Assert.Equal(DioFunction.S0Counter, dev.ReadCGProbeDioConfig().DIFunction);
        });
    }

    [Fact]
    public void TagNameReadsBackOnMcamCgAtFirmware402AndLater()
    {
        // A 27-character name containing a comma must come back unchanged on MCAM_CG at firmware
        // 410.
        WithDevice(HardwareId.MCAM_CG, 410, dev =>
        {
            dev.WriteTag(new TagConfig { Id = 12, Name = "Outlet pressure, north well" });
            Assert.Equal("Outlet pressure, north well", dev.ReadTags().Single().Name);
        });
    }

    [Fact]
    public void LiveValuesFollowTheOutputs()
    {
        WithDevice(HardwareId.MCAM_M7, 457, dev =>
        {
            // A DO tag on output 2 with virtual register offset 4. Its value is later read back
            // through holding register 4.
            dev.WriteTag(new TagConfig { Id = 21, Type = (byte)TagType.WRTU_TAG_TYPE_DO, Addr = 2, VirtualRegisterOffset = 4 });
            // Counter 1 starts at 70000, which is above 16 bits. Switching output 2 on then makes
            // input 1 read 1 and advances the counter to 70001, as the asserts below show.
            dev.WriteDICounters(new uint[] { 0, 70000, 0, 0 });
            dev.WriteDO(2, 1);

            // ReadAllDO is indexed from zero, so output 2 appears at index 1 of the two outputs.
            Assert.Equal(new List<int> { 0, 1 }, dev.ReadAllDO());
            Assert.Equal(1, dev.ReadDI(1));
            Assert.Equal(70001u, dev.ReadDICounters()[1]);
            TagValueInfo value = dev.ReadAllTagValues().Single();
            // The single tag reports a raw value of 1 and a calculated value of 1.0, following
            // output 2.
            Assert.Equal(new object[] { 21, 1u, 1f }, new object[] { value.Id, value.RawValueAsUInt, value.CalcValueAsFloat });
            Assert.Equal(1f, dev.ReadHoldingRegistorValue(4));

            dev.PushNow();
            Assert.NotEqual(DateTime.MinValue, dev.ReadDataPushInfo().LastPushedTime);
        });
    }

    [Fact]
    public void LoggedRecordsComeBackThroughLogReading()
    {
        WithDevice(HardwareId.MCAM_M7, 457, dev =>
        {
            // Output 1 is switched on before the tag exists, so every logged sample reads 1.
            dev.WriteDO(1, 1);
            dev.WriteTag(new TagConfig { Id = 5, Type = (byte)TagType.WRTU_TAG_TYPE_DO, Addr = 1, LogPeriod = 1 });
            // Clearing before starting means only records from this run are counted.
            dev.ClearLoggedData();
            dev.StartLogger();
            Assert.True(dev.ReadLoggerState());
            // With a 1-second log period, 2.5 seconds yields 2 or 3 records depending on timing,
            // hence the InRange(2, 3) check below.
            Thread.Sleep(2500);
            dev.StopLogger();

            uint start, next, count;
            DateTime? first, last;
            dev.GetLogInfo(out start, out next, out count, out first, out last);
            bool empty, locked, eof;
            dev.InitLogReading(0xFFFFFFFF, out empty, out locked);
            List<LogRecord> records = new List<LogRecord>(), batch = new List<LogRecord>();
            // Batches are read and gathered until the device reports end of file.
            do
            {
                dev.ReadLogRecords(batch, out eof);
                records.AddRange(batch);
            } while (!eof);

            Assert.InRange(count, 2u, 3u);
            // Ids must run consecutively from start with no gaps or repeats. For example, start 0
            // and count 3 must give 0, 1, 2.
            Assert.Equal(Enumerable.Range((int)start, (int)count), records.Select(r => r.Id));
            Assert.All(records, r => Assert.Equal(new object[] { RecordTypes.Data, 5, 1u }, new object[] { r.Type, r.TagId, r.RawValueAsUInt }));
            // A second reading setup, this time asking for event records, must report empty.
            dev.InitLogReading2(new ReadLoggedDataOptions { ReadEventRecords = true }, out empty);
            Assert.True(empty);
        });
    }

    [Fact]
    public void ProtocolErrorCodeSurfacesAsProtocolErrorException()
    {
        WithDevice(HardwareId.MCAM_M7, 457, dev =>
        {
            ProtocolErrorException ex = Assert.Throws<ProtocolErrorException>(() => dev.ReadSensor(42));
            Assert.Equal(Errors.E_MISSING, ex.ErrorCode);
        });
    }
}
