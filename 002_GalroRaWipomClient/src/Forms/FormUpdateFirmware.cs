/*
 * Shows firmware-update progress and is driven from outside through AddMessage, UpdateProgress and
 * UpdateTitleMessage. When one of these is called off the UI thread, it queues a call to itself on
 * the UI thread with BeginInvoke and returns at once, without waiting. Cancel closes the dialog
 * with a Cancel result.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
	public class FormUpdateFirmware : Form
	{
		private IContainer components;
		private ProgressBar _ctrlProgress;
		private Label _ctrlMessage;
		private ListBox _ctrlLog;
		private Button _btnCancel;
		private Label label2;

		public bool IsCanceled
		{
			get;
			set;
		}

		public FormUpdateFirmware()
		{
			InitializeComponent();
			IsCanceled = false;
		}

		public void AddMessage(string Message)
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate()
				{
					AddMessage(Message);
				});
				return;
			}

			// A null message, or one that is empty after trimming, is dropped. Each kept line is
			// scrolled into view.
			if (Message != null)
			{
				Message = Message.Trim();
				if (Message != "")
				{
					_ctrlLog.Items.Add(Message);
					_ctrlLog.TopIndex = _ctrlLog.Items.Count - 1;
				}
			}
		}

		public void UpdateProgress(int Progress)
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate()
				{
					UpdateProgress(Progress);
				});
				return;
			}

			// The value is clamped to 0–100, the bar's default range, because ProgressBar.Value
			// throws outside its range; for example, 150 becomes 100.
			if (Progress < 0)
			{
				Progress = 0;
			}

			if (Progress > 100)
			{
				Progress = 100;
			}

			_ctrlProgress.Value = Progress;
		}

		public void UpdateTitleMessage(string Message)
		{
			if (InvokeRequired)
			{
				BeginInvoke((MethodInvoker)delegate()
				{
					UpdateTitleMessage(Message);
				});
				return;
			}

			_ctrlMessage.Text = Message;
		}
		private void OnCancel(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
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
			this._ctrlProgress = new ProgressBar();
			this._ctrlMessage = new Label();
			this._ctrlLog = new ListBox();
			this._btnCancel = new Button();
			this.label2 = new Label();
			this.SuspendLayout();
			// 
			// _ctrlProgress
			// 
			this._ctrlProgress.Location = new Point(12, 87);
			this._ctrlProgress.Name = "_ctrlProgress";
			this._ctrlProgress.Size = new Size(468, 23);
			this._ctrlProgress.Style = ProgressBarStyle.Continuous;
			this._ctrlProgress.TabIndex = 0;
			this._ctrlProgress.Value = 50;
			// 
			// _ctrlMessage
			// 
			this._ctrlMessage.Location = new Point(12, 14);
			this._ctrlMessage.Name = "_ctrlMessage";
			this._ctrlMessage.Size = new Size(468, 34);
			this._ctrlMessage.TabIndex = 1;
			this._ctrlMessage.Text = "Updating firmware can take time. Please wait...";
			this._ctrlMessage.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// _ctrlLog
			// 
			this._ctrlLog.FormattingEnabled = true;
			this._ctrlLog.Location = new Point(13, 126);
			this._ctrlLog.Name = "_ctrlLog";
			this._ctrlLog.SelectionMode = SelectionMode.None;
			this._ctrlLog.Size = new Size(467, 147);
			this._ctrlLog.TabIndex = 2;
			// 
			// _btnCancel
			// 
			this._btnCancel.Location = new Point(214, 288);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new Size(75, 23);
			this._btnCancel.TabIndex = 3;
			this._btnCancel.Text = "Cancel";
			this._btnCancel.UseVisualStyleBackColor = true;
			this._btnCancel.Click += new EventHandler(this.OnCancel);
			// 
			// label2
			// 
			this.label2.ForeColor = Color.Red;
			this.label2.Location = new Point(9, 48);
			this.label2.Name = "label2";
			this.label2.Size = new Size(468, 23);
			this.label2.TabIndex = 1;
			this.label2.Text = "Do NOT turn off power to the board during firmware upgrade";
			this.label2.TextAlign = ContentAlignment.MiddleCenter;
			// 
			// FormUpdateFirmware
			// 
			this.AutoScaleDimensions = new SizeF(6F, 13F);
			this.AutoScaleMode = AutoScaleMode.None;
			this.ClientSize = new Size(492, 321);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._ctrlLog);
			this.Controls.Add(this.label2);
			this.Controls.Add(this._ctrlMessage);
			this.Controls.Add(this._ctrlProgress);
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.Name = "FormUpdateFirmware";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Firmware Upgrade";
			this.ResumeLayout(false);
		}
	}
}
