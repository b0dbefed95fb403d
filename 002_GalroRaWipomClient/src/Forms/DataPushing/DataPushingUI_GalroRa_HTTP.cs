/*
 * A WinForms user control that edits the HTTP data-pushing settings held in
 * Program.MainWindow.DeviceCfg.DataPushingCfg. The constructor builds the controls, then
 * LoadSettings copies the config values into them and forces a fixed server URL. Edits are written
 * back to the config when the user leaves a text box or changes the period selection, and each
 * real change raises OnUpdateDataPushing. Those handlers are attached only by BindUIEvents, which
 * the constructor does not call, so filling the controls in LoadSettings triggers none of them.
 */
using System;
using System.Windows.Forms;
using GalroRa.WipomClient.Helpers;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public class DataPushingUI_GalroRa_HTTP : UserControl, IDataPushingUI
    {
        HardwareId _HardwareId;
        /// <summary>
        /// Caption for the error message box shown when the offset is invalid.
        /// </summary>
        string _Title;
        /// <summary>
        /// Chooses which fixed server URL LoadSettings writes.
        /// </summary>
        bool _IsNordaria;

        private System.ComponentModel.IContainer components = null;
        private TextBox _ctrlDataPushingPassword;
        private TextBox _ctrlDataPushingLogin;
        private TextBox _ctrlDataPushingUrl1;
        private ComboBox _ctrlDataPushingPeriod;
        private TextBox _ctrlDataPushingOffset;

        public event EventHandler OnUpdateDataPushing;
        public event UIModels.UrlsInitHandler OnInitUrls;
        public event UIModels.UrlsRefreshHandler OnRefreshUrls;

        /// <summary>
        /// InitializeComponent must run before LoadSettings, because LoadSettings writes into the
        /// controls it creates.
        /// </summary>
        public DataPushingUI_GalroRa_HTTP(bool isNordaria = false)
        {
            _HardwareId = Program.MainWindow.DeviceCfg.TargetDevice;
            _Title = Program.ResManager.GetString("Title");
            _IsNordaria = isNordaria;
            InitializeComponent();
            LoadSettings();
        }

        public void BindUIEvents()
        {
            this._ctrlDataPushingPeriod.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_DataPushingPeriod);
            this._ctrlDataPushingOffset.Leave += new System.EventHandler(this.OnLeave_DataPushingOffset);
            this._ctrlDataPushingLogin.Leave += new System.EventHandler(this.OnLeave_DataPushingLogin);
            this._ctrlDataPushingPassword.Leave += new System.EventHandler(this.OnLeave_DataPushingPassword);
        }

        /// <summary>
        /// Removing newly created delegates works because delegate equality compares target and
        /// method, so these match the ones added in BindUIEvents.
        /// </summary>
        public void UnbindUIEvents()
        {
            this._ctrlDataPushingPeriod.SelectedIndexChanged -= new System.EventHandler(this.OnSelectedIndexChanged_DataPushingPeriod);
            this._ctrlDataPushingOffset.Leave -= new System.EventHandler(this.OnLeave_DataPushingOffset);
            this._ctrlDataPushingLogin.Leave -= new System.EventHandler(this.OnLeave_DataPushingLogin);
            this._ctrlDataPushingPassword.Leave -= new System.EventHandler(this.OnLeave_DataPushingPassword);
        }

        private void LoadSettings()
        {
            var DataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // The URL is never read from the config; it is always one of two fixed values and the
            // box is read-only.
            _ctrlDataPushingUrl1.Text = "http://www.pushserver.example/pushdata";
            if (_IsNordaria)
            {
                _ctrlDataPushingUrl1.Text = "http://monitor.example/pushData.php";
            }

            var periodText = Utilities.GetTextForTimePeriod(DataPushingCfg.Period);
            // The period list only allows listed items, so a stored period whose text is not a
            // preset entry is appended first so that it can still be selected.
            if (!_ctrlDataPushingPeriod.Items.Contains(periodText))
            {
                _ctrlDataPushingPeriod.Items.Add(periodText);
            }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, periodText);
            _ctrlDataPushingOffset.Text = DataPushingCfg.Offset.ToString();

            _ctrlDataPushingLogin.Text = DataPushingCfg.Login;
            _ctrlDataPushingPassword.Text = DataPushingCfg.Password;

            // If the config's URL differs from the fixed one, the config is overwritten and the
            // change is reported.
            if (DataPushingCfg.Url1 != _ctrlDataPushingUrl1.Text)
            {
                DataPushingCfg.Url1 = _ctrlDataPushingUrl1.Text;
                OnUpdateDataPushing?.Invoke(this, null);
            }

            DataPushingCfg.Print("Init");
        }

        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            var DataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // The period is not parsed and the config is left unchanged while nothing is selected.
            if (_ctrlDataPushingPeriod.Text == null || _ctrlDataPushingPeriod.Text == "")
            {
                return;
            }
            
            var oldPeriod = DataPushingCfg.Period;
            var newPeriod = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);
            // Offset only matters for periods of 60 or more while pushing is enabled. For example,
            // a value of 30 disables the box and shows 0.
            if (newPeriod >= 60 && DataPushingCfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
            }

            if (oldPeriod != newPeriod)
            {
                DataPushingCfg.Period = newPeriod;
                OnUpdateDataPushing?.Invoke(this, e);
            }

            DataPushingCfg.Print("Period");
        }

        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            var DataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            var oldOffset = DataPushingCfg.Offset;
            int newOffset;
            // Invalid text keeps the old config value, shows the error and returns focus so the
            // user must correct it.
            if (!int.TryParse(_ctrlDataPushingOffset.Text, out newOffset) || !Utilities.IsValidDataPushingOffset(newOffset))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].", _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Writes back the parsed number, so "05" becomes "5".
            _ctrlDataPushingOffset.Text = newOffset.ToString();
            if (oldOffset != newOffset)
            {
                DataPushingCfg.Offset = newOffset;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            var DataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            var oldLogin = DataPushingCfg.Login;
            // The trimmed text is what is compared and stored, so a whitespace-only login is saved
            // as an empty string and the box turns salmon.
            var newLogin = _ctrlDataPushingLogin.Text.Trim();
            if (oldLogin != newLogin)
            {
                DataPushingCfg.Login = newLogin;
                OnUpdateDataPushing?.Invoke(this, e);
            }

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
            var DataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            var oldPassword = DataPushingCfg.Password;
            // Same trim-compare-store and highlight rule as the login box.
            var newPassword = _ctrlDataPushingPassword.Text.Trim();
            if (oldPassword != newPassword)
            {
                DataPushingCfg.Password = newPassword;
                OnUpdateDataPushing?.Invoke(this, e);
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

        /// <summary>
        /// Lets control characters such as Backspace through and drops other non-digits. Pasted
        /// text bypasses KeyPress, which is why the offset Leave handler still parses and
        /// range-checks the text.
        /// </summary>
        void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The offset box takes at most two characters, the URL box is
        /// read-only, and the period list is drop-down-only with preset entries from 5 sec to 1
        /// day.
        /// </summary>
        private void InitializeComponent()
        {
            this._ctrlDataPushingPassword = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingLogin = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingPeriod = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingOffset = new System.Windows.Forms.TextBox();
            System.Windows.Forms.Label labelPassword = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelLogin = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelPeriod = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelServerUrl = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelOffsetUnits = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelOffset = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelPassword
            // 
            labelPassword.ForeColor = System.Drawing.Color.Black;
            labelPassword.Location = new System.Drawing.Point(21, 154);
            labelPassword.Name = "label44";
            labelPassword.Size = new System.Drawing.Size(85, 22);
            labelPassword.TabIndex = 76;
            labelPassword.Text = "Password";
            labelPassword.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelLogin
            // 
            labelLogin.ForeColor = System.Drawing.Color.Black;
            labelLogin.Location = new System.Drawing.Point(21, 123);
            labelLogin.Name = "label43";
            labelLogin.Size = new System.Drawing.Size(81, 22);
            labelLogin.TabIndex = 77;
            labelLogin.Text = "Login";
            labelLogin.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelPeriod
            // 
            labelPeriod.ForeColor = System.Drawing.Color.Black;
            labelPeriod.Location = new System.Drawing.Point(21, 61);
            labelPeriod.Name = "label35";
            labelPeriod.Size = new System.Drawing.Size(80, 22);
            labelPeriod.TabIndex = 62;
            labelPeriod.Text = "Period";
            labelPeriod.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelServerUrl
            // 
            labelServerUrl.ForeColor = System.Drawing.Color.Black;
            labelServerUrl.Location = new System.Drawing.Point(21, 20);
            labelServerUrl.Name = "label33";
            labelServerUrl.Size = new System.Drawing.Size(109, 22);
            labelServerUrl.TabIndex = 64;
            labelServerUrl.Text = "Server URL";
            labelServerUrl.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOffsetUnits
            // 
            labelOffsetUnits.ForeColor = System.Drawing.Color.Black;
            labelOffsetUnits.Location = new System.Drawing.Point(216, 89);
            labelOffsetUnits.Name = "label37";
            labelOffsetUnits.Size = new System.Drawing.Size(210, 22);
            labelOffsetUnits.TabIndex = 73;
            labelOffsetUnits.Text = "minutes (in range 0..59)";
            labelOffsetUnits.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelOffset
            // 
            labelOffset.ForeColor = System.Drawing.Color.Black;
            labelOffset.Location = new System.Drawing.Point(21, 92);
            labelOffset.Name = "label36";
            labelOffset.Size = new System.Drawing.Size(64, 22);
            labelOffset.TabIndex = 68;
            labelOffset.Text = "Offset";
            labelOffset.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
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
            this._ctrlDataPushingUrl1.Text = "http://www.pushserver.example/pushdata";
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
            // DataPushingUI_GalroRa_HTTP
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._ctrlDataPushingPassword);
            this.Controls.Add(this._ctrlDataPushingLogin);
            this.Controls.Add(labelPassword);
            this.Controls.Add(labelLogin);
            this.Controls.Add(this._ctrlDataPushingUrl1);
            this.Controls.Add(labelPeriod);
            this.Controls.Add(labelServerUrl);
            this.Controls.Add(this._ctrlDataPushingPeriod);
            this.Controls.Add(labelOffsetUnits);
            this.Controls.Add(labelOffset);
            this.Controls.Add(this._ctrlDataPushingOffset);
            this.Name = "DataPushingUI_GalroRa_HTTP";
            this.Size = new System.Drawing.Size(948, 528);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
