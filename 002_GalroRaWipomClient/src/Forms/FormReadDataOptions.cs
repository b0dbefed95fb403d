/*
 * Shows a dialog that lets the user choose how logged records are read from a device and which
 * record types to include. Before showing it, the caller sets the public fields: the Use* flags,
 * the record counts, the log start and end times and the starting method. OnLoad runs on the
 * form's Load event and copies those fields into the controls, enabling only the options the
 * caller allowed. OK_OnClick writes the user's choice back into ReadDataMethod, RecordsNumber, the
 * date range and the record-type flags. Cancel skips that handler, so the fields keep the values
 * the caller set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
	public class FormReadDataOptions : Form
	{
		/// <summary>
		/// Serves as input and output: it picks the radio button checked on load, and OK overwrites
		/// it with the user's choice.
		/// </summary>
		public ReadLoggedDataMethod ReadDataMethod;
		public int RecordsNumber;
		public int TotalRecordsNumber;
		public int NewRecordsNumber;
		public DateTime StartDateRange;
		public DateTime EndDateRange;
		public bool UseNewRecordsOption;
		public bool UseLimitRecordsOption;
		public bool UseDateRangeOption;
		public bool UseRecordFilter;

		/// <summary>
		/// The record-type flags are read on load only when UseRecordFilter is set. OK always
		/// overwrites them from the checkboxes, so with the filter off all three come back false.
		/// </summary>
		public bool ReadDataRecords;
		public bool ReadAlarmRecords;
		public bool ReadEventRecords;

		/// <summary>
		/// These are shown only when UseLimitRecordsOption is set. A null value is shown as "Not
		/// Supported", and any other value is converted to local time first.
		/// </summary>
		public DateTime? StartLogTime;
		public DateTime? EndLogTime;
		private IContainer components;
		private Button _btnOK;
		private Button _btnCancel;
		private GroupBox groupBox1;
		private ComboBox _ctrlRecordsNumber;
		private RadioButton _rbtRange;
		private RadioButton _rbtNew;
		private RadioButton _rbtAll;
		private Label _rbtRangeRecords;
		private Label _ctrlTotalRecords;
		private DateTimePicker _ctrlEndDateRange;
		private DateTimePicker _ctrlStartDateRange;
		private Label label2;
		private Label label1;
		private RadioButton _rbtDates;
		private GroupBox groupBox2;
		private CheckBox _ctrlEventRecords;
		private CheckBox _ctrlAlarmRecords;
		private CheckBox _ctrlDataRecords;
		private Label label3;
		private Label label4;
		private Label label5;
		private Label _ctrlStartLogTime;
		private Label _ctrlEndLogTime;
		private GroupBox groupBox3;

		public FormReadDataOptions()
		{
			InitializeComponent();
			ReadDataMethod = ReadLoggedDataMethod.AllData;
			ReadDataRecords = true;
			ReadAlarmRecords = true;
			ReadEventRecords = true;
		}

		private void OnLoad(object sender, EventArgs e)
		{
			// Index 0 preselects "100" as the count for the last-N-records option.
			_ctrlRecordsNumber.SelectedIndex = 0;

			if (UseLimitRecordsOption)
			{
				_ctrlTotalRecords.Text = TotalRecordsNumber.ToString();
				if (StartLogTime == null)
					_ctrlStartLogTime.Text = "Not Supported";
				else
					_ctrlStartLogTime.Text = StartLogTime.Value.ToLocalTime().ToString("yyyy/MM/dd HH:mm");

				if (EndLogTime == null)
					_ctrlEndLogTime.Text = "Not Supported";
				else
					_ctrlEndLogTime.Text = EndLogTime.Value.ToLocalTime().ToString("yyyy/MM/dd HH:mm");

				_rbtRange.Enabled = true;
				_ctrlRecordsNumber.Enabled = true;
				_rbtRangeRecords.Enabled = true;
				// The count is added to the label, so a NewRecordsNumber of 42 shows "Read Only
				// New Records ( 42 records )".
				_rbtNew.Text = "Read Only New Records ( " + NewRecordsNumber.ToString() + " records )";
			}
			else
			{
				_ctrlTotalRecords.Text = "";
				_rbtRange.Enabled = false;
				_ctrlRecordsNumber.Enabled = false;
				_rbtRangeRecords.Enabled = false;
				_rbtNew.Text = "Read Only New Records";
			}

			_rbtNew.Enabled = UseNewRecordsOption;

			if (UseDateRangeOption)
			{
				_rbtDates.Enabled = true;
				_ctrlStartDateRange.Enabled = true;
				_ctrlEndDateRange.Enabled = true;
				// The default range covers yesterday and today: if run on day D, the start is D-1
				// 00:00:00 and the end is D 23:59:59.
				DateTime now = DateTime.Now;
				_ctrlEndDateRange.Value = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);

				now = now.AddDays(-1);
				_ctrlStartDateRange.Value = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
			}
			else
			{
				_rbtDates.Enabled = false;
				_ctrlStartDateRange.Enabled = false;
				_ctrlEndDateRange.Enabled = false;
			}

			// An unlisted method falls to Read All. A method whose radio button was disabled above
			// is still checked here.
			switch(ReadDataMethod)
			{
				case ReadLoggedDataMethod.AllData:
				default:
					_rbtAll.Checked = true;
					break;
				case ReadLoggedDataMethod.FromLastReadRecord:
					_rbtNew.Checked = true;
					break;
				case ReadLoggedDataMethod.NLastRecords:
					_rbtRange.Checked = true;
					break;
				case ReadLoggedDataMethod.DateRange:
					_rbtDates.Checked = true;
					break;
			}

			if (UseRecordFilter)
			{
				_ctrlDataRecords.Checked = ReadDataRecords;
				_ctrlAlarmRecords.Checked = ReadAlarmRecords;
				_ctrlEventRecords.Checked = ReadEventRecords;
			}
			else
			{
				_ctrlDataRecords.Checked = false;
				_ctrlAlarmRecords.Checked = false;
				_ctrlEventRecords.Checked = false;
				_ctrlDataRecords.Enabled = false;
				_ctrlAlarmRecords.Enabled = false;
				_ctrlEventRecords.Enabled = false;
			}
		}

		private void OK_OnClick(object sender, EventArgs e)
		{
			if (_rbtAll.Checked)
			{
				ReadDataMethod = ReadLoggedDataMethod.AllData;
			}
			if (_rbtNew.Checked)
			{
				ReadDataMethod = ReadLoggedDataMethod.FromLastReadRecord;
			}
			if (_rbtRange.Checked)
			{
				ReadDataMethod = ReadLoggedDataMethod.NLastRecords;
				RecordsNumber = 0;
				int value;
				// Spaces are removed so that list items such as "10 000" parse as 10000. If the
				// typed text does not parse, RecordsNumber stays 0.
				if (Int32.TryParse(_ctrlRecordsNumber.Text.Replace(" ", ""), out value))
				{
					RecordsNumber = value;
				}
			}
			if (_rbtDates.Checked)
			{
				ReadDataMethod = ReadLoggedDataMethod.DateRange;
				StartDateRange = _ctrlStartDateRange.Value;
				EndDateRange = _ctrlEndDateRange.Value;
			}

			ReadDataRecords = _ctrlDataRecords.Checked;
			ReadAlarmRecords = _ctrlAlarmRecords.Checked;
			ReadEventRecords = _ctrlEventRecords.Checked;
		}

		/// <summary>
		/// Clicking the count box selects the last-N-records option, so choosing a count also
		/// chooses that mode.
		/// </summary>
		private void RecordsNumber_OnClick(object sender, EventArgs e)
		{
			_rbtRange.Checked = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this._btnOK = new Button();
			this._btnCancel = new Button();
			this.groupBox1 = new GroupBox();
			this._ctrlEndDateRange = new DateTimePicker();
			this._ctrlStartDateRange = new DateTimePicker();
			this.label2 = new Label();
			this.label1 = new Label();
			this._rbtRangeRecords = new Label();
			this._ctrlRecordsNumber = new ComboBox();
			this._rbtDates = new RadioButton();
			this._rbtRange = new RadioButton();
			this._rbtNew = new RadioButton();
			this._rbtAll = new RadioButton();
			this._ctrlTotalRecords = new Label();
			this.groupBox2 = new GroupBox();
			this._ctrlEventRecords = new CheckBox();
			this._ctrlAlarmRecords = new CheckBox();
			this._ctrlDataRecords = new CheckBox();
			this.label3 = new Label();
			this.label4 = new Label();
			this.label5 = new Label();
			this._ctrlStartLogTime = new Label();
			this._ctrlEndLogTime = new Label();
			this.groupBox3 = new GroupBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnOK
			// 
			this._btnOK.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._btnOK.DialogResult = DialogResult.OK;
			this._btnOK.Location = new Point(426, 10);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new Size(98, 29);
			this._btnOK.TabIndex = 5;
			this._btnOK.Text = "OK";
			this._btnOK.UseVisualStyleBackColor = true;
			this._btnOK.Click += new EventHandler(this.OK_OnClick);
			// 
			// _btnCancel
			// 
			this._btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this._btnCancel.DialogResult = DialogResult.Cancel;
			this._btnCancel.Location = new Point(426, 45);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(98, 29);
			this._btnCancel.TabIndex = 6;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._ctrlEndDateRange);
			this.groupBox1.Controls.Add(this._ctrlStartDateRange);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this._rbtRangeRecords);
			this.groupBox1.Controls.Add(this._ctrlRecordsNumber);
			this.groupBox1.Controls.Add(this._rbtDates);
			this.groupBox1.Controls.Add(this._rbtRange);
			this.groupBox1.Controls.Add(this._rbtNew);
			this.groupBox1.Controls.Add(this._rbtAll);
			this.groupBox1.Location = new Point(9, 10);
			this.groupBox1.Margin = new Padding(2);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Padding = new Padding(2);
			this.groupBox1.Size = new Size(254, 203);
			this.groupBox1.TabIndex = 7;
			this.groupBox1.TabStop = false;
			// 
			// _ctrlEndDateRange
			// 
			this._ctrlEndDateRange.CustomFormat = "yyyy-MM-dd HH:mm";
			this._ctrlEndDateRange.Format = DateTimePickerFormat.Custom;
			this._ctrlEndDateRange.Location = new Point(82, 164);
			this._ctrlEndDateRange.Name = "_ctrlEndDateRange";
			this._ctrlEndDateRange.Size = new Size(142, 20);
			this._ctrlEndDateRange.TabIndex = 5;
			// 
			// _ctrlStartDateRange
			// 
			this._ctrlStartDateRange.CustomFormat = "yyyy-MM-dd HH:mm";
			this._ctrlStartDateRange.DropDownAlign = LeftRightAlignment.Right;
			this._ctrlStartDateRange.Format = DateTimePickerFormat.Custom;
			this._ctrlStartDateRange.Location = new Point(82, 138);
			this._ctrlStartDateRange.Name = "_ctrlStartDateRange";
			this._ctrlStartDateRange.Size = new Size(142, 20);
			this._ctrlStartDateRange.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new Point(25, 170);
			this.label2.Name = "label2";
			this.label2.Size = new Size(20, 13);
			this.label2.TabIndex = 4;
			this.label2.Text = "To";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new Point(25, 144);
			this.label1.Name = "label1";
			this.label1.Size = new Size(30, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "From";
			// 
			// _rbtRangeRecords
			// 
			this._rbtRangeRecords.AutoSize = true;
			this._rbtRangeRecords.Location = new Point(182, 86);
			this._rbtRangeRecords.Name = "_rbtRangeRecords";
			this._rbtRangeRecords.Size = new Size(42, 13);
			this._rbtRangeRecords.TabIndex = 4;
			this._rbtRangeRecords.Text = "records";
			// 
			// _ctrlRecordsNumber
			// 
			this._ctrlRecordsNumber.FormattingEnabled = true;
			this._ctrlRecordsNumber.Items.AddRange(new object[] {
				"100",
				"500",
				"1000",
				"5000",
				"10 000",
				"15 000",
				"20 000",
				"25 000"});
			this._ctrlRecordsNumber.Location = new Point(82, 81);
			this._ctrlRecordsNumber.Margin = new Padding(2);
			this._ctrlRecordsNumber.Name = "_ctrlRecordsNumber";
			this._ctrlRecordsNumber.Size = new Size(95, 21);
			this._ctrlRecordsNumber.TabIndex = 3;
			this._ctrlRecordsNumber.Click += new EventHandler(this.RecordsNumber_OnClick);
			// 
			// _rbtDates
			// 
			this._rbtDates.AutoSize = true;
			this._rbtDates.Enabled = false;
			this._rbtDates.Location = new Point(4, 116);
			this._rbtDates.Margin = new Padding(2);
			this._rbtDates.Name = "_rbtDates";
			this._rbtDates.Size = new Size(112, 17);
			this._rbtDates.TabIndex = 2;
			this._rbtDates.TabStop = true;
			this._rbtDates.Text = "Read Date Range";
			this._rbtDates.UseVisualStyleBackColor = true;
			// 
			// _rbtRange
			// 
			this._rbtRange.AutoSize = true;
			this._rbtRange.Enabled = false;
			this._rbtRange.Location = new Point(4, 82);
			this._rbtRange.Margin = new Padding(2);
			this._rbtRange.Name = "_rbtRange";
			this._rbtRange.Size = new Size(74, 17);
			this._rbtRange.TabIndex = 2;
			this._rbtRange.TabStop = true;
			this._rbtRange.Text = "Read Last";
			this._rbtRange.UseVisualStyleBackColor = true;
			// 
			// _rbtNew
			// 
			this._rbtNew.AutoSize = true;
			this._rbtNew.Location = new Point(4, 49);
			this._rbtNew.Margin = new Padding(2);
			this._rbtNew.Name = "_rbtNew";
			this._rbtNew.Size = new Size(143, 17);
			this._rbtNew.TabIndex = 1;
			this._rbtNew.TabStop = true;
			this._rbtNew.Text = "Read Only New Records";
			this._rbtNew.UseVisualStyleBackColor = true;
			// 
			// _rbtAll
			// 
			this._rbtAll.AutoSize = true;
			this._rbtAll.Location = new Point(4, 17);
			this._rbtAll.Margin = new Padding(2);
			this._rbtAll.Name = "_rbtAll";
			this._rbtAll.Size = new Size(108, 17);
			this._rbtAll.TabIndex = 0;
			this._rbtAll.TabStop = true;
			this._rbtAll.Text = "Read All Records";
			this._rbtAll.UseVisualStyleBackColor = true;
			// 
			// _ctrlTotalRecords
			// 
			this._ctrlTotalRecords.BorderStyle = BorderStyle.Fixed3D;
			this._ctrlTotalRecords.Location = new Point(92, 24);
			this._ctrlTotalRecords.Name = "_ctrlTotalRecords";
			this._ctrlTotalRecords.Size = new Size(132, 24);
			this._ctrlTotalRecords.TabIndex = 4;
			this._ctrlTotalRecords.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._ctrlEventRecords);
			this.groupBox2.Controls.Add(this._ctrlAlarmRecords);
			this.groupBox2.Controls.Add(this._ctrlDataRecords);
			this.groupBox2.Location = new Point(268, 10);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new Size(143, 203);
			this.groupBox2.TabIndex = 8;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Record Types";
			// 
			// _ctrlEventRecords
			// 
			this._ctrlEventRecords.AutoSize = true;
			this._ctrlEventRecords.Checked = true;
			this._ctrlEventRecords.CheckState = CheckState.Checked;
			this._ctrlEventRecords.Location = new Point(8, 66);
			this._ctrlEventRecords.Name = "_ctrlEventRecords";
			this._ctrlEventRecords.Size = new Size(59, 17);
			this._ctrlEventRecords.TabIndex = 0;
			this._ctrlEventRecords.Text = "Events";
			this._ctrlEventRecords.UseVisualStyleBackColor = true;
			// 
			// _ctrlAlarmRecords
			// 
			this._ctrlAlarmRecords.AutoSize = true;
			this._ctrlAlarmRecords.Checked = true;
			this._ctrlAlarmRecords.CheckState = CheckState.Checked;
			this._ctrlAlarmRecords.Location = new Point(8, 43);
			this._ctrlAlarmRecords.Name = "_ctrlAlarmRecords";
			this._ctrlAlarmRecords.Size = new Size(52, 17);
			this._ctrlAlarmRecords.TabIndex = 0;
			this._ctrlAlarmRecords.Text = "Alarm";
			this._ctrlAlarmRecords.UseVisualStyleBackColor = true;
			// 
			// _ctrlDataRecords
			// 
			this._ctrlDataRecords.AutoSize = true;
			this._ctrlDataRecords.Checked = true;
			this._ctrlDataRecords.CheckState = CheckState.Checked;
			this._ctrlDataRecords.Location = new Point(8, 20);
			this._ctrlDataRecords.Name = "_ctrlDataRecords";
			this._ctrlDataRecords.Size = new Size(49, 17);
			this._ctrlDataRecords.TabIndex = 0;
			this._ctrlDataRecords.Text = "Data";
			this._ctrlDataRecords.UseVisualStyleBackColor = true;
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new Point(6, 54);
			this.label3.Name = "label3";
			this.label3.Size = new Size(61, 13);
			this.label3.TabIndex = 4;
			this.label3.Text = "Start Time: ";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new Point(6, 78);
			this.label4.Name = "label4";
			this.label4.Size = new Size(58, 13);
			this.label4.TabIndex = 4;
			this.label4.Text = "End Time: ";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new Point(6, 30);
			this.label5.Name = "label5";
			this.label5.Size = new Size(80, 13);
			this.label5.TabIndex = 4;
			this.label5.Text = "Total Records: ";
			// 
			// _ctrlStartLogTime
			// 
			this._ctrlStartLogTime.BorderStyle = BorderStyle.Fixed3D;
			this._ctrlStartLogTime.Location = new Point(92, 48);
			this._ctrlStartLogTime.Name = "_ctrlStartLogTime";
			this._ctrlStartLogTime.Size = new Size(132, 24);
			this._ctrlStartLogTime.TabIndex = 4;
			this._ctrlStartLogTime.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// _ctrlEndLogTime
			// 
			this._ctrlEndLogTime.BorderStyle = BorderStyle.Fixed3D;
			this._ctrlEndLogTime.Location = new Point(92, 72);
			this._ctrlEndLogTime.Name = "_ctrlEndLogTime";
			this._ctrlEndLogTime.Size = new Size(132, 24);
			this._ctrlEndLogTime.TabIndex = 4;
			this._ctrlEndLogTime.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.label5);
			this.groupBox3.Controls.Add(this._ctrlTotalRecords);
			this.groupBox3.Controls.Add(this._ctrlStartLogTime);
			this.groupBox3.Controls.Add(this.label4);
			this.groupBox3.Controls.Add(this._ctrlEndLogTime);
			this.groupBox3.Controls.Add(this.label3);
			this.groupBox3.Location = new Point(9, 219);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new Size(254, 112);
			this.groupBox3.TabIndex = 9;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Device Log Info";
			// 
			// FormReadDataOptions
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(536, 343);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Margin = new Padding(2);
			this.Name = "FormReadDataOptions";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Read data Options";
			this.Load += new EventHandler(this.OnLoad);
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
