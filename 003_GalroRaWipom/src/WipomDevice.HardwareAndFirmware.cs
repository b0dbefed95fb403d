/*
 * Wraps a Modbus client to query and configure a field device: reading hardware status, firmware
 * version and self-test data, reading and writing data-flash sectors, modem and cellular settings,
 * per-model peripheral configs and feature flags, and issuing restart, logger and factory-default
 * commands. Most operations follow one pattern: check that _ModbusClient exists, build a command
 * through Protocol, run it with ExecuteCommand, pass the response to ThrowExceptionIfErrorCode,
 * then parse the payload starting at index 3. Many methods also raise OnConfigOperationProgress
 * events (InProgress, then Completed, or Skipped). Model-specific and version-gated methods depend
 * on _HardwareId and _FirmwareVersionNumber, so ReadFirmwareVersion should run before them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using GalroRa.Modbus;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using GalroRa.Wipom.FirmwareUpdater;

namespace GalroRa.Wipom
{
    public partial class WipomDevice : IDisposable
    {
        

        /// <summary>
        /// Writes a license number, but only for the three hardware ids in the list below and only
        /// from firmware number 218 on. Both gates run before the client null check, so an
        /// unsupported device gets a Skipped event instead of an exception. Example: firmware 217
        /// is skipped, 218 proceeds.
        /// </summary>
        public void WriteLicenseNumber(string licenseNumber)
        {
           
            // A new list is built on each call; adding a hardware id here enables the license
            // write for that model.
            List<HardwareId> LicenceEnabled = new List<HardwareId>
            {
                HardwareId.FX30,
                HardwareId.CELIA,
                HardwareId.CloudgateMini
            };
            if (!LicenceEnabled.Contains(_HardwareId))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.Skipped));
                return;
            }
            // FirmwareVersionNumber holds whatever ReadFirmwareVersion last stored; if it has not
            // been read and is still 0, this gate skips the write.
            if (FirmwareVersionNumber < 218)
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.Skipped));
                return;
            }
            
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.InProgress));
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            // The license string goes straight to Protocol for encoding; no length or format check
            // happens here.
            byte[] command = Protocol.BuildWriteLicenseNumberCmd(licenseNumber);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            // The device's error code is checked before Completed is raised, so a rejected write
            // leaves only the InProgress event.
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadLicenseNumber, OperationState.Completed));
        }
        /// <summary>
        /// Reads a hardware status block. Parsing gets the hardware id and firmware number because
        /// the layout it reads may depend on both, so these fields should be set before calling.
        /// </summary>
        public HardwareStatus ReadHWStatus()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildReadHWStatusCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            HardwareStatus hws = new HardwareStatus();
            // The payload read by the parser starts at index 3 of the response, the same offset
            // used by the other parsers in this class.
            hws.Parse(response, 3, _HardwareId, _FirmwareVersionNumber);
            return hws;
        }
        /// <summary>
        /// Reads the TLC2543 self-test result; its parser is given the firmware number but not the
        /// hardware id.
        /// </summary>
        public Tlc2543Selftest ReadTlc2543Selftest()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildReadTlc2543SelftestCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            Tlc2543Selftest tlc = new Tlc2543Selftest();
            tlc.Parse(response, 3, _FirmwareVersionNumber);
            return tlc;
        }
        /// <summary>
        /// Reads the firmware number from register 40112 and formats it as major.minor, where major
        /// is the number divided by 100 and minor is the remainder padded to two digits. Example:
        /// 218 gives "2.18" and 205 gives "2.05".
        /// </summary>
        public string ReadFirmwareVersion()
        {
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFirmwareVersion, OperationState.InProgress));
            // If ReadRegister throws, FirmwareVersion is left as "UNKN" while
            // FirmwareVersionNumber keeps its previous value.
            _FirmwareVersion = "UNKN";
            _FirmwareVersionNumber = _ModbusClient.ReadRegister(40112, false);
            int high = _FirmwareVersionNumber / 100;
            int low = _FirmwareVersionNumber % 100;
            // The {1:00} format pads the minor part, so 5 becomes "05" rather than "5".
            _FirmwareVersion = string.Format("{0}.{1:00}", high, low);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFirmwareVersion, OperationState.Completed));
            return _FirmwareVersion;
        }
        /// <summary>
        /// Reads a float through the special-value addressing format; each offset step covers two
        /// registers from base 46000. Example: AddrOffset 3 reads address 46006.
        /// </summary>
        public float ReadHoldingRegistorValue(int AddrOffset)
        {
            return _ModbusClient.ReadRegister(AddrOffset * 2 + 46000, FloatValueFormat.SpecialValueAddressing, false);
        }
        public string FirmwareVersion
        {
            get { return _FirmwareVersion; }
        }

        public int FirmwareVersionNumber
        {
            get { return _FirmwareVersionNumber; }
        }

        public HardwareId HardwareId
        {
            get { return _HardwareId; }
        }

        public string ComPortName
        {
            get { return _ComPortName; }
        }
        /// <summary>
        /// Reads one data-flash sector and returns exactly 512 bytes copied from the response
        /// starting at index 3. The response must hold at least 515 bytes, otherwise the copy loop
        /// throws IndexOutOfRangeException.
        /// </summary>
        public byte[] ReadDFSector(int Sector)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildReadDFSectorCmd(Sector);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            // A fresh array is returned, so callers own it and changing it does not touch the
            // response buffer.
            byte[] data = new byte[512];
            for (int i = 0; i < 512; i++)
            {
                data[i] = response[i + 3];
            }
            return data;
        }
        /// <summary>
        /// Writes one data-flash sector; any checks on Data length are left to
        /// Protocol.BuildWriteDFSectorCmd and the device.
        /// </summary>
        public void WriteDFSector(int Sector, byte[] Data)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildWriteDFSectorCmd(Sector, Data);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Asks the device for a CRC-16 over a range of data-flash sectors. The read timeout is
        /// raised to 120000 while the device computes, then restored in finally even when the
        /// command or error check throws.
        /// </summary>
        public UInt16 ReadDFCrc16(int StartSector, UInt16 NumberOfSectors)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildReadDFCrc16Cmd(StartSector, NumberOfSectors);
            byte[] response;

            int oldReadTimeout = _ModbusClient.ReadTimeout;
            // A large range takes time for the device to checksum, and the normal timeout could
            // end the wait before the reply arrives.
            _ModbusClient.ReadTimeout = 120000;
            try
            {

                _ModbusClient.ExecuteCommand(command, out response);
                ThrowExceptionIfErrorCode(response);
            }
            finally
            {
                if (_ModbusClient != null) _ModbusClient.ReadTimeout = oldReadTimeout;
            }
            // The CRC is big-endian in bytes 3 and 4. Example: 0x12 and 0x34 give 0x1234, which is
            // 4660.
            return (UInt16)((response[3] << 8) | response[4]);
        }
        /// <summary>
        /// Casts the raw value of register 40121 to CellModemTypes; a value with no matching enum
        /// member is still returned as a number.
        /// </summary>
        public CellModemTypes ReadCellModemType()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            return (CellModemTypes)_ModbusClient.ReadRegister(40121, false);
        }
        /// <summary>
        /// The reply carries a length byte at index 3 followed by that many string bytes from index
        /// 4.
        /// </summary>
        public string ReadModemModel()
        {
            
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildReadModemModelCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            int length = response[3];
            return Utils.GetString(response, 4, length);
        }
        /// <summary>
        /// Uses the same length-prefixed layout as ReadModemModel: length at index 3, text from
        /// index 4.
        /// </summary>
        public string ReadModemFwRev()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildReadModemFwRevCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            int length = response[3];
            return Utils.GetString(response, 4, length);
        }
        /// <summary>
        /// Reads the cellular/APN settings and parses them from index 3. Unlike the per-model
        /// config readers, there is no hardware gate.
        /// </summary>
        public CellConfig ReadApnConfig()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadApnConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildReadCellCfgCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            CellConfig cc = new CellConfig();
            cc.Parse(response, 3);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadApnConfig, OperationState.Completed));
            return cc;
        }
        public void WriteApnConfig(CellConfig ac)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteApnConfig, OperationState.InProgress));
            // The command builder gets the hardware id and firmware number, so the bytes written
            // may differ by model and version.
            byte[] command = Protocol.BuildWriteCellCfgCmd(ac, _HardwareId, FirmwareVersionNumber);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteApnConfig, OperationState.Completed));
        }
        /// <summary>
        /// Reads six consecutive registers starting at 40133 in one batch and maps them by position
        /// into a ModemState.
        /// </summary>
        public ModemState ReadModemState()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            // Positions in the batch are fixed: 0 is raw CSQ, 1 is CSQ in dBm, 2 and 3 are SIM
            // error and status, 5 is registration status.
            List<int> batch = _ModbusClient.ReadBatchRegisters(40133, 6, false);
            ModemState ms = new ModemState
            {
                CsqRaw = batch[0],
                CsqdBm = batch[1],
                SimError = batch[2],
                SimStatus = batch[3],
                RegStatus = batch[5],
            };
            return ms;
        }
        /// <summary>
        /// Reads the digital I/O config only on a CloudGateProbe. Any other model gets a Skipped
        /// event and a default-constructed object, never null. The null check on the client runs
        /// first, so it throws even for a model that would be skipped.
        /// </summary>
        public CGProbeDIOConfig ReadCGProbeDioConfig()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.CloudGateProbe))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadCGProbeDioConfig, OperationState.Skipped));
                // Callers cannot tell this default object from a device reply except by the
                // Skipped event.
                return new CGProbeDIOConfig();
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadCGProbeDioConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildReadCGProbeDioConfigCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            CGProbeDIOConfig cfg = new CGProbeDIOConfig();
            cfg.Parse(response, 3, _HardwareId, _FirmwareVersionNumber);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadCGProbeDioConfig, OperationState.Completed));
            return cfg;
        }
        /// <summary>
        /// The write is gated on the same hardware id as the read; other models get a Skipped event
        /// and nothing is sent.
        /// </summary>
        public void WriteCGProbeDioConfig(CGProbeDIOConfig cfg)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.CloudGateProbe))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteCGProbeDioConfig, OperationState.Skipped));
                return;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteCGProbeDioConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildWriteCGProbeDioConfigCmd(cfg, _HardwareId, _FirmwareVersionNumber);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteCGProbeDioConfig, OperationState.Completed));
        }
        /// <summary>
        /// Same gate-and-parse pattern as the probe reader, limited to CloudgateMini; other models
        /// receive an empty CGMiniPeripheralsConfig.
        /// </summary>
        public CGMiniPeripheralsConfig ReadCGMiniDioConfig()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.CloudgateMini))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadCGMiniDioConfig, OperationState.Skipped));
                return new CGMiniPeripheralsConfig();
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadCGMiniDioConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildReadCGMiniDioConfigCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            CGMiniPeripheralsConfig cfg = new CGMiniPeripheralsConfig();
            cfg.Parse(response, 3, _HardwareId, _FirmwareVersionNumber);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadCGMiniDioConfig, OperationState.Completed));
            return cfg;
        }
        /// <summary>
        /// Sends the Mini peripheral config only on CloudgateMini hardware; other models raise
        /// Skipped and return without sending.
        /// </summary>
        public void WriteCGMiniDioConfig(CGMiniPeripheralsConfig cfg)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.CloudgateMini))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteCGMiniDioConfig, OperationState.Skipped));
                return;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteCGMiniDioConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildWriteCGMiniDioConfigCmd(cfg, _HardwareId, _FirmwareVersionNumber);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteCGMiniDioConfig, OperationState.Completed));
        }
        /// <summary>
        /// Reads the FX30 peripheral config; on any other hardware id it returns a default
        /// FX30PeripheralsConfig after a Skipped event.
        /// </summary>
        public FX30PeripheralsConfig ReadFX30Config()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.FX30))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFX30Config, OperationState.Skipped));
                return new FX30PeripheralsConfig();
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFX30Config, OperationState.InProgress));
            byte[] command = Protocol.BuildReadFX30ConfigCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            FX30PeripheralsConfig cfg = new FX30PeripheralsConfig();
            cfg.Parse(response, 3, _HardwareId, _FirmwareVersionNumber);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFX30Config, OperationState.Completed));
            return cfg;
        }

        /// <summary>
        /// Writes the FX30 peripheral config, encoded with the current hardware id and firmware
        /// number; non-FX30 devices are skipped.
        /// </summary>
        public void WriteFX30Config(FX30PeripheralsConfig cfg)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.FX30))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteFX30Config, OperationState.Skipped));
                return;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteFX30Config, OperationState.InProgress));
            byte[] command = Protocol.BuildWriteFX30ConfigCmd(cfg, _HardwareId, _FirmwareVersionNumber); ;
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteFX30Config, OperationState.Completed));
        }
        /// <summary>
        /// Reads the peripheral config for MCAM_PICO hardware; other ids produce a Skipped event
        /// and an empty PicoWipomPeripheralsConfig.
        /// </summary>
        public PicoWipomPeripheralsConfig ReadPicoConfig()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.MCAM_PICO))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadPicoConfig, OperationState.Skipped));
                return new PicoWipomPeripheralsConfig();
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadPicoConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildReadPicoConfigCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            PicoWipomPeripheralsConfig cfg = new PicoWipomPeripheralsConfig();
            cfg.Parse(response, 3, _HardwareId, _FirmwareVersionNumber);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadPicoConfig, OperationState.Completed));
            return cfg;
        }
        /// <summary>
        /// Writes the Pico peripheral config only when the hardware id is MCAM_PICO.
        /// </summary>
        public void WritePicoConfig(PicoWipomPeripheralsConfig cfg)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            if (!(_HardwareId == HardwareId.MCAM_PICO))
            {
                OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WritePicoConfig, OperationState.Skipped));
                return;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WritePicoConfig, OperationState.InProgress));
            byte[] command = Protocol.BuildWritePicoConfigCmd(cfg, _HardwareId, _FirmwareVersionNumber);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WritePicoConfig, OperationState.Completed));
        }
        /// <summary>
        /// Returns true for the four listed hardware ids whatever their firmware; for other models
        /// the firmware number must be at least 217. Example: 216 is unsupported, 217 is supported.
        /// </summary>
        public bool IsSupportedFirmware()
        {
            // A firmware number of 0 is treated as not yet read, so the register is read once here
            // before deciding.
            if (_FirmwareVersionNumber == 0)
            {
                ReadFirmwareVersion();
            }
            if (HardwareId == HardwareId.CELIA || 
                HardwareId == HardwareId.FX30 || 
                HardwareId == HardwareId.CloudGateProbe || 
                HardwareId == HardwareId.CloudgateMini)
            {
                return true;
            }

            return FirmwareVersionNumber >= 217;
        }
        /// <summary>
        /// Same as IsSupportedFirmware but with a strict comparison: for unlisted models 217
        /// returns false and 218 returns true.
        /// </summary>
        public bool IsNewerFirmware()
        {
            if (_FirmwareVersionNumber == 0)
            {
                ReadFirmwareVersion();
            }

            if (HardwareId == HardwareId.CELIA || HardwareId == HardwareId.FX30 || 
                HardwareId == HardwareId.CloudgateMini || HardwareId == HardwareId.CloudGateProbe)
            {
                return true;
            }

            return FirmwareVersionNumber > 217;
        }
        /// <summary>
        /// Returns false for the three listed ids; any other id, CloudGateProbe included, goes
        /// through the version comparison, so firmware 216 is older and 217 is not.
        /// </summary>
        public bool IsOlderFirmware()
        {
            if (_FirmwareVersionNumber == 0)
            {
                ReadFirmwareVersion();
            }
            if (HardwareId == HardwareId.CELIA || HardwareId == HardwareId.FX30 ||
                HardwareId == HardwareId.CloudgateMini)
            {
                return false;
            }
            return FirmwareVersionNumber < 217;
        }
        /// <summary>
        /// Restores factory defaults. The read timeout is set to 10000 and the command is sent up
        /// to five times, since the device may not answer in time while it resets.
        /// </summary>
        public void SetDefaults()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.SetDefaults, OperationState.InProgress));
            byte[] command = Protocol.BuildSetDefaultsCmd();
            int oldReadTimeout = _ModbusClient.ReadTimeout;
            _ModbusClient.ReadTimeout = 10000;
            int retry = 5;
            // retry-- > 0 tests before decrementing, so starting from 5 the body runs at most five
            // times.
            while (retry-- > 0)
            {
                byte[] response;
                try
                {
                    _ModbusClient.ExecuteCommand(command, out response);
                }
                catch (ModbusExceptionException) // Receiving a timeout when the device is being restoring to the default configuration
                { 
                    // Only ModbusExceptionException is retried; any other exception leaves the
                    // loop and the method.
                    continue; 
                }
                // The timeout is restored as soon as a reply arrives, before the error check, so a
                // rejected command still leaves the normal timeout in place.
                _ModbusClient.ReadTimeout = oldReadTimeout;
                ThrowExceptionIfErrorCode(response);
                break;
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.SetDefaults, OperationState.Completed));
        }
        /// <summary>
        /// Sends a reset command carrying restartReason as a single byte. No progress events are
        /// raised.
        /// </summary>
        public void Restart(byte restartReason)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildResetCmd(restartReason);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            // The device does not send a responde back -> do not call ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Stops the device logger with a single command; a device error code turns into an
        /// exception.
        /// </summary>
        public void StopLogger()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildStopLoggerCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Starts the device logger; it mirrors StopLogger and raises no progress events.
        /// </summary>
        public void StartLogger()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            byte[] command = Protocol.BuildStartLoggerCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
        }
        /// <summary>
        /// Reads the feature flags and wraps them in FirmwareFeatures.
        /// </summary>
        public FirmwareFeatures ReadFeatures()
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFeatures, OperationState.InProgress));
            byte[] command = Protocol.BuildReadFeaturesCmd();
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            // Bytes 4 to 7 form a big-endian 32-bit value; byte 3 is not part of it. Example:
            // 0x00, 0x01, 0x02, 0x03 give 0x00010203, which is 66051. The top 32 bits of the
            // UInt64 stay zero.
            UInt64 features = ((UInt64)response[4] << 24) + ((UInt64)response[5] << 16) + ((UInt64)response[6] << 8) + response[7];
            FirmwareFeatures ff = new FirmwareFeatures(features);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.ReadFeatures, OperationState.Completed));
            return ff;
        }
        /// <summary>
        /// Writes feature flags; the encoding is left to Protocol.BuildWriteFeaturesCmd, and there
        /// is no hardware or firmware gate.
        /// </summary>
        public void WriteFeatures(FirmwareFeatures ff)
        {
            if (_ModbusClient == null)
            {
                throw new InvalidOperationException("MODBUS Client object was not created.");
            }
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteFeatures, OperationState.InProgress));
            byte[] command = Protocol.BuildWriteFeaturesCmd(ff);
            byte[] response;
            _ModbusClient.ExecuteCommand(command, out response);
            ThrowExceptionIfErrorCode(response);
            OnConfigOperationProgress(new CfgOpProgressEventArgs(ConfigOperation.WriteFeatures, OperationState.Completed));
        }
        /// <summary>
        /// Returns a new list on each call, so a caller may change it without affecting other
        /// callers; the device is not contacted.
        /// </summary>
        public static List<string> GetAlarmsSetForBitMap()
        {
            return new List<string>
            {
                "None",
                "Value Changed",
                "On Exact Value"
            };
        }
    }
}
