namespace GalroRa.WipomClient.Forms.DataPushing
{
    partial class DataPushingUI_GalroRa_OpenVPN
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this._ctrlDataPushingPassword = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingLogin = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingPeriod = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingOffset = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label label44 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label43 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label35 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label33 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label37 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label36 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label44
            // 
            label44.ForeColor = System.Drawing.Color.Black;
            label44.Location = new System.Drawing.Point(21, 154);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(85, 22);
            label44.TabIndex = 76;
            label44.Text = "Password";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label43
            // 
            label43.ForeColor = System.Drawing.Color.Black;
            label43.Location = new System.Drawing.Point(21, 123);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(81, 22);
            label43.TabIndex = 77;
            label43.Text = "Login";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label35
            // 
            label35.ForeColor = System.Drawing.Color.Black;
            label35.Location = new System.Drawing.Point(21, 61);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(80, 22);
            label35.TabIndex = 62;
            label35.Text = "Period";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(21, 20);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(109, 22);
            label33.TabIndex = 64;
            label33.Text = "Server URL";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(216, 89);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(227, 22);
            label37.TabIndex = 73;
            label37.Text = "minutes (in range 0..59)";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            label36.ForeColor = System.Drawing.Color.Black;
            label36.Location = new System.Drawing.Point(21, 92);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(64, 22);
            label36.TabIndex = 68;
            label36.Text = "Offset";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDataPushingPassword
            // 
            this._ctrlDataPushingPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingPassword.Location = new System.Drawing.Point(127, 152);
            this._ctrlDataPushingPassword.MaxLength = 127;
            this._ctrlDataPushingPassword.Name = "_ctrlDataPushingPassword";
            this._ctrlDataPushingPassword.PasswordChar = '*';
            this._ctrlDataPushingPassword.Size = new System.Drawing.Size(316, 26);
            this._ctrlDataPushingPassword.TabIndex = 75;
            // 
            // _ctrlDataPushingLogin
            // 
            this._ctrlDataPushingLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingLogin.Location = new System.Drawing.Point(127, 121);
            this._ctrlDataPushingLogin.MaxLength = 127;
            this._ctrlDataPushingLogin.Name = "_ctrlDataPushingLogin";
            this._ctrlDataPushingLogin.Size = new System.Drawing.Size(316, 26);
            this._ctrlDataPushingLogin.TabIndex = 74;
            // 
            // _ctrlDataPushingUrl1
            // 
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(127, 18);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.ReadOnly = true;
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(568, 26);
            this._ctrlDataPushingUrl1.TabIndex = 65;
            this._ctrlDataPushingUrl1.Text = "http://10.11.0.2/pushdata";
            // 
            // _ctrlDataPushingPeriod
            // 
            this._ctrlDataPushingPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDataPushingPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingPeriod.FormattingEnabled = true;
            this._ctrlDataPushingPeriod.Items.AddRange(new object[] {
            "5 sec",
            "10 sec",
            "15 sec",
            "30 sec",
            "1 min",
            "2 min",
            "3 min",
            "4 min",
            "5 min",
            "10 min",
            "15 min",
            "30 min",
            "1 hour",
            "2 hours",
            "3 hours",
            "4 hours",
            "6 hours",
            "8 hours",
            "12 hours",
            "1 day"});
            this._ctrlDataPushingPeriod.Location = new System.Drawing.Point(127, 55);
            this._ctrlDataPushingPeriod.Name = "_ctrlDataPushingPeriod";
            this._ctrlDataPushingPeriod.Size = new System.Drawing.Size(85, 28);
            this._ctrlDataPushingPeriod.TabIndex = 69;
            // 
            // _ctrlDataPushingOffset
            // 
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(127, 89);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(85, 26);
            this._ctrlDataPushingOffset.TabIndex = 71;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            // 
            // DataPushingUI_GalroRa_OpenVPN
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._ctrlDataPushingPassword);
            this.Controls.Add(this._ctrlDataPushingLogin);
            this.Controls.Add(label44);
            this.Controls.Add(label43);
            this.Controls.Add(this._ctrlDataPushingUrl1);
            this.Controls.Add(label35);
            this.Controls.Add(label33);
            this.Controls.Add(this._ctrlDataPushingPeriod);
            this.Controls.Add(label37);
            this.Controls.Add(label36);
            this.Controls.Add(this._ctrlDataPushingOffset);
            this.Name = "DataPushingUI_GalroRa_OpenVPN";
            this.Size = new System.Drawing.Size(948, 528);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox _ctrlDataPushingPassword;
        private System.Windows.Forms.TextBox _ctrlDataPushingLogin;
        private System.Windows.Forms.TextBox _ctrlDataPushingUrl1;
        private System.Windows.Forms.ComboBox _ctrlDataPushingPeriod;
        private System.Windows.Forms.TextBox _ctrlDataPushingOffset;
    }
}
