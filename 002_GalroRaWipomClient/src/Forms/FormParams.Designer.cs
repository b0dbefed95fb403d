namespace GalroRa.WipomClient.Forms
{
    partial class FormParams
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this._ctrlRTUPanel = new System.Windows.Forms.Panel();
            this._ctrlNewRTUNumber = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this._ctrlTagNamePanel = new System.Windows.Forms.Panel();
            this._ctrlIconNamePattern = new System.Windows.Forms.Button();
            this._ctrlNewTagName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this._ctrlTagNamesPanel = new System.Windows.Forms.Panel();
            this.label3 = new System.Windows.Forms.Label();
            this._ctrlNewTagNames = new System.Windows.Forms.ListBox();
            this._ctrlIPPanel = new System.Windows.Forms.Panel();
            this._ctrlIconIP = new System.Windows.Forms.Button();
            this._ctrlNewIPAddress = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this._ctrlTcpPortPanel = new System.Windows.Forms.Panel();
            this._ctrlIconTcpPort = new System.Windows.Forms.Button();
            this._ctrlNewTcpPort = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this._ctrlRTUPanel.SuspendLayout();
            this._ctrlTagNamePanel.SuspendLayout();
            this._ctrlTagNamesPanel.SuspendLayout();
            this._ctrlIPPanel.SuspendLayout();
            this._ctrlTcpPortPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(327, 352);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(85, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "Duplicate";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(435, 351);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(85, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // _ctrlRTUPanel
            // 
            this._ctrlRTUPanel.Controls.Add(this._ctrlNewRTUNumber);
            this._ctrlRTUPanel.Controls.Add(this.label1);
            this._ctrlRTUPanel.Location = new System.Drawing.Point(4, 14);
            this._ctrlRTUPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlRTUPanel.Name = "_ctrlRTUPanel";
            this._ctrlRTUPanel.Size = new System.Drawing.Size(266, 35);
            this._ctrlRTUPanel.TabIndex = 10;
            // 
            // _ctrlNewRTUNumber
            // 
            this._ctrlNewRTUNumber.Location = new System.Drawing.Point(98, 9);
            this._ctrlNewRTUNumber.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlNewRTUNumber.Name = "_ctrlNewRTUNumber";
            this._ctrlNewRTUNumber.Size = new System.Drawing.Size(107, 20);
            this._ctrlNewRTUNumber.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(2, 11);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "New RTU Number";
            // 
            // _ctrlTagNamePanel
            // 
            this._ctrlTagNamePanel.Controls.Add(this._ctrlIconNamePattern);
            this._ctrlTagNamePanel.Controls.Add(this._ctrlNewTagName);
            this._ctrlTagNamePanel.Controls.Add(this.label2);
            this._ctrlTagNamePanel.Location = new System.Drawing.Point(4, 48);
            this._ctrlTagNamePanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlTagNamePanel.Name = "_ctrlTagNamePanel";
            this._ctrlTagNamePanel.Size = new System.Drawing.Size(266, 35);
            this._ctrlTagNamePanel.TabIndex = 10;
            // 
            // _ctrlIconNamePattern
            // 
            this._ctrlIconNamePattern.BackgroundImage = global::GalroRa.WipomClient.Properties.Resources.icons8_info_40;
            this._ctrlIconNamePattern.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this._ctrlIconNamePattern.FlatAppearance.BorderSize = 0;
            this._ctrlIconNamePattern.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ctrlIconNamePattern.Location = new System.Drawing.Point(240, 6);
            this._ctrlIconNamePattern.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlIconNamePattern.Name = "_ctrlIconNamePattern";
            this._ctrlIconNamePattern.Size = new System.Drawing.Size(24, 24);
            this._ctrlIconNamePattern.TabIndex = 6;
            this._ctrlIconNamePattern.UseVisualStyleBackColor = true;
            this._ctrlIconNamePattern.Click += new System.EventHandler(this.IconNamePattern_Click);
            // 
            // _ctrlNewTagName
            // 
            this._ctrlNewTagName.BackColor = System.Drawing.SystemColors.Window;
            this._ctrlNewTagName.ForeColor = System.Drawing.SystemColors.WindowText;
            this._ctrlNewTagName.Location = new System.Drawing.Point(98, 9);
            this._ctrlNewTagName.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlNewTagName.Name = "_ctrlNewTagName";
            this._ctrlNewTagName.Size = new System.Drawing.Size(138, 20);
            this._ctrlNewTagName.TabIndex = 2;
            this._ctrlNewTagName.Text = "[N]-Copy [C]";
            this._ctrlNewTagName.TextChanged += new System.EventHandler(this.NewTagNamePatternChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(2, 11);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 13);
            this.label2.TabIndex = 10;
            this.label2.Text = "New Tag Name";
            // 
            // _ctrlTagNamesPanel
            // 
            this._ctrlTagNamesPanel.Controls.Add(this.label3);
            this._ctrlTagNamesPanel.Controls.Add(this._ctrlNewTagNames);
            this._ctrlTagNamesPanel.Location = new System.Drawing.Point(4, 88);
            this._ctrlTagNamesPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlTagNamesPanel.Name = "_ctrlTagNamesPanel";
            this._ctrlTagNamesPanel.Size = new System.Drawing.Size(536, 258);
            this._ctrlTagNamesPanel.TabIndex = 10;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(2, 3);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(163, 13);
            this.label3.TabIndex = 10;
            this.label3.Text = "New Tag Names After Renaming";
            // 
            // _ctrlNewTagNames
            // 
            this._ctrlNewTagNames.BackColor = System.Drawing.SystemColors.Window;
            this._ctrlNewTagNames.FormattingEnabled = true;
            this._ctrlNewTagNames.Location = new System.Drawing.Point(1, 29);
            this._ctrlNewTagNames.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlNewTagNames.Name = "_ctrlNewTagNames";
            this._ctrlNewTagNames.Size = new System.Drawing.Size(536, 225);
            this._ctrlNewTagNames.TabIndex = 3;
            // 
            // _ctrlIPPanel
            // 
            this._ctrlIPPanel.Controls.Add(this._ctrlIconIP);
            this._ctrlIPPanel.Controls.Add(this._ctrlNewIPAddress);
            this._ctrlIPPanel.Controls.Add(this.label4);
            this._ctrlIPPanel.Location = new System.Drawing.Point(277, 14);
            this._ctrlIPPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlIPPanel.Name = "_ctrlIPPanel";
            this._ctrlIPPanel.Size = new System.Drawing.Size(263, 35);
            this._ctrlIPPanel.TabIndex = 11;
            // 
            // _ctrlIconIP
            // 
            this._ctrlIconIP.BackgroundImage = global::GalroRa.WipomClient.Properties.Resources.icons8_info_40;
            this._ctrlIconIP.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this._ctrlIconIP.FlatAppearance.BorderSize = 0;
            this._ctrlIconIP.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ctrlIconIP.Location = new System.Drawing.Point(209, 5);
            this._ctrlIconIP.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlIconIP.Name = "_ctrlIconIP";
            this._ctrlIconIP.Size = new System.Drawing.Size(24, 24);
            this._ctrlIconIP.TabIndex = 6;
            this._ctrlIconIP.UseVisualStyleBackColor = true;
            this._ctrlIconIP.Visible = false;
            this._ctrlIconIP.Click += new System.EventHandler(this.IconIP_Click);
            // 
            // _ctrlNewIPAddress
            // 
            this._ctrlNewIPAddress.Location = new System.Drawing.Point(98, 9);
            this._ctrlNewIPAddress.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlNewIPAddress.Name = "_ctrlNewIPAddress";
            this._ctrlNewIPAddress.Size = new System.Drawing.Size(107, 20);
            this._ctrlNewIPAddress.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(2, 11);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(83, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "New IP Address";
            // 
            // _ctrlTcpPortPanel
            // 
            this._ctrlTcpPortPanel.Controls.Add(this._ctrlIconTcpPort);
            this._ctrlTcpPortPanel.Controls.Add(this._ctrlNewTcpPort);
            this._ctrlTcpPortPanel.Controls.Add(this.label5);
            this._ctrlTcpPortPanel.Location = new System.Drawing.Point(277, 49);
            this._ctrlTcpPortPanel.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlTcpPortPanel.Name = "_ctrlTcpPortPanel";
            this._ctrlTcpPortPanel.Size = new System.Drawing.Size(263, 35);
            this._ctrlTcpPortPanel.TabIndex = 12;
            // 
            // _ctrlIconTcpPort
            // 
            this._ctrlIconTcpPort.BackgroundImage = global::GalroRa.WipomClient.Properties.Resources.icons8_info_40;
            this._ctrlIconTcpPort.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this._ctrlIconTcpPort.FlatAppearance.BorderSize = 0;
            this._ctrlIconTcpPort.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._ctrlIconTcpPort.Location = new System.Drawing.Point(209, 5);
            this._ctrlIconTcpPort.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlIconTcpPort.Name = "_ctrlIconTcpPort";
            this._ctrlIconTcpPort.Size = new System.Drawing.Size(24, 24);
            this._ctrlIconTcpPort.TabIndex = 6;
            this._ctrlIconTcpPort.UseVisualStyleBackColor = true;
            this._ctrlIconTcpPort.Visible = false;
            this._ctrlIconTcpPort.Click += new System.EventHandler(this.IconTcpPort_Click);
            // 
            // _ctrlNewTcpPort
            // 
            this._ctrlNewTcpPort.Location = new System.Drawing.Point(98, 9);
            this._ctrlNewTcpPort.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlNewTcpPort.Name = "_ctrlNewTcpPort";
            this._ctrlNewTcpPort.Size = new System.Drawing.Size(107, 20);
            this._ctrlNewTcpPort.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(2, 11);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 13);
            this.label5.TabIndex = 10;
            this.label5.Text = "New TCP Port";
            // 
            // FormParams
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(542, 387);
            this.Controls.Add(this._ctrlTcpPortPanel);
            this.Controls.Add(this._ctrlIPPanel);
            this.Controls.Add(this._ctrlTagNamesPanel);
            this.Controls.Add(this._ctrlTagNamePanel);
            this.Controls.Add(this._ctrlRTUPanel);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormParams";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Duplicate Options";
            this.Activated += new System.EventHandler(this.FormParams_Activated);
            this._ctrlRTUPanel.ResumeLayout(false);
            this._ctrlRTUPanel.PerformLayout();
            this._ctrlTagNamePanel.ResumeLayout(false);
            this._ctrlTagNamePanel.PerformLayout();
            this._ctrlTagNamesPanel.ResumeLayout(false);
            this._ctrlTagNamesPanel.PerformLayout();
            this._ctrlIPPanel.ResumeLayout(false);
            this._ctrlIPPanel.PerformLayout();
            this._ctrlTcpPortPanel.ResumeLayout(false);
            this._ctrlTcpPortPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel _ctrlRTUPanel;
        private System.Windows.Forms.TextBox _ctrlNewRTUNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Panel _ctrlTagNamePanel;
        private System.Windows.Forms.TextBox _ctrlNewTagName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel _ctrlTagNamesPanel;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ListBox _ctrlNewTagNames;
        private System.Windows.Forms.Panel _ctrlIPPanel;
        private System.Windows.Forms.Button _ctrlIconIP;
        private System.Windows.Forms.TextBox _ctrlNewIPAddress;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel _ctrlTcpPortPanel;
        private System.Windows.Forms.Button _ctrlIconTcpPort;
        private System.Windows.Forms.TextBox _ctrlNewTcpPort;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Button _ctrlIconNamePattern;
    }
}
