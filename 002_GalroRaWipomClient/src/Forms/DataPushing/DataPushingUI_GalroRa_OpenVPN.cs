/*
 * Shows and edits the data-pushing part of the shared device configuration: a fixed, read-only
 * server address, the push period, a minute offset, and login and password. LoadSettings copies
 * the configuration into the controls during construction. After BindUIEvents, the period list and
 * the Leave events of the text boxes write changed values back. Every write happens only when the
 * value differs, and it is followed by OnUpdateDataPushing so the owner can act on the edited
 * configuration.
 */
using System;
using System.Windows.Forms;

using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;

using GalroRa.WipomClient.Helpers;


namespace GalroRa.WipomClient.Forms.DataPushing
{
    public partial class DataPushingUI_GalroRa_OpenVPN : UserControl, IDataPushingUI
    {
        public event EventHandler OnUpdateDataPushing;
        public event UIModels.UrlsInitHandler OnInitUrls;
        public event UIModels.UrlsRefreshHandler OnRefreshUrls;

        HardwareId _HardwareId;
        /// <summary>
        /// Caption for the error message box shown when the offset is rejected.
        /// </summary>
        string _Title;

        public DataPushingUI_GalroRa_OpenVPN()
        {
            _HardwareId = Program.MainWindow.DeviceCfg.TargetDevice;

            _Title = Program.ResManager.GetString("Title");

            InitializeComponent();
            // The handlers are not bound yet, so setting the selection and texts here triggers no
            // write-back.
            LoadSettings();
        }

        /// <summary>
        /// Pair each call with UnbindUIEvents. A second call without it subscribes every handler
        /// again.
        /// </summary>
        public void BindUIEvents()
        {
            _ctrlDataPushingPeriod.SelectedIndexChanged += OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave += OnLeave_DataPushingOffset;

            _ctrlDataPushingLogin.Leave += OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave += OnLeave_DataPushingPassword;
        }

        public void UnbindUIEvents()
        {
            _ctrlDataPushingPeriod.SelectedIndexChanged -= OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave -= OnLeave_DataPushingOffset;

            _ctrlDataPushingLogin.Leave -= OnLeave_DataPushingLogin;
            _ctrlDataPushingPassword.Leave -= OnLeave_DataPushingPassword;
        }

        private void LoadSettings()
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // Always the same address, replacing whatever was shown before.
            _ctrlDataPushingUrl1.Text = "http://10.11.0.2/pushdata";

            string tp_text = Utilities.GetTextForTimePeriod(dataPushingCfg.Period);
            // Adding a missing period text lets a stored period outside the standard list still be
            // selected.
            if (_ctrlDataPushingPeriod.Items.Contains(tp_text) == false) { _ctrlDataPushingPeriod.Items.Add(tp_text); }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, tp_text);
            _ctrlDataPushingOffset.Text = dataPushingCfg.Offset.ToString();

            _ctrlDataPushingLogin.Text = dataPushingCfg.Login;
            _ctrlDataPushingPassword.Text = dataPushingCfg.Password;

            // Any other stored Url1 is replaced by the fixed address, and the change is announced
            // with null event args.
            if (dataPushingCfg.Url1 != _ctrlDataPushingUrl1.Text) { dataPushingCfg.Url1 = _ctrlDataPushingUrl1.Text; OnUpdateDataPushing?.Invoke(this, null); }
        }

        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            // With no selected text there is nothing to convert, so the configuration is left
            // alone.
            if (_ctrlDataPushingPeriod.Text == null || _ctrlDataPushingPeriod.Text == "") return;

            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int dataPushing_Period_old = dataPushingCfg.Period;
            int dataPushing_Period_new = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);

            // For a period under 60 seconds, or with pushing disabled, the offset box is disabled
            // and set to 0. The stored Offset itself is only updated by the offset Leave handler.
            if (dataPushing_Period_new >= 60 && dataPushingCfg.IsEnabled == true) _ctrlDataPushingOffset.Enabled = true;
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
            }

            // Raising only on a changed value keeps reselection of the same period silent.
            if (dataPushing_Period_old != dataPushing_Period_new) { dataPushingCfg.Period = dataPushing_Period_new; OnUpdateDataPushing?.Invoke(this, e); }
        }

        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int dataPushing_Offset_old = dataPushingCfg.Offset;
            int dataPushing_Offset_new;

            // Only digits reach the box, and at most two of them. A cleared box still fails
            // TryParse, and a number such as 60 fails the range check. Both cases show the error,
            // put focus back on the box, and leave the stored offset as it was.
            if (int.TryParse(_ctrlDataPushingOffset.Text, out dataPushing_Offset_new) == false || Utilities.IsValidDataPushingOffset(dataPushing_Offset_new) == false)
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].", _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingOffset.Focus();
                return;
            }

            // Rewrites the parsed number, so "05" becomes "5".
            _ctrlDataPushingOffset.Text = dataPushing_Offset_new.ToString();
            if (dataPushing_Offset_old != dataPushing_Offset_new) { dataPushingCfg.Offset = dataPushing_Offset_new; OnUpdateDataPushing?.Invoke(this, e); }
        }

        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            DataPushingConfig cfgDataPushing = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string old_Login = cfgDataPushing.Login;
            // The trimmed value is what gets stored, while the box itself keeps any surrounding
            // spaces.
            string new_Login = _ctrlDataPushingLogin.Text.Trim();
            if (old_Login != new_Login) { cfgDataPushing.Login = new_Login; OnUpdateDataPushing?.Invoke(this, e); }

            // A login of only spaces is saved as an empty string and only highlighted in salmon.
            if (string.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text) == true) { _ctrlDataPushingLogin.BackColor = System.Drawing.Color.Salmon; }
            else { _ctrlDataPushingLogin.BackColor = System.Drawing.SystemColors.Window; }
        }

        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string old_Pasword = dataPushingCfg.Password;
            // Surrounding spaces in the password are removed before storing.
            string new_Pasword = _ctrlDataPushingPassword.Text.Trim();
            if (old_Pasword != new_Pasword) { dataPushingCfg.Password = new_Pasword; OnUpdateDataPushing?.Invoke(this, e); }

            if (string.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text) == true) { _ctrlDataPushingPassword.BackColor = System.Drawing.Color.Salmon; }
            else { _ctrlDataPushingPassword.BackColor = System.Drawing.SystemColors.Window; }
        }

        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Letting control characters through keeps Backspace working in the digit-only box.
            if (char.IsControl(e.KeyChar) == false && char.IsDigit(e.KeyChar) == false)
                e.Handled = true; // Reject input.
        }
    }
}
