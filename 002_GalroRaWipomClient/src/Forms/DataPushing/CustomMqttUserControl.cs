/*
 * Edits the MQTT data-pushing settings shared through Program.MainWindow.DeviceCfg.DataPushingCfg:
 * the period and offset, the payload template and format, and one or two brokers' URL, login,
 * password, keep-alive, re-connect, keep-connection, client ID and topic. The constructor reads
 * the hardware and title, builds the controls, then LoadSettings copies each config value into its
 * control. Every handler compares the control's value with the config, writes only a real change
 * back, and then raises OnUpdateDataPushing. Handlers shared by the first and second broker tell
 * them apart by whether the sender's Name ends in "2". URL lists are filled through OnInitUrls on
 * Load and refreshed through OnRefreshUrls after a URL changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;
using GalroRa.WipomClient.UIModels;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public partial class CustomMqttUserControl : UserControl, IDataPushingUI
    {
        /// <summary>
        /// Raised after any handler has written a changed value into the shared config, and never
        /// when the value is unchanged.
        /// </summary>
        public event EventHandler OnUpdateDataPushing = null;

        /// <summary>
        /// Raised once from the Load handler with both URL combo boxes, including the second one
        /// even when it is hidden.
        /// </summary>
        public event UrlsInitHandler OnInitUrls = null;
        /// <summary>
        /// Raised after a URL is accepted and stored, with the new URL and only the combo box that
        /// changed.
        /// </summary>
        public event UrlsRefreshHandler OnRefreshUrls = null;

        /// <summary>
        /// Target device read from the device config when the control is created.
        /// </summary>
        HardwareId _HardwareId;
        /// <summary>
        /// Caption for the validation message boxes, read from the "Title" resource.
        /// </summary>
        string _Title;

        /// <summary>
        /// Released by Dispose only when it is non-null.
        /// </summary>
        IContainer components;
        ComboBox _ctrlDataPushingPeriod;
        TextBox _ctrlDataPushingOffset;
        DataTemplateUserControl _ctrlDataTemplate;
        /// <summary>
        /// Holds the second-broker fields. Their Names end in "2", and the shared handlers rely on
        /// that suffix, so renaming them would route edits to the first broker. The designer starts
        /// the group disabled.
        /// </summary>
        GroupBox grpMqtt2;
        CheckBox _ctrlKeepConnection2;
        Label label4;
        Label label5;
        Label label6;
        Label label7;
        Label label8;
        TextBox _ctrlMqttReConnectPeriod2;
        TextBox _ctrlMqttKeepAlivePeriod2;
        TextBox _ctrlDataPushingPassword2;
        TextBox _ctrlDataPushingLogin2;
        ComboBox _ctrlDataPushingUrl2;
        GroupBox grpMqtt1;
        CheckBox _ctrlKeepConnection;
        Label label3;
        Label label2;
        Label keepAlivePeriodLabel2;
        Label label1;
        Label keepAlivePeriodLabel;
        TextBox _ctrlMqttReConnectPeriod;
        TextBox _ctrlMqttKeepAlivePeriod;
        TextBox _ctrlDataPushingPassword;
        TextBox _ctrlDataPushingLogin;
        ComboBox _ctrlDataPushingUrl1;
        /// <summary>
        /// Toggles whether grpMqtt2 is enabled, and stores Use2ndMqtt.
        /// </summary>
        CheckBox _ctrlUse2ndMqtt;
        TextBox _ctrlClientID2;
        TextBox _ctrlClientID;
        TextBox _ctrlTopic2;
        TextBox _ctrlTopic;

        /// <summary>
        /// The title and hardware are read before InitializeComponent. LoadSettings runs last
        /// because it writes into controls that InitializeComponent creates.
        /// </summary>
        public CustomMqttUserControl()
        {
            this._HardwareId = Program.MainWindow.DeviceCfg.TargetDevice;
            this._Title = Program.ResManager.GetString("Title");

            InitializeComponent();

            // Setting control values here can raise their change handlers. Because the config
            // already holds the same values, those handlers store nothing and raise no update.
            LoadSettings();
        }

        void LoadSettings()
        {
            DataPushingConfig dataPushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            //MQTT URL
            _ctrlDataPushingUrl1.Text = dataPushingCfg.Url1;
            // A configured period whose text is not among the designer's fixed items is appended,
            // so that it can still be shown as selected.
            string s = Utilities.GetTextForTimePeriod(dataPushingCfg.Period);
            if (!_ctrlDataPushingPeriod.Items.Contains(s))
            {
                _ctrlDataPushingPeriod.Items.Add(s);
            }
            // Any selection change raises OnSelectedIndexChanged_DataPushingPeriod, which enables
            // or disables the offset box. The next line then puts the stored offset into its text.
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, s);
            _ctrlDataPushingOffset.Text = dataPushingCfg.Offset.ToString();
            _ctrlDataPushingLogin.Text = dataPushingCfg.Login;
            _ctrlDataPushingPassword.Text = dataPushingCfg.Password;
            _ctrlMqttKeepAlivePeriod.Text = dataPushingCfg.MqttKeepAlivePeriod.ToString();
            _ctrlMqttReConnectPeriod.Text = dataPushingCfg.MqttReConnectPeriod.ToString();
            _ctrlKeepConnection.Checked = dataPushingCfg.MqttKeepConnection;
            //POST data
            _ctrlDataTemplate.UpdateTemplate += OnUpdateTemplate;
            _ctrlDataTemplate.DataFormatChanged += OnDataFormatChanged;
            // The template editor is enabled only when the method string is exactly "POST".
            _ctrlDataTemplate.Enabled = (dataPushingCfg.HttpMethod == "POST");
            _ctrlDataTemplate.Template = dataPushingCfg.PostDataTemplate;
            // The limit is 512 characters by default and 5120 on Linux-based hardware.
            _ctrlDataTemplate.TemplateSizeLimit = 512;
            if (HardwareNames.IsLinuxBased(Program.MainWindow.HardwareId))
            {
                _ctrlDataTemplate.TemplateSizeLimit = 5120;
            }

            //Custom MQTT
            _ctrlKeepConnection.Checked = dataPushingCfg.MqttKeepConnection;
            _ctrlClientID.Text = dataPushingCfg.ClientID;
            _ctrlTopic.Text = dataPushingCfg.Topic;
            // A URL ending in the fixed host suffix forces a fixed topic pattern and locks the
            // box. Only the box is changed here, and cfg.Topic keeps its stored value.
            _ctrlTopic.Enabled = true;
            if (dataPushingCfg.Url1.EndsWith("iotcloud.example"))
            {
                _ctrlTopic.Enabled = false;
                _ctrlTopic.Text = "wipom/<appkey>/v2/<serial>/data";
            }

            //2nd MQTT
            _ctrlDataPushingUrl2.Text = dataPushingCfg.Url2;
            _ctrlDataPushingLogin2.Text = dataPushingCfg.Login2;
            _ctrlDataPushingPassword2.Text = dataPushingCfg.Password2;
            _ctrlMqttKeepAlivePeriod2.Text = dataPushingCfg.MqttKeepAlivePeriod2.ToString();
            _ctrlMqttReConnectPeriod2.Text = dataPushingCfg.MqttReConnectPeriod2.ToString();
            _ctrlKeepConnection2.Checked = dataPushingCfg.MqttKeepConnection2;
            _ctrlClientID2.Text = dataPushingCfg.ClientID2;
            _ctrlTopic2.Text = dataPushingCfg.Topic2;
            _ctrlTopic2.Enabled = true;
            // Applies the same fixed-topic rule to the second broker.
            if (dataPushingCfg.Url2.EndsWith("iotcloud.example"))
            {
                _ctrlTopic2.Enabled = false;
                _ctrlTopic2.Text = "wipom/<appkey>/v2/<serial>/data";
            }
            // When this differs from the designer's unchecked default, CheckedChanged fires and
            // enables grpMqtt2. When it is false, the group stays disabled as designed.
            _ctrlUse2ndMqtt.Checked = dataPushingCfg.Use2ndMqtt;

            // Only Pi_nanoPOM hardware shows the second-broker controls. On other hardware they
            // are hidden, but their values are still loaded.
            if(Program.MainWindow.HardwareId == HardwareId.Pi_nanoPOM)
            {
                _ctrlUse2ndMqtt.Visible = true;
                grpMqtt2.Visible = true;
                grpMqtt1.Text = "1st MQTT broker";
            }
            else
            {
                _ctrlUse2ndMqtt.Visible = false;
                grpMqtt2.Visible = false;
                grpMqtt1.Text = "MQTT broker";
            }
        }

        /// <summary>
        /// Copies the format chosen in the template editor into the config and passes the editor's
        /// own event args on with the update.
        /// </summary>
        void OnDataFormatChanged(object sender, DataFormatChangedEventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            DataPushingFormat df1 = cfg.DataFormat;
            DataPushingFormat df2 = e.DataFormat;
            if (df1 != df2)
            {
                cfg.DataFormat = df2;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Stores the edited template when it differs (ordinal string comparison) and raises the
        /// update with empty EventArgs.
        /// </summary>
        void OnUpdateTemplate(object sender, UpdateTemplateEventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            string s1 = cfg.PostDataTemplate;
            string s2 = e.Template;
            if (s1 != s2)
            {
                cfg.PostDataTemplate = s2;
                OnUpdateDataPushing?.Invoke(this, new EventArgs());
            }
        }

        /// <summary>
        /// Turns the selected text into seconds, sets the offset box's state, and stores a new
        /// period. An empty text returns before anything is touched.
        /// </summary>
        void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            if (_ctrlDataPushingPeriod.Text == null ||
                _ctrlDataPushingPeriod.Text == "")
            {
                return;
            }
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int t1 = cfg.Period;
            int t2 = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);
            // The offset applies only to periods of at least 60 seconds ("1 min" and up) and only
            // while pushing is enabled. Otherwise the box is disabled and shows "0", and a period
            // the user picks also sets cfg.Offset to 0.
            if (t2 >= 60 && cfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
                if (t1 != t2) cfg.Offset = 0;
            }
            // Example: changing from 300 to 30 seconds disables the offset box, sets cfg.Offset to
            // 0, stores Period 30 and raises one update.
            if (t1 != t2)
            {
                cfg.Period = t2;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Runs when focus leaves the offset box. Empty or unparseable text becomes -1 so that
        /// validation rejects it. On rejection the message shows, focus returns and the config is
        /// left unchanged.
        /// </summary>
        void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int t1 = cfg.Offset;
            int t2;
            if (!int.TryParse(_ctrlDataPushingOffset.Text, out t2)) t2 = -1;
            if (!Utilities.IsValidDataPushingOffset(t2))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                _ctrlDataPushingOffset.Focus();
                return;
            }
            // Rewrites the box with the parsed number, so "07" is shown as "7".
            _ctrlDataPushingOffset.Text = t2.ToString();

            if (t1 != t2)
            {
                cfg.Offset = t2;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Stores the trimmed topic. The highlight uses the untrimmed text, so "  " is stored as ""
        /// and the box turns Salmon. An empty topic is still saved, and the colour only warns.
        /// </summary>
        void OnLeave_Topic(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                string s1 = cfg.Topic2;
                string s2 = _ctrlTopic2.Text.Trim();
                if (s1 != s2)
                {
                    cfg.Topic2 = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlTopic2.Text))
                {
                    _ctrlTopic2.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlTopic2.BackColor = SystemColors.Window;
                }
            }
            else
            {
                string s1 = cfg.Topic;
                string s2 = _ctrlTopic.Text.Trim();
                if (s1 != s2)
                {
                    cfg.Topic = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlTopic.Text))
                {
                    _ctrlTopic.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlTopic.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as OnLeave_Topic for the client ID: the trimmed value is stored
        /// on change, and a blank box turns Salmon.
        /// </summary>
        void OnLeave_ClientID(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                string s1 = cfg.ClientID2;
                string s2 = _ctrlClientID2.Text.Trim();
                if (s1 != s2)
                {
                    cfg.ClientID2 = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlClientID2.Text))
                {
                    _ctrlClientID2.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlClientID2.BackColor = SystemColors.Window;
                }
            }
            else
            {
                string s1 = cfg.ClientID;
                string s2 = _ctrlClientID.Text.Trim();
                if (s1 != s2)
                {
                    cfg.ClientID = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlClientID.Text))
                {
                    _ctrlClientID.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlClientID.BackColor = SystemColors.Window;
                }
            }
        }


        /// <summary>
        /// Follows the same trimmed-store and blank-highlight pattern for the login.
        /// </summary>
        void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                string s1 = cfg.Login2;
                string s2 = _ctrlDataPushingLogin2.Text.Trim();
                if (s1 != s2)
                {
                    cfg.Login2 = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlDataPushingLogin2.Text))
                {
                    _ctrlDataPushingLogin2.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlDataPushingLogin2.BackColor = SystemColors.Window;
                }
            }
            else
            {
                string s1 = cfg.Login;
                string s2 = _ctrlDataPushingLogin.Text.Trim();
                if (s1 != s2)
                {
                    cfg.Login = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlDataPushingLogin.Text))
                {
                    _ctrlDataPushingLogin.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlDataPushingLogin.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Trimming applies here as well, so leading or trailing spaces in a password are not
        /// stored.
        /// </summary>
        void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                string s1 = cfg.Password2;
                string s2 = _ctrlDataPushingPassword2.Text.Trim();
                if (s1 != s2)
                {
                    cfg.Password2 = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlDataPushingPassword2.Text))
                {
                    _ctrlDataPushingPassword2.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlDataPushingPassword2.BackColor = SystemColors.Window;
                }
            }
            else
            {
                string s1 = cfg.Password;
                string s2 = _ctrlDataPushingPassword.Text.Trim();
                if (s1 != s2)
                {
                    cfg.Password = s2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
                if (string.IsNullOrWhiteSpace(_ctrlDataPushingPassword.Text))
                {
                    _ctrlDataPushingPassword.BackColor = Color.Salmon;
                }
                else
                {
                    _ctrlDataPushingPassword.BackColor = SystemColors.Window;
                }
            }
        }

        /// <summary>
        /// Keep-alive accepts what Utilities.IsValidMqttKeepAlivePeriod allows, and the message
        /// gives 60..3600. The box's MaxLength of 4 caps typed input at 9999, and non-numeric text
        /// becomes -1.
        /// </summary>
        void OnLeave_MqttKeepAlivePeriod(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                int t1 = cfg.MqttKeepAlivePeriod2;
                int t2;
                if (!int.TryParse(_ctrlMqttKeepAlivePeriod2.Text, out t2)) t2 = -1;
                if (!Utilities.IsValidMqttKeepAlivePeriod(t2))
                {
                    MessageBox.Show("MQTT Keep Alive Period value is incorrect. It should be in range [60..3600].",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ctrlMqttKeepAlivePeriod2.Focus();
                    return;
                }
                _ctrlMqttKeepAlivePeriod2.Text = t2.ToString();
                if (t1 != t2)
                {
                    cfg.MqttKeepAlivePeriod2 = t2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }

            }
            else
            {
                int t1 = cfg.MqttKeepAlivePeriod;
                int t2;
                if (!int.TryParse(_ctrlMqttKeepAlivePeriod.Text, out t2)) t2 = -1;
                if (!Utilities.IsValidMqttKeepAlivePeriod(t2))
                {
                    MessageBox.Show("MQTT Keep Alive Period value is incorrect. It should be in range [60..3600].",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ctrlMqttKeepAlivePeriod.Focus();
                    return;
                }
                _ctrlMqttKeepAlivePeriod.Text = t2.ToString();
                if (t1 != t2)
                {
                    cfg.MqttKeepAlivePeriod = t2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
        }

        /// <summary>
        /// Re-connect follows the keep-alive flow, but the message gives a range of 0..3600, so 0
        /// passes where keep-alive would reject it.
        /// </summary>
        void OnLeave_MqttReConnectPeriod(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                int t1 = cfg.MqttReConnectPeriod2;
                int t2;
                if (!int.TryParse(_ctrlMqttReConnectPeriod2.Text, out t2)) t2 = -1;
                if (!Utilities.IsValidMqttReConnectPeriod(t2))
                {
                    MessageBox.Show("MQTT Re-Connect Period value is incorrect. It should be in range [0..3600].",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ctrlMqttReConnectPeriod2.Focus();
                    return;
                }
                _ctrlMqttReConnectPeriod2.Text = t2.ToString();
                if (t1 != t2)
                {
                    cfg.MqttReConnectPeriod2 = t2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
            else
            {
                int t1 = cfg.MqttReConnectPeriod;
                int t2;
                if (!int.TryParse(_ctrlMqttReConnectPeriod.Text, out t2)) t2 = -1;
                if (!Utilities.IsValidMqttReConnectPeriod(t2))
                {
                    MessageBox.Show("MQTT Re-Connect Period value is incorrect. It should be in range [0..3600].",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ctrlMqttReConnectPeriod.Focus();
                    return;
                }
                _ctrlMqttReConnectPeriod.Text = t2.ToString();
                if (t1 != t2)
                {
                    cfg.MqttReConnectPeriod = t2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
        }

        /// <summary>
        /// Lets control keys such as Backspace and digit characters through, and drops every other
        /// key typed into the numeric boxes.
        /// </summary>
        void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Wired to both URL combo boxes, and the sender's Name picks which one is handled. The URL
        /// is normalised by RegulateUrl and then validated. An invalid URL turns the box Salmon,
        /// keeps focus there, and leaves the config unchanged.
        /// </summary>
        void OnLeave_DataPushingUrl1(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (!is2ndMqtt)
            {
                string s1 = cfg.Url1;
                string s2 = Utilities.RegulateUrl(_ctrlDataPushingUrl1.Text, false);
                if (!Utilities.IsValidDataPushingUrl(s2, true))
                {
                    MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ctrlDataPushingUrl1.Focus();
                    _ctrlDataPushingUrl1.BackColor = Color.Salmon;
                    return;
                }
                // A valid URL clears the highlight. The box keeps its typed text, and only the
                // regulated value is compared and stored.
                _ctrlDataPushingUrl1.BackColor = SystemColors.Window;

                if (s1 != s2)
                {
                    // The topic rule is re-applied before storing. Moving away from the
                    // fixed-suffix host re-enables the box but keeps the fixed pattern as the
                    // stored topic until it is edited.
                    _ctrlTopic.Enabled = true;
                    if (s2.EndsWith("iotcloud.example"))
                    {
                        _ctrlTopic.Enabled = false;
                        _ctrlTopic.Text = "wipom/<appkey>/v2/<serial>/data";
                    }
                    cfg.Topic = _ctrlTopic.Text;
                    cfg.Url1 = s2;

                    // The update is raised before the URL refresh, so listeners see the new Url1
                    // and Topic already stored.
                    OnUpdateDataPushing?.Invoke(this, e);

                    OnRefreshUrls?.Invoke(this, s2,
                    new UrlEventArgs()
                    {
                        Controls = new ComboBox[] { _ctrlDataPushingUrl1 },
                        IsHttpUrl = false
                    });
                }
            }
            else
            {
                // Mirrors the first-broker branch, using Url2, Topic2 and the second combo box.
                string s1 = cfg.Url2;
                string s2 = Utilities.RegulateUrl(_ctrlDataPushingUrl2.Text, false);
                if (!Utilities.IsValidDataPushingUrl(s2, true))
                {
                    MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    _ctrlDataPushingUrl2.Focus();
                    _ctrlDataPushingUrl2.BackColor = Color.Salmon;
                    return;
                }
                _ctrlDataPushingUrl2.BackColor = SystemColors.Window;

                if (s1 != s2)
                {
                    _ctrlTopic2.Enabled = true;
                    if (s2.EndsWith("iotcloud.example"))
                    {
                        _ctrlTopic2.Enabled = false;
                        _ctrlTopic2.Text = "wipom/<appkey>/v2/<serial>/data";
                    }
                    cfg.Topic2 = _ctrlTopic2.Text;
                    cfg.Url2 = s2;

                    OnUpdateDataPushing?.Invoke(this, e);

                    OnRefreshUrls?.Invoke(this, s2,
                    new UrlEventArgs()
                    {
                        Controls = new ComboBox[] { _ctrlDataPushingUrl2 },
                        IsHttpUrl = false
                    });
                }
            }
        }

        /// <summary>
        /// Shared by both keep-connection check boxes, and stores the new state only on change.
        /// </summary>
        void OnCheckedChanged_KeepConnection(object sender, EventArgs e)
        {
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool is2ndMqtt = (sender as Control).Name.EndsWith("2");
            if (is2ndMqtt)
            {
                bool b1 = cfg.MqttKeepConnection2;
                bool b2 = _ctrlKeepConnection2.Checked;
                if (b1 != b2)
                {
                    cfg.MqttKeepConnection2 = b2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
            else
            {
                bool b1 = cfg.MqttKeepConnection;
                bool b2 = _ctrlKeepConnection.Checked;
                if (b1 != b2)
                {
                    cfg.MqttKeepConnection = b2;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
        }

        /// <summary>
        /// Lets the owner fill both URL combo boxes once the control is loaded.
        /// </summary>
        void CustomMqttUserControl_Load(object sender, EventArgs e)
        {
            OnInitUrls?.Invoke(this, 
                new UrlEventArgs() { 
                    Controls = new ComboBox[] { _ctrlDataPushingUrl1, _ctrlDataPushingUrl2},
                    IsHttpUrl = false
                }); 
        }

        /// <summary>
        /// The group's enabled state follows the check box before the config comparison. It
        /// therefore also updates when LoadSettings sets the check box, even though no change is
        /// stored then.
        /// </summary>
        void _ctrlUse2ndMqtt_CheckedChanged(object sender, EventArgs e)
        {
            grpMqtt2.Enabled = _ctrlUse2ndMqtt.Checked;
            DataPushingConfig cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool b1 = cfg.Use2ndMqtt;
            bool b2 = _ctrlUse2ndMqtt.Checked;
            if (b1 != b2)
            {
                cfg.Use2ndMqtt = _ctrlUse2ndMqtt.Checked;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this._ctrlDataPushingPeriod = new System.Windows.Forms.ComboBox();
            this._ctrlDataPushingOffset = new System.Windows.Forms.TextBox();
            this._ctrlDataTemplate = new GalroRa.WipomClient.Forms.DataPushing.DataTemplateUserControl();
            this.grpMqtt2 = new System.Windows.Forms.GroupBox();
            this._ctrlTopic2 = new System.Windows.Forms.TextBox();
            var label15 = new System.Windows.Forms.Label();
            this._ctrlClientID2 = new System.Windows.Forms.TextBox();
            var label13 = new System.Windows.Forms.Label();
            this._ctrlKeepConnection2 = new System.Windows.Forms.CheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this._ctrlMqttReConnectPeriod2 = new System.Windows.Forms.TextBox();
            this._ctrlMqttKeepAlivePeriod2 = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingPassword2 = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingLogin2 = new System.Windows.Forms.TextBox();
            var label9 = new System.Windows.Forms.Label();
            var label10 = new System.Windows.Forms.Label();
            this._ctrlDataPushingUrl2 = new System.Windows.Forms.ComboBox();
            var label12 = new System.Windows.Forms.Label();
            this.grpMqtt1 = new System.Windows.Forms.GroupBox();
            this._ctrlTopic = new System.Windows.Forms.TextBox();
            var label14 = new System.Windows.Forms.Label();
            this._ctrlClientID = new System.Windows.Forms.TextBox();
            var label11 = new System.Windows.Forms.Label();
            this._ctrlKeepConnection = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.keepAlivePeriodLabel2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.keepAlivePeriodLabel = new System.Windows.Forms.Label();
            this._ctrlMqttReConnectPeriod = new System.Windows.Forms.TextBox();
            this._ctrlMqttKeepAlivePeriod = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingPassword = new System.Windows.Forms.TextBox();
            this._ctrlDataPushingLogin = new System.Windows.Forms.TextBox();
            var label44 = new System.Windows.Forms.Label();
            var label43 = new System.Windows.Forms.Label();
            this._ctrlDataPushingUrl1 = new System.Windows.Forms.ComboBox();
            var label33 = new System.Windows.Forms.Label();
            this._ctrlUse2ndMqtt = new System.Windows.Forms.CheckBox();
            var label35 = new System.Windows.Forms.Label();
            var label37 = new System.Windows.Forms.Label();
            var label36 = new System.Windows.Forms.Label();
            this.grpMqtt2.SuspendLayout();
            this.grpMqtt1.SuspendLayout();
            this.SuspendLayout();

            // label35
            //
            label35.ForeColor = System.Drawing.Color.Black;
            label35.Location = new System.Drawing.Point(23, 10);
            label35.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label35.Name = "label35";
            label35.Size = new System.Drawing.Size(60, 19);
            label35.TabIndex = 62;
            label35.Text = "Period";
            label35.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label37
            //
            label37.ForeColor = System.Drawing.Color.Black;
            label37.Location = new System.Drawing.Point(197, 40);
            label37.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label37.Name = "label37";
            label37.Size = new System.Drawing.Size(153, 19);
            label37.TabIndex = 73;
            label37.Text = "minutes (in range 0..59)";
            label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label36
            //
            label36.ForeColor = System.Drawing.Color.Black;
            label36.Location = new System.Drawing.Point(23, 40);
            label36.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label36.Name = "label36";
            label36.Size = new System.Drawing.Size(48, 19);
            label36.TabIndex = 68;
            label36.Text = "Offset";
            label36.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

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
            this._ctrlDataPushingPeriod.Location = new System.Drawing.Point(128, 8);
            this._ctrlDataPushingPeriod.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingPeriod.Name = "_ctrlDataPushingPeriod";
            this._ctrlDataPushingPeriod.Size = new System.Drawing.Size(65, 24);
            this._ctrlDataPushingPeriod.TabIndex = 69;
            this._ctrlDataPushingPeriod.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged_DataPushingPeriod);

            // _ctrlDataPushingOffset
            //
            this._ctrlDataPushingOffset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingOffset.Location = new System.Drawing.Point(128, 38);
            this._ctrlDataPushingOffset.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingOffset.MaxLength = 2;
            this._ctrlDataPushingOffset.Name = "_ctrlDataPushingOffset";
            this._ctrlDataPushingOffset.Size = new System.Drawing.Size(65, 22);
            this._ctrlDataPushingOffset.TabIndex = 71;
            this._ctrlDataPushingOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlDataPushingOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlDataPushingOffset.Leave += new System.EventHandler(this.OnLeave_DataPushingOffset);

            // _ctrlDataTemplate
            //
            this._ctrlDataTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlDataTemplate.DataFormat = GalroRa.Wipom.Constants.DataPushingFormat.Custom;
            this._ctrlDataTemplate.Location = new System.Drawing.Point(10, 319);
            this._ctrlDataTemplate.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDataTemplate.Name = "_ctrlDataTemplate";
            this._ctrlDataTemplate.Size = new System.Drawing.Size(1138, 532);
            this._ctrlDataTemplate.TabIndex = 81;
            this._ctrlDataTemplate.Template = "";
            this._ctrlDataTemplate.TemplateSizeLimit = 512;

            // grpMqtt2
            //
            this.grpMqtt2.Controls.Add(this._ctrlTopic2);
            this.grpMqtt2.Controls.Add(label15);
            this.grpMqtt2.Controls.Add(this._ctrlClientID2);
            this.grpMqtt2.Controls.Add(label13);
            this.grpMqtt2.Controls.Add(this._ctrlKeepConnection2);
            this.grpMqtt2.Controls.Add(this.label4);
            this.grpMqtt2.Controls.Add(this.label5);
            this.grpMqtt2.Controls.Add(this.label6);
            this.grpMqtt2.Controls.Add(this.label7);
            this.grpMqtt2.Controls.Add(this.label8);
            this.grpMqtt2.Controls.Add(this._ctrlMqttReConnectPeriod2);
            this.grpMqtt2.Controls.Add(this._ctrlMqttKeepAlivePeriod2);
            this.grpMqtt2.Controls.Add(this._ctrlDataPushingPassword2);
            this.grpMqtt2.Controls.Add(this._ctrlDataPushingLogin2);
            this.grpMqtt2.Controls.Add(label9);
            this.grpMqtt2.Controls.Add(label10);
            this.grpMqtt2.Controls.Add(this._ctrlDataPushingUrl2);
            this.grpMqtt2.Controls.Add(label12);
            this.grpMqtt2.Enabled = false;
            this.grpMqtt2.Location = new System.Drawing.Point(570, 67);
            this.grpMqtt2.Name = "grpMqtt2";
            this.grpMqtt2.Size = new System.Drawing.Size(561, 246);
            this.grpMqtt2.TabIndex = 84;
            this.grpMqtt2.TabStop = false;
            this.grpMqtt2.Text = "2nd MQTT broker";

            // _ctrlTopic2
            //
            this._ctrlTopic2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlTopic2.Location = new System.Drawing.Point(121, 209);
            this._ctrlTopic2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlTopic2.MaxLength = 127;
            this._ctrlTopic2.Name = "_ctrlTopic2";
            this._ctrlTopic2.Size = new System.Drawing.Size(238, 22);
            this._ctrlTopic2.TabIndex = 105;
            this._ctrlTopic2.Leave += new System.EventHandler(this.OnLeave_Topic);

            // label15
            //
            label15.ForeColor = System.Drawing.Color.Black;
            label15.Location = new System.Drawing.Point(12, 211);
            label15.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(61, 19);
            label15.TabIndex = 106;
            label15.Text = "Topic";
            label15.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlClientID2
            //
            this._ctrlClientID2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlClientID2.Location = new System.Drawing.Point(121, 182);
            this._ctrlClientID2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlClientID2.MaxLength = 127;
            this._ctrlClientID2.Name = "_ctrlClientID2";
            this._ctrlClientID2.Size = new System.Drawing.Size(238, 22);
            this._ctrlClientID2.TabIndex = 103;
            this._ctrlClientID2.Leave += new System.EventHandler(this.OnLeave_ClientID);

            // label13
            //
            label13.ForeColor = System.Drawing.Color.Black;
            label13.Location = new System.Drawing.Point(15, 184);
            label13.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(61, 19);
            label13.TabIndex = 104;
            label13.Text = "Client ID";
            label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlKeepConnection2
            //
            this._ctrlKeepConnection2.AutoSize = true;
            this._ctrlKeepConnection2.Location = new System.Drawing.Point(121, 161);
            this._ctrlKeepConnection2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlKeepConnection2.Name = "_ctrlKeepConnection2";
            this._ctrlKeepConnection2.Size = new System.Drawing.Size(15, 14);
            this._ctrlKeepConnection2.TabIndex = 102;
            this._ctrlKeepConnection2.UseVisualStyleBackColor = true;
            this._ctrlKeepConnection2.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_KeepConnection);

            // label4
            //
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Location = new System.Drawing.Point(12, 159);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(89, 13);
            this.label4.TabIndex = 101;
            this.label4.Text = "Keep Connection";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label5
            //
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Location = new System.Drawing.Point(190, 135);
            this.label5.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 19);
            this.label5.TabIndex = 99;
            this.label5.Text = "seconds (0 .. 3600)";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label6
            //
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Location = new System.Drawing.Point(190, 109);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(135, 19);
            this.label6.TabIndex = 100;
            this.label6.Text = "seconds (60 .. 3600)";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label7
            //
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Location = new System.Drawing.Point(12, 132);
            this.label7.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(78, 19);
            this.label7.TabIndex = 96;
            this.label7.Text = "Re-Connect";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label8
            //
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(12, 106);
            this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(78, 19);
            this.label8.TabIndex = 95;
            this.label8.Text = "Keep Alive";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlMqttReConnectPeriod2
            //
            this._ctrlMqttReConnectPeriod2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlMqttReConnectPeriod2.Location = new System.Drawing.Point(121, 130);
            this._ctrlMqttReConnectPeriod2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlMqttReConnectPeriod2.MaxLength = 4;
            this._ctrlMqttReConnectPeriod2.Name = "_ctrlMqttReConnectPeriod2";
            this._ctrlMqttReConnectPeriod2.Size = new System.Drawing.Size(65, 22);
            this._ctrlMqttReConnectPeriod2.TabIndex = 98;
            this._ctrlMqttReConnectPeriod2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttReConnectPeriod2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlMqttReConnectPeriod2.Leave += new System.EventHandler(this.OnLeave_MqttReConnectPeriod);

            // _ctrlMqttKeepAlivePeriod2
            //
            this._ctrlMqttKeepAlivePeriod2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlMqttKeepAlivePeriod2.Location = new System.Drawing.Point(121, 104);
            this._ctrlMqttKeepAlivePeriod2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlMqttKeepAlivePeriod2.MaxLength = 4;
            this._ctrlMqttKeepAlivePeriod2.Name = "_ctrlMqttKeepAlivePeriod2";
            this._ctrlMqttKeepAlivePeriod2.Size = new System.Drawing.Size(65, 22);
            this._ctrlMqttKeepAlivePeriod2.TabIndex = 97;
            this._ctrlMqttKeepAlivePeriod2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttKeepAlivePeriod2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlMqttKeepAlivePeriod2.Leave += new System.EventHandler(this.OnLeave_MqttKeepAlivePeriod);

            // _ctrlDataPushingPassword2
            //
            this._ctrlDataPushingPassword2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingPassword2.Location = new System.Drawing.Point(121, 77);
            this._ctrlDataPushingPassword2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingPassword2.MaxLength = 127;
            this._ctrlDataPushingPassword2.Name = "_ctrlDataPushingPassword2";
            this._ctrlDataPushingPassword2.PasswordChar = '*';
            this._ctrlDataPushingPassword2.Size = new System.Drawing.Size(238, 22);
            this._ctrlDataPushingPassword2.TabIndex = 92;
            this._ctrlDataPushingPassword2.Leave += new System.EventHandler(this.OnLeave_DataPushingPassword);

            // _ctrlDataPushingLogin2
            //
            this._ctrlDataPushingLogin2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingLogin2.Location = new System.Drawing.Point(121, 50);
            this._ctrlDataPushingLogin2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingLogin2.MaxLength = 127;
            this._ctrlDataPushingLogin2.Name = "_ctrlDataPushingLogin2";
            this._ctrlDataPushingLogin2.Size = new System.Drawing.Size(238, 22);
            this._ctrlDataPushingLogin2.TabIndex = 91;
            this._ctrlDataPushingLogin2.Leave += new System.EventHandler(this.OnLeave_DataPushingLogin);

            // label9
            //
            label9.ForeColor = System.Drawing.Color.Black;
            label9.Location = new System.Drawing.Point(12, 76);
            label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(64, 19);
            label9.TabIndex = 93;
            label9.Text = "Password";
            label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label10
            //
            label10.ForeColor = System.Drawing.Color.Black;
            label10.Location = new System.Drawing.Point(12, 49);
            label10.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(61, 19);
            label10.TabIndex = 94;
            label10.Text = "Login";
            label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlDataPushingUrl2
            //
            this._ctrlDataPushingUrl2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl2.FormattingEnabled = true;
            this._ctrlDataPushingUrl2.Location = new System.Drawing.Point(121, 20);
            this._ctrlDataPushingUrl2.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingUrl2.MaxLength = 127;
            this._ctrlDataPushingUrl2.Name = "_ctrlDataPushingUrl2";
            this._ctrlDataPushingUrl2.Size = new System.Drawing.Size(427, 24);
            this._ctrlDataPushingUrl2.TabIndex = 86;
            this._ctrlDataPushingUrl2.Leave += new System.EventHandler(this.OnLeave_DataPushingUrl1);

            // label12
            //
            label12.ForeColor = System.Drawing.Color.Black;
            label12.Location = new System.Drawing.Point(12, 22);
            label12.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(82, 19);
            label12.TabIndex = 85;
            label12.Text = "Server URL";
            label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // grpMqtt1
            //
            this.grpMqtt1.Controls.Add(this._ctrlTopic);
            this.grpMqtt1.Controls.Add(label14);
            this.grpMqtt1.Controls.Add(this._ctrlClientID);
            this.grpMqtt1.Controls.Add(label11);
            this.grpMqtt1.Controls.Add(this._ctrlKeepConnection);
            this.grpMqtt1.Controls.Add(this.label3);
            this.grpMqtt1.Controls.Add(this.label2);
            this.grpMqtt1.Controls.Add(this.keepAlivePeriodLabel2);
            this.grpMqtt1.Controls.Add(this.label1);
            this.grpMqtt1.Controls.Add(this.keepAlivePeriodLabel);
            this.grpMqtt1.Controls.Add(this._ctrlMqttReConnectPeriod);
            this.grpMqtt1.Controls.Add(this._ctrlMqttKeepAlivePeriod);
            this.grpMqtt1.Controls.Add(this._ctrlDataPushingPassword);
            this.grpMqtt1.Controls.Add(this._ctrlDataPushingLogin);
            this.grpMqtt1.Controls.Add(label44);
            this.grpMqtt1.Controls.Add(label43);
            this.grpMqtt1.Controls.Add(this._ctrlDataPushingUrl1);
            this.grpMqtt1.Controls.Add(label33);
            this.grpMqtt1.Location = new System.Drawing.Point(10, 67);
            this.grpMqtt1.Name = "grpMqtt1";
            this.grpMqtt1.Size = new System.Drawing.Size(554, 246);
            this.grpMqtt1.TabIndex = 85;
            this.grpMqtt1.TabStop = false;
            this.grpMqtt1.Text = "1st MQTT broker";

            // _ctrlTopic
            //
            this._ctrlTopic.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlTopic.Location = new System.Drawing.Point(118, 209);
            this._ctrlTopic.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlTopic.MaxLength = 127;
            this._ctrlTopic.Name = "_ctrlTopic";
            this._ctrlTopic.Size = new System.Drawing.Size(238, 22);
            this._ctrlTopic.TabIndex = 104;
            this._ctrlTopic.Leave += new System.EventHandler(this.OnLeave_Topic);

            // label14
            //
            label14.ForeColor = System.Drawing.Color.Black;
            label14.Location = new System.Drawing.Point(9, 211);
            label14.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(61, 19);
            label14.TabIndex = 105;
            label14.Text = "Topic";
            label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlClientID
            //
            this._ctrlClientID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlClientID.Location = new System.Drawing.Point(118, 182);
            this._ctrlClientID.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlClientID.MaxLength = 127;
            this._ctrlClientID.Name = "_ctrlClientID";
            this._ctrlClientID.Size = new System.Drawing.Size(238, 22);
            this._ctrlClientID.TabIndex = 98;
            this._ctrlClientID.Leave += new System.EventHandler(this.OnLeave_ClientID);

            // label11
            //
            label11.ForeColor = System.Drawing.Color.Black;
            label11.Location = new System.Drawing.Point(9, 184);
            label11.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(61, 19);
            label11.TabIndex = 99;
            label11.Text = "Client ID";
            label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlKeepConnection
            //
            this._ctrlKeepConnection.AutoSize = true;
            this._ctrlKeepConnection.Location = new System.Drawing.Point(118, 161);
            this._ctrlKeepConnection.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlKeepConnection.Name = "_ctrlKeepConnection";
            this._ctrlKeepConnection.Size = new System.Drawing.Size(15, 14);
            this._ctrlKeepConnection.TabIndex = 97;
            this._ctrlKeepConnection.UseVisualStyleBackColor = true;
            this._ctrlKeepConnection.CheckedChanged += new System.EventHandler(this.OnCheckedChanged_KeepConnection);

            // label3
            //
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Location = new System.Drawing.Point(9, 159);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(89, 13);
            this.label3.TabIndex = 96;
            this.label3.Text = "Keep Connection";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label2
            //
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Location = new System.Drawing.Point(187, 135);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(135, 19);
            this.label2.TabIndex = 94;
            this.label2.Text = "seconds (0 .. 3600)";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // keepAlivePeriodLabel2
            //
            this.keepAlivePeriodLabel2.ForeColor = System.Drawing.Color.Black;
            this.keepAlivePeriodLabel2.Location = new System.Drawing.Point(187, 109);
            this.keepAlivePeriodLabel2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.keepAlivePeriodLabel2.Name = "keepAlivePeriodLabel2";
            this.keepAlivePeriodLabel2.Size = new System.Drawing.Size(135, 19);
            this.keepAlivePeriodLabel2.TabIndex = 95;
            this.keepAlivePeriodLabel2.Text = "seconds (60 .. 3600)";
            this.keepAlivePeriodLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label1
            //
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(9, 132);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(78, 19);
            this.label1.TabIndex = 90;
            this.label1.Text = "Re-Connect";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // keepAlivePeriodLabel
            //
            this.keepAlivePeriodLabel.ForeColor = System.Drawing.Color.Black;
            this.keepAlivePeriodLabel.Location = new System.Drawing.Point(9, 106);
            this.keepAlivePeriodLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.keepAlivePeriodLabel.Name = "keepAlivePeriodLabel";
            this.keepAlivePeriodLabel.Size = new System.Drawing.Size(78, 19);
            this.keepAlivePeriodLabel.TabIndex = 91;
            this.keepAlivePeriodLabel.Text = "Keep Alive";
            this.keepAlivePeriodLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlMqttReConnectPeriod
            //
            this._ctrlMqttReConnectPeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlMqttReConnectPeriod.Location = new System.Drawing.Point(118, 130);
            this._ctrlMqttReConnectPeriod.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlMqttReConnectPeriod.MaxLength = 4;
            this._ctrlMqttReConnectPeriod.Name = "_ctrlMqttReConnectPeriod";
            this._ctrlMqttReConnectPeriod.Size = new System.Drawing.Size(65, 22);
            this._ctrlMqttReConnectPeriod.TabIndex = 92;
            this._ctrlMqttReConnectPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttReConnectPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlMqttReConnectPeriod.Leave += new System.EventHandler(this.OnLeave_MqttReConnectPeriod);

            // _ctrlMqttKeepAlivePeriod
            //
            this._ctrlMqttKeepAlivePeriod.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlMqttKeepAlivePeriod.Location = new System.Drawing.Point(118, 104);
            this._ctrlMqttKeepAlivePeriod.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlMqttKeepAlivePeriod.MaxLength = 4;
            this._ctrlMqttKeepAlivePeriod.Name = "_ctrlMqttKeepAlivePeriod";
            this._ctrlMqttKeepAlivePeriod.Size = new System.Drawing.Size(65, 22);
            this._ctrlMqttKeepAlivePeriod.TabIndex = 93;
            this._ctrlMqttKeepAlivePeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._ctrlMqttKeepAlivePeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnEditKeyPress_OnlyDigits);
            this._ctrlMqttKeepAlivePeriod.Leave += new System.EventHandler(this.OnLeave_MqttKeepAlivePeriod);

            // _ctrlDataPushingPassword
            //
            this._ctrlDataPushingPassword.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingPassword.Location = new System.Drawing.Point(118, 77);
            this._ctrlDataPushingPassword.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingPassword.MaxLength = 127;
            this._ctrlDataPushingPassword.Name = "_ctrlDataPushingPassword";
            this._ctrlDataPushingPassword.PasswordChar = '*';
            this._ctrlDataPushingPassword.Size = new System.Drawing.Size(238, 22);
            this._ctrlDataPushingPassword.TabIndex = 87;
            this._ctrlDataPushingPassword.Leave += new System.EventHandler(this.OnLeave_DataPushingPassword);

            // _ctrlDataPushingLogin
            //
            this._ctrlDataPushingLogin.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingLogin.Location = new System.Drawing.Point(118, 50);
            this._ctrlDataPushingLogin.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingLogin.MaxLength = 127;
            this._ctrlDataPushingLogin.Name = "_ctrlDataPushingLogin";
            this._ctrlDataPushingLogin.Size = new System.Drawing.Size(238, 22);
            this._ctrlDataPushingLogin.TabIndex = 86;
            this._ctrlDataPushingLogin.Leave += new System.EventHandler(this.OnLeave_DataPushingLogin);

            // label44
            //
            label44.ForeColor = System.Drawing.Color.Black;
            label44.Location = new System.Drawing.Point(9, 76);
            label44.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label44.Name = "label44";
            label44.Size = new System.Drawing.Size(64, 19);
            label44.TabIndex = 88;
            label44.Text = "Password";
            label44.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // label43
            //
            label43.ForeColor = System.Drawing.Color.Black;
            label43.Location = new System.Drawing.Point(9, 49);
            label43.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label43.Name = "label43";
            label43.Size = new System.Drawing.Size(61, 19);
            label43.TabIndex = 89;
            label43.Text = "Login";
            label43.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlDataPushingUrl1
            //
            this._ctrlDataPushingUrl1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlDataPushingUrl1.FormattingEnabled = true;
            this._ctrlDataPushingUrl1.Location = new System.Drawing.Point(118, 20);
            this._ctrlDataPushingUrl1.Margin = new System.Windows.Forms.Padding(2);
            this._ctrlDataPushingUrl1.MaxLength = 127;
            this._ctrlDataPushingUrl1.Name = "_ctrlDataPushingUrl1";
            this._ctrlDataPushingUrl1.Size = new System.Drawing.Size(427, 24);
            this._ctrlDataPushingUrl1.TabIndex = 85;
            this._ctrlDataPushingUrl1.Leave += new System.EventHandler(this.OnLeave_DataPushingUrl1);

            // label33
            //
            label33.ForeColor = System.Drawing.Color.Black;
            label33.Location = new System.Drawing.Point(9, 22);
            label33.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label33.Name = "label33";
            label33.Size = new System.Drawing.Size(82, 19);
            label33.TabIndex = 84;
            label33.Text = "Server URL";
            label33.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // _ctrlUse2ndMqtt
            //
            this._ctrlUse2ndMqtt.AutoSize = true;
            this._ctrlUse2ndMqtt.ForeColor = System.Drawing.Color.Blue;
            this._ctrlUse2ndMqtt.Location = new System.Drawing.Point(934, 42);
            this._ctrlUse2ndMqtt.Name = "_ctrlUse2ndMqtt";
            this._ctrlUse2ndMqtt.Size = new System.Drawing.Size(184, 17);
            this._ctrlUse2ndMqtt.TabIndex = 86;
            this._ctrlUse2ndMqtt.Text = "Publish data to 2nd MQTT broker";
            this._ctrlUse2ndMqtt.UseVisualStyleBackColor = true;
            this._ctrlUse2ndMqtt.CheckedChanged += new System.EventHandler(this._ctrlUse2ndMqtt_CheckedChanged);

            // CustomMqttUserControl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._ctrlUse2ndMqtt);
            this.Controls.Add(this.grpMqtt1);
            this.Controls.Add(this.grpMqtt2);
            this.Controls.Add(this._ctrlDataTemplate);
            this.Controls.Add(label35);
            this.Controls.Add(this._ctrlDataPushingPeriod);
            this.Controls.Add(label37);
            this.Controls.Add(label36);
            this.Controls.Add(this._ctrlDataPushingOffset);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "CustomMqttUserControl";
            this.Size = new System.Drawing.Size(1150, 867);
            this.Load += new System.EventHandler(this.CustomMqttUserControl_Load);
            this.grpMqtt2.ResumeLayout(false);
            this.grpMqtt2.PerformLayout();
            this.grpMqtt1.ResumeLayout(false);
            this.grpMqtt1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
