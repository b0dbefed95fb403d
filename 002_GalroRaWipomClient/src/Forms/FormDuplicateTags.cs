/*
 * Collects the settings for duplicating, renumbering, renaming or re-addressing a selection of
 * tags, and exposes them through nullable properties that the caller reads after the dialog closes
 * with OK. Each constructor enables only the panels its action needs, and each property returns
 * null when its text box is disabled. The tag-name pattern is expanded once per selected tag into
 * a preview list, which is also what NewTagNames returns. The OK button closes the dialog only
 * after CheckInputValidation passes, and NewRTUNumner relies on that check having already run.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WipomClient.Helpers;
using GalroRa.Wipom.Configuration;

namespace GalroRa.WipomClient.Forms
    {
    public partial class FormDuplicateTags : Form
        {
        /// <summary>
        /// Every existing tag, used by FindSameName so that a generated name never repeats an
        /// existing one.
        /// </summary>
        List<TagConfig> _AllTags;
        /// <summary>
        /// The selected tags; their order sets the order of the preview names and of NewTagNames.
        /// </summary>
        List<TagConfig> _Tags;
        /// <summary>
        /// Decides which checks CheckInputValidation runs; the first constructor always sets
        /// maDuplicate.
        /// </summary>
        MultiAction _Action;

        /// <summary>
        /// The RTU, IP and port panels are shown only when the matching flag is set. The name
        /// panels are always enabled here.
        /// </summary>
        public FormDuplicateTags(List<TagConfig> allTags, List<TagConfig> selTags, bool rtuVisible, bool tcpVisible)
            {
            InitializeComponent();
            _AllTags = allTags;
            _Tags = selTags;
            _Action = MultiAction.maDuplicate;
            SetPanelEnable(_ctrlTagNamePanel, true);
            SetPanelEnable(_ctrlTagNamesPanel, true);
            SetPanelEnable(_ctrlRTUPanel, rtuVisible);
            SetPanelEnable(_ctrlIPPanel, tcpVisible);
            SetPanelEnable(_ctrlTcpPortPanel, tcpVisible);
            btnOK.Text = "Duplicate";
            if (tcpVisible)
                {
                // A non-null result means every Modbus TCP tag in the selection shares one
                // address, so it is filled in. Otherwise the box starts blank and the info icon
                // tells the user that leaving it blank keeps each tag's own value. A selection
                // with no Modbus TCP tags also gives null.
                string ipAddr = TestIPAddressChangeEnable();
                _ctrlNewIPAddress.Text = (ipAddr != null)? ipAddr : "";
                _ctrlIconIP.Visible = (ipAddr == null);
                // -1 plays the same role for the port as null does for the address.
                int port = TestTcpPortChangeEnable();
                _ctrlNewTcpPort.Text = (port >= 0) ? port.ToString() : "";
                _ctrlIconTcpPort.Visible = (port < 0);
                }
            // Fills the preview from the default pattern before the form is shown.
            NewTagNamePatternChanged(null, null);
            }

        public FormDuplicateTags(MultiAction action, List<TagConfig> allTags, List<TagConfig> selTags)
            {
            InitializeComponent();
            _AllTags = allTags;
            _Tags = selTags;
            _Action = action;
            // Each branch returns early, so the enabling code at the end runs only for an action
            // with no branch of its own.
            if (_Action == MultiAction.maSetNewRTU)
                {
                Text = "Set New RTU Number";
                SetPanelEnable(_ctrlRTUPanel, true);
                SetPanelEnable(_ctrlTagNamePanel, false);
                SetPanelEnable(_ctrlTagNamesPanel, false);
                SetPanelEnable(_ctrlIPPanel, false);
                SetPanelEnable(_ctrlTcpPortPanel, false);
                btnOK.Text = "OK";
                return;
                }

            if (_Action == MultiAction.maSetNewTagName)
                {
                Text = "Rename Tags";
                SetPanelEnable(_ctrlRTUPanel, false);
                SetPanelEnable(_ctrlTagNamePanel, true);
                SetPanelEnable(_ctrlTagNamesPanel, true);
                SetPanelEnable(_ctrlIPPanel, false);
                SetPanelEnable(_ctrlTcpPortPanel, false);
                btnOK.Text = "OK";
                NewTagNamePatternChanged(null, null);
                return;
                }

            if (_Action == MultiAction.maSetNewIPAddress)
                {
                Text = "Set New IP Address and Port";
                SetPanelEnable(_ctrlRTUPanel, false);
                SetPanelEnable(_ctrlTagNamePanel, false);
                SetPanelEnable(_ctrlTagNamesPanel, false);
                SetPanelEnable(_ctrlIPPanel, true);
                SetPanelEnable(_ctrlTcpPortPanel, true);
                btnOK.Text = "OK";
                return;
                }

            SetPanelEnable(_ctrlRTUPanel, true);
            SetPanelEnable(_ctrlTagNamePanel, true);
            SetPanelEnable(_ctrlTagNamesPanel, true);
            SetPanelEnable(_ctrlIPPanel, true);
            SetPanelEnable(_ctrlTcpPortPanel, true);
            btnOK.Text = "Duplicate";
            NewTagNamePatternChanged(null, null);
            }

        private void IconIP_Click(object sender, EventArgs e)
            {
            MessageBox.Show("Tags have different IP address. Keep this field blank to keep IP Address value or enter new one to replace it in all MB TCP tags.",
                Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        private void IconTcpPort_Click(object sender, EventArgs e)
            {
            MessageBox.Show("Tags have different Modbus TCP port. Keep this field blank to keep Modbus TCP port value or enter new one to replace it in all MB TCP tags.",
                Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        private void IconNamePattern_Click(object sender, EventArgs e)
            {
            MessageBox.Show("Tag Name Pattern Description:\n\n" +
                "[N] - this placeholder will be replaced with whole current tag name.\n\n" +
                "[N5-10] - this placeholder will be replaced with characters starting from 5th character in current name till 10th (including).\n\n" + 
                "[N5-] - this placeholder will be replaced with characters from 5th character till the end of tag name.\n\n" +
                "[N-10] - this placeholder will be replaced with characters from 1st character till the 10th (the same as [N1-5]].\n\n" +
                "[C] - this placeholder will be replaced with number starting from 1. " +
                "If this creates not unique name - counter will be increased by 1.",
                Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        /// <summary>
        /// Returns the address shared by all Modbus TCP tags in _Tags. It stops at the first
        /// mismatch and returns null; tags of other types are ignored.
        /// </summary>
        private string TestIPAddressChangeEnable()
            {
            string ipAddr = null;
            foreach (var tag in _Tags)
                {
                if (tag.Type == (int)Wipom.Constants.TagType.WRTU_TAG_TYPE_MBTCP)
                    {
                    if (ipAddr == null)
                        ipAddr = tag.mbTcpRemoteAddr;
                    else if (tag.mbTcpRemoteAddr != ipAddr)
                        {
                        ipAddr = null;
                        break;
                        }
                    }
                }

            return ipAddr;
            }

        /// <summary>
        /// Returns the port shared by all Modbus TCP tags, or -1 on a mismatch or when there are
        /// none. -1 also marks "not yet seen" inside the loop.
        /// </summary>
        private int TestTcpPortChangeEnable()
            {
            int port = -1;
            foreach (var tag in _Tags)
                {
                if (tag.Type == (int)Wipom.Constants.TagType.WRTU_TAG_TYPE_MBTCP)
                    {
                    if (port == -1)
                        port = tag.mbTcpRemotePort;
                    else if (tag.mbTcpRemotePort != port)
                        {
                        port = -1;
                        break;
                        }
                    }
                }

            return port;
            }

        
        /// <summary>
        /// When the box is enabled, byte.Parse throws on text that is not 0–255, so this should be
        /// read only after CheckInputValidation has accepted it. A box inside a disabled panel
        /// reports Enabled as false, which gives null.
        /// </summary>
        public byte? NewRTUNumner
            {
            get
                {
                if (_ctrlNewRTUNumber.Enabled)
                    return byte.Parse(_ctrlNewRTUNumber.Text);
                else
                    return null;
                }
            }

        /// <summary>
        /// Returns the text even when it is empty. An empty value is accepted by validation and
        /// means "keep each tag's address".
        /// </summary>
        public string NewIPAddress
            {
            get
                {
                if (_ctrlNewIPAddress.Enabled)
                    return _ctrlNewIPAddress.Text;
                else
                    return null;
                }
            }

        /// <summary>
        /// An empty box gives null, the same as a disabled one, so the caller keeps the existing
        /// port.
        /// </summary>
        public int? NewTcpPort
            {
            get
                {
                if (_ctrlNewTcpPort.Enabled && !string.IsNullOrEmpty(_ctrlNewTcpPort.Text))
                    return int.Parse(_ctrlNewTcpPort.Text);
                else
                    return null;
                }
            }

        /// <summary>
        /// Returns the preview list as it stands. It is empty if the last pattern failed to expand.
        /// </summary>
        public List<string> NewTagNames
            {
            get
                {
                List<string> names = new List<string>();
                foreach (string name in _ctrlNewTagNames.Items)
                    {
                    names.Add(name);
                    }
                return names;
                }
            }

        private void btnOK_Click(object sender, EventArgs e)
            {
            if (!CheckInputValidation())
                return;

            DialogResult = DialogResult.OK;
            Close();
            }

        /// <summary>
        /// A blank pattern returns before the list is cleared, so the previous preview stays
        /// visible. Otherwise the list is rebuilt one tag at a time, and FindSameName sees only the
        /// names made earlier in this pass.
        /// </summary>
        private void NewTagNamePatternChanged(object sender, EventArgs e)
            {
            if (_ctrlNewTagName.Text.Trim() == "")
                return;

            _ctrlNewTagNames.Items.Clear();
            try
                {
                foreach (var tag in _Tags)
                    {
                    string name = GetNewTagName(tag.Name, _ctrlNewTagName.Text);
                    _ctrlNewTagNames.Items.Add(name);
                    }
                }
            catch
                {
                MessageBox.Show("New Tag Name pattern is bad. Cannot build new Tag Name(s).", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ctrlNewTagNames.Items.Clear();
                }
            }

        /// <summary>
        /// Expands each [N…] placeholder, then at most one [C], and trims the result. For example,
        /// old "Pump12" with pattern "[N2-4]-Copy [C]" gives i1=2 and i2=4, so "ump" replaces the
        /// placeholder. [C] then becomes "1", or 2, 3 and so on until FindSameName finds the name
        /// free, giving "ump-Copy 1".
        /// </summary>
        private string GetNewTagName(string old, string pattern)
            {
            // Group 1 holds the text between "N" and "]", for example "2-4", "5-", "-10" or "".
            System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"\[N(\d*-*\d*)\]");
            string res = pattern;
            var m = re.Match(res);
            // Re-matches from the start after each replacement, because inserting text shifts the
            // positions of later placeholders.
            while (m.Success)
                {
                int i1 = 1;
                int i2 = old.Length;
                if (m.Groups.Count > 1)
                    {
                    string val = m.Groups[1].Captures[0].Value;
                    // A range part of one character or less, such as "" or "5", keeps the default
                    // range of the whole name.
                    if (val.Length > 1)
                        {
                        if (val.StartsWith("-"))
                            i2 = int.Parse(val.Substring(1));
                        else if (val.EndsWith("-"))
                            i1 = int.Parse(val.Substring(0, val.Length - 1));
                        else
                            {
                            var arr = val.Split("-".ToCharArray());
                            i1 = int.Parse(arr[0]);
                            if (arr.Length > 1)
                                i2 = int.Parse(arr[1]);
                            }
                        }
                    }
                res = res.Remove(m.Index, m.Value.Length);
                string val1 = old;
                // A start past the end of the name inserts the whole name. An end past the name,
                // or before the start, takes everything from the start onward.
                if (i1 <= old.Length)
                    {
                    if (i2 > old.Length || i2 < i1)
                        val1 = old.Substring(i1 - 1);
                    else
                        val1 = old.Substring(i1 - 1, i2 - i1 + 1);
                    }
                res = res.Insert(m.Index, val1);
                m = re.Match(res);
                }

            // Only the first [C] is replaced; any later ones stay as literal text.
            int index = res.IndexOf("[C]");
            if (index >= 0)
                {
                res = res.Remove(index, 3);
                int counter = 1;
                string tryName = res.Insert(index, counter.ToString());
                // Each step removes the old counter's digits at the same index, so the count grows
                // cleanly from 9 to 10 without leaving stray characters.
                while (FindSameName(tryName))
                    {
                    string val = counter.ToString();
                    tryName = tryName.Remove(index, val.Length);
                    counter++;
                    tryName = tryName.Insert(index, counter.ToString());
                    }
                res = tryName;
                }
            return res.Trim();
            }

        /// <summary>
        /// Compares trimmed names against all tags and against the names already in the preview, so
        /// two selected tags never get the same counter.
        /// </summary>
        private bool FindSameName(string theName)
            {
            foreach (TagConfig tag in _AllTags)
                {
                if (tag.Name.Trim() == theName.Trim())
                    return true;
                }

            foreach (var name in _ctrlNewTagNames.Items)
                {
                if (((string)name).Trim() == theName.Trim())
                    return true;
                }

            return false;
            }

        /// <summary>
        /// Sets the colours by hand as well as Enabled. A disabled TextBox gets the same fore and
        /// back colour, which hides its text.
        /// </summary>
        private void SetPanelEnable(Panel pnl, bool enable)
            {
            pnl.Enabled = enable;
            if (enable)
                {
                foreach (Control ctrl in pnl.Controls)
                    {
                    if (ctrl is Label)
                        {
                        ctrl.ForeColor = SystemColors.WindowText;
                        ctrl.BackColor = SystemColors.Control;
                        }
                    else
                        {
                        ctrl.ForeColor = SystemColors.WindowText;
                        ctrl.BackColor = SystemColors.Window;
                        }
                    }
                }
            else
                {
                foreach (Control ctrl in pnl.Controls)
                    {
                    if (ctrl is Label)
                        {
                        ctrl.ForeColor = SystemColors.ControlDark;
                        ctrl.BackColor = SystemColors.Control;
                        }
                    else if (ctrl is TextBox)
                        {
                        ctrl.ForeColor = SystemColors.Control;
                        ctrl.BackColor = SystemColors.Control;
                        }
                    else
                        {
                        ctrl.ForeColor = SystemColors.ControlDark;
                        ctrl.BackColor = SystemColors.Control;
                        }
                    }
                }
            }

        /// <summary>
        /// Moves focus to the first box the current action uses each time the form is activated.
        /// </summary>
        private void FormParams_Activated(object sender, EventArgs e)
            {
            if (_ctrlNewRTUNumber.Enabled)
                {
                _ctrlNewRTUNumber.Focus();
                }
            else
                {
                _ctrlNewTagName.Focus();
                }
            }

        public void HideButtons()
            {
            btnCancel.Visible = false;
            btnOK.Visible = false;
            }

        /// <summary>
        /// Rename-only runs skip all checks, because their input has already passed pattern
        /// expansion. A blank IP address or port is accepted as "keep", but the RTU number must
        /// parse as a byte, so blank fails.
        /// </summary>
        public bool CheckInputValidation()
            {
            if (_Action != MultiAction.maSetNewTagName)
                {
                if (_ctrlNewRTUNumber.Enabled)
                    {
                    byte n = 0;
                    if (!byte.TryParse(_ctrlNewRTUNumber.Text, out n))
                        {
                        MessageBox.Show("New RTU Number is not a valid byte value!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                        }
                    }

                if (_ctrlNewIPAddress.Enabled && !string.IsNullOrEmpty(_ctrlNewIPAddress.Text))
                    {
                    if (!ValidationRules.IsIPAddressValid(_ctrlNewIPAddress.Text))
                        {
                        MessageBox.Show("New IP Address is not a valid!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                        }
                    }

                if (_ctrlNewTcpPort.Enabled)
                    {
                    int n = 0;
                    if (!string.IsNullOrEmpty(_ctrlNewTcpPort.Text) && !int.TryParse(_ctrlNewTcpPort.Text, out n))
                        {
                        MessageBox.Show("New TCP Port is not a valid integer value!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return false;
                        }
                    }
                }

            return true;
            }

        }
    }
