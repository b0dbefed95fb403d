/*
 * Reads, writes and checks the binary, text and XML forms of a device's tag settings and its alarm
 * message texts. TagConfig.Parse reads one tag record from a byte buffer. The record's first byte
 * is a layout number, and it decides which optional blocks follow and how wide the name field is.
 * ToArray picks that layout number from the hardware family and firmware level, then writes the
 * same fields in the same order, so Parse and ToArray must change together. The alarm and scaling
 * blocks sit inside the record, and their own Parse and ToArray are handed the layout number. The
 * enums at the end give numeric codes for push protocols, push state, alarm actions, triggers and
 * ADC channels.
 */
using System;
using System.Text;
using System.Collections.Generic;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using System.Xml.Linq;
using GalroRa.Wipom.Configuration;

namespace GalroRa.Wipom.Configuration
{
    /// <summary>
    /// One tag's settings. Two instances count as equal when their Id matches, whatever their other
    /// fields hold.
    /// </summary>
    public class TagConfig : IEquatable<TagConfig>
    {
        public int Id;
        public byte Type;
        public bool IsLogEnabled;
        public bool IsScanEnabled;
        public bool IsVMapEnabled;
        public string Name;
        public int Addr;
        public int VirtualRegisterOffset;
        public int LogPeriod;
        public string Units1;
        public string Units2;

        public byte EquationType;
        public float a;
        public float b;
        public float c;
        public float d;
        public byte bitOperation;
        /// <summary>
        /// All bits set by default, which stays in place when a record older than layout 15 is
        /// parsed, since only that layout carries a mask.
        /// </summary>
        public uint bitMask = 0xffffffff;

        public AlarmConfig AlarmCfg;
        public ScalingInfo ScalingInfo;
        // Modbus Master Attrib
        public byte mbRtu;
        public byte mbRegisterType;
        public int mbRegister;
        public byte mbValueType;
        public byte mbValueByteOrder;

        //FX Additional
        public bool DisplayOnLcd;
        public bool IsBitMapEnabled;
        public int BitMapAlarms;
        public bool IsResetOnLog;
        public AverageMethod AverageMethod;

        //SDI-12 additions
        public SDI12SensorType SDI12_SensorType;
        public char SDI12_DeviceAddress;
        public SDI12ValueType SDI12_ValueType;
        public int SDI12_ProbeDepth;

        //Mbtcp additional
        public string mbTcpRemoteAddr;
        public int mbTcpRemotePort;

        /// <summary>
        /// Defaults for a new tag: scanning and logging on, every SDI-12 field NotSet, address '0',
        /// and a VirtualRegisterOffset of -1. The Modbus TCP target defaults to port 502, the
        /// well-known Modbus TCP port.
        /// </summary>
        public TagConfig()
        {
            this.IsScanEnabled = true;
            this.IsLogEnabled = true;
            this.IsVMapEnabled = false;
            this.AlarmCfg = new AlarmConfig();
            this.ScalingInfo = new ScalingInfo();
            this.IsResetOnLog = false;
            this.AverageMethod = AverageMethod.NotSet;
            this.SDI12_SensorType = SDI12SensorType.NotSet;
            this.SDI12_DeviceAddress = '0';
            this.SDI12_ValueType = SDI12ValueType.NotSet;
            this.SDI12_ProbeDepth = 0;
            // -1 is how the code holds the wire value 0xffff; Parse maps 0xffff to -1, and ToArray
            // writes -1 back out as 0xff 0xff.
            this.VirtualRegisterOffset = -1;

            this.mbTcpRemoteAddr = "192.168.1.1";
            this.mbTcpRemotePort = 502;
        }

        /// <summary>
        /// Copy constructor. It builds new alarm and scaling objects from the source's, so editing
        /// the copy's alarm or scaling settings does not reach through a shared reference. The
        /// other fields are plain assignments.
        /// </summary>
        public TagConfig(TagConfig _tagCfg)
        {
            this.Id = _tagCfg.Id;
            this.Addr = _tagCfg.Addr;
            this.AlarmCfg = new AlarmConfig(_tagCfg.AlarmCfg);
            this.ScalingInfo = new ScalingInfo(_tagCfg.ScalingInfo);

            this.IsScanEnabled = _tagCfg.IsScanEnabled;
            this.IsLogEnabled = _tagCfg.IsLogEnabled;
            this.IsVMapEnabled = _tagCfg.IsVMapEnabled;
            this.Type = _tagCfg.Type;
            this.Name = _tagCfg.Name;
            this.LogPeriod = _tagCfg.LogPeriod;
            this.Units1 = _tagCfg.Units1;
            this.Units2 = _tagCfg.Units2;
            this.EquationType = _tagCfg.EquationType;
            this.a = _tagCfg.a;
            this.b = _tagCfg.b;
            this.c = _tagCfg.c;
            this.d = _tagCfg.d;
            this.bitMask = _tagCfg.bitMask;
            this.bitOperation = _tagCfg.bitOperation;

            this.mbRegister = _tagCfg.mbRegister;
            this.mbRtu = _tagCfg.mbRtu;
            this.mbRegisterType = _tagCfg.mbRegisterType;
            this.mbRegister = _tagCfg.mbRegister;
            this.mbValueType = _tagCfg.mbValueType;
            this.mbValueByteOrder = _tagCfg.mbValueByteOrder;

            this.DisplayOnLcd = _tagCfg.DisplayOnLcd;
            this.IsBitMapEnabled = _tagCfg.IsBitMapEnabled;
            this.BitMapAlarms = _tagCfg.BitMapAlarms;
            this.IsResetOnLog = _tagCfg.IsResetOnLog;
            this.AverageMethod = _tagCfg.AverageMethod;

            //SDI-12 additions
            this.SDI12_SensorType = _tagCfg.SDI12_SensorType;
            this.SDI12_DeviceAddress = _tagCfg.SDI12_DeviceAddress;
            this.SDI12_ValueType = _tagCfg.SDI12_ValueType;
            this.SDI12_ProbeDepth = _tagCfg.SDI12_ProbeDepth;
            this.VirtualRegisterOffset = _tagCfg.VirtualRegisterOffset;


            this.mbTcpRemoteAddr = _tagCfg.mbTcpRemoteAddr;
            this.mbTcpRemotePort = _tagCfg.mbTcpRemotePort;
        }


        public string TypeText
        {
            get
            {
                return GetTypeText(this.Type);
            }
        }

        /// <summary>
        /// Maps a numeric tag type code to a short display label. Codes 0 to 15 have labels; any
        /// other value, negative ones included, gives "Unknown".
        /// </summary>
        public static string GetTypeText(int tagType)
        {
            switch (tagType)
            {
                case 0: return "AI";
                case 1: return "AI RMS";
                case 2: return "DI";
                case 3: return "DI FREQ";
                case 4: return "DO";
                case 5: return "HOLD REG";
                case 6: return "MB RTU";
                case 7: return "DAQ2543";
                case 8: return "DI COUNTER";
                case 9: return "DI OPTO-9";
                case 10: return "DI OPTO-8-DC";
                case 11: return "EXPRESSION";
                case 12: return "MB7389";
                case 13: return "SDI-12";
                case 14: return "MB TCP";
                case 15: return "DS";
                default: return "Unknown";
            }
        }

        /// <summary>
        /// Reads one tag record that starts at Offset. Each multi-byte integer is big-endian, while
        /// the floats a, b, c and d use BitConverter's machine byte order. Fields from layouts
        /// newer than the record's first byte are not read, so they keep whatever the instance
        /// already held, which for a new instance means the constructor defaults. The buffer must
        /// hold the whole record; nothing here checks its length.
        /// </summary>
        public void Parse(byte[] RawData, int Offset, HardwareId hwId,  int firmwareVersion)
        {
            int index = Offset;
            // The layout number that every later version test in this method reads.
            int mainVersion = RawData[index++];

            // The same three families get the 120-character name field here and in ToArray.
            bool textLenNew = false;
            switch (hwId)
            {
                case HardwareId.FX30:
                case HardwareId.CloudgateMini:
                case HardwareId.CELIA:
                    textLenNew = true;
                    break;
                default:
                    textLenNew = false;
                    break;
            }

            this.Id = 0;
            // Two bytes make up the id, high byte first: 0x01 then 0x2C gives 256 + 44 = 300.
            this.Id |= RawData[index++] << 8;
            this.Id |= RawData[index++];

            this.Type = RawData[index++];
            this.IsLogEnabled = RawData[index++] == 0 ? false : true;

            this.IsVMapEnabled = RawData[index++] == 0 ? false : true;

            // Name width: 120 for the three families above whatever the layout, otherwise 24 up to
            // layout 13 and 40 from layout 14 on. A layout 12 record from another family therefore
            // has a 24-byte name.
            int textLen = 40;
            if (textLenNew)
                textLen = 120;
            else if (mainVersion <= 13)
                textLen = 24;
            this.Name = Utils.GetString(RawData, index, textLen);
            index += textLen;
            
            this.Addr = RawData[index++] << 8;
            this.Addr |= RawData[index++];
            this.LogPeriod = 0;
            // Four bytes, high first: 0x00 0x00 0x0E 0x10 gives 3600.
            this.LogPeriod |= RawData[index++] << 24;
            this.LogPeriod |= RawData[index++] << 16;
            this.LogPeriod |= RawData[index++] << 8;
            this.LogPeriod |= RawData[index++];
            this.Units1 = Utils.GetString(RawData, index, 24);
            index += 24;
            this.Units2 = Utils.GetString(RawData, index, 24);
            index += 24;
            this.EquationType = RawData[index++];
            this.a = System.BitConverter.ToSingle(RawData, index);
            index += 4;
            this.b = System.BitConverter.ToSingle(RawData, index);
            index += 4;
            //c and d are parsed later
            this.mbRtu = RawData[index++];
            this.mbRegisterType = RawData[index++];
            // The Modbus register grew from two bytes to four at layout 11. Reading the wrong
            // width would misplace every field after it.
            if (mainVersion <= 10)
            {
                this.mbRegister = RawData[index++] << 8;
                this.mbRegister |= RawData[index++];
            }
            else
            {
                this.mbRegister = RawData[index++] << 24;
                this.mbRegister |= RawData[index++] << 16;
                this.mbRegister |= RawData[index++] << 8;
                this.mbRegister |= RawData[index++];
            }

            int j;

            // The alarm block's length depends on the layout, so it reports where it ended through
            // j, and scaling parsing starts from there. The two calls must stay in this order.
            this.AlarmCfg.Parse(RawData, mainVersion, index, out j);
            index = j;

            this.ScalingInfo.Parse(RawData, mainVersion, index, out j);
            index = j;

            this.mbValueType = RawData[index++];
            this.mbValueByteOrder = RawData[index++];

            this.DisplayOnLcd = RawData[index++] == 0 ? false : true;
            this.IsBitMapEnabled = RawData[index++] == 0 ? false : true;
            // From here on, each block is read only if the layout number is at least the one in
            // its test. ToArray uses the same thresholds, so adding a field means adding it at the
            // end under a new layout number in both methods.
            if (mainVersion >= 5)
            {
                this.BitMapAlarms = 0;
                this.BitMapAlarms |= RawData[index++] << 24;
                this.BitMapAlarms |= RawData[index++] << 16;
                this.BitMapAlarms |= RawData[index++] << 8;
                this.BitMapAlarms |= RawData[index++];
            }
            if (mainVersion >= 7)
            {
                this.IsResetOnLog = RawData[index++] == 0 ? false : true;
                this.AverageMethod = (AverageMethod)RawData[index++];
            }
            if (mainVersion >= 8)
            {
                this.SDI12_SensorType = (SDI12SensorType)RawData[index++];
                this.SDI12_DeviceAddress = (char)RawData[index++];
                this.SDI12_ValueType = (SDI12ValueType)RawData[index++];
                this.SDI12_ProbeDepth = RawData[index++];
                // A raw zero byte is turned into the character '0', the same address the
                // constructor gives by default.
                if (this.SDI12_DeviceAddress== 0)
                {
                    this.SDI12_DeviceAddress = '0';
                }
            }
            if (mainVersion >= 9)
            {
                this.VirtualRegisterOffset = 0;
                this.VirtualRegisterOffset |= RawData[index++] << 8;
                this.VirtualRegisterOffset |= RawData[index++];

                // 0xffff is read as -1. Any other pair of bytes is kept as an offset from 0 to
                // 65534.
                if (this.VirtualRegisterOffset == 0xffff)
                {
                    this.VirtualRegisterOffset = -1;
                }
            }
            if (mainVersion >= 10)
            {
                this.IsScanEnabled = RawData[index++] == 0 ? false : true;
            }
            // Port as two big-endian bytes, then one length byte, then that many bytes of address
            // text. For example, 0x01 0xF6 0x0B followed by 11 bytes gives port 502 and an
            // 11-character address.
            if (mainVersion >= 11)
            {
                #region parse mbTcp config

                this.mbTcpRemotePort = 0;
                this.mbTcpRemotePort |= RawData[index++] << 8;
                this.mbTcpRemotePort |= RawData[index++];
                int ipAddrLen = RawData[index++];
                this.mbTcpRemoteAddr = Utils.GetString(RawData, index, ipAddrLen);
                index += ipAddrLen;

                #endregion
            }
            // The second pair of equation coefficients. Before layout 13 the record does not carry
            // them, and c and d keep their earlier values.
            if (mainVersion >= 13)
            {
                this.c = System.BitConverter.ToSingle(RawData, index);
                index += 4;
                this.d = System.BitConverter.ToSingle(RawData, index);
                index += 4;
            }
            if (mainVersion >= 15)
            {
                int inputMask = 0;
                inputMask |= RawData[index++] << 24;
                inputMask |= RawData[index++] << 16;
                inputMask |= RawData[index++] << 8;
                inputMask |= RawData[index++];
                // The mask is put together in a signed int and then reinterpreted, so a top byte
                // of 0xFF gives 0xFF000000 or above, not a negative value.
                this.bitMask = (uint)inputMask;
                this.bitOperation = RawData[index++];
            }
        }

        /// <summary>
        /// Writes this tag as a record that Parse can read. The layout number is chosen first and
        /// written as the first byte, and every later version test and width choice depends on it,
        /// so the receiving device sees only blocks it knows. All integers are big-endian; the
        /// floats follow BitConverter's byte order.
        /// </summary>
        public byte[] ToArray(HardwareId hwId, int firmwareVersion)
        {
            List<byte> rawData = new List<byte>();
            bool textLenNew = false;
            switch (hwId)
            {
                case HardwareId.FX30:
                case HardwareId.CloudgateMini:
                case HardwareId.CELIA:
                    textLenNew = true;
                    break;
                default:
                    textLenNew = false;
                    break;
            }

            // Layout choice. The three families in the switch step from 8 to 15 by firmware level:
            // firmware 150 passes the 141 test but not the 153 test, so it gets 12. CloudGateProbe
            // always gets 15. The MCAM and Prometheus families get 13, 14 from firmware 408, and
            // 15 from 448. Every other family runs from 3 to 15: firmware 370 lands in the 366 to
            // 371 band and gets 10. No branch picks 14 except the MCAM and Prometheus one.
            byte mainVersion = 15;
            if (textLenNew)
            {
                if (firmwareVersion < 121)
                    mainVersion = 8;
                if (firmwareVersion >= 121 && firmwareVersion < 130)
                    mainVersion = 9;
                if (firmwareVersion >= 130 && firmwareVersion < 139)
                    mainVersion = 10;
                if (firmwareVersion >= 139 && firmwareVersion < 141)
                    mainVersion = 11;
                if (firmwareVersion >= 141)
                    mainVersion = 12;

                // These later tests are not bounded above, so they override the value set just
                // before. Firmware 160 first gets 12, then 13.
                if (firmwareVersion >= 153)
                    mainVersion = 13;

                if (firmwareVersion >= 219)
                    mainVersion = 15;
            }
            else if (hwId == HardwareId.CloudGateProbe)
            {
                mainVersion = 15;
            }
            else if (hwId == HardwareId.MCAM_M7_DIN || hwId == HardwareId.MCAM_M7 || hwId == HardwareId.MCAM_PICO || hwId == HardwareId.Prometheus)
            {
                mainVersion = 13;
                if (firmwareVersion >= 408)
                    mainVersion = 14;
                if (firmwareVersion >= 448)
                    mainVersion = 15;
            }
            else
            {
                if (firmwareVersion < 254)
                    mainVersion = 3;
                if (firmwareVersion >= 254 && firmwareVersion < 261)
                    mainVersion = 4;
                if (firmwareVersion >= 261 && firmwareVersion < 267)
                    mainVersion = 5;
                if (firmwareVersion >= 267 && firmwareVersion < 339)
                    mainVersion = 6;
                if (firmwareVersion >= 339 && firmwareVersion < 343)
                    mainVersion = 7;
                if (firmwareVersion >= 343 && firmwareVersion < 361)
                    mainVersion = 8;
                if (firmwareVersion >= 361 && firmwareVersion < 366)
                    mainVersion = 9;
                if (firmwareVersion >= 366 && firmwareVersion < 372)
                    mainVersion = 10;
                if (firmwareVersion >= 372 && firmwareVersion < 375)
                    mainVersion = 11;
                if (firmwareVersion >= 375)
                    mainVersion = 12;
                if (firmwareVersion >= 388)
                    mainVersion = 13;
                if (firmwareVersion >= 402)
                    mainVersion = 15;
            }

            // This first byte is the layout number that Parse reads back as mainVersion.
            rawData.Add(mainVersion);
            rawData.Add((byte)(this.Id >> 8));
            rawData.Add((byte)(this.Id));
            rawData.Add(this.Type);
            rawData.Add(this.IsLogEnabled == false ? (byte)0 : (byte)1);

            rawData.Add(this.IsVMapEnabled == false ? (byte)0 : (byte)1);
            // Name width on write, as Parse reads it: 24 up to layout 13, 40 above (CloudGateProbe,
            // the MCAM and Prometheus families from firmware 408, others from 402), 120 for the FX-style families.
            int textLen = mainVersion > 13 ? 40 : 24;
            if (textLenNew)
                textLen = 120;
            if (hwId == HardwareId.CloudGateProbe)
                textLen = 40;
            if (firmwareVersion >= 408)
            {
                if(hwId == HardwareId.MCAM_PICO || hwId == HardwareId.MCAM_M7 || hwId == HardwareId.MCAM_M7_DIN || hwId == HardwareId.Prometheus)
                {
                    textLen = 40;
                }
            }
            Utils.AddStringToBytesList(this.Name, rawData, textLen);
            rawData.Add((byte)(this.Addr >> 8));
            rawData.Add((byte)(this.Addr));

            rawData.Add((byte)(this.LogPeriod >> 24));

            rawData.Add((byte)(this.LogPeriod >> 16));

            rawData.Add((byte)(this.LogPeriod >> 8));

            rawData.Add((byte)(this.LogPeriod));
            Utils.AddStringToBytesList(this.Units1, rawData, 24);
            Utils.AddStringToBytesList(this.Units2, rawData, 24);
            rawData.Add(this.EquationType);
            byte[] floatStream = System.BitConverter.GetBytes(this.a);
            rawData.Add(floatStream[0]);
            rawData.Add(floatStream[1]);
            rawData.Add(floatStream[2]);
            rawData.Add(floatStream[3]);

            floatStream = System.BitConverter.GetBytes(this.b);
            rawData.Add(floatStream[0]);
            rawData.Add(floatStream[1]);
            rawData.Add(floatStream[2]);
            rawData.Add(floatStream[3]);


            rawData.Add(this.mbRtu);
            rawData.Add(this.mbRegisterType);
            // The same two-byte or four-byte switch at layout 10 as in Parse.
            if (mainVersion <= 10)
            {
                rawData.Add((byte)(this.mbRegister >> 8));
                rawData.Add((byte)this.mbRegister);
            }
            else
            {
                rawData.Add((byte)(this.mbRegister >> 24));
                rawData.Add((byte)(this.mbRegister >> 16));
                rawData.Add((byte)(this.mbRegister >> 8));
                rawData.Add((byte)this.mbRegister);
            }

            // The alarm and scaling objects write their own layout-dependent bytes here, at the
            // same place Parse hands the buffer to them.
            foreach (byte b in this.AlarmCfg.ToArray(mainVersion))
                rawData.Add(b);

            foreach (byte b in this.ScalingInfo.ToArray(mainVersion))
                rawData.Add(b);

            rawData.Add(this.mbValueType);
            rawData.Add(this.mbValueByteOrder);

            rawData.Add(this.DisplayOnLcd == false ? (byte)0 : (byte)1);
            rawData.Add(this.IsBitMapEnabled == false ? (byte)0 : (byte)1);

            if (mainVersion >= 5)
            {
                rawData.Add((byte)(this.BitMapAlarms >> 24));
                rawData.Add((byte)(this.BitMapAlarms >> 16));
                rawData.Add((byte)(this.BitMapAlarms >> 8));
                rawData.Add((byte)(this.BitMapAlarms));
            }
            if (mainVersion >= 7)
            {
                rawData.Add(this.IsResetOnLog == false ? (byte)0 : (byte)1);
                rawData.Add((byte)(this.AverageMethod));
            }

            if (mainVersion >= 8)
            {
                rawData.Add((byte)this.SDI12_SensorType);
                rawData.Add((byte)this.SDI12_DeviceAddress);
                rawData.Add((byte)this.SDI12_ValueType);
                rawData.Add((byte)this.SDI12_ProbeDepth);
            }
            // ">8", ">9" and ">10" are the same thresholds as Parse's ">=9", ">=10" and ">=11" for
            // whole numbers, which keeps the two methods in step.
            if (mainVersion > 8)
            {
                // Writing -1 gives 0xff 0xff, which Parse turns back into -1.
                rawData.Add((byte)(this.VirtualRegisterOffset >> 8));
                rawData.Add((byte)(this.VirtualRegisterOffset));
            }

            if (mainVersion > 9)
            {
                rawData.Add((byte)(this.IsScanEnabled ? 0x01 : 0x00));
            }

            if (mainVersion > 10)
            {
                rawData.Add((byte)(this.mbTcpRemotePort >> 8));
                rawData.Add((byte)(this.mbTcpRemotePort));
                rawData.Add((byte)(this.mbTcpRemoteAddr.Length));
                Utils.AddStringToBytesList(this.mbTcpRemoteAddr, rawData, this.mbTcpRemoteAddr.Length);
            }
            if (mainVersion >= 13)
            {
                floatStream = System.BitConverter.GetBytes(this.c);
                rawData.Add(floatStream[0]);
                rawData.Add(floatStream[1]);
                rawData.Add(floatStream[2]);
                rawData.Add(floatStream[3]);

                floatStream = System.BitConverter.GetBytes(this.d);
                rawData.Add(floatStream[0]);
                rawData.Add(floatStream[1]);
                rawData.Add(floatStream[2]);
                rawData.Add(floatStream[3]);
            }
            if (mainVersion >= 15)
            {
                rawData.Add((byte)(this.bitMask >> 24));
                rawData.Add((byte)(this.bitMask >> 16));
                rawData.Add((byte)(this.bitMask >> 8));
                rawData.Add((byte)(this.bitMask));
                rawData.Add(this.bitOperation);
            }
            
            return rawData.ToArray();
        }

        /// <summary>
        /// Builds a short text dump for diagnostics. It covers only some of the fields, followed by
        /// the alarm configuration's own text.
        /// </summary>
        public override string ToString()
        {
            StringBuilder msgBuilder = new StringBuilder();
            msgBuilder.AppendFormat("\nTAG CONFIG\n");
            msgBuilder.AppendFormat("Id: {0}\n", this.Id);
            msgBuilder.AppendFormat("Type: {0}\n", this.Type);
            msgBuilder.AppendFormat("Addr: {0}\n", this.Addr);
            msgBuilder.AppendFormat("Log Period: {0}\n", this.LogPeriod);
            msgBuilder.AppendFormat("EquationType: {0}\n", this.EquationType);
            msgBuilder.AppendFormat("A: {0:0.00}\n", this.a);
            msgBuilder.AppendFormat("B: {0:0.00}\n", this.b);
            msgBuilder.AppendFormat("mbRtu: {0}\n", this.mbRtu);
            msgBuilder.AppendFormat("mbRegister: {0}\n", this.mbRegister);
            msgBuilder.AppendFormat("mbValueType: {0}\n", this.mbValueType);
            msgBuilder.AppendFormat("mbValueByteOrder: {0}\n", this.mbValueByteOrder);
            msgBuilder.Append(this.AlarmCfg.ToString());
            return msgBuilder.ToString();
        }

        /// <summary>
        /// Matches on Id alone. A tag with the same Id but a different name or type still counts as
        /// equal.
        /// </summary>
        public bool Equals(TagConfig other)
        {
            if (other == null)
                return false;

            if (other.Id != Id)
                return false;

            return true;
        }

        /// <summary>
        /// True when, for a condition that belongs to the current alarm type, the two maps
        /// disagree. Either it has at least one contact and no message, or it has a message and no
        /// contact list or only an empty one. Conditions that do not belong to the alarm type are
        /// ignored in both loops.
        /// </summary>
        public bool IsMissingContactsMessages
        {
            get
            {
                foreach (AlarmCondition alarm in AlarmCfg.Contacts.Keys)
                {
                    // A condition with an empty contact list needs no message, so it is skipped.
                    if (AlarmCfg.Contacts[alarm].Count == 0)
                        continue;
                    bool isRelatedCondition = Utils.IsAlarmConditionAndTypeRelated(alarm, (AlarmTypes)AlarmCfg.Type);

                    if (isRelatedCondition)
                    {
                        if (!AlarmCfg.Messages.ContainsKey(alarm))
                            return true;
                    }

                }
                foreach (AlarmCondition alarm in AlarmCfg.Messages.Keys)
                {
                    bool isRelatedCondition = Utils.IsAlarmConditionAndTypeRelated(alarm, (AlarmTypes)AlarmCfg.Type);

                    if (isRelatedCondition)
                    {
                        if (!AlarmCfg.Contacts.ContainsKey(alarm))
                            return true;
                        if (AlarmCfg.Contacts[alarm].Count <= 0)
                            return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// A message counts as set as soon as its key exists, whatever message it maps to.
        /// </summary>
        public bool IsMessageSet(AlarmCondition ac)
        {
            if (!AlarmCfg.Messages.ContainsKey(ac))
                return false;

            return true;
        }

        /// <summary>
        /// A contact counts as set only if the condition has a list with at least one entry. A key
        /// whose list is empty counts as not set.
        /// </summary>
        public bool IsContactSet(AlarmCondition ac)
        {
            if (!AlarmCfg.Contacts.ContainsKey(ac))
                return false;

            if (AlarmCfg.Contacts[ac].Count <= 0)
                return false;

            return true;
        }


        /// <summary>
        /// Type 0 means no alarms. Type 1 needs at least one of the five enabled flags to be
        /// nonzero. Type 3 needs a positive AlarmValueCount. Any other nonzero type counts as set
        /// without further checks.
        /// </summary>
        public bool IsAlarmsSet
        {
            get
            {
                if (AlarmCfg.Type == 0)
                    return false;

                if (AlarmCfg.Type == 1)
                {
                    if (AlarmCfg.LowEnabled == 0 &&
                        AlarmCfg.LowLowEnabled == 0 &&
                        AlarmCfg.NormalEnabled == 0 &&
                        AlarmCfg.HighEnabled == 0 &&
                        AlarmCfg.HighHighEnabled == 0)
                        return false;

                    return true;
                }

                if (AlarmCfg.Type == 3)
                {
                    if (AlarmCfg.AlarmValueCount <= 0)
                        return false;
                    return true;
                }

                return true;
            }
        }



        /// <summary>
        /// Builds a TagItem element holding the tag's fields and its nested scaling, alarm and
        /// SDI-12 sections. Some element names differ from the fields they hold: IsScanEnabled goes
        /// out as IsPollingEnabled, and VirtualRegisterOffset as VirtualAddressOffset. Enum fields
        /// are written as their names, not their numbers.
        /// </summary>
        public XElement ToXML()
        {
            XElement xmlTagItem = new XElement("TagItem");

            xmlTagItem.Add(new XElement("Id", this.Id));
            xmlTagItem.Add(new XElement("Name", this.Name));
            xmlTagItem.Add(new XElement("Type", this.Type));
            xmlTagItem.Add(new XElement("IsPollingEnabled", this.IsScanEnabled));
            xmlTagItem.Add(new XElement("IsLogEnabled", this.IsLogEnabled));
            xmlTagItem.Add(new XElement("IsVMapEnabled", this.IsVMapEnabled));
            xmlTagItem.Add(new XElement("LogPeriod", this.LogPeriod));
            xmlTagItem.Add(new XElement("Addr", this.Addr));
            xmlTagItem.Add(new XElement("VirtualAddressOffset", this.VirtualRegisterOffset));
            xmlTagItem.Add(new XElement("Units1", this.Units1));
            xmlTagItem.Add(new XElement("Units2", this.Units2));

            xmlTagItem.Add(new XElement("DisplayOnLcd", this.DisplayOnLcd));

            xmlTagItem.Add(new XElement("mbRtu", this.mbRtu));
            xmlTagItem.Add(new XElement("mbRegister", this.mbRegister));
            xmlTagItem.Add(new XElement("mbRegisterType", this.mbRegisterType));
            xmlTagItem.Add(new XElement("mbValueType", this.mbValueType));
            xmlTagItem.Add(new XElement("mbValueByteOrder", this.mbValueByteOrder));
            xmlTagItem.Add(new XElement("mbTcpRemotePort", this.mbTcpRemotePort));
            xmlTagItem.Add(new XElement("mbTcpRemoteAddr", this.mbTcpRemoteAddr));


            xmlTagItem.Add(new XElement("EquationType", this.EquationType));
            xmlTagItem.Add(new XElement("A", this.a));
            xmlTagItem.Add(new XElement("B", this.b));
            xmlTagItem.Add(new XElement("C", this.c));
            xmlTagItem.Add(new XElement("D", this.d));

            xmlTagItem.Add(new XElement("BitMask", this.bitMask));
            xmlTagItem.Add(new XElement("BitOperation", this.bitOperation));

            xmlTagItem.Add(new XElement("IsBitMapEnabled", this.IsBitMapEnabled));
            xmlTagItem.Add(new XElement("BitMapAlarms", this.BitMapAlarms));

            xmlTagItem.Add(new XElement("IsResetOnLog", this.IsResetOnLog));
            xmlTagItem.Add(new XElement("AverageMethod", this.AverageMethod));

            XElement xmlScaling = new XElement("ScalingInfo");
            xmlScaling.Add(new XElement("Enabled", this.ScalingInfo.IsEnabled));
            xmlScaling.Add(new XElement("ZeroScaleCounts", this.ScalingInfo.ZeroScaleCounts));
            xmlScaling.Add(new XElement("FullScaleCounts", this.ScalingInfo.FullScaleCounts));
            xmlScaling.Add(new XElement("ZeroScaleOutput", this.ScalingInfo.ZeroScaleOutput));
            xmlScaling.Add(new XElement("FullScaleOutput", this.ScalingInfo.FullScaleOutput));
            xmlTagItem.Add(xmlScaling);

            XElement xmlAlarms = new XElement("Alarms");
            xmlAlarms.Add(new XElement("Type", AlarmCfg.Type));
            xmlAlarms.Add(new XElement("Timeout", AlarmCfg.Timeout));
            xmlAlarms.Add(new XElement("Deadband", AlarmCfg.Deadband));
            xmlAlarms.Add(new XElement("LowLow", AlarmCfg.LowLow));
            xmlAlarms.Add(new XElement("Low", AlarmCfg.Low));
            xmlAlarms.Add(new XElement("High", AlarmCfg.High));
            xmlAlarms.Add(new XElement("HighHigh", AlarmCfg.HighHigh));
            xmlAlarms.Add(new XElement("LowLowEnabled", AlarmCfg.LowLowEnabled));
            xmlAlarms.Add(new XElement("LowEnabled", AlarmCfg.LowEnabled));
            xmlAlarms.Add(new XElement("NormalEnabled", AlarmCfg.NormalEnabled));
            xmlAlarms.Add(new XElement("HighEnabled", AlarmCfg.HighEnabled));
            xmlAlarms.Add(new XElement("HighHighEnabled", AlarmCfg.HighHighEnabled));
            xmlAlarms.Add(new XElement("AlarmValues", AlarmCfg.AlarmValuesList));

            XElement alarmContactsXML = new XElement("AlarmContacts");
            // Each alarm condition gets one item with its id and a list of contact ids. A
            // condition whose list is empty still gets an item, with an empty ContactIdList.
            foreach (var item in AlarmCfg.Contacts)
            {
                XElement alarmContactItemXML = new XElement("AlarmContactItem");
                alarmContactItemXML.Add(new XElement("AlarmConditionId", item.Key));
                XElement alarmIdListXML = new XElement("ContactIdList");
                foreach (int contactId in item.Value)
                {
                    alarmIdListXML.Add(new XElement("ContactId", contactId));
                }
                alarmContactItemXML.Add(alarmIdListXML);
                alarmContactsXML.Add(alarmContactItemXML);
            }
            xmlAlarms.Add(alarmContactsXML);

            XElement alarmMessagesXML = new XElement("AlarmMessages");
            // One item per condition, holding the message id that the condition maps to.
            foreach (var item in AlarmCfg.Messages)
            {
                XElement alarmMessageItemXML = new XElement("AlarmMessageItem");
                alarmMessageItemXML.Add(new XElement("AlarmConditionId", item.Key));
                alarmMessageItemXML.Add(new XElement("MessageId", item.Value));
                alarmMessagesXML.Add(alarmMessageItemXML);
            }
            xmlAlarms.Add(alarmMessagesXML);

            xmlTagItem.Add(xmlAlarms);

            XElement sdi12XML = new XElement("SDI-12");
            sdi12XML.Add(new XElement("SensorType", this.SDI12_SensorType));
            sdi12XML.Add(new XElement("DeviceAddress", this.SDI12_DeviceAddress));
            sdi12XML.Add(new XElement("ValueType", this.SDI12_ValueType));
            sdi12XML.Add(new XElement("ProbeDepth", this.SDI12_ProbeDepth));
            xmlTagItem.Add(sdi12XML);


            return xmlTagItem;
        }


    }

    /// <summary>
    /// Holds one alarm message text with its numeric id and converts it to and from its binary
    /// form: a two-byte big-endian id followed by a fixed-width text field of
    /// Limits.WRTU_MESSAGE_LEN bytes.
    /// </summary>
    public class MessageInfo : IEqualityComparer<MessageInfo>
    {
        public int Id { get; set; }
        public string Text { get; set; }

        /// <summary>
        /// Offset must point at the id's high byte. The buffer must hold the 2 id bytes plus the
        /// text width from there.
        /// </summary>
        public void Parse(byte[] RawData, int Offset)
        {
            int index = Offset;
            this.Id = RawData[index++] << 8;
            this.Id = this.Id | RawData[index++];
            // The text field is read at its full fixed width, however long the message text inside
            // it is.
            this.Text = Utils.GetString(RawData, index, Limits.WRTU_MESSAGE_LEN);
            index += Limits.WRTU_MESSAGE_LEN;
        }

        public byte[] ToArray()
        {
            List<byte> rawData = new List<byte>();

            rawData.Add((byte)(this.Id >> 8));
            rawData.Add((byte)(this.Id));
            // The text is written at the full fixed width so that Parse on the other side can find
            // the next record by a constant step.
            Utils.AddStringToBytesList(this.Text, rawData, Limits.WRTU_MESSAGE_LEN);
            return rawData.ToArray();
        }

        /// <summary>
        /// Two messages match only when both the id and the text are the same.
        /// </summary>
        public bool Equals(MessageInfo x, MessageInfo y)
        {
            if (x.Id == y.Id && x.Text == y.Text)
                return true;

            return false;
        }

        public int GetHashCode(MessageInfo obj)
        {
            return this.Id.GetHashCode();
        }
    }

    /// <summary>
    /// One-byte codes: Undefined is 0, then Http 1, Https 2, Ftp 3, MqttKeyValue 4.
    /// </summary>
    public enum DataPushingProtocol : byte
    {
        Undefined = 0,
        Http,
        Https,
        Ftp,
        MqttKeyValue,
    }

    /// <summary>
    /// Unknown is -1, so Idle is 0 and InProgress is 1.
    /// </summary>
    public enum DataPushState
    {
        Unknown = -1,
        Idle,
        InProgress,
    }

}




namespace GalroRa.Wipom.Constants
{
    /// <summary>
    /// Numbering starts at 1, so LimitLowLow is 3 and LimitHighHigh is 7. No member has the value
    /// 0.
    /// </summary>
    public enum ActionAlarm
    {
        ValueChanged = 1,
        ExactValue,
        LimitLowLow,
        LimitLow,
        LimitNormal,
        LimitHigh,
        LimitHighHigh
    }

    /// <summary>
    /// TagAlarm is 1 and Timer is 2. No member has the value 0.
    /// </summary>
    public enum ActionEventTrigger
    {
        TagAlarm = 1,
        Timer
    }

    /// <summary>
    /// One-byte channel codes, with AN2 as 0 and AN3 as 1.
    /// </summary>
    public enum AdcChannels : byte
    {
        AN2 = 0,
        AN3 = 1,
    }
}
