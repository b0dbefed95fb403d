/*
 * Edits the MQTT data-pushing settings of the current device in a WinForms user control, reading
 * and writing the shared DataPushingConfig held by Program.MainWindow.DeviceCfg. The constructor
 * builds the controls and fills them from that config. After that, each field's handler checks the
 * edited text, writes a changed value straight back into the config and raises OnUpdateDataPushing
 * so the host can react. BindUIEvents and UnbindUIEvents attach and detach the period, offset,
 * login, password and keep-alive handlers, while the URL and re-connect handlers are wired once in
 * InitializeComponent. Invalid numeric or URL input shows an error box and returns focus to the
 * field without touching the config.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;
using System.Collections.Generic;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public class DataPushingUI_MQTT_Custom : UserControl, IDataPushingUI
    {
        #region Private Data

        private HardwareId _HardwareId = HardwareId.Unknown;

        /// <summary>
        /// Caption for the validation message boxes, loaded from the resource manager in the
        /// constructor.
        /// </summary>
        private string _Title = "";

        #endregion Private Data

        /// <summary>
        /// Raised by a handler only after it has written a changed value into DataPushingCfg;
        /// rejected input or an unchanged value raises nothing.
        /// </summary>
        public event EventHandler OnUpdateDataPushing;
        public event UIModels.UrlsInitHandler OnInitUrls;
        public event UIModels.UrlsRefreshHandler OnRefreshUrls;

        #region Ctors

        public DataPushingUI_MQTT_Custom()
        {
            // Reads the main window's device config, so that config must already exist when this
            // control is created.
            _HardwareId = Program.MainWindow.DeviceCfg.TargetDevice;
            _Title = Program.ResManager.GetString("Title");

            // Must run before LoadSettings, because the control fields stay null until
            // InitializeComponent creates them.
            InitializeComponent();

            // Runs while the period and offset handlers are not yet attached, so filling the
            // controls here writes nothing back to the config and raises no update event.
            LoadSettings();
        }

        // PUBLIC METHODS

        public void BindUIEvents()
        {
            // Every handler attached here is removed in UnbindUIEvents, so calls to the two
            // methods should be paired to avoid duplicate subscriptions.
            _ctrlDataPushingPeriod.SelectedIndexChanged += OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave += OnLeave_DataPushingOffset;
            _ctrlDataPushingLogin.Leave += OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave += OnLeave_DataPushingPassword;
            //
            // Settings for MQTT Server
            //
            _ctrlMqttKeepAlivePeriod.Leave += OnLeave_MqttKeepAlivePeriod;
        }

        /// <summary>
        /// Leaves the URL and re-connect Leave handlers attached, since those are subscribed in
        /// InitializeComponent rather than in BindUIEvents.
        /// </summary>
        public void UnbindUIEvents()
        {
            _ctrlDataPushingPeriod.SelectedIndexChanged -= OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave -= OnLeave_DataPushingOffset;
            _ctrlDataPushingLogin.Leave -= OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave -= OnLeave_DataPushingPassword;
            //
            // Settings for MQTT Server
            //
            _ctrlMqttKeepAlivePeriod.Leave -= OnLeave_MqttKeepAlivePeriod;
        }

        // PRIVATE METHODS

        #region Private Methods

        private void LoadSettings()
        {
            // All handlers work on this same config object, so edits become visible to the rest of
            // the program at once without a separate save step.
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // MQTT URL (server and port number)
            _ctrlDataPushingUrl1.Text = cfg.Url1;
            // Period in minutes
            string strPeriod = Utilities.GetTextForTimePeriod(cfg.Period);
            // The drop list is DropDownList style, so a stored period whose text is not among the
            // designer's 20 entries is appended first so that it can be selected.
            if (!_ctrlDataPushingPeriod.Items.Contains(strPeriod))
            {
                _ctrlDataPushingPeriod.Items.Add(strPeriod);
            }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, strPeriod);
            // Offset in minutes
            _ctrlDataPushingOffset.Text = cfg.Offset.ToString();
            // Login to connect MQTT server
            _ctrlDataPushingLogin.Text = cfg.Login;
            // Password for login
            _ctrlDataPushingPassword.Text = cfg.Password;

            //
            // Settings for MQTT Server
            //
            _ctrlMqttKeepAlivePeriod.Text = cfg.MqttKeepAlivePeriod.ToString();
            _ctrlMqttReConnectPeriod.Text = cfg.MqttReConnectPeriod.ToString();
        }

        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            // Guards against an empty selection, so no period is parsed when nothing is chosen.
            if (_ctrlDataPushingPeriod.Text == null || _ctrlDataPushingPeriod.Text == "")
            {
                return;
            }
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int oldValue = cfg.Period;
            int newValue = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);

            // The offset only makes sense for periods of at least a minute on an enabled config.
            // For example, a result of 30 disables the box and forces it to "0", while 120 with
            // IsEnabled true enables it.
            if (newValue >= 60 && cfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                // Resetting the text does not write cfg.Offset here; the offset handler writes
                // only when the box is left.
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
            }

            // Only a real change updates the config and notifies the host, so reselecting the
            // current period does nothing further.
            if (oldValue != newValue)
            {
                cfg.Period = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }
        }

        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int oldValue = cfg.Offset;
            int newValue;

            // Pasted text skips the KeyPress digit filter, so the value is parsed again here. Text
            // that fails TryParse or the range check leaves cfg.Offset unchanged.
            if (!Int32.TryParse(_ctrlDataPushingOffset.Text, out newValue) || !Utilities.IsValidDataPushingOffset(newValue))
            {
                MessageBox.Show(
                    "Data Pushing offset is incorrect. It should be in range [0..59].",
                    _Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                // Returning focus keeps the user in the field until the value is corrected.
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Writes back the normalized number, for example "07" becomes "7".
            _ctrlDataPushingOffset.Text = newValue.ToString();

            if (oldValue != newValue)
            {
                cfg.Offset = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }
        }

        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            string oldValue = cfg.Login;
            // The trimmed value is what gets compared and stored, for example " admin " is saved
            // as "admin", while the text box keeps what the user typed.
            string newValue = _ctrlDataPushingLogin.Text.Trim();

            // Always store trimmed values.
            if (oldValue != newValue)
            {
                cfg.Login = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }

            // A blank login is still stored (as an empty string) but marked with a salmon
            // background.
            if (String.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text))
            {
                _ctrlDataPushingLogin.BackColor = System.Drawing.Color.Salmon;
            }
            else
            {
                _ctrlDataPushingLogin.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            string oldValue = cfg.Password;
            // Trimmed the same way as the login, and a blank value gets the same salmon marking
            // below.
            string newValue = _ctrlDataPushingPassword.Text.Trim();

            // Always store trimmed values.
            if (oldValue != newValue)
            {
                cfg.Password = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }

            if (String.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text))
            {
                _ctrlDataPushingPassword.BackColor = System.Drawing.Color.Salmon;
            }
            else
            {
                _ctrlDataPushingPassword.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        private void OnLeave_MqttKeepAlivePeriod(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int oldValue = cfg.MqttKeepAlivePeriod;
            int newValue;

            // Same parse-then-validate pattern as the offset. Four digits are allowed by
            // MaxLength, and the helper decides whether the value is in range.
            if (!Int32.TryParse(_ctrlMqttKeepAlivePeriod.Text, out newValue) || !Utilities.IsValidMqttKeepAlivePeriod(newValue))
            {
                MessageBox.Show(
                    "MQTT Keep Alive Period value is incorrect. It should be in range [60..3600].",
                    _Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                _ctrlMqttKeepAlivePeriod.Focus();
                return;
            }
            _ctrlMqttKeepAlivePeriod.Text = newValue.ToString();

            if (oldValue != newValue)
            {
                cfg.MqttKeepAlivePeriod = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }
        }

        private void OnLeave_MqttReConnectPeriod(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int oldValue = cfg.MqttReConnectPeriod;
            int newValue;

            // Wired only through InitializeComponent, so this check runs whether or not
            // BindUIEvents has been called.
            if (!Int32.TryParse(_ctrlMqttReConnectPeriod.Text, out newValue) || !Utilities.IsValidMqttReConnectPeriod(newValue))
            {
                MessageBox.Show(
                    "MQTT Re-Connect Period value is incorrect. It should be in range [0..3600].",
                    _Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                _ctrlMqttReConnectPeriod.Focus();
                return;
            }
            _ctrlMqttReConnectPeriod.Text = newValue.ToString();

            if (oldValue != newValue)
            {
                cfg.MqttReConnectPeriod = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }
        }

        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Letting control characters through keeps Backspace and similar keys working; any
            // other non-digit key is swallowed.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void OnLeave_DataPushingUrl1(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            string oldValue = cfg.Url1;
            // Backslashes are turned into forward slashes before validation, for example
            // "host\path" becomes "host/path".
            string newValue = _ctrlDataPushingUrl1.Text.Trim().Replace('\\', '/');

            // MQTT: server and port number should be specified: "127.0.0.1:1883" - IP address or domain name
            if (!Utilities.IsValidDataPushingUrl(newValue, true))
            {
                MessageBox.Show(
                    "Data Pushing URL is not correct. It should be valid IP address or domain name.",
                    _Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
                _ctrlDataPushingUrl1.Focus();
                // The salmon background flags the rejected URL, and the config keeps its previous
                // Url1.
                _ctrlDataPushingUrl1.BackColor = System.Drawing.Color.Salmon;
                return;
            }

            // A valid but unchanged URL is not stored again, and no update event is raised.
            if (oldValue != newValue)
            {
                cfg.Url1 = newValue;

                if (OnUpdateDataPushing != null)
                {
                    OnUpdateDataPushing(this, e);
                }
            }
        }

        #endregion Private Methods

        #endregion Ctors

        #region Component Designer generated code

        /// <summary>
        /// Never assigned in InitializeComponent, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox _ctrlDataPushingPassword;
        private System.Windows.Forms.TextBox _ctrlDataPushingLogin;
        private System.Windows.Forms.TextBox _ctrlDataPushingUrl1;
        /// <summary>
        /// Holds the fixed period texts from "5 sec" to "1 day". Its selection drives both
        /// cfg.Period and whether the offset box is enabled.
        /// </summary>
        private System.Windows.Forms.ComboBox _ctrlDataPushingPeriod;
        /// <summary>
        /// MaxLength 2 and the digit-only key filter limit typing to 0..99, and the Leave handler
        /// narrows this to the valid offset range.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlDataPushingOffset;
        private System.Windows.Forms.Label keepAlivePeriodLabel2;
        private System.Windows.Forms.Label keepAlivePeriodLabel;
        /// <summary>
        /// MaxLength 4 with digits only allows 0..9999 to be typed; the Leave handler rejects
        /// values outside the range the helper accepts.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlMqttKeepAlivePeriod;
        /// <summary>
        /// Shares TabIndex 79 with the keep-alive box, so the order between the two is left to
        /// their position in the Controls collection.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlMqttReConnectPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed resources are released, and only when called with disposing set to
            // true.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._ctrlDataPushingPassword = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingLogin = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingPeriod = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingOffset = new System.Windows.Forms.TextBox();
            this.keepAlivePeriodLabel2 = new System.Windows.Forms.Label();
            this.keepAlivePeriodLabel = new System.Windows.Forms.Label();
            this._ctrlMqttKeepAlivePeriod = new System.Windows.Forms.TextBox();
            this._ctrlMqttReConnectPeriod = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();

            System.Windows.Forms.Label label44 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label43 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label35 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label33 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label37 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label36 = new System.Windows.Forms.Label();
            
            this.SuspendLayout();

            // label44
            label44.ForeColor = System.Drawing.Color.Black;
            label44.Location = new System.Drawing.Point(21, 164);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(85, 23);
            label44.TabIndex = 76;
            label44.Text = "Password";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label43
            label43.ForeColor = System.Drawing.Color.Black;
            label43.Location = new System.Drawing.Point(21, 131);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(81, 23);
            label43.TabIndex = 77;
            label43.Text = "Login";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label35
            label35.ForeColor = System.Drawing.Color.Black;
            label35.Location = new System.Drawing.Point(21, 65);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(80, 23);
            label35.TabIndex = 62;
            label35.Text = "Period";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label33
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(21, 21);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(109, 23);
            label33.TabIndex = 64;
            label33.Text = "Server URL";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label37
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(216, 95);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(204, 23);
            label37.TabIndex = 73;
            label37.Text = "minutes (in range 0..59)";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label36
            label36.ForeColor = System.Drawing.Color.Black;
            label36.Location = new System.Drawing.Point(21, 98);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(64, 23);
            label36.TabIndex = 68;
            label36.Text = "Offset";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlDataPushingPassword
            this._ctrlDataPushingPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingPassword.Location = new System.Drawing.Point(127, 162);
            this._ctrlDataPushingPassword.MaxLength = 127;
            this._ctrlDataPushingPassword.Name = "_ctrlDataPushingPassword";
            this._ctrlDataPushingPassword.PasswordChar = '*';
            this._ctrlDataPushingPassword.Size = new System.Drawing.Size(316, 26);
            this._ctrlDataPushingPassword.TabIndex = 75;
            // _ctrlDataPushingLogin
            this._ctrlDataPushingLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingLogin.Location = new System.Drawing.Point(127, 129);
            this._ctrlDataPushingLogin.MaxLength = 127;
            this._ctrlDataPushingLogin.Name = "_ctrlDataPushingLogin";
            this._ctrlDataPushingLogin.Size = new System.Drawing.Size(316, 26);
            this._ctrlDataPushingLogin.TabIndex = 74;
            // _ctrlDataPushingUrl1
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(127, 19);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(568, 26);
            this._ctrlDataPushingUrl1.TabIndex = 65;
            this._ctrlDataPushingUrl1.Leave += new System.EventHandler(this.OnLeave_DataPushingUrl1);
            // _ctrlDataPushingPeriod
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
            this._ctrlDataPushingPeriod.Location = new System.Drawing.Point(127, 59);
            this._ctrlDataPushingPeriod.Name = "_ctrlDataPushingPeriod";
            this._ctrlDataPushingPeriod.Size = new System.Drawing.Size(85, 28);
            this._ctrlDataPushingPeriod.TabIndex = 69;
            // _ctrlDataPushingOffset
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(127, 95);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(85, 26);
            this._ctrlDataPushingOffset.TabIndex = 71;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            // keepAlivePeriodLabel2
            this.keepAlivePeriodLabel2.ForeColor = System.Drawing.Color.Black;
            this.keepAlivePeriodLabel2.Location = new System.Drawing.Point(218, 201);
            this.keepAlivePeriodLabel2.Name = "keepAlivePeriodLabel2";
            this.keepAlivePeriodLabel2.Size = new System.Drawing.Size(180, 23);
            this.keepAlivePeriodLabel2.TabIndex = 80;
            this.keepAlivePeriodLabel2.Text = "seconds (60 .. 3600)";
            this.keepAlivePeriodLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // keepAlivePeriodLabel
            this.keepAlivePeriodLabel.ForeColor = System.Drawing.Color.Black;
            this.keepAlivePeriodLabel.Location = new System.Drawing.Point(21, 201);
            this.keepAlivePeriodLabel.Name = "keepAlivePeriodLabel";
            this.keepAlivePeriodLabel.Size = new System.Drawing.Size(104, 23);
            this.keepAlivePeriodLabel.TabIndex = 78;
            this.keepAlivePeriodLabel.Text = "Keep Alive";
            this.keepAlivePeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // _ctrlMqttKeepAlivePeriod
            this._ctrlMqttKeepAlivePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlMqttKeepAlivePeriod.Location = new System.Drawing.Point(127, 195);
            this._ctrlMqttKeepAlivePeriod.MaxLength = 4;
            this._ctrlMqttKeepAlivePeriod.Name = "_ctrlMqttKeepAlivePeriod";
            this._ctrlMqttKeepAlivePeriod.Size = new System.Drawing.Size(85, 26);
            this._ctrlMqttKeepAlivePeriod.TabIndex = 79;
            this._ctrlMqttKeepAlivePeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttKeepAlivePeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            // _ctrlMqttReConnectPeriod
            this._ctrlMqttReConnectPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlMqttReConnectPeriod.Location = new System.Drawing.Point(127, 227);
            this._ctrlMqttReConnectPeriod.MaxLength = 4;
            this._ctrlMqttReConnectPeriod.Name = "_ctrlMqttReConnectPeriod";
            this._ctrlMqttReConnectPeriod.Size = new System.Drawing.Size(85, 26);
            this._ctrlMqttReConnectPeriod.TabIndex = 79;
            this._ctrlMqttReConnectPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttReConnectPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlMqttReConnectPeriod.Leave += new System.EventHandler(this.OnLeave_MqttReConnectPeriod);
            // label1
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(21, 233);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 23);
            this.label1.TabIndex = 78;
            this.label1.Text = "Re-Connect";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // label2
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(218, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 23);
            this.label2.TabIndex = 80;
            this.label2.Text = "seconds (0 .. 3600)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // DataPushingUI_MQTT_Custom
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.keepAlivePeriodLabel2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.keepAlivePeriodLabel);
            this.Controls.Add(this._ctrlMqttReConnectPeriod);
            this.Controls.Add(this._ctrlMqttKeepAlivePeriod);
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
            this.Name = "DataPushingUI_MQTT_Custom";
            this.Size = new System.Drawing.Size(948, 563);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
