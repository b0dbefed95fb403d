/*
 * Lets the user edit the data-pushing part of the shared device configuration. The constructor
 * builds the controls, then LoadSettings copies Program.MainWindow.DeviceCfg.DataPushingCfg into
 * them. After the host calls BindUIEvents, each handler reads its control, checks numeric entries,
 * writes any changed value straight back into that same config object and raises
 * OnUpdateDataPushing; a value that did not change raises nothing. The server URL is fixed and
 * read-only, and LoadSettings makes the config match it.
 */
using GalroRa.WipomClient.Helpers;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    /// <summary>
    /// Holds no settings of its own: every handler fetches DataPushingCfg from the main window
    /// again, so edits go straight into the shared device configuration.
    /// </summary>
    public class DataPushingUI_GalroRa_MQTT_OpenVPN : UserControl, IDataPushingUI
    {
        /// <summary>
        /// Taken from DeviceCfg.TargetDevice once, at construction.
        /// </summary>
        private Wipom.Constants.HardwareId  _HardwareId;
        /// <summary>
        /// Caption for the error message boxes, read from the resources under the key "Title".
        /// </summary>
        private string                      _Title;
        //-------------------------------------------------------------------------------------------------------
        public event EventHandler           OnUpdateDataPushing;
        public event UIModels.UrlsInitHandler OnInitUrls;
        public event UIModels.UrlsRefreshHandler OnRefreshUrls;
        //-------------------------------------------------------------------------------------------------------
        public DataPushingUI_GalroRa_MQTT_OpenVPN()
        {
            // Reads Program.MainWindow, so the main window and its DeviceCfg must exist before
            // this control is built.
            _HardwareId                                 = Program.MainWindow.DeviceCfg.TargetDevice;
            _Title                                      = Program.ResManager.GetString("Title");

            // Must run before LoadSettings, which writes into the controls created here; otherwise
            // those fields are still null.
            InitializeComponent();

            // BindUIEvents has not run yet, so setting the controls here (including the period
            // selection) fires none of the edit handlers.
            LoadSettings();
        }
        //-------------------------------------------------------------------------------------------------------
        public void BindUIEvents()
        {
            // Each call adds one more subscription per event, so Bind and Unbind must stay paired;
            // binding twice makes every handler run twice per edit. The re-connect box is not
            // handled here: its Leave handler is attached once in InitializeComponent.
            _ctrlDataPushingPeriod.SelectedIndexChanged += OnSelectedIndexChanged_DataPushingPeriod;

            _ctrlDataPushingOffset.Leave                += OnLeave_DataPushingOffset;

            _ctrlDataPushingLogin.Leave                 += OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave              += OnLeave_DataPushingPassword;

            _ctrlMqttKeepAlivePeriod.Leave              += OnLeave_MqttKeepAlivePeriod;
        }
        //-------------------------------------------------------------------------------------------------------
        public void UnbindUIEvents()
        {
            _ctrlDataPushingPeriod.SelectedIndexChanged -= OnSelectedIndexChanged_DataPushingPeriod;

            _ctrlDataPushingOffset.Leave                -= OnLeave_DataPushingOffset;

            _ctrlDataPushingLogin.Leave                 -= OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave              -= OnLeave_DataPushingPassword;

            _ctrlMqttKeepAlivePeriod.Leave              -= OnLeave_MqttKeepAlivePeriod;
        }
        //-------------------------------------------------------------------------------------------------------
        private void LoadSettings()
        {
            // Copies the config into the controls, then pushes the fixed URL back into the config
            // if the two differ.
            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // Data Pushing UI
            _ctrlDataPushingUrl1.Text                   = "mqtt://10.11.0.2";

            // A stored period whose text is not among the preset entries is appended to the list
            // so that it can still be shown as selected.
            string              strPeriod               = Utilities.GetTextForTimePeriod(cfgDataPushing.Period);
            if (!_ctrlDataPushingPeriod.Items.Contains(strPeriod))
            {
                _ctrlDataPushingPeriod.Items.Add(strPeriod);
            }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, strPeriod);

            _ctrlDataPushingOffset.Text                 = cfgDataPushing.Offset.ToString();

            _ctrlDataPushingLogin.Text                  = cfgDataPushing.Login;
            _ctrlDataPushingPassword.Text               = cfgDataPushing.Password;

            _ctrlMqttKeepAlivePeriod.Text               = cfgDataPushing.MqttKeepAlivePeriod.ToString();
            _ctrlMqttReConnectPeriod.Text               = cfgDataPushing.MqttReConnectPeriod.ToString();

            // The URL box is read-only and fixed, so the config is made to match it. When this
            // runs from the constructor, no handler can be attached yet, so only the config
            // changes.
            if (cfgDataPushing.Url1 != _ctrlDataPushingUrl1.Text)
            {
                cfgDataPushing.Url1                         = _ctrlDataPushingUrl1.Text;

                OnUpdateDataPushing?.Invoke(this, null);
            }
        }
        //-------------------------------------------------------------------------------------------------------
        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            // An empty selection is ignored and leaves the config as it is.
            if ((_ctrlDataPushingPeriod.Text == null) || (_ctrlDataPushingPeriod.Text == ""))
            {
                return;
            }

            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int                 prevPeriodInSeconds     = cfgDataPushing.Period;
            int                 newPeriodInSeconds      = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);

            // The offset box is editable only for periods of at least 60 seconds while pushing is
            // enabled. For example, a 30-second period disables the box and shows "0".
            if ((newPeriodInSeconds >= 60) && (cfgDataPushing.IsEnabled))
            {
                _ctrlDataPushingOffset.Enabled          = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled          = false;
                // Only the box text is reset here; cfg.Offset keeps its old value until the offset
                // Leave handler stores a new one.
                _ctrlDataPushingOffset.Text             = "0";
            }

            if (prevPeriodInSeconds != newPeriodInSeconds)
            {
                cfgDataPushing.Period                   = newPeriodInSeconds;

                OnUpdateDataPushing?.Invoke(this, e);
            }
        }
        //-------------------------------------------------------------------------------------------------------
        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int                 prevOffset              = cfgDataPushing.Offset;
            int                 newOffset;
            // On a parse failure or a value Utilities rejects, the user gets an error, focus goes
            // back to the box, and the config stays unchanged.
            if (!Int32.TryParse(_ctrlDataPushingOffset.Text, out newOffset) || !Utilities.IsValidDataPushingOffset(newOffset))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].", _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Writes the parsed number back so the text is normalised, for example "07" becomes
            // "7".
            _ctrlDataPushingOffset.Text                 = newOffset.ToString();

            if (prevOffset != newOffset)
            {
                cfgDataPushing.Offset                   = newOffset;

                OnUpdateDataPushing?.Invoke(this, e);
            }
        }
        //-------------------------------------------------------------------------------------------------------
        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string              prevLogin               = cfgDataPushing.Login;
            // The trimmed text is stored, so "  bob " is saved as "bob". The box itself keeps the
            // untrimmed text.
            string              newLogin                = _ctrlDataPushingLogin.Text.Trim();
            if (prevLogin != newLogin)
            {
                cfgDataPushing.Login                    = newLogin;

                OnUpdateDataPushing?.Invoke(this, e);
            }


            // A blank login is still saved (as an empty string) but is shown with a salmon
            // background as a warning.
            if (String.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text))
            {
                _ctrlDataPushingLogin.BackColor = Color.Salmon;
            }
            else
            {
                _ctrlDataPushingLogin.BackColor = SystemColors.Window;
            }
        }
        //-------------------------------------------------------------------------------------------------------
        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string              prevPassword            = cfgDataPushing.Password;
            // Same pattern as the login: the trimmed text is saved, and a blank value is saved too
            // but highlighted.
            string              newPassword             = _ctrlDataPushingPassword.Text.Trim();
            if (prevPassword != newPassword)
            {
                cfgDataPushing.Password                 = newPassword;

                OnUpdateDataPushing?.Invoke(this, e);
            }

            if (String.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text))
            {
                _ctrlDataPushingPassword.BackColor = Color.Salmon;
            }
            else
            {
                _ctrlDataPushingPassword.BackColor = SystemColors.Window;
            }
        }
        //-------------------------------------------------------------------------------------------------------
        private void OnLeave_MqttKeepAlivePeriod(object sender, EventArgs e)
        {
            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int                 prevMqttKeepAlivePeriod = cfgDataPushing.MqttKeepAlivePeriod;
            int                 newMqttKeepAlivePeriod;
            // Same validation as the offset: rejected input shows an error, keeps focus in the box
            // and changes nothing.
            if (!Int32.TryParse(_ctrlMqttKeepAlivePeriod.Text, out newMqttKeepAlivePeriod) || !Utilities.IsValidMqttKeepAlivePeriod(newMqttKeepAlivePeriod))
            {
                MessageBox.Show("MQTT Keep Alive Period value is incorrect. It should be in range [60..3600].", _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlMqttKeepAlivePeriod.Focus();
                return;
            }
            // Normalises the text, for example "0060" becomes "60".
            _ctrlMqttKeepAlivePeriod.Text               = newMqttKeepAlivePeriod.ToString();

            if (prevMqttKeepAlivePeriod != newMqttKeepAlivePeriod)
            {
                cfgDataPushing.MqttKeepAlivePeriod  = newMqttKeepAlivePeriod;

                OnUpdateDataPushing?.Invoke(this, e);
            }

        }
        //-------------------------------------------------------------------------------------------------------
        private void OnLeave_MqttReConnectPeriod(object sender, EventArgs e)
        {
            DataPushingConfig   cfgDataPushing          = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int                 prevMqttReConnectPeriod = cfgDataPushing.MqttReConnectPeriod;
            int                 newMqttReConnectPeriod;
            // Rejected input shows an error and returns focus, leaving the stored re-connect
            // period unchanged.
            if (!Int32.TryParse(_ctrlMqttReConnectPeriod.Text, out newMqttReConnectPeriod) || !Utilities.IsValidMqttReConnectPeriod(newMqttReConnectPeriod))
            {
                MessageBox.Show("MQTT Re-Connect Period value is incorrect. It should be in range [0..3600].", _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlMqttReConnectPeriod.Focus();
                return;
            }
            // Normalises the text, for example "0120" becomes "120".
            _ctrlMqttReConnectPeriod.Text               = newMqttReConnectPeriod.ToString();

            if (prevMqttReConnectPeriod != newMqttReConnectPeriod)
            {
                cfgDataPushing.MqttReConnectPeriod  = newMqttReConnectPeriod;

                OnUpdateDataPushing?.Invoke(this, e);
            }

        }
        //-------------------------------------------------------------------------------------------------------
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace pass through; any other non-digit key is
            // swallowed by setting Handled.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
        //-------------------------------------------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // Follows the usual designer dispose pattern: the container is released only on an
            // explicit Dispose and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //-------------------------------------------------------------------------------------------------------
        private void InitializeComponent()
        {
            _ctrlDataPushingPassword    = new TextBox();
            _ctrlDataPushingLogin       = new TextBox();
            _ctrlDataPushingUrl1        = new TextBox();
            _ctrlDataPushingPeriod      = new ComboBox();
            _ctrlDataPushingOffset      = new TextBox();
            keepAlivePeriodLabel2       = new Label();
            keepAlivePeriodLabel        = new Label();
            _ctrlMqttKeepAlivePeriod    = new TextBox();
            _ctrlMqttReConnectPeriod    = new TextBox();
            label1                      = new Label();
            label2                      = new Label();
            Label labelPassword         = new Label();
            Label labelLogin            = new Label();
            Label labelPeriod           = new Label();
            Label labelServerUrl        = new Label();
            Label labelOffsetUnits      = new Label();
            Label labelOffset           = new Label();
            SuspendLayout();
            //
            // labelPassword
            //
            labelPassword.ForeColor     = Color.Black;
            labelPassword.Location      = new Point(21, 164);
            labelPassword.Name          = "label44";
            labelPassword.Size          = new Size(85, 23);
            labelPassword.TabIndex      = 76;
            labelPassword.Text          = "Password";
            labelPassword.TextAlign     = ContentAlignment.MiddleLeft;
            //
            // labelLogin
            //
            labelLogin.ForeColor        = Color.Black;
            labelLogin.Location         = new Point(21, 131);
            labelLogin.Name             = "label43";
            labelLogin.Size             = new Size(81, 23);
            labelLogin.TabIndex         = 77;
            labelLogin.Text             = "Login";
            labelLogin.TextAlign        = ContentAlignment.MiddleLeft;
            //
            // labelPeriod
            //
            labelPeriod.ForeColor       = Color.Black;
            labelPeriod.Location        = new Point(21, 65);
            labelPeriod.Name            = "label35";
            labelPeriod.Size            = new Size(80, 23);
            labelPeriod.TabIndex        = 62;
            labelPeriod.Text            = "Period";
            labelPeriod.TextAlign       = ContentAlignment.MiddleLeft;
            //
            // labelServerUrl
            //
            labelServerUrl.ForeColor    = Color.Black;
            labelServerUrl.Location     = new Point(21, 21);
            labelServerUrl.Name         = "label33";
            labelServerUrl.Size         = new Size(109, 23);
            labelServerUrl.TabIndex     = 64;
            labelServerUrl.Text         = "Server URL";
            labelServerUrl.TextAlign    = ContentAlignment.MiddleLeft;
            //
            // labelOffsetUnits
            //
            labelOffsetUnits.ForeColor  = Color.Black;
            labelOffsetUnits.Location   = new Point(216, 95);
            labelOffsetUnits.Name       = "label37";
            labelOffsetUnits.Size       = new Size(204, 23);
            labelOffsetUnits.TabIndex   = 73;
            labelOffsetUnits.Text       = "minutes (in range 0..59)";
            labelOffsetUnits.TextAlign  = ContentAlignment.MiddleLeft;
            //
            // labelOffset
            //
            labelOffset.ForeColor       = Color.Black;
            labelOffset.Location        = new Point(21, 98);
            labelOffset.Name            = "label36";
            labelOffset.Size            = new Size(64, 23);
            labelOffset.TabIndex        = 68;
            labelOffset.Text            = "Offset";
            labelOffset.TextAlign       = ContentAlignment.MiddleLeft;
            //
            // _ctrlDataPushingPassword
            //
            _ctrlDataPushingPassword.Font           = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlDataPushingPassword.Location       = new Point(127, 162);
            _ctrlDataPushingPassword.MaxLength      = 127;
            _ctrlDataPushingPassword.Name           = "_ctrlDataPushingPassword";
            _ctrlDataPushingPassword.PasswordChar   = '*';
            _ctrlDataPushingPassword.Size           = new Size(316, 26);
            _ctrlDataPushingPassword.TabIndex       = 75;
            //
            // _ctrlDataPushingLogin
            //
            _ctrlDataPushingLogin.Font              = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlDataPushingLogin.Location          = new Point(127, 129);
            _ctrlDataPushingLogin.MaxLength         = 127;
            _ctrlDataPushingLogin.Name              = "_ctrlDataPushingLogin";
            _ctrlDataPushingLogin.Size              = new Size(316, 26);
            _ctrlDataPushingLogin.TabIndex          = 74;
            //
            // _ctrlDataPushingUrl1
            //
            _ctrlDataPushingUrl1.Font               = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlDataPushingUrl1.Location           = new Point(127, 19);
            _ctrlDataPushingUrl1.MaxLength          = 127;
            _ctrlDataPushingUrl1.Name               = "_ctrlDataPushingUrl1";
            _ctrlDataPushingUrl1.ReadOnly           = true;
            _ctrlDataPushingUrl1.Size               = new Size(568, 26);
            _ctrlDataPushingUrl1.TabIndex           = 65;
            _ctrlDataPushingUrl1.Text               = "mqtt://10.11.0.2";
            //
            // _ctrlDataPushingPeriod
            //
            _ctrlDataPushingPeriod.DropDownStyle     = ComboBoxStyle.DropDownList;
            _ctrlDataPushingPeriod.Font              = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlDataPushingPeriod.FormattingEnabled = true;
            _ctrlDataPushingPeriod.Items.AddRange(new object[] {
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
            _ctrlDataPushingPeriod.Location          = new Point(127, 59);
            _ctrlDataPushingPeriod.Name              = "_ctrlDataPushingPeriod";
            _ctrlDataPushingPeriod.Size              = new Size(85, 28);
            _ctrlDataPushingPeriod.TabIndex          = 69;
            //
            // _ctrlDataPushingOffset
            //
            _ctrlDataPushingOffset.Font             = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlDataPushingOffset.Location         = new Point(127, 95);
            _ctrlDataPushingOffset.MaxLength        = 2;
            _ctrlDataPushingOffset.Name             = "_ctrlDataPushingOffset";
            _ctrlDataPushingOffset.Size             = new Size(85, 26);
            _ctrlDataPushingOffset.TabIndex         = 71;
            _ctrlDataPushingOffset.TextAlign        = HorizontalAlignment.Center;
            _ctrlDataPushingOffset.KeyPress        += OnEditKeyPress_OnlyDigits;
            //
            // keepAlivePeriodLabel2
            //
            keepAlivePeriodLabel2.ForeColor         = Color.Black;
            keepAlivePeriodLabel2.Location          = new Point(218, 201);
            keepAlivePeriodLabel2.Name              = "keepAlivePeriodLabel2";
            keepAlivePeriodLabel2.Size              = new Size(180, 23);
            keepAlivePeriodLabel2.TabIndex          = 80;
            keepAlivePeriodLabel2.Text              = "seconds (60 .. 3600)";
            keepAlivePeriodLabel2.TextAlign         = ContentAlignment.MiddleLeft;
            //
            // keepAlivePeriodLabel
            //
            keepAlivePeriodLabel.ForeColor          = Color.Black;
            keepAlivePeriodLabel.Location           = new Point(21, 201);
            keepAlivePeriodLabel.Name               = "keepAlivePeriodLabel";
            keepAlivePeriodLabel.Size               = new Size(104, 23);
            keepAlivePeriodLabel.TabIndex           = 78;
            keepAlivePeriodLabel.Text               = "Keep Alive";
            keepAlivePeriodLabel.TextAlign          = ContentAlignment.MiddleLeft;
            //
            // _ctrlMqttKeepAlivePeriod
            //
            _ctrlMqttKeepAlivePeriod.Font           = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlMqttKeepAlivePeriod.Location       = new Point(127, 195);
            _ctrlMqttKeepAlivePeriod.MaxLength      = 4;
            _ctrlMqttKeepAlivePeriod.Name           = "_ctrlMqttKeepAlivePeriod";
            _ctrlMqttKeepAlivePeriod.Size           = new Size(85, 26);
            _ctrlMqttKeepAlivePeriod.TabIndex       = 79;
            _ctrlMqttKeepAlivePeriod.TextAlign      = HorizontalAlignment.Center;
            _ctrlMqttKeepAlivePeriod.KeyPress      += OnEditKeyPress_OnlyDigits;
            //
            // _ctrlMqttReConnectPeriod
            //
            _ctrlMqttReConnectPeriod.Font           = new Font("Microsoft Sans Serif", 9.75F);
            _ctrlMqttReConnectPeriod.Location       = new Point(127, 227);
            _ctrlMqttReConnectPeriod.MaxLength      = 4;
            _ctrlMqttReConnectPeriod.Name           = "_ctrlMqttReConnectPeriod";
            _ctrlMqttReConnectPeriod.Size           = new Size(85, 26);
            _ctrlMqttReConnectPeriod.TabIndex       = 79;
            _ctrlMqttReConnectPeriod.TextAlign      = HorizontalAlignment.Center;
            _ctrlMqttReConnectPeriod.KeyPress      += OnEditKeyPress_OnlyDigits;
            _ctrlMqttReConnectPeriod.Leave         += OnLeave_MqttReConnectPeriod;
            //
            // label1
            //
            label1.ForeColor                        = Color.Black;
            label1.Location                         = new Point(21, 233);
            label1.Name                             = "label1";
            label1.Size                             = new Size(104, 23);
            label1.TabIndex                         = 78;
            label1.Text                             = "Re-Connect";
            label1.TextAlign                        = ContentAlignment.MiddleLeft;
            //
            // label2
            //
            label2.ForeColor                        = Color.Black;
            label2.Location                         = new Point(218, 233);
            label2.Name                             = "label2";
            label2.Size                             = new Size(180, 23);
            label2.TabIndex                         = 80;
            label2.Text                             = "seconds (0 .. 3600)";
            label2.TextAlign                        = ContentAlignment.MiddleLeft;
            //
            // DataPushingUI_GalroRa_MQTT_OpenVPN
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode       = AutoScaleMode.Font;
            Controls.Add(label2);
            Controls.Add(keepAlivePeriodLabel2);
            Controls.Add(label1);
            Controls.Add(keepAlivePeriodLabel);
            Controls.Add(_ctrlMqttReConnectPeriod);
            Controls.Add(_ctrlMqttKeepAlivePeriod);
            Controls.Add(_ctrlDataPushingPassword);
            Controls.Add(_ctrlDataPushingLogin);
            Controls.Add(labelPassword);
            Controls.Add(labelLogin);
            Controls.Add(_ctrlDataPushingUrl1);
            Controls.Add(labelPeriod);
            Controls.Add(labelServerUrl);
            Controls.Add(_ctrlDataPushingPeriod);
            Controls.Add(labelOffsetUnits);
            Controls.Add(labelOffset);
            Controls.Add(_ctrlDataPushingOffset);
            Name                = "DataPushingUI_GalroRa_MQTT_OpenVPN";
            Size                = new Size(948, 563);
            ResumeLayout(false);
            PerformLayout();
        }
        //-------------------------------------------------------------------------------------------------------
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Controls created in InitializeComponent; the labels that are not kept as fields live
        /// only as locals there.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlDataPushingPassword;
        private System.Windows.Forms.TextBox _ctrlDataPushingLogin;
        private System.Windows.Forms.TextBox _ctrlDataPushingUrl1;
        /// <summary>
        /// A drop-down list, so users can pick only listed entries; LoadSettings may add one extra
        /// entry.
        /// </summary>
        private System.Windows.Forms.ComboBox _ctrlDataPushingPeriod;
        /// <summary>
        /// Limited to two characters and digits-only typing by the designer settings.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlDataPushingOffset;
        private System.Windows.Forms.Label keepAlivePeriodLabel2;
        private System.Windows.Forms.Label keepAlivePeriodLabel;
        /// <summary>
        /// Limited to four digit characters by the designer settings.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlMqttKeepAlivePeriod;
        /// <summary>
        /// The only edit box whose Leave handler is attached in InitializeComponent rather than in
        /// BindUIEvents.
        /// </summary>
        private System.Windows.Forms.TextBox _ctrlMqttReConnectPeriod;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
    }
}
