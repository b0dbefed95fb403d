/*
 * Lets the user choose a board type, an install archive and SSH connection details, then copies
 * the archive to the board and runs its installer there. Saved profiles live in SshProfiles, which
 * the caller supplies; combo entry 0 is always "Custom" and entry n is SshProfiles[n-1]. The Add
 * button's caption ("Add", "Edit", "Save") is the state that decides what a click does. Install
 * uploads the file over SCP, then opens a separate SSH session to run a fixed command list,
 * writing each step to the log box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Net.NetworkInformation;
using System.Windows.Forms;

using Renci.SshNet;
using Renci.SshNet.Common;

using IPAddressControlLib;

using GalroRa.WipomClient.Helpers;

using HardwareId = GalroRa.Wipom.Constants.HardwareId;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormInitialSetup : Form
    {
        /// <summary>
        /// Must be set before the form loads, since OnLoad iterates it; adds and edits change this
        /// list in place, so the caller sees them after the dialog closes.
        /// </summary>
        public List<SshProfile>  SshProfiles { get; set; }
        /// <summary>
        /// Set in the finally block of Install_OnClick, so it becomes true after any install
        /// attempt, whether or not it succeeded.
        /// </summary>
        public bool              IsInstallDone { get; set; }
        public FormInitialSetup()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Rebuilds the combo with "Custom" first and the profiles in list order, which keeps combo
        /// index = list index + 1.
        /// </summary>
        private void InitProfiles()
        {
            _ctrlProfile.Items.Clear();
            _ctrlProfile.Items.Add("Custom");
            foreach(var p in SshProfiles)
                _ctrlProfile.Items.Add(p.ProfileName);
        }

        #region Event handlers
        private void OnLoad(object sender, EventArgs e)
        {
            InitProfiles();
            // Picks the first saved profile when one exists, otherwise "Custom"; the index change
            // runs Profile_OnSelectedIndexChanged, which fills and locks or unlocks the fields.
            _ctrlProfile.SelectedIndex    = (_ctrlProfile.Items.Count > 1) ? 1 : 0;
            _ctrlTargetBoard.SelectedIndex = 0;  // FX30
        }
        private void Profile_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Combo index 0 is "Custom", so it maps to -1; for example, combo index 2 maps to
            // SshProfiles[1].
            var profileIdx = _ctrlProfile.SelectedIndex - 1;

            if (profileIdx < 0)
            {
                _ctrlHost.ReadOnly     = false;
                _ctrlPort.ReadOnly     = false;
                _ctrlUsername.ReadOnly = false;
                _ctrlPassword.ReadOnly = false;
                btnAdd.Text            = "Add";
                btnAdd.Enabled         = true;
                _ctrlHost.Focus();
            }
            else
            {
                var p = SshProfiles[profileIdx];
                _ctrlHost.Text         = p.Host;
                _ctrlPort.Text         = p.Port.ToString();
                _ctrlUsername.Text     = p.Username;
                _ctrlPassword.Text     = p.Password;

                _ctrlHost.ReadOnly     = true;
                _ctrlPort.ReadOnly     = true;
                _ctrlUsername.ReadOnly = true;
                _ctrlPassword.ReadOnly = true;
                btnAdd.Text            = "Edit";
                btnAdd.Enabled         = true;
            }

            // Install is enabled only when an archive is chosen and a saved profile (not "Custom")
            // is selected.
            btnInstall.Enabled = _ctrlInstallFile.Text.Length > 0 && _ctrlProfile.SelectedIndex > 0;
        }

        private void Exit_OnClick(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// "Edit" only unlocks the fields and switches the caption to "Save". "Add" and "Save"
        /// first check that the host is non-empty, the port parses as an int and the user name is
        /// non-empty; the password may be empty.
        /// </summary>
        private void Add_OnClick(object sender, EventArgs e)
        {
            if (btnAdd.Text == "Edit")
            {
                _ctrlHost.ReadOnly     = false;
                _ctrlPort.ReadOnly     = false;
                _ctrlUsername.ReadOnly = false;
                _ctrlPassword.ReadOnly = false;
                btnAdd.Text            = "Save";
            }
            else
            {
                if (_ctrlHost.Text.Length == 0)
                {
                    MessageBox.Show("Host is not valid.");
                    _ctrlHost.Focus();
                    return;
                }

                int port = 0;
                if (!int.TryParse(_ctrlPort.Text, out port))
                {
                    MessageBox.Show("Port is not valid.");
                    _ctrlPort.Focus();
                    return;
                }

                if (_ctrlUsername.Text.Length == 0)
                {
                    MessageBox.Show("Username is not valid.");
                    _ctrlUsername.Focus();
                    return;
                }

                if (btnAdd.Text == "Save")
                {
                    var profileIdx = _ctrlProfile.SelectedIndex - 1;

                    if (MessageBox.Show("Save profile changes?", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        var p = SshProfiles[profileIdx];
                        var np = new SshProfile()
                        {
                            ProfileName = _ctrlProfile.Text,
                            Host        = _ctrlHost.Text,
                            Port        = int.Parse(_ctrlPort.Text),
                            Username    = _ctrlUsername.Text,
                            Password    = _ctrlPassword.Text
                        };
                        // Removing and then inserting at the same index keeps the profile's
                        // position, so profileIdx + 1 still points at it after the rebuild.
                        SshProfiles.Remove(p);
                        SshProfiles.Insert(profileIdx, np);
                    }

                    // The list is rebuilt even if the user answered No; reselecting the entry runs
                    // the selection handler, which reloads the saved values, locks the fields
                    // again and resets the caption to "Edit".
                    InitProfiles();
                    _ctrlProfile.SelectedIndex = profileIdx + 1;
                }
                else
                {
                    var ipt = new FormInput();
                    ipt.Title   = "Profile Name";
                    ipt.Message = "Please enter profile name";
                    ipt.Value   = "";
                    if (ipt.ShowDialog() == DialogResult.OK)
                    {
                        // An empty name adds nothing, but the list is still rebuilt and the last
                        // entry selected, which is "Custom" when no profiles exist.
                        if (!string.IsNullOrEmpty(ipt.Value))
                        {
                            var newProfile = new SshProfile()
                            {
                                ProfileName = ipt.Value,
                                Host        = _ctrlHost.Text,
                                Port        = int.Parse(_ctrlPort.Text),
                                Username    = _ctrlUsername.Text,
                                Password    = _ctrlPassword.Text
                            };
                            SshProfiles.Add(newProfile);
                        }

                        InitProfiles();
                        // The new profile is appended, so the last combo entry is the one just
                        // added.
                        _ctrlProfile.SelectedIndex = _ctrlProfile.Items.Count-1;
                    }
                }
            }
        }

        /// <summary>
        /// Extracts the whole archive into the system temp folder only to show its readme.txt; any
        /// failure, in extraction or in opening the file, replaces the description with a notice.
        /// </summary>
        private void InstallFile_OnClick(object sender, EventArgs e)
        {
            var ofd = new OpenFileDialog
            {
                AddExtension = true,
                Filter = "Install file (*.tar.gz)|*.tar.gz"
            };
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                _ctrlInstallFile.Text = ofd.FileName;

                // check description...
                var tmpPath = Path.GetTempPath();
                try
                {
                    Tar.ExtractTarGz(_ctrlInstallFile.Text, tmpPath);
                    using (FileStream fstrm = File.OpenRead(tmpPath + @"\readme.txt"))
                    {
                        TextReader tr = new StreamReader(fstrm);
                        _ctrlDescription.Text = tr.ReadToEnd();
                        fstrm.Close();
                    }
                }
                catch
                {
                    _ctrlDescription.Text = "!!!No readme.txt found in archive.";
                }

                btnInstall.Enabled = _ctrlInstallFile.Text.Length > 0 && _ctrlProfile.SelectedIndex > 0;
            }
        }

        private void Install_OnClick(object sender, EventArgs e)
        {
            btnExit.Enabled    = false;
            btnInstall.Enabled = false;
            Cursor = Cursors.WaitCursor;
            // The install runs on the UI thread, so this pumps pending messages once so the
            // disabled buttons and wait cursor show before the blocking work starts.
            Application.DoEvents();

            HardwareId targetBoard = GetSelectedHardware();

            // The archive goes to /tmp and is extracted there, so install.sh must sit at the top
            // level of the archive.
            var destPath = @"/tmp";
            var remoteFile = destPath + "/" + Path.GetFileName(_ctrlInstallFile.Text);

            try
            {
                // Built from the current field values rather than the saved profile; a non-numeric
                // port makes int.Parse throw, which the catch below logs.
                var profile = GetWorkingProfile();

                LogInfo("Validating connect info ...");
                profile.Validate();

                // step 1 -> send file
                UploadFile(profile, _ctrlInstallFile.Text, remoteFile);

                // step 2 -> uncompress downloaded file
                // step 3 -> remove temporary file
                // step 4 -> exec install.sh
                string[] commandSet;

                // FX30 runs the commands as the login user and then starts wipom-srv in the
                // background with all output discarded. Other boards prefix each command with sudo
                // -S, which reads the password from a bash here-string on stdin.
                if (targetBoard == HardwareId.FX30)
                {
                    commandSet = new[] {
                        @"tar -xzvf " + ShellQuote(remoteFile) + @" -C " + destPath,
                        @"rm " + ShellQuote(remoteFile),
                        @"sh " + destPath + @"/install.sh",
                        @"/home/root/wipom/bin/wipom-srv > /dev/null 2>&1 < /dev/null &"
                    };
                }
                else
                {
                    commandSet = new[] {
                        @"sudo -S <<< " + ShellQuote(profile.Password) + @" tar -xzvf " + ShellQuote(remoteFile) + @" -C " + destPath,
                        @"sudo -S <<< " + ShellQuote(profile.Password) + @" rm " + ShellQuote(remoteFile),
                        @"sudo -S <<< " + ShellQuote(profile.Password) + @" sh " + destPath + @"/install.sh"
                    };
                }
                ExecuteRemoteCommands(profile, commandSet);
            }
            catch (Exception ex)
            {
                // Any exception from connecting, uploading or running commands skips the remaining
                // steps, and only its message reaches the log.
                LogInfo(ex.Message);
            }
            finally
            {
                btnExit.Enabled    = true;
                btnInstall.Enabled = true;
                Cursor = Cursors.Arrow;

                IsInstallDone      = true;
            }
        }

        #endregion
        
        #region Local functions

        /// <summary>
        /// Combo index 1 ("CELIA-E") maps to CELIA; index 0 and any other value fall back to FX30.
        /// </summary>
        private HardwareId GetSelectedHardware()
        {
            if (_ctrlTargetBoard.SelectedIndex == 1)
                return HardwareId.CELIA;

            return HardwareId.FX30;
        }
        /// <summary>
        /// Calls from another thread are re-run on the UI thread through Invoke. Line breaks inside
        /// a message become spaces so each message fills exactly one log line.
        /// </summary>
        private void LogInfo(string Msg)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(() => { LogInfo(Msg); }));
                return;
            }
            if (Msg == null)
                return;

            string oldStr = _ctrlLog.Text;
            if (oldStr.Length > 0)
                oldStr += "\r\n";

            oldStr += Msg.Replace("\n", " ").Replace("\r", " ");
            _ctrlLog.Text = oldStr;

            _ctrlLog.SelectionStart = _ctrlLog.Text.Length;
            _ctrlLog.ScrollToCaret();
            // Forces a repaint now, because during an install the UI thread is busy and would not
            // redraw the log until the end.
            _ctrlLog.Refresh();
        }

        /// <summary>
        /// Wraps the value in single quotes and turns each embedded quote into '\'' so the shell
        /// sees one literal word; for example, O'k becomes 'O'\''k'. A null value becomes ''.
        /// </summary>
        private static string ShellQuote(string value)
        {
            return "'" + (value ?? "").Replace("'", "'\\''") + "'";
        }

        /// <summary>
        /// Progress callback from ScpClient, logging bytes sent against the total size.
        /// </summary>
        private void OnUpload(object sender, ScpUploadEventArgs e)
        {
            LogInfo(string.Format("Uploading progress: {0} / {1}", e.Uploaded, e.Size));
        }

        private SshProfile GetWorkingProfile()
        {
            return new SshProfile()
            {
                ProfileName = _ctrlProfile.Text,
                Host        = _ctrlHost.Text,
                Port        = int.Parse(_ctrlPort.Text),
                Username    = _ctrlUsername.Text,
                Password    = _ctrlPassword.Text
            };
        }
        private void UploadFile(SshProfile profile, string srcFilePath, string remoteFilePath)
        {
            LogInfo(@"Uploading file [" + srcFilePath + "] to [" + remoteFilePath + "]...");

            using (ScpClient cli = new ScpClient(profile.Host, profile.Port, profile.Username, profile.Password))
            {
                TimeSpan savedTimeout = cli.OperationTimeout;
                // Raises the operation timeout to 60 seconds for the upload; the finally block
                // restores the old value and detaches the progress handler.
                cli.OperationTimeout = TimeSpan.FromSeconds(60);
                try
                {
                    LogInfo(string.Format("Connecting {0}@{1}:{2}...", profile.Username, profile.Host, profile.Port));
                    cli.Connect();
                    LogInfo("SSH Client Connected");

                    using (FileStream fstrm = File.OpenRead(srcFilePath))
                    {
                        cli.Uploading += OnUpload;
                        cli.Upload(fstrm, remoteFilePath);
                    }

                    cli.Disconnect();
                    LogInfo("Uploading file completed");
                }
                finally
                {
                    cli.OperationTimeout = savedTimeout;
                    cli.Uploading -= OnUpload;
                }
            }
        }

        /// <summary>
        /// Opens its own SSH connection, separate from the SCP one used for the upload, and runs
        /// the commands one at a time in order. Non-empty error output is logged in place of
        /// stdout, and the loop still goes on to the next command.
        /// </summary>
        private void ExecuteRemoteCommands(SshProfile profile, string[] commandSet)
        {
            LogInfo("Executing commands set ...");

            using (var cli = new SshClient(profile.Host, profile.Port, profile.Username, profile.Password))
            {
                LogInfo(string.Format("Connecting {0}@{1}:{2}...", profile.Username, profile.Host, profile.Port));
                cli.Connect();
                LogInfo("SSH Client Connected");

                foreach (string cmd in commandSet)
                {
                    // Replaces the exact quoted form of the password with asterisks so sudo
                    // command lines do not show it in the log.
                    string shownCmd = string.IsNullOrEmpty(profile.Password)
                        ? cmd
                        : cmd.Replace(ShellQuote(profile.Password), "'********'");
                    LogInfo("Run command: " + shownCmd);
                    SshCommand comm = cli.CreateCommand(cmd);
                    string rslt     = comm.Execute();
                    
                    if (comm.Error == string.Empty)
                        LogInfo("Command result: " + rslt);
                    else
                        LogInfo("Command result: " + comm.Error);
                }

                cli.Disconnect();
                LogInfo("All commands completed");
            }
        }
        #endregion
    }
}
