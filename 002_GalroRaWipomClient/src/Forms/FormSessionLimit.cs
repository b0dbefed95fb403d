/*
 * Counts down to a TCP session time limit and asks whether to continue. The caller sets
 * LeftSeconds before showing the form. A one-second timer started in OnLoad decrements the count
 * and redraws the message. Reaching zero closes the form with No, the same result as the No
 * button, while Yes returns Yes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    public class FormSessionLimit : Form
    {
        public int LeftSeconds;
        private Timer _TcpSessionTimer;
        private IContainer components;
        private Label _ctrlMessage;
        private Button _btnSave;
        private Button _btnCancel;
        private Label label2;

        public FormSessionLimit()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            _TcpSessionTimer = new Timer
            {
                Interval = 1000
            };
            _TcpSessionTimer.Tick += TcpSessionLimit_OnTick;
            _TcpSessionTimer.Start();

            SetMessage();
        }

        private void TcpSessionLimit_OnTick(object sender, EventArgs e)
        {
            // Starting at 30, the form shows 30 at load, 29 after the first tick, and closes on
            // the 30th tick. A start value of zero or below closes it on the first tick.
            LeftSeconds--;
            SetMessage();
            if (LeftSeconds <= 0)
            {
                DialogResult = DialogResult.No;
            }
        }

        private void SetMessage()
        {
            var msg = $"TCP Session active period limit will be reached in {LeftSeconds} seconds.";
            _ctrlMessage.Text = msg;
        }

        private void OnClosed(object sender, FormClosedEventArgs e)
        {
            // The timer is created in OnLoad and is not in components, so it is stopped and
            // unhooked here.
            _TcpSessionTimer.Tick -= TcpSessionLimit_OnTick;
            _TcpSessionTimer.Stop();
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
            _ctrlMessage = new Label();
            _btnSave = new Button();
            _btnCancel = new Button();
            label2 = new Label();
            SuspendLayout();
            // 
            // _ctrlMessage
            // 
            _ctrlMessage.AutoSize = true;
            _ctrlMessage.Location = new Point(12, 20);
            _ctrlMessage.Name = "_ctrlMessage";
            _ctrlMessage.Size = new Size(164, 13);
            _ctrlMessage.TabIndex = 0;
            _ctrlMessage.Text = "TCP Session active period limit ...";
            // 
            // _btnSave
            // 
            _btnSave.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnSave.DialogResult = DialogResult.No;
            _btnSave.Location = new Point(330, 94);
            _btnSave.Margin = new Padding(4);
            _btnSave.Name = "_btnSave";
            _btnSave.Size = new Size(85, 27);
            _btnSave.TabIndex = 5;
            _btnSave.Text = "No";
            _btnSave.UseVisualStyleBackColor = true;
            // 
            // _btnCancel
            // 
            _btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnCancel.DialogResult = DialogResult.Yes;
            _btnCancel.Location = new Point(237, 94);
            _btnCancel.Margin = new Padding(4);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(85, 27);
            _btnCancel.TabIndex = 6;
            _btnCancel.Text = "Yes";
            _btnCancel.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(15, 41);
            label2.Name = "label2";
            label2.Size = new Size(129, 13);
            label2.TabIndex = 7;
            label2.Text = "Do you want to continue?";
            // 
            // FormSessionLimit
            // 
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new Size(428, 134);
            Controls.Add(label2);
            Controls.Add(_btnSave);
            Controls.Add(_btnCancel);
            Controls.Add(_ctrlMessage);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "FormSessionLimit";
            StartPosition = FormStartPosition.CenterParent;
            Text = "TCP session limit";
            TopMost = true;
            FormClosed += OnClosed;
            Load += OnLoad;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
