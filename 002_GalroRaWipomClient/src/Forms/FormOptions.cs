/*
 * Options dialog. The caller sets the six public properties, shows the form modally, and reads
 * them back when it returns OK. OnLoad copies the properties into the controls, and Save copies
 * them back, converting the session limit between seconds and whole minutes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GalroRa.WipomClient.Forms {

	public class FormOptions : Form {
		private IContainer components;
		private CheckBox _ctrlSoftwareUpdateEnabled;
		private CheckBox _ctrlFirmwareUpdateEnabled;
		private Button _btnCancel;
		private Button _btnSave;
		private CheckBox _ctrlAutoSync;
		private TabControl tabOptions;
		private TabPage tabGeneralPage;
		private TabPage tabPage1;
		private NumericUpDown _ctrlMinutes;
		private Label label1;
		private Label label3;
		private NumericUpDown _ctrlSerialTimeout;
		private Label label7;
		private Label label8;
		private NumericUpDown _ctrlTcpReadTimeout;
		private Label label5;
		private Label label6;
		private NumericUpDown _ctrlTcpConnTimeout;
		private Label label2;
		private Label label4;

		public bool SoftwareUpdateEnabled { get; set; }

		public bool FirmwareUpdateEnabled { get; set; }

		public int TCPSessionLimit { get; set; }

		public int TCPConnectTimeout { get; set; }

		public int TCPReadTimeout { get; set; }

		public int SerialReadTimeout { get; set; }

		public FormOptions() {
			InitializeComponent();
		}

		void OnLoad(object sender, EventArgs e) {
			_ctrlFirmwareUpdateEnabled.Checked = FirmwareUpdateEnabled;
			_ctrlSoftwareUpdateEnabled.Checked = SoftwareUpdateEnabled;

			// Only the minutes part of the span is used. Example: 300 s gives 5, 90 s gives 1.
			// Setting a NumericUpDown value outside its Minimum..Maximum range (1–10 here,
			// 1–100000 for the timeouts) throws.
			TimeSpan ts = TimeSpan.FromSeconds(TCPSessionLimit);
			_ctrlMinutes.Value = (Decimal) ts.Minutes;
			_ctrlTcpConnTimeout.Value = (Decimal) TCPConnectTimeout;
			_ctrlTcpReadTimeout.Value = (Decimal) TCPReadTimeout;
			_ctrlSerialTimeout.Value = (Decimal) SerialReadTimeout;
		}

		void Save_OnClick(object sender, EventArgs e) {
			FirmwareUpdateEnabled = _ctrlFirmwareUpdateEnabled.Checked;
			SoftwareUpdateEnabled = _ctrlSoftwareUpdateEnabled.Checked;

			// Minutes become seconds. Example: 5 gives 300.
			TCPSessionLimit = (Int32) (_ctrlMinutes.Value * 60);
			TCPConnectTimeout = (Int32) _ctrlTcpConnTimeout.Value;
			TCPReadTimeout = (Int32) _ctrlTcpReadTimeout.Value;
			SerialReadTimeout = (Int32) _ctrlSerialTimeout.Value;

			// Setting DialogResult closes the modal dialog. Cancel closes it through its own
			// DialogResult, without copying any values.
			DialogResult = DialogResult.OK;
		}

		void UpDownInteger_OnKeyPress(object sender, KeyPressEventArgs e) {
			// Allow only digits and control keys.  Others will be blocked.
			if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar))) {
				// This blocks the minus sign and the decimal separator, but Backspace still works
				// because it counts as a control key.
				e.Handled = true;
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this._ctrlSoftwareUpdateEnabled = new CheckBox();
			this._ctrlFirmwareUpdateEnabled = new CheckBox();
			this._btnCancel = new Button();
			this._btnSave = new Button();
			this._ctrlAutoSync = new CheckBox();
			this.tabOptions = new TabControl();
			this.tabGeneralPage = new TabPage();
			this.tabPage1 = new TabPage();
			this._ctrlSerialTimeout = new NumericUpDown();
			this.label7 = new Label();
			this.label8 = new Label();
			this._ctrlTcpReadTimeout = new NumericUpDown();
			this.label5 = new Label();
			this.label6 = new Label();
			this._ctrlTcpConnTimeout = new NumericUpDown();
			this.label2 = new Label();
			this.label4 = new Label();
			this._ctrlMinutes = new NumericUpDown();
			this.label3 = new Label();
			this.label1 = new Label();
			this.tabOptions.SuspendLayout();
			this.tabGeneralPage.SuspendLayout();
			this.tabPage1.SuspendLayout();
			((ISupportInitialize) this._ctrlSerialTimeout).BeginInit();
			((ISupportInitialize) this._ctrlTcpReadTimeout).BeginInit();
			((ISupportInitialize) this._ctrlTcpConnTimeout).BeginInit();
			((ISupportInitialize) this._ctrlMinutes).BeginInit();
			this.SuspendLayout();
			//
			// _ctrlSoftwareUpdateEnabled
			//
			this._ctrlSoftwareUpdateEnabled.AutoSize = true;
			this._ctrlSoftwareUpdateEnabled.Location = new Point(27, 23);
			this._ctrlSoftwareUpdateEnabled.Margin = new Padding(4);
			this._ctrlSoftwareUpdateEnabled.Name = "_ctrlSoftwareUpdateEnabled";
			this._ctrlSoftwareUpdateEnabled.Size = new Size(301, 19);
			this._ctrlSoftwareUpdateEnabled.TabIndex = 1;
			this._ctrlSoftwareUpdateEnabled.Text = "Check for software update on start";
			this._ctrlSoftwareUpdateEnabled.UseVisualStyleBackColor = true;
			//
			// _ctrlFirmwareUpdateEnabled
			//
			this._ctrlFirmwareUpdateEnabled.AutoSize = true;
			this._ctrlFirmwareUpdateEnabled.Location = new Point(26, 51);
			this._ctrlFirmwareUpdateEnabled.Margin = new Padding(4);
			this._ctrlFirmwareUpdateEnabled.Name = "_ctrlFirmwareUpdateEnabled";
			this._ctrlFirmwareUpdateEnabled.Size = new Size(317, 19);
			this._ctrlFirmwareUpdateEnabled.TabIndex = 2;
			this._ctrlFirmwareUpdateEnabled.Text = "Check for firmware update on Connect";
			this._ctrlFirmwareUpdateEnabled.UseVisualStyleBackColor = true;
			//
			// _btnCancel
			//
			this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(211, 229);
			this._btnCancel.Margin = new Padding(4);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(100, 26);
			this._btnCancel.TabIndex = 4;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			//
			// _btnSave
			//
			this._btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this._btnSave.Location = new Point(319, 229);
			this._btnSave.Margin = new Padding(4);
			this._btnSave.Name = "_btnSave";
			this._btnSave.Size = new Size(100, 26);
			this._btnSave.TabIndex = 3;
			this._btnSave.Text = "Save";
			this._btnSave.UseVisualStyleBackColor = true;
			this._btnSave.Click += new EventHandler(this.Save_OnClick);
			//
			// _ctrlAutoSync
			//
			this._ctrlAutoSync.AutoSize = true;
			this._ctrlAutoSync.Location = new Point(26, 80);
			this._ctrlAutoSync.Margin = new Padding(4);
			this._ctrlAutoSync.Name = "_ctrlAutoSync";
			this._ctrlAutoSync.Size = new Size(221, 19);
			this._ctrlAutoSync.TabIndex = 2;
			this._ctrlAutoSync.Text = "Auto Synchronize Changes";
			this._ctrlAutoSync.UseVisualStyleBackColor = true;
			this._ctrlAutoSync.Visible = false;
			//
			// tabOptions
			//
			this.tabOptions.Controls.Add(this.tabGeneralPage);
			this.tabOptions.Controls.Add(this.tabPage1);
			this.tabOptions.Location = new Point(12, 12);
			this.tabOptions.Name = "tabOptions";
			this.tabOptions.SelectedIndex = 0;
			this.tabOptions.Size = new Size(411, 210);
			this.tabOptions.TabIndex = 5;
			//
			// tabGeneralPage
			//
			this.tabGeneralPage.BackColor = SystemColors.Control;
			this.tabGeneralPage.Controls.Add(this._ctrlSoftwareUpdateEnabled);
			this.tabGeneralPage.Controls.Add(this._ctrlFirmwareUpdateEnabled);
			this.tabGeneralPage.Controls.Add(this._ctrlAutoSync);
			this.tabGeneralPage.Location = new Point(4, 25);
			this.tabGeneralPage.Name = "tabGeneralPage";
			this.tabGeneralPage.Padding = new Padding(3);
			this.tabGeneralPage.Size = new Size(403, 181);
			this.tabGeneralPage.TabIndex = 0;
			this.tabGeneralPage.Text = "General";
			//
			// tabPage1
			//
			this.tabPage1.Controls.Add(this._ctrlSerialTimeout);
			this.tabPage1.Controls.Add(this.label7);
			this.tabPage1.Controls.Add(this.label8);
			this.tabPage1.Controls.Add(this._ctrlTcpReadTimeout);
			this.tabPage1.Controls.Add(this.label5);
			this.tabPage1.Controls.Add(this.label6);
			this.tabPage1.Controls.Add(this._ctrlTcpConnTimeout);
			this.tabPage1.Controls.Add(this.label2);
			this.tabPage1.Controls.Add(this.label4);
			this.tabPage1.Controls.Add(this._ctrlMinutes);
			this.tabPage1.Controls.Add(this.label3);
			this.tabPage1.Controls.Add(this.label1);
			this.tabPage1.Location = new Point(4, 25);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new Padding(3);
			this.tabPage1.Size = new Size(403, 181);
			this.tabPage1.TabIndex = 1;
			this.tabPage1.Text = "Communications";
			this.tabPage1.UseVisualStyleBackColor = true;
			//
			// _ctrlSerialTimeout
			//
			this._ctrlSerialTimeout.Location = new Point(175, 116);
			this._ctrlSerialTimeout.Maximum = 100000;
			this._ctrlSerialTimeout.Minimum = 1;
			this._ctrlSerialTimeout.Name = "_ctrlSerialTimeout";
			this._ctrlSerialTimeout.Size = new Size(87, 25);
			this._ctrlSerialTimeout.TabIndex = 10;
			this._ctrlSerialTimeout.TextAlign = HorizontalAlignment.Right;
			this._ctrlSerialTimeout.Value = 5;
			this._ctrlSerialTimeout.KeyPress += new KeyPressEventHandler(this.UpDownInteger_OnKeyPress);
			//
			// label7
			//
			this.label7.AutoSize = true;
			this.label7.Location = new Point(272, 118);
			this.label7.Name = "label7";
			this.label7.Size = new Size(23, 15);
			this.label7.TabIndex = 11;
			this.label7.Text = "ms";
			//
			// label8
			//
			this.label8.AutoSize = true;
			this.label8.Location = new Point(27, 118);
			this.label8.Name = "label8";
			this.label8.Size = new Size(183, 15);
			this.label8.TabIndex = 12;
			this.label8.Text = "Serial Read Timeout:  ";
			//
			// _ctrlTcpReadTimeout
			//
			this._ctrlTcpReadTimeout.Location = new Point(175, 86);
			this._ctrlTcpReadTimeout.Maximum = 100000;
			this._ctrlTcpReadTimeout.Minimum = 1;
			this._ctrlTcpReadTimeout.Name = "_ctrlTcpReadTimeout";
			this._ctrlTcpReadTimeout.Size = new Size(87, 25);
			this._ctrlTcpReadTimeout.TabIndex = 7;
			this._ctrlTcpReadTimeout.TextAlign = HorizontalAlignment.Right;
			this._ctrlTcpReadTimeout.Value = 5;
			this._ctrlTcpReadTimeout.KeyPress += new KeyPressEventHandler(this.UpDownInteger_OnKeyPress);
			//
			// label5
			//
			this.label5.AutoSize = true;
			this.label5.Location = new Point(272, 88);
			this.label5.Name = "label5";
			this.label5.Size = new Size(23, 15);
			this.label5.TabIndex = 8;
			this.label5.Text = "ms";
			//
			// label6
			//
			this.label6.AutoSize = true;
			this.label6.Location = new Point(27, 88);
			this.label6.Name = "label6";
			this.label6.Size = new Size(159, 15);
			this.label6.TabIndex = 9;
			this.label6.Text = "TCP Read Timeout:  ";
			//
			// _ctrlTcpConnTimeout
			//
			this._ctrlTcpConnTimeout.Location = new Point(175, 56);
			this._ctrlTcpConnTimeout.Maximum = 100000;
			this._ctrlTcpConnTimeout.Minimum = 1;
			this._ctrlTcpConnTimeout.Name = "_ctrlTcpConnTimeout";
			this._ctrlTcpConnTimeout.Size = new Size(87, 25);
			this._ctrlTcpConnTimeout.TabIndex = 4;
			this._ctrlTcpConnTimeout.TextAlign = HorizontalAlignment.Right;
			this._ctrlTcpConnTimeout.Value = 5;
			this._ctrlTcpConnTimeout.KeyPress += new KeyPressEventHandler(this.UpDownInteger_OnKeyPress);
			//
			// label2
			//
			this.label2.AutoSize = true;
			this.label2.Location = new Point(272, 58);
			this.label2.Name = "label2";
			this.label2.Size = new Size(23, 15);
			this.label2.TabIndex = 5;
			this.label2.Text = "ms";
			//
			// label4
			//
			this.label4.AutoSize = true;
			this.label4.Location = new Point(27, 58);
			this.label4.Name = "label4";
			this.label4.Size = new Size(183, 15);
			this.label4.TabIndex = 6;
			this.label4.Text = "TCP Connect Timeout:  ";
			//
			// _ctrlMinutes
			//
			this._ctrlMinutes.Location = new Point(175, 21);
			this._ctrlMinutes.Maximum = 10;
			this._ctrlMinutes.Minimum = 1;
			this._ctrlMinutes.Name = "_ctrlMinutes";
			this._ctrlMinutes.Size = new Size(51, 25);
			this._ctrlMinutes.TabIndex = 1;
			this._ctrlMinutes.TextAlign = HorizontalAlignment.Right;
			this._ctrlMinutes.Value = 5;
			this._ctrlMinutes.KeyPress += new KeyPressEventHandler(this.UpDownInteger_OnKeyPress);
			//
			// label3
			//
			this.label3.AutoSize = true;
			this.label3.Location = new Point(231, 23);
			this.label3.Name = "label3";
			this.label3.Size = new Size(31, 15);
			this.label3.TabIndex = 3;
			this.label3.Text = "min";
			//
			// label1
			//
			this.label1.AutoSize = true;
			this.label1.Location = new Point(27, 23);
			this.label1.Name = "label1";
			this.label1.Size = new Size(167, 15);
			this.label1.TabIndex = 3;
			this.label1.Text = "TCP session limit:  ";
			//
			// FormOptions
			//
			this.AcceptButton = this._btnSave;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new Size(434, 268);
			this.Controls.Add(this.tabOptions);
			this.Controls.Add(this._btnSave);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Margin = new Padding(4);
			this.Name = "FormOptions";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Options";
			this.Load += new EventHandler(this.OnLoad);
			this.tabOptions.ResumeLayout(false);
			this.tabGeneralPage.ResumeLayout(false);
			this.tabGeneralPage.PerformLayout();
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			((ISupportInitialize) this._ctrlSerialTimeout).EndInit();
			((ISupportInitialize) this._ctrlTcpReadTimeout).EndInit();
			((ISupportInitialize) this._ctrlTcpConnTimeout).EndInit();
			((ISupportInitialize) this._ctrlMinutes).EndInit();
			this.ResumeLayout(false);
		}
	}
}
