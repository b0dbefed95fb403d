/*
 * Keeps the main window's controls in step with the connection state and sends configuration edits
 * and commands to the connected device. SetState stores the new and previous state and enables the
 * device-only buttons. SetStatusBar, SetMainFormTitle and UpdateSystemTab then redraw from the
 * shared state fields, so callers change the state first and redraw after. Edits reach the device
 * through AutoSyncChanges, which writes one entity at once when online and otherwise only marks
 * the project changed. SynchronizeChanges and RunDeviceCommand both do their device calls under
 * Program.DeviceLock and report failures themselves. The Update... methods re-post themselves to
 * the UI thread with BeginInvoke, so worker threads may call them.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Forms.ConnectionWizard;
using GalroRa.WipomClient.Helpers;


namespace GalroRa.WipomClient.Forms {

	public partial class FormMain : Form {
        /// <summary>
        /// Polling passes that may fail in a row before the connection counts as lost.
        /// </summary>
        private const int MaxCommErrors = 5;
        /// <summary>
        /// Seconds before the end of a TCP session at which the user is asked whether to go on.
        /// </summary>
        private const int SessionWarningSeconds = 30;
        /// <summary>
        /// Serial of the connected device, which a project written to it does not hold.
        /// </summary>
        private string _DeviceSerial;

        /// <summary>
        /// The opened project's configuration, exposed read-only to other forms; SetMainFormTitle
        /// allows it to be null.
        /// </summary>
        public DeviceConfiguration DeviceCfg
        {
            get { return _DevCfg; }
        }

        /// <summary>
        /// Reads through to the loaded Config, so it is valid only after OnLoad has assigned _Cfg.
        /// </summary>
        public bool IsAdminMode
        {
            get { return _Cfg.IsAdminMode; }
        }

        /// <summary>
        /// Load handler. Order matters: Config.Load must come before the updaters, which take its
        /// update URL, and before every Set/Update call below, all of which read _Cfg.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // The log list sits on a tab page not shown yet, and Mono makes no handle for it until then, so its
            // InvokeRequired would be false on every thread: the handle is made now, and Logger marshals the
            // messages of worker threads (polling, update checks, wizard, firmware upgrade) onto this thread.
            IntPtr logHandle = _ctrlSoftwareLog.Handle;
            // Hooked up only after the handle exists, so the first worker-thread message is
            // marshalled correctly.
            Program.Log.LogMessagesListControl = _ctrlSoftwareLog;
            _Cfg = Config.Load();
            UpdateColumnsInTable();
            _SoftwareUpdater = new GalroRa.WinMLib.SoftwareUpdater.SoftwareUpdater(_Cfg.SoftwareUpdateUrl, GetType().Assembly.GetName().Version);
            _FirmwareUpdater = new GalroRa.Wipom.FirmwareUpdater.FirmwareUpdater();

            // The project is loaded before the title is set, because SetMainFormTitle reads the
            // file name and _DevCfg.IsChanged.
            LoadProject(PassedFile);
            ReloadRecentFiles();
            // The state starts as Offline before the system tab, title and status bar are drawn,
            // since each of them branches on _ClientState.
            SetState(ClientState.Offline);
            SetUserMode(_Cfg.IsAdminMode);
            UpdateAdminRealtedControls();
            UpdateSystemTab();
            SetMainFormTitle();
            SetStatusBar();
            SetApplyEnabled(_ctrlTabs.SelectedIndex);

            // The check runs asynchronously, and OnCheckForUpdateCompleted receives its result
            // later.
            if (_Cfg.SoftwareUpdateEnabled)
            {
                _SoftwareUpdater.BeginCheckForUpdate(OnCheckForUpdateCompleted, false);
            }
        }

        #region State, title and status line

        /// <summary>
        /// Only the button enables and icons change here. The title, status bar and system tab are
        /// not redrawn, so callers do that themselves after the call.
        /// </summary>
        private void SetState(ClientState state)
        {
            _PrevClientState = _ClientState;
            _ClientState = state;
            bool online = state == ClientState.Online;

            // One toolbar button serves for both connecting and disconnecting (see
            // ConnectDisconnect_OnClick), so only its icon shows which action it will take.
            connectToolStripButton.Image = online ? Properties.Resources.Disconnect : Properties.Resources.Connect;
            _btnDisconnect.Enabled = online;
            _btnSyncTime.Enabled = online;
            _btnRestartFirmware.Enabled = online;
            _btnPushNow.Enabled = online;
            synchronizeToolStripButton.Enabled = online;
            syncToolStripButton.Enabled = online;
            restartToolStripButton.Enabled = online;
            readLoggedToolStripButton.Enabled = online;
            clearLoggedToolStripButton.Enabled = online;
            // Logger controls depend on the logger state as well as on being online, so they get
            // their own update.
            UpdateLoggerStateControls();
        }

        private void SetStatusBar()
        {
            // ActualConnectName names the link currently in use, taken from Config.
            if (_ClientState == ClientState.Online)
            {
                statusConnectionLabel.Text = "Connected to " + _Cfg.ActualConnectName;
                statusConnectionLabel.BackColor = Config.GoodStateBackColor;
            }
            else
            {
                statusConnectionLabel.Text = "Offline";
                statusConnectionLabel.BackColor = Config.BadStateBackColor;
            }
        }

        private void SetMainFormTitle()
        {
            // Example: title "T", file "a.wpj", unsaved edits, admin mode gives "T - a.wpj *
            // [ADMIN mode]"; with no file and no flags it gives "T - New Project".
            string project = String.IsNullOrEmpty(_OpenedProjectFileName) ? "New Project" : _OpenedProjectFileName;
            string changed = (_DevCfg != null && _DevCfg.IsChanged) ? " *" : "";
            string mode = _Cfg.IsAdminMode ? " [ADMIN mode]" : "";
            Text = String.Format("{0} - {1}{2}{3}", _Cfg.Title, project, changed, mode);
        }

        /// <summary>
        /// The Apply buttons of the Communications (1), General (2), Peripherals (3) and Tags (4) tabs
        /// are enabled while that tab has queued changes; the toolbar Apply follows the given tab.
        /// </summary>
        private void SetApplyEnabled(int tabIndex)
        {
            // Each queued task carries the tab it belongs to, so a tab's Apply button is on
            // exactly while at least one task with that TabId is queued.
            _btnApply1.Enabled = _SynchroTasksQ.Exists(t => t.TabId == 1);
            _btnApply2.Enabled = _SynchroTasksQ.Exists(t => t.TabId == 2);
            _btnApply3.Enabled = _SynchroTasksQ.Exists(t => t.TabId == 3);
            _btnApply4.Enabled = _SynchroTasksQ.Exists(t => t.TabId == 4);
            // The TabId is compared with the tab control's SelectedIndex, so tab order and TabId
            // values must agree. Example: index 2 enables the toolbar Apply only if a task with
            // TabId 2 is queued, while index 0 never matches.
            applyToolStripButton.Enabled = _SynchroTasksQ.Exists(t => t.TabId == tabIndex);
        }

        public void SetStatusMessage(string text, Color color, bool bold = false)
        {
            statusMessages.Text = text;
            statusMessages.BackColor = color;
            // A new Font is built only when the weight has to change, not on every message.
            if (statusMessages.Font.Bold != bold)
            {
                statusMessages.Font = new Font(statusMessages.Font, bold ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        private void Tabs_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps a flag that other code reads to know the Tags tab is showing; the Apply
            // buttons are then re-evaluated for the newly selected tab.
            _IsTagsTabOpened = _ctrlTabs.SelectedTab == tabTags;
            SetApplyEnabled(_ctrlTabs.SelectedIndex);
        }

        #endregion

        #region Synchronization

        /// <summary>
        /// Routes the single toolbar connect button to Connect or Disconnect according to the
        /// current state.
        /// </summary>
        private void ConnectDisconnect_OnClick(object sender, EventArgs e)
        {
            if (_ClientState == ClientState.Online)
            {
                Disconnect_OnClick(sender, e);
            }
            else
            {
                Connect_OnClick(sender, e);
            }
        }

        private void Synchronize_OnClick(object sender, EventArgs e)
        {
            ApplySynchronize();
            // The Apply buttons are refreshed from whatever remains queued in _SynchroTasksQ after
            // ApplySynchronize.
            SetApplyEnabled(_ctrlTabs.SelectedIndex);
        }

        /// <summary>
        /// Writes the whole opened project to the connected device.
        /// </summary>
        private void SynchronizeChanges()
        {
            // The inner SynchronizeChanges reports its own errors and does not throw, so the lines
            // below run whatever the outcome of the write.
            SynchronizeChanges(WrtuCfgSyncActions.All, null);
            // The whole project is on the device now: no queued change is left to apply.
            _SynchroTasksQ.Clear();
            SetApplyEnabled(_ctrlTabs.SelectedIndex);
        }

        /// <summary>
        /// Sends a change to the device at once when online; offline it only marks the project changed.
        /// </summary>
        public void AutoSyncChanges(WrtuCfgSyncActions action, int? id)
        {
            // Online, the single edit is written now. Offline, IsChanged is set, which the title
            // shows as " *". The title is refreshed either way.
            if (_ClientState == ClientState.Online)
            {
                SynchronizeChanges(action, id);
            }
            else
            {
                // _DevCfg must be non-null here, since it is dereferenced without a check.
                _DevCfg.IsChanged = true;
            }
            SetMainFormTitle();
        }

        /// <summary>
        /// Sends one change of the configuration (the entity with the given id, where the action has one)
        /// to the device through the matching WipomDevice write, delete or clear.
        /// </summary>
        private void SynchronizeChanges(WrtuCfgSyncActions action, int? entityId)
        {
            // Nothing is sent, logged or shown when no device client exists.
            if (_DeviceClient == null)
            {
                return;
            }
            // Actions without an entity ignore the id; for the others a null id becomes 0.
            int id = entityId ?? 0;
            try
            {
                // The same lock guards RunDeviceCommand, so only one exchange with the device runs
                // at a time from these paths.
                lock (Program.DeviceLock)
                {
                    switch (action)
                    {
                        // A full write reuses the connection wizard's WriteConfiguration with this
                        // client, rather than sending each part here.
                        case WrtuCfgSyncActions.All:
                            new ConnectionWizardWindow { DeviceClient = _DeviceClient }.WriteConfiguration(_DevCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateDeviceInfo:
                            _DeviceClient.WriteDeviceInfo(_DevCfg.DeviceInfo);
                            break;
                        case WrtuCfgSyncActions.UpdateFeatures:
                            _DeviceClient.WriteFeatures(_DevCfg.Features);
                            break;
                        case WrtuCfgSyncActions.UpdateCellConfig:
                            _DeviceClient.WriteApnConfig(_DevCfg.CellNetworkCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateRS485Config:
                            _DeviceClient.WriteRS485Config(_DevCfg.Rs485Cfg);
                            break;
                        case WrtuCfgSyncActions.UpdateUart1Config:
                            _DeviceClient.WriteUart1Config(_DevCfg.Uart1Cfg);
                            break;
                        case WrtuCfgSyncActions.AddContact:
                        // Add and Update share a case: the entity is looked up by id in the
                        // project and written whole.
                        case WrtuCfgSyncActions.UpdateContact:
                            _DeviceClient.WriteContact(_DevCfg.Contacts.Find(o => o.Id == id));
                            break;
                        case WrtuCfgSyncActions.DeleteContact:
                            _DeviceClient.DeleteContact(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllContacts:
                            _DeviceClient.ClearContacts();
                            break;
                        case WrtuCfgSyncActions.AddMesage:
                        case WrtuCfgSyncActions.UpdateMesage:
                            _DeviceClient.WriteMessage(_DevCfg.GetMessageByMsgId(id));
                            break;
                        case WrtuCfgSyncActions.DeleteMessage:
                            _DeviceClient.DeleteMessage(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllMessages:
                            _DeviceClient.ClearMessages();
                            break;
                        case WrtuCfgSyncActions.AddVMapItem:
                        case WrtuCfgSyncActions.UpdateVMapItem:
                            _DeviceClient.WriteVMapItem(_DevCfg.VMapItems.Find(o => o.Id == id));
                            break;
                        case WrtuCfgSyncActions.DeleteVMapItem:
                            _DeviceClient.DeleteVMapItem(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllVMapItems:
                            _DeviceClient.ClearVMap();
                            break;
                        case WrtuCfgSyncActions.AddTag:
                        case WrtuCfgSyncActions.UpdateTag:
                            _DeviceClient.WriteTag(_DevCfg.GetTagConfigByTagId(id));
                            break;
                        case WrtuCfgSyncActions.DeleteTag:
                            _DeviceClient.DeleteTag(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllTags:
                            _DeviceClient.ClearTags();
                            break;
                        case WrtuCfgSyncActions.UpdateDataPushingConfig:
                            _DeviceClient.WriteDataPushingConfig(_DevCfg.DataPushingCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateSmtpConfig:
                            _DeviceClient.WriteSmtpConfig(_DevCfg.SmtpCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateLcdConfig:
                            _DeviceClient.WriteLcdConfig(_DevCfg.LcdCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateDOStateCfg:
                            _DeviceClient.WriteDOStateConfig(_DevCfg.DOStateCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateDOControlByTag:
                            _DeviceClient.WriteDOControlByTag(_DevCfg.DOControlByTag);
                            break;
                        case WrtuCfgSyncActions.Counters:
                            // The four DI counter boxes are parsed as uint. Empty, non-numeric or
                            // negative text throws, and the catch below reports that as a failed
                            // synchronization.
                            _DeviceClient.WriteDICounters(new[] { _ctrlDIC1, _ctrlDIC2, _ctrlDIC3, _ctrlDIC4 }.Select(o => uint.Parse(o.Text)).ToArray());
                            break;
                        case WrtuCfgSyncActions.AddBitMapItem:
                        case WrtuCfgSyncActions.UpdateBitMapItem:
                            _DeviceClient.WriteBitMapItem(_DevCfg.BitMapItems.Find(o => o.Id == id));
                            break;
                        case WrtuCfgSyncActions.DeleteBitMapItem:
                            _DeviceClient.DeleteBitMapItem(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllBitMapItems:
                            _DeviceClient.DeleteAllBitMapItems();
                            break;
                        case WrtuCfgSyncActions.DeleteTagBitMapItem:
                            _DeviceClient.DeleteBitMapItemForTag(id);
                            break;
                        case WrtuCfgSyncActions.AddUserExpressionItem:
                        case WrtuCfgSyncActions.UpdateUserExpressionItem:
                            _DeviceClient.WriteUserExpression(_DevCfg.GetUserExpressionByAddr(id));
                            break;
                        case WrtuCfgSyncActions.DeleteUserExpressionItem:
                            _DeviceClient.DeleteUserExpression(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllUserExpressionItems:
                            _DeviceClient.DeleteAllUserExpressions();
                            break;
                        case WrtuCfgSyncActions.AddAction:
                        case WrtuCfgSyncActions.UpdateAction:
                            _DeviceClient.WriteAction(_DevCfg.Actions.Find(o => o.Id == id));
                            break;
                        case WrtuCfgSyncActions.DeleteAction:
                            _DeviceClient.DeleteAction(id);
                            break;
                        case WrtuCfgSyncActions.DeleteAllActions:
                            _DeviceClient.ClearActions();
                            break;
                        case WrtuCfgSyncActions.UpdateCGMiniDioConfig:
                            _DeviceClient.WriteCGMiniDioConfig(_DevCfg.CGMiniDioCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateFX30Config:
                            _DeviceClient.WriteFX30Config(_DevCfg.FX30Cfg);
                            break;
                        case WrtuCfgSyncActions.UpdatePicoConfig:
                            _DeviceClient.WritePicoConfig(_DevCfg.PicoCfg);
                            break;
                        case WrtuCfgSyncActions.UpdateSensor:
                            // Here the id is used as the index into _DevCfg.Sensors, and the
                            // stored value is cast to SensorType.
                            _DeviceClient.WriteSensor(id, (SensorType)_DevCfg.Sensors[id]);
                            break;
                        case WrtuCfgSyncActions.UpdateCGProbeDioConfig:
                            _DeviceClient.WriteCGProbeDioConfig(_DevCfg.CGProbeDioCfg);
                            break;
                    }
                }
                // A null entityId formats as an empty string, so the log shows the action alone.
                Program.Log.Message("Synchronized: {0} {1}", action, entityId);
                SetStatusMessage("Synchronized.", Config.GoodStateBackColor);
            }
            catch (Exception ex)
            {
                // Errors are logged, shown in the status line and in a message box, and not
                // rethrown, so callers always continue.
                Program.Log.Error("Failed to synchronize {0} {1}: {2}", action, entityId, ex.Message);
                SetStatusMessage("Not Synchronized.", Config.BadStateBackColor);
                MessageBox.Show("Failed to synchronize changes with device.\nError: " + ex.Message, _Cfg.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion

        #region Polling results

        /// <summary>
        /// Called by the polling loop: after MaxCommErrors failed passes in a row the device counts as lost.
        /// </summary>
        private void ProcessCommErros()
        {
            // _CommErrors counts failed polling passes in a row. Below MaxCommErrors nothing
            // happens; for example, four failures are tolerated.
            if (_CommErrors < MaxCommErrors)
            {
                return;
            }
            // The counter is reset before disconnecting, so a later connection starts counting
            // from zero.
            ResetCommErrors();
            Program.Log.Error("Connection to device lost: {0} polling passes failed.", MaxCommErrors);
            Disconnect();
        }

        /// <summary>
        /// Unlike the Update... helpers, this method sets controls directly with no InvokeRequired
        /// check, so it has to be called on the UI thread.
        /// </summary>
        private void UpdateSystemTab()
        {
            bool online = _ClientState == ClientState.Online;
            _ctrlClientState.Text = online ? "ONLINE" : "OFFLINE";
            _ctrlClientState.BackColor = online ? Config.GoodStateBackColor : Config.BadStateBackColor;
            string hardware = Program.GetHardwareTypeText(HardwareId);
            // Offline shows UNKNOWN. Online, when the hardware id has no known name, the raw
            // numeric id is shown instead of "UNKNOWN".
            _ctrlHardwareType.Text = !online ? "UNKNOWN" : (hardware == "UNKNOWN" ? HardwareId.ToString() : hardware);
            _ctrlFirmwareVersion.Text = online ? _FirmwareVersion : "UNKNOWN";
            _ctrlUid.Text = online ? _DeviceSerial : "";
            ShowTlc2543Values();

            UpdateLoggerStateControls();
            UpdateDateTimeControls();
            UpdateHardwareStatus();
            UpdateDataPushInfo();
            UpdateSDCardInfo();
            UpdateDFCardInfo();
            UpdateSimInfo();
            UpdateWrtuStatistic();
        }

        /// <summary>
        /// The DAQ-2543 self-test values of the connected device; empty offline or without the board.
        /// </summary>
        private void ShowTlc2543Values()
        {
            bool online = _ClientState == ClientState.Online;
            TextBox[] tlcBoxes = { _ctrlTlc2543Low1, _ctrlTlc2543Low2, _ctrlTlc2543Low3, _ctrlTlc2543Mid1, _ctrlTlc2543Mid2, _ctrlTlc2543Mid3,
                                   _ctrlTlc2543Top1, _ctrlTlc2543Top2, _ctrlTlc2543Top3 };
            for (int i = 0; i < tlcBoxes.Length; i++)
            {
                // Nine boxes form three groups of three. Boxes 0–2 take Low, 3–5 take Mid and 6–8
                // take Top, each indexed by i % 3; for example, i = 7 shows Top[1]. With no
                // self-test values the null-conditional yields null and the box is cleared.
                int[] values = i < 3 ? _Tlc2543SelftestValues?.Low : (i < 6 ? _Tlc2543SelftestValues?.Mid : _Tlc2543SelftestValues?.Top);
                tlcBoxes[i].Text = (online && values != null) ? values[i % 3].ToString() : "";
            }
        }

        private void UpdateLoggerStateControls()
        {
            // When called from a worker thread, the update is queued to the UI thread and this
            // call returns at once.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateLoggerStateControls);
                return;
            }
            bool online = _ClientState == ClientState.Online;
            // Start is enabled only while online and not started. Stop is enabled only while
            // started, which already implies online.
            bool started = online && _LoggerState == LoggerState.Started;
            _ctrlLoggerState.Text = online ? _LoggerState.ToString().ToUpper() : "UNKNOWN";
            _ctrlLoggerState.BackColor = started ? Config.GoodStateBackColor : Config.BadStateBackColor;
            _btnStartLogger.Enabled = online && !started;
            _btnStopLogger.Enabled = started;
            loggerToolStripButton.Enabled = online;
            // The toolbar logger button changes its icon to match, and StartLogger_OnClick routes
            // its click by _LoggerState.
            loggerToolStripButton.Image = started ? Properties.Resources.Logger_Stop : Properties.Resources.Logger_Start;
        }

        private void UpdateDateTimeControls()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateDateTimeControls);
                return;
            }
            // DateTime.MinValue means the device time has not been read yet, so it shows UNKNOWN
            // even when online.
            bool known = _ClientState == ClientState.Online && _DeviceDateTime != DateTime.MinValue;
            _ctrlDeviceDateTime.Text = known ? _DeviceDateTime.ToString("MM/dd/yyyy HH:mm:ss") : "UNKNOWN";
        }

        private void UpdateHardwareStatus()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateHardwareStatus);
                return;
            }
            if (_ClientState != ClientState.Online || _HWStatus == null || !_HWStatus.IsValid)
            {
                _ctrlTlc2543Status.Text = "UNKNOWN";
                return;
            }
            // Each Tlc2543 flag is numbered from 1. Example: [true, false] gives "#1: OK  #2: NOT
            // FOUND".
            _ctrlTlc2543Status.Text = String.Join("  ", _HWStatus.Tlc2543.Select((ok, i) => String.Format("#{0}: {1}", i + 1, ok ? "OK" : "NOT FOUND")));
            // The reboot notice is only set here; this method never clears it.
            if (_HWStatus.IsSysRebootRequired)
            {
                SetStatusMessage("Device reboot is required.", Config.BadStateBackColor);
            }
        }

        private void UpdateDataPushInfo()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateDataPushInfo);
                return;
            }
            // Offline, the check short-circuits before _DevCfg is touched. "Disabled" appears only
            // when online with pushing switched off; every other gap shows UNKNOWN.
            if (_ClientState != ClientState.Online || _DataPushInfo == null || !_DevCfg.DataPushingCfg.IsEnabled)
            {
                _ctrlDataPushInfo.Text = (_ClientState == ClientState.Online && !_DevCfg.DataPushingCfg.IsEnabled) ? "Disabled" : "UNKNOWN";
                _ctrlDataPushInfo.ResetBackColor();
                _btnMoreDPErrorInfo.Visible = false;
                return;
            }
            // A MinValue time means no push has happened yet. Any other time is converted with
            // ToLocalTime before display.
            string last = _DataPushInfo.LastPushedTime == DateTime.MinValue ? "never" : _DataPushInfo.LastPushedTime.ToLocalTime().ToString("MM/dd/yyyy HH:mm:ss");
            _ctrlDataPushInfo.Text = String.Format("Last push: {0}, {1}, error {2}", last, _DataPushInfo.State, _DataPushInfo.ErrorCode);
            _ctrlDataPushInfo.BackColor = _DataPushInfo.ErrorCode == 0 ? Config.GoodStateBackColor : Config.BadStateBackColor;
            // A nonzero error code colours the field as bad and shows the button that opens
            // MoreDPErrorInfo_OnClick.
            _btnMoreDPErrorInfo.Visible = _DataPushInfo.ErrorCode != 0;
        }

        private void UpdateSDCardInfo()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateSDCardInfo);
                return;
            }
            if (_ClientState != ClientState.Online || _SDCardInfo == null)
            {
                _ctrlSDCardInfo.Text = "UNKNOWN";
                return;
            }
            // Capacity is shown as a raw byte count, followed by the read and write error
            // counters.
            _ctrlSDCardInfo.Text = !_SDCardInfo.Detected ? "Not detected" :
                String.Format("{0}, {1} bytes, read/write errors {2}/{3}", _SDCardInfo.TypeText, _SDCardInfo.Capacity, _SDCardInfo.ReadErrors, _SDCardInfo.WriteErrors);
        }

        private void UpdateDFCardInfo()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateDFCardInfo);
                return;
            }
            if (_ClientState != ClientState.Online || _DFCardInfo == null)
            {
                _ctrlDFCardInfo.Text = "UNKNOWN";
                return;
            }
            _ctrlDFCardInfo.Text = !_DFCardInfo.Detected ? "Not detected" :
                String.Format("{0} bytes, read/write errors {1}/{2}", _DFCardInfo.Capacity, _DFCardInfo.ReadErrors, _DFCardInfo.WriteErrors);
        }

        private void UpdateWrtuStatistic()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateWrtuStatistic);
                return;
            }
            if (_ClientState != ClientState.Online || _WrtuStatistic == null)
            {
                _ctrlSoftwareState.Text = "UNKNOWN";
                _ctrlModemIPAddressAndICCID.Text = "";
                return;
            }
            _ctrlSoftwareState.Text = _WrtuStatistic.CellStateText;
            // The IP address and the SIM id share one box, separated by " / ".
            _ctrlModemIPAddressAndICCID.Text = String.Format("{0} / {1}", _WrtuStatistic.IPAddress, _WrtuStatistic.CCID);
        }

        private void UpdateSimInfo()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)UpdateSimInfo);
                return;
            }
            if (_ClientState != ClientState.Online || _ModemState == null)
            {
                _ctrlCellModemStatus.Text = "UNKNOWN";
                _ctrlSimInfo.Text = "UNKNOWN";
                return;
            }
            // Trim removes the spaces left by empty trailing or leading parts. Example: type "X"
            // with empty model and revision gives "X".
            _ctrlCellModemStatus.Text = String.Format("{0} {1} {2}", _ModemType, _ModemModel, _ModemFwRev).Trim();
            _ctrlSimInfo.Text = String.Format("Signal {0} dBm (CSQ {1}), SIM status {2}, SIM error {3}, registration {4}",
                _ModemState.CsqdBm, _ModemState.CsqRaw, _ModemState.SimStatus, _ModemState.SimError, _ModemState.RegStatus);
        }

        #endregion

        #region Device commands

        /// <summary>
        /// Runs one command on the connected device under the device lock, logging the result and
        /// showing a message box when it fails.
        /// </summary>
        private bool RunDeviceCommand(string done, string failed, Action command)
        {
            // Returns false without running the command when no device client exists, and says so
            // to the user and the log.
            if (_DeviceClient == null)
            {
                string s = "Device Client is not created.\nTo create Device Client connect to device.";
                MessageBox.Show(s, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.Log.Error(s);
                return false;
            }
            try
            {
                // Runs under the same device lock as SynchronizeChanges. Returns true only if the
                // command completed without throwing, and callers such as RestartFirmware_OnClick
                // act on that result.
                lock (Program.DeviceLock)
                {
                    command();
                }
                Program.Log.Message(done);
                return true;
            }
            catch (Exception ex)
            {
                // The caller's failure text and the exception message are logged as two separate
                // entries and then shown together.
                Program.Log.Error(failed);
                Program.Log.Error(ex.Message);
                MessageBox.Show(failed + "\nError: " + ex.Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
        }

        private void SyncTime_OnClick(object sender, EventArgs e)
        {
            // The PC clock is sent in UTC.
            RunDeviceCommand("Device time synchronized with PC time.", "Failed to synchronize device time.",
                () => _DeviceClient.WriteDateTime(DateTime.UtcNow));
        }

        /// <summary>
        /// The toolbar's Start/Stop Logger button stops a running logger.
        /// </summary>
        private void StartLogger_OnClick(object sender, EventArgs e)
        {
            // The toolbar logger button acts as a toggle. While the logger is started it stops it;
            // the dedicated Start button always tries to start.
            if (sender == loggerToolStripButton && _LoggerState == LoggerState.Started)
            {
                StopLogger_OnClick(sender, e);
                return;
            }
            RunDeviceCommand("Data Logger started.", "Failed to start Data Logger.", () =>
            {
                _DeviceClient.StartLogger();
                // After the start command the state is read back from the device rather than
                // assumed.
                _LoggerState = _DeviceClient.ReadLoggerState() ? LoggerState.Started : LoggerState.Stopped;
            });
            // Runs even when the command failed, so the controls show the last known logger state.
            UpdateLoggerStateControls();
        }

        private void StopLogger_OnClick(object sender, EventArgs e)
        {
            RunDeviceCommand("Data Logger stopped.", "Failed to stop Data Logger.", () =>
            {
                _DeviceClient.StopLogger();
                _LoggerState = _DeviceClient.ReadLoggerState() ? LoggerState.Started : LoggerState.Stopped;
            });
            UpdateLoggerStateControls();
        }

        private void RestartFirmware_OnClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to restart device firmware?", _Cfg.Title,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return;
            }
            // The project's reboot-required flag is cleared only when the restart command
            // succeeded.
            if (RunDeviceCommand("Device was restarted.", "Failed to restart device.",
                    () => _DeviceClient.Restart(RestartReason.UserRequest)))
            {
                _DevCfg.IsRebootRequired = false;
            }
        }

        private void PushNow_OnClick(object sender, EventArgs e)
        {
            RunDeviceCommand("Data pushing started.", "Failed to start data pushing.", () => _DeviceClient.PushNow());
        }

        private void MoreDPErrorInfo_OnClick(object sender, EventArgs e)
        {
            // Nothing is shown until data-push info has been read from the device.
            if (_DataPushInfo == null)
            {
                return;
            }
            MessageBox.Show(String.Format("Data push error {0}: {1}\nServer response code: {2}", _DataPushInfo.ErrorCode,
                    WipomDevice.GetErrorDescription(HardwareId, _DataPushInfo.ErrorCode), _DataPushInfo.ServerResponseErrorCode),
                _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Counts the TCP session down in the status line; shortly before the limit the user is asked
        /// whether to go on (a new session starts) or not (disconnect).
        /// </summary>
        private void TcpSessionLimit_OnTick(object sender, EventArgs e)
        {
            // Remaining seconds equal the limit minus the time elapsed since the session start.
            // Example: a limit of 300 with 275 elapsed leaves 25, which is within
            // SessionWarningSeconds (30), so the prompt opens.
            int left = _Cfg.TCPSessionLimit - (int)(DateTime.UtcNow - _SessionStartTime).TotalSeconds;
            // Negative values are clamped, so an overrun shows "00:00". The format shows only the
            // minutes and seconds parts of the time span.
            statusSessionLabel.Text = String.Format("{0:mm\\:ss}", TimeSpan.FromSeconds(Math.Max(left, 0)));
            if (left > SessionWarningSeconds)
            {
                return;
            }
            // The timer stops before the modal dialog because ShowDialog keeps pumping messages,
            // and further ticks would otherwise open more prompts.
            _TcpSessionTimer.Stop();
            using (var dlg = new FormSessionLimit { LeftSeconds = left })
            {
                // Yes restarts the countdown from now.
                if (dlg.ShowDialog(this) == DialogResult.Yes)
                {
                    _SessionStartTime = DateTime.UtcNow;
                    _TcpSessionTimer.Start();
                    return;
                }
            }
            // Any answer other than Yes ends the session. The timer stays stopped.
            Disconnect();
        }

        #endregion
	}
}
