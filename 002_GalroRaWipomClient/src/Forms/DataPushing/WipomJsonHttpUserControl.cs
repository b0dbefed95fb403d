/*
 * Edits the data-pushing section of the main window's device configuration through this control's
 * fields. The constructor fills the controls from that configuration. Each Leave or
 * SelectedIndexChanged handler reads its control, validates or normalizes the value, and writes it
 * back to the configuration only when it differs, then raises OnUpdateDataPushing. URL changes
 * also raise OnRefreshUrls with both URL combo boxes, and Load raises OnInitUrls so the host can
 * fill them. Every handler looks up Program.MainWindow.DeviceCfg.DataPushingCfg again, so it acts
 * on whatever object the main window holds at that moment.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;
using GalroRa.WipomClient.UIModels;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public partial class WipomJsonHttpUserControl : UserControl, IDataPushingUI
    {
        /// <summary>
        /// Raised only after a handler has written a changed value into the config; unchanged or
        /// rejected input raises nothing.
        /// </summary>
        public event EventHandler OnUpdateDataPushing;
        public event UrlsInitHandler OnInitUrls;
        public event UrlsRefreshHandler OnRefreshUrls;
        /// <summary>
        /// Caption for this control's message boxes, read from the "Title" resource.
        /// </summary>
        private string _Title;

        //---------------------------------------------------------------------------
        public WipomJsonHttpUserControl()
        {
            _Title = Program.ResManager.GetString("Title");
            InitializeComponent();
            // Nobody can have subscribed to the events yet, so any event raised while settings
            // load reaches no handler.
            LoadSettings();
        }

        //---------------------------------------------------------------------------
        private void LoadSettings()
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            _ctrlDataPushingUrl1.Text = cfg.Url1;
            _ctrlDataPushingUrl2.Text = cfg.Url2;
            String strPeriod = Utilities.GetTextForTimePeriod(cfg.Period);
            // A period whose text is not among the 20 designer presets is appended, because the
            // DropDownList box can only select an item it contains.
            if (!_ctrlDataPushingPeriod.Items.Contains(strPeriod))
                _ctrlDataPushingPeriod.Items.Add(strPeriod);
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, strPeriod);
            // Set after the period selection, because selecting a period can make the period
            // handler write "0" here; this line replaces that with cfg.Offset.
            _ctrlDataPushingOffset.Text = cfg.Offset.ToString();
            _ctrlDataPushingLogin.Text = cfg.Login;
            _ctrlDataPushingPassword.Text = cfg.Password;
        }

        //---------------------------------------------------------------------------
        private void OnLeave_DataPushingUrl1(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            String url1 = cfg.Url1;
            // update url from the control
            String sNewUrl = Utilities.RegulateUrl(_ctrlDataPushingUrl1.Text, true);
            // An invalid URL leaves the config untouched, returns focus to the box and marks it
            // salmon until a valid value is entered.
            if (!Utilities.IsValidDataPushingUrl(sNewUrl, true))
            {
                MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                                _Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                _ctrlDataPushingUrl1.Focus();
                _ctrlDataPushingUrl1.BackColor = Color.Salmon;
                return;
            }
            else
                _ctrlDataPushingUrl1.BackColor = System.Drawing.SystemColors.Window;
            // Comparing against the regulated form means leaving the box without edits raises no
            // events.
            if (url1 != sNewUrl)
            {
                cfg.Url1 = sNewUrl;
                // The config is written before the events fire, so handlers already see the new
                // URL.
                OnUpdateDataPushing?.Invoke(this, e);
                UrlEventArgs args = new UrlEventArgs();
                // Both URL boxes go along with the new URL, so the receiver gets the whole URL
                // pair at once.
                args.Controls = new ComboBox[] { _ctrlDataPushingUrl1, _ctrlDataPushingUrl2 };
                args.IsHttpUrl = true;
                OnRefreshUrls?.Invoke(this, sNewUrl, args);
            }
        }

        //---------------------------------------------------------------------------
        private void OnLeave_DataPushingUrl2(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            String url2 = cfg.Url2;
            // update url from the control
            String sNewUrl = Utilities.RegulateUrl(_ctrlDataPushingUrl2.Text, true);
            if (!Utilities.IsValidDataPushingUrl(sNewUrl, true))
            {
                MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                                _Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                _ctrlDataPushingUrl2.Focus();
                _ctrlDataPushingUrl2.BackColor = Color.Salmon;
                return;
            }
            else
                _ctrlDataPushingUrl2.BackColor = System.Drawing.SystemColors.Window;
            if (url2 != sNewUrl)
            {
                cfg.Url2 = sNewUrl;
                OnUpdateDataPushing?.Invoke(this, e);
                UrlEventArgs args = new UrlEventArgs();
                args.Controls = new ComboBox[] { _ctrlDataPushingUrl1, _ctrlDataPushingUrl2 };
                args.IsHttpUrl = true;
                OnRefreshUrls?.Invoke(this, sNewUrl, args);
            }
        }

        //---------------------------------------------------------------------------
        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            // Returns early on empty text, before any parsing or any change to the offset box.
            if (_ctrlDataPushingPeriod.Text == null || _ctrlDataPushingPeriod.Text == "")
                return;
            int iPeriod = cfg.Period;
            int iNewPeriod = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);
            // The offset box is editable only for periods of at least 60 seconds while pushing is
            // enabled; for example, "30 sec" gives 30, so the box is disabled and its text reset
            // to "0".
            if (iNewPeriod >= 60 && cfg.IsEnabled)
                _ctrlDataPushingOffset.Enabled = true;
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
            }
            if (iPeriod != iNewPeriod)
            {
                cfg.Period = iNewPeriod;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        //---------------------------------------------------------------------------
        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int iOffset = cfg.Offset;
            int iNewOffset;
            // A parse failure and an out-of-range value show the same message. The digit-only key
            // filter still allows empty text, which fails to parse, and "75" parses but fails the
            // range check.
            if (!Int32.TryParse(_ctrlDataPushingOffset.Text, out iNewOffset) || !Utilities.IsValidDataPushingOffset(iNewOffset))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].",
                                _Title,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Stop);
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Writes the parsed number back, so "07" is shown as "7".
            _ctrlDataPushingOffset.Text = iNewOffset.ToString();
            if (iOffset != iNewOffset)
            {
                cfg.Offset = iNewOffset;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        //---------------------------------------------------------------------------
        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            String login = cfg.Login;
            // assign a new value
            String newLogin = _ctrlDataPushingLogin.Text.Trim();
            if (login != newLogin)
            {
                cfg.Login = newLogin;
                OnUpdateDataPushing?.Invoke(this, e);
            }
            // An empty login is still saved; it is only highlighted. Whitespace-only text stores
            // "" and turns salmon.
            if (String.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text))
                _ctrlDataPushingLogin.BackColor = Color.Salmon;
            else
                _ctrlDataPushingLogin.BackColor = System.Drawing.SystemColors.Window;
        }

        //---------------------------------------------------------------------------
        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            String password = cfg.Password;
            // assign a new value
            String newPassword = _ctrlDataPushingPassword.Text.Trim();
            if (password != newPassword)
            {
                cfg.Password = newPassword;
                OnUpdateDataPushing?.Invoke(this, e);
            }
            // As with the login, an empty password is saved and only highlighted.
            if (String.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text))
                _ctrlDataPushingPassword.BackColor = Color.Salmon;
            else
                _ctrlDataPushingPassword.BackColor = System.Drawing.SystemColors.Window;
        }

        //---------------------------------------------------------------------------
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Allow digits and control characters (such as <BackSpace>)
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        //---------------------------------------------------------------------------
        private void WipomJsonHttpUserControl_Load(object sender, EventArgs e)
        {
            // URL initialization is left to Load because by then the host can have subscribed to
            // OnInitUrls.
            UrlEventArgs args = new UrlEventArgs();
            args.Controls = new ComboBox[] { _ctrlDataPushingUrl1, _ctrlDataPushingUrl2 };
            args.IsHttpUrl = true;
            OnInitUrls?.Invoke(this, args);
        }
    }
}
