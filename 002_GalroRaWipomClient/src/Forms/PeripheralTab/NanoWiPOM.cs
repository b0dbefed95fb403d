/*
 * A settings panel built as a WinForms UserControl for ADC calibration, LCD screens, digital
 * outputs, DI counters and DAQ-2543 readings. InitializeComponent creates and lays out the child
 * controls and wires their events to private forwarders. Each forwarder re-raises one public
 * event, so an outside owner handles all device logic and reads or writes values through the
 * read-only control properties. The LcdScreens property maps the four screen checkboxes to and
 * from one flags value. The constructor must finish before any property or event is used, because
 * every field stays null until InitializeComponent runs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;

namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    public class NanoWiPOM : UserControl
    {
        private IContainer components;
        private GroupBox _grpLcd;
        private TextBox _ctrlLcdScreensDelay;
        private Label label29;
        private Label label31;
        private GroupBox _grpDO;
        private ComboBox _ctrlControlDOTag;
        private NumericUpDown _ctrlControlDOAfterDelay;
        private NumericUpDown _ctrlControlDOBeforeDelay;
        private CheckBox _ctrlControlDOByTag;
        private ComboBox _ctrlDO2RebootBehavior;
        private Label label48;
        private ComboBox _ctrlDO1RebootBehavior;
        private Label label47;
        private Label label49;
        private GroupBox _grpDAQ2543;
        private Label label11;
        private Label label8;
        private TextBox _ctrlTlc2543Top3;
        private TextBox _ctrlTlc2543Top2;
        private TextBox _ctrlTlc2543Top1;
        private TextBox _ctrlTlc2543Mid3;
        private TextBox _ctrlTlc2543Mid2;
        private TextBox _ctrlTlc2543Mid1;
        private Label label70;
        private Label label69;
        private Label label68;
        private Label label26;
        private TextBox _ctrlTlc2543Low3;
        private TextBox _ctrlTlc2543Low2;
        private TextBox _ctrlTlc2543Low1;
        private GroupBox _grpDOCounters;
        private Label label66;
        private Label label64;
        private Button _btnSetAll;
        private TextBox _ctrlDIC4;
        private Button _btnReadAll;
        private TextBox _ctrlDIC2;
        private Label label65;
        private TextBox _ctrlDIC3;
        private Label label67;
        private TextBox _ctrlDIC1;
        private GroupBox _grpAdcCalibration;
        private Label label4;
        private TextBox _ctrlAN3ZeroOffset;
        private Button _btnCalibrateAN3;
        private Button _btnCalibrateAN2;
        private Label label14;
        private Label label13;
        private Label label2;
        private TextBox _ctrlAN2ZeroOffset;
        private CheckBox _cbLcdScreenTags;
        private CheckBox _cbLcdScreenModem;
        private CheckBox _cbLcdScreenStart;
        private CheckBox _cbLcdScreenInfo;

        #region Controls interface

        /// <summary>
        /// The AN2 controls sit in the first row of the calibration group and the AN3 controls in
        /// the second row.
        /// </summary>
        public event EventHandler AN2Calibration_Click;
        public event EventHandler AN3Calibration_Click;
        /// <summary>
        /// Both zero-offset boxes are read-only, so only the owner can fill them in through these
        /// properties.
        /// </summary>
        public TextBox ctrlAN2ZeroOffset => _ctrlAN2ZeroOffset;
        public TextBox ctrlAN3ZeroOffset => _ctrlAN3ZeroOffset;

        /// <summary>
        /// Raised when focus leaves the box, not on each keystroke. The box accepts at most 3
        /// characters and only digits, so its text is empty or a number from 0 to 999.
        /// </summary>
        public event EventHandler LcdScreensDelay_Leave;
        public TextBox ctrlLcdScreensDelay => _ctrlLcdScreensDelay;

        /// <summary>
        /// Both delay spinners range from 0 to 3600 and start at 5.
        /// </summary>
        public event EventHandler DOBeforeDelay_Leave;
        public event EventHandler DOAfterDelay_Leave;
        public NumericUpDown ctrlControlDOBeforeDelay => _ctrlControlDOBeforeDelay;
        public NumericUpDown ctrlControlDOAfterDelay => _ctrlControlDOAfterDelay;

        /// <summary>
        /// The tag list is a DropDownList with no items at design time, so the owner must fill it
        /// before anything can be selected.
        /// </summary>
        public ComboBox ctrlControlDOTag => _ctrlControlDOTag;
        public CheckBox ctrlControlDOByTag => _ctrlControlDOByTag;
        public ComboBox ctrlDO1RebootBehavior => _ctrlDO1RebootBehavior;
        public ComboBox ctrlDO2RebootBehavior => _ctrlDO2RebootBehavior;

        /// <summary>
        /// Raised by any of the four counter boxes, each of which starts at "0" and accepts only
        /// digits from the keyboard.
        /// </summary>
        public event EventHandler DICounter_Leave;
        public TextBox ctrlDIC1 => _ctrlDIC1;
        public TextBox ctrlDIC2 => _ctrlDIC2;
        public TextBox ctrlDIC3 => _ctrlDIC3;
        public TextBox ctrlDIC4 => _ctrlDIC4;

        /// <summary>
        /// The trailing digit picks the Board #1 to #3 column, and Low, Mid and Top pick the
        /// bottom, middle and top rows. All nine boxes are read-only and hold at most 4 characters.
        /// </summary>
        public TextBox ctrlTlc2543Low1 => _ctrlTlc2543Low1;
        public TextBox ctrlTlc2543Mid1 => _ctrlTlc2543Mid1;
        public TextBox ctrlTlc2543Top1 => _ctrlTlc2543Top1;
        public TextBox ctrlTlc2543Low2 => _ctrlTlc2543Low2;
        public TextBox ctrlTlc2543Mid2 => _ctrlTlc2543Mid2;
        public TextBox ctrlTlc2543Top2 => _ctrlTlc2543Top2;
        public TextBox ctrlTlc2543Low3 => _ctrlTlc2543Low3;
        public TextBox ctrlTlc2543Mid3 => _ctrlTlc2543Mid3;
        public TextBox ctrlTlc2543Top3 => _ctrlTlc2543Top3;

        /// <summary>
        /// All four buttons start disabled, so the owner must enable them before a click can raise
        /// the matching event.
        /// </summary>
        public Button btnCalibrateAN2 => _btnCalibrateAN2;
        public Button btnCalibrateAN3 => _btnCalibrateAN3;
        public Button btnReadAll => _btnReadAll;
        public Button btnSetAll => _btnSetAll;
        public GroupBox grpAdcCalibration => _grpAdcCalibration;
        public GroupBox grpDO => _grpDO;
        public GroupBox grpDOCounters => _grpDOCounters;
        public GroupBox grpDAQ2543 => _grpDAQ2543;

        public GroupBox grpLcd => _grpLcd;
        /// <summary>
        /// The getter starts from 0 and ORs in one flag per checked box, so with Info and Tags
        /// checked it returns Info | Tags. With nothing checked it returns 0. The setter sets each
        /// box on its own. Any change to Checked raises LcdScreens_CheckedChanged, even when the
        /// owner loads a value in code.
        /// </summary>
        public LcdConfig.Screens LcdScreens
        {
            get
            {
                return   0
                       | (_cbLcdScreenInfo.Checked  ? LcdConfig.Screens.Info  : 0)
                       | (_cbLcdScreenStart.Checked ? LcdConfig.Screens.Start : 0)
                       | (_cbLcdScreenModem.Checked ? LcdConfig.Screens.Modem : 0)
                       | (_cbLcdScreenTags.Checked  ? LcdConfig.Screens.Tags  : 0)
                       ;
            }
            set
            {
                // A flag counts as set only when all of its bits are present in value. Bits
                // outside these four flags are ignored.
                _cbLcdScreenInfo.Checked  = (value & LcdConfig.Screens.Info)  == LcdConfig.Screens.Info;
                _cbLcdScreenStart.Checked = (value & LcdConfig.Screens.Start) == LcdConfig.Screens.Start;
                _cbLcdScreenModem.Checked = (value & LcdConfig.Screens.Modem) == LcdConfig.Screens.Modem;
                _cbLcdScreenTags.Checked  = (value & LcdConfig.Screens.Tags)  == LcdConfig.Screens.Tags;
            }
        }

        /// <summary>
        /// Each forwarder below uses ?.Invoke, so a click with no subscriber does nothing. Except
        /// for DICounter_Leave, the sender passed on is this control rather than the child control.
        /// </summary>
        public event EventHandler SetAll_Click;
        public event EventHandler ReadAll_Click;
        public event EventHandler ControlDOByTag_CheckedChanged;
        public event EventHandler LcdScreens_CheckedChanged;
        public event EventHandler ControlDOTagId_SelectedIndexChanged;
        public event EventHandler DO1BehaviorOnReboot_SelectedIndexChanged;
        public event EventHandler DO2BehaviorOnReboot_SelectedIndexChanged;

        #endregion

        public NanoWiPOM()
        {
            InitializeComponent();
        }

        private void AN2Calibration_OnClick(object sender, EventArgs e)
        {
            AN2Calibration_Click?.Invoke(this, e);
        }

        private void AN3Calibration_OnClick(object sender, EventArgs e)
        {
            AN3Calibration_Click?.Invoke(this, e);
        }

        /// <summary>
        /// Any character that is not a digit or a control character is marked handled and dropped.
        /// Backspace is a control character, so it still works.
        /// </summary>
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }

        private void OnLeave_LcdScreensDelay(object sender, EventArgs e)
        {
            LcdScreensDelay_Leave?.Invoke(this, e);
        }

        /// <summary>
        /// Same filter as for the text boxes, which also blocks a minus sign and a decimal point in
        /// the spinner.
        /// </summary>
        private void ControlDOBeforeDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }

        private void ControlDOBeforeDelay_OnLeave(object sender, EventArgs e)
        {
            DOBeforeDelay_Leave?.Invoke(this, e);
        }

        private void ControlDOAfterDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar)))
                e.Handled = true;
        }

        private void ControlDOAfterDelay_OnLeave(object sender, EventArgs e)
        {
            DOAfterDelay_Leave?.Invoke(this, e);
        }

        /// <summary>
        /// The sender passed on is the counter box itself, so one handler can tell which of the
        /// four channels lost focus.
        /// </summary>
        private void OnLeave_DICounter(object sender, EventArgs e)
        {
            DICounter_Leave?.Invoke(sender, e);
        }

        private void ReadAll_OnClick(object sender, EventArgs e)
        {
            ReadAll_Click?.Invoke(this, e);
        }

        private void SetAll_OnClick(object sender, EventArgs e)
        {
            SetAll_Click?.Invoke(this, e);
        }

        private void ControlDOByTag_OnCheckedChanged(object sender, EventArgs e)
        {
            ControlDOByTag_CheckedChanged?.Invoke(this, e);
        }

        private void ControlDOTagId_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            ControlDOTagId_SelectedIndexChanged?.Invoke(this, e);
        }

        private void DO1BehaviorOnReboot_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            DO1BehaviorOnReboot_SelectedIndexChanged?.Invoke(this, e);
        }

        private void DO2BehaviorOnReboot_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            DO2BehaviorOnReboot_SelectedIndexChanged?.Invoke(this, e);
        }

        private void LcdScreens_OnCheckedChanged(object sender, EventArgs e)
        {
            LcdScreens_CheckedChanged?.Invoke(this, e);
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose. The base call then
        /// tears down the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Layout is suspended on each group and on the control until all children are added. The
        /// two spinners are wrapped in BeginInit and EndInit so that Maximum is already 3600 when
        /// Value 5 is applied. label56 and label60 to label63 are locals and stay reachable only
        /// through _grpDO.Controls.
        /// </summary>
        private void InitializeComponent()
        {
            _grpLcd = new GroupBox();
            _ctrlLcdScreensDelay = new TextBox();
            label29 = new Label();
            label31 = new Label();
            _grpDO = new GroupBox();
            _ctrlControlDOTag = new ComboBox();
            _ctrlControlDOAfterDelay = new NumericUpDown();
            _ctrlControlDOBeforeDelay = new NumericUpDown();
            _ctrlControlDOByTag = new CheckBox();
            _ctrlDO2RebootBehavior = new ComboBox();
            label48 = new Label();
            _ctrlDO1RebootBehavior = new ComboBox();
            label47 = new Label();
            label49 = new Label();
            _grpDAQ2543 = new GroupBox();
            label11 = new Label();
            label8 = new Label();
            _ctrlTlc2543Top3 = new TextBox();
            _ctrlTlc2543Top2 = new TextBox();
            _ctrlTlc2543Top1 = new TextBox();
            _ctrlTlc2543Mid3 = new TextBox();
            _ctrlTlc2543Mid2 = new TextBox();
            _ctrlTlc2543Mid1 = new TextBox();
            label70 = new Label();
            label69 = new Label();
            label68 = new Label();
            label26 = new Label();
            _ctrlTlc2543Low3 = new TextBox();
            _ctrlTlc2543Low2 = new TextBox();
            _ctrlTlc2543Low1 = new TextBox();
            _grpDOCounters = new GroupBox();
            label66 = new Label();
            label64 = new Label();
            _btnSetAll = new Button();
            _ctrlDIC4 = new TextBox();
            _btnReadAll = new Button();
            _ctrlDIC2 = new TextBox();
            label65 = new Label();
            _ctrlDIC3 = new TextBox();
            label67 = new Label();
            _ctrlDIC1 = new TextBox();
            _grpAdcCalibration = new GroupBox();
            label4 = new Label();
            _ctrlAN3ZeroOffset = new TextBox();
            _btnCalibrateAN3 = new Button();
            _btnCalibrateAN2 = new Button();
            label14 = new Label();
            label13 = new Label();
            label2 = new Label();
            _ctrlAN2ZeroOffset = new TextBox();
            _cbLcdScreenInfo = new CheckBox();
            _cbLcdScreenStart = new CheckBox();
            _cbLcdScreenModem = new CheckBox();
            _cbLcdScreenTags = new CheckBox();
            Label label62 = new Label();
            Label label61 = new Label();
            Label label56 = new Label();
            Label label63 = new Label();
            Label label60 = new Label();
            _grpLcd.SuspendLayout();
            _grpDO.SuspendLayout();
            ((ISupportInitialize)(_ctrlControlDOAfterDelay)).BeginInit();
            ((ISupportInitialize)(_ctrlControlDOBeforeDelay)).BeginInit();
            _grpDAQ2543.SuspendLayout();
            _grpDOCounters.SuspendLayout();
            _grpAdcCalibration.SuspendLayout();
            SuspendLayout();
            //
            // label62
            //
            label62.AutoSize = true;
            label62.ForeColor = SystemColors.ControlText;
            label62.Location = new Point(206, 217);
            label62.Name = "label62";
            label62.Size = new Size(187, 20);
            label62.TabIndex = 24;
            label62.Text = "second(s) after log time";
            //
            // label61
            //
            label61.ForeColor = Color.Black;
            label61.Location = new Point(7, 210);
            label61.Name = "label61";
            label61.Size = new Size(78, 30);
            label61.TabIndex = 23;
            label61.Text = "Turn OFF";
            label61.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label56
            //
            label56.AutoSize = true;
            label56.ForeColor = SystemColors.ControlText;
            label56.Location = new Point(206, 187);
            label56.Name = "label56";
            label56.Size = new Size(200, 20);
            label56.TabIndex = 24;
            label56.Text = "second(s) before log time";
            //
            // label63
            //
            label63.ForeColor = Color.Black;
            label63.Location = new Point(7, 150);
            label63.Name = "label63";
            label63.Size = new Size(78, 30);
            label63.TabIndex = 23;
            label63.Text = "Tag";
            label63.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label60
            //
            label60.ForeColor = Color.Black;
            label60.Location = new Point(7, 180);
            label60.Name = "label60";
            label60.Size = new Size(78, 30);
            label60.TabIndex = 23;
            label60.Text = "Turn ON";
            label60.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _grpLcd
            //
            _grpLcd.Controls.Add(_ctrlLcdScreensDelay);
            _grpLcd.Controls.Add(label29);
            _grpLcd.Controls.Add(label31);
            _grpLcd.Controls.Add(_cbLcdScreenTags);
            _grpLcd.Controls.Add(_cbLcdScreenModem);
            _grpLcd.Controls.Add(_cbLcdScreenStart);
            _grpLcd.Controls.Add(_cbLcdScreenInfo);
            _grpLcd.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _grpLcd.ForeColor = Color.RoyalBlue;
            _grpLcd.Location = new Point(3, 113);
            _grpLcd.Name = "_grpLcd";
            _grpLcd.Size = new Size(410, 146);
            _grpLcd.TabIndex = 22;
            _grpLcd.TabStop = false;
            _grpLcd.Text = "LCD";
            //
            // _ctrlLcdScreensDelay
            //
            _ctrlLcdScreensDelay.ForeColor = SystemColors.WindowText;
            _ctrlLcdScreensDelay.Location = new Point(195, 23);
            _ctrlLcdScreensDelay.MaxLength = 3;
            _ctrlLcdScreensDelay.Name = "_ctrlLcdScreensDelay";
            _ctrlLcdScreensDelay.Size = new Size(51, 26);
            _ctrlLcdScreensDelay.TabIndex = 21;
            _ctrlLcdScreensDelay.Text = "1";
            _ctrlLcdScreensDelay.TextAlign = HorizontalAlignment.Center;
            _ctrlLcdScreensDelay.KeyPress += new KeyPressEventHandler(OnEditKeyPress_OnlyDigits);
            _ctrlLcdScreensDelay.Leave += new EventHandler(OnLeave_LcdScreensDelay);
            //
            // label29
            //
            label29.ForeColor = Color.Black;
            label29.Location = new Point(252, 23);
            label29.Name = "label29";
            label29.Size = new Size(36, 30);
            label29.TabIndex = 20;
            label29.Text = "sec";
            label29.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label31
            //
            label31.ForeColor = Color.Black;
            label31.Location = new Point(6, 23);
            label31.Name = "label31";
            label31.Size = new Size(179, 30);
            label31.TabIndex = 20;
            label31.Text = "Screens Delay";
            label31.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _grpDO
            //
            _grpDO.Controls.Add(_ctrlControlDOTag);
            _grpDO.Controls.Add(_ctrlControlDOAfterDelay);
            _grpDO.Controls.Add(label62);
            _grpDO.Controls.Add(_ctrlControlDOBeforeDelay);
            _grpDO.Controls.Add(label61);
            _grpDO.Controls.Add(label56);
            _grpDO.Controls.Add(label63);
            _grpDO.Controls.Add(label60);
            _grpDO.Controls.Add(_ctrlControlDOByTag);
            _grpDO.Controls.Add(_ctrlDO2RebootBehavior);
            _grpDO.Controls.Add(label48);
            _grpDO.Controls.Add(_ctrlDO1RebootBehavior);
            _grpDO.Controls.Add(label47);
            _grpDO.Controls.Add(label49);
            _grpDO.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _grpDO.ForeColor = Color.RoyalBlue;
            _grpDO.Location = new Point(9, 277);
            _grpDO.Name = "_grpDO";
            _grpDO.Size = new Size(410, 295);
            _grpDO.TabIndex = 23;
            _grpDO.TabStop = false;
            _grpDO.Text = "Digital Outputs";
            //
            // _ctrlControlDOTag
            //
            _ctrlControlDOTag.DropDownStyle = ComboBoxStyle.DropDownList;
            _ctrlControlDOTag.Font = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlControlDOTag.FormattingEnabled = true;
            _ctrlControlDOTag.Location = new Point(135, 154);
            _ctrlControlDOTag.Name = "_ctrlControlDOTag";
            _ctrlControlDOTag.Size = new Size(211, 28);
            _ctrlControlDOTag.TabIndex = 31;
            _ctrlControlDOTag.SelectedIndexChanged += new EventHandler(ControlDOTagId_OnSelectedIndexChanged);
            //
            // _ctrlControlDOAfterDelay
            //
            _ctrlControlDOAfterDelay.Font = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlControlDOAfterDelay.Location = new Point(134, 214);
            _ctrlControlDOAfterDelay.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            _ctrlControlDOAfterDelay.Name = "_ctrlControlDOAfterDelay";
            _ctrlControlDOAfterDelay.Size = new Size(66, 26);
            _ctrlControlDOAfterDelay.TabIndex = 25;
            _ctrlControlDOAfterDelay.TextAlign = HorizontalAlignment.Right;
            _ctrlControlDOAfterDelay.Value = new decimal(new int[] { 5, 0, 0, 0 });
            _ctrlControlDOAfterDelay.KeyPress += new KeyPressEventHandler(ControlDOAfterDelay_OnKeyPress);
            _ctrlControlDOAfterDelay.Leave += new EventHandler(ControlDOAfterDelay_OnLeave);
            //
            // _ctrlControlDOBeforeDelay
            //
            _ctrlControlDOBeforeDelay.Font = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlControlDOBeforeDelay.Location = new Point(134, 185);
            _ctrlControlDOBeforeDelay.Maximum = new decimal(new int[] { 3600, 0, 0, 0 });
            _ctrlControlDOBeforeDelay.Name = "_ctrlControlDOBeforeDelay";
            _ctrlControlDOBeforeDelay.Size = new Size(66, 26);
            _ctrlControlDOBeforeDelay.TabIndex = 25;
            _ctrlControlDOBeforeDelay.TextAlign = HorizontalAlignment.Right;
            _ctrlControlDOBeforeDelay.Value = new decimal(new int[] { 5, 0, 0, 0 });
            _ctrlControlDOBeforeDelay.KeyPress += new KeyPressEventHandler(ControlDOBeforeDelay_OnKeyPress);
            _ctrlControlDOBeforeDelay.Leave += new EventHandler(ControlDOBeforeDelay_OnLeave);
            //
            // _ctrlControlDOByTag
            //
            _ctrlControlDOByTag.AutoSize = true;
            _ctrlControlDOByTag.ForeColor = SystemColors.WindowText;
            _ctrlControlDOByTag.Location = new Point(9, 126);
            _ctrlControlDOByTag.Name = "_ctrlControlDOByTag";
            _ctrlControlDOByTag.Size = new Size(263, 24);
            _ctrlControlDOByTag.TabIndex = 22;
            _ctrlControlDOByTag.Text = "Control DO by log period of tag";
            _ctrlControlDOByTag.UseVisualStyleBackColor = true;
            _ctrlControlDOByTag.CheckedChanged += new EventHandler(ControlDOByTag_OnCheckedChanged);
            //
            // _ctrlDO2RebootBehavior
            //
            _ctrlDO2RebootBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            _ctrlDO2RebootBehavior.FormattingEnabled = true;
            _ctrlDO2RebootBehavior.Location = new Point(135, 79);
            _ctrlDO2RebootBehavior.Name = "_ctrlDO2RebootBehavior";
            _ctrlDO2RebootBehavior.Size = new Size(119, 28);
            _ctrlDO2RebootBehavior.TabIndex = 21;
            _ctrlDO2RebootBehavior.SelectedIndexChanged += new EventHandler(DO2BehaviorOnReboot_OnSelectedIndexChanged);
            //
            // label48
            //
            label48.ForeColor = Color.Black;
            label48.Location = new Point(7, 79);
            label48.Name = "label48";
            label48.Size = new Size(54, 30);
            label48.TabIndex = 20;
            label48.Text = "DO #2";
            label48.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlDO1RebootBehavior
            //
            _ctrlDO1RebootBehavior.DropDownStyle = ComboBoxStyle.DropDownList;
            _ctrlDO1RebootBehavior.FormattingEnabled = true;
            _ctrlDO1RebootBehavior.Location = new Point(134, 49);
            _ctrlDO1RebootBehavior.Name = "_ctrlDO1RebootBehavior";
            _ctrlDO1RebootBehavior.Size = new Size(119, 28);
            _ctrlDO1RebootBehavior.TabIndex = 21;
            _ctrlDO1RebootBehavior.SelectedIndexChanged += new EventHandler(DO1BehaviorOnReboot_OnSelectedIndexChanged);
            //
            // label47
            //
            label47.ForeColor = Color.Black;
            label47.Location = new Point(6, 49);
            label47.Name = "label47";
            label47.Size = new Size(54, 30);
            label47.TabIndex = 20;
            label47.Text = "DO #1";
            label47.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label49
            //
            label49.ForeColor = Color.Black;
            label49.Location = new Point(64, 19);
            label49.Name = "label49";
            label49.Size = new Size(153, 30);
            label49.TabIndex = 20;
            label49.Text = "Behavior on reboot";
            label49.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _grpDAQ2543
            //
            _grpDAQ2543.Controls.Add(label11);
            _grpDAQ2543.Controls.Add(label8);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Top3);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Top2);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Top1);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Mid3);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Mid2);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Mid1);
            _grpDAQ2543.Controls.Add(label70);
            _grpDAQ2543.Controls.Add(label69);
            _grpDAQ2543.Controls.Add(label68);
            _grpDAQ2543.Controls.Add(label26);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Low3);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Low2);
            _grpDAQ2543.Controls.Add(_ctrlTlc2543Low1);
            _grpDAQ2543.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _grpDAQ2543.ForeColor = Color.RoyalBlue;
            _grpDAQ2543.Location = new Point(419, 173);
            _grpDAQ2543.Name = "_grpDAQ2543";
            _grpDAQ2543.Size = new Size(410, 175);
            _grpDAQ2543.TabIndex = 24;
            _grpDAQ2543.TabStop = false;
            _grpDAQ2543.Text = "DAQ-2543 [ ADC ]";
            //
            // label11
            //
            label11.ForeColor = Color.Black;
            label11.Location = new Point(6, 115);
            label11.Name = "label11";
            label11.Size = new Size(112, 30);
            label11.TabIndex = 24;
            label11.Text = "Top Point";
            label11.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label8
            //
            label8.ForeColor = Color.Black;
            label8.Location = new Point(6, 85);
            label8.Name = "label8";
            label8.Size = new Size(112, 30);
            label8.TabIndex = 24;
            label8.Text = "Middle Point";
            label8.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlTlc2543Top3
            //
            _ctrlTlc2543Top3.Location = new Point(334, 119);
            _ctrlTlc2543Top3.MaxLength = 4;
            _ctrlTlc2543Top3.Name = "_ctrlTlc2543Top3";
            _ctrlTlc2543Top3.ReadOnly = true;
            _ctrlTlc2543Top3.Size = new Size(51, 26);
            _ctrlTlc2543Top3.TabIndex = 25;
            _ctrlTlc2543Top3.TabStop = false;
            _ctrlTlc2543Top3.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Top2
            //
            _ctrlTlc2543Top2.Location = new Point(230, 118);
            _ctrlTlc2543Top2.MaxLength = 4;
            _ctrlTlc2543Top2.Name = "_ctrlTlc2543Top2";
            _ctrlTlc2543Top2.ReadOnly = true;
            _ctrlTlc2543Top2.Size = new Size(51, 26);
            _ctrlTlc2543Top2.TabIndex = 25;
            _ctrlTlc2543Top2.TabStop = false;
            _ctrlTlc2543Top2.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Top1
            //
            _ctrlTlc2543Top1.Location = new Point(134, 118);
            _ctrlTlc2543Top1.MaxLength = 4;
            _ctrlTlc2543Top1.Name = "_ctrlTlc2543Top1";
            _ctrlTlc2543Top1.ReadOnly = true;
            _ctrlTlc2543Top1.Size = new Size(51, 26);
            _ctrlTlc2543Top1.TabIndex = 25;
            _ctrlTlc2543Top1.TabStop = false;
            _ctrlTlc2543Top1.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Mid3
            //
            _ctrlTlc2543Mid3.Location = new Point(334, 90);
            _ctrlTlc2543Mid3.MaxLength = 4;
            _ctrlTlc2543Mid3.Name = "_ctrlTlc2543Mid3";
            _ctrlTlc2543Mid3.ReadOnly = true;
            _ctrlTlc2543Mid3.Size = new Size(51, 26);
            _ctrlTlc2543Mid3.TabIndex = 25;
            _ctrlTlc2543Mid3.TabStop = false;
            _ctrlTlc2543Mid3.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Mid2
            //
            _ctrlTlc2543Mid2.Location = new Point(230, 89);
            _ctrlTlc2543Mid2.MaxLength = 4;
            _ctrlTlc2543Mid2.Name = "_ctrlTlc2543Mid2";
            _ctrlTlc2543Mid2.ReadOnly = true;
            _ctrlTlc2543Mid2.Size = new Size(51, 26);
            _ctrlTlc2543Mid2.TabIndex = 25;
            _ctrlTlc2543Mid2.TabStop = false;
            _ctrlTlc2543Mid2.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Mid1
            //
            _ctrlTlc2543Mid1.Location = new Point(134, 89);
            _ctrlTlc2543Mid1.MaxLength = 4;
            _ctrlTlc2543Mid1.Name = "_ctrlTlc2543Mid1";
            _ctrlTlc2543Mid1.ReadOnly = true;
            _ctrlTlc2543Mid1.Size = new Size(51, 26);
            _ctrlTlc2543Mid1.TabIndex = 25;
            _ctrlTlc2543Mid1.TabStop = false;
            _ctrlTlc2543Mid1.TextAlign = HorizontalAlignment.Center;
            //
            // label70
            //
            label70.ForeColor = Color.Black;
            label70.Location = new Point(331, 19);
            label70.Name = "label70";
            label70.Size = new Size(73, 30);
            label70.TabIndex = 20;
            label70.Text = "Board #3";
            label70.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label69
            //
            label69.ForeColor = Color.Black;
            label69.Location = new Point(227, 19);
            label69.Name = "label69";
            label69.Size = new Size(79, 30);
            label69.TabIndex = 20;
            label69.Text = "Board #2";
            label69.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label68
            //
            label68.ForeColor = Color.Black;
            label68.Location = new Point(131, 19);
            label68.Name = "label68";
            label68.Size = new Size(79, 30);
            label68.TabIndex = 20;
            label68.Text = "Board #1";
            label68.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label26
            //
            label26.ForeColor = Color.Black;
            label26.Location = new Point(6, 55);
            label26.Name = "label26";
            label26.Size = new Size(112, 30);
            label26.TabIndex = 20;
            label26.Text = "Bottom Point";
            label26.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlTlc2543Low3
            //
            _ctrlTlc2543Low3.Location = new Point(334, 60);
            _ctrlTlc2543Low3.MaxLength = 4;
            _ctrlTlc2543Low3.Name = "_ctrlTlc2543Low3";
            _ctrlTlc2543Low3.ReadOnly = true;
            _ctrlTlc2543Low3.Size = new Size(51, 26);
            _ctrlTlc2543Low3.TabIndex = 21;
            _ctrlTlc2543Low3.TabStop = false;
            _ctrlTlc2543Low3.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Low2
            //
            _ctrlTlc2543Low2.Location = new Point(230, 59);
            _ctrlTlc2543Low2.MaxLength = 4;
            _ctrlTlc2543Low2.Name = "_ctrlTlc2543Low2";
            _ctrlTlc2543Low2.ReadOnly = true;
            _ctrlTlc2543Low2.Size = new Size(51, 26);
            _ctrlTlc2543Low2.TabIndex = 21;
            _ctrlTlc2543Low2.TabStop = false;
            _ctrlTlc2543Low2.TextAlign = HorizontalAlignment.Center;
            //
            // _ctrlTlc2543Low1
            //
            _ctrlTlc2543Low1.Location = new Point(134, 59);
            _ctrlTlc2543Low1.MaxLength = 4;
            _ctrlTlc2543Low1.Name = "_ctrlTlc2543Low1";
            _ctrlTlc2543Low1.ReadOnly = true;
            _ctrlTlc2543Low1.Size = new Size(51, 26);
            _ctrlTlc2543Low1.TabIndex = 21;
            _ctrlTlc2543Low1.TabStop = false;
            _ctrlTlc2543Low1.TextAlign = HorizontalAlignment.Center;
            //
            // _grpDOCounters
            //
            _grpDOCounters.Controls.Add(label66);
            _grpDOCounters.Controls.Add(label64);
            _grpDOCounters.Controls.Add(_btnSetAll);
            _grpDOCounters.Controls.Add(_ctrlDIC4);
            _grpDOCounters.Controls.Add(_btnReadAll);
            _grpDOCounters.Controls.Add(_ctrlDIC2);
            _grpDOCounters.Controls.Add(label65);
            _grpDOCounters.Controls.Add(_ctrlDIC3);
            _grpDOCounters.Controls.Add(label67);
            _grpDOCounters.Controls.Add(_ctrlDIC1);
            _grpDOCounters.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _grpDOCounters.ForeColor = Color.RoyalBlue;
            _grpDOCounters.Location = new Point(419, 3);
            _grpDOCounters.Name = "_grpDOCounters";
            _grpDOCounters.Size = new Size(410, 163);
            _grpDOCounters.TabIndex = 25;
            _grpDOCounters.TabStop = false;
            _grpDOCounters.Text = "DI Counters";
            //
            // label66
            //
            label66.ForeColor = Color.Black;
            label66.Location = new Point(6, 113);
            label66.Name = "label66";
            label66.Size = new Size(112, 30);
            label66.TabIndex = 24;
            label66.Text = "DI Channel #4";
            label66.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label64
            //
            label64.ForeColor = Color.Black;
            label64.Location = new Point(6, 53);
            label64.Name = "label64";
            label64.Size = new Size(112, 30);
            label64.TabIndex = 24;
            label64.Text = "DI Channel #2";
            label64.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _btnSetAll
            //
            _btnSetAll.Enabled = false;
            _btnSetAll.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _btnSetAll.ForeColor = Color.Black;
            _btnSetAll.ImageAlign = ContentAlignment.MiddleLeft;
            _btnSetAll.Location = new Point(283, 55);
            _btnSetAll.Name = "_btnSetAll";
            _btnSetAll.Size = new Size(102, 27);
            _btnSetAll.TabIndex = 2;
            _btnSetAll.Text = "Set All";
            _btnSetAll.UseVisualStyleBackColor = true;
            _btnSetAll.Click += new EventHandler(SetAll_OnClick);
            //
            // _ctrlDIC4
            //
            _ctrlDIC4.Location = new Point(134, 116);
            _ctrlDIC4.Name = "_ctrlDIC4";
            _ctrlDIC4.Size = new Size(102, 26);
            _ctrlDIC4.TabIndex = 25;
            _ctrlDIC4.TabStop = false;
            _ctrlDIC4.Text = "0";
            _ctrlDIC4.TextAlign = HorizontalAlignment.Center;
            _ctrlDIC4.KeyPress += new KeyPressEventHandler(OnEditKeyPress_OnlyDigits);
            _ctrlDIC4.Leave += new EventHandler(OnLeave_DICounter);
            //
            // _btnReadAll
            //
            _btnReadAll.Enabled = false;
            _btnReadAll.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _btnReadAll.ForeColor = Color.Black;
            _btnReadAll.ImageAlign = ContentAlignment.MiddleLeft;
            _btnReadAll.Location = new Point(283, 26);
            _btnReadAll.Name = "_btnReadAll";
            _btnReadAll.Size = new Size(102, 27);
            _btnReadAll.TabIndex = 1;
            _btnReadAll.Text = "Read All";
            _btnReadAll.UseVisualStyleBackColor = true;
            _btnReadAll.Click += new EventHandler(ReadAll_OnClick);
            //
            // _ctrlDIC2
            //
            _ctrlDIC2.Location = new Point(134, 57);
            _ctrlDIC2.Name = "_ctrlDIC2";
            _ctrlDIC2.Size = new Size(102, 26);
            _ctrlDIC2.TabIndex = 25;
            _ctrlDIC2.TabStop = false;
            _ctrlDIC2.Text = "0";
            _ctrlDIC2.TextAlign = HorizontalAlignment.Center;
            _ctrlDIC2.KeyPress += new KeyPressEventHandler(OnEditKeyPress_OnlyDigits);
            _ctrlDIC2.Leave += new EventHandler(OnLeave_DICounter);
            //
            // label65
            //
            label65.ForeColor = Color.Black;
            label65.Location = new Point(6, 83);
            label65.Name = "label65";
            label65.Size = new Size(112, 30);
            label65.TabIndex = 20;
            label65.Text = "DI Channel #3";
            label65.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlDIC3
            //
            _ctrlDIC3.Location = new Point(134, 86);
            _ctrlDIC3.Name = "_ctrlDIC3";
            _ctrlDIC3.Size = new Size(102, 26);
            _ctrlDIC3.TabIndex = 21;
            _ctrlDIC3.TabStop = false;
            _ctrlDIC3.Text = "0";
            _ctrlDIC3.TextAlign = HorizontalAlignment.Center;
            _ctrlDIC3.KeyPress += new KeyPressEventHandler(OnEditKeyPress_OnlyDigits);
            _ctrlDIC3.Leave += new EventHandler(OnLeave_DICounter);
            //
            // label67
            //
            label67.ForeColor = Color.Black;
            label67.Location = new Point(6, 23);
            label67.Name = "label67";
            label67.Size = new Size(112, 30);
            label67.TabIndex = 20;
            label67.Text = "DI Channel #1";
            label67.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlDIC1
            //
            _ctrlDIC1.Location = new Point(134, 27);
            _ctrlDIC1.Name = "_ctrlDIC1";
            _ctrlDIC1.Size = new Size(102, 26);
            _ctrlDIC1.TabIndex = 21;
            _ctrlDIC1.TabStop = false;
            _ctrlDIC1.Text = "0";
            _ctrlDIC1.TextAlign = HorizontalAlignment.Center;
            _ctrlDIC1.KeyPress += new KeyPressEventHandler(OnEditKeyPress_OnlyDigits);
            _ctrlDIC1.Leave += new EventHandler(OnLeave_DICounter);
            //
            // _grpAdcCalibration
            //
            _grpAdcCalibration.Controls.Add(label4);
            _grpAdcCalibration.Controls.Add(_ctrlAN3ZeroOffset);
            _grpAdcCalibration.Controls.Add(_btnCalibrateAN3);
            _grpAdcCalibration.Controls.Add(_btnCalibrateAN2);
            _grpAdcCalibration.Controls.Add(label14);
            _grpAdcCalibration.Controls.Add(label13);
            _grpAdcCalibration.Controls.Add(label2);
            _grpAdcCalibration.Controls.Add(_ctrlAN2ZeroOffset);
            _grpAdcCalibration.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _grpAdcCalibration.ForeColor = Color.RoyalBlue;
            _grpAdcCalibration.Location = new Point(3, 3);
            _grpAdcCalibration.Name = "_grpAdcCalibration";
            _grpAdcCalibration.Size = new Size(410, 103);
            _grpAdcCalibration.TabIndex = 26;
            _grpAdcCalibration.TabStop = false;
            _grpAdcCalibration.Text = "ADC Calibration";
            //
            // label4
            //
            label4.ForeColor = Color.Black;
            label4.Location = new Point(6, 53);
            label4.Name = "label4";
            label4.Size = new Size(112, 30);
            label4.TabIndex = 24;
            label4.Text = "AIN2 Zero Level";
            label4.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlAN3ZeroOffset
            //
            _ctrlAN3ZeroOffset.Location = new Point(134, 57);
            _ctrlAN3ZeroOffset.Name = "_ctrlAN3ZeroOffset";
            _ctrlAN3ZeroOffset.ReadOnly = true;
            _ctrlAN3ZeroOffset.Size = new Size(51, 26);
            _ctrlAN3ZeroOffset.TabIndex = 25;
            _ctrlAN3ZeroOffset.TabStop = false;
            _ctrlAN3ZeroOffset.TextAlign = HorizontalAlignment.Center;
            //
            // _btnCalibrateAN3
            //
            _btnCalibrateAN3.Enabled = false;
            _btnCalibrateAN3.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _btnCalibrateAN3.ForeColor = Color.Black;
            _btnCalibrateAN3.ImageAlign = ContentAlignment.MiddleLeft;
            _btnCalibrateAN3.Location = new Point(242, 55);
            _btnCalibrateAN3.Name = "_btnCalibrateAN3";
            _btnCalibrateAN3.Size = new Size(102, 27);
            _btnCalibrateAN3.TabIndex = 2;
            _btnCalibrateAN3.Text = "Calibrate";
            _btnCalibrateAN3.UseVisualStyleBackColor = true;
            _btnCalibrateAN3.Click += new EventHandler(AN3Calibration_OnClick);
            //
            // _btnCalibrateAN2
            //
            _btnCalibrateAN2.Enabled = false;
            _btnCalibrateAN2.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            _btnCalibrateAN2.ForeColor = Color.Black;
            _btnCalibrateAN2.ImageAlign = ContentAlignment.MiddleLeft;
            _btnCalibrateAN2.Location = new Point(242, 26);
            _btnCalibrateAN2.Name = "_btnCalibrateAN2";
            _btnCalibrateAN2.Size = new Size(102, 27);
            _btnCalibrateAN2.TabIndex = 1;
            _btnCalibrateAN2.Text = "Calibrate";
            _btnCalibrateAN2.UseVisualStyleBackColor = true;
            _btnCalibrateAN2.Click += new EventHandler(AN2Calibration_OnClick);
            //
            // label14
            //
            label14.ForeColor = Color.Black;
            label14.Location = new Point(191, 53);
            label14.Name = "label14";
            label14.Size = new Size(45, 30);
            label14.TabIndex = 26;
            label14.Text = "Volts";
            label14.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label13
            //
            label13.ForeColor = Color.Black;
            label13.Location = new Point(191, 23);
            label13.Name = "label13";
            label13.Size = new Size(45, 30);
            label13.TabIndex = 22;
            label13.Text = "Volts";
            label13.TextAlign = ContentAlignment.MiddleLeft;
            //
            // label2
            //
            label2.ForeColor = Color.Black;
            label2.Location = new Point(6, 23);
            label2.Name = "label2";
            label2.Size = new Size(112, 30);
            label2.TabIndex = 20;
            label2.Text = "AIN1 Zero Level";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            //
            // _ctrlAN2ZeroOffset
            //
            _ctrlAN2ZeroOffset.Location = new Point(134, 27);
            _ctrlAN2ZeroOffset.Name = "_ctrlAN2ZeroOffset";
            _ctrlAN2ZeroOffset.ReadOnly = true;
            _ctrlAN2ZeroOffset.Size = new Size(51, 26);
            _ctrlAN2ZeroOffset.TabIndex = 21;
            _ctrlAN2ZeroOffset.TabStop = false;
            _ctrlAN2ZeroOffset.TextAlign = HorizontalAlignment.Center;
            //
            // _cbLcdScreenInfo
            //
            _cbLcdScreenInfo.AutoSize = true;
            _cbLcdScreenInfo.ForeColor = SystemColors.WindowText;
            _cbLcdScreenInfo.Location = new Point(6, 75);
            _cbLcdScreenInfo.Name = "_cbLcdScreenInfo";
            _cbLcdScreenInfo.Size = new Size(116, 24);
            _cbLcdScreenInfo.TabIndex = 22;
            _cbLcdScreenInfo.Text = "Info Screen";
            _cbLcdScreenInfo.UseVisualStyleBackColor = true;
            _cbLcdScreenInfo.CheckedChanged += new EventHandler(LcdScreens_OnCheckedChanged);
            //
            // _cbLcdScreenStart
            //
            _cbLcdScreenStart.AutoSize = true;
            _cbLcdScreenStart.ForeColor = SystemColors.WindowText;
            _cbLcdScreenStart.Location = new Point(6, 105);
            _cbLcdScreenStart.Name = "_cbLcdScreenStart";
            _cbLcdScreenStart.Size = new Size(125, 24);
            _cbLcdScreenStart.TabIndex = 22;
            _cbLcdScreenStart.Text = "Start Screen";
            _cbLcdScreenStart.UseVisualStyleBackColor = true;
            _cbLcdScreenStart.CheckedChanged += new EventHandler(LcdScreens_OnCheckedChanged);
            //
            // _cbLcdScreenModem
            //
            _cbLcdScreenModem.AutoSize = true;
            _cbLcdScreenModem.ForeColor = SystemColors.WindowText;
            _cbLcdScreenModem.Location = new Point(195, 75);
            _cbLcdScreenModem.Name = "_cbLcdScreenModem";
            _cbLcdScreenModem.Size = new Size(144, 24);
            _cbLcdScreenModem.TabIndex = 22;
            _cbLcdScreenModem.Text = "Modem Screen";
            _cbLcdScreenModem.UseVisualStyleBackColor = true;
            _cbLcdScreenModem.CheckedChanged += new EventHandler(LcdScreens_OnCheckedChanged);
            //
            // _cbLcdScreenTags
            //
            _cbLcdScreenTags.AutoSize = true;
            _cbLcdScreenTags.ForeColor = SystemColors.WindowText;
            _cbLcdScreenTags.Location = new Point(195, 105);
            _cbLcdScreenTags.Name = "_cbLcdScreenTags";
            _cbLcdScreenTags.Size = new Size(126, 24);
            _cbLcdScreenTags.TabIndex = 22;
            _cbLcdScreenTags.Text = "Tags Screen";
            _cbLcdScreenTags.UseVisualStyleBackColor = true;
            _cbLcdScreenTags.CheckedChanged += new EventHandler(LcdScreens_OnCheckedChanged);
            //
            // NanoWiPOM
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_grpLcd);
            Controls.Add(_grpDO);
            Controls.Add(_grpDAQ2543);
            Controls.Add(_grpDOCounters);
            Controls.Add(_grpAdcCalibration);
            Name = "NanoWiPOM";
            Size = new Size(1104, 721);
            _grpLcd.ResumeLayout(false);
            _grpLcd.PerformLayout();
            _grpDO.ResumeLayout(false);
            _grpDO.PerformLayout();
            ((ISupportInitialize)(_ctrlControlDOAfterDelay)).EndInit();
            ((ISupportInitialize)(_ctrlControlDOBeforeDelay)).EndInit();
            _grpDAQ2543.ResumeLayout(false);
            _grpDAQ2543.PerformLayout();
            _grpDOCounters.ResumeLayout(false);
            _grpDOCounters.PerformLayout();
            _grpAdcCalibration.ResumeLayout(false);
            _grpAdcCalibration.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
