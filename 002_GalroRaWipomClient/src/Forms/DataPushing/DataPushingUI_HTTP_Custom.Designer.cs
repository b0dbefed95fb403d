namespace GalroRa.WipomClient.Forms.DataPushing
{
    partial class DataPushingUI_HTTP_Custom
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label35;
            System.Windows.Forms.Label label33;
            System.Windows.Forms.Label label37;
            System.Windows.Forms.Label label36;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label45;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label3;
            this._ctrlDataPushingUrl2 = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.TextBox();
            this._lblDataPushUrl2 = new System.Windows.Forms.Label();
            this._ctrlDataPushingPeriod = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingOffset = new System.Windows.Forms.TextBox();
            this._ctrlPatternsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deviceserialToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.devicenameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagnameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagvalueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tagvaluetimeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this._ctrlHttpMethod1 = new System.Windows.Forms.ComboBox();
            this.grpHttpHeaders = new System.Windows.Forms.GroupBox();
            this._ctrlHeaderItem_NameEdit = new System.Windows.Forms.TextBox();
            this._ctrlHeaderList = new GalroRa.WinMLib.Controls.ListViewEx();
            this._colName = new System.Windows.Forms.ColumnHeader();
            this._colValue = new System.Windows.Forms.ColumnHeader();
            this._btnDeleteAllHeaderItem = new System.Windows.Forms.Button();
            this._ctrlHeaderItem_ValueEdit = new System.Windows.Forms.TextBox();
            this._btnDeleteHeaderItem = new System.Windows.Forms.Button();
            this._btnAddHeaderItem = new System.Windows.Forms.Button();
            this.grpPostData = new System.Windows.Forms.GroupBox();
            this._ctrlErrorLabel = new System.Windows.Forms.Label();
            this._btnPattern8 = new System.Windows.Forms.Button();
            this._btnPattern7 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this._ctrlDataPushingFormat = new System.Windows.Forms.ComboBox();
            this._btnPattern6 = new System.Windows.Forms.Button();
            this._ctrlPostTemplate = new System.Windows.Forms.TextBox();
            this._btnPattern5 = new System.Windows.Forms.Button();
            this._btnPattern4 = new System.Windows.Forms.Button();
            this._btnPattern3 = new System.Windows.Forms.Button();
            this._btnPattern2 = new System.Windows.Forms.Button();
            this._btnPattern1 = new System.Windows.Forms.Button();
            this.btnUrl2InsertPattern = new GalroRa.WipomClient.Helpers.SplitButton();
            this.btnUrl1InsertPattern = new GalroRa.WipomClient.Helpers.SplitButton();
            label35 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label45 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            this._ctrlPatternsMenu.SuspendLayout();
            this.grpHttpHeaders.SuspendLayout();
            this.grpPostData.SuspendLayout();
            this.SuspendLayout();
            // 
            // label35
            // 
            label35.ForeColor = System.Drawing.Color.Black;
            label35.Location = new System.Drawing.Point(15, 75);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(80, 22);
            label35.TabIndex = 34;
            label35.Text = "Period";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(15, 9);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(114, 22);
            label33.TabIndex = 38;
            label33.Text = "Server URL 1";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(212, 105);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(225, 22);
            label37.TabIndex = 49;
            label37.Text = "minutes (in range 0..59)";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            label36.ForeColor = System.Drawing.Color.Black;
            label36.Location = new System.Drawing.Point(15, 106);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(64, 22);
            label36.TabIndex = 44;
            label36.Text = "Offset";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            label1.ForeColor = System.Drawing.Color.Black;
            label1.Location = new System.Drawing.Point(749, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(107, 22);
            label1.TabIndex = 57;
            label1.Text = "HTTP method";
            label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label45
            // 
            label45.ForeColor = System.Drawing.Color.Black;
            label45.Location = new System.Drawing.Point(7, 22);
            label45.Name = "label45";
            label45.Size = new System.Drawing.Size(103, 22);
            label45.TabIndex = 51;
            label45.Text = "Data Format";
            label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            label5.ForeColor = System.Drawing.Color.Black;
            label5.Location = new System.Drawing.Point(6, 49);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(159, 22);
            label5.TabIndex = 53;
            label5.Text = "Insert to Template:";
            label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            label3.ForeColor = System.Drawing.Color.Black;
            label3.Location = new System.Drawing.Point(178, 49);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(159, 22);
            label3.TabIndex = 54;
            label3.Text = "Template";
            label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDataPushingUrl2
            // 
            this._ctrlDataPushingUrl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl2.Location = new System.Drawing.Point(121, 37);
            this._ctrlDataPushingUrl2.MaxLength = 127;
            this._ctrlDataPushingUrl2.Name = "_ctrlDataPushingUrl2";
            this._ctrlDataPushingUrl2.Size = new System.Drawing.Size(413, 26);
            this._ctrlDataPushingUrl2.TabIndex = 43;
            // 
            // _ctrlDataPushingUrl1
            // 
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(121, 7);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(413, 26);
            this._ctrlDataPushingUrl1.TabIndex = 41;
            // 
            // _lblDataPushUrl2
            // 
            this._lblDataPushUrl2.ForeColor = System.Drawing.Color.Black;
            this._lblDataPushUrl2.Location = new System.Drawing.Point(14, 39);
            this._lblDataPushUrl2.Name = "_lblDataPushUrl2";
            this._lblDataPushUrl2.Size = new System.Drawing.Size(115, 22);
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
            this._ctrlDataPushingPeriod.Location = new System.Drawing.Point(121, 69);
            this._ctrlDataPushingPeriod.Name = "_ctrlDataPushingPeriod";
            this._ctrlDataPushingPeriod.Size = new System.Drawing.Size(85, 28);
            this._ctrlDataPushingPeriod.TabIndex = 45;
            // 
            // _ctrlDataPushingOffset
            // 
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(121, 103);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(85, 26);
            this._ctrlDataPushingOffset.TabIndex = 47;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            // 
            // _ctrlPatternsMenu
            // 
            this._ctrlPatternsMenu.ImageScalingSize = new System.Drawing.Size(20, 20);
            this._ctrlPatternsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deviceserialToolStripMenuItem,
            this.devicenameToolStripMenuItem,
            this.tagnameToolStripMenuItem,
            this.tagvalueToolStripMenuItem,
            this.tagvaluetimeToolStripMenuItem});
            this._ctrlPatternsMenu.Name = "_ctrlPatternsMenu";
            this._ctrlPatternsMenu.Size = new System.Drawing.Size(210, 124);
            this._ctrlPatternsMenu.Opening += new System.ComponentModel.CancelEventHandler(this._ctrlPatternsMenu_Opening);
            // 
            // deviceserialToolStripMenuItem
            // 
            this.deviceserialToolStripMenuItem.Name = "deviceserialToolStripMenuItem";
            this.deviceserialToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
            this.deviceserialToolStripMenuItem.Text = "<device_serial>";
            // 
            // devicenameToolStripMenuItem
            // 
            this.devicenameToolStripMenuItem.Name = "devicenameToolStripMenuItem";
            this.devicenameToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
            this.devicenameToolStripMenuItem.Text = "<device_name>";
            // 
            // tagnameToolStripMenuItem
            // 
            this.tagnameToolStripMenuItem.Name = "tagnameToolStripMenuItem";
            this.tagnameToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
            this.tagnameToolStripMenuItem.Text = "<tag_name>";
            // 
            // tagvalueToolStripMenuItem
            // 
            this.tagvalueToolStripMenuItem.Name = "tagvalueToolStripMenuItem";
            this.tagvalueToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
            this.tagvalueToolStripMenuItem.Text = "<tag_value>";
            // 
            // tagvaluetimeToolStripMenuItem
            // 
            this.tagvaluetimeToolStripMenuItem.Name = "tagvaluetimeToolStripMenuItem";
            this.tagvaluetimeToolStripMenuItem.Size = new System.Drawing.Size(209, 24);
            this.tagvaluetimeToolStripMenuItem.Text = "<tag_value_time>";
            // 
            // _ctrlHttpMethod1
            // 
            this._ctrlHttpMethod1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlHttpMethod1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlHttpMethod1.FormattingEnabled = true;
            this._ctrlHttpMethod1.Items.AddRange(new object[] {
            "GET",
            "POST"});
            this._ctrlHttpMethod1.Location = new System.Drawing.Point(873, 9);
            this._ctrlHttpMethod1.Name = "_ctrlHttpMethod1";
            this._ctrlHttpMethod1.Size = new System.Drawing.Size(187, 28);
            this._ctrlHttpMethod1.TabIndex = 58;
            // 
            // grpHttpHeaders
            // 
            this.grpHttpHeaders.Controls.Add(this._ctrlHeaderItem_NameEdit);
            this.grpHttpHeaders.Controls.Add(this._ctrlHeaderList);
            this.grpHttpHeaders.Controls.Add(this._btnDeleteAllHeaderItem);
            this.grpHttpHeaders.Controls.Add(this._ctrlHeaderItem_ValueEdit);
            this.grpHttpHeaders.Controls.Add(this._btnDeleteHeaderItem);
            this.grpHttpHeaders.Controls.Add(this._btnAddHeaderItem);
            this.grpHttpHeaders.Location = new System.Drawing.Point(8, 138);
            this.grpHttpHeaders.Name = "grpHttpHeaders";
            this.grpHttpHeaders.Size = new System.Drawing.Size(1183, 148);
            this.grpHttpHeaders.TabIndex = 61;
            this.grpHttpHeaders.TabStop = false;
            this.grpHttpHeaders.Text = "HTTP Headers";
            // 
            // _ctrlHeaderItem_NameEdit
            // 
            this._ctrlHeaderItem_NameEdit.Location = new System.Drawing.Point(1061, 110);
            this._ctrlHeaderItem_NameEdit.MaxLength = 10;
            this._ctrlHeaderItem_NameEdit.Name = "_ctrlHeaderItem_NameEdit";
            this._ctrlHeaderItem_NameEdit.Size = new System.Drawing.Size(75, 25);
            this._ctrlHeaderItem_NameEdit.TabIndex = 37;
            this._ctrlHeaderItem_NameEdit.Visible = false;
            // 
            // _ctrlHeaderList
            // 
            this._ctrlHeaderList.AllowColumnReorder = true;
            this._ctrlHeaderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this._colName,
            this._colValue});
            this._ctrlHeaderList.DoubleClickActivation = true;
            this._ctrlHeaderList.FullRowSelect = true;
            this._ctrlHeaderList.GridLines = true;
            this._ctrlHeaderList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._ctrlHeaderList.HideSelection = false;
            this._ctrlHeaderList.Location = new System.Drawing.Point(6, 23);
            this._ctrlHeaderList.Name = "_ctrlHeaderList";
            this._ctrlHeaderList.Size = new System.Drawing.Size(1046, 112);
            this._ctrlHeaderList.TabIndex = 33;
            this._ctrlHeaderList.UseCompatibleStateImageBehavior = false;
            this._ctrlHeaderList.View = System.Windows.Forms.View.Details;
            this._ctrlHeaderList.SubItemClicked += new GalroRa.WinMLib.Controls.SubItemEventHandler(this._ctrlHeaderList_SubItemClicked);
            this._ctrlHeaderList.SubItemEndEditing += new GalroRa.WinMLib.Controls.SubItemEndEditingEventHandler(this._ctrlHeaderList_SubItemEndEditing);
            this._ctrlHeaderList.SelectedIndexChanged += new System.EventHandler(this._ctrlHeaderList_SelectedIndexChanged);
            this._ctrlHeaderList.KeyDown += new System.Windows.Forms.KeyEventHandler(this._ctrlHeaderList_KeyDown);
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
            this._btnDeleteAllHeaderItem.ForeColor = System.Drawing.Color.Black;
            this._btnDeleteAllHeaderItem.Location = new System.Drawing.Point(1058, 80);
            this._btnDeleteAllHeaderItem.Name = "_btnDeleteAllHeaderItem";
            this._btnDeleteAllHeaderItem.Size = new System.Drawing.Size(114, 23);
            this._btnDeleteAllHeaderItem.TabIndex = 34;
            this._btnDeleteAllHeaderItem.Text = "Delete All";
            this._btnDeleteAllHeaderItem.UseVisualStyleBackColor = true;
            this._btnDeleteAllHeaderItem.Click += new System.EventHandler(this._btnDeleteAllHeaderItem_Click);
            // 
            // _ctrlHeaderItem_ValueEdit
            // 
            this._ctrlHeaderItem_ValueEdit.ForeColor = System.Drawing.Color.Black;
            this._ctrlHeaderItem_ValueEdit.Location = new System.Drawing.Point(1142, 110);
            this._ctrlHeaderItem_ValueEdit.MaxLength = 63;
            this._ctrlHeaderItem_ValueEdit.Name = "_ctrlHeaderItem_ValueEdit";
            this._ctrlHeaderItem_ValueEdit.Size = new System.Drawing.Size(75, 25);
            this._ctrlHeaderItem_ValueEdit.TabIndex = 38;
            this._ctrlHeaderItem_ValueEdit.Visible = false;
            // 
            // _btnDeleteHeaderItem
            // 
            this._btnDeleteHeaderItem.ForeColor = System.Drawing.Color.Black;
            this._btnDeleteHeaderItem.Location = new System.Drawing.Point(1058, 51);
            this._btnDeleteHeaderItem.Name = "_btnDeleteHeaderItem";
            this._btnDeleteHeaderItem.Size = new System.Drawing.Size(114, 23);
            this._btnDeleteHeaderItem.TabIndex = 35;
            this._btnDeleteHeaderItem.Text = "Delete";
            this._btnDeleteHeaderItem.UseVisualStyleBackColor = true;
            this._btnDeleteHeaderItem.Click += new System.EventHandler(this._btnDeleteHeaderItem_Click);
            // 
            // _btnAddHeaderItem
            // 
            this._btnAddHeaderItem.ForeColor = System.Drawing.Color.Black;
            this._btnAddHeaderItem.Location = new System.Drawing.Point(1058, 22);
            this._btnAddHeaderItem.Name = "_btnAddHeaderItem";
            this._btnAddHeaderItem.Size = new System.Drawing.Size(114, 23);
            this._btnAddHeaderItem.TabIndex = 36;
            this._btnAddHeaderItem.Text = "Add";
            this._btnAddHeaderItem.UseVisualStyleBackColor = true;
            this._btnAddHeaderItem.Click += new System.EventHandler(this._btnAddHeaderItem_Click);
            // 
            // grpPostData
            // 
            this.grpPostData.Controls.Add(this._ctrlErrorLabel);
            this.grpPostData.Controls.Add(this._btnPattern8);
            this.grpPostData.Controls.Add(this._btnPattern7);
            this.grpPostData.Controls.Add(this.label4);
            this.grpPostData.Controls.Add(label3);
            this.grpPostData.Controls.Add(label5);
            this.grpPostData.Controls.Add(label45);
            this.grpPostData.Controls.Add(this._ctrlDataPushingFormat);
            this.grpPostData.Controls.Add(this._btnPattern6);
            this.grpPostData.Controls.Add(this._ctrlPostTemplate);
            this.grpPostData.Controls.Add(this._btnPattern5);
            this.grpPostData.Controls.Add(this._btnPattern4);
            this.grpPostData.Controls.Add(this._btnPattern3);
            this.grpPostData.Controls.Add(this._btnPattern2);
            this.grpPostData.Controls.Add(this._btnPattern1);
            this.grpPostData.Location = new System.Drawing.Point(8, 292);
            this.grpPostData.Name = "grpPostData";
            this.grpPostData.Size = new System.Drawing.Size(1189, 328);
            this.grpPostData.TabIndex = 62;
            this.grpPostData.TabStop = false;
            this.grpPostData.Text = "POST Data Template";
            // 
            // _ctrlErrorLabel
            // 
            this._ctrlErrorLabel.AutoSize = true;
            this._ctrlErrorLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this._ctrlErrorLabel.ForeColor = System.Drawing.Color.Red;
            this._ctrlErrorLabel.Location = new System.Drawing.Point(178, 308);
            this._ctrlErrorLabel.Name = "_ctrlErrorLabel";
            this._ctrlErrorLabel.Size = new System.Drawing.Size(55, 15);
            this._ctrlErrorLabel.TabIndex = 58;
            this._ctrlErrorLabel.Text = "label2";
            this._ctrlErrorLabel.Visible = false;
            // 
            // _btnPattern8
            // 
            this._btnPattern8.ForeColor = System.Drawing.Color.Black;
            this._btnPattern8.Location = new System.Drawing.Point(10, 282);
            this._btnPattern8.Name = "_btnPattern8";
            this._btnPattern8.Size = new System.Drawing.Size(132, 29);
            this._btnPattern8.TabIndex = 57;
            this._btnPattern8.Text = "system_time";
            this._btnPattern8.UseVisualStyleBackColor = true;
            this._btnPattern8.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // _btnPattern7
            // 
            this._btnPattern7.ForeColor = System.Drawing.Color.Black;
            this._btnPattern7.Location = new System.Drawing.Point(10, 253);
            this._btnPattern7.Name = "_btnPattern7";
            this._btnPattern7.Size = new System.Drawing.Size(132, 29);
            this._btnPattern7.TabIndex = 56;
            this._btnPattern7.Text = "tag_value_time";
            this._btnPattern7.UseVisualStyleBackColor = true;
            this._btnPattern7.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(151, 184);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(23, 15);
            this.label4.TabIndex = 55;
            this.label4.Text = "=>";
            // 
            // _ctrlDataPushingFormat
            // 
            this._ctrlDataPushingFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDataPushingFormat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingFormat.FormattingEnabled = true;
            this._ctrlDataPushingFormat.Items.AddRange(new object[] {
            "TEXT",
            "JSON"});
            this._ctrlDataPushingFormat.Location = new System.Drawing.Point(113, 20);
            this._ctrlDataPushingFormat.Name = "_ctrlDataPushingFormat";
            this._ctrlDataPushingFormat.Size = new System.Drawing.Size(316, 28);
            this._ctrlDataPushingFormat.TabIndex = 52;
            // 
            // _btnPattern6
            // 
            this._btnPattern6.ForeColor = System.Drawing.Color.Black;
            this._btnPattern6.Location = new System.Drawing.Point(10, 224);
            this._btnPattern6.Name = "_btnPattern6";
            this._btnPattern6.Size = new System.Drawing.Size(132, 29);
            this._btnPattern6.TabIndex = 30;
            this._btnPattern6.Text = "tag_id";
            this._btnPattern6.UseVisualStyleBackColor = true;
            this._btnPattern6.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // _ctrlPostTemplate
            // 
            this._ctrlPostTemplate.Font = new System.Drawing.Font("Courier New", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlPostTemplate.Location = new System.Drawing.Point(181, 79);
            this._ctrlPostTemplate.MaxLength = 159;
            this._ctrlPostTemplate.Multiline = true;
            this._ctrlPostTemplate.Name = "_ctrlPostTemplate";
            this._ctrlPostTemplate.Size = new System.Drawing.Size(991, 226);
            this._ctrlPostTemplate.TabIndex = 31;
            // 
            // _btnPattern5
            // 
            this._btnPattern5.ForeColor = System.Drawing.Color.Black;
            this._btnPattern5.Location = new System.Drawing.Point(10, 195);
            this._btnPattern5.Name = "_btnPattern5";
            this._btnPattern5.Size = new System.Drawing.Size(132, 29);
            this._btnPattern5.TabIndex = 29;
            this._btnPattern5.Text = "tag_units";
            this._btnPattern5.UseVisualStyleBackColor = true;
            this._btnPattern5.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // _btnPattern4
            // 
            this._btnPattern4.ForeColor = System.Drawing.Color.Black;
            this._btnPattern4.Location = new System.Drawing.Point(10, 166);
            this._btnPattern4.Name = "_btnPattern4";
            this._btnPattern4.Size = new System.Drawing.Size(132, 29);
            this._btnPattern4.TabIndex = 28;
            this._btnPattern4.Text = "tag_value";
            this._btnPattern4.UseVisualStyleBackColor = true;
            this._btnPattern4.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // _btnPattern3
            // 
            this._btnPattern3.ForeColor = System.Drawing.Color.Black;
            this._btnPattern3.Location = new System.Drawing.Point(10, 137);
            this._btnPattern3.Name = "_btnPattern3";
            this._btnPattern3.Size = new System.Drawing.Size(132, 29);
            this._btnPattern3.TabIndex = 27;
            this._btnPattern3.Text = "tag_name";
            this._btnPattern3.UseVisualStyleBackColor = true;
            this._btnPattern3.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // _btnPattern2
            // 
            this._btnPattern2.ForeColor = System.Drawing.Color.Black;
            this._btnPattern2.Location = new System.Drawing.Point(10, 108);
            this._btnPattern2.Name = "_btnPattern2";
            this._btnPattern2.Size = new System.Drawing.Size(132, 29);
            this._btnPattern2.TabIndex = 26;
            this._btnPattern2.Text = "device_serial";
            this._btnPattern2.UseVisualStyleBackColor = true;
            this._btnPattern2.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // _btnPattern1
            // 
            this._btnPattern1.ForeColor = System.Drawing.Color.Black;
            this._btnPattern1.Location = new System.Drawing.Point(10, 79);
            this._btnPattern1.Name = "_btnPattern1";
            this._btnPattern1.Size = new System.Drawing.Size(132, 29);
            this._btnPattern1.TabIndex = 25;
            this._btnPattern1.Text = "device_name";
            this._btnPattern1.UseVisualStyleBackColor = true;
            this._btnPattern1.Click += new System.EventHandler(this._btnPattern_Click);
            // 
            // btnUrl2InsertPattern
            // 
            this.btnUrl2InsertPattern.AutoSize = true;
            this.btnUrl2InsertPattern.ContextMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl2InsertPattern.ForeColor = System.Drawing.Color.Black;
            this.btnUrl2InsertPattern.Location = new System.Drawing.Point(541, 35);
            this.btnUrl2InsertPattern.Name = "btnUrl2InsertPattern";
            this.btnUrl2InsertPattern.Size = new System.Drawing.Size(167, 25);
            this.btnUrl2InsertPattern.SplitMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl2InsertPattern.TabIndex = 56;
            this.btnUrl2InsertPattern.Text = "<< Insert Pattern";
            // 
            // btnUrl1InsertPattern
            // 
            this.btnUrl1InsertPattern.AutoSize = true;
            this.btnUrl1InsertPattern.ContextMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl1InsertPattern.ForeColor = System.Drawing.Color.Black;
            this.btnUrl1InsertPattern.Location = new System.Drawing.Point(541, 5);
            this.btnUrl1InsertPattern.Name = "btnUrl1InsertPattern";
            this.btnUrl1InsertPattern.Size = new System.Drawing.Size(167, 25);
            this.btnUrl1InsertPattern.SplitMenuStrip = this._ctrlPatternsMenu;
            this.btnUrl1InsertPattern.TabIndex = 55;
            this.btnUrl1InsertPattern.Tag = "";
            this.btnUrl1InsertPattern.Text = "<< Insert Pattern";
            // 
            // DataPushingUI_HTTP_Custom
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.grpPostData);
            this.Controls.Add(this.grpHttpHeaders);
            this.Controls.Add(label1);
            this.Controls.Add(this._ctrlHttpMethod1);
            this.Controls.Add(this.btnUrl2InsertPattern);
            this.Controls.Add(this.btnUrl1InsertPattern);
            this.Controls.Add(this._ctrlDataPushingUrl2);
            this.Controls.Add(this._ctrlDataPushingUrl1);
            this.Controls.Add(this._lblDataPushUrl2);
            this.Controls.Add(label35);
            this.Controls.Add(label33);
            this.Controls.Add(this._ctrlDataPushingPeriod);
            this.Controls.Add(label37);
            this.Controls.Add(label36);
            this.Controls.Add(this._ctrlDataPushingOffset);
            this.Name = "DataPushingUI_Custom";
            this.Size = new System.Drawing.Size(1214, 628);
            this._ctrlPatternsMenu.ResumeLayout(false);
            this.grpHttpHeaders.ResumeLayout(false);
            this.grpHttpHeaders.PerformLayout();
            this.grpPostData.ResumeLayout(false);
            this.grpPostData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox _ctrlDataPushingUrl2;
        private System.Windows.Forms.TextBox _ctrlDataPushingUrl1;
        private System.Windows.Forms.Label _lblDataPushUrl2;
        private System.Windows.Forms.ComboBox _ctrlDataPushingPeriod;
        private System.Windows.Forms.TextBox _ctrlDataPushingOffset;
        private GalroRa.WipomClient.Helpers.SplitButton btnUrl1InsertPattern;
        private GalroRa.WipomClient.Helpers.SplitButton btnUrl2InsertPattern;
        private System.Windows.Forms.ComboBox _ctrlHttpMethod1;
        private System.Windows.Forms.GroupBox grpHttpHeaders;
        private System.Windows.Forms.TextBox _ctrlHeaderItem_NameEdit;
        private System.Windows.Forms.TextBox _ctrlHeaderItem_ValueEdit;
        private GalroRa.WinMLib.Controls.ListViewEx _ctrlHeaderList;
        private System.Windows.Forms.ColumnHeader _colName;
        private System.Windows.Forms.ColumnHeader _colValue;
        private System.Windows.Forms.Button _btnDeleteAllHeaderItem;
        private System.Windows.Forms.Button _btnDeleteHeaderItem;
        private System.Windows.Forms.Button _btnAddHeaderItem;
        private System.Windows.Forms.GroupBox grpPostData;
        private System.Windows.Forms.ComboBox _ctrlDataPushingFormat;
        private System.Windows.Forms.Button _btnPattern6;
        private System.Windows.Forms.TextBox _ctrlPostTemplate;
        private System.Windows.Forms.Button _btnPattern5;
        private System.Windows.Forms.Button _btnPattern4;
        private System.Windows.Forms.Button _btnPattern3;
        private System.Windows.Forms.Button _btnPattern2;
        private System.Windows.Forms.Button _btnPattern1;
        private System.Windows.Forms.ContextMenuStrip _ctrlPatternsMenu;
        private System.Windows.Forms.ToolStripMenuItem deviceserialToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem devicenameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tagnameToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tagvalueToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tagvaluetimeToolStripMenuItem;
        private System.Windows.Forms.Button _btnPattern8;
        private System.Windows.Forms.Button _btnPattern7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label _ctrlErrorLabel;
    }
}
