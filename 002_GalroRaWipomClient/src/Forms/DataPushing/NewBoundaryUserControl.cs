/*
 * Edits the data pushing settings held in Program.MainWindow.DeviceCfg.DataPushingCfg: server URL,
 * period, minute offset, login and password. LoadSettings copies the config into the controls once
 * the designer has built them. Each Leave or selection handler validates its field, writes the
 * config only when the value differs, and then raises OnUpdateDataPushing. URL handling is shared
 * with the host through OnInitUrls, raised on Load, and OnRefreshUrls, raised after the URL
 * changes; both carry the URL combo box.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;
using GalroRa.WipomClient.UIModels;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public partial class NewBoundaryUserControl : UserControl, IDataPushingUI
    {
        /// <summary>
        /// Caption for error message boxes, read from resources.
        /// </summary>
        private string _Title;

        public event EventHandler OnUpdateDataPushing;
        public event UrlsInitHandler OnInitUrls;
        public event UrlsRefreshHandler OnRefreshUrls;

        public NewBoundaryUserControl()
        {
            _Title = Program.ResManager.GetString("Title");
            InitializeComponent();
            // Runs after InitializeComponent because it writes into the designer controls.
            LoadSettings();
        }
        private void LoadSettings()
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            _ctrlDataPushingUrl1.Text = cfg.Url1;

            var periodInText = Utilities.GetTextForTimePeriod(cfg.Period);
            // The period list is a DropDownList, so a stored period missing from the fixed entries
            // is added to make it selectable.
            if (!_ctrlDataPushingPeriod.Items.Contains(periodInText))
                _ctrlDataPushingPeriod.Items.Add(periodInText);
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, periodInText);

            _ctrlDataPushingOffset.Text = cfg.Offset.ToString();
            _ctrlDataPushingLogin.Text = cfg.Login;
            _ctrlDataPushingPassword.Text = cfg.Password;
        }
        private void OnLeave_DataPushingUrl1(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            var prevUrl = cfg.Url1;
            var newUrl = Utilities.RegulateUrl(_ctrlDataPushingUrl1.Text, true);
            // The URL is normalised before it is checked and stored. A rejected URL keeps focus in
            // the box and leaves cfg.Url1 unchanged.
            if (!Utilities.IsValidDataPushingUrl(newUrl, true))
            {
                MessageBox.Show("Data Pushing URL is not correct. It should be valid URI", _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingUrl1.Focus();
                _ctrlDataPushingUrl1.BackColor = Color.Salmon;
                return;
            }
            _ctrlDataPushingUrl1.BackColor = SystemColors.Window;
            if (prevUrl != newUrl)
            {
                // The config is updated before the events are raised, so handlers read the new
                // URL.
                cfg.Url1 = newUrl;
                OnUpdateDataPushing?.Invoke(this, e);
                OnRefreshUrls?.Invoke(this, newUrl, new UrlEventArgs
                {
                    Controls = new[] { _ctrlDataPushingUrl1 },
                    IsHttpUrl = true
                });
            }
        }
        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            // Text is empty when no item is selected, and nothing is changed then.
            if (_ctrlDataPushingPeriod.Text == null || _ctrlDataPushingPeriod.Text == "") return;
            var prevValue = cfg.Period;
            var newValue = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);
            // The offset is editable only for periods of at least 60 seconds while pushing is
            // enabled. Otherwise the box is reset to "0", and so is cfg.Offset when the user picks
            // the period (the disabled box's Leave handler never runs).
            if (newValue >= 60 && cfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
                if (prevValue != newValue) cfg.Offset = 0;
            }
            if (prevValue != newValue)
            {
                cfg.Period = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }
        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var prevValue = cfg.Offset;
            int newValue;
            // Typing is limited to digits and MaxLength is 2, which still allows 60..99. Pasted
            // text also skips the key filter, so the value is parsed and range-checked here. Empty
            // text fails TryParse.
            if (!int.TryParse(_ctrlDataPushingOffset.Text, out newValue) || !Utilities.IsValidDataPushingOffset(newValue))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Writes back the parsed form; for example, "07" becomes "7".
            _ctrlDataPushingOffset.Text = newValue.ToString();
            if (prevValue != newValue)
            {
                cfg.Offset = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }
        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var prevValue = cfg.Login;
            // The trimmed value is stored even when it is empty. The blank check below only tints
            // the box and does not block saving.
            var newValue = _ctrlDataPushingLogin.Text.Trim();
            if (prevValue != newValue)
            {
                cfg.Login = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
            if (string.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text))
            {
                _ctrlDataPushingLogin.BackColor = Color.Salmon;
                return;
            }
            _ctrlDataPushingLogin.BackColor = SystemColors.Window;
        }
        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var prevValue = cfg.Password;
            // Same rules as the login: the value is trimmed, saved even when blank, and the box is
            // tinted when blank.
            var newValue = _ctrlDataPushingPassword.Text.Trim();
            if (prevValue != newValue)
            {
                cfg.Password = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
            if (string.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text))
            {
                _ctrlDataPushingPassword.BackColor = Color.Salmon;
                return;
            }
            _ctrlDataPushingPassword.BackColor = SystemColors.Window;
        }
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Control characters stay allowed so that Backspace and clipboard shortcuts work.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void NewBoundaryUserControl_Load(object sender, EventArgs e)
        {
            // Raised on Load rather than in the constructor, so handlers that the host subscribes
            // after construction receive it.
            OnInitUrls?.Invoke(this, new UrlEventArgs
            {
                Controls = new[] { _ctrlDataPushingUrl1 },
                IsHttpUrl = true
            });
        }
    }
}
