using System;
using System.Collections.Generic;
using GalroRa.Wipom.Constants;

namespace GalroRa.Wipom.Configuration
{
  /// <summary>
  /// Class that represent serial port settings that are used by WIPOM device.
  /// </summary>
  public class SerialPortConfig
  {
    /// <summary>
    /// Parity constant without parity.
    /// </summary>
    public const byte PARITY_NO = 0;

    /// <summary>
    /// Parity constant without odd parity.
    /// </summary>
    public const byte PARITY_ODD = 1;

    /// <summary>
    /// Parity constant without even parity.
    /// </summary>
    public const byte PARITY_EVEN = 2;
    
    #region Private serial port settings storage.

    /// <summary>
    /// Backing fields, written only through the validating setters.
    /// </summary>
    private int _StopBits;
    private int _DataBits;
    private int _Parity;

    #endregion
    
    /// <summary>
    /// Constructor.
    /// </summary>
    public SerialPortConfig()
    {
      // The setters throw on out-of-range values, so the defaults must lie within range.
      this.StopBits = 1;
      this.DataBits = 8;
      this.Parity = SerialPortConfig.PARITY_NO;
      this.Baudrate = 115200;
      this.ReadTimeout = 2000;
    }

    /// <summary>
    /// Serial port baud rate.
    /// </summary>
    public int Baudrate { get; set; }

    /// <summary>
    /// Serial port parity.
    /// </summary>
    public int Parity
    {
      get
      {
        return this._Parity;
      }
      set
      {
        // Accepts only 0 to 2, matching the PARITY_ constants.
        if (value < PARITY_NO || value > PARITY_EVEN)
          throw new ArgumentOutOfRangeException("Parity", "Correct values are 0 (None), 1(Odd) and 2(Even).");

        this._Parity = value;
      }
    }

    /// <summary>
    /// Serial port parity as text.
    /// </summary>
    public string ParityText
    {
      get
      {
        if (this._Parity == PARITY_NO)
          return "None";
        if (this._Parity == PARITY_ODD)
          return "Odd";
        if (this._Parity == PARITY_EVEN)
          return "Even";
        // _Parity is set only through the Parity setter, so this line is never reached.
        return "Unknown";
      }
    }
    
    /// <summary>
    /// Serial port data bits.
    /// </summary>
    public int DataBits
    {
      get
      {
        return this._DataBits;
      }
      set
      {
        if (value < 7 || value > 8)
          throw new ArgumentOutOfRangeException("DataBits", "Correct values are 7 and 8.");

        this._DataBits = value;
      }
    }

    /// <summary>
    /// Serial port stop bits.
    /// </summary>
    public int StopBits
    {
      get
      {
        return this._StopBits;
      }
      set
      {
        if (value < 1 || value > 2)
          throw new ArgumentOutOfRangeException("StopBits", "Correct values are 1 and 2.");

        this._StopBits= value;
      }
    }

    /// <summary>
    /// Port read timeout.
    /// </summary>
    public int ReadTimeout { get; set; }

    /// <summary>
    /// Parse parameters from input byte array from specified position (will not change position in Data array).
    /// </summary>
    /// <param name="Data">Byte array that contains related info.</param>
    /// <param name="hardwareId">Hardware id.</param>
    public void Parse(byte[] Data, HardwareId hardwareId, int firmwareVersion)
    {
      // Parses from the start of the array.
      this.Parse(Data, 0, hardwareId, firmwareVersion);
    }

    /// <summary>
    /// Parse parameters from input byte array from specified position (will automatically move position).
    /// </summary>
    /// <param name="Data">Byte array that contains related info.</param>
    /// <param name="Offset">Start index.</param>
    /// <param name="hardwareId">Hardaware id.</param>
    public void Parse(byte[] Data, int Offset, HardwareId hardwareId, int firmwareVersion)
    {
      int pos = Offset;

      // The packet version is read to advance pos, but it does not change the layout.
      int PacketVersion = Data[pos++];

      // Baud rate is 4 bytes big-endian, e.g. 00 01 C2 00 gives 115200.
      this.Baudrate = (int)(Data[pos++] << 24);
      this.Baudrate = (this.Baudrate |= (int)(Data[pos++] << 16));
      this.Baudrate = (this.Baudrate |= (int)(Data[pos++] << 8));
      this.Baudrate = (this.Baudrate |= (int)(Data[pos++]));

      int i1; int i2; int i3;
      
      switch (hardwareId)
      {
        case HardwareId.FX30:
        case HardwareId.CloudgateMini:
        case HardwareId.CELIA:
          // For older firmware the raw bytes go straight to the setters, so an out-of-range byte
          // throws ArgumentOutOfRangeException.
          if (firmwareVersion < 158)
          {
            this.Parity = (int)(Data[pos++]);
            this.StopBits = (int)(Data[pos++]);
            this.DataBits = (int)(Data[pos++]);
          }
          else
          {
            // Newer firmware and other hardware replace invalid bytes with the defaults instead of
            // throwing.
            i1 = (int)(Data[pos++]);
            i2 = (int)(Data[pos++]);
            i3 = (int)(Data[pos++]);
            // A byte is never negative, so only the upper bound can apply here.
            if (i1 < 0 || i1 > 2) i1 = PARITY_NO;
            if (i2 < 1 || i2 > 2) i2 = 1;
            if (i3 < 7 || i3 > 8) i3 = 8;
            this.Parity = i1;
            this.StopBits = i2;
            this.DataBits = i3;
          }
          break;
        default:
          i1 = (int)(Data[pos++]);
          i2 = (int)(Data[pos++]);
          i3 = (int)(Data[pos++]);
          if (i1 < 0 || i1 > 2) i1 = PARITY_NO;
          if (i2 < 1 || i2 > 2) i2 = 1;
          if (i3 < 7 || i3 > 8) i3 = 8;
          this.Parity = i1;
          this.StopBits = i2;
          this.DataBits = i3;
          break;
      }

      // The timeout is 2 bytes, high then low. It cannot be negative, so only 0 is replaced by
      // 1000.
      this.ReadTimeout = 0;
      this.ReadTimeout = (this.ReadTimeout |= (int)(Data[pos++] << 8));
      this.ReadTimeout = (this.ReadTimeout |= (int)(Data[pos++]));
      if (this.ReadTimeout <= 0)
        this.ReadTimeout = 1000;
    }

    /// <summary>
    /// Return port configuration as byte array.
    /// </summary>
    /// <returns>Packet as byte array.</returns>
    public byte[] ToArray(HardwareId hardwareId, int firmwareVersion)
    {
      // Packet version is always 1 here. The baud rate is split big-endian to mirror Parse.
      List<byte> bytes = new List<byte>() {
        1, // Packet version
        (byte)((this.Baudrate & 0xFF000000) >> 24), (byte)((this.Baudrate & 0x00FF0000) >> 16), (byte)((this.Baudrate & 0x0000FF00) >> 8), (byte)(this.Baudrate & 0x000000FF), // Baudrate 4
        (byte)(this.Parity), // Parity
        (byte)(this.StopBits), // StopBits
        (byte)(this.DataBits), // DataBits
        (byte)(this.ReadTimeout >> 8), (byte)(this.ReadTimeout), // Timeout
      };

      return bytes.ToArray();
    }
  }
}
