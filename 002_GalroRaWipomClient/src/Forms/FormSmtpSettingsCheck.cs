/*
 * Sends a test e-mail using SMTP settings that the caller passes in through the public fields.
 * Those fields must be set before the form loads, because OnLoad builds the SmtpClient from them
 * once. Check sends from the address in the sender box, prefilled from SmtpMailFrom, to the typed
 * recipient. It writes either a success line or the exception message into the read-only log box.
 * OK only closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using System.Text;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    public class FormSmtpSettingsCheck : Form
    {
        private SmtpClient _smtpClient;

        public string SmtpServer;
        public string SmtpPort;
        public string SmtpLogin;
        public string SmtpPassword;
        public string SmtpMailFrom;
        private IContainer components;
        private Label label3;
        private Label label2;
        private Button _btnNext;
        private Button button1;
        private TextBox _ctrlMailFrom;
        private Label label1;
        private Label label4;
        private TextBox _ctrlMailTo;
        private TextBox _ctrlCheckLog;

        public FormSmtpSettingsCheck()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // An empty or non-numeric port parses as 0, and the result of TryParse is ignored.
            int.TryParse(SmtpPort, out var smtpPortNum);
            _smtpClient = new SmtpClient(SmtpServer, smtpPortNum)
            {
                Credentials = new NetworkCredential(SmtpLogin, SmtpPassword)
            };
            _ctrlMailFrom.Text = SmtpMailFrom;
        }

        private void Check_OnClick(object sender, EventArgs e)
        {
            try
            {
                // Each address is also used as its own display name. An empty or malformed address
                // throws here, and the catch below reports it.
                MailAddress from = new MailAddress(_ctrlMailFrom.Text, _ctrlMailFrom.Text, Encoding.UTF8);
                MailAddress to = new MailAddress(_ctrlMailTo.Text, _ctrlMailTo.Text, Encoding.UTF8);
                MailMessage mail = new MailMessage(from, to)
                {
                    Body = "This is a test e-mail message sent by " + Program.ResManager.GetString("Title") + ".",
                    BodyEncoding = Encoding.UTF8,
                    Subject = "Test message from WipomClient.",
                    SubjectEncoding = Encoding.UTF8
                };
                // Send is synchronous, so the form stops responding until the server answers or
                // the send fails.
                _smtpClient.Send(mail);
                mail.Dispose();
                _ctrlCheckLog.Text = "Test message sent successfully.";
            }
            catch (Exception ex)
            {
                // Any failure ends up in the log as text and does not close the dialog, whether it
                // is an address format error or a connection or authentication error.
                _ctrlCheckLog.Text = "Error when sending test message: \n\n" + ex.Message;
            }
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
            label3 = new Label();
            label2 = new Label();
            _btnNext = new Button();
            button1 = new Button();
            _ctrlMailFrom = new TextBox();
            label1 = new Label();
            label4 = new Label();
            _ctrlMailTo = new TextBox();
            _ctrlCheckLog = new TextBox();
            SuspendLayout();
            // 
            // label3
            // 
            label3.BorderStyle = BorderStyle.Fixed3D;
            label3.Location = new System.Drawing.Point(17, 46);
            label3.Margin = new Padding(4, 0, 4, 0);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(533, 2);
            label3.TabIndex = 22;
            // 
            // label2
            // 
            label2.Font = new System.Drawing.Font("Arial", 14.25F);
            label2.Location = new System.Drawing.Point(16, 11);
            label2.Margin = new Padding(4, 0, 4, 0);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(538, 34);
            label2.TabIndex = 20;
            label2.Text = "SMTP Settings check";
            label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _btnNext
            // 
            _btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            _btnNext.Location = new System.Drawing.Point(342, 226);
            _btnNext.Margin = new Padding(4);
            _btnNext.Name = "_btnNext";
            _btnNext.Size = new System.Drawing.Size(100, 28);
            _btnNext.TabIndex = 2;
            _btnNext.Text = "Check";
            _btnNext.UseVisualStyleBackColor = true;
            _btnNext.Click += Check_OnClick;
            // 
            // button1
            // 
            button1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button1.DialogResult = DialogResult.OK;
            button1.Location = new System.Drawing.Point(450, 226);
            button1.Margin = new Padding(4);
            button1.Name = "button1";
            button1.Size = new System.Drawing.Size(100, 28);
            button1.TabIndex = 3;
            button1.Text = "OK";
            button1.UseVisualStyleBackColor = true;
            // 
            // _ctrlMailFrom
            // 
            _ctrlMailFrom.Location = new System.Drawing.Point(93, 68);
            _ctrlMailFrom.Name = "_ctrlMailFrom";
            _ctrlMailFrom.Size = new System.Drawing.Size(189, 22);
            _ctrlMailFrom.TabIndex = 0;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(18, 71);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(69, 17);
            label1.TabIndex = 26;
            label1.Text = "Mail from:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(306, 71);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(53, 17);
            label4.TabIndex = 28;
            label4.Text = "Mail to:";
            // 
            // _ctrlMailTo
            // 
            _ctrlMailTo.Location = new System.Drawing.Point(365, 68);
            _ctrlMailTo.Name = "_ctrlMailTo";
            _ctrlMailTo.Size = new System.Drawing.Size(189, 22);
            _ctrlMailTo.TabIndex = 1;
            // 
            // _ctrlCheckLog
            // 
            _ctrlCheckLog.Location = new System.Drawing.Point(21, 115);
            _ctrlCheckLog.Multiline = true;
            _ctrlCheckLog.Name = "_ctrlCheckLog";
            _ctrlCheckLog.ReadOnly = true;
            _ctrlCheckLog.Size = new System.Drawing.Size(529, 98);
            _ctrlCheckLog.TabIndex = 2;
            // 
            // FormSmtpSettingsCheck
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.None;
            ClientSize = new System.Drawing.Size(570, 267);
            Controls.Add(_ctrlCheckLog);
            Controls.Add(label4);
            Controls.Add(_ctrlMailTo);
            Controls.Add(label1);
            Controls.Add(_ctrlMailFrom);
            Controls.Add(button1);
            Controls.Add(_btnNext);
            Controls.Add(label3);
            Controls.Add(label2);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Margin = new Padding(4);
            Name = "FormSmtpSettingsCheck";
            StartPosition = FormStartPosition.CenterParent;
            Text = "SMTP Settings check";
            Load += OnLoad;
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
