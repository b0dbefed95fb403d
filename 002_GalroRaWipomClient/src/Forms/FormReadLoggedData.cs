/*
 * Shows progress while logged records are read: a record count, the time of the last record, a
 * title and an optional red error line. UpdateData, UpdateErrorText and UpdateTitleText can be
 * called from any thread, because each queues itself onto the UI thread with BeginInvoke. If the
 * caller sets TotalRecords above zero before the form loads, OnLoad puts a ProgressBar in place of
 * the static progress picture. The Cancel button only raises IsCanceled and does not close the
 * form. Closing is refused unless cancel was already requested or DialogResult is Abort or OK, and
 * every close attempt sets IsCanceled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.WinMLib;

namespace GalroRa.WipomClient.Forms
{
    public class FormReadLoggedData : Form
    {
        private ProgressBar _ctrlProgressBar;
        private IContainer components;
        private Label label1;
        private Label _ctrlTitle;
        private PictureBox _StaticProgressImage;
        private Button _btnCancel;
        private Label _ctrlRecordsCount;
        private Label _ctrlLastRecordTime;
        private Label label3;
        private Label label4;
        private Label _ctrlErrorText;

        /// <summary>
        /// Set by the Cancel button and by every close attempt, and never cleared afterwards.
        /// </summary>
        public bool IsCanceled { get; set; }

        public int TotalRecords { get; set; }

        public FormReadLoggedData()
        {
            InitializeComponent();

            IsCanceled = false;
            // -1 means the total is unknown, so no progress bar is created and the count is shown
            // without a denominator.
            TotalRecords = -1;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // Zero or a negative total keeps the animated picture instead of a bar.
            if (TotalRecords > 0)
            {
                _ctrlProgressBar = new ProgressBar
                {
                    Location = _StaticProgressImage.Location,
                    Size = _StaticProgressImage.Size,
                    Visible = true,
                    Minimum = 0,
                    Maximum = TotalRecords,
                    Value = 0,
                };
                Controls.Add(_ctrlProgressBar);
                _StaticProgressImage.Visible = false;
            }
        }

        private void Cancel_OnClick(object sender, EventArgs e)
        {
            IsCanceled = true;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // A user close with any other result, such as the title-bar close, is refused the
            // first time, but the line below still sets IsCanceled, so the next close attempt goes
            // through.
            if (!IsCanceled && (DialogResult != DialogResult.Abort) && (DialogResult != DialogResult.OK))
            {
                e.Cancel = true;
            }
            IsCanceled = true;
        }
        public void UpdateData(int RecordsCount, DateTimeSimple LastRecordTime)
        {
            if (InvokeRequired)
            {
                // BeginInvoke queues the call, so a worker thread does not wait for the UI update.
                BeginInvoke(new MethodInvoker(() => { UpdateData(RecordsCount, LastRecordTime); }));
                return;
            }
            if (TotalRecords < 0)
            {
                _ctrlRecordsCount.Text = $@"{RecordsCount}";
            }
            else
            {
                _ctrlRecordsCount.Text = $@"{RecordsCount} / {TotalRecords}";
                // Only the bar value is clamped, because ProgressBar.Value throws above Maximum.
                // The label keeps the real count, so 120 read of 100 shows "120 / 100" with a full
                // bar.
                if (RecordsCount > TotalRecords)
                {
                    RecordsCount = TotalRecords;
                }
                if (_ctrlProgressBar != null)
                {
                    // TotalRecords may change after load, so Maximum is resynchronised before the
                    // value is set.
                    if (_ctrlProgressBar.Maximum != TotalRecords)
                    {
                        _ctrlProgressBar.Maximum = TotalRecords;
                    }
                    _ctrlProgressBar.Value = RecordsCount;
                }
            }
            _ctrlLastRecordTime.Text = $@"{LastRecordTime.Month:00}/{LastRecordTime.Day:00}/{LastRecordTime.Year:0000} {LastRecordTime.Hour:00}:{LastRecordTime.Minute:00}:{LastRecordTime.Second:00}";
        }
        public void UpdateErrorText(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { UpdateErrorText(msg); }));
                return;
            }

            _ctrlErrorText.Text = msg;
            // A null message hides the error line, while any other string, including an empty one,
            // shows it.
            _ctrlErrorText.Visible = msg != null;
        }
        public void UpdateTitleText(string msg)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => { UpdateTitleText(msg); }));
                return;
            }

            _ctrlTitle.Text = msg;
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
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormReadLoggedData));
            label1 = new Label();
            _ctrlTitle = new Label();
            _StaticProgressImage = new PictureBox();
            _btnCancel = new Button();
            _ctrlRecordsCount = new Label();
            _ctrlLastRecordTime = new Label();
            label3 = new Label();
            label4 = new Label();
            _ctrlErrorText = new Label();
            ((ISupportInitialize)(_StaticProgressImage)).BeginInit();
            SuspendLayout();
            // 
            // label1
            // 
            label1.Location = new Point(0, 25);
            label1.Name = "label1";
            label1.Size = new Size(520, 23);
            label1.TabIndex = 0;
            label1.Text = "Reading logged data from device can take time. When all the data is read, this dialog window will disappear.";
            label1.TextAlign = ContentAlignment.TopCenter;
            // 
            // _ctrlTitle
            // 
            _ctrlTitle.Location = new Point(3, 48);
            _ctrlTitle.Name = "_ctrlTitle";
            _ctrlTitle.Size = new Size(517, 23);
            _ctrlTitle.TabIndex = 0;
            _ctrlTitle.Text = "Please wait...";
            _ctrlTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _StaticProgressImage
            // 
            _StaticProgressImage.Image = (Image)resources.GetObject("_StaticProgressImage.Image");
            _StaticProgressImage.Location = new Point(12, 74);
            _StaticProgressImage.Name = "_StaticProgressImage";
            _StaticProgressImage.Size = new Size(498, 29);
            _StaticProgressImage.SizeMode = PictureBoxSizeMode.CenterImage;
            _StaticProgressImage.TabIndex = 1;
            _StaticProgressImage.TabStop = false;
            // 
            // _btnCancel
            // 
            _btnCancel.Location = new Point(221, 209);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(88, 29);
            _btnCancel.TabIndex = 2;
            _btnCancel.Text = "Cancel";
            _btnCancel.UseVisualStyleBackColor = true;
            _btnCancel.Click += Cancel_OnClick;
            // 
            // _ctrlRecordsCount
            // 
            _ctrlRecordsCount.BorderStyle = BorderStyle.Fixed3D;
            _ctrlRecordsCount.Location = new Point(270, 113);
            _ctrlRecordsCount.Name = "_ctrlRecordsCount";
            _ctrlRecordsCount.Size = new Size(145, 23);
            _ctrlRecordsCount.TabIndex = 0;
            _ctrlRecordsCount.Text = @" 0";
            _ctrlRecordsCount.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // _ctrlLastRecordTime
            // 
            _ctrlLastRecordTime.BorderStyle = BorderStyle.Fixed3D;
            _ctrlLastRecordTime.Location = new Point(270, 145);
            _ctrlLastRecordTime.Name = "_ctrlLastRecordTime";
            _ctrlLastRecordTime.Size = new Size(145, 23);
            _ctrlLastRecordTime.TabIndex = 0;
            _ctrlLastRecordTime.Text = @" N/A";
            _ctrlLastRecordTime.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(185, 118);
            label3.Name = "label3";
            label3.Size = new Size(79, 13);
            label3.TabIndex = 3;
            label3.Text = "Records Read:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(142, 150);
            label4.Name = "label4";
            label4.Size = new Size(122, 13);
            label4.TabIndex = 3;
            label4.Text = "Last Record Date/Time:";
            // 
            // _ctrlErrorText
            // 
            _ctrlErrorText.BackColor = Color.Red;
            _ctrlErrorText.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point,
                ((byte)(204)));
            _ctrlErrorText.ForeColor = Color.White;
            _ctrlErrorText.Location = new Point(12, 177);
            _ctrlErrorText.Name = "_ctrlErrorText";
            _ctrlErrorText.Size = new Size(498, 29);
            _ctrlErrorText.TabIndex = 3;
            _ctrlErrorText.Text = @"Error";
            _ctrlErrorText.TextAlign = ContentAlignment.MiddleCenter;
            _ctrlErrorText.Visible = false;
            // 
            // FormReadLoggedData
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(522, 250);
            Controls.Add(_ctrlErrorText);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(_btnCancel);
            Controls.Add(_StaticProgressImage);
            Controls.Add(_ctrlLastRecordTime);
            Controls.Add(_ctrlRecordsCount);
            Controls.Add(_ctrlTitle);
            Controls.Add(label1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FormReadLoggedData";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Reading data ...";
            FormClosing += OnFormClosing;
            Load += OnLoad;
            ((ISupportInitialize)(_StaticProgressImage)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
