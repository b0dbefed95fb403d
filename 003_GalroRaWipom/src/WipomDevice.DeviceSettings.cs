/*
 * Reads and writes device settings and status over MODBUS for one connected device. Most methods
 * follow one path: check that _ModbusClient exists, build a command with Protocol, send it with
 * ExecuteCommand, turn an error reply into an exception with ThrowExceptionIfErrorCode, then parse
 * the reply from offset 3. Counters, card info, hardware type and push-now work on numbered
 * holding registers directly instead. Config methods report progress through
 * OnConfigOperationProgress, and raise Skipped when the stored hardware id or firmware number
 * rules an operation out. ReadHardwareType is the only method here that sets _HardwareId, and the
 * gates in later methods read whatever value it left.
 */
using GalroRa.Modbus;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using System;
using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace GalroRa.Wipom
{
	public partial class WipomDevice: System.IDisposable
	{
		//======================================================================
		public void WriteDeviceInfo(DeviceInfo dc)
		{
			// Every public method here begins with this guard, so calling any of them before the
			// client exists throws instead of sending anything.
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDeviceInfo, OperationState.InProgress));

			// The cached hardware id and firmware number go into the builder, so the encoded
			// layout depends on whatever values were last stored in those fields.
			byte[] cmd = Protocol.BuildWriteCfgCmd(dc, _HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			// If this throws, the Completed event below is never raised, so listeners see
			// InProgress with no matching end.
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDeviceInfo, OperationState.Completed));
		}

		//======================================================================
		public DateTime ReadDateTime()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			byte[] cmd = Protocol.BuildReadDateTimeCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			// Every parser in this file starts at offset 3, skipping the first three bytes of the
			// reply before the payload.
			int n = 3;

			// This byte is read only to move n past it; its value is not used.
			int bdate = rsp[n++];

			// The year is two bytes, high byte first: 0x07 then 0xE8 gives (7 << 8) | 232 = 2024.
			int year = rsp[n++] << 8;
			year |= rsp[n++];

			int month = rsp[n++];
			int day = rsp[n++];

			int hour = rsp[n++];
			int min = rsp[n++];
			int sec = rsp[n++];

			// The DateTime constructor throws for out-of-range parts such as month 0 or April 31.
			// The catch replaces that with an InvalidOperationException showing the raw parts. The
			// result is marked UTC with no conversion applied.
			try
			{
				return new DateTime(year, month, day, hour, min, sec, DateTimeKind.Utc);
			}
			catch
			{
				throw new InvalidOperationException(string.Format("Incorrect Date/Time part returned [{0}/{1}/{2} {3}:{4}:{5}]",
					year, month, day, hour, min, sec));
			}
		}

		//======================================================================
		public void WriteDateTime(DateTime dt)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// The value goes to the builder unchanged, including its Kind; any conversion is up to
			// Protocol.
			byte[] cmd = Protocol.BuildWriteDateTimeCmd(dt);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);
		}

		//======================================================================
		public LcdConfig ReadLcdConfig()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLcdConfig, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadLcdCfgCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);
			
			LcdConfig lcc = new LcdConfig();
			// The firmware number is passed so the parser can pick the field layout for that
			// version.
			lcc.Parse(rsp, 3, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLcdConfig, OperationState.Completed));
			
			return lcc;
		}
				
		//======================================================================
		public void WriteLcdConfig(LcdConfig info)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteLcdConfig, OperationState.InProgress));

			byte[] cmd = Protocol.BuildWriteLcdCfgCmd(info, _HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteLcdConfig, OperationState.Completed));
		}

		//======================================================================
		public DigitalOutputsStateConfig ReadDOStateConfig()
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Digital output settings exist only for these seven hardware ids. For any other id,
			// the method raises Skipped and returns a default-constructed config without
			// contacting the device. The same list appears in all four DO methods, so changing
			// supported hardware means editing each copy.
			if (!new List<HardwareId>() { HardwareId.MCAM_M3, HardwareId.MCAM_CG, HardwareId.Prometheus, HardwareId.MCAM_M7, HardwareId.MCAM_M7_DIN, HardwareId.CloudGateProbe, HardwareId.MCAM_PICO }.Contains(_HardwareId))
			{
				OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDOStateConfig, OperationState.Skipped));

				return new DigitalOutputsStateConfig();
			}

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDOStateConfig, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadDOStateConfigCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			DigitalOutputsStateConfig tmcc = new DigitalOutputsStateConfig();
			tmcc.Parse(rsp, 3, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDOStateConfig, OperationState.Completed));

			return tmcc;
		}

		//======================================================================
		public void WriteDOStateConfig(DigitalOutputsStateConfig cfg)
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// For unsupported hardware, cfg is ignored and nothing is written; the caller learns
			// this only from the Skipped event.
			if (!new List<HardwareId>() { HardwareId.MCAM_M3, HardwareId.MCAM_CG, HardwareId.Prometheus, HardwareId.MCAM_M7, HardwareId.MCAM_M7_DIN, HardwareId.CloudGateProbe, HardwareId.MCAM_PICO }.Contains(_HardwareId))
			{
				OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDOStateConfig, OperationState.Skipped));
				
				return;
			}

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDOStateConfig, OperationState.InProgress));

			// Unlike most writers in this file, the DO builders receive only the firmware number
			// and not the hardware id.
			byte[] cmd = Protocol.BuildWriteDOStateConfigCmd(cfg, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDOStateConfig, OperationState.Completed));
		}

		//======================================================================
		public DigitalOutputControlByTag ReadDOControlByTag()
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Same hardware gate as the DO state methods; the fallback here is an empty
			// DigitalOutputControlByTag.
			if (!new List<HardwareId>() { HardwareId.MCAM_M3, HardwareId.MCAM_CG, HardwareId.Prometheus, HardwareId.MCAM_M7, HardwareId.MCAM_M7_DIN, HardwareId.CloudGateProbe, HardwareId.MCAM_PICO }.Contains(_HardwareId))
			{
				OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDOControlByTag, OperationState.Skipped));

				return new DigitalOutputControlByTag();
			}

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDOControlByTag, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadDOControlByTagCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			DigitalOutputControlByTag tmcc = new DigitalOutputControlByTag();
			tmcc.Parse(rsp, 3, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDOControlByTag, OperationState.Completed));

			return tmcc;
		}

		//======================================================================
		public void WriteDOControlByTag(DigitalOutputControlByTag cfg)
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Same gate; the write is dropped with a Skipped event for other hardware.
			if (!new List<HardwareId>() { HardwareId.MCAM_M3, HardwareId.MCAM_CG, HardwareId.Prometheus, HardwareId.MCAM_M7, HardwareId.MCAM_M7_DIN, HardwareId.CloudGateProbe, HardwareId.MCAM_PICO }.Contains(_HardwareId))
			{
				OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDOControlByTag, OperationState.Skipped));

				return;
			}

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDOControlByTag, OperationState.InProgress));

			byte[] cmd = Protocol.BuildWriteDOControlByTagCmd(cfg, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDOControlByTag, OperationState.Completed));
		}

		//======================================================================
		public void WriteDICounters(uint[] values)
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Below firmware 338 the call returns silently, with no progress event and no
			// exception.
			if(_FirmwareVersionNumber < 338) return;

			// Each 32-bit counter becomes two registers, high word first: 0x00012345 gives 0x0001
			// then 0x2345. values needs at least four entries or indexing throws; extra entries
			// are ignored.
			List<int> lst = new List<int>()
			{
				(int)((values[0] & 0xFFFF0000) >> 16),
				(int)(values[0] & 0x0000FFFF),
				(int)((values[1] & 0xFFFF0000) >> 16),
				(int)(values[1] & 0x0000FFFF),
				(int)((values[2] & 0xFFFF0000) >> 16),
				(int)(values[2] & 0x0000FFFF),
				(int)((values[3] & 0xFFFF0000) >> 16),
				(int)(values[3] & 0x0000FFFF),
			};

			// The eight words fill registers 40122 to 40129 in order: counter 0 high, counter 0
			// low, counter 1 high, and so on.
			_ModbusClient.WriteBatchRegister(40122, lst, false);
		}		

		//======================================================================
		public uint[] ReadDICounters()
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Older firmware gets null rather than an empty array, so callers must check for it.
			if (_FirmwareVersionNumber < 338) return null;

			List<int> lst = _ModbusClient.ReadBatchRegisters(40122, 8, false);

			// This reverses the split done in WriteDICounters: lst[0] = 0x0001 and lst[1] = 0x2345
			// give 0x00012345. A high word of 0x8000 or more shifts into the int sign bit, and the
			// cast to uint restores the bit pattern, so 0x8000 << 16 becomes 0x80000000.
			uint[] Counters = new uint[4] 
			{
				(uint)(lst[1] | (lst[0] << 16)),
				(uint)(lst[3] | (lst[2] << 16)),
				(uint)(lst[5] | (lst[4] << 16)),
				(uint)(lst[7] | (lst[6] << 16)),
			};
			return Counters;
		}		

		//======================================================================
		public SmtpConfig ReadSmtpConfig()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadSmtpConfig, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadSmtpCfgCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			SmtpConfig sc = new SmtpConfig();
			sc.Parse(rsp, 3, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadSmtpConfig, OperationState.Completed));

			return sc;
		}
		
		//======================================================================
		public void WriteSmtpConfig(SmtpConfig sc)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteSmtpConfig, OperationState.InProgress));
			
			byte[] cmd = Protocol.BuildWriteSmtpCfgCmd(sc, _HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteSmtpConfig, OperationState.Completed));
		}

		//======================================================================
		public void PushNow()
		{
			if (_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Two values are written to the same register, one after the other, and their order is
			// part of what gets sent. No progress event is raised, and there is no reply check
			// beyond what WriteRegister does.
			_ModbusClient.WriteRegister(40002, 0x5AF8, false);
			_ModbusClient.WriteRegister(40002, 0x4CA2, false);
		}

		//======================================================================
		public DataPushingConfig ReadDataPushingConfig()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDataPushingConfig, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadDataPushingCfgCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			DataPushingConfig dpc = new DataPushingConfig();
			// This parser also takes the hardware id, so the layout can differ per device type as
			// well as per firmware.
			dpc.Parse(rsp, 3, _HardwareId, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadDataPushingConfig, OperationState.Completed));

			return dpc;
		}
		
		//======================================================================
		public void WriteDataPushingConfig(DataPushingConfig dpc)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDataPushingConfig, OperationState.InProgress));

			byte[] cmd = Protocol.BuildWriteDataPushingCfgCmd(dpc, _HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteDataPushingConfig, OperationState.Completed));
		}

		//======================================================================
		public AdcCalibration ReadAdcCalibrationValues()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			byte[] cmd = Protocol.BuildReadAdcCalibrationCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			AdcCalibration ret = new AdcCalibration();
			// Two 4-byte floats are read at offsets 3 and 7. BitConverter uses the host machine's
			// byte order, not the explicit high-byte-first decoding used for the year in
			// ReadDateTime.
			ret.AN2ZeroOffsetVolts = BitConverter.ToSingle(rsp, 3);
			ret.AN3ZeroOffsetVolts = BitConverter.ToSingle(rsp, 7);
			return ret;
		}

		//======================================================================
		public void CalibrateAdc(AdcChannels Channel, out double ZeroOffsetVolts)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			byte[] cmd = Protocol.BuildCalibrateAdcCmd(Channel);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			// The single-precision value from the reply is widened to double for the out
			// parameter.
			ZeroOffsetVolts = BitConverter.ToSingle(rsp, 3);
		}

		//======================================================================
		public SerialPortConfig ReadRS485Config()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadRS485Config, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadRS485CfgCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			SerialPortConfig spc = new SerialPortConfig();
			// RS485 and UART1 use the same SerialPortConfig type and the same parse call; only the
			// command built differs.
			spc.Parse(rsp, 3, _HardwareId, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadRS485Config, OperationState.Completed));

			return spc;
		}
		
		//======================================================================
		public void WriteRS485Config(SerialPortConfig spc)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteRS485Config, OperationState.InProgress));

			byte[] cmd = Protocol.BuildWriteRS485CfgCmd(spc, _HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteRS485Config, OperationState.Completed));
		}

		//======================================================================
		public SerialPortConfig ReadUart1Config()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUart1Config, OperationState.InProgress));

			byte[] cmd = Protocol.BuildReadUart1CfgCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			SerialPortConfig spc = new SerialPortConfig();
			spc.Parse(rsp, 3, _HardwareId, _FirmwareVersionNumber);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadUart1Config, OperationState.Completed));

			return spc;
		}
		
		//======================================================================
		public void WriteUart1Config(SerialPortConfig spc)
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUart1Config, OperationState.InProgress));

			byte[] cmd = Protocol.BuildWriteUart1CfgCmd(spc, _HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteUart1Config, OperationState.Completed));
		}

		//======================================================================		
		public ConnectionType ConnectionType => _ConnectionType;

		//======================================================================
		public WipomStatistic ReadStatistic()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			byte[] cmd = Protocol.BuildReadStatisticCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			var ws = new WipomStatistic();
			// The statistic parser gets no hardware id or firmware number, so its layout is the
			// same on every device.
			ws.Parse(rsp, 3);
			return ws;
		}

		//======================================================================
		public DataPushInfo ReadDataPushInfo()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Even the read command depends on hardware and firmware here, not just the parsing of
			// its reply.
			byte[] cmd = Protocol.BuildReadDataPushInfoCmd(_HardwareId, _FirmwareVersionNumber);
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			var pi = new DataPushInfo();
			pi.Parse(rsp, 3, _HardwareId, _FirmwareVersionNumber);
			return pi;
		}

		//======================================================================
		public SDCardInfo ReadSDCardInfo()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// These three hardware types get null with no progress event. Firmware below 260 also
			// gets null, as the next check shows.
			if (_HardwareId == HardwareId.FX30 ||
				_HardwareId == HardwareId.CloudgateMini ||
				_HardwareId == HardwareId.CELIA)
				return null;

			// no SD card info using the old MODBUS API, use new one
			if (_FirmwareVersionNumber < 260) return null;

			// The five registers from 40139 hold, in order: detected flag, card type, block size,
			// and the block count's low word then high word. The two registers from 40119 hold
			// write errors then read errors.
			var data = _ModbusClient.ReadBatchRegisters(40139, 5, false);	//(Sd_Card_detected addr-40139), (Sd_Card_size); (block Size);
			var err = _ModbusClient.ReadBatchRegisters(40119, 2, false);
			
			SDCardInfo ret = new SDCardInfo();
			
			ret.Detected = data[0] != 0;
			ret.Type = data[1];
			ret.BlockSize = data[2];
			ulong u_low = (ulong)data[3];
			// Capacity is the block count times the block size. For example, low 0x0000, high
			// 0x0010 and block size 512 give 0x100000 = 1,048,576 blocks, which is 536,870,912
			// bytes.
			ulong u = (ulong)(data[4] << 16) | u_low;
			ret.Capacity = u * (ulong)ret.BlockSize;
			ret.WriteErrors = (int)err[0];
			ret.ReadErrors = (int)err[1];
			
			return ret;
		}

		//======================================================================
		public DFCardInfo ReadDFCardInfo()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// Same hardware exclusion as for SD card info, but the firmware threshold below is 321
			// instead of 260.
			if (_HardwareId == HardwareId.FX30 ||
				_HardwareId == HardwareId.CloudgateMini ||
				_HardwareId == HardwareId.CELIA)
				return null;

			// no information about DataFlash card 
			if (_FirmwareVersionNumber < 321) return null;

			// The three registers from 40144 hold the detected flag, then the capacity's low word
			// and high word. The errors come from 40117 and 40118, write errors first.
			List<int> data = _ModbusClient.ReadBatchRegisters(40144, 3, false);	//(Df_Card_detected), (Df_Card_size);
			List<int> err = _ModbusClient.ReadBatchRegisters(40117, 2, false);

			DFCardInfo ret = new DFCardInfo();
			ret.Detected = data[0] != 0;
			ulong u_low = (ulong)data[1];
			ulong u = (ulong)(data[2] << 16);
			// The capacity is the raw 32-bit value made of high << 16 | low, and is not multiplied
			// by a block size, unlike the SD card.
			ret.Capacity = u | u_low;
			ret.WriteErrors = err[0];
			ret.ReadErrors = err[1];

			return ret;
		}

		//======================================================================
		public bool ReadLoggerState()
		{
			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			byte[] cmd = Protocol.BuildReadLoggerStateCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			// Any nonzero first payload byte counts as true.
			return rsp[3] != 0;
		}

		//======================================================================
		public HardwareId ReadHardwareType()
		{
			// The progress event is raised before the null check, so a missing client produces
			// InProgress followed by an exception with no Completed.
			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadHardwareId, OperationState.InProgress));

			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			// The register value is cast straight to HardwareId, so an unknown number becomes an
			// unnamed enum value without error. This value is stored for the DO, SD, DF and
			// license gates to read.
			_HardwareId = (HardwareId)_ModbusClient.ReadRegister(40001, false);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadHardwareId, OperationState.Completed));

			return _HardwareId;
		}

		//======================================================================
		public string ReadLicenseNumber()
		{
			// The license number is read only on FX30, CELIA and CloudgateMini, the same three
			// types that get null from the SD and DF card methods. All other hardware gets Skipped
			// and an empty string.
			if (!new List<HardwareId>() { HardwareId.FX30, HardwareId.CELIA, HardwareId.CloudgateMini }.Contains(_HardwareId))
			{
				OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.Skipped));

				return "";
			}

			// Both gates run before the client null check, so skipped calls return an empty string
			// even when no client exists.
			if (FirmwareVersionNumber < 218)
			{
				OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.Skipped));

				return "";
			}

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.InProgress));

			if(_ModbusClient == null)
				throw new InvalidOperationException("MODBUS Client object was not created.");

			byte[] cmd = Protocol.BuildReadLicenseNumberCmd();
			byte[] rsp;
			_ModbusClient.ExecuteCommand(cmd, out rsp);
			ThrowExceptionIfErrorCode(rsp);

			int n = 3;

			// The string length comes from the second payload byte; the first is read only to
			// advance n. For example, a second byte of 5 reads five bytes starting at offset 5.
			int len = rsp[n++];
			int lic_len = rsp[n++];
			string license_number = Utils.GetString(rsp, n, lic_len);

			OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.Completed));

			return license_number;
		}
	}
}
