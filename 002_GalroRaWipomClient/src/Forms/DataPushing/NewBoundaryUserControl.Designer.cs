namespace GalroRa.WipomClient.Forms.DataPushing
{
    partial class NewBoundaryUserControl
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

        private void InitializeComponent()
        {
            this._ctrlDataPushingPassword = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingLogin = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.ComboBox();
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
            label44.Location = new System.Drawing.Point(16, 127);
            label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(64, 19);
            label44.TabIndex = 76;
            label44.Text = "Password";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label43
            // 
            label43.ForeColor = System.Drawing.Color.Black;
            label43.Location = new System.Drawing.Point(16, 100);
            label43.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(61, 19);
            label43.TabIndex = 77;
            label43.Text = "Login";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label35
            // 
            label35.ForeColor = System.Drawing.Color.Black;
            label35.Location = new System.Drawing.Point(16, 46);
            label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(60, 19);
            label35.TabIndex = 62;
            label35.Text = "Period";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(16, 17);
            label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(82, 19);
            label33.TabIndex = 64;
            label33.Text = "Server URL #1";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(162, 72);
            label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(158, 19);
            label37.TabIndex = 73;
            label37.Text = "minutes (in range 0..59)";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            label36.ForeColor = System.Drawing.Color.Black;
            label36.Location = new System.Drawing.Point(16, 73);
            label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(48, 19);
            label36.TabIndex = 68;
            label36.Text = "Offset";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDataPushingPassword
            // 
            this._ctrlDataPushingPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingPassword.Location = new System.Drawing.Point(95, 125);
            this._ctrlDataPushingPassword.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingPassword.MaxLength = 127;
            this._ctrlDataPushingPassword.Name = "_ctrlDataPushingPassword";
            this._ctrlDataPushingPassword.PasswordChar = '*';
            this._ctrlDataPushingPassword.Size = new System.Drawing.Size(238, 22);
            this._ctrlDataPushingPassword.TabIndex = 75;
            this._ctrlDataPushingPassword.Leave += new System.EventHandler(this.OnLeave_DataPushingPassword);
            // 
            // _ctrlDataPushingLogin
            // 
            this._ctrlDataPushingLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingLogin.Location = new System.Drawing.Point(95, 98);
            this._ctrlDataPushingLogin.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingLogin.MaxLength = 127;
            this._ctrlDataPushingLogin.Name = "_ctrlDataPushingLogin";
            this._ctrlDataPushingLogin.Size = new System.Drawing.Size(238, 22);
            this._ctrlDataPushingLogin.TabIndex = 74;
            this._ctrlDataPushingLogin.Leave += new System.EventHandler(this.OnLeave_DataPushingLogin);
            // 
            // _ctrlDataPushingUrl1
            // 
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl1.FormattingEnabled = true;
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(95, 15);
            this._ctrlDataPushingUrl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(427, 24);
            this._ctrlDataPushingUrl1.TabIndex = 65;
            this._ctrlDataPushingUrl1.Leave += new System.EventHandler(this.OnLeave_DataPushingUrl1);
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
            this._ctrlDataPushingPeriod.Location = new System.Drawing.Point(95, 41);
            this._ctrlDataPushingPeriod.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingPeriod.Name = "_ctrlDataPushingPeriod";
            this._ctrlDataPushingPeriod.Size = new System.Drawing.Size(65, 24);
            this._ctrlDataPushingPeriod.TabIndex = 69;
            this._ctrlDataPushingPeriod.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_DataPushingPeriod);
            // 
            // _ctrlDataPushingOffset
            // 
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(95, 71);
            this._ctrlDataPushingOffset.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(65, 22);
            this._ctrlDataPushingOffset.TabIndex = 71;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlDataPushingOffset.Leave += new System.EventHandler(this.OnLeave_DataPushingOffset);
            // 
            // NewBoundaryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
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
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "NewBoundaryUserControl";
            this.Size = new System.Drawing.Size(711, 457);
            this.Load += new System.EventHandler(this.NewBoundaryUserControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox _ctrlDataPushingPassword;
        private System.Windows.Forms.TextBox _ctrlDataPushingLogin;
        private System.Windows.Forms.ComboBox _ctrlDataPushingUrl1;
        private System.Windows.Forms.ComboBox _ctrlDataPushingPeriod;
        private System.Windows.Forms.TextBox _ctrlDataPushingOffset;
    }
}
