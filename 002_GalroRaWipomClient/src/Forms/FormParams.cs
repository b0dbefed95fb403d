/*
 * A modal dialog collects the parameters for a bulk operation on tags: a new RTU number, a new IP
 * address, a new TCP port and a tag-name pattern. Each constructor decides which panels are
 * enabled, and SetPanelEnable colours the controls to match. Editing the pattern rebuilds a
 * preview list, where GetNewTagName expands each selected tag's name and FindSameName keeps each
 * generated counter unique. On OK, btnOK_Click checks the enabled numeric and address fields, and
 * the caller then reads the results through the public properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using System.Text.RegularExpressions;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormParams : Form
    {
        /// <summary>
        /// Every known tag, used only by FindSameName to reject generated names that already exist.
        /// </summary>
        List<TagConfig> _AllTags;
        /// <summary>
        /// The selected tags, in the order that their new names appear in the preview and in
        /// NewTagNames.
        /// </summary>
        List<TagConfig> _Tags;
        /// <summary>
        /// The operation the dialog serves, which selects the validation in btnOK_Click.
        /// </summary>
        MultiAction _Action;

        /// <summary>
        /// The duplicate dialog, where the caller chooses whether the RTU panel and the IP/port
        /// panels are shown as enabled.
        /// </summary>
        public FormParams(List<TagConfig> allTags, List<TagConfig> selTags, bool rtuVisible, bool tcpVisible)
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

            // Prefills the IP and port fields only when all selected Type 14 tags agree, and
            // otherwise leaves the field blank and shows the info icon that explains why.
            if (tcpVisible)
            {
                string chIp = TestIPAddressChangeEnable();
                _ctrlNewIPAddress.Text = chIp != null ? chIp : "";
                _ctrlIconIP.Visible = chIp == null;

                int newPort = TestTcpPortChangeEnable();
                _ctrlNewTcpPort.Text = newPort >= 0 ? newPort.ToString() : "";
                _ctrlIconTcpPort.Visible = newPort < 0;
            }
            // Builds the initial preview from the designer's default pattern, because setting that
            // text in InitializeComponent happens before the TextChanged handler is attached.
            NewTagNamePatternChanged(null, null);
        }

        /// <summary>
        /// The multi-action dialog. It has one layout each for maSetNewRTU and maSetNewTagName, and
        /// any other action enables every panel but leaves the IP and port fields blank.
        /// </summary>
        public FormParams(MultiAction action, List<TagConfig> allTags, List<TagConfig> selTags)
        {
            InitializeComponent();

            _AllTags = allTags;
            _Tags = selTags;
            _Action = action;

            if (_Action == MultiAction.maSetNewRTU)
            {
                this.Text = "Set New RTU Number";
                SetPanelEnable(_ctrlRTUPanel, true);
                SetPanelEnable(_ctrlTagNamePanel, false);
                SetPanelEnable(_ctrlTagNamesPanel, false);
                SetPanelEnable(_ctrlIPPanel, false);
                SetPanelEnable(_ctrlTcpPortPanel, false);
                btnOK.Text = "OK";
                // The preview is never built in this mode, so NewTagNames returns an empty list.
                return;
            }

            if (_Action == MultiAction.maSetNewTagName)
            {
                this.Text = "Rename Tags";
                SetPanelEnable(_ctrlRTUPanel, false);
                SetPanelEnable(_ctrlTagNamePanel, true);
                SetPanelEnable(_ctrlTagNamesPanel, true);
                SetPanelEnable(_ctrlIPPanel, false);
                SetPanelEnable(_ctrlTcpPortPanel, false);
                btnOK.Text = "OK";
                NewTagNamePatternChanged(null, null);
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
            MessageBox.Show("Tags have different IP address. Keep this field blank to keep IP Address value or enter new one to replace it in all MB TCP tags."
                , Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void IconTcpPort_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Tags have different Modbus TCP port. Keep this field blank to keep Modbus TCP port value or enter new one to replace it in all MB TCP tags."
                , Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void IconNamePattern_Click(object sender, EventArgs e)
        {
            MessageBox.Show("Tag Name Pattern Description:\n\n"
                + "[N] - this placeholder will be replaced with whole current tag name.\n\n"
                + "[N5-10] - this placeholder will be replaced with characters starting from 5th character in current name till 10th (including).\n\n"
                + "[N5-] - this placeholder will be replaced with characters from 5th character till the end of tag name.\n\n"
                + "[N-10] - this placeholder will be replaced with characters from 1st character till the 5th (the same as [N1-5]].\n\n"
                + "[C] - this placeholder will be replaced with number starting from 1. "
                + "If this creates not unique name - counter will be increased by 1."
                , Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);

        }

        /// <summary>
        /// Returns the shared mbTcpRemoteAddr of the Type 14 tags in _Tags. It returns null when
        /// two of them differ or when none has Type 14.
        /// </summary>
        string TestIPAddressChangeEnable()
        {
            string firstAddress = null;
            foreach (var tag in _Tags)
            {
                if (tag.Type != 14) continue;

                if (firstAddress == null)
                    firstAddress = tag.mbTcpRemoteAddr;
                else if (tag.mbTcpRemoteAddr != firstAddress)
                {
                    firstAddress = null;
                    break;
                }
            }
            return firstAddress;
        }

        /// <summary>
        /// Returns the shared port of the Type 14 tags, using -1 as the sentinel for "differ" or
        /// "none found".
        /// </summary>
        int TestTcpPortChangeEnable()
        {
            int firstPort = -1;
            foreach (var tag in _Tags)
            {
                if (tag.Type != 14) continue;

                if (firstPort == -1)
                    firstPort = tag.mbTcpRemotePort;
                else if (tag.mbTcpRemotePort != firstPort)
                {
                    firstPort = -1;
                    break;
                }
            }
            return firstPort;
        }

        /// <summary>
        /// Control.Enabled is false while the parent panel is disabled, so this returns null in
        /// every mode whose RTU panel is off. When the panel is enabled, byte.Parse throws on text
        /// that btnOK_Click would have rejected.
        /// </summary>
        public byte? NewRTUNumner
        {
            get { return _ctrlNewRTUNumber.Enabled ? (byte?)byte.Parse(_ctrlNewRTUNumber.Text) : null; }
        }

        /// <summary>
        /// Returns null when the panel is disabled, and may return an empty string when the panel
        /// is enabled but the field was left blank.
        /// </summary>
        public string NewIPAddress
        {
            get { return _ctrlNewIPAddress.Enabled ? _ctrlNewIPAddress.Text : null; }
        }

        /// <summary>
        /// Returns null both when the panel is disabled and when the field is blank, so a caller
        /// cannot tell these two cases apart.
        /// </summary>
        public int? NewTcpPort
        {
            get { return _ctrlNewTcpPort.Enabled && !string.IsNullOrEmpty(_ctrlNewTcpPort.Text) ? (int?)int.Parse(_ctrlNewTcpPort.Text) : null; }
        }

        /// <summary>
        /// Returns a fresh copy of the preview list. If the last pattern failed to expand, the list
        /// is empty.
        /// </summary>
        public List<string> NewTagNames
        {
            get 
            {
                List<string> list = new List<string>();
                foreach (var item in _ctrlNewTagNames.Items)
                    list.Add((string)item);
                return list;
            }
        }

        /// <summary>
        /// Rename mode skips all field checks. Otherwise a blank RTU number fails, because
        /// byte.TryParse rejects "", while the IP and port fields may stay blank.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (_Action != MultiAction.maSetNewTagName)
            {
                if (_ctrlNewRTUNumber.Enabled)
                {
                    byte tmp = 0;
                    if (!byte.TryParse(_ctrlNewRTUNumber.Text, out tmp))
                    {
                        MessageBox.Show("New RTU Number is not a valid byte value!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (_ctrlNewIPAddress.Enabled && !string.IsNullOrEmpty(_ctrlNewIPAddress.Text))
                {
                    if (!ValidationRules.IsIPAddressValid(_ctrlNewIPAddress.Text))
                    {
                        MessageBox.Show("New IP Address is not a valid!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }
                if(_ctrlNewTcpPort.Enabled)
                {
                    int tmp = 0;
                    if (!string.IsNullOrEmpty(_ctrlNewTcpPort.Text))
                        if (!int.TryParse(_ctrlNewTcpPort.Text, out tmp))
                        {
                            MessageBox.Show("New TCP Port is not a valid integer value!", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                }
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Returns early on a blank pattern without clearing the list, so the previous preview
        /// stays. The list is cleared before the rebuild because FindSameName also checks names
        /// that have already been added. For example, with pattern "Tag[C]" and two selected tags,
        /// the first gets "Tag1" and the second finds "Tag1" in the list and becomes "Tag2".
        /// </summary>
        void NewTagNamePatternChanged(object sender, EventArgs e)
        {
            if (_ctrlNewTagName.Text.Trim() == "") return;

            _ctrlNewTagNames.Items.Clear();
            try
            {
                foreach (var tag in _Tags)
                {
                    string newName = GetNewTagName(tag.Name, _ctrlNewTagName.Text);
                    _ctrlNewTagNames.Items.Add(newName);
                }
            }
            catch
            {
                // Catches the exceptions thrown by int.Parse or Substring, for example [N0-3],
                // where iStart 0 gives Substring(-1).
                MessageBox.Show("New Tag Name pattern is bad. Cannot build new Tag Name(s).", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                _ctrlNewTagNames.Items.Clear();
            }
        }

        /// <summary>
        /// Each pass expands the first [N...] and then searches the rewritten string again.
        /// Afterwards only the first [C] is replaced, and the result is trimmed.
        /// </summary>
        string GetNewTagName(string old, string pattern)
        {
            var str = pattern;

            Regex r = new Regex("\\[N(\\d*-*\\d*)\\]");
            var m = r.Match(str);
            while (m.Success)
            {
                int iStart = 1;
                int iEnd = old.Length;

                // Group 1 always exists. Contents of one character or fewer, such as [N], [N5] or
                // [N-], keep the full range 1..Length.
                if (m.Groups.Count > 1)
                {
                    var gr = m.Groups[1].Captures[0].Value;
                    if (gr.Length > 1)
                    {
                        if (gr.StartsWith("-"))
                        {
                            iEnd = int.Parse(gr.Substring(1));
                        }
                        else if (gr.EndsWith("-"))
                        {
                            iStart = int.Parse(gr.Substring(0, gr.Length - 1));
                        }
                        else
                        {
                            // For "3-5" on "ABCDEFGHIJ", iStart is 3 and iEnd is 5, giving
                            // Substring(2, 3) = "CDE". Any further parts, as in "3-4-5", are
                            // ignored.
                            var vs = gr.Split('-');
                            iStart = int.Parse(vs[0]);
                            if (vs.Length > 1)
                            {
                                iEnd = int.Parse(vs[1]);
                            }
                        }
                    }
                }

                str = str.Remove(m.Index, m.Value.Length);
                var strName = old;
                // A start past the end inserts the whole old name. An end past the length or
                // before the start takes the tail from iStart: [N8-] on "ABCDEFGHIJ" gives "HIJ".
                if (iStart <= old.Length)
                {
                    if (iEnd > old.Length || iEnd < iStart)
                        strName = old.Substring(iStart - 1);
                    else
                        strName = old.Substring(iStart - 1, iEnd - iStart + 1);
                }

                str = str.Insert(m.Index, strName); 
                m = r.Match(str);
            }

            // [C]
            var i = str.IndexOf("[C]");
            if (i >= 0)
            {
                str = str.Remove(i, 3);
                int counter = 1;
                var s = str.Insert(i, counter.ToString());
                // Replaces the digits of the old counter in place, so a counter of 9 has its one
                // character removed and "10" inserted.
                while (FindSameName(s))
                {
                    var str1 = counter.ToString();
                    s = s.Remove(i, str1.Length);
                    counter++;
                    s = s.Insert(i, counter.ToString());
                }

                str = s;
            }

            return str.Trim();
        }

        /// <summary>
        /// The comparison is case-sensitive and ignores surrounding whitespace. It checks every
        /// existing tag and every name already in the preview.
        /// </summary>
        bool FindSameName(string theName)
        {
            foreach (var tag in _AllTags)
            {
                if (tag.Name.Trim() == theName.Trim())
                    return true;
            }
            foreach (var item in _ctrlNewTagNames.Items)
            {
                if (((string)item).Trim() == theName.Trim())
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Disabling the panel is what makes the child controls report Enabled false. The colours
        /// here only change how the controls look.
        /// </summary>
        void SetPanelEnable(Panel pnl, bool enable)
        {
            pnl.Enabled = enable;
            if (enable)
            {
                foreach (var ctrl in pnl.Controls)
                {
                    if(ctrl is Label)
                    {
                        ((Control)ctrl).ForeColor = SystemColors.WindowText;
                        ((Control)ctrl).BackColor = SystemColors.Control;
                    }
                    else
                    {
                        ((Control)ctrl).ForeColor = SystemColors.WindowText;
                        ((Control)ctrl).BackColor = SystemColors.Window;
                    }
                }
            }
            else
            {
                foreach (var ctrl in pnl.Controls)
                {
                    if (ctrl is Label)
                    {
                        ((Control)ctrl).ForeColor = SystemColors.ControlDark;
                        ((Control)ctrl).BackColor = SystemColors.Control;
                    }
                    else if (ctrl is TextBox)
                    {
                        ((Control)ctrl).ForeColor = SystemColors.Control;
                        ((Control)ctrl).BackColor = SystemColors.Control;
                    }
                    else
                    {
                        ((Control)ctrl).ForeColor = SystemColors.ControlDark;
                        ((Control)ctrl).BackColor = SystemColors.Control;
                    }
                }
            }
        }

        /// <summary>
        /// Focuses the RTU field when its panel is enabled, and otherwise the pattern field.
        /// </summary>
        private void FormParams_Activated(object sender, EventArgs e)
        {
            if (_ctrlNewRTUNumber.Enabled)
                _ctrlNewRTUNumber.Focus();
            else
                _ctrlNewTagName.Focus();
        }
    }
}
