using System;
using System.Collections.Generic;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.Wipom.Configuration
{
  /// <summary>
  /// Class that represent WIPOM device information.
  /// </summary>
  public class DeviceInfo
  {
    /// <summary>
    /// Device serial.
    /// </summary>
    public ulong[] uid;
    /// <summary>
    /// When not null, this text is returned by DeviceSerial instead of the uid-based text.
    /// </summary>
    public string Serial { get; set; }
    /// <summary>
    /// Device name.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// Device RTU number, range 1-247.
    /// </summary>
    public byte RtuNumber { get; set; }
    
    /// <summary>
    /// Limit of SMS that can be send, 0 no limits, its 15 by default.
    /// </summary>
    public int SmsLimit { get; set; }

    /// <summary>
    /// If true RS223 &lt;-&gt; RS485 bridge mode is enabled, false by default.
    /// </summary>
    public bool Rs223Rs485BridgeModeEnabled { get; set; }

    /// <summary>
    /// If true simulated tags are logged always at aligned time, false by default.
    /// </summary>
    public bool LogTagsAtAlignedTime { get; set; }

    /// <summary>
    /// Period to log simulated tag values, 15 seconds by default.
    /// </summary>
    public int LogTagsPeriod { get; set; }

    /// <summary>
    /// Delay added between Modbus RTU packets when master packet is destined for Modbus TCP slave.
    /// </summary>
    public int ModbusRtuInterpacketDelay { get; set; }

    /// <summary>
    /// Delay added between Modbus TCP packets when master packet is destined for Modbus RTU slave.
    /// </summary>
    public int ModbusTcpInterpacketDelay { get; set; }

    /// <summary>
    /// Period of wake up modgate devices on network.
    /// </summary>
    public int ModGateWakeUpPeriod { get; set; }

    /// <summary>
    /// TCP port on which will device listen.
    /// </summary>
    public int ModbusTcpPort { get; set; }


    /// <summary>
    /// Max registers per request.
    /// </summary>
    public int RegistersPerPacket { get; set; }
    
    /// <summary>
    /// Constructor.
    /// </summary>
    public DeviceInfo()
    {
      // Null Serial makes DeviceSerial build its text from uid.
      this.Serial = null;
      this.Name = "WiPOM";
      this.RtuNumber = 1;
      this.SmsLimit = 15;
      this.Rs223Rs485BridgeModeEnabled = false;
      this.LogTagsAtAlignedTime = false;
      this.LogTagsPeriod = 15;
      uid = new ulong[] { 0, 0, 0 };
      this.ModbusRtuInterpacketDelay = 200;
      this.ModbusTcpInterpacketDelay = 0;
      // 24 * 60 = 1440.
      this.ModGateWakeUpPeriod = 24 * 60;
      this.ModbusTcpPort = 502;
      this.RegistersPerPacket = 128;
    }

    /// <summary>
    /// Returns device serial as string.
    /// </summary>
    public string DeviceSerial
    {
      get
      {
        // Parse sets Serial only for FX30, CloudgateMini and CELIA at packet version 4 or above.
        // Otherwise the three uid words are formatted as 8-digit hex groups, e.g. uid {0x1A, 0,
        // 0x2B} gives "0000001A-00000000-0000002B".
        if (this.Serial != null)
          return this.Serial;
        else
          return String.Format("{0:X08}-{1:X08}-{2:X08}", uid[0], uid[1], uid[2]);
      }
    }

    /// <summary>
    /// Parse parameters from input byte array from specified position (will automatically move position).
    /// </summary>
    /// <param name="RawData">Byte array that contains device info.</param>
    /// <param name="Offset">Start index.</param>
    /// <param name="hwId">Hardware id.</param>
    public void Parse(byte[] RawData, int Offset, HardwareId hwId, int firmwareVersion)
    {
      // No bounds checks are made, so a short array throws IndexOutOfRangeException partway
      // through, leaving fields already parsed changed.
      int pos = Offset;

      // The first byte is the packet version, which decides whether the trailing optional fields
      // are present. All multi-byte fields are big-endian.
      int packetVersion = RawData[pos++];

      // Reset first so that hardware without a serial field falls back to the uid text.
      this.Serial = null;
      // Three 32-bit big-endian words, 12 bytes in all.
      for (int i = 0; i < 3; i++)
      {
        uid[i] = 0;
        uid[i] |= ((UInt64)RawData[pos++] << 24);
        uid[i] |= ((UInt64)RawData[pos++] << 16);
        uid[i] |= ((UInt64)RawData[pos++] << 8);
        uid[i] |= ((UInt64)RawData[pos++]);
      }
      this.RtuNumber = RawData[pos++];
      // The name is a fixed 32-byte field, so pos advances by 32 whatever the string length.
      this.Name = Utils.GetString(RawData, pos, 32);
      pos += 32;

      // Two bytes, high then low, e.g. 0x00 0x0F gives 15.
      this.SmsLimit = 0;
      this.SmsLimit = (this.SmsLimit |= (int)(RawData[pos++] << 8));
      this.SmsLimit = (this.SmsLimit |= (int)(RawData[pos++]));

      // Only a byte equal to 1 means true. Any other value is false.
      this.Rs223Rs485BridgeModeEnabled = RawData[pos++] == 1;
      this.LogTagsAtAlignedTime = RawData[pos++] == 1;
      this.LogTagsPeriod = 0;
      this.LogTagsPeriod = (this.LogTagsPeriod |= (int)(RawData[pos++] << 8));
      this.LogTagsPeriod = (this.LogTagsPeriod |= (int)(RawData[pos++]));

      // These three models always carry the RTU delay here, never the wake-up period.
      if (hwId == HardwareId.CELIA || hwId == HardwareId.FX30 || hwId == HardwareId.CloudgateMini)
      {
        this.ModbusRtuInterpacketDelay = 0;
        this.ModbusRtuInterpacketDelay = (this.ModbusRtuInterpacketDelay |= (int)(RawData[pos++] << 8));
        this.ModbusRtuInterpacketDelay = (this.ModbusRtuInterpacketDelay |= (int)(RawData[pos++]));
      }
      else
      {
        // On other hardware the RTU delay is present only from firmware 244. If it is absent, the
        // previous value is kept.
        if (firmwareVersion >= 244)
        {
          this.ModbusRtuInterpacketDelay = 0;
          this.ModbusRtuInterpacketDelay = (this.ModbusRtuInterpacketDelay |= (int)(RawData[pos++] << 8));
          this.ModbusRtuInterpacketDelay = (this.ModbusRtuInterpacketDelay |= (int)(RawData[pos++]));
        }

        // The wake-up period depends on the packet version, not on the firmware.
        if (packetVersion >= 3)
        {
          this.ModGateWakeUpPeriod = 0;
          this.ModGateWakeUpPeriod = (this.ModGateWakeUpPeriod |= (int)(RawData[pos++] << 8));
          this.ModGateWakeUpPeriod = (this.ModGateWakeUpPeriod |= (int)(RawData[pos++]));
        }
      }

      // Version 4 adds a length-prefixed serial string on these models. Other hardware has a
      // single byte there, which is skipped.
      if (packetVersion >= 4)
      {
        switch (hwId)
        {
          case HardwareId.FX30:
          case HardwareId.CloudgateMini:
          case HardwareId.CELIA:
            int l = RawData[pos++];
            this.Serial = Utils.GetString(RawData, pos, l);
            pos += l;
            break;
          default:
            pos++;
            break;
        }
      }

      // Fields from later packet versions keep their previous values when the packet is older.
      if (packetVersion >= 5)
      {
        this.ModbusTcpInterpacketDelay = 0;
        this.ModbusTcpInterpacketDelay = (this.ModbusTcpInterpacketDelay |= (int)(RawData[pos++] << 8));
        this.ModbusTcpInterpacketDelay = (this.ModbusTcpInterpacketDelay |= (int)(RawData[pos++]));
      }

      if (packetVersion >= 6)
      {
        this.ModbusTcpPort = 0;
        this.ModbusTcpPort = (this.ModbusTcpPort |= (int)(RawData[pos++] << 8));
        this.ModbusTcpPort = (this.ModbusTcpPort |= (int)(RawData[pos++]));
      }

      if (packetVersion >= 7)
      {
        this.RegistersPerPacket = 0;
        this.RegistersPerPacket = (this.RegistersPerPacket |= (int)(RawData[pos++] << 8));
        this.RegistersPerPacket = (this.RegistersPerPacket |= (int)(RawData[pos++]));
      }
    }

    /// <summary>
    /// Return device info as byte array.
    /// </summary>
    /// <returns>Packet as byte array.</returns>
    public byte[] ToArray(HardwareId hwId, int firmwareVersion)
    {
      // The packet version written depends on hardware and firmware. CloudGateProbe always gets 7.
      int packetVersion = 7;

      //probe
      if (hwId == HardwareId.CloudGateProbe)
      {
        packetVersion = 7;
      }
      else //gate
        switch (hwId)
        {
          case HardwareId.FX30:
          case HardwareId.CloudgateMini:
          case HardwareId.CELIA:
            if (firmwareVersion < 154)
              packetVersion = 3;
            else if (firmwareVersion < 165)
              packetVersion = 6;
            break;
          default:
            if (hwId == HardwareId.CB_MIRABEX || hwId == HardwareId.MCAM_CG)
            {
              if (firmwareVersion < 390)
                packetVersion = 3;
              else if (firmwareVersion < 394)
                packetVersion = 6;
            }
            else if (hwId == HardwareId.MCAM_M7 || hwId == HardwareId.MCAM_M7_DIN || hwId == HardwareId.MCAM_PICO)
            {
              if (firmwareVersion < 390)
                packetVersion = 3;
              else if (firmwareVersion < 402)
                packetVersion = 6;
            }
            else
            {
              if (firmwareVersion < 390)
                packetVersion = 3;
            }
            break;
        }

      System.Collections.Generic.List<byte> bytes = new System.Collections.Generic.List<byte>() { (byte)packetVersion, this.RtuNumber };

      // The name takes the 32-byte field width that Parse reads.
      Utils.AddStringToBytesList(this.Name, bytes, 32);

      // Each 16-bit field is written high byte first. Values above 65535 lose their upper bits.
      bytes.Add((byte)(this.SmsLimit >> 8));
      bytes.Add((byte)(this.SmsLimit));
      bytes.Add((byte)(this.Rs223Rs485BridgeModeEnabled ? 1 : 0));
      bytes.Add((byte)(this.LogTagsAtAlignedTime ? 1 : 0));
      bytes.Add((byte)(this.LogTagsPeriod >> 8));
      bytes.Add((byte)(this.LogTagsPeriod));

      // These three models always get both the RTU delay and the wake-up period.
      if (hwId == HardwareId.CELIA || hwId == HardwareId.FX30 || hwId == HardwareId.CloudgateMini)
      {
        bytes.Add((byte)(this.ModbusRtuInterpacketDelay >> 8));
        bytes.Add((byte)(this.ModbusRtuInterpacketDelay));
        bytes.Add((byte)(this.ModGateWakeUpPeriod >> 8));
        bytes.Add((byte)(this.ModGateWakeUpPeriod));
      }
      else
      {
        // On other hardware the RTU delay is written only from firmware 244.
        if (firmwareVersion >= 244)
        {
          bytes.Add((byte)(this.ModbusRtuInterpacketDelay >> 8));
          bytes.Add((byte)(this.ModbusRtuInterpacketDelay));
        }

        // The wake-up period is written only from firmware 316.
        if (firmwareVersion >= 316)
        {
          bytes.Add((byte)(this.ModGateWakeUpPeriod >> 8));
          bytes.Add((byte)(this.ModGateWakeUpPeriod));
        }
      }
      // Trailing fields follow the chosen packet version: > 4 means version 5 or above.
      if (packetVersion > 4)
      {
        bytes.Add((byte)(this.ModbusTcpInterpacketDelay >> 8));
        bytes.Add((byte)(this.ModbusTcpInterpacketDelay));
      }
      if (packetVersion > 5)
      {
        bytes.Add((byte)(this.ModbusTcpPort >> 8));
        bytes.Add((byte)(this.ModbusTcpPort));
      }
      if (packetVersion > 6)
      {
        bytes.Add((byte)(this.RegistersPerPacket >> 8));
        bytes.Add((byte)(this.RegistersPerPacket));
      }

      return bytes.ToArray();
    }
  }
}
