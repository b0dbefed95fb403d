namespace GalroRa.WipomClient.Forms.DataPushing
{
    partial class CustomHttpUserControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            this.components = new System.ComponentModel.Container();
            this.label35 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this._ctrlDataPushingUrl2 = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.ComboBox();
            this._lblDataPushUrl2 = new System.Windows.Forms.Label();
            this._ctrlDataPushingPeriod = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingOffset = new System.Windows.Forms.TextBox();
            this._ctrlPatternsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deviceserialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devicenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._ctrlHttpMethod = new System.Windows.Forms.ComboBox();
            this.grpHttpHeaders = new System.Windows.Forms.GroupBox();
            this._ctrlHeaderList = new GalroRa.WinMLib.Controls.ListViewEx();
            this._colName = new System.Windows.Forms.ColumnHeader();
            this._colValue = new System.Windows.Forms.ColumnHeader();
            this._btnDeleteAllHeaderItem = new System.Windows.Forms.Button();
            this._btnDeleteHeaderItem = new System.Windows.Forms.Button();
            this._btnAddHeaderItem = new System.Windows.Forms.Button();
            this._ctrlHeaderItem_KeyEdit = new System.Windows.Forms.TextBox();
            this._ctrlHeaderItem_ValueEdit = new System.Windows.Forms.TextBox();
            this.btnUrl2InsertPattern = new GalroRa.WipomClient.Helpers.SplitButton();
            this.btnUrl1InsertPattern = new GalroRa.WipomClient.Helpers.SplitButton();
            this._ctrlDataTemplate = new GalroRa.WipomClient.Forms.DataPushing.DataTemplateUserControl();
            this._ctrlPatternsMenu.SuspendLayout();
            this.grpHttpHeaders.SuspendLayout();
            this.SuspendLayout();
            // 
            // label35
            // 
            this.label35.ForeColor = System.Drawing.Color.Black;
            this.label35.Location = new System.Drawing.Point(10, 88);
            this.label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(60, 19);
            this.label35.TabIndex = 34;
            this.label35.Text = "Period";
            this.label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            this.label33.ForeColor = System.Drawing.Color.Black;
            this.label33.Location = new System.Drawing.Point(11, 8);
            this.label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(86, 19);
            this.label33.TabIndex = 38;
            this.label33.Text = "Server URL 1";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            this.label37.ForeColor = System.Drawing.Color.Black;
            this.label37.Location = new System.Drawing.Point(159, 116);
            this.label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(169, 19);
            this.label37.TabIndex = 49;
            this.label37.Text = "minutes (in range 0..59)";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            this.label36.ForeColor = System.Drawing.Color.Black;
            this.label36.Location = new System.Drawing.Point(11, 117);
            this.label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(48, 19);
            this.label36.TabIndex = 44;
            this.label36.Text = "Offset";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(8, 60);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 19);
            this.label1.TabIndex = 57;
            this.label1.Text = "HTTP method";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDataPushingUrl2
            // 
            this._ctrlDataPushingUrl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl2.FormattingEnabled = true;
            this._ctrlDataPushingUrl2.Location = new System.Drawing.Point(91, 32);
            this._ctrlDataPushingUrl2.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingUrl2.MaxLength = 127;
            this._ctrlDataPushingUrl2.Name = "_ctrlDataPushingUrl2";
            this._ctrlDataPushingUrl2.Size = new System.Drawing.Size(311, 24);
            this._ctrlDataPushingUrl2.TabIndex = 43;
            this._ctrlDataPushingUrl2.Leave += new System.EventHandler(this.OnLeave_DataPushingUrl2);
            // 
            // _ctrlDataPushingUrl1
            // 
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl1.FormattingEnabled = true;
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(91, 6);
            this._ctrlDataPushingUrl1.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(311, 24);
            this._ctrlDataPushingUrl1.TabIndex = 41;
            this._ctrlDataPushingUrl1.Leave += new System.EventHandler(this.OnLeave_DataPushingUrl1);
            // 
            // _lblDataPushUrl2
            // 
            this._lblDataPushUrl2.ForeColor = System.Drawing.Color.Black;
            this._lblDataPushUrl2.Location = new System.Drawing.Point(10, 34);
            this._lblDataPushUrl2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this._lblDataPushUrl2.Name = "_lblDataPushUrl2";
            this._lblDataPushUrl2.Size = new System.Drawing.Size(86, 19);
            this._lblDataPushUrl2.TabIndex = 37;
            this._lblDataPushUrl2.Text = "Server URL 2";
            this._lblDataPushUrl2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this._ctrlDataPushingPeriod.Location = new System.Drawing.Point(91, 85);
            this._ctrlDataPushingPeriod.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingPeriod.Name = "_ctrlDataPushingPeriod";
            this._ctrlDataPushingPeriod.Size = new System.Drawing.Size(65, 24);
            this._ctrlDataPushingPeriod.TabIndex = 45;
            this._ctrlDataPushingPeriod.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_DataPushingPeriod);
            // 
            // _ctrlDataPushingOffset
            // 
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(91, 115);
            this._ctrlDataPushingOffset.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(65, 22);
            this._ctrlDataPushingOffset.TabIndex = 47;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlDataPushingOffset.Leave += new System.EventHandler(this.OnLeave_DataPushingOffset);
            // 
            // _ctrlPatternsMenu
            // 
            this._ctrlPatternsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this._ctrlPatternsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceserialToolStripMenuItem,
            this.devicenameToolStripMenuItem});
            this._ctrlPatternsMenu.Name = "_ctrlPatternsMenu";
            this._ctrlPatternsMenu.Size = new System.Drawing.Size(160, 48);
            this._ctrlPatternsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.OnOpening_PatternsMenu);
            // 
            // deviceserialToolStripMenuItem
            // 
            this.deviceserialToolStripMenuItem.Name = "deviceserialToolStripMenuItem";
            this.deviceserialToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.deviceserialToolStripMenuItem.Text = "<device_serial>";
            this.deviceserialToolStripMenuItem.Click += new System.EventHandler(this.OnClick_InsertUrlPattern);
            // 
            // devicenameToolStripMenuItem
            // 
            this.devicenameToolStripMenuItem.Name = "devicenameToolStripMenuItem";
            this.devicenameToolStripMenuItem.Size = new System.Drawing.Size(159, 22);
            this.devicenameToolStripMenuItem.Text = "<device_name>";
            this.devicenameToolStripMenuItem.Click += new System.EventHandler(this.OnClick_InsertUrlPattern);
            // 
            // _ctrlHttpMethod
            // 
            this._ctrlHttpMethod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlHttpMethod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlHttpMethod.FormattingEnabled = true;
            this._ctrlHttpMethod.Items.AddRange(new object[] {
            "GET",
            "POST"});
            this._ctrlHttpMethod.Location = new System.Drawing.Point(91, 58);
            this._ctrlHttpMethod.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlHttpMethod.Name = "_ctrlHttpMethod";
            this._ctrlHttpMethod.Size = new System.Drawing.Size(141, 24);
            this._ctrlHttpMethod.TabIndex = 58;
            this._ctrlHttpMethod.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_HttpMethod);
            // 
            // grpHttpHeaders
            // 
            this.grpHttpHeaders.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpHttpHeaders.Controls.Add(this._ctrlHeaderList);
            this.grpHttpHeaders.Controls.Add(this._btnDeleteAllHeaderItem);
            this.grpHttpHeaders.Controls.Add(this._btnDeleteHeaderItem);
            this.grpHttpHeaders.Controls.Add(this._btnAddHeaderItem);
            this.grpHttpHeaders.Location = new System.Drawing.Point(6, 141);
            this.grpHttpHeaders.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.grpHttpHeaders.Name = "grpHttpHeaders";
            this.grpHttpHeaders.Padding = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.grpHttpHeaders.Size = new System.Drawing.Size(787, 128);
            this.grpHttpHeaders.TabIndex = 61;
            this.grpHttpHeaders.TabStop = false;
            this.grpHttpHeaders.Text = "HTTP Headers";
            // 
            // _ctrlHeaderList
            // 
            this._ctrlHeaderList.AllowColumnReorder = true;
            this._ctrlHeaderList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlHeaderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colName,
            this._colValue});
            this._ctrlHeaderList.DoubleClickActivation = true;
            this._ctrlHeaderList.FullRowSelect = true;
            this._ctrlHeaderList.GridLines = true;
            this._ctrlHeaderList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._ctrlHeaderList.HideSelection = false;
            this._ctrlHeaderList.Location = new System.Drawing.Point(4, 20);
            this._ctrlHeaderList.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlHeaderList.Name = "_ctrlHeaderList";
            this._ctrlHeaderList.Size = new System.Drawing.Size(685, 97);
            this._ctrlHeaderList.TabIndex = 33;
            this._ctrlHeaderList.UseCompatibleStateImageBehavior = false;
            this._ctrlHeaderList.View = System.Windows.Forms.View.Details;
            this._ctrlHeaderList.SubItemClicked += new GalroRa.WinMLib.Controls.SubItemEventHandler(this.OnSubItemClicked_HeaderList);
            this._ctrlHeaderList.SubItemEndEditing += new GalroRa.WinMLib.Controls.SubItemEndEditingEventHandler(this.OnSubItemEndEditing_HeaderList);
            this._ctrlHeaderList.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_HeaderList);
            this._ctrlHeaderList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown_HeaderList);
            // 
            // _colName
            // 
            this._colName.Text = "Name";
            this._colName.Width = 149;
            // 
            // _colValue
            // 
            this._colValue.Text = "Value";
            this._colValue.Width = 340;
            // 
            // _btnDeleteAllHeaderItem
            // 
            this._btnDeleteAllHeaderItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDeleteAllHeaderItem.ForeColor = System.Drawing.Color.Black;
            this._btnDeleteAllHeaderItem.Location = new System.Drawing.Point(693, 69);
            this._btnDeleteAllHeaderItem.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._btnDeleteAllHeaderItem.Name = "_btnDeleteAllHeaderItem";
            this._btnDeleteAllHeaderItem.Size = new System.Drawing.Size(86, 20);
            this._btnDeleteAllHeaderItem.TabIndex = 34;
            this._btnDeleteAllHeaderItem.Text = "Delete All";
            this._btnDeleteAllHeaderItem.UseVisualStyleBackColor = true;
            this._btnDeleteAllHeaderItem.Click += new System.EventHandler(this.OnClick_DeleteAllHeaderItem);
            // 
            // _btnDeleteHeaderItem
            // 
            this._btnDeleteHeaderItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDeleteHeaderItem.ForeColor = System.Drawing.Color.Black;
            this._btnDeleteHeaderItem.Location = new System.Drawing.Point(693, 44);
            this._btnDeleteHeaderItem.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._btnDeleteHeaderItem.Name = "_btnDeleteHeaderItem";
            this._btnDeleteHeaderItem.Size = new System.Drawing.Size(86, 20);
            this._btnDeleteHeaderItem.TabIndex = 35;
            this._btnDeleteHeaderItem.Text = "Delete";
            this._btnDeleteHeaderItem.UseVisualStyleBackColor = true;
            this._btnDeleteHeaderItem.Click += new System.EventHandler(this.OnClick_DeleteHeaderItem);
            // 
            // _btnAddHeaderItem
            // 
            this._btnAddHeaderItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._btnAddHeaderItem.ForeColor = System.Drawing.Color.Black;
            this._btnAddHeaderItem.Location = new System.Drawing.Point(693, 19);
            this._btnAddHeaderItem.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._btnAddHeaderItem.Name = "_btnAddHeaderItem";
            this._btnAddHeaderItem.Size = new System.Drawing.Size(86, 20);
            this._btnAddHeaderItem.TabIndex = 36;
            this._btnAddHeaderItem.Text = "Add";
            this._btnAddHeaderItem.UseVisualStyleBackColor = true;
            this._btnAddHeaderItem.Click += new System.EventHandler(this.OnClick_AddHeaderItem);
            // 
            // _ctrlHeaderItem_KeyEdit
            // 
            this._ctrlHeaderItem_KeyEdit.Location = new System.Drawing.Point(316, 97);
            this._ctrlHeaderItem_KeyEdit.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlHeaderItem_KeyEdit.MaxLength = 10;
            this._ctrlHeaderItem_KeyEdit.Name = "_ctrlHeaderItem_KeyEdit";
            this._ctrlHeaderItem_KeyEdit.Size = new System.Drawing.Size(57, 20);
            this._ctrlHeaderItem_KeyEdit.TabIndex = 37;
            this._ctrlHeaderItem_KeyEdit.Visible = false;
            // 
            // _ctrlHeaderItem_ValueEdit
            // 
            this._ctrlHeaderItem_ValueEdit.ForeColor = System.Drawing.Color.Black;
            this._ctrlHeaderItem_ValueEdit.Location = new System.Drawing.Point(376, 97);
            this._ctrlHeaderItem_ValueEdit.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlHeaderItem_ValueEdit.MaxLength = 63;
            this._ctrlHeaderItem_ValueEdit.Name = "_ctrlHeaderItem_ValueEdit";
            this._ctrlHeaderItem_ValueEdit.Size = new System.Drawing.Size(57, 20);
            this._ctrlHeaderItem_ValueEdit.TabIndex = 38;
            this._ctrlHeaderItem_ValueEdit.Visible = false;
            // 
            // btnUrl2InsertPattern
            // 
            this.btnUrl2InsertPattern.AutoSize = true;
            this.btnUrl2InsertPattern.ContextMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl2InsertPattern.ForeColor = System.Drawing.Color.Black;
            this.btnUrl2InsertPattern.Location = new System.Drawing.Point(406, 30);
            this.btnUrl2InsertPattern.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnUrl2InsertPattern.Name = "btnUrl2InsertPattern";
            this.btnUrl2InsertPattern.Size = new System.Drawing.Size(125, 23);
            this.btnUrl2InsertPattern.SplitMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl2InsertPattern.TabIndex = 56;
            this.btnUrl2InsertPattern.Text = "<< Insert Pattern";
            // 
            // btnUrl1InsertPattern
            // 
            this.btnUrl1InsertPattern.AutoSize = true;
            this.btnUrl1InsertPattern.ContextMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl1InsertPattern.ForeColor = System.Drawing.Color.Black;
            this.btnUrl1InsertPattern.Location = new System.Drawing.Point(406, 4);
            this.btnUrl1InsertPattern.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnUrl1InsertPattern.Name = "btnUrl1InsertPattern";
            this.btnUrl1InsertPattern.Size = new System.Drawing.Size(125, 23);
            this.btnUrl1InsertPattern.SplitMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl1InsertPattern.TabIndex = 55;
            this.btnUrl1InsertPattern.Tag = "";
            this.btnUrl1InsertPattern.Text = "<< Insert Pattern";
            // 
            // _ctrlDataTemplate
            // 
            this._ctrlDataTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlDataTemplate.BackColor = System.Drawing.SystemColors.Control;
            this._ctrlDataTemplate.DataFormat = GalroRa.Wipom.Constants.DataPushingFormat.Custom;
            this._ctrlDataTemplate.Location = new System.Drawing.Point(6, 278);
            this._ctrlDataTemplate.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this._ctrlDataTemplate.MinimumSize = new System.Drawing.Size(0, 260);
            this._ctrlDataTemplate.Name = "_ctrlDataTemplate";
            this._ctrlDataTemplate.Size = new System.Drawing.Size(787, 263);
            this._ctrlDataTemplate.TabIndex = 62;
            this._ctrlDataTemplate.Template = "";
            this._ctrlDataTemplate.TemplateSizeLimit = 512;
            // 
            // CustomHttpUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this._ctrlHeaderItem_KeyEdit);
            this.Controls.Add(this._ctrlDataTemplate);
            this.Controls.Add(this.grpHttpHeaders);
            this.Controls.Add(this._ctrlHeaderItem_ValueEdit);
            this.Controls.Add(this.label1);
            this.Controls.Add(this._ctrlHttpMethod);
            this.Controls.Add(this.btnUrl2InsertPattern);
            this.Controls.Add(this.btnUrl1InsertPattern);
            this.Controls.Add(this._ctrlDataPushingUrl2);
            this.Controls.Add(this._ctrlDataPushingUrl1);
            this.Controls.Add(this._lblDataPushUrl2);
            this.Controls.Add(this.label35);
            this.Controls.Add(this.label33);
            this.Controls.Add(this._ctrlDataPushingPeriod);
            this.Controls.Add(this.label37);
            this.Controls.Add(this.label36);
            this.Controls.Add(this._ctrlDataPushingOffset);
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.Name = "CustomHttpUserControl";
            this.Size = new System.Drawing.Size(1063, 564);
            this.Load += new System.EventHandler(this.CustomHttpUserControl_Load);
            this._ctrlPatternsMenu.ResumeLayout(false);
            this.grpHttpHeaders.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox _ctrlDataPushingUrl2;
        private System.Windows.Forms.ComboBox _ctrlDataPushingUrl1;
        private System.Windows.Forms.Label _lblDataPushUrl2;
        private System.Windows.Forms.ComboBox _ctrlDataPushingPeriod;
        private System.Windows.Forms.TextBox _ctrlDataPushingOffset;
        private GalroRa.WipomClient.Helpers.SplitButton btnUrl1InsertPattern;
        private GalroRa.WipomClient.Helpers.SplitButton btnUrl2InsertPattern;
        private System.Windows.Forms.ComboBox _ctrlHttpMethod;
        private System.Windows.Forms.GroupBox grpHttpHeaders;
        private System.Windows.Forms.TextBox _ctrlHeaderItem_KeyEdit;
        private System.Windows.Forms.TextBox _ctrlHeaderItem_ValueEdit;
        private GalroRa.WinMLib.Controls.ListViewEx _ctrlHeaderList;
        private System.Windows.Forms.ColumnHeader _colName;
        private System.Windows.Forms.ColumnHeader _colValue;
        private System.Windows.Forms.Button _btnDeleteAllHeaderItem;
        private System.Windows.Forms.Button _btnDeleteHeaderItem;
        private System.Windows.Forms.Button _btnAddHeaderItem;
        private System.Windows.Forms.ContextMenuStrip _ctrlPatternsMenu;
        private System.Windows.Forms.ToolStripMenuItem deviceserialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem devicenameToolStripMenuItem;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label1;
        private DataTemplateUserControl _ctrlDataTemplate;
    }
}
