/*
 * A WinForms user control that shows and edits the MQTT data-pushing settings held in
 * Program.MainWindow.DeviceCfg.DataPushingCfg, a config object it shares with the rest of the
 * application. The constructor builds the controls, copies the config into them, and forces the
 * broker URL to a fixed read-only value. After that, a host calls BindUIEvents. From then on,
 * changing the period, or leaving the offset, login, password or keep-alive box, writes the value
 * back into the shared config and raises OnUpdateDataPushing, but only when the value really
 * changed. UnbindUIEvents detaches those same handlers.
 */
using System;
using System.Windows.Forms;

using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public class DataPushingUI_GalroRa_MQTT : UserControl, IDataPushingUI
    {
        private HardwareId _HardwareId;
        /// <summary>
        /// Caption for every validation message box, read from the resource manager's "Title"
        /// string.
        /// </summary>
        private string _Title;

        /// <summary>
        /// Stays null because InitializeComponent never assigns it, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private TextBox _ctrlDataPushingPassword;
        private TextBox _ctrlDataPushingLogin;
        private TextBox _ctrlDataPushingUrl1;
        private ComboBox _ctrlDataPushingPeriod;
        private TextBox _ctrlDataPushingOffset;
        private Label keepAlivePeriodLabel2;
        private Label keepAlivePeriodLabel;
        private TextBox _ctrlMqttKeepAlivePeriod;
        private TextBox _ctrlMqttReConnectPeriod;
        private Label label1;
        private Label label2;



        public event EventHandler OnUpdateDataPushing;
        public event UIModels.UrlsInitHandler OnInitUrls;
        public event UIModels.UrlsRefreshHandler OnRefreshUrls;

        /// <summary>
        /// Program.MainWindow and its DeviceCfg must already exist when this runs. LoadSettings
        /// must follow InitializeComponent because it writes into the controls that
        /// InitializeComponent creates.
        /// </summary>
        public DataPushingUI_GalroRa_MQTT()
        {
            _HardwareId = Program.MainWindow.DeviceCfg.TargetDevice;
            _Title = Program.ResManager.GetString("Title");

            InitializeComponent();
            LoadSettings();
        }

        /// <summary>
        /// Call this only after construction, so that LoadSettings filling the controls does not
        /// fire these handlers. Calling it twice attaches each handler twice, so each edit is then
        /// handled twice.
        /// </summary>
        public void BindUIEvents()
        {
            _ctrlDataPushingPeriod.SelectedIndexChanged += OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave                += OnLeave_DataPushingOffset;
            _ctrlDataPushingLogin.Leave                 += OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave              += OnLeave_DataPushingPassword;

            _ctrlMqttKeepAlivePeriod.Leave             += OnLeave_MqttKeepAlivePeriod;
        }

        /// <summary>
        /// Removes the handlers added by BindUIEvents. The re-connect box's Leave handler is
        /// attached in InitializeComponent instead, so it stays active after this call.
        /// </summary>
        public void UnbindUIEvents()
        {
            _ctrlDataPushingPeriod.SelectedIndexChanged -= OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave                -= OnLeave_DataPushingOffset;
            _ctrlDataPushingLogin.Leave                 -= OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave              -= OnLeave_DataPushingPassword;

            _ctrlMqttKeepAlivePeriod.Leave -= OnLeave_MqttKeepAlivePeriod;
        }

        private void LoadSettings()
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // The broker URL is fixed; it matches the designer text of the read-only box.
            _ctrlDataPushingUrl1.Text = "mqtt://mqtt-broker.example";
            // The drop list uses the DropDownList style and offers only its preset entries. If the
            // stored period's text is not among them, it is appended to the end so that it can
            // still be selected.
            string text_Period = Utilities.GetTextForTimePeriod(dataPushingCfg.Period);
            if (!_ctrlDataPushingPeriod.Items.Contains(text_Period))
            {
                _ctrlDataPushingPeriod.Items.Add(text_Period);
            }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, text_Period);


            _ctrlDataPushingOffset.Text = dataPushingCfg.Offset.ToString();
            _ctrlDataPushingLogin.Text = dataPushingCfg.Login;
            _ctrlDataPushingPassword.Text = dataPushingCfg.Password;


            _ctrlMqttKeepAlivePeriod.Text = dataPushingCfg.MqttKeepAlivePeriod.ToString();
            _ctrlMqttReConnectPeriod.Text = dataPushingCfg.MqttReConnectPeriod.ToString();

            // Any stored URL that differs from the fixed one is overwritten in the config.
            if (dataPushingCfg.Url1 != _ctrlDataPushingUrl1.Text)
            {
                dataPushingCfg.Url1 = _ctrlDataPushingUrl1.Text;
                OnUpdateDataPushing?.Invoke(this, null);
            }
        }

        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            // With no item selected, a DropDownList reports empty Text, so there is nothing to
            // parse.
            if (_ctrlDataPushingPeriod.Text == null || _ctrlDataPushingPeriod.Text == "")
            {
                return;
            }

            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int oldPeriod  = dataPushingCfg.Period;
            int newPeriod = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);

            // Offset is editable only when the new period is at least 60 and pushing is enabled.
            // For a period below 60, the box is disabled and its text is reset to "0".
            if (newPeriod >= 60 && dataPushingCfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
            }

            // The config is updated and listeners are notified only on a real change, so
            // reselecting the same period raises nothing.
            if (oldPeriod != newPeriod)
            {
                dataPushingCfg.Period = newPeriod;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Validates the offset when focus leaves the box. Empty or non-numeric text fails TryParse
        /// and shows the error. Focus then returns to the box and the config keeps its old value.
        /// </summary>
        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int oldValue = dataPushingCfg.Offset;
            int newValue;
            if (!int.TryParse(this._ctrlDataPushingOffset.Text, out newValue) || !Utilities.IsValidDataPushingOffset(newValue))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].",
                                 _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Writes the parsed number back to the box, so input such as "07" becomes "7".
            _ctrlDataPushingOffset.Text = newValue.ToString();

            if (oldValue != newValue)
            {
                dataPushingCfg.Offset = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// The trimmed text is stored, but the box keeps what was typed. Blank input is still
        /// saved, so "  " becomes "" and the box turns salmon as a warning.
        /// </summary>
        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string oldValue = dataPushingCfg.Login;
            string newValue = _ctrlDataPushingLogin.Text.Trim();

            if (oldValue != newValue)
            {
                dataPushingCfg.Login = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }

            if (string.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text))
            {
                _ctrlDataPushingLogin.BackColor = System.Drawing.Color.Salmon;
            }
            else
            {
                _ctrlDataPushingLogin.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// Follows the same store, notify and highlight pattern as login. A blank password is saved
        /// and the box is marked salmon.
        /// </summary>
        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string oldValue = dataPushingCfg.Password;
            string newValue = _ctrlDataPushingPassword.Text.Trim();

            if (oldValue != newValue)
            {
                dataPushingCfg.Password = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }

            if (string.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text))
            {
                _ctrlDataPushingPassword.BackColor = System.Drawing.Color.Salmon;
            }
            else
            {
                _ctrlDataPushingPassword.BackColor = System.Drawing.SystemColors.Window;
            }
        }

        /// <summary>
        /// The message states a range of 60..3600, but the accepted range is decided by
        /// Utilities.IsValidMqttKeepAlivePeriod. An input of "0090" parses to 90 and is shown as
        /// "90".
        /// </summary>
        private void OnLeave_MqttKeepAlivePeriod(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int oldValue = dataPushingCfg.MqttKeepAlivePeriod;
            int newValue;
            if (!int.TryParse(this._ctrlMqttKeepAlivePeriod.Text, out newValue) || !Utilities.IsValidMqttKeepAlivePeriod(newValue))
            {
                MessageBox.Show("MQTT Keep Alive Period value is incorrect. It should be in range [60..3600].",
                                 _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlMqttKeepAlivePeriod.Focus();
                return;
            }
            _ctrlMqttKeepAlivePeriod.Text = newValue.ToString();

            if (oldValue != newValue)
            {
                dataPushingCfg.MqttKeepAlivePeriod = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Attached only in InitializeComponent, so it is active from construction, before
        /// BindUIEvents is called. It validates with IsValidMqttReConnectPeriod; the message states
        /// a range of 0..3600.
        /// </summary>
        private void OnLeave_MqttReConnectPeriod(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int oldValue = dataPushingCfg.MqttReConnectPeriod;
            int newValue;
            if (!int.TryParse(this._ctrlMqttReConnectPeriod.Text, out newValue) || !Utilities.IsValidMqttReConnectPeriod(newValue))
            {
                MessageBox.Show("MQTT Re-Connect Period value is incorrect. It should be in range [0..3600].",
                                 _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlMqttReConnectPeriod.Focus();
                return;
            }
            _ctrlMqttReConnectPeriod.Text = newValue.ToString();

            if (oldValue != newValue)
            {
                dataPushingCfg.MqttReConnectPeriod = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }

        }

        /// <summary>
        /// Shared KeyPress filter for the offset, keep-alive and re-connect boxes. Control
        /// characters such as Backspace pass through, and any other non-digit is swallowed by
        /// setting Handled.
        /// </summary>
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }


        /// <summary>
        /// Only base disposal has work to do here, since components is never assigned.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. The six numbered labels are locals, not fields. The URL box is
        /// read-only and the password box masks its input with '*'. The offset box allows two
        /// characters and the keep-alive and re-connect boxes allow four, with non-digits filtered
        /// as they are typed.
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
            System.Windows.Forms.Label label44;
            System.Windows.Forms.Label label43;
            System.Windows.Forms.Label label35;
            System.Windows.Forms.Label label33;
            System.Windows.Forms.Label label37;
            System.Windows.Forms.Label label36;
            label44 = new System.Windows.Forms.Label();
            label43 = new System.Windows.Forms.Label();
            label35 = new System.Windows.Forms.Label();
            label33 = new System.Windows.Forms.Label();
            label37 = new System.Windows.Forms.Label();
            label36 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label44
            // 
            label44.ForeColor = System.Drawing.Color.Black;
            label44.Location = new System.Drawing.Point(21, 164);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(85, 23);
            label44.TabIndex = 76;
            label44.Text = "Password";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label43
            // 
            label43.ForeColor = System.Drawing.Color.Black;
            label43.Location = new System.Drawing.Point(21, 131);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(81, 23);
            label43.TabIndex = 77;
            label43.Text = "Login";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label35
            // 
            label35.ForeColor = System.Drawing.Color.Black;
            label35.Location = new System.Drawing.Point(21, 65);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(80, 23);
            label35.TabIndex = 62;
            label35.Text = "Period";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label33
            // 
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(21, 21);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(109, 23);
            label33.TabIndex = 64;
            label33.Text = "Server URL";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label37
            // 
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(216, 95);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(204, 23);
            label37.TabIndex = 73;
            label37.Text = "minutes (in range 0..59)";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            label36.ForeColor = System.Drawing.Color.Black;
            label36.Location = new System.Drawing.Point(21, 98);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(64, 23);
            label36.TabIndex = 68;
            label36.Text = "Offset";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDataPushingPassword
            // 
            this._ctrlDataPushingPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._ctrlDataPushingPassword.Location = new System.Drawing.Point(127, 162);
            this._ctrlDataPushingPassword.MaxLength = 127;
            this._ctrlDataPushingPassword.Name = "_ctrlDataPushingPassword";
            this._ctrlDataPushingPassword.PasswordChar = '*';
            this._ctrlDataPushingPassword.Size = new System.Drawing.Size(316, 26);
            this._ctrlDataPushingPassword.TabIndex = 75;
            // 
            // _ctrlDataPushingLogin
            // 
            this._ctrlDataPushingLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._ctrlDataPushingLogin.Location = new System.Drawing.Point(127, 129);
            this._ctrlDataPushingLogin.MaxLength = 127;
            this._ctrlDataPushingLogin.Name = "_ctrlDataPushingLogin";
            this._ctrlDataPushingLogin.Size = new System.Drawing.Size(316, 26);
            this._ctrlDataPushingLogin.TabIndex = 74;
            // 
            // _ctrlDataPushingUrl1
            // 
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(127, 19);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.ReadOnly = true;
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(568, 26);
            this._ctrlDataPushingUrl1.TabIndex = 65;
            this._ctrlDataPushingUrl1.Text = "mqtt://mqtt-broker.example";
            // 
            // _ctrlDataPushingPeriod
            // 
            this._ctrlDataPushingPeriod.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDataPushingPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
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
            // 
            // _ctrlDataPushingOffset
            // 
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(127, 95);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(85, 26);
            this._ctrlDataPushingOffset.TabIndex = 71;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            // 
            // keepAlivePeriodLabel2
            // 
            this.keepAlivePeriodLabel2.ForeColor = System.Drawing.Color.Black;
            this.keepAlivePeriodLabel2.Location = new System.Drawing.Point(218, 201);
            this.keepAlivePeriodLabel2.Name = "keepAlivePeriodLabel2";
            this.keepAlivePeriodLabel2.Size = new System.Drawing.Size(180, 23);
            this.keepAlivePeriodLabel2.TabIndex = 80;
            this.keepAlivePeriodLabel2.Text = "seconds (60 .. 3600)";
            this.keepAlivePeriodLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // keepAlivePeriodLabel
            // 
            this.keepAlivePeriodLabel.ForeColor = System.Drawing.Color.Black;
            this.keepAlivePeriodLabel.Location = new System.Drawing.Point(21, 201);
            this.keepAlivePeriodLabel.Name = "keepAlivePeriodLabel";
            this.keepAlivePeriodLabel.Size = new System.Drawing.Size(104, 23);
            this.keepAlivePeriodLabel.TabIndex = 78;
            this.keepAlivePeriodLabel.Text = "Keep Alive";
            this.keepAlivePeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlMqttKeepAlivePeriod
            // 
            this._ctrlMqttKeepAlivePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._ctrlMqttKeepAlivePeriod.Location = new System.Drawing.Point(127, 195);
            this._ctrlMqttKeepAlivePeriod.MaxLength = 4;
            this._ctrlMqttKeepAlivePeriod.Name = "_ctrlMqttKeepAlivePeriod";
            this._ctrlMqttKeepAlivePeriod.Size = new System.Drawing.Size(85, 26);
            this._ctrlMqttKeepAlivePeriod.TabIndex = 79;
            this._ctrlMqttKeepAlivePeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttKeepAlivePeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            // 
            // _ctrlMqttReConnectPeriod
            // 
            this._ctrlMqttReConnectPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
            this._ctrlMqttReConnectPeriod.Location = new System.Drawing.Point(127, 227);
            this._ctrlMqttReConnectPeriod.MaxLength = 4;
            this._ctrlMqttReConnectPeriod.Name = "_ctrlMqttReConnectPeriod";
            this._ctrlMqttReConnectPeriod.Size = new System.Drawing.Size(85, 26);
            this._ctrlMqttReConnectPeriod.TabIndex = 79;
            this._ctrlMqttReConnectPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttReConnectPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlMqttReConnectPeriod.Leave += new System.EventHandler(this.OnLeave_MqttReConnectPeriod);
            // 
            // label1
            // 
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(21, 233);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 23);
            this.label1.TabIndex = 78;
            this.label1.Text = "Re-Connect";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(218, 233);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(180, 23);
            this.label2.TabIndex = 80;
            this.label2.Text = "seconds (0 .. 3600)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DataPushingUI_GalroRa_MQTT
            // 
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
            this.Name = "DataPushingUI_GalroRa_MQTT";
            this.Size = new System.Drawing.Size(948, 563);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
