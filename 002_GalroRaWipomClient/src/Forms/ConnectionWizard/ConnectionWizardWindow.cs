/*
 * Drives the connection wizard from start to finish. Run shows the port page and, unless
 * DoFirmwareUpgrade is set, the options page, looping back to the port page on Previous. It then
 * opens FormWizardProgress and, once that window is shown, runs Execute on a pool thread and
 * closes the window when Execute returns. Execute connects or reuses the page-1 client, reads the
 * device's identity and state, and then does the backup, time sync, configuration read or write
 * and disconnect that the flags ask for. Progress flows through OnProgress, and the outcome is
 * returned through the properties and ErrorMessage.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms.ConnectionWizard
{
    /// <summary>
    /// Connection wizard: page 1 is FormSelectCommPort (serial port or TCP address), page 2 is
    /// Form2_Options; then the WizardOperation steps run against the device in a progress window.
    /// </summary>
    public class ConnectionWizardWindow
    {
        /// <summary>
        /// Run derives this from the client that page 1 returns: ModbusRtu maps to COM, and every
        /// other connection type maps to TCP.
        /// </summary>
        public enum ConnType { COM, TCP }

        /// <summary>
        /// DetectBaudrate tries these rates in this order and keeps the first one at which the
        /// device answers.
        /// </summary>
        private static readonly int[] _Baudrates = { 115200, 57600, 38400, 19200, 9600 };

        public Config Cfg { get; set; }
        public string ComPortName { get; set; }
        public string IPAddress { get; set; }
        public ConnType ConnectionType { get; set; }
        public List<ConnectionItem> IPAddressList { get; set; }
        public DeviceConfiguration DeviceConfig { get; set; }
        public bool SyncTime { get; set; }
        public bool GoOfflineOnCompleted { get; set; }
        public bool IsProjectOpened { get; set; }
        public bool DoFirmwareUpgrade { get; set; }
        public bool IsAdminMode { get; set; }
        public bool DoBackup { get; set; }
        public bool DoReadConfig { get; set; }
        public bool DoWriteConfig { get; set; }
        public bool ResetBoard { get; set; }
        public bool AutodetectBaudrate { get; set; }
        public string BackupFilePath { get; set; } = "";
        /// <summary>
        /// This is the pause in milliseconds, passed to Thread.Sleep, between the DTR reset and
        /// reconnecting.
        /// </summary>
        public int ResetDelay { get; set; } = 3000;
        public int Baudrate { get; set; } = 115200;
        /// <summary>
        /// 502 is the registered Modbus TCP port.
        /// </summary>
        public int TcpPort { get; set; } = 502;

        /// <summary>
        /// The board is reset through the DTR line and the baud rate only matters on a serial port.
        /// </summary>
        public bool ResetBoardVisibility { get { return ConnectionType == ConnType.COM; } }
        public bool AutodetectBaudrateVisibility { get { return ConnectionType == ConnType.COM; } }

        public WipomDevice DeviceClient { get; set; }
        public LoggerState LoggerState { get; private set; }
        public string FirmwareVersion { get; private set; }
        public string DeviceSerial { get; private set; }
        public Tlc2543Selftest Tlc2543Values { get; private set; }
        public HardwareId HardwareId { get; private set; }
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Called with (text, total items, current item) as the steps go on; may run on a worker thread.
        /// </summary>
        public Action<string, int, int> OnProgress;

        public DialogResult Run()
        {
            while (true)
            {
                // Cancel on page 1 ends the wizard. When the loop comes back here, the port name
                // is prefilled with the choice from the previous pass.
                using (var page1 = new FormSelectCommPort { Cfg = Cfg, ComPortName = ComPortName })
                {
                    if (page1.ShowDialog() != DialogResult.OK)
                        return DialogResult.Cancel;
                    DeviceClient = page1.DeviceClient;
                    ConnectionType = DeviceClient.ConnectionType == GalroRa.Wipom.Constants.ConnectionType.ModbusRtu ? ConnType.COM : ConnType.TCP;
                    ComPortName = page1.ComPortName;
                    IPAddress = page1.IPAddress;
                }
                // A firmware upgrade skips the options page and goes straight to the steps.
                if (DoFirmwareUpgrade)
                    break;

                DialogResult options;
                using (var page2 = new Form2_Options(this))
                    options = page2.ShowDialog();
                if (options == DialogResult.OK)
                    break;
                // Ignore is "<< Previous": Form2_Options has already closed the client
                if (options != DialogResult.Ignore)
                    return options;
            }

            // The worker task writes this, and it is read only after ShowDialog returns, which
            // happens after the task has posted Close.
            DialogResult result = DialogResult.None;
            using (var progress = new FormWizardProgress())
            {
                OnProgress = progress.ShowProgress;
                // Execute starts from Shown, so the window handle exists before ShowProgress calls
                // BeginInvoke on it.
                progress.Shown += (s, e) => Task.Run(() =>
                {
                    result = Execute();
                    // The worker cannot close the form itself, so Close is posted to the UI
                    // thread, and closing the form ends ShowDialog.
                    progress.BeginInvoke((MethodInvoker)progress.Close);
                });
                progress.ShowDialog();
                // OnProgress is cleared so that later progress calls, such as those from
                // WriteConfiguration, no longer target the disposed window.
                OnProgress = null;
            }
            // Execute returns Abort on failure, and the exception text shown here is in
            // ErrorMessage.
            if (result != DialogResult.OK)
            {
                MessageBox.Show("Connection Wizard failed.\n" + ErrorMessage, Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// The wizard's operations for the chosen connection (the connected DeviceClient, else ConnectionType with
        /// ComPortName or IPAddress/TcpPort, using the baud rate and the timeouts of Cfg):
        /// connect, identify, backup, sync time, read or write the configuration, go offline.
        /// OK leaves DeviceClient connected (unless GoOfflineOnCompleted); Abort sets ErrorMessage.
        /// </summary>
        public DialogResult Execute()
        {
            // Every failing step lands in the catch below, which logs the failure and turns it
            // into Abort with ErrorMessage set.
            try
            {
                // Auto-detection opens its own connections, and through Connect it disposes the
                // client from page 1.
                if (ConnectionType == ConnType.COM && AutodetectBaudrate)
                {
                    Report(WizardOperation.AutodetectBaudrate);
                    DetectBaudrate();
                }
                else if (DeviceClient == null)
                {
                    // Run() has the connection of page 1 already
                    Report(WizardOperation.Connect);
                    Connect();
                }
                // After the DTR reset the old connection is replaced: once ResetDelay has passed,
                // Connect disposes it and opens a new one at the current Baudrate.
                if (ConnectionType == ConnType.COM && ResetBoard)
                {
                    Report(WizardOperation.ResetBoard);
                    DeviceClient.ResetBoard();
                    Thread.Sleep(ResetDelay);
                    Connect();
                }
                // The handler is subscribed only after any reconnect above, so it sits on the
                // client that the following steps use.
                DeviceClient.ConfigOperationProgress += OnDeviceProgress;

                Report(WizardOperation.ReadHardwareType);
                HardwareId = DeviceClient.ReadHardwareType();
                Report(WizardOperation.ReadFirmwareVersion);
                FirmwareVersion = DeviceClient.ReadFirmwareVersion();
                // With DoFirmwareUpgrade set, an unsupported firmware does not stop the wizard.
                // Otherwise the exception carries the message from
                // Program.GetMessageBasedOnFirmwareRevision into ErrorMessage.
                if (!DoFirmwareUpgrade && !DeviceClient.IsSupportedFirmware())
                    throw new InvalidOperationException(Program.GetMessageBasedOnFirmwareRevision(DeviceClient));
                Report(WizardOperation.ReadLoggerState);
                LoggerState = DeviceClient.ReadLoggerState() ? LoggerState.Started : LoggerState.Stopped;
                Report(WizardOperation.ReadTlc2543Selftest);
                // Only ProtocolErrorException is absorbed here; any other failure of the selftest
                // read still aborts.
                try
                {
                    Tlc2543Values = DeviceClient.ReadTlc2543Selftest();
                }
                catch (ProtocolErrorException)
                {
                    Tlc2543Values = null; // no DAQ-2543 board
                }

                // A firmware-upgrade run reads nothing more and goes offline only if asked.
                if (!DoFirmwareUpgrade)
                {
                    DeviceSerial = DeviceClient.ReadDeviceInfo().DeviceSerial;
                    DeviceConfiguration deviceCfg = null;
                    // The configuration is read when either backup or read is asked for, so
                    // deviceCfg is non-null wherever DoBackup is tested below. With DoBackup set
                    // and an empty BackupFilePath, the configuration is read but not saved.
                    if (DoBackup || DoReadConfig)
                    {
                        Report(WizardOperation.ReadConfig);
                        deviceCfg = new DeviceConfiguration();
                        ReadConfiguration(deviceCfg);
                    }
                    if (DoBackup && BackupFilePath != "")
                    {
                        Report(WizardOperation.Backup);
                        deviceCfg.SaveToFile(BackupFilePath, FormMain.ClientVersion);
                    }
                    if (SyncTime)
                    {
                        Report(WizardOperation.SyncTime);
                        // The device clock is set to UTC.
                        DeviceClient.WriteDateTime(DateTime.UtcNow);
                    }
                    // DoReadConfig wins over DoWriteConfig: with both set, nothing is written. The
                    // freshly read configuration is marked unchanged before it is handed out.
                    if (DoReadConfig)
                    {
                        deviceCfg.IsChanged = false;
                        DeviceConfig = deviceCfg;
                    }
                    else if (DoWriteConfig)
                    {
                        Report(WizardOperation.WriteConfig);
                        // This writes whatever the caller put into DeviceConfig beforehand.
                        WriteConfiguration(DeviceConfig);
                    }
                }

                if (GoOfflineOnCompleted)
                {
                    Report(WizardOperation.GoOfflineMode);
                    // DeviceClient is left null here, so an OK result does not always mean a
                    // connected client.
                    DeviceClient.Dispose();
                    DeviceClient = null;
                }
                return DialogResult.OK;
            }
            catch (Exception ex)
            {
                ErrorMessage = ex.Message;
                Program.Log.Error("Connection Wizard: {0}", ex.Message);
                return DialogResult.Abort;
            }
        }

        private void Connect()
        {
            // The current client is disposed before a new one is made, so a reconnect does not
            // leave the old connection open.
            if (DeviceClient != null)
                DeviceClient.Dispose();
            DeviceClient = new WipomDevice();
            // Serial uses ComPortName at the current Baudrate with Cfg.SerialReadTimeout. TCP uses
            // IPAddress and TcpPort with Cfg.TCPConnectTimeout and Cfg.TCPReadTimeout, the latter
            // passed twice.
            if (ConnectionType == ConnType.COM)
                DeviceClient.InitWithPortName(ComPortName, 1, Baudrate, Cfg.SerialReadTimeout);
            else
                DeviceClient.InitWithTCPAddr(IPAddress, TcpPort, (byte)0, Cfg.TCPConnectTimeout, Cfg.TCPReadTimeout, Cfg.TCPReadTimeout);
        }

        /// <summary>
        /// Example: if 115200 fails and 57600 answers ReadHardwareType, Baudrate stays 57600 and
        /// DeviceClient stays connected. Any exception at a rate only moves on to the next rate. If
        /// all five fail, DeviceClient is null, Baudrate is 9600, and the throw below reaches the
        /// catch in Execute.
        /// </summary>
        private void DetectBaudrate()
        {
            foreach (int baudrate in _Baudrates)
            {
                Baudrate = baudrate;
                try
                {
                    Connect();
                    DeviceClient.ReadHardwareType();
                    return;
                }
                catch (Exception)
                {
                    if (DeviceClient != null)
                        DeviceClient.Dispose();
                    DeviceClient = null;
                }
            }
            throw new InvalidOperationException("The device does not answer at any baud rate.");
        }

        /// <summary>
        /// Reads every part of the configuration the device offers; WipomDevice skips the parts its hardware lacks.
        /// </summary>
        private void ReadConfiguration(DeviceConfiguration cfg)
        {
            // TargetDevice comes from the HardwareId read earlier in Execute, so this method must
            // run after ReadHardwareType.
            cfg.TargetDevice = HardwareId;
            cfg.DeviceInfo = DeviceClient.ReadDeviceInfo();
            cfg.DataPushingCfg = DeviceClient.ReadDataPushingConfig();
            cfg.SmtpCfg = DeviceClient.ReadSmtpConfig();
            cfg.Features = DeviceClient.ReadFeatures();
            cfg.Contacts = DeviceClient.ReadContacts();
            cfg.Messages = DeviceClient.ReadMessages();
            cfg.VMapItems = DeviceClient.ReadVMapList();
            cfg.BitMapItems = DeviceClient.ReadBitMapList();
            cfg.Tags = DeviceClient.ReadTags();
            cfg.Actions = DeviceClient.ReadActions();
            cfg.LcdCfg = DeviceClient.ReadLcdConfig();
            cfg.CellNetworkCfg = DeviceClient.ReadApnConfig();
            cfg.Uart1Cfg = DeviceClient.ReadUart1Config();
            cfg.Rs485Cfg = DeviceClient.ReadRS485Config();
            cfg.DOStateCfg = DeviceClient.ReadDOStateConfig();
            cfg.DOControlByTag = DeviceClient.ReadDOControlByTag();
            cfg.Expressions = DeviceClient.ReadUserExpressionList();
            cfg.CGMiniDioCfg = DeviceClient.ReadCGMiniDioConfig();
            cfg.CGProbeDioCfg = DeviceClient.ReadCGProbeDioConfig();
            cfg.FX30Cfg = DeviceClient.ReadFX30Config();
            cfg.PicoCfg = DeviceClient.ReadPicoConfig();
            // Sensors are read only when cfg.HasSensor is true; otherwise the property is not set
            // here.
            if (cfg.HasSensor)
                cfg.Sensors = DeviceClient.ReadSensors();
        }

        /// <summary>
        /// Writes the project over the device's configuration: defaults, clears, then every part.
        /// </summary>
        internal void WriteConfiguration(DeviceConfiguration cfg)
        {
            // Defaults and all the clears run before the first write, so the item lists written
            // below start from that cleared state.
            DeviceClient.SetDefaults();
            DeviceClient.ClearContacts();
            DeviceClient.ClearMessages();
            DeviceClient.ClearTags();
            DeviceClient.ClearVMap();
            DeviceClient.ClearActions();
            DeviceClient.DeleteAllUserExpressions();
            if (cfg.HasSensor)
                DeviceClient.ClearSensors();

            DeviceClient.WriteSmtpConfig(cfg.SmtpCfg);
            DeviceClient.WriteDeviceInfo(cfg.DeviceInfo);
            DeviceClient.WriteDataPushingConfig(cfg.DataPushingCfg);
            DeviceClient.WriteFeatures(cfg.Features);
            DeviceClient.WriteRS485Config(cfg.Rs485Cfg);
            DeviceClient.WriteUart1Config(cfg.Uart1Cfg);
            DeviceClient.WriteApnConfig(cfg.CellNetworkCfg);
            DeviceClient.WriteLcdConfig(cfg.LcdCfg);
            DeviceClient.WriteDOStateConfig(cfg.DOStateCfg);
            DeviceClient.WriteDOControlByTag(cfg.DOControlByTag);
            // Item lists go through WriteItems so that each item counts as one progress step; the
            // single-value sections above report nothing through OnProgress.
            WriteItems(WizardOperation.Cfg_WriteContact, cfg.Contacts, DeviceClient.WriteContact);
            WriteItems(WizardOperation.Cfg_WriteMessage, cfg.Messages, DeviceClient.WriteMessage);
            WriteItems(WizardOperation.Cfg_WriteVMapItem, cfg.VMapItems, DeviceClient.WriteVMapItem);
            WriteItems(WizardOperation.Cfg_WriteTag, cfg.Tags, DeviceClient.WriteTag);
            WriteItems(WizardOperation.Cfg_WriteBitMapItem, cfg.BitMapItems, DeviceClient.WriteBitMapItem);
            DeviceClient.WriteUserExpressions(cfg.Expressions);
            // Actions are reported under the WriteConfig operation name.
            WriteItems(WizardOperation.WriteConfig, cfg.Actions, DeviceClient.WriteAction);
            if (cfg.HasSensor)
            {
                // Each sensor is written from its key, with its value cast to SensorType.
                foreach (var sensor in cfg.Sensors)
                    DeviceClient.WriteSensor(sensor.Key, (SensorType)sensor.Value);
            }
            DeviceClient.WriteCGMiniDioConfig(cfg.CGMiniDioCfg);
            DeviceClient.WriteCGProbeDioConfig(cfg.CGProbeDioCfg);
            DeviceClient.WriteFX30Config(cfg.FX30Cfg);
            DeviceClient.WritePicoConfig(cfg.PicoCfg);
        }

        private void WriteItems<T>(WizardOperation op, List<T> items, Action<T> write)
        {
            // Progress is reported before each write, counting from 1: three contacts give (3,1),
            // (3,2) and (3,3). An empty list writes nothing and reports nothing.
            for (int i = 0; i < items.Count; i++)
            {
                OnProgress?.Invoke(op.ToString(), items.Count, i + 1);
                write(items[i]);
            }
        }

        private void Report(WizardOperation op)
        {
            // The step is reported as one of one, so each single step shows a full bar.
            OnProgress?.Invoke(op.ToString(), 1, 1);
        }

        private void OnDeviceProgress(object sender, CfgOpProgressEventArgs e)
        {
            // The device's own progress passes through with its counts; the label is the operation
            // and the state joined by a space.
            OnProgress?.Invoke(e.Operation + " " + e.State, e.TotalItems, e.CurrentItem);
        }
    }
}
