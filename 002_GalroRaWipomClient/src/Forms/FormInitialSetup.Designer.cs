namespace GalroRa.WipomClient.Forms
{
    partial class FormInitialSetup
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ComboBox _ctrlTargetBoard;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox grpInstall;
        private System.Windows.Forms.GroupBox grpSshSettings;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TextBox _ctrlPassword;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox _ctrlUsername;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox _ctrlPort;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.TextBox _ctrlHost;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox _ctrlProfile;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnInstall;
        private System.Windows.Forms.GroupBox grpLog;
        private System.Windows.Forms.TextBox _ctrlLog;
        private System.Windows.Forms.TextBox _ctrlDescription;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.TextBox _ctrlInstallFile;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this._ctrlTargetBoard = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.grpInstall = new System.Windows.Forms.GroupBox();
            this._ctrlDescription = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this._ctrlInstallFile = new System.Windows.Forms.TextBox();
            this.grpSshSettings = new System.Windows.Forms.GroupBox();
            this.btnAdd = new System.Windows.Forms.Button();
            this._ctrlPassword = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this._ctrlUsername = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this._ctrlPort = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this._ctrlHost = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this._ctrlProfile = new System.Windows.Forms.ComboBox();
            this.btnExit = new System.Windows.Forms.Button();
            this.btnInstall = new System.Windows.Forms.Button();
            this.grpLog = new System.Windows.Forms.GroupBox();
            this._ctrlLog = new System.Windows.Forms.TextBox();
            this.grpInstall.SuspendLayout();
            this.grpSshSettings.SuspendLayout();
            this.grpLog.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ctrlTargetBoard
            // 
            this._ctrlTargetBoard.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlTargetBoard.FormattingEnabled = true;
            this._ctrlTargetBoard.Items.AddRange(new object[] {
            "FX30",
            "CELIA-E"});
            this._ctrlTargetBoard.Location = new System.Drawing.Point(169, 17);
            this._ctrlTargetBoard.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlTargetBoard.Name = "_ctrlTargetBoard";
            this._ctrlTargetBoard.Size = new System.Drawing.Size(282, 28);
            this._ctrlTargetBoard.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(21, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(102, 20);
            this.label1.TabIndex = 1;
            this.label1.Text = "Target Board";
            // 
            // grpInstall
            // 
            this.grpInstall.Controls.Add(this._ctrlDescription);
            this.grpInstall.Controls.Add(this.button1);
            this.grpInstall.Controls.Add(this._ctrlInstallFile);
            this.grpInstall.Location = new System.Drawing.Point(15, 71);
            this.grpInstall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpInstall.Name = "grpInstall";
            this.grpInstall.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpInstall.Size = new System.Drawing.Size(763, 383);
            this.grpInstall.TabIndex = 2;
            this.grpInstall.TabStop = false;
            this.grpInstall.Text = "Install File";
            // 
            // _ctrlDescription
            // 
            this._ctrlDescription.BackColor = System.Drawing.SystemColors.Control;
            this._ctrlDescription.Location = new System.Drawing.Point(10, 99);
            this._ctrlDescription.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlDescription.Multiline = true;
            this._ctrlDescription.Name = "_ctrlDescription";
            this._ctrlDescription.ReadOnly = true;
            this._ctrlDescription.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._ctrlDescription.Size = new System.Drawing.Size(739, 265);
            this._ctrlDescription.TabIndex = 23;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(699, 44);
            this.button1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(51, 31);
            this.button1.TabIndex = 22;
            this.button1.Text = "...";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.InstallFile_OnClick);
            // 
            // _ctrlInstallFile
            // 
            this._ctrlInstallFile.Location = new System.Drawing.Point(10, 45);
            this._ctrlInstallFile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlInstallFile.Name = "_ctrlInstallFile";
            this._ctrlInstallFile.Size = new System.Drawing.Size(681, 26);
            this._ctrlInstallFile.TabIndex = 21;
            // 
            // grpSshSettings
            // 
            this.grpSshSettings.Controls.Add(this.btnAdd);
            this.grpSshSettings.Controls.Add(this._ctrlPassword);
            this.grpSshSettings.Controls.Add(this.label10);
            this.grpSshSettings.Controls.Add(this._ctrlUsername);
            this.grpSshSettings.Controls.Add(this.label11);
            this.grpSshSettings.Controls.Add(this._ctrlPort);
            this.grpSshSettings.Controls.Add(this.label12);
            this.grpSshSettings.Controls.Add(this._ctrlHost);
            this.grpSshSettings.Controls.Add(this.label13);
            this.grpSshSettings.Controls.Add(this.label14);
            this.grpSshSettings.Controls.Add(this._ctrlProfile);
            this.grpSshSettings.Location = new System.Drawing.Point(801, 71);
            this.grpSshSettings.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpSshSettings.Name = "grpSshSettings";
            this.grpSshSettings.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpSshSettings.Size = new System.Drawing.Size(407, 383);
            this.grpSshSettings.TabIndex = 3;
            this.grpSshSettings.TabStop = false;
            this.grpSshSettings.Text = "SSH Settings";
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(206, 324);
            this.btnAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(153, 41);
            this.btnAdd.TabIndex = 26;
            this.btnAdd.Text = "Add";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.Add_OnClick);
            // 
            // _ctrlPassword
            // 
            this._ctrlPassword.Location = new System.Drawing.Point(128, 267);
            this._ctrlPassword.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlPassword.Name = "_ctrlPassword";
            this._ctrlPassword.PasswordChar = '*';
            this._ctrlPassword.Size = new System.Drawing.Size(230, 26);
            this._ctrlPassword.TabIndex = 25;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(10, 271);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(78, 20);
            this.label10.TabIndex = 24;
            this.label10.Text = "Password";
            // 
            // _ctrlUsername
            // 
            this._ctrlUsername.Location = new System.Drawing.Point(128, 211);
            this._ctrlUsername.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlUsername.Name = "_ctrlUsername";
            this._ctrlUsername.Size = new System.Drawing.Size(230, 26);
            this._ctrlUsername.TabIndex = 23;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(10, 215);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(89, 20);
            this.label11.TabIndex = 22;
            this.label11.Text = "User Name";
            // 
            // _ctrlPort
            // 
            this._ctrlPort.Location = new System.Drawing.Point(128, 155);
            this._ctrlPort.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlPort.Name = "_ctrlPort";
            this._ctrlPort.Size = new System.Drawing.Size(111, 26);
            this._ctrlPort.TabIndex = 21;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(10, 159);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(38, 20);
            this.label12.TabIndex = 20;
            this.label12.Text = "Port";
            // 
            // _ctrlHost
            // 
            this._ctrlHost.Location = new System.Drawing.Point(128, 99);
            this._ctrlHost.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlHost.Name = "_ctrlHost";
            this._ctrlHost.Size = new System.Drawing.Size(230, 26);
            this._ctrlHost.TabIndex = 19;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(10, 103);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(47, 20);
            this.label13.TabIndex = 18;
            this.label13.Text = "Host ";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(10, 49);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 20);
            this.label14.TabIndex = 17;
            this.label14.Text = "Profile";
            // 
            // _ctrlProfile
            // 
            this._ctrlProfile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlProfile.FormattingEnabled = true;
            this._ctrlProfile.Location = new System.Drawing.Point(128, 45);
            this._ctrlProfile.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlProfile.Name = "_ctrlProfile";
            this._ctrlProfile.Size = new System.Drawing.Size(230, 28);
            this._ctrlProfile.TabIndex = 16;
            this._ctrlProfile.SelectedIndexChanged += new System.EventHandler(this.Profile_OnSelectedIndexChanged);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnExit.Location = new System.Drawing.Point(1052, 635);
            this.btnExit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(153, 41);
            this.btnExit.TabIndex = 7;
            this.btnExit.Text = "Cancel";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.Exit_OnClick);
            // 
            // btnInstall
            // 
            this.btnInstall.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInstall.Location = new System.Drawing.Point(873, 635);
            this.btnInstall.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(153, 41);
            this.btnInstall.TabIndex = 8;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = true;
            this.btnInstall.Click += new System.EventHandler(this.Install_OnClick);
            // 
            // grpLog
            // 
            this.grpLog.Controls.Add(this._ctrlLog);
            this.grpLog.Location = new System.Drawing.Point(15, 461);
            this.grpLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpLog.Name = "grpLog";
            this.grpLog.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.grpLog.Size = new System.Drawing.Size(1194, 165);
            this.grpLog.TabIndex = 10;
            this.grpLog.TabStop = false;
            this.grpLog.Text = "Install Log";
            // 
            // _ctrlLog
            // 
            this._ctrlLog.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this._ctrlLog.Location = new System.Drawing.Point(10, 32);
            this._ctrlLog.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this._ctrlLog.Multiline = true;
            this._ctrlLog.Name = "_ctrlLog";
            this._ctrlLog.ReadOnly = true;
            this._ctrlLog.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this._ctrlLog.Size = new System.Drawing.Size(1176, 111);
            this._ctrlLog.TabIndex = 10;
            // 
            // FormInitialSetup
            // 
            this.AcceptButton = this.btnInstall;
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(1225, 691);
            this.Controls.Add(this.grpLog);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.grpSshSettings);
            this.Controls.Add(this.grpInstall);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._ctrlTargetBoard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInitialSetup";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Initial Setup";
            this.Load += new System.EventHandler(this.OnLoad);
            this.grpInstall.ResumeLayout(false);
            this.grpInstall.PerformLayout();
            this.grpSshSettings.ResumeLayout(false);
            this.grpSshSettings.PerformLayout();
            this.grpLog.ResumeLayout(false);
            this.grpLog.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
