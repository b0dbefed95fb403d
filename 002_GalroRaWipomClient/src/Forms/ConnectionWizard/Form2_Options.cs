/*
 * Shows a connection wizard step where the user picks options kept on the shared wizard object. On
 * Load, SetOptions copies that object's values into the controls, and each control's change
 * handler writes new values straight back, so the wizard object holds the state, not this form.
 * Buttons close the form with distinct DialogResult values: OK for Start, Ignore for Previous,
 * Abort when the user declines to close a project with unsaved changes, and Cancel after a
 * confirmation prompt. Start stays disabled while backup is checked but the backup path is blank.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms.ConnectionWizard
{
	/// <summary>
	/// Window for setting options of the Connection Wizard
	/// </summary>
	public class Form2_Options : Form
	{
		#region Private fields

		/// <summary>
		/// Shared with the other wizard steps. Handlers write to it immediately, so choices made
		/// here remain set even after Previous or Cancel.
		/// </summary>
		private readonly ConnectionWizardWindow _Wizard;

		#endregion

		#region Constructors

		public Form2_Options(ConnectionWizardWindow Wizard)
		{
			InitializeComponent();
			_Wizard = Wizard;
		}

		#endregion

		#region Private methods

		private void OnLoad(object sender, EventArgs e)
		{
			// Set options
			SetOptions();

			// Set header logo
			_ctrlHeaderImage.Image = (Image) Program.ResManager.GetObject("WRTU_Client_Connection_Wizard_Logo");

			// Set Reset Board controls visibility
			_ctrlResetBoard.Visible = _Wizard.ResetBoardVisibility;
			_ctrlResetDelay.Visible = _Wizard.ResetBoardVisibility;
			_ctrlResetDelayLabel.Visible = _Wizard.ResetBoardVisibility;
			// The value must lie within the delay control's 1000 to 60000 range, or NumericUpDown
			// throws ArgumentOutOfRangeException.
			_ctrlResetDelay.Value = _Wizard.ResetDelay;

			// Set Autodetect Baudrate control visibility
			_ctrlAutodetectBaudrate.Visible = _Wizard.AutodetectBaudrateVisibility;

			// Set Admin mode switching controls
			_ctrlWritingWarning.Location = new Point(_ctrlWriteConfig.Location.X + _ctrlWriteConfig.Size.Width + 5, _ctrlWritingWarning.Location.Y);
			// Chains the warning label and Admin mode button to the right of the auto-sized write
			// option, with 5 px gaps. With designer sizes, the radio at X 12 and width 164 puts
			// the label at 181, and the label's width of 169 puts the button at 355.
			_btnAdminMode.Location = new Point(_ctrlWritingWarning.Location.X + _ctrlWritingWarning.Size.Width + 5, _btnAdminMode.Location.Y);
		}

		private void SetOptions()
		{
			// Set sync time option
			_ctrlSyncTimeToPC.Checked = _Wizard.SyncTime;

			// Set backup path, before the option: checking the box stores the box's path
			_ctrlBackupPath.Text = _Wizard.BackupFilePath;

			// Set backup option
			_ctrlBackup.Checked = _Wizard.DoBackup;

			// Set offline option
			_ctrlGoOffline.Checked = _Wizard.GoOfflineOnCompleted;

			// Set reset board option
			_ctrlResetBoard.Checked = _Wizard.ResetBoard;

			// Set autodetect baudrate option
			_ctrlAutodetectBaudrate.Checked = _Wizard.AutodetectBaudrate;

			// Set title
			if (_Wizard.ConnectionType == ConnectionWizardWindow.ConnType.TCP)
			{
				Text = "Options. Connecting to <" + _Wizard.IPAddress + ">";
			}
			else if (_Wizard.ConnectionType == ConnectionWizardWindow.ConnType.COM)
			{
				Text = "Options. Connecting to <" + _Wizard.ComPortName + ">";
			}
			else
			{
				Text = "Options";
			}
																									 
			// Set read/write option
			if (_Wizard.DoReadConfig)
			{
				_ctrlReadConfig.Checked = true;
				// Setting these radios fires their CheckedChanged handlers, which rewrite both
				// read and write flags on the wizard.
				_ctrlWriteConfig.Checked = false;
			}
			else if (_Wizard.DoWriteConfig)
			{
				_ctrlReadConfig.Checked = false;
				_ctrlWriteConfig.Checked = true;
			}
			else
			{
				// Reached only when both flags are false. The exception propagates out of OnLoad.
				throw new ArgumentException("You cannot set both options at the same time: Read Configuration and Write Configuration");
			}

			// Set Write Config visibility
			if (_Wizard.IsAdminMode == false)
			{
				// Outside admin mode, read is forced. The radio handler then resets the wizard
				// flags to read-only.
				_ctrlWriteConfig.Enabled = false;
				_ctrlWriteConfig.Checked = false;
				_ctrlReadConfig.Checked = true;
				_ctrlWritingWarning.Visible = true;
				_btnAdminMode.Visible = true;
			}

			// Set buttons
			if (_Wizard.DoBackup && _ctrlBackupPath.Text == "")
			{
				// Disables Start when the backup path is blank, the same check
				// BackupPath_OnTextChanged makes.
				_btnStart.Enabled = false;
			}
		}

		private void OnClosing(object sender, FormClosingEventArgs e)
		{
			// Confirm the exit
			if (DialogResult == DialogResult.Cancel)
			{
				if (MessageBox.Show("Are you sure you want to exit Connection Wizard?", Program.ResManager.GetString("Title"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
				{
					// Answering No keeps the form open.
					e.Cancel = true;
					return;
				}
			}
		}

		private void Cancel_OnClick(object sender, EventArgs e)
		{
			// On a modal form, setting DialogResult closes it, which runs the OnClosing
			// confirmation.
			DialogResult = DialogResult.Cancel;
		}

		private void Prev_OnClick(object sender, EventArgs e)
		{
			if (_Wizard.DeviceClient != null)
			{
				_Wizard.DeviceClient.Dispose();
				// Disposes the device client and clears it before returning to the previous step,
				// so the wizard keeps no open client.
				_Wizard.DeviceClient = null;
			}
			DialogResult = DialogResult.Ignore;
		}

		private void Start_OnClick(object sender, EventArgs e)
		{
			// The delay is stored only here, so a value changed before pressing Previous or Cancel
			// is not kept.
			_Wizard.ResetDelay = (int)_ctrlResetDelay.Value;

			// The open project is closed only when reading from the device. In write mode it stays
			// open.
			if (_Wizard.DoReadConfig && _Wizard.IsProjectOpened && _Wizard.DeviceConfig.IsChanged  == false)
			{
				// Close project without asking
				Program.MainWindow.CloseProject();
			}
			else if (_Wizard.DoReadConfig && _Wizard.IsProjectOpened && _Wizard.DeviceConfig.IsChanged)
			{
				// Ask nicely for permission to close the project with saving changes
				if (MessageBox.Show(
					"You have opened project with not saved changes." +
					"\nDo you want to save and close project before read device?" +
					"\nAll changes in project will be automatically saved.",
					Program.ResManager.GetString("Title"),
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
				{
					Program.MainWindow.CloseProject();
				}
				else
				{
					if (_Wizard.DeviceClient != null)
					{
						_Wizard.DeviceClient.Dispose();
						_Wizard.DeviceClient = null;
					}
					// Declining to close the project ends the wizard with Abort and releases the
					// device client the same way Previous does.
					DialogResult = DialogResult.Abort;
					return;
				}

			}

			DialogResult = DialogResult.OK;
		}

		private void Backup_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.DoBackup = _ctrlBackup.Checked;
			_ctrlBackupPath.Enabled = _ctrlBackup.Checked;
			_btnBrowseForBackupPath.Enabled = _ctrlBackup.Checked;

			// Start's state depends on both the checkbox and the path, so it is recomputed here.
			BackupPath_OnTextChanged(this, new EventArgs());
		}

		private void BrowseForBackupPath_OnClick(object sender, EventArgs e)
		{
			SaveFileDialog Dialog = new SaveFileDialog
			{
				AddExtension = true,
				CheckPathExists = true,
				DefaultExt = "wproj",
				Filter = "WiPOM Project Files (*.wproj)|*.wproj"
			};

			// A cancelled dialog leaves the current path unchanged.
			if (Dialog.ShowDialog() != DialogResult.OK)
				return;

			// Setting Text raises TextChanged, which stores the path and updates Start.
			_ctrlBackupPath.Text = Dialog.FileName;
		}

		private void BackupPath_OnTextChanged(object sender, EventArgs e)
		{
			// Start is re-enabled first, then disabled again if needed, so it tracks the latest
			// values.
			_btnStart.Enabled = true;
			// The path is trimmed, so "  " becomes "" and disables Start while backup is checked.
			_Wizard.BackupFilePath = _ctrlBackupPath.Text.Trim();

			if (_ctrlBackup.Checked && _Wizard.BackupFilePath == "")
			{
				_btnStart.Enabled = false;
			}
		}

		private void ReadConfig_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.DoReadConfig = _ctrlReadConfig.Checked;
			// Switching radios fires both handlers. Each writes complementary flags, so either
			// order leaves exactly one flag true.
			_Wizard.DoWriteConfig = !_Wizard.DoReadConfig;
		}

		private void WriteConfig_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.DoWriteConfig = _ctrlWriteConfig.Checked;
			_Wizard.DoReadConfig = !_Wizard.DoWriteConfig;
		}

		private void GoOffline_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.GoOfflineOnCompleted = _ctrlGoOffline.Checked;
		}

		private void RestartFirmware_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.ResetBoard = _ctrlResetBoard.Checked;
			// The delay field is editable only while board reset is checked.
			_ctrlResetDelay.Enabled = _ctrlResetBoard.Checked;
		}

		private void AutodetectBaudrate_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.AutodetectBaudrate = _ctrlAutodetectBaudrate.Checked;
		}

		private void SyncTime_OnCheckedChanged(object sender, EventArgs e)
		{
			_Wizard.SyncTime = _ctrlSyncTimeToPC.Checked;
		}

		private void AdminMode_OnClick(object sender, EventArgs e)
		{
			// Switch admin mode
			Program.MainWindow.ProcessAdminModeSwitching();
			// Update info
			_Wizard.IsAdminMode = Program.MainWindow.IsAdminMode;
			// Enable Write Configuration option in Admin mode
			if (_Wizard.IsAdminMode)
			{
				// Unlocks writing only if the switch actually entered admin mode. It does not
				// select the write option.
				_ctrlWriteConfig.Enabled = true;
				_ctrlWritingWarning.Visible = false;
				_btnAdminMode.Visible = false;
			}
		}

		private void ResetDelay_OnKeyPress(object sender, KeyPressEventArgs e)
		{
			if ((Char.IsControl(e.KeyChar) == false) && (Char.IsDigit(e.KeyChar) == false))
			{
				// Drops every key that is neither a digit nor a control character such as
				// Backspace. NumericUpDown still enforces the range.
				e.Handled = true;
			}
		}
		#endregion

		#region Component Designer generated code

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private Label label3;
		private Label label2;
		private Label label1;
		private PictureBox _ctrlHeaderImage;
		private Button _btnStart;
		private Button _btnCancel;
		private Button _btnPrev;
		private CheckBox _ctrlSyncTimeToPC;
		private CheckBox _ctrlGoOffline;
		private RadioButton _ctrlWriteConfig;
		private RadioButton _ctrlReadConfig;
		private CheckBox _ctrlBackup;
		private TextBox _ctrlBackupPath;
		private Button _btnBrowseForBackupPath;
		private Label label4;
		private Label _ctrlWritingWarning;
		private Button _btnAdminMode;
		private CheckBox _ctrlResetBoard;
		private CheckBox _ctrlAutodetectBaudrate;
		/// <summary>
		/// Its range is 1000 to 60000 in steps of 500, shown with the "ms" label.
		/// </summary>
		private NumericUpDown _ctrlResetDelay;
		private Label _ctrlResetDelayLabel;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form2_Options));
			this.label3 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._ctrlHeaderImage = new System.Windows.Forms.PictureBox();
			this._btnStart = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this._btnPrev = new System.Windows.Forms.Button();
			this._ctrlSyncTimeToPC = new System.Windows.Forms.CheckBox();
			this._ctrlGoOffline = new System.Windows.Forms.CheckBox();
			this._ctrlWriteConfig = new System.Windows.Forms.RadioButton();
			this._ctrlReadConfig = new System.Windows.Forms.RadioButton();
			this._ctrlBackup = new System.Windows.Forms.CheckBox();
			this._ctrlBackupPath = new System.Windows.Forms.TextBox();
			this._btnBrowseForBackupPath = new System.Windows.Forms.Button();
			this.label4 = new System.Windows.Forms.Label();
			this._ctrlWritingWarning = new System.Windows.Forms.Label();
			this._btnAdminMode = new System.Windows.Forms.Button();
			this._ctrlResetBoard = new System.Windows.Forms.CheckBox();
			this._ctrlAutodetectBaudrate = new System.Windows.Forms.CheckBox();
			this._ctrlResetDelay = new System.Windows.Forms.NumericUpDown();
			this._ctrlResetDelayLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this._ctrlHeaderImage)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlResetDelay)).BeginInit();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label3.Location = new System.Drawing.Point(13, 123);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(650, 2);
			this.label3.TabIndex = 12;
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Arial", 14.25F);
			this.label2.Location = new System.Drawing.Point(12, 95);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(529, 28);
			this.label2.TabIndex = 10;
			this.label2.Text = "Options";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Location = new System.Drawing.Point(13, 370);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(650, 2);
			this.label1.TabIndex = 9;
			// 
			// _ctrlHeaderImage
			// 
			this._ctrlHeaderImage.BackColor = System.Drawing.Color.White;
			this._ctrlHeaderImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this._ctrlHeaderImage.Dock = System.Windows.Forms.DockStyle.Top;
			this._ctrlHeaderImage.Image = ((System.Drawing.Image)(resources.GetObject("_ctrlHeaderImage.Image")));
			this._ctrlHeaderImage.Location = new System.Drawing.Point(0, 0);
			this._ctrlHeaderImage.Name = "_ctrlHeaderImage";
			this._ctrlHeaderImage.Size = new System.Drawing.Size(664, 92);
			this._ctrlHeaderImage.TabIndex = 8;
			this._ctrlHeaderImage.TabStop = false;
			// 
			// _btnStart
			// 
			this._btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnStart.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._btnStart.Location = new System.Drawing.Point(577, 383);
			this._btnStart.Name = "_btnStart";
			this._btnStart.Size = new System.Drawing.Size(75, 23);
			this._btnStart.TabIndex = 6;
			this._btnStart.Text = "Start";
			this._btnStart.UseVisualStyleBackColor = true;
			this._btnStart.Click += new System.EventHandler(this.Start_OnClick);
			// 
			// _btnCancel
			// 
			this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnCancel.Location = new System.Drawing.Point(13, 383);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(75, 23);
			this._btnCancel.TabIndex = 7;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			this._btnCancel.Click += new System.EventHandler(this.Cancel_OnClick);
			// 
			// _btnPrev
			// 
			this._btnPrev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this._btnPrev.Location = new System.Drawing.Point(496, 383);
			this._btnPrev.Name = "_btnPrev";
			this._btnPrev.Size = new System.Drawing.Size(75, 23);
			this._btnPrev.TabIndex = 13;
			this._btnPrev.Text = "<< Previous";
			this._btnPrev.UseVisualStyleBackColor = true;
			this._btnPrev.Click += new System.EventHandler(this.Prev_OnClick);
			// 
			// _ctrlSyncTimeToPC
			// 
			this._ctrlSyncTimeToPC.AutoSize = true;
			this._ctrlSyncTimeToPC.Location = new System.Drawing.Point(13, 128);
			this._ctrlSyncTimeToPC.Name = "_ctrlSyncTimeToPC";
			this._ctrlSyncTimeToPC.Size = new System.Drawing.Size(165, 17);
			this._ctrlSyncTimeToPC.TabIndex = 14;
			this._ctrlSyncTimeToPC.Text = "Synchronize Time to PC Time";
			this._ctrlSyncTimeToPC.UseVisualStyleBackColor = true;
			this._ctrlSyncTimeToPC.CheckedChanged += new System.EventHandler(this.SyncTime_OnCheckedChanged);
			// 
			// _ctrlGoOffline
			// 
			this._ctrlGoOffline.AutoSize = true;
			this._ctrlGoOffline.Location = new System.Drawing.Point(16, 287);
			this._ctrlGoOffline.Name = "_ctrlGoOffline";
			this._ctrlGoOffline.Size = new System.Drawing.Size(187, 17);
			this._ctrlGoOffline.TabIndex = 14;
			this._ctrlGoOffline.Text = "Go Offline After Wizard Completed";
			this._ctrlGoOffline.UseVisualStyleBackColor = true;
			this._ctrlGoOffline.CheckedChanged += new System.EventHandler(this.GoOffline_OnCheckedChanged);
			// 
			// _ctrlWriteConfig
			// 
			this._ctrlWriteConfig.AutoSize = true;
			this._ctrlWriteConfig.Location = new System.Drawing.Point(12, 241);
			this._ctrlWriteConfig.Name = "_ctrlWriteConfig";
			this._ctrlWriteConfig.Size = new System.Drawing.Size(164, 17);
			this._ctrlWriteConfig.TabIndex = 15;
			this._ctrlWriteConfig.TabStop = true;
			this._ctrlWriteConfig.Text = "Write Configuration to Device";
			this._ctrlWriteConfig.UseVisualStyleBackColor = true;
			this._ctrlWriteConfig.CheckedChanged += new System.EventHandler(this.WriteConfig_OnCheckedChanged);
			// 
			// _ctrlReadConfig
			// 
			this._ctrlReadConfig.AutoSize = true;
			this._ctrlReadConfig.Location = new System.Drawing.Point(12, 218);
			this._ctrlReadConfig.Name = "_ctrlReadConfig";
			this._ctrlReadConfig.Size = new System.Drawing.Size(176, 17);
			this._ctrlReadConfig.TabIndex = 15;
			this._ctrlReadConfig.TabStop = true;
			this._ctrlReadConfig.Text = "Read Configuration from Device";
			this._ctrlReadConfig.UseVisualStyleBackColor = true;
			this._ctrlReadConfig.CheckedChanged += new System.EventHandler(this.ReadConfig_OnCheckedChanged);
			// 
			// _ctrlBackup
			// 
			this._ctrlBackup.AutoSize = true;
			this._ctrlBackup.Location = new System.Drawing.Point(13, 151);
			this._ctrlBackup.Name = "_ctrlBackup";
			this._ctrlBackup.Size = new System.Drawing.Size(165, 17);
			this._ctrlBackup.TabIndex = 14;
			this._ctrlBackup.Text = "Backup Device Configuration";
			this._ctrlBackup.UseVisualStyleBackColor = true;
			this._ctrlBackup.CheckedChanged += new System.EventHandler(this.Backup_OnCheckedChanged);
			// 
			// _ctrlBackupPath
			// 
			this._ctrlBackupPath.Enabled = false;
			this._ctrlBackupPath.Location = new System.Drawing.Point(32, 192);
			this._ctrlBackupPath.Name = "_ctrlBackupPath";
			this._ctrlBackupPath.Size = new System.Drawing.Size(509, 20);
			this._ctrlBackupPath.TabIndex = 16;
			this._ctrlBackupPath.TextChanged += new System.EventHandler(this.BackupPath_OnTextChanged);
			// 
			// _btnBrowseForBackupPath
			// 
			this._btnBrowseForBackupPath.Enabled = false;
			this._btnBrowseForBackupPath.Location = new System.Drawing.Point(546, 191);
			this._btnBrowseForBackupPath.Name = "_btnBrowseForBackupPath";
			this._btnBrowseForBackupPath.Size = new System.Drawing.Size(26, 20);
			this._btnBrowseForBackupPath.TabIndex = 17;
			this._btnBrowseForBackupPath.Text = "...";
			this._btnBrowseForBackupPath.UseVisualStyleBackColor = true;
			this._btnBrowseForBackupPath.Click += new System.EventHandler(this.BrowseForBackupPath_OnClick);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(29, 171);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(100, 13);
			this.label4.TabIndex = 18;
			this.label4.Text = "Path to Backup File";
			// 
			// _ctrlWritingWarning
			// 
			this._ctrlWritingWarning.AutoSize = true;
			this._ctrlWritingWarning.BackColor = System.Drawing.SystemColors.Control;
			this._ctrlWritingWarning.ForeColor = System.Drawing.Color.Red;
			this._ctrlWritingWarning.Location = new System.Drawing.Point(182, 243);
			this._ctrlWritingWarning.Name = "_ctrlWritingWarning";
			this._ctrlWritingWarning.Size = new System.Drawing.Size(169, 13);
			this._ctrlWritingWarning.TabIndex = 19;
			this._ctrlWritingWarning.Text = "Writing a project is allowed only in ";
			this._ctrlWritingWarning.Visible = false;
			// 
			// _btnAdminMode
			// 
			this._btnAdminMode.BackColor = System.Drawing.SystemColors.Control;
			this._btnAdminMode.ForeColor = System.Drawing.Color.Red;
			this._btnAdminMode.Location = new System.Drawing.Point(357, 238);
			this._btnAdminMode.Name = "_btnAdminMode";
			this._btnAdminMode.Size = new System.Drawing.Size(75, 23);
			this._btnAdminMode.TabIndex = 20;
			this._btnAdminMode.Text = "Admin mode";
			this._btnAdminMode.UseVisualStyleBackColor = false;
			this._btnAdminMode.Visible = false;
			this._btnAdminMode.Click += new System.EventHandler(this.AdminMode_OnClick);
			// 
			// _ctrlResetBoard
			// 
			this._ctrlResetBoard.AutoSize = true;
			this._ctrlResetBoard.Location = new System.Drawing.Point(16, 310);
			this._ctrlResetBoard.Name = "_ctrlResetBoard";
			this._ctrlResetBoard.Size = new System.Drawing.Size(262, 17);
			this._ctrlResetBoard.TabIndex = 14;
			this._ctrlResetBoard.Text = "Reset Board After Connection and Delay Read for";
			this._ctrlResetBoard.UseVisualStyleBackColor = true;
			this._ctrlResetBoard.CheckedChanged += new System.EventHandler(this.RestartFirmware_OnCheckedChanged);
			// 
			// _ctrlAutodetectBaudrate
			// 
			this._ctrlAutodetectBaudrate.AutoSize = true;
			this._ctrlAutodetectBaudrate.Location = new System.Drawing.Point(16, 333);
			this._ctrlAutodetectBaudrate.Name = "_ctrlAutodetectBaudrate";
			this._ctrlAutodetectBaudrate.Size = new System.Drawing.Size(124, 17);
			this._ctrlAutodetectBaudrate.TabIndex = 14;
			this._ctrlAutodetectBaudrate.Text = "Autodetect Baudrate";
			this._ctrlAutodetectBaudrate.UseVisualStyleBackColor = true;
			this._ctrlAutodetectBaudrate.CheckedChanged += new System.EventHandler(this.AutodetectBaudrate_OnCheckedChanged);
			// 
			// _ctrlResetDelay
			// 
			this._ctrlResetDelay.Increment = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this._ctrlResetDelay.Location = new System.Drawing.Point(284, 309);
			this._ctrlResetDelay.Maximum = new decimal(new int[] {
            60000,
            0,
            0,
            0});
			this._ctrlResetDelay.Minimum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._ctrlResetDelay.Name = "_ctrlResetDelay";
			this._ctrlResetDelay.Size = new System.Drawing.Size(60, 20);
			this._ctrlResetDelay.TabIndex = 21;
			this._ctrlResetDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this._ctrlResetDelay.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
			this._ctrlResetDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ResetDelay_OnKeyPress);
			// 
			// _ctrlResetDelayLabel
			// 
			this._ctrlResetDelayLabel.AutoSize = true;
			this._ctrlResetDelayLabel.Location = new System.Drawing.Point(350, 311);
			this._ctrlResetDelayLabel.Name = "_ctrlResetDelayLabel";
			this._ctrlResetDelayLabel.Size = new System.Drawing.Size(20, 13);
			this._ctrlResetDelayLabel.TabIndex = 22;
			this._ctrlResetDelayLabel.Text = "ms";
			// 
			// Form2_Options
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(664, 411);
			this.Controls.Add(this._ctrlResetDelayLabel);
			this.Controls.Add(this._ctrlResetDelay);
			this.Controls.Add(this._btnAdminMode);
			this.Controls.Add(this._ctrlWritingWarning);
			this.Controls.Add(this.label4);
			this.Controls.Add(this._btnBrowseForBackupPath);
			this.Controls.Add(this._ctrlBackupPath);
			this.Controls.Add(this._ctrlReadConfig);
			this.Controls.Add(this._ctrlWriteConfig);
			this.Controls.Add(this._ctrlBackup);
			this.Controls.Add(this._ctrlAutodetectBaudrate);
			this.Controls.Add(this._ctrlResetBoard);
			this.Controls.Add(this._ctrlGoOffline);
			this.Controls.Add(this._ctrlSyncTimeToPC);
			this.Controls.Add(this._btnPrev);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this._ctrlHeaderImage);
			this.Controls.Add(this._btnStart);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "Form2_Options";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Options";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnClosing);
			this.Load += new System.EventHandler(this.OnLoad);
			((System.ComponentModel.ISupportInitialize)(this._ctrlHeaderImage)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._ctrlResetDelay)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		#endregion
	}
}
