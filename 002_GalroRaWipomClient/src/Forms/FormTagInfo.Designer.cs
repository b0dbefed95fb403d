namespace GalroRa.WipomClient.Forms
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Summary description for FormTagInfo.
    /// </summary>
    partial class FormTagInfo
    {
#region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTagInfo));
            groupBox3 = new GroupBox();
            this._btnExpr = new Button();
            this._ctrlDisplayOnLcd = new CheckBox();
            this._ctrlEnableScan = new CheckBox();
            this._ctrlEnableLogging = new CheckBox();
            this._ctrlLogPeriod = new NumericUpDown();
            this._ctrlTagType = new ComboBox();
            this._ctrlVirtualAddr = new ComboBox();
            this._ctrlDataSourceAddr = new ComboBox();
            this.label31 = new Label();
            this.label1 = new Label();
            this.label8 = new Label();
            this.label16 = new Label();
            this.label7 = new Label();
            this._ctrlTagUnits2 = new TextBox();
            this._ctrlTagUnits1 = new TextBox();
            this._ctrlUnitsLabel2 = new Label();
            this._ctrlUnitsLabel1 = new Label();
            this._ctrlTagName = new TextBox();
            this.label6 = new Label();
            this._ctrlValueB = new NumericUpDown();
            this._ctrlValueA = new NumericUpDown();
            this.label3 = new Label();
            this.label2 = new Label();
            this._gbAlrmInfo = new GroupBox();
            this._ctrlLimitAlarmPanel = new Panel();
            this._ctrlBitMapAlarmPanel = new Panel();
            this._ctrlBitMapAlarmList = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this._ctrlValueChangedPanel = new Panel();
            this._ctrlValueChangedList = new ListView();
            this.columnFrom = new ColumnHeader();
            this.columnTo = new ColumnHeader();
            this.label35 = new Label();
            this.label34 = new Label();
            this.label33 = new Label();
            this.label32 = new Label();
            this.label11 = new Label();
            this._ctrlHighHighEnabled = new CheckBox();
            this.label12 = new Label();
            this._ctrlHighEnabled = new CheckBox();
            this.label13 = new Label();
            this._ctrlNormalEnabled = new CheckBox();
            this.label14 = new Label();
            this._ctrlLowEnabled = new CheckBox();
            this.label20 = new Label();
            this._ctrlLowLowEnabled = new CheckBox();
            this._ctrlDeadband = new NumericUpDown();
            this.label15 = new Label();
            this._ctrlHighHigh = new NumericUpDown();
            this._ctrlLowLow = new NumericUpDown();
            this._ctrlLow = new NumericUpDown();
            this._ctrlHigh = new NumericUpDown();
            this._ctrlAlarmConditionsList = new ListBox();
            this._btnSetContacts = new Button();
            this._btnClearMessage = new Button();
            this._ctrlExactAlarmValuesPanel = new Panel();
            this._ctrlAlarmValuesList = new TextBox();
            this.label30 = new Label();
            this.label29 = new Label();
            this._btnSetMessage = new Button();
            this.label24 = new Label();
            this.label17 = new Label();
            this._ctrlAlarmTimeout = new NumericUpDown();
            this.label9 = new Label();
            this._ctrlAlarmType = new ComboBox();
            this.label10 = new Label();
            this._btnAccept = new Button();
            this._btnCancel = new Button();
            groupBox2 = new GroupBox();
            this._ctrlEquationType = new ComboBox();
            this.label4 = new Label();
            groupBox4 = new GroupBox();
            this.label18 = new Label();
            this._ctrlMBValueByteOrder = new ComboBox();
            this._ctrlMBValueType = new ComboBox();
            this._ctrlMBRegisterType = new ComboBox();
            this.label28 = new Label();
            this.label27 = new Label();
            this.label19 = new Label();
            this.label5 = new Label();
            this._ctrlMBRegister = new TextBox();
            this._ctrlMBRtu = new TextBox();
            toolTip1 = new ToolTip(components);
            this._ctrlTagCfgTabs = new TabControl();
            this._tabGeneral = new TabPage();
            this._ctrlExtraOptions = new GroupBox();
            this._tabValuesMap = new TabPage();
            this._ctrlValueMapItem_ValueEdit = new TextBox();
            this._ctrlValueMapItem_TextEdit = new TextBox();
            this._ctrlValueMapList = new WinMLib.Controls.ListViewEx();
            this._colValue = new ColumnHeader();
            this._colText = new ColumnHeader();
            this._ctrlEnableVMap = new CheckBox();
            this._btnDeleteAllVMapitem = new Button();
            this._btnDeleteVMapitem = new Button();
            this._btnAddVMapitem = new Button();
            this._tabBitMap = new TabPage();
            this._ctrlBitMapList = new WinMLib.Controls.ListViewEx();
            this._colBitPosition = new ColumnHeader();
            this._colState0 = new ColumnHeader();
            this._colState1 = new ColumnHeader();
            this._ctrlBitValue1Edit = new TextBox();
            this._ctrlBitValue0Edit = new TextBox();
            this._ctrlEnableBitMap = new CheckBox();
            this._tabCalibrateAndScaling = new TabPage();
            groupBox5 = new GroupBox();
            this._ctrlEnableScaling = new CheckBox();
            this._btnSetZeroScaleCounts = new Button();
            this._btnSetFullScaleCounts = new Button();
            this.label26 = new Label();
            this._ctrlFullScaleCounts = new NumericUpDown();
            this._ctrlFullScaleOutput = new NumericUpDown();
            this._ctrlZeroScaleCounts = new NumericUpDown();
            this._ctrlZeroScaleOutput = new NumericUpDown();
            this.label23 = new Label();
            this.label25 = new Label();
            this.label22 = new Label();
            this._ctrlCurrentCounts = new Label();
            this.label21 = new Label();
            this._tabAlarms = new TabPage();
            groupBox3.SuspendLayout();
            ((ISupportInitialize)(this._ctrlLogPeriod)).BeginInit();
            ((ISupportInitialize)(this._ctrlValueB)).BeginInit();
            ((ISupportInitialize)(this._ctrlValueA)).BeginInit();
            this._gbAlrmInfo.SuspendLayout();
            this._ctrlLimitAlarmPanel.SuspendLayout();
            this._ctrlBitMapAlarmPanel.SuspendLayout();
            this._ctrlValueChangedPanel.SuspendLayout();
            ((ISupportInitialize)(this._ctrlDeadband)).BeginInit();
            ((ISupportInitialize)(this._ctrlHighHigh)).BeginInit();
            ((ISupportInitialize)(this._ctrlLowLow)).BeginInit();
            ((ISupportInitialize)(this._ctrlLow)).BeginInit();
            ((ISupportInitialize)(this._ctrlHigh)).BeginInit();
            this._ctrlExactAlarmValuesPanel.SuspendLayout();
            ((ISupportInitialize)(this._ctrlAlarmTimeout)).BeginInit();
            groupBox2.SuspendLayout();
            groupBox4.SuspendLayout();
            this._ctrlTagCfgTabs.SuspendLayout();
            this._tabGeneral.SuspendLayout();
            this._tabValuesMap.SuspendLayout();
            this._tabBitMap.SuspendLayout();
            this._tabCalibrateAndScaling.SuspendLayout();
            groupBox5.SuspendLayout();
            ((ISupportInitialize)(this._ctrlFullScaleCounts)).BeginInit();
            ((ISupportInitialize)(this._ctrlFullScaleOutput)).BeginInit();
            ((ISupportInitialize)(this._ctrlZeroScaleCounts)).BeginInit();
            ((ISupportInitialize)(this._ctrlZeroScaleOutput)).BeginInit();
            this._tabAlarms.SuspendLayout();
            this.SuspendLayout();
            //
            // groupBox3
            //
            groupBox3.Controls.Add(this._btnExpr);
            groupBox3.Controls.Add(this._ctrlDisplayOnLcd);
            groupBox3.Controls.Add(this._ctrlEnableScan);
            groupBox3.Controls.Add(this._ctrlEnableLogging);
            groupBox3.Controls.Add(this._ctrlLogPeriod);
            groupBox3.Controls.Add(this._ctrlTagType);
            groupBox3.Controls.Add(this._ctrlVirtualAddr);
            groupBox3.Controls.Add(this._ctrlDataSourceAddr);
            groupBox3.Controls.Add(this.label31);
            groupBox3.Controls.Add(this.label1);
            groupBox3.Controls.Add(this.label8);
            groupBox3.Controls.Add(this.label16);
            groupBox3.Controls.Add(this.label7);
            groupBox3.Controls.Add(this._ctrlTagUnits2);
            groupBox3.Controls.Add(this._ctrlTagUnits1);
            groupBox3.Controls.Add(this._ctrlUnitsLabel2);
            groupBox3.Controls.Add(this._ctrlUnitsLabel1);
            groupBox3.Controls.Add(this._ctrlTagName);
            groupBox3.Controls.Add(this.label6);
            groupBox3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            groupBox3.ForeColor = Color.RoyalBlue;
            groupBox3.Location = new Point(6, 6);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(413, 293);
            groupBox3.TabIndex = 0;
            groupBox3.TabStop = false;
            groupBox3.Text = "General Info";
            //
            // _btnExpr
            //
            this._btnExpr.Location = new Point(367, 175);
            this._btnExpr.Name = "_btnExpr";
            this._btnExpr.Size = new Size(39, 23);
            this._btnExpr.TabIndex = 7;
            this._btnExpr.Text = "...";
            this._btnExpr.UseVisualStyleBackColor = true;
            this._btnExpr.Visible = false;
            this._btnExpr.Click += this.Expression_OnClick;
            //
            // _ctrlDisplayOnLcd
            //
            this._ctrlDisplayOnLcd.AutoSize = true;
            this._ctrlDisplayOnLcd.Checked = true;
            this._ctrlDisplayOnLcd.CheckState = CheckState.Checked;
            this._ctrlDisplayOnLcd.ForeColor = SystemColors.ControlText;
            this._ctrlDisplayOnLcd.Location = new Point(9, 262);
            this._ctrlDisplayOnLcd.Name = "_ctrlDisplayOnLcd";
            this._ctrlDisplayOnLcd.Size = new Size(120, 20);
            this._ctrlDisplayOnLcd.TabIndex = 11;
            this._ctrlDisplayOnLcd.Text = "Display on LCD";
            this._ctrlDisplayOnLcd.UseVisualStyleBackColor = true;
            this._ctrlDisplayOnLcd.CheckedChanged += this.DisplayOnLcd_OnCheckedChanged;
            //
            // _ctrlEnableScan
            //
            this._ctrlEnableScan.AutoSize = true;
            this._ctrlEnableScan.Checked = true;
            this._ctrlEnableScan.CheckState = CheckState.Checked;
            this._ctrlEnableScan.ForeColor = SystemColors.ControlText;
            this._ctrlEnableScan.Location = new Point(9, 236);
            this._ctrlEnableScan.Name = "_ctrlEnableScan";
            this._ctrlEnableScan.Size = new Size(104, 20);
            this._ctrlEnableScan.TabIndex = 10;
            this._ctrlEnableScan.Text = "Enable Scan";
            this._ctrlEnableScan.UseVisualStyleBackColor = true;
            this._ctrlEnableScan.CheckedChanged += this.EnableScan_OnCheckedChanged;
            //
            // _ctrlEnableLogging
            //
            this._ctrlEnableLogging.AutoSize = true;
            this._ctrlEnableLogging.Checked = true;
            this._ctrlEnableLogging.CheckState = CheckState.Checked;
            this._ctrlEnableLogging.ForeColor = SystemColors.ControlText;
            this._ctrlEnableLogging.Location = new Point(9, 211);
            this._ctrlEnableLogging.Name = "_ctrlEnableLogging";
            this._ctrlEnableLogging.Size = new Size(122, 20);
            this._ctrlEnableLogging.TabIndex = 8;
            this._ctrlEnableLogging.Text = "Enable Logging";
            this._ctrlEnableLogging.UseVisualStyleBackColor = true;
            this._ctrlEnableLogging.CheckedChanged += this.EnableLogging_OnCheckedChanged;
            //
            // _ctrlLogPeriod
            //
            this._ctrlLogPeriod.Location = new Point(272, 210);
            this._ctrlLogPeriod.Name = "_ctrlLogPeriod";
            this._ctrlLogPeriod.Size = new Size(85, 22);
            this._ctrlLogPeriod.TabIndex = 9;
            this._ctrlLogPeriod.TextAlign = HorizontalAlignment.Right;
            this._ctrlLogPeriod.KeyPress += this.OnKeyPressLogPeriod;
            this._ctrlLogPeriod.Validating += this.OnValidatingLogPeriod;
            //
            // _ctrlTagType
            //
            this._ctrlTagType.DropDownHeight = 250;
            this._ctrlTagType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlTagType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlTagType.FormattingEnabled = true;
            this._ctrlTagType.IntegralHeight = false;
            this._ctrlTagType.Items.AddRange(new object[] {
            "Digital Input [DI]",
            "OPTO-8-DC [DI]",
            "OPTO-9 [DI]",
            "Digital Output [DO]",
            "Analog Input [AI]",
            "Holding Register [HR]",
            "Frequency Counter [FC]",
            "Voltage RMS [VRMS]",
            "Modbus RS485 [MB RTU]",
            "DAQ2543 ADC [DAQ2543]",
            "Pulse Counter [PC]",
            "MaxBotix MB7389",
            "SDI-12"});
            this._ctrlTagType.Location = new Point(134, 53);
            this._ctrlTagType.Name = "_ctrlTagType";
            this._ctrlTagType.Size = new Size(273, 24);
            this._ctrlTagType.TabIndex = 2;
            this._ctrlTagType.SelectedIndexChanged += this.TagType_OnSelectedIndexChanged;
            this._ctrlTagType.Validating += this.OnValidatingTagType;
            //
            // _ctrlVirtualAddr
            //
            this._ctrlVirtualAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlVirtualAddr.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlVirtualAddr.FormattingEnabled = true;
            this._ctrlVirtualAddr.Location = new Point(134, 113);
            this._ctrlVirtualAddr.Name = "_ctrlVirtualAddr";
            this._ctrlVirtualAddr.Size = new Size(273, 24);
            this._ctrlVirtualAddr.TabIndex = 4;
            this._ctrlVirtualAddr.SelectedIndexChanged += this.OnTagAddrSelectedIndexChanged;
            this._ctrlVirtualAddr.Validating += this.OnValidatingTagAddress;
            //
            // _ctrlDataSourceAddr
            //
            this._ctrlDataSourceAddr.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlDataSourceAddr.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlDataSourceAddr.FormattingEnabled = true;
            this._ctrlDataSourceAddr.Location = new Point(134, 83);
            this._ctrlDataSourceAddr.Name = "_ctrlDataSourceAddr";
            this._ctrlDataSourceAddr.Size = new Size(273, 24);
            this._ctrlDataSourceAddr.TabIndex = 3;
            this._ctrlDataSourceAddr.SelectedIndexChanged += this.OnTagAddrSelectedIndexChanged;
            this._ctrlDataSourceAddr.Validating += this.OnValidatingTagAddress;
            //
            // label31
            //
            this.label31.ForeColor = Color.Black;
            this.label31.Location = new Point(6, 112);
            this.label31.Name = "label31";
            this.label31.Size = new Size(112, 28);
            this.label31.TabIndex = 0;
            this.label31.Text = "Virtual Address";
            this.label31.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.label31, resources.GetString("label31.ToolTip"));
            //
            // label1
            //
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(6, 52);
            this.label1.Name = "label1";
            this.label1.Size = new Size(112, 28);
            this.label1.TabIndex = 0;
            this.label1.Text = "Type";
            this.label1.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.label1, "Type of tag\'s data source. It defines possible input registers for this tag.");
            //
            // label8
            //
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(6, 82);
            this.label8.Name = "label8";
            this.label8.Size = new Size(112, 28);
            this.label8.TabIndex = 0;
            this.label8.Text = "Address";
            this.label8.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.label8, "Register Address which will be read for tag\'s value.");
            //
            // label16
            //
            this.label16.ForeColor = Color.Black;
            this.label16.Location = new Point(363, 206);
            this.label16.Name = "label16";
            this.label16.Size = new Size(43, 28);
            this.label16.TabIndex = 0;
            this.label16.Text = "sec.";
            this.label16.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label7
            //
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(190, 206);
            this.label7.Name = "label7";
            this.label7.Size = new Size(76, 28);
            this.label7.TabIndex = 0;
            this.label7.Text = "Log Period";
            this.label7.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlTagUnits2
            //
            this._ctrlTagUnits2.Location = new Point(134, 175);
            this._ctrlTagUnits2.MaxLength = 23;
            this._ctrlTagUnits2.Name = "_ctrlTagUnits2";
            this._ctrlTagUnits2.Size = new Size(273, 22);
            this._ctrlTagUnits2.TabIndex = 6;
            this._ctrlTagUnits2.Visible = false;
            this._ctrlTagUnits2.KeyPress += this.OnKeyPressUnits;
            this._ctrlTagUnits2.Validating += this.OnValidatingUnits2;
            //
            // _ctrlTagUnits1
            //
            this._ctrlTagUnits1.Location = new Point(134, 147);
            this._ctrlTagUnits1.MaxLength = 23;
            this._ctrlTagUnits1.Name = "_ctrlTagUnits1";
            this._ctrlTagUnits1.Size = new Size(273, 22);
            this._ctrlTagUnits1.TabIndex = 5;
            this._ctrlTagUnits1.TextChanged += this._ctrlTagUnits1_TextChanged;
            this._ctrlTagUnits1.KeyPress += this.OnKeyPressUnits;
            this._ctrlTagUnits1.Validating += this.OnValidatingUnits1;
            //
            // _ctrlUnitsLabel2
            //
            this._ctrlUnitsLabel2.ForeColor = Color.Black;
            this._ctrlUnitsLabel2.Location = new Point(6, 172);
            this._ctrlUnitsLabel2.Name = "_ctrlUnitsLabel2";
            this._ctrlUnitsLabel2.Size = new Size(112, 28);
            this._ctrlUnitsLabel2.TabIndex = 0;
            this._ctrlUnitsLabel2.Text = "Units";
            this._ctrlUnitsLabel2.TextAlign = ContentAlignment.MiddleLeft;
            this._ctrlUnitsLabel2.Visible = false;
            //
            // _ctrlUnitsLabel1
            //
            this._ctrlUnitsLabel1.ForeColor = Color.Black;
            this._ctrlUnitsLabel1.Location = new Point(6, 141);
            this._ctrlUnitsLabel1.Name = "_ctrlUnitsLabel1";
            this._ctrlUnitsLabel1.Size = new Size(112, 28);
            this._ctrlUnitsLabel1.TabIndex = 0;
            this._ctrlUnitsLabel1.Text = "Units";
            this._ctrlUnitsLabel1.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlTagName
            //
            this._ctrlTagName.BackColor = SystemColors.Window;
            this._ctrlTagName.Location = new Point(134, 24);
            this._ctrlTagName.MaxLength = 31;
            this._ctrlTagName.Name = "_ctrlTagName";
            this._ctrlTagName.Size = new Size(273, 22);
            this._ctrlTagName.TabIndex = 1;
            this._ctrlTagName.TextChanged += this._ctrlTagName_TextChanged;
            this._ctrlTagName.KeyPress += this.OnKeyPressTagName;
            this._ctrlTagName.Validating += this.OnValidatingTagName;
            //
            // label6
            //
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(6, 21);
            this.label6.Name = "label6";
            this.label6.Size = new Size(64, 28);
            this.label6.TabIndex = 0;
            this.label6.Text = "Name";
            this.label6.TextAlign = ContentAlignment.MiddleLeft;
            this.toolTip1.SetToolTip(this.label6, "Device name to identify device.");
            //
            // _ctrlValueB
            //
            this._ctrlValueB.DecimalPlaces = 3;
            this._ctrlValueB.Location = new Point(134, 89);
            this._ctrlValueB.Name = "_ctrlValueB";
            this._ctrlValueB.Size = new Size(90, 22);
            this._ctrlValueB.TabIndex = 14;
            this._ctrlValueB.TextAlign = HorizontalAlignment.Right;
            this._ctrlValueB.KeyPress += this.OnKeyPress_FloatValue;
            //
            // _ctrlValueA
            //
            this._ctrlValueA.DecimalPlaces = 3;
            this._ctrlValueA.Location = new Point(134, 61);
            this._ctrlValueA.Name = "_ctrlValueA";
            this._ctrlValueA.Size = new Size(90, 22);
            this._ctrlValueA.TabIndex = 13;
            this._ctrlValueA.TextAlign = HorizontalAlignment.Right;
            this._ctrlValueA.KeyPress += this.OnKeyPress_FloatValue;
            //
            // label3
            //
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(6, 85);
            this.label3.Name = "label3";
            this.label3.Size = new Size(112, 28);
            this.label3.TabIndex = 0;
            this.label3.Text = "Value B";
            this.label3.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label2
            //
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(6, 57);
            this.label2.Name = "label2";
            this.label2.Size = new Size(112, 28);
            this.label2.TabIndex = 0;
            this.label2.Text = "Value A";
            this.label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _gbAlrmInfo
            //
            this._gbAlrmInfo.Controls.Add(this._ctrlLimitAlarmPanel);
            this._gbAlrmInfo.Controls.Add(this._ctrlAlarmConditionsList);
            this._gbAlrmInfo.Controls.Add(this._btnSetContacts);
            this._gbAlrmInfo.Controls.Add(this._btnClearMessage);
            this._gbAlrmInfo.Controls.Add(this._ctrlExactAlarmValuesPanel);
            this._gbAlrmInfo.Controls.Add(this._btnSetMessage);
            this._gbAlrmInfo.Controls.Add(this.label24);
            this._gbAlrmInfo.Controls.Add(this.label17);
            this._gbAlrmInfo.Controls.Add(this._ctrlAlarmTimeout);
            this._gbAlrmInfo.Controls.Add(this.label9);
            this._gbAlrmInfo.Controls.Add(this._ctrlAlarmType);
            this._gbAlrmInfo.Controls.Add(this.label10);
            this._gbAlrmInfo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._gbAlrmInfo.ForeColor = Color.RoyalBlue;
            this._gbAlrmInfo.Location = new Point(6, 6);
            this._gbAlrmInfo.Name = "_gbAlrmInfo";
            this._gbAlrmInfo.Size = new Size(762, 455);
            this._gbAlrmInfo.TabIndex = 15;
            this._gbAlrmInfo.TabStop = false;
            this._gbAlrmInfo.Text = "Alarm Info";
            //
            // _ctrlLimitAlarmPanel
            //
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlBitMapAlarmPanel);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlValueChangedPanel);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label35);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label34);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label33);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label32);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label11);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHighHighEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label12);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHighEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label13);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlNormalEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label14);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLowEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label20);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLowLowEnabled);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlDeadband);
            this._ctrlLimitAlarmPanel.Controls.Add(this.label15);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHighHigh);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLowLow);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlLow);
            this._ctrlLimitAlarmPanel.Controls.Add(this._ctrlHigh);
            this._ctrlLimitAlarmPanel.Location = new Point(6, 94);
            this._ctrlLimitAlarmPanel.Name = "_ctrlLimitAlarmPanel";
            this._ctrlLimitAlarmPanel.Size = new Size(318, 201);
            this._ctrlLimitAlarmPanel.TabIndex = 31;
            //
            // _ctrlBitMapAlarmPanel
            //
            this._ctrlBitMapAlarmPanel.Controls.Add(this._ctrlBitMapAlarmList);
            this._ctrlBitMapAlarmPanel.Location = new Point(0, 3);
            this._ctrlBitMapAlarmPanel.Name = "_ctrlBitMapAlarmPanel";
            this._ctrlBitMapAlarmPanel.Size = new Size(750, 201);
            this._ctrlBitMapAlarmPanel.TabIndex = 32;
            this._ctrlBitMapAlarmPanel.Visible = false;
            //
            // _ctrlBitMapAlarmList
            //
            this._ctrlBitMapAlarmList.CheckBoxes = true;
            this._ctrlBitMapAlarmList.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this._ctrlBitMapAlarmList.GridLines = true;
            this._ctrlBitMapAlarmList.HideSelection = false;
            this._ctrlBitMapAlarmList.Location = new System.Drawing.Point(4, 6);
            this._ctrlBitMapAlarmList.Name = "_ctrlBitMapAlarmList";
            this._ctrlBitMapAlarmList.Size = new System.Drawing.Size(743, 194);
            this._ctrlBitMapAlarmList.TabIndex = 0;
            this._ctrlBitMapAlarmList.UseCompatibleStateImageBehavior = false;
            this._ctrlBitMapAlarmList.View = System.Windows.Forms.View.Details;
            this._ctrlBitMapAlarmList.ItemChecked += this.BitMapAlarmList_OnItemChecked;
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Alarm";
            this.columnHeader1.Width = 59;
            //
            // columnHeader2
            //
            this.columnHeader2.Text = "Bit";
            //
            // columnHeader3
            //
            this.columnHeader3.Text = "0 State";
            this.columnHeader3.Width = 300;
            //
            // columnHeader4
            //
            this.columnHeader4.Text = "1 State";
            this.columnHeader4.Width = 300;
            //
            // _ctrlValueChangedPanel
            //
            this._ctrlValueChangedPanel.Controls.Add(this._ctrlValueChangedList);
            this._ctrlValueChangedPanel.Location = new Point(3, 0);
            this._ctrlValueChangedPanel.Name = "_ctrlValueChangedPanel";
            this._ctrlValueChangedPanel.Size = new Size(398, 201);
            this._ctrlValueChangedPanel.TabIndex = 31;
            this._ctrlValueChangedPanel.Visible = false;
            //
            // _ctrlValueChangedList
            //
            this._ctrlValueChangedList.Columns.AddRange(new ColumnHeader[] {
            this.columnFrom,
            this.columnTo});
            this._ctrlValueChangedList.GridLines = true;
            this._ctrlValueChangedList.HideSelection = false;
            this._ctrlValueChangedList.Items.AddRange(new ListViewItem[] {
            new ListViewItem(""),
            new ListViewItem(""),
            new ListViewItem(""),
            new ListViewItem("")});
            this._ctrlValueChangedList.LabelEdit = true;
            this._ctrlValueChangedList.Location = new System.Drawing.Point(130, 4);
            this._ctrlValueChangedList.Name = "_ctrlValueChangedList";
            this._ctrlValueChangedList.Size = new System.Drawing.Size(240, 194);
            this._ctrlValueChangedList.TabIndex = 0;
            this._ctrlValueChangedList.UseCompatibleStateImageBehavior = false;
            this._ctrlValueChangedList.View = System.Windows.Forms.View.Details;
            //
            // columnFrom
            //
            this.columnFrom.Text = "From";
            this.columnFrom.Width = 109;
            //
            // columnTo
            //
            this.columnTo.Text = "To";
            this.columnTo.Width = 126;
            //
            // label35
            //
            this.label35.AutoSize = true;
            this.label35.ForeColor = Color.Black;
            this.label35.Location = new Point(238, 178);
            this.label35.Name = "label35";
            this.label35.Size = new Size(36, 16);
            this.label35.TabIndex = 32;
            this.label35.Text = "volts";
            //
            // label34
            //
            this.label34.AutoSize = true;
            this.label34.ForeColor = Color.Black;
            this.label34.Location = new Point(238, 150);
            this.label34.Name = "label34";
            this.label34.Size = new Size(36, 16);
            this.label34.TabIndex = 31;
            this.label34.Text = "volts";
            //
            // label33
            //
            this.label33.AutoSize = true;
            this.label33.ForeColor = Color.Black;
            this.label33.Location = new Point(238, 92);
            this.label33.Name = "label33";
            this.label33.Size = new Size(36, 16);
            this.label33.TabIndex = 30;
            this.label33.Text = "volts";
            //
            // label32
            //
            this.label32.AutoSize = true;
            this.label32.ForeColor = Color.Black;
            this.label32.Location = new Point(238, 63);
            this.label32.Name = "label32";
            this.label32.Size = new Size(36, 16);
            this.label32.TabIndex = 29;
            this.label32.Text = "volts";
            //
            // label11
            //
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(36, 11);
            this.label11.Name = "label11";
            this.label11.Size = new Size(88, 28);
            this.label11.TabIndex = 0;
            this.label11.Text = "Deadband";
            this.label11.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlHighHighEnabled
            //
            this._ctrlHighHighEnabled.AutoSize = true;
            this._ctrlHighHighEnabled.ForeColor = SystemColors.ControlText;
            this._ctrlHighHighEnabled.Location = new Point(8, 178);
            this._ctrlHighHighEnabled.Name = "_ctrlHighHighEnabled";
            this._ctrlHighHighEnabled.Size = new Size(15, 14);
            this._ctrlHighHighEnabled.TabIndex = 27;
            this._ctrlHighHighEnabled.TextAlign = ContentAlignment.MiddleCenter;
            this._ctrlHighHighEnabled.UseVisualStyleBackColor = true;
            this._ctrlHighHighEnabled.CheckedChanged += this.HighHighEnable_OnCheckedChanged;
            //
            // label12
            //
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(36, 59);
            this.label12.Name = "label12";
            this.label12.Size = new Size(88, 28);
            this.label12.TabIndex = 0;
            this.label12.Text = "Low-Low";
            this.label12.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlHighEnabled
            //
            this._ctrlHighEnabled.AutoSize = true;
            this._ctrlHighEnabled.ForeColor = SystemColors.ControlText;
            this._ctrlHighEnabled.Location = new Point(8, 150);
            this._ctrlHighEnabled.Name = "_ctrlHighEnabled";
            this._ctrlHighEnabled.Size = new Size(15, 14);
            this._ctrlHighEnabled.TabIndex = 25;
            this._ctrlHighEnabled.TextAlign = ContentAlignment.MiddleCenter;
            this._ctrlHighEnabled.UseVisualStyleBackColor = true;
            this._ctrlHighEnabled.CheckedChanged += this.HighEnable_OnCheckedChanged;
            //
            // label13
            //
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(36, 87);
            this.label13.Name = "label13";
            this.label13.Size = new Size(88, 28);
            this.label13.TabIndex = 0;
            this.label13.Text = "Low";
            this.label13.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlNormalEnabled
            //
            this._ctrlNormalEnabled.AutoSize = true;
            this._ctrlNormalEnabled.ForeColor = SystemColors.ControlText;
            this._ctrlNormalEnabled.Location = new Point(8, 121);
            this._ctrlNormalEnabled.Name = "_ctrlNormalEnabled";
            this._ctrlNormalEnabled.Size = new Size(15, 14);
            this._ctrlNormalEnabled.TabIndex = 23;
            this._ctrlNormalEnabled.TextAlign = ContentAlignment.MiddleCenter;
            this._ctrlNormalEnabled.UseVisualStyleBackColor = true;
            this._ctrlNormalEnabled.CheckedChanged += this.NormalEnable_OnCheckedChanged;
            //
            // label14
            //
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(36, 145);
            this.label14.Name = "label14";
            this.label14.Size = new Size(88, 28);
            this.label14.TabIndex = 0;
            this.label14.Text = "High";
            this.label14.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlLowEnabled
            //
            this._ctrlLowEnabled.AutoSize = true;
            this._ctrlLowEnabled.ForeColor = SystemColors.ControlText;
            this._ctrlLowEnabled.Location = new Point(8, 92);
            this._ctrlLowEnabled.Name = "_ctrlLowEnabled";
            this._ctrlLowEnabled.Size = new Size(15, 14);
            this._ctrlLowEnabled.TabIndex = 22;
            this._ctrlLowEnabled.TextAlign = ContentAlignment.MiddleCenter;
            this._ctrlLowEnabled.UseVisualStyleBackColor = true;
            this._ctrlLowEnabled.CheckedChanged += this.LowEnable_OnCheckedChanged;
            //
            // label20
            //
            this.label20.ForeColor = Color.Black;
            this.label20.Location = new Point(36, 117);
            this.label20.Name = "label20";
            this.label20.Size = new Size(88, 28);
            this.label20.TabIndex = 0;
            this.label20.Text = "Normal";
            this.label20.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlLowLowEnabled
            //
            this._ctrlLowLowEnabled.AutoSize = true;
            this._ctrlLowLowEnabled.ForeColor = SystemColors.ControlText;
            this._ctrlLowLowEnabled.Location = new Point(8, 65);
            this._ctrlLowLowEnabled.Name = "_ctrlLowLowEnabled";
            this._ctrlLowLowEnabled.Size = new Size(15, 14);
            this._ctrlLowLowEnabled.TabIndex = 20;
            this._ctrlLowLowEnabled.TextAlign = ContentAlignment.MiddleCenter;
            this._ctrlLowLowEnabled.UseVisualStyleBackColor = true;
            this._ctrlLowLowEnabled.CheckedChanged += this.LowLowEnable_OnCheckedChanged;
            //
            // _ctrlDeadband
            //
            this._ctrlDeadband.DecimalPlaces = 3;
            this._ctrlDeadband.Location = new Point(130, 15);
            this._ctrlDeadband.Name = "_ctrlDeadband";
            this._ctrlDeadband.Size = new Size(100, 22);
            this._ctrlDeadband.TabIndex = 18;
            this._ctrlDeadband.TextAlign = HorizontalAlignment.Right;
            this._ctrlDeadband.ValueChanged += this.Deadband_OnValueChanged;
            this._ctrlDeadband.KeyPress += this.OnKeyPress_OnlyPositiveFloatValue;
            this._ctrlDeadband.Validating += this.OnValidatingAlarmData;
            //
            // label15
            //
            this.label15.ForeColor = Color.Black;
            this.label15.Location = new Point(36, 173);
            this.label15.Name = "label15";
            this.label15.Size = new Size(88, 28);
            this.label15.TabIndex = 0;
            this.label15.Text = "High-High";
            this.label15.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlHighHigh
            //
            this._ctrlHighHigh.DecimalPlaces = 3;
            this._ctrlHighHigh.Location = new Point(130, 177);
            this._ctrlHighHigh.Name = "_ctrlHighHigh";
            this._ctrlHighHigh.Size = new Size(100, 22);
            this._ctrlHighHigh.TabIndex = 26;
            this._ctrlHighHigh.TextAlign = HorizontalAlignment.Right;
            this._ctrlHighHigh.ValueChanged += this.HighHigh_OnValueChanged;
            this._ctrlHighHigh.KeyPress += this.OnKeyPress_FloatValue;
            this._ctrlHighHigh.Validating += this.OnValidatingAlarmData;
            //
            // _ctrlLowLow
            //
            this._ctrlLowLow.DecimalPlaces = 3;
            this._ctrlLowLow.Location = new Point(130, 63);
            this._ctrlLowLow.Name = "_ctrlLowLow";
            this._ctrlLowLow.Size = new Size(100, 22);
            this._ctrlLowLow.TabIndex = 19;
            this._ctrlLowLow.TextAlign = HorizontalAlignment.Right;
            this._ctrlLowLow.ValueChanged += this.LowLow_OnValueChanged;
            this._ctrlLowLow.KeyPress += this.OnKeyPress_FloatValue;
            this._ctrlLowLow.Validating += this.OnValidatingAlarmData;
            //
            // _ctrlLow
            //
            this._ctrlLow.DecimalPlaces = 3;
            this._ctrlLow.Location = new Point(130, 91);
            this._ctrlLow.Name = "_ctrlLow";
            this._ctrlLow.Size = new Size(100, 22);
            this._ctrlLow.TabIndex = 21;
            this._ctrlLow.TextAlign = HorizontalAlignment.Right;
            this._ctrlLow.ValueChanged += this.Low_OnValueChanged;
            this._ctrlLow.KeyPress += this.OnKeyPress_FloatValue;
            this._ctrlLow.Validating += this.OnValidatingAlarmData;
            //
            // _ctrlHigh
            //
            this._ctrlHigh.DecimalPlaces = 3;
            this._ctrlHigh.Location = new Point(130, 149);
            this._ctrlHigh.Name = "_ctrlHigh";
            this._ctrlHigh.Size = new Size(100, 22);
            this._ctrlHigh.TabIndex = 24;
            this._ctrlHigh.TextAlign = HorizontalAlignment.Right;
            this._ctrlHigh.ValueChanged += this.High_OnValueChanged;
            this._ctrlHigh.KeyPress += this.OnKeyPress_FloatValue;
            this._ctrlHigh.Validating += this.OnValidatingAlarmData;
            //
            // _ctrlAlarmConditionsList
            //
            this._ctrlAlarmConditionsList.FormattingEnabled = true;
            this._ctrlAlarmConditionsList.ItemHeight = 16;
            this._ctrlAlarmConditionsList.Items.AddRange(new object[] {
            "Change Value (CM)",
            "Low Low (C)",
            "Low (M)",
            "Normal",
            "High",
            "High High"});
            this._ctrlAlarmConditionsList.Location = new Point(9, 329);
            this._ctrlAlarmConditionsList.Name = "_ctrlAlarmConditionsList";
            this._ctrlAlarmConditionsList.Size = new Size(221, 84);
            this._ctrlAlarmConditionsList.TabIndex = 28;
            this._ctrlAlarmConditionsList.SelectedIndexChanged += this.OnAlarmConditionSelectedIndexChanged;
            //
            // _btnSetContacts
            //
            this._btnSetContacts.ForeColor = SystemColors.ControlText;
            this._btnSetContacts.Location = new Point(242, 393);
            this._btnSetContacts.Name = "_btnSetContacts";
            this._btnSetContacts.Size = new Size(120, 26);
            this._btnSetContacts.TabIndex = 30;
            this._btnSetContacts.Text = "Set Contacts...";
            this._btnSetContacts.UseVisualStyleBackColor = true;
            this._btnSetContacts.Click += this.OnAlarmContactsClick;
            //
            // _btnClearMessage
            //
            this._btnClearMessage.ForeColor = SystemColors.ControlText;
            this._btnClearMessage.Location = new Point(242, 361);
            this._btnClearMessage.Name = "_btnClearMessage";
            this._btnClearMessage.Size = new Size(120, 26);
            this._btnClearMessage.TabIndex = 29;
            this._btnClearMessage.Text = "Clear Message";
            this._btnClearMessage.UseVisualStyleBackColor = true;
            this._btnClearMessage.Click += this.OnAlarmClearMessageClick;
            //
            // _ctrlExactAlarmValuesPanel
            //
            this._ctrlExactAlarmValuesPanel.Controls.Add(this._ctrlAlarmValuesList);
            this._ctrlExactAlarmValuesPanel.Controls.Add(this.label30);
            this._ctrlExactAlarmValuesPanel.Controls.Add(this.label29);
            this._ctrlExactAlarmValuesPanel.Location = new Point(6, 94);
            this._ctrlExactAlarmValuesPanel.Name = "_ctrlExactAlarmValuesPanel";
            this._ctrlExactAlarmValuesPanel.Size = new Size(483, 201);
            this._ctrlExactAlarmValuesPanel.TabIndex = 31;
            this._ctrlExactAlarmValuesPanel.Visible = false;
            //
            // _ctrlAlarmValuesList
            //
            this._ctrlAlarmValuesList.Location = new Point(9, 59);
            this._ctrlAlarmValuesList.Multiline = true;
            this._ctrlAlarmValuesList.Name = "_ctrlAlarmValuesList";
            this._ctrlAlarmValuesList.Size = new Size(374, 129);
            this._ctrlAlarmValuesList.TabIndex = 1;
            this._ctrlAlarmValuesList.KeyPress += this.AlarmValues_OnKeyPress;
            this._ctrlAlarmValuesList.Validating += this.AlarmValue_OnValidating;
            //
            // label30
            //
            this.label30.ForeColor = Color.Black;
            this.label30.Location = new Point(6, 32);
            this.label30.Name = "label30";
            this.label30.Size = new Size(389, 24);
            this.label30.TabIndex = 0;
            this.label30.Text = "Up to 20 values are allowed., separated by commas.";
            this.label30.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label29
            //
            this.label29.ForeColor = Color.Black;
            this.label29.Location = new Point(6, 8);
            this.label29.Name = "label29";
            this.label29.Size = new Size(389, 24);
            this.label29.TabIndex = 0;
            this.label29.Text = "Enter integer values between -32768 and 32767. ";
            this.label29.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _btnSetMessage
            //
            this._btnSetMessage.ForeColor = SystemColors.ControlText;
            this._btnSetMessage.Location = new Point(242, 329);
            this._btnSetMessage.Name = "_btnSetMessage";
            this._btnSetMessage.Size = new Size(120, 26);
            this._btnSetMessage.TabIndex = 29;
            this._btnSetMessage.Text = "Set Message...";
            this._btnSetMessage.UseVisualStyleBackColor = true;
            this._btnSetMessage.Click += this.OnAlarmMessageClick;
            //
            // label24
            //
            this.label24.ForeColor = Color.RoyalBlue;
            this.label24.Location = new Point(6, 297);
            this.label24.Name = "label24";
            this.label24.Size = new Size(119, 28);
            this.label24.TabIndex = 0;
            this.label24.Text = "Alarm Condition";
            this.label24.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label17
            //
            this.label17.BackColor = Color.Transparent;
            this.label17.ForeColor = Color.Black;
            this.label17.Location = new Point(236, 63);
            this.label17.Name = "label17";
            this.label17.Size = new Size(48, 28);
            this.label17.TabIndex = 0;
            this.label17.Text = "sec.";
            this.label17.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlAlarmTimeout
            //
            this._ctrlAlarmTimeout.Location = new Point(136, 67);
            this._ctrlAlarmTimeout.Name = "_ctrlAlarmTimeout";
            this._ctrlAlarmTimeout.Size = new Size(94, 22);
            this._ctrlAlarmTimeout.TabIndex = 17;
            this._ctrlAlarmTimeout.TextAlign = HorizontalAlignment.Right;
            //
            // label9
            //
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(38, 21);
            this.label9.Name = "label9";
            this.label9.Size = new Size(92, 28);
            this.label9.TabIndex = 0;
            this.label9.Text = "Type";
            this.label9.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlAlarmType
            //
            this._ctrlAlarmType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlAlarmType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlAlarmType.FormattingEnabled = true;
            this._ctrlAlarmType.Items.AddRange(new object[] {
            "None",
            "Limit",
            "Value Changed",
            "On Exact Value"});
            this._ctrlAlarmType.Location = new Point(136, 21);
            this._ctrlAlarmType.Name = "_ctrlAlarmType";
            this._ctrlAlarmType.Size = new Size(226, 24);
            this._ctrlAlarmType.TabIndex = 16;
            this._ctrlAlarmType.SelectedIndexChanged += this.AlarmType_OnSelectedIndexChanged;
            this._ctrlAlarmType.Validating += this.OnValidatingAlarmData;
            //
            // label10
            //
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(38, 63);
            this.label10.Name = "label10";
            this.label10.Size = new Size(92, 28);
            this.label10.TabIndex = 0;
            this.label10.Text = "Timeout";
            this.label10.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _btnAccept
            //
            this._btnAccept.DialogResult = DialogResult.OK;
            this._btnAccept.Location = new Point(812, 12);
            this._btnAccept.Name = "_btnAccept";
            this._btnAccept.Size = new Size(75, 23);
            this._btnAccept.TabIndex = 1000;
            this._btnAccept.Text = "OK";
            this._btnAccept.UseVisualStyleBackColor = true;
            this._btnAccept.Click += this.Accept_OnClick;
            //
            // _btnCancel
            //
            this._btnCancel.CausesValidation = false;
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(812, 41);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.TabIndex = 1001;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += this.Cancel_OnClick;
            //
            // groupBox2
            //
            groupBox2.Controls.Add(this._ctrlValueB);
            groupBox2.Controls.Add(this._ctrlEquationType);
            groupBox2.Controls.Add(this._ctrlValueA);
            groupBox2.Controls.Add(this.label4);
            groupBox2.Controls.Add(this.label2);
            groupBox2.Controls.Add(this.label3);
            groupBox2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            groupBox2.ForeColor = Color.RoyalBlue;
            groupBox2.Location = new Point(6, 6);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(413, 128);
            groupBox2.TabIndex = 11;
            groupBox2.TabStop = false;
            groupBox2.Text = "Calculations";
            //
            // _ctrlEquationType
            //
            this._ctrlEquationType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlEquationType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlEquationType.FormattingEnabled = true;
            this._ctrlEquationType.Items.AddRange(new object[] {
            "No Calculations",
            "Linear [A * X + B]",
            "Quadratic [A * ( X ^ B )]"});
            this._ctrlEquationType.Location = new Point(134, 31);
            this._ctrlEquationType.Name = "_ctrlEquationType";
            this._ctrlEquationType.Size = new Size(264, 24);
            this._ctrlEquationType.TabIndex = 12;
            //
            // label4
            //
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(6, 30);
            this.label4.Name = "label4";
            this.label4.Size = new Size(112, 28);
            this.label4.TabIndex = 0;
            this.label4.Text = "Type";
            this.label4.TextAlign = ContentAlignment.MiddleLeft;
            //
            // groupBox4
            //
            groupBox4.Controls.Add(this.label18);
            groupBox4.Controls.Add(this._ctrlMBValueByteOrder);
            groupBox4.Controls.Add(this._ctrlMBValueType);
            groupBox4.Controls.Add(this._ctrlMBRegisterType);
            groupBox4.Controls.Add(this.label28);
            groupBox4.Controls.Add(this.label27);
            groupBox4.Controls.Add(this.label19);
            groupBox4.Controls.Add(this.label5);
            groupBox4.Controls.Add(this._ctrlMBRegister);
            groupBox4.Controls.Add(this._ctrlMBRtu);
            groupBox4.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            groupBox4.ForeColor = Color.RoyalBlue;
            groupBox4.Location = new Point(6, 305);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(413, 173);
            groupBox4.TabIndex = 7;
            groupBox4.TabStop = false;
            groupBox4.Text = "RS485 Modbus Slave Parameters ";
            //
            // label18
            //
            this.label18.ForeColor = Color.Black;
            this.label18.Location = new Point(6, 21);
            this.label18.Name = "label18";
            this.label18.Size = new Size(112, 28);
            this.label18.TabIndex = 0;
            this.label18.Text = "RTU Number";
            this.label18.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlMBValueByteOrder
            //
            this._ctrlMBValueByteOrder.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlMBValueByteOrder.Enabled = false;
            this._ctrlMBValueByteOrder.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlMBValueByteOrder.FormattingEnabled = true;
            this._ctrlMBValueByteOrder.Items.AddRange(new object[] {
            "No Swap",
            "Byte and Word Swap",
            "Byte Swap",
            "Word Swap"});
            this._ctrlMBValueByteOrder.Location = new Point(134, 137);
            this._ctrlMBValueByteOrder.Name = "_ctrlMBValueByteOrder";
            this._ctrlMBValueByteOrder.Size = new Size(272, 24);
            this._ctrlMBValueByteOrder.TabIndex = 16;
            this._ctrlMBValueByteOrder.SelectedIndexChanged += this.OnMBRegisterTypeSelectedIndexChanged;
            this._ctrlMBValueByteOrder.Validating += this.OnValidatingTagType;
            //
            // _ctrlMBValueType
            //
            this._ctrlMBValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlMBValueType.Enabled = false;
            this._ctrlMBValueType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlMBValueType.FormattingEnabled = true;
            this._ctrlMBValueType.Items.AddRange(new object[] {
            "16bit (signed integer)",
            "16bit (unsigned integer)",
            "32bit (signed long)",
            "32bit (unsigned long)",
            "32bit (float)"});
            this._ctrlMBValueType.Location = new Point(134, 107);
            this._ctrlMBValueType.Name = "_ctrlMBValueType";
            this._ctrlMBValueType.Size = new Size(272, 24);
            this._ctrlMBValueType.TabIndex = 15;
            this._ctrlMBValueType.SelectedIndexChanged += this.OnMBRegisterValueTypeSelectedIndexChanged;
            this._ctrlMBValueType.Validating += this.OnValidatingTagType;
            //
            // _ctrlMBRegisterType
            //
            this._ctrlMBRegisterType.DropDownStyle = ComboBoxStyle.DropDownList;
            this._ctrlMBRegisterType.Enabled = false;
            this._ctrlMBRegisterType.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this._ctrlMBRegisterType.FormattingEnabled = true;
            this._ctrlMBRegisterType.Items.AddRange(new object[] {
            "Digital Output [1..9999]",
            "Digital Input [10001..19999]",
            "Analog Input [30001..39999]",
            "Holding Register [40001..49999]",
            "Digital Output Ext [000001..065535]",
            "Digital Input Ext [100001..165535]",
            "Analog Input Ext [300001..365535]",
            "Holding Register Ext [400001..465535]"});
            this._ctrlMBRegisterType.Location = new Point(134, 49);
            this._ctrlMBRegisterType.Name = "_ctrlMBRegisterType";
            this._ctrlMBRegisterType.Size = new Size(272, 24);
            this._ctrlMBRegisterType.TabIndex = 13;
            this._ctrlMBRegisterType.SelectedIndexChanged += this.OnMBRegisterTypeSelectedIndexChanged;
            this._ctrlMBRegisterType.Validating += this.OnValidatingTagType;
            //
            // label28
            //
            this.label28.ForeColor = Color.Black;
            this.label28.Location = new Point(6, 132);
            this.label28.Name = "label28";
            this.label28.Size = new Size(112, 28);
            this.label28.TabIndex = 0;
            this.label28.Text = "Byte Order";
            this.label28.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label27
            //
            this.label27.ForeColor = Color.Black;
            this.label27.Location = new Point(6, 104);
            this.label27.Name = "label27";
            this.label27.Size = new Size(112, 28);
            this.label27.TabIndex = 0;
            this.label27.Text = "Value Type";
            this.label27.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label19
            //
            this.label19.ForeColor = Color.Black;
            this.label19.Location = new Point(6, 76);
            this.label19.Name = "label19";
            this.label19.Size = new Size(112, 28);
            this.label19.TabIndex = 0;
            this.label19.Text = "Modbus Register";
            this.label19.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label5
            //
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(6, 48);
            this.label5.Name = "label5";
            this.label5.Size = new Size(112, 28);
            this.label5.TabIndex = 0;
            this.label5.Text = "Register Type";
            this.label5.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlMBRegister
            //
            this._ctrlMBRegister.Enabled = false;
            this._ctrlMBRegister.Location = new Point(134, 79);
            this._ctrlMBRegister.MaxLength = 5;
            this._ctrlMBRegister.Name = "_ctrlMBRegister";
            this._ctrlMBRegister.Size = new Size(132, 22);
            this._ctrlMBRegister.TabIndex = 14;
            this._ctrlMBRegister.TextAlign = HorizontalAlignment.Right;
            this._ctrlMBRegister.TextChanged += this.OnTextChangedModbusRegister;
            this._ctrlMBRegister.KeyPress += this.OnKeyPressMBRegister;
            this._ctrlMBRegister.Validating += this.OnValidatingModbusRegister;
            //
            // _ctrlMBRtu
            //
            this._ctrlMBRtu.Enabled = false;
            this._ctrlMBRtu.Location = new Point(134, 21);
            this._ctrlMBRtu.MaxLength = 3;
            this._ctrlMBRtu.Name = "_ctrlMBRtu";
            this._ctrlMBRtu.Size = new Size(44, 22);
            this._ctrlMBRtu.TabIndex = 12;
            this._ctrlMBRtu.TextAlign = HorizontalAlignment.Center;
            this._ctrlMBRtu.TextChanged += this.OnTextChangedRtuNumber;
            this._ctrlMBRtu.KeyPress += this.OnKeyPressMBRtu;
            this._ctrlMBRtu.Validating += this.OnValidatingRtuNumber;
            //
            // _ctrlTagCfgTabs
            //
            this._ctrlTagCfgTabs.Controls.Add(this._tabGeneral);
            this._ctrlTagCfgTabs.Controls.Add(this._tabValuesMap);
            this._ctrlTagCfgTabs.Controls.Add(this._tabBitMap);
            this._ctrlTagCfgTabs.Controls.Add(this._tabCalibrateAndScaling);
            this._ctrlTagCfgTabs.Controls.Add(this._tabAlarms);
            this._ctrlTagCfgTabs.Location = new Point(12, 12);
            this._ctrlTagCfgTabs.Name = "_ctrlTagCfgTabs";
            this._ctrlTagCfgTabs.SelectedIndex = 0;
            this._ctrlTagCfgTabs.Size = new Size(794, 510);
            this._ctrlTagCfgTabs.TabIndex = 33;
            this._ctrlTagCfgTabs.SelectedIndexChanged += this.TagCfgTabs_OnSelectedIndexChanged;
            //
            // _tabGeneral
            //
            this._tabGeneral.BackColor = SystemColors.Control;
            this._tabGeneral.Controls.Add(this._ctrlExtraOptions);
            this._tabGeneral.Controls.Add(groupBox3);
            this._tabGeneral.Controls.Add(groupBox4);
            this._tabGeneral.Location = new Point(4, 22);
            this._tabGeneral.Name = "_tabGeneral";
            this._tabGeneral.Padding = new Padding(3);
            this._tabGeneral.Size = new Size(786, 484);
            this._tabGeneral.TabIndex = 0;
            this._tabGeneral.Text = "General";
            //
            // _ctrlExtraOptions
            //
            this._ctrlExtraOptions.Location = new Point(425, 6);
            this._ctrlExtraOptions.Name = "_ctrlExtraOptions";
            this._ctrlExtraOptions.Size = new Size(355, 293);
            this._ctrlExtraOptions.TabIndex = 8;
            this._ctrlExtraOptions.TabStop = false;
            this._ctrlExtraOptions.Text = "Extra Options";
            //
            // _tabValuesMap
            //
            this._tabValuesMap.BackColor = SystemColors.Control;
            this._tabValuesMap.Controls.Add(this._ctrlValueMapItem_ValueEdit);
            this._tabValuesMap.Controls.Add(this._ctrlValueMapItem_TextEdit);
            this._tabValuesMap.Controls.Add(this._ctrlValueMapList);
            this._tabValuesMap.Controls.Add(this._ctrlEnableVMap);
            this._tabValuesMap.Controls.Add(this._btnDeleteAllVMapitem);
            this._tabValuesMap.Controls.Add(this._btnDeleteVMapitem);
            this._tabValuesMap.Controls.Add(this._btnAddVMapitem);
            this._tabValuesMap.Location = new Point(4, 22);
            this._tabValuesMap.Name = "_tabValuesMap";
            this._tabValuesMap.Size = new Size(786, 484);
            this._tabValuesMap.TabIndex = 3;
            this._tabValuesMap.Text = "Values Map";
            //
            // _ctrlValueMapItem_ValueEdit
            //
            this._ctrlValueMapItem_ValueEdit.Location = new Point(270, 7);
            this._ctrlValueMapItem_ValueEdit.MaxLength = 10;
            this._ctrlValueMapItem_ValueEdit.Name = "_ctrlValueMapItem_ValueEdit";
            this._ctrlValueMapItem_ValueEdit.Size = new Size(75, 20);
            this._ctrlValueMapItem_ValueEdit.TabIndex = 32;
            this._ctrlValueMapItem_ValueEdit.Visible = false;
            this._ctrlValueMapItem_ValueEdit.TextChanged += this.OnTextChanged_ValueMapItem_ValueEdit;
            this._ctrlValueMapItem_ValueEdit.KeyPress += this.OnKeyPress_ValueMapItem_ValueEdit;
            this._ctrlValueMapItem_ValueEdit.Leave += this.OnLeave_ValueMapItem_ValueEdit;
            //
            // _ctrlValueMapItem_TextEdit
            //
            this._ctrlValueMapItem_TextEdit.Location = new Point(351, 7);
            this._ctrlValueMapItem_TextEdit.MaxLength = 63;
            this._ctrlValueMapItem_TextEdit.Name = "_ctrlValueMapItem_TextEdit";
            this._ctrlValueMapItem_TextEdit.Size = new Size(75, 20);
            this._ctrlValueMapItem_TextEdit.TabIndex = 32;
            this._ctrlValueMapItem_TextEdit.Visible = false;
            //
            // _ctrlValueMapList
            //
            this._ctrlValueMapList.AllowColumnReorder = true;
            this._ctrlValueMapList.Columns.AddRange(new ColumnHeader[] {_colValue, _colText});
            this._ctrlValueMapList.DoubleClickActivation = true;
            this._ctrlValueMapList.FullRowSelect = true;
            this._ctrlValueMapList.GridLines = true;
            this._ctrlValueMapList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this._ctrlValueMapList.HideSelection = false;
            this._ctrlValueMapList.Location = new Point(4, 37);
            this._ctrlValueMapList.Name = "_ctrlValueMapList";
            this._ctrlValueMapList.Size = new Size(689, 431);
            this._ctrlValueMapList.TabIndex = 9;
            this._ctrlValueMapList.UseCompatibleStateImageBehavior = false;
            this._ctrlValueMapList.View = View.Details;
            this._ctrlValueMapList.SubItemClicked += this.OnSubItemClicked_ValueMapList;
            this._ctrlValueMapList.SubItemEndEditing += this.OnSubItemEndEditing_ValueMapList;
            this._ctrlValueMapList.SelectedIndexChanged += this.OnSelectedIndexChanged_ValueMapList;
            this._ctrlValueMapList.KeyDown += this.OnKeyDown_ValueMapList;
            //
            // _colValue
            //
            this._colValue.Text = "Value";
            this._colValue.Width = 120;
            //
            // _colText
            //
            this._colText.Text = "Text";
            this._colText.Width = 553;
            //
            // _ctrlEnableVMap
            //
            this._ctrlEnableVMap.AutoSize = true;
            this._ctrlEnableVMap.ForeColor = SystemColors.ControlText;
            this._ctrlEnableVMap.Location = new Point(3, 13);
            this._ctrlEnableVMap.Name = "_ctrlEnableVMap";
            this._ctrlEnableVMap.Size = new Size(118, 17);
            this._ctrlEnableVMap.TabIndex = 8;
            this._ctrlEnableVMap.Text = "Enable Values Map";
            this._ctrlEnableVMap.UseVisualStyleBackColor = true;
            this._ctrlEnableVMap.CheckedChanged += this.OnCheckedChanged_EnableVMap;
            //
            // _btnDeleteAllVMapitem
            //
            this._btnDeleteAllVMapitem.Location = new Point(699, 95);
            this._btnDeleteAllVMapitem.Name = "_btnDeleteAllVMapitem";
            this._btnDeleteAllVMapitem.Size = new Size(75, 23);
            this._btnDeleteAllVMapitem.TabIndex = 31;
            this._btnDeleteAllVMapitem.Text = "Delete All";
            this._btnDeleteAllVMapitem.UseVisualStyleBackColor = true;
            this._btnDeleteAllVMapitem.Click += this.OnClick_DeleteAllVMapItem;
            //
            // _btnDeleteVMapitem
            //
            this._btnDeleteVMapitem.Location = new Point(699, 66);
            this._btnDeleteVMapitem.Name = "_btnDeleteVMapitem";
            this._btnDeleteVMapitem.Size = new Size(75, 23);
            this._btnDeleteVMapitem.TabIndex = 31;
            this._btnDeleteVMapitem.Text = "Delete";
            this._btnDeleteVMapitem.UseVisualStyleBackColor = true;
            this._btnDeleteVMapitem.Click += this.OnClick_DeleteVMapItem;
            //
            // _btnAddVMapitem
            //
            this._btnAddVMapitem.Location = new Point(699, 37);
            this._btnAddVMapitem.Name = "_btnAddVMapitem";
            this._btnAddVMapitem.Size = new Size(75, 23);
            this._btnAddVMapitem.TabIndex = 31;
            this._btnAddVMapitem.Text = "Add";
            this._btnAddVMapitem.UseVisualStyleBackColor = true;
            this._btnAddVMapitem.Click += this.OnClick_AddVMapItem;
            //
            // _tabBitMap
            //
            this._tabBitMap.BackColor = SystemColors.Control;
            this._tabBitMap.Controls.Add(this._ctrlBitMapList);
            this._tabBitMap.Controls.Add(this._ctrlBitValue1Edit);
            this._tabBitMap.Controls.Add(this._ctrlBitValue0Edit);
            this._tabBitMap.Controls.Add(this._ctrlEnableBitMap);
            this._tabBitMap.Location = new Point(4, 22);
            this._tabBitMap.Name = "_tabBitMap";
            this._tabBitMap.Size = new Size(786, 484);
            this._tabBitMap.TabIndex = 4;
            this._tabBitMap.Text = "Bit Map";
            //
            // _ctrlBitMapList
            //
            this._ctrlBitMapList.AllowColumnReorder = true;
            this._ctrlBitMapList.Columns.AddRange(new ColumnHeader[] {_colBitPosition, _colState0, _colState1});
            this._ctrlBitMapList.DoubleClickActivation = true;
            this._ctrlBitMapList.FullRowSelect = true;
            this._ctrlBitMapList.GridLines = true;
            this._ctrlBitMapList.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            this._ctrlBitMapList.HideSelection = false;
            this._ctrlBitMapList.Location = new Point(3, 36);
            this._ctrlBitMapList.Name = "_ctrlBitMapList";
            this._ctrlBitMapList.Size = new Size(780, 431);
            this._ctrlBitMapList.TabIndex = 35;
            this._ctrlBitMapList.UseCompatibleStateImageBehavior = false;
            this._ctrlBitMapList.View = View.Details;
            this._ctrlBitMapList.SubItemClicked += this.BitMapList_OnSubItemClicked;
            this._ctrlBitMapList.SubItemEndEditing += this.BitMapList_OnSubItemEndEditing;
            this._ctrlBitMapList.SelectedIndexChanged += this.BitMapList_OnSelectedIndexChanged;
            this._ctrlBitMapList.KeyDown += this.BitMapList_OnKeyDown;
            //
            // _colBitPosition
            //
            this._colBitPosition.Text = "Bit Position";
            this._colBitPosition.Width = 65;
            //
            // _colState0
            //
            this._colState0.Text = "0 State";
            this._colState0.Width = 350;
            //
            // _colState1
            //
            this._colState1.Text = "1 State";
            this._colState1.Width = 355;
            //
            // _ctrlBitValue1Edit
            //
            this._ctrlBitValue1Edit.Location = new Point(313, 7);
            this._ctrlBitValue1Edit.MaxLength = 80;
            this._ctrlBitValue1Edit.Name = "_ctrlBitValue1Edit";
            this._ctrlBitValue1Edit.Size = new Size(171, 20);
            this._ctrlBitValue1Edit.TabIndex = 33;
            this._ctrlBitValue1Edit.Visible = false;
            //
            // _ctrlBitValue0Edit
            //
            this._ctrlBitValue0Edit.Location = new Point(136, 7);
            this._ctrlBitValue0Edit.MaxLength = 80;
            this._ctrlBitValue0Edit.Name = "_ctrlBitValue0Edit";
            this._ctrlBitValue0Edit.Size = new Size(171, 20);
            this._ctrlBitValue0Edit.TabIndex = 34;
            this._ctrlBitValue0Edit.Visible = false;
            //
            // _ctrlEnableBitMap
            //
            this._ctrlEnableBitMap.AutoSize = true;
            this._ctrlEnableBitMap.ForeColor = SystemColors.ControlText;
            this._ctrlEnableBitMap.Location = new Point(3, 13);
            this._ctrlEnableBitMap.Name = "_ctrlEnableBitMap";
            this._ctrlEnableBitMap.Size = new Size(98, 17);
            this._ctrlEnableBitMap.TabIndex = 9;
            this._ctrlEnableBitMap.Text = "Enable Bit Map";
            this._ctrlEnableBitMap.UseVisualStyleBackColor = true;
            this._ctrlEnableBitMap.CheckedChanged += this.EnableBitMap_OnCheckedChanged;
            //
            // _tabCalibrateAndScaling
            //
            this._tabCalibrateAndScaling.BackColor = SystemColors.Control;
            this._tabCalibrateAndScaling.Controls.Add(groupBox5);
            this._tabCalibrateAndScaling.Controls.Add(groupBox2);
            this._tabCalibrateAndScaling.Location = new Point(4, 22);
            this._tabCalibrateAndScaling.Name = "_tabCalibrateAndScaling";
            this._tabCalibrateAndScaling.Padding = new Padding(3);
            this._tabCalibrateAndScaling.Size = new Size(786, 484);
            this._tabCalibrateAndScaling.TabIndex = 1;
            this._tabCalibrateAndScaling.Text = "Calculations & Scaling";
            //
            // groupBox5
            //
            groupBox5.Controls.Add(this._ctrlEnableScaling);
            groupBox5.Controls.Add(this._btnSetZeroScaleCounts);
            groupBox5.Controls.Add(this._btnSetFullScaleCounts);
            groupBox5.Controls.Add(this.label26);
            groupBox5.Controls.Add(this._ctrlFullScaleCounts);
            groupBox5.Controls.Add(this._ctrlFullScaleOutput);
            groupBox5.Controls.Add(this._ctrlZeroScaleCounts);
            groupBox5.Controls.Add(this._ctrlZeroScaleOutput);
            groupBox5.Controls.Add(this.label23);
            groupBox5.Controls.Add(this.label25);
            groupBox5.Controls.Add(this.label22);
            groupBox5.Controls.Add(this._ctrlCurrentCounts);
            groupBox5.Controls.Add(this.label21);
            groupBox5.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            groupBox5.ForeColor = Color.RoyalBlue;
            groupBox5.Location = new Point(6, 140);
            groupBox5.Name = "groupBox5";
            groupBox5.Size = new Size(413, 195);
            groupBox5.TabIndex = 11;
            groupBox5.TabStop = false;
            groupBox5.Text = "Scaling";
            //
            // _ctrlEnableScaling
            //
            this._ctrlEnableScaling.AutoSize = true;
            this._ctrlEnableScaling.ForeColor = SystemColors.ControlText;
            this._ctrlEnableScaling.Location = new Point(9, 21);
            this._ctrlEnableScaling.Name = "_ctrlEnableScaling";
            this._ctrlEnableScaling.Size = new Size(118, 20);
            this._ctrlEnableScaling.TabIndex = 33;
            this._ctrlEnableScaling.Text = "Enable Scaling";
            this._ctrlEnableScaling.UseVisualStyleBackColor = true;
            this._ctrlEnableScaling.CheckedChanged += this.OnCheckedChanged_ScalingEnabled;
            //
            // _btnSetZeroScaleCounts
            //
            this._btnSetZeroScaleCounts.CausesValidation = false;
            this._btnSetZeroScaleCounts.Enabled = false;
            this._btnSetZeroScaleCounts.ForeColor = SystemColors.ControlText;
            this._btnSetZeroScaleCounts.Location = new Point(271, 76);
            this._btnSetZeroScaleCounts.Name = "_btnSetZeroScaleCounts";
            this._btnSetZeroScaleCounts.Size = new Size(79, 25);
            this._btnSetZeroScaleCounts.TabIndex = 32;
            this._btnSetZeroScaleCounts.Text = "Set";
            this._btnSetZeroScaleCounts.UseVisualStyleBackColor = true;
            this._btnSetZeroScaleCounts.Click += this.OnClick_SetZeroScaleCounts;
            //
            // _btnSetFullScaleCounts
            //
            this._btnSetFullScaleCounts.CausesValidation = false;
            this._btnSetFullScaleCounts.Enabled = false;
            this._btnSetFullScaleCounts.ForeColor = SystemColors.ControlText;
            this._btnSetFullScaleCounts.Location = new Point(271, 102);
            this._btnSetFullScaleCounts.Name = "_btnSetFullScaleCounts";
            this._btnSetFullScaleCounts.Size = new Size(79, 25);
            this._btnSetFullScaleCounts.TabIndex = 32;
            this._btnSetFullScaleCounts.Text = "Set";
            this._btnSetFullScaleCounts.UseVisualStyleBackColor = true;
            this._btnSetFullScaleCounts.Click += this.OnClick_SetFullScaleCounts;
            //
            // label26
            //
            this.label26.ForeColor = Color.Black;
            this.label26.Location = new Point(6, 159);
            this.label26.Name = "label26";
            this.label26.Size = new Size(112, 28);
            this.label26.TabIndex = 0;
            this.label26.Text = "Full Scale Output";
            this.label26.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlFullScaleCounts
            //
            this._ctrlFullScaleCounts.Enabled = false;
            this._ctrlFullScaleCounts.Location = new Point(134, 106);
            this._ctrlFullScaleCounts.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this._ctrlFullScaleCounts.Name = "_ctrlFullScaleCounts";
            this._ctrlFullScaleCounts.Size = new Size(131, 22);
            this._ctrlFullScaleCounts.TabIndex = 13;
            this._ctrlFullScaleCounts.TextAlign = HorizontalAlignment.Right;
            this._ctrlFullScaleCounts.KeyPress += this.OnKeyPress_FloatValue;
            //
            // _ctrlFullScaleOutput
            //
            this._ctrlFullScaleOutput.DecimalPlaces = 3;
            this._ctrlFullScaleOutput.Enabled = false;
            this._ctrlFullScaleOutput.Location = new Point(134, 163);
            this._ctrlFullScaleOutput.Name = "_ctrlFullScaleOutput";
            this._ctrlFullScaleOutput.Size = new Size(131, 22);
            this._ctrlFullScaleOutput.TabIndex = 13;
            this._ctrlFullScaleOutput.TextAlign = HorizontalAlignment.Right;
            this._ctrlFullScaleOutput.KeyPress += this.OnKeyPress_FloatValue;
            //
            // _ctrlZeroScaleCounts
            //
            this._ctrlZeroScaleCounts.Enabled = false;
            this._ctrlZeroScaleCounts.Location = new Point(134, 78);
            this._ctrlZeroScaleCounts.Maximum = new decimal(new int[] {
            4095,
            0,
            0,
            0});
            this._ctrlZeroScaleCounts.Name = "_ctrlZeroScaleCounts";
            this._ctrlZeroScaleCounts.Size = new Size(131, 22);
            this._ctrlZeroScaleCounts.TabIndex = 13;
            this._ctrlZeroScaleCounts.TextAlign = HorizontalAlignment.Right;
            this._ctrlZeroScaleCounts.KeyPress += this.OnKeyPress_FloatValue;
            //
            // _ctrlZeroScaleOutput
            //
            this._ctrlZeroScaleOutput.DecimalPlaces = 3;
            this._ctrlZeroScaleOutput.Enabled = false;
            this._ctrlZeroScaleOutput.Location = new Point(134, 135);
            this._ctrlZeroScaleOutput.Name = "_ctrlZeroScaleOutput";
            this._ctrlZeroScaleOutput.Size = new Size(131, 22);
            this._ctrlZeroScaleOutput.TabIndex = 13;
            this._ctrlZeroScaleOutput.TextAlign = HorizontalAlignment.Right;
            this._ctrlZeroScaleOutput.KeyPress += this.OnKeyPress_FloatValue;
            //
            // label23
            //
            this.label23.ForeColor = Color.Black;
            this.label23.Location = new Point(6, 102);
            this.label23.Name = "label23";
            this.label23.Size = new Size(112, 28);
            this.label23.TabIndex = 0;
            this.label23.Text = "Full Scale Counts";
            this.label23.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label25
            //
            this.label25.ForeColor = Color.Black;
            this.label25.Location = new Point(6, 131);
            this.label25.Name = "label25";
            this.label25.Size = new Size(122, 28);
            this.label25.TabIndex = 0;
            this.label25.Text = "Zero Scale Output";
            this.label25.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label22
            //
            this.label22.ForeColor = Color.Black;
            this.label22.Location = new Point(6, 74);
            this.label22.Name = "label22";
            this.label22.Size = new Size(122, 28);
            this.label22.TabIndex = 0;
            this.label22.Text = "Zero Scale Counts";
            this.label22.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlCurrentCounts
            //
            this._ctrlCurrentCounts.BorderStyle = BorderStyle.Fixed3D;
            this._ctrlCurrentCounts.ForeColor = Color.Black;
            this._ctrlCurrentCounts.Location = new Point(134, 49);
            this._ctrlCurrentCounts.Name = "_ctrlCurrentCounts";
            this._ctrlCurrentCounts.Size = new Size(90, 22);
            this._ctrlCurrentCounts.TabIndex = 0;
            this._ctrlCurrentCounts.TextAlign = ContentAlignment.MiddleCenter;
            //
            // label21
            //
            this.label21.ForeColor = Color.Black;
            this.label21.Location = new Point(6, 46);
            this.label21.Name = "label21";
            this.label21.Size = new Size(112, 28);
            this.label21.TabIndex = 0;
            this.label21.Text = "Current Counts";
            this.label21.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _tabAlarms
            //
            this._tabAlarms.BackColor = SystemColors.Control;
            this._tabAlarms.Controls.Add(this._gbAlrmInfo);
            this._tabAlarms.Location = new Point(4, 22);
            this._tabAlarms.Name = "_tabAlarms";
            this._tabAlarms.Size = new Size(786, 484);
            this._tabAlarms.TabIndex = 2;
            this._tabAlarms.Text = "Alarms";
            //
            // FormTagInfo
            //
            AcceptButton = _btnAccept;
            AutoScaleMode = AutoScaleMode.None;
            CancelButton = _btnCancel;
            CausesValidation = false;
            ClientSize = new Size(898, 525);
            this.Controls.Add(this._ctrlTagCfgTabs);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnAccept);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormTagInfo";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Tag Info";
            FormClosed += this.OnFormClosed;
            Load += this.OnLoad;
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((ISupportInitialize)(this._ctrlLogPeriod)).EndInit();
            ((ISupportInitialize)(this._ctrlValueB)).EndInit();
            ((ISupportInitialize)(this._ctrlValueA)).EndInit();
            this._gbAlrmInfo.ResumeLayout(false);
            this._ctrlLimitAlarmPanel.ResumeLayout(false);
            this._ctrlLimitAlarmPanel.PerformLayout();
            this._ctrlBitMapAlarmPanel.ResumeLayout(false);
            this._ctrlValueChangedPanel.ResumeLayout(false);
            ((ISupportInitialize)(this._ctrlDeadband)).EndInit();
            ((ISupportInitialize)(this._ctrlHighHigh)).EndInit();
            ((ISupportInitialize)(this._ctrlLowLow)).EndInit();
            ((ISupportInitialize)(this._ctrlLow)).EndInit();
            ((ISupportInitialize)(this._ctrlHigh)).EndInit();
            this._ctrlExactAlarmValuesPanel.ResumeLayout(false);
            this._ctrlExactAlarmValuesPanel.PerformLayout();
            ((ISupportInitialize)(this._ctrlAlarmTimeout)).EndInit();
            groupBox2.ResumeLayout(false);
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            this._ctrlTagCfgTabs.ResumeLayout(false);
            this._tabGeneral.ResumeLayout(false);
            this._tabValuesMap.ResumeLayout(false);
            this._tabValuesMap.PerformLayout();
            this._tabBitMap.ResumeLayout(false);
            this._tabBitMap.PerformLayout();
            this._tabCalibrateAndScaling.ResumeLayout(false);
            groupBox5.ResumeLayout(false);
            groupBox5.PerformLayout();
            ((ISupportInitialize)(this._ctrlFullScaleCounts)).EndInit();
            ((ISupportInitialize)(this._ctrlFullScaleOutput)).EndInit();
            ((ISupportInitialize)(this._ctrlZeroScaleCounts)).EndInit();
            ((ISupportInitialize)(this._ctrlZeroScaleOutput)).EndInit();
            this._tabAlarms.ResumeLayout(false);
            ResumeLayout(false);
        }
#endregion
    }
}
