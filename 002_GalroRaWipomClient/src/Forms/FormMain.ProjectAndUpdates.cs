/*
 * Moves projects between disk and the editing tabs, and hosts the update checks, the firmware
 * upgrade and the sorting of the record lists. LoadProject and SaveDeviceConfiguration exchange a
 * DeviceConfiguration with project files, clear its IsChanged flag, and keep _OpenedProjectPath,
 * _OpenedProjectFileName, the window title and the recent-files menu in step. OpenProjectFile,
 * CloseProject and the menu handlers wrap these and ask the user to save or sync where needed.
 * Both update checks use _SoftwareUpdater's Begin/End pair, and their results reach the controls
 * only after BeginInvoke has moved back to the UI thread. The firmware upgrade runs on a worker
 * task while a modal dialog is open, with device polling paused around the write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Exceptions;
using GalroRa.Wipom.Helpers;
using GalroRa.WinMLib.SoftwareUpdater;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
    /// <summary>
    /// Project files, recent projects, client settings, software log menu, software and firmware
    /// updates, and the sorting of the logged-records lists.
    /// </summary>
    public partial class FormMain : Form
    {
        private const string ProjectFileFilter = "WiPOM Project Files (*.wproj)|*.wproj";
        /// <summary>
        /// The last order applied to each records list, kept between clicks and flipped by
        /// SortLogRecords. Each starts as SortOrder.None, the enum's default value, so the first
        /// click on a list sorts it ascending.
        /// </summary>
        private SortOrder _DataRecordsSortOrder;
        private SortOrder _AlarmRecordsSortOrder;
        private SortOrder _EventRecordsSortOrder;

        /// <summary>
        /// The version written into project files and compared with theirs (major.minor.build).
        /// </summary>
        internal static string ClientVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(3); }
        }

        #region Project files
        /// <summary>
        /// Opens the project at path, or starts a new empty project when path is null. A file that
        /// cannot be read leaves the current project open (a new one when there is none).
        /// </summary>
        private void LoadProject(string path)
        {
            // The file is read into a fresh object, so a failed load never touches _DevCfg. The
            // new object replaces the current project only after LoadFromFile has returned without
            // an exception.
            DeviceConfiguration devCfg = new DeviceConfiguration();
            if (path != null)
            {
                try
                {
                    devCfg.LoadFromFile(path, ClientVersion);
                }
                catch (Exception ex)
                {
                    string err = $"Failed to load project file {path}.";
                    // A NewerProjectFileException gets its own text, which compares the file's
                    // version with ClientVersion. Any other error shows only its own message.
                    if (ex is NewerProjectFileException)
                    {
                        err += $"\nThe file was saved by a newer version ({((NewerProjectFileException)ex).ProjectFileVersion}) of {_Cfg.Title}." +
                               $"\nThis version is {ClientVersion}. Please upgrade the software to open it.";
                    }
                    else
                    {
                        err += "\nError: " + ex.Message;
                    }
                    Program.Log.Error(err);
                    MessageBox.Show(err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // When no project exists yet, an empty one is started so that _DevCfg is not
                    // left null. The recursive call passes null, so it skips the file branch and
                    // cannot recurse again.
                    if (_DevCfg == null)
                    {
                        LoadProject(null);
                    }
                    // Returning here leaves _OpenedProjectPath unchanged. OpenProjectFile compares
                    // it with the requested path to tell that the load failed.
                    return;
                }
            }

            _DevCfg = devCfg;
            // Online, the connected device decides and is written into the project as its target.
            // Offline, the project's target device sets HardwareId instead.
            if (_ClientState == ClientState.Online)
            {
                _DevCfg.TargetDevice = HardwareId;
            }
            else
            {
                HardwareId = _DevCfg.TargetDevice;
            }
            // A new project gets an empty path, so the next plain Save opens the file dialog.
            _OpenedProjectPath = path ?? "";
            _OpenedProjectFileName = path == null ? "" : Path.GetFileName(path);

            UpdateProjectTabs();
            // IsChanged is cleared only after the tabs are filled, so a project that was just
            // loaded does not make AskToSaveChangedProject offer a save.
            _DevCfg.IsChanged = false;
            SetMainFormTitle();
            Program.Log.Message(path == null ? "New project started." : "Project loaded: " + path);
        }

        /// <summary>
        /// Fills every tab from _DevCfg.
        /// </summary>
        private void UpdateProjectTabs()
        {
            UpdateGeneralTab();
            UpdateActionList(-1);
            UpdateCommunicationsTab();
            UpdatePeripheralsTab();
            UpdateTagsList(-1);
            UpdateContactsList();
        }

        /// <summary>
        /// Saves to the opened file, or asks for a file when saveAs is set or none is opened.
        /// </summary>
        private void SaveDeviceConfiguration(bool saveAs)
        {
            string path = _OpenedProjectPath;
            // An empty path (a new project, or one left by CloseProject) opens the dialog even for
            // a plain Save.
            if (saveAs || String.IsNullOrEmpty(path))
            {
                SaveFileDialog dlg = new SaveFileDialog
                {
                    AddExtension = true,
                    CheckPathExists = true,
                    DefaultExt = "wproj",
                    Filter = ProjectFileFilter,
                    FileName = _OpenedProjectFileName
                };
                // A cancelled dialog saves nothing and leaves IsChanged and the opened path as
                // they were.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                path = dlg.FileName;
            }

            try
            {
                _DevCfg.SaveToFile(path, ClientVersion);
            }
            catch (Exception ex)
            {
                string err = $"Failed to save project to {path}.";
                Program.Log.Error(err);
                Program.Log.Error(ex.Message);
                MessageBox.Show(err + "\nError: " + ex.Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // After a failed save the previous path and name stay, and so does IsChanged, so
                // the project still counts as unsaved.
                return;
            }

            _OpenedProjectPath = path;
            _OpenedProjectFileName = Path.GetFileName(path);
            _DevCfg.IsChanged = false;
            // The saved path is handed to Program.SaveLastOpenfile, and the recent menu is then
            // rebuilt from Program.RecentFiles.
            Program.SaveLastOpenfile(path);
            ReloadRecentFiles();
            SetMainFormTitle();
            Program.Log.Message("Project saved: " + path);
        }

        /// <summary>
        /// Puts every setting of the project back to its default. With syncDevice and a connected
        /// device, offers to send the reset project to the device.
        /// </summary>
        private void ResetProject(bool syncDevice)
        {
            // TargetDevice is set to HardwareId after SetDefaults, so the reset project stays tied
            // to the hardware now in use.
            _DevCfg.SetDefaults();
            _DevCfg.TargetDevice = HardwareId;
            UpdateProjectTabs();
            SetMainFormTitle();
            Program.Log.Message("Project was reset to defaults.");

            if (syncDevice && (_ClientState == ClientState.Online))
            {
                if (MessageBox.Show("Do you want to sync connected device with the reset project?",
                                    _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SynchronizeChanges();
                }
            }
        }

        /// <summary>
        /// Saves a changed project (asking for a file when it has none) and leaves no project
        /// opened; the configuration itself stays, so a device can be read into it.
        /// </summary>
        public void CloseProject()
        {
            if (_DevCfg.IsChanged)
            {
                // True is passed only when the project has no file, which makes
                // SaveDeviceConfiguration ask for one. The lines below clear the path even if that
                // dialog is cancelled or the save fails.
                SaveDeviceConfiguration(String.IsNullOrEmpty(_OpenedProjectPath));
            }
            _OpenedProjectPath = "";
            _OpenedProjectFileName = "";
            SetMainFormTitle();
        }

        /// <summary>
        /// Offers to save a changed project. Returns false when the user cancels.
        /// </summary>
        private bool AskToSaveChangedProject()
        {
            // Returns true in three cases: the project is unchanged, the user answers No (nothing
            // is saved), or the user answers Yes, whatever the save then does. Only Cancel returns
            // false.
            if (!_DevCfg.IsChanged)
            {
                return true;
            }
            var result = MessageBox.Show("Current device configuration is changed but not saved.\nDo you want to save it now?",
                                         _Cfg.Title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (result == DialogResult.Cancel)
            {
                return false;
            }
            if (result == DialogResult.Yes)
            {
                SaveDeviceConfiguration(String.IsNullOrEmpty(_OpenedProjectPath));
            }
            return true;
        }

        /// <summary>
        /// Opens a project chosen by the user (file dialog or recent list) and remembers it.
        /// </summary>
        private void OpenProjectFile(string path)
        {
            // LoadProject sets _OpenedProjectPath to path only when the load succeeds. A different
            // value here means the file was not opened, so it is neither remembered nor offered
            // for sync.
            LoadProject(path);
            if (_OpenedProjectPath != path)
            {
                return;
            }
            Program.SaveLastOpenfile(path);
            ReloadRecentFiles();

            // Syncing is offered only while a device is online. Offline, the project just replaces
            // the one in the tabs.
            if (_ClientState == ClientState.Online)
            {
                if (MessageBox.Show("Do you want to sync connected device with opened project?",
                                    _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    SynchronizeChanges();
                }
            }
        }

        private void LoadProject_OnClick(object sender, EventArgs e)
        {
            if (!AskToSaveChangedProject())
            {
                return;
            }
            // With CheckFileExists the dialog refuses the name of a file that does not exist, so
            // OpenProjectFile gets only existing paths.
            OpenFileDialog dlg = new OpenFileDialog
            {
                CheckFileExists = true,
                DefaultExt = "wproj",
                Filter = ProjectFileFilter
            };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            OpenProjectFile(dlg.FileName);
        }

        private void SaveProject_OnClick(object sender, EventArgs e)
        {
            SaveDeviceConfiguration(false);
        }

        private void SaveProjectAs_OnClick(object sender, EventArgs e)
        {
            SaveDeviceConfiguration(true);
        }

        private void ResetProject_OnClick(object sender, EventArgs e)
        {
            if (MessageBox.Show("All settings of the current project will be reset to defaults.\nAre you sure?",
                                _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            ResetProject(true);
        }

        /// <summary>
        /// Rebuilds File > Recent Projects from Program.RecentFiles (newest first).
        /// </summary>
        private void ReloadRecentFiles()
        {
            // The menu is cleared before it is rebuilt, so repeated calls never add an item twice.
            recentProjectsToolStripMenuItem.DropDownItems.Clear();
            if (Program.RecentFiles != null)
            {
                foreach (string file in Program.RecentFiles)
                {
                    // The full path is kept in Tag, where RecentProject_OnClick reads it back. The
                    // path is also the item's caption.
                    ToolStripMenuItem item = new ToolStripMenuItem(file) { Tag = file };
                    item.Click += RecentProject_OnClick;
                    recentProjectsToolStripMenuItem.DropDownItems.Add(item);
                }
            }
            // An empty recent list leaves the submenu disabled instead of opening an empty
            // drop-down.
            recentProjectsToolStripMenuItem.Enabled = recentProjectsToolStripMenuItem.DropDownItems.Count > 0;
        }

        private void RecentProject_OnClick(object sender, EventArgs e)
        {
            if (!AskToSaveChangedProject())
            {
                return;
            }
            // The sender is one of the items built by ReloadRecentFiles, so Tag always holds a
            // path string.
            OpenProjectFile((string)((ToolStripItem)sender).Tag);
        }

        private void SaveClientConfig()
        {
            _Cfg.SaveConfig();
        }
        #endregion

        #region Software log
        private void SoftwareLogConextMenu_OnOpening(object sender, CancelEventArgs e)
        {
            // Copy Selected depends on the selection; Select All, Copy All and Clear depend only
            // on the list having entries.
            bool hasItems = _ctrlSoftwareLog.Items.Count > 0;
            _ctrlSoftwareLogContextMenu_SelectAll.Enabled = hasItems;
            _ctrlSoftwareLogContextMenu_CopySelected.Enabled = _ctrlSoftwareLog.SelectedItems.Count > 0;
            _ctrlSoftwareLogContextMenu_CopyAll.Enabled = hasItems;
            _ctrlSoftwareLogContextMenu_ClearMessages.Enabled = hasItems;
        }

        private void SoftwareLog_SelectAll(object sender, EventArgs e)
        {
            foreach (ListViewItem item in _ctrlSoftwareLog.Items)
            {
                item.Selected = true;
            }
        }

        private void SoftwareLog_CopySelected(object sender, EventArgs e)
        {
            CopySoftwareLog(_ctrlSoftwareLog.SelectedItems.Cast<ListViewItem>());
        }

        private void SoftwareLog_CopyAll(object sender, EventArgs e)
        {
            CopySoftwareLog(_ctrlSoftwareLog.Items.Cast<ListViewItem>());
        }

        /// <summary>
        /// One line per log entry: date/time, a tab, the message.
        /// </summary>
        private void CopySoftwareLog(IEnumerable<ListViewItem> items)
        {
            StringBuilder text = new StringBuilder();
            foreach (ListViewItem item in items)
            {
                text.AppendLine(item.Text + "\t" + item.SubItems[1].Text);
            }
            // Clipboard.SetText throws on an empty string, so an empty selection copies nothing.
            if (text.Length > 0)
            {
                Clipboard.SetText(text.ToString());
            }
        }

        private void SoftwareLog_ClearMessages(object sender, EventArgs e)
        {
            _ctrlSoftwareLog.Items.Clear();
        }
        #endregion

        #region Software and firmware updates
        /// <summary>
        /// Callback of SoftwareUpdater.BeginCheckForUpdate. The state is the "control button
        /// state": true for the Help menu check (the menu item is enabled again and every outcome
        /// is reported), false for the automatic check at start (only a newer version is reported).
        /// </summary>
        private void OnCheckForUpdateCompleted(IAsyncResult ar)
        {
            // The updater may call back on another thread. The call is posted again to the UI
            // thread before any control or message box is used.
            if (InvokeRequired)
            {
                BeginInvoke(new Action<IAsyncResult>(OnCheckForUpdateCompleted), ar);
                return;
            }

            // Any state that is not a boolean counts as false, so a check started without a state
            // behaves like the automatic one.
            bool controlButtonState = ar.AsyncState is bool && (bool)ar.AsyncState;
            if (controlButtonState)
            {
                // The menu item is enabled before EndCheckForUpdate is called, so a failed check
                // still leaves it usable.
                _Menu_About_CheckNewVersion.Enabled = true;
            }

            UpdateInfo info;
            // Errors from EndCheckForUpdate are always logged but shown only for the menu check,
            // so an automatic check never interrupts the user with a failure.
            try
            {
                info = _SoftwareUpdater.EndCheckForUpdate(ar);
            }
            catch (Exception ex)
            {
                string err = "Failed to check for a new version.";
                Program.Log.Error(err);
                Program.Log.Error(ex.Message);
                if (controlButtonState)
                {
                    MessageBox.Show(err + "\nError: " + ex.Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return;
            }

            // In this case the check was made and no newer version exists. The log records it
            // every time, and only the menu check shows it.
            if (!info.IsNewerVersion)
            {
                Program.Log.Message($"Software version {info.CurrentVersion} is the latest.");
                if (controlButtonState)
                {
                    MessageBox.Show($"You are using the latest version ({info.CurrentVersion}).", _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return;
            }

            Program.Log.Message($"New software version {info.LatestVersion} is available.");
            if (MessageBox.Show($"A new version {info.LatestVersion} of {_Cfg.Title} is available (this is {info.CurrentVersion}).\n" +
                                "Do you want to download it now?",
                                _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Information) != DialogResult.Yes)
            {
                return;
            }
            try
            {
                // Process.Start hands the download address to the system's default handler,
                // usually the browser. A failure here is shown but not logged.
                Process.Start(info.DownloadUrl);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to open the download address " + info.DownloadUrl + "\nError: " + ex.Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Looks up the latest firmware for this hardware in the version file and shows whether
        /// the device has it.
        /// </summary>
        private void CheckFirmwareUpdate(HardwareId hardwareId, string fwVersion)
        {
            // The status shows "unknown" at once, and the result of the lookup replaces it when
            // the callback runs.
            UpdateFirmwareUpdateControls(null);
            // The callback may run on a worker thread, and UpdateFirmwareUpdateControls moves
            // itself to the UI thread. The null state marks this as neither the menu check nor the
            // automatic one.
            _SoftwareUpdater.BeginCheckForUpdate(ar =>
            {
                FirmwareUpdateInfo fw = null;
                try
                {
                    // The entry is matched on the hardware id's text. No matching entry, or any
                    // error in the check, leaves fw null, and the status then reads "unknown".
                    fw = _SoftwareUpdater.EndCheckForUpdate(ar).Firmware.FirstOrDefault(f => f.Hardware == hardwareId.ToString());
                }
                catch (Exception ex)
                {
                    Program.Log.Warning("Failed to check for a new firmware: " + ex.Message);
                }
                UpdateFirmwareUpdateControls(fw);
            }, null);
        }

        /// <summary>
        /// info is the FirmwareUpdateInfo found for the device, or null when unknown.
        /// </summary>
        private void UpdateFirmwareUpdateControls(object info)
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)delegate { UpdateFirmwareUpdateControls(info); });
                return;
            }

            // Versions are compared as integers with their dots removed: "2.1" becomes 21 and
            // "2.0" becomes 20, so firmware 2.1 counts as newer. The status is "unknown" when
            // there is no entry, the client is offline, or either version fails to parse.
            FirmwareUpdateInfo fw = info as FirmwareUpdateInfo;
            int latest, current;
            if (fw == null || _ClientState != ClientState.Online ||
                !int.TryParse(fw.Version.Replace(".", ""), out latest) ||
                !int.TryParse(_FirmwareVersion.Replace(".", ""), out current))
            {
                _ctrlFirmwareUpdateStatus.Text = "Upgrade status unknown";
                _ctrlFirmwareUpdateStatus.BackColor = Color.Empty;
                return;
            }
            // An equal or lower listed version counts as up to date, and only a higher one is
            // logged with its download address.
            if (latest > current)
            {
                _ctrlFirmwareUpdateStatus.Text = $"New firmware {fw.Version} is available";
                _ctrlFirmwareUpdateStatus.BackColor = Config.BadStateBackColor;
                Program.Log.Message($"New firmware {fw.Version} is available: {fw.Url}");
            }
            else
            {
                _ctrlFirmwareUpdateStatus.Text = "Firmware is up to date";
                _ctrlFirmwareUpdateStatus.BackColor = Config.GoodStateBackColor;
            }
        }

        private void UpdateFirmware_OnClick(object sender, EventArgs e)
        {
            // The toolbar button stays visible in user mode; the upgrade is for ADMIN mode only.
            if (!_Cfg.IsAdminMode)
            {
                MessageBox.Show("Firmware upgrade is available in ADMIN mode only.", _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Both the client object and the online state are required, because UpdateFirmware
            // writes through _DeviceClient.
            if ((_DeviceClient == null) || (_ClientState != ClientState.Online))
            {
                string err = "Device Client is not created.\nTo create Device Client connect to device.";
                MessageBox.Show(err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.Log.Error(err);
                return;
            }
            OpenFileDialog dlg = new OpenFileDialog
            {
                CheckFileExists = true,
                DefaultExt = "hex",
                Filter = "Firmware Files (*.hex)|*.hex",
                Title = "Select firmware image"
            };
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            UpdateFirmware(dlg.FileName);
        }

        /// <summary>
        /// Writes the HEX image to the device in FormUpdateFirmware; the device restarts to install
        /// it, so the client goes offline when the upgrade succeeds.
        /// </summary>
        private void UpdateFirmware(string hexFilePath)
        {
            // The field holds the dialog only while it is in use. It is set back to null both when
            // the file fails to load and after the dialog closes.
            _UpdateFirmwareDlg = new FormUpdateFirmware();
            FormUpdateFirmware dlg = _UpdateFirmwareDlg;
            // The handlers are kept in locals so that the same delegates can be removed from
            // _FirmwareUpdater afterwards. Without this they would stay attached and feed a
            // disposed dialog.
            ProgressUpdatedEventHandler onProgress = (s, a) => dlg.UpdateProgress(a.Progress);
            AddMessageEventHandler onMessage = (s, a) =>
            {
                dlg.AddMessage(a.Message);
                Program.Log.Message(a.Message);
            };
            _FirmwareUpdater.ProgressUpdated += onProgress;
            _FirmwareUpdater.AddMessage += onMessage;
            dlg.UpdateProgress(0);
            // Loaded once the handlers are attached, so that its message reaches the dialog.
            try
            {
                _FirmwareUpdater.LoadHexFile(hexFilePath);
            }
            catch (Exception ex)
            {
                // A file that cannot be loaded detaches the handlers and disposes the dialog,
                // which was never shown.
                _FirmwareUpdater.ProgressUpdated -= onProgress;
                _FirmwareUpdater.AddMessage -= onMessage;
                _UpdateFirmwareDlg = null;
                dlg.Dispose();
                string err = "Failed to load firmware file " + hexFilePath + "\nError: " + ex.Message;
                Program.Log.Error(err);
                MessageBox.Show(err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The upgrade starts once the dialog is shown. Cancel asks the updater to stop at the
            // next sector; the dialog stays until the updater has returned.
            CancellationTokenSource cancel = new CancellationTokenSource();
            // Both are captured by the lambdas below. The worker's continuation writes error
            // before it posts the close, so it is already set when ShowDialog returns.
            Exception error = null;
            Task task = null;
            // The work starts in Shown, when the dialog already has a window handle, because the
            // continuation's BeginInvoke on the dialog needs one.
            dlg.Shown += (s, a) =>
            {
                task = Task.Run(() =>
                {
                    // Polling is paused while the updater uses the device. The finally block
                    // resumes it whether the upgrade succeeds, fails or is cancelled.
                    PausePolling();
                    try
                    {
                        _FirmwareUpdater.UpdateFirmware(_DeviceClient, cancel.Token);
                    }
                    finally
                    {
                        ResumePolling();
                    }
                });
                task.ContinueWith(t =>
                {
                    if (t.Exception != null)
                    {
                        // InnerException unwraps the AggregateException that holds the task's
                        // error.
                        error = t.Exception.InnerException;
                    }
                    // DialogResult is set on the UI thread and ends the modal loop. The task has
                    // finished by now, so the FormClosing handler lets the dialog close.
                    dlg.BeginInvoke((MethodInvoker)delegate { dlg.DialogResult = DialogResult.OK; });
                });
            };
            dlg.FormClosing += (s, a) =>
            {
                // A close requested while the task runs is refused and turned into a cancel
                // request, which the title message shows. Before Shown, task is still null and the
                // close goes through.
                if (task != null && !task.IsCompleted)
                {
                    a.Cancel = true;
                    cancel.Cancel();
                    dlg.UpdateTitleMessage("Cancelling ...");
                }
            };
            dlg.ShowDialog();
            // The handlers are removed as soon as the dialog closes, so later messages from the
            // updater no longer reach the dialog.
            _FirmwareUpdater.ProgressUpdated -= onProgress;
            _FirmwareUpdater.AddMessage -= onMessage;
            _UpdateFirmwareDlg = null;

            // A TaskCancelException is reported as a warning and any other error as a failure. In
            // both cases the client stays connected.
            if (error is TaskCancelException)
            {
                Program.Log.Warning(error.Message);
                MessageBox.Show(error.Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            else if (error != null)
            {
                string err = "Firmware upgrade failed.\nError: " + error.Message;
                Program.Log.Error(err);
                MessageBox.Show(err, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Program.Log.Message("Firmware upgrade completed.");
                MessageBox.Show("Firmware was written to the device.\nThe device restarts to install it; connect again when it is up.",
                                _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
                // The client disconnects only after a successful write.
                Disconnect();
            }
        }
        #endregion

        #region Logged records lists
        /// <summary>
        /// The reading task closes the progress dialog through this, on the UI thread the dialog
        /// belongs to.
        /// </summary>
        private void CloseReadDataDlg(DialogResult result)
        {
            // The dialog is copied into a local, so the posted delegate closes this dialog even if
            // _ReadDataDlg has been replaced by the time it runs.
            FormReadLoggedData dlg = _ReadDataDlg;
            BeginInvoke((MethodInvoker)delegate { dlg.DialogResult = result; });
        }

        /// <summary>
        /// In virtual mode the list asks for each row it draws by index. The sender picks the
        /// backing list, and the event records list answers for any sender other than the first two
        /// lists.
        /// </summary>
        private void LogRecords_OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (sender == _ctrlDataRecords)
            {
                e.Item = _vlistDataRecords[e.ItemIndex];
            }
            else if (sender == _ctrlAlarmRecords)
            {
                e.Item = _vlistAlarmRecords[e.ItemIndex];
            }
            else
            {
                e.Item = _vlistEventRecords[e.ItemIndex];
            }
        }

        private void DataRecords_OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortLogRecords(_ctrlDataRecords, _vlistDataRecords, e.Column, ref _DataRecordsSortOrder);
        }

        private void AlarmRecords_OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortLogRecords(_ctrlAlarmRecords, _vlistAlarmRecords, e.Column, ref _AlarmRecordsSortOrder);
        }

        private void EventRecords_OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            SortLogRecords(_ctrlEventRecords, _vlistEventRecords, e.Column, ref _EventRecordsSortOrder);
        }

        /// <summary>
        /// The lists are virtual: the rows behind them are sorted and the view redrawn. Each click
        /// flips the order, starting with ascending.
        /// </summary>
        private void SortLogRecords(ListView list, List<ListViewItem> rows, int column, ref SortOrder order)
        {
            // None and Descending both become Ascending, and Ascending becomes Descending. So the
            // first click on a list sorts it ascending and the second descending.
            order = (order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            // The comparer gets the column index, the order and the column header's ToString text.
            // Only the backing list is sorted, and Refresh redraws the view because a virtual list
            // holds no items of its own.
            rows.Sort(new ListViewItemComparer(column, order, list.Columns[column].ToString()));
            list.Refresh();
        }
        #endregion
    }
}
