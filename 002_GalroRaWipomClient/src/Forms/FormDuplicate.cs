/*
 * Makes copies of a device configuration's selected tags in one of two modes, chosen by the tab
 * control. On load it embeds a FormDuplicateTags sub-form in the first tab. It also seeds the
 * multi-copy control with the RTU, IP and port values the selected tags share. Every CopiesChange
 * rebuilds a preview list with one group per source tag. Duplicate reads either the sub-form or
 * those preview rows, adds each new tag to the configuration, asks the main form to sync it and
 * then refreshes the main tag list.
 */
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    public class FormDuplicate : Form
    {
        /// <summary>
        /// Tag type codes compared with TagConfig.Type: type 14 tags also carry a remote address
        /// and port, while type 6 tags only add their RTU number in GetCommon.
        /// </summary>
        private const int TagTypeModbusTcp = 14;
        private const int TagTypeModbusRtu = 6;

        private readonly FormMain _Gui;
        private readonly DeviceConfiguration _DevCfg;
        /// <summary>
        /// _AllTags is the configuration's own list and goes to the sub-form; _Tags holds the
        /// selected sources, whose order matches paramForm.NewTagNames and the preview groups.
        /// </summary>
        private List<TagConfig> _AllTags;
        private List<TagConfig> _Tags;
        private bool _rtuVisible;
        private bool _tcpVisible;

        /// <summary>
        /// Returns the sub-form that FormDuplicate_Load adds as the tab's first control; it is null
        /// before Load runs.
        /// </summary>
        public FormDuplicateTags paramForm
        {
            get
            {
                if (tabSimpleDuplication.Controls.Count > 0)
                    return tabSimpleDuplication.Controls[0] as FormDuplicateTags;
                return null;
            }
        }

        public FormDuplicate()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Stores references only; the sub-form and the source entity are built in
        /// FormDuplicate_Load.
        /// </summary>
        public FormDuplicate(FormMain Gui, DeviceConfiguration DevCfg, List<TagConfig> selTags, bool rtuVisible, bool tcpVisible)
        {
            InitializeComponent();
            _Gui = Gui;
            _DevCfg = DevCfg;
            _AllTags = DevCfg.Tags;
            _Tags = selTags;
            _rtuVisible = rtuVisible;
            _tcpVisible = tcpVisible;
        }

        /// <summary>
        /// Collects the distinct values over the tags and outputs one only when exactly one exists,
        /// else an empty string. For example, RTUs 3,3,5 give "" and RTUs 3,3 give "3"; if no tag
        /// is type 6 or 14, all three outputs are empty.
        /// </summary>
        void GetCommon(List<TagConfig> Tags, out string sRtu, out string sIp, out string sPort)
        {
            var rtu = new List<byte>();
            var ip = new List<string>();
            var port = new List<int>();
            foreach (var t in Tags)
            {
                if ((t.Type == TagTypeModbusTcp) || (t.Type == TagTypeModbusRtu))
                {
                    if (!rtu.Contains(t.mbRtu))
                        rtu.Add(t.mbRtu);
                }
                if (t.Type == TagTypeModbusTcp)
                {
                    if (!ip.Contains(t.mbTcpRemoteAddr))
                        ip.Add(t.mbTcpRemoteAddr);
                    if (!port.Contains(t.mbTcpRemotePort))
                        port.Add(t.mbTcpRemotePort);
                }
            }
            sRtu = rtu.Count() == 1 ? rtu[0].ToString() : "";
            sIp = ip.Count() == 1 ? ip[0] : "";
            sPort = port.Count() == 1 ? port[0].ToString() : "";
        }

        private void FormDuplicate_Load(object sender, EventArgs e)
        {
            var subFrm = new FormDuplicateTags(_AllTags, _Tags, _rtuVisible, _tcpVisible);
            // A Form must stop being top-level before it can sit inside a control; adding it to
            // the empty tab puts it at index 0, where paramForm finds it.
            subFrm.TopLevel = false;
            subFrm.FormBorderStyle = FormBorderStyle.None;
            subFrm.Dock = DockStyle.Fill;
            subFrm.Parent = tabSimpleDuplication;
            tabSimpleDuplication.Controls.Add(subFrm);
            subFrm.Show();
            subFrm.HideButtons();
            string sRtu = "";
            string sIp = "";
            string sPort = "";
            GetCommon(_Tags, out sRtu, out sIp, out sPort);
            // "[N]" in Name is replaced by each source tag's name in RefreshGeneratings; an empty
            // RTU, IP or port in a copy means the source tag keeps its own value.
            _ctrlDuplications.SourceEntity = new CopyEntity { Name = "[N]-Copy ", RTU = sRtu, IPAddr = sIp, Port = sPort, RtuEnable = _rtuVisible, IPEnable = _tcpVisible };
        }

        /// <summary>
        /// Builds one group per selected tag and one row per copy in each group, holding the name,
        /// RTU, address and port. A disabled field gives an empty cell, which DoDuplicate reads as
        /// "keep the source value". For example, tag "Pump" with copy name "[N]-Copy 1" and an
        /// empty enabled RTU gives the row "Pump-Copy 1" with Pump's own mbRtu.
        /// </summary>
        private void RefreshGeneratings()
        {
            _ctrlNewTagsList.Groups.Clear();
            foreach (var tag in _Tags)
            {
                var grpItem = new ListViewGroup() { Tag = tag, Header = string.Format("'{0}' duplications", tag.Name) };
                _ctrlNewTagsList.Groups.Add(grpItem);
            }
            _ctrlNewTagsList.Items.Clear();
            int iGroup = 0;
            foreach (var tag in _Tags)
            {
                // Groups were added in _Tags order, so the running index pairs each tag with its
                // own group.
                var group = _ctrlNewTagsList.Groups[iGroup++];
                foreach (var copy in _ctrlDuplications.Copies)
                {
                    var name = copy.Name.Replace("[N]", tag.Name);
                    var rtu = copy.RtuEnable ? string.IsNullOrEmpty(copy.RTU) ? tag.mbRtu.ToString() : copy.RTU : "";
                    var ip = copy.IPEnable ? string.IsNullOrEmpty(copy.IPAddr) ? tag.mbTcpRemoteAddr : copy.IPAddr : "";
                    var port = copy.IPEnable ? string.IsNullOrEmpty(copy.Port) ? tag.mbTcpRemotePort.ToString() : copy.Port : "";
                    var lvi = new ListViewItem() { Text = name, Group = @group };
                    lvi.SubItems.Add(rtu);
                    lvi.SubItems.Add(ip);
                    lvi.SubItems.Add(port);
                    _ctrlNewTagsList.Items.Add(lvi);
                }
            }
        }

        private void DoDuplicate()
        {
            // Index 0 is the Simple Duplication tab; its values come from the embedded sub-form.
            if (_ctrlOptions.SelectedIndex == 0)
            {
                if (!paramForm.CheckInputValidation())
                    return;
                for (var i = 0; i < _Tags.Count; i++)
                {
                    var tag = _Tags[i];
                    var newTag = new TagConfig(tag);
                    if (paramForm.NewRTUNumner.HasValue) newTag.mbRtu = paramForm.NewRTUNumner.Value;
                    if (!string.IsNullOrEmpty(paramForm.NewIPAddress) && (newTag.Type == TagTypeModbusTcp))
                        newTag.mbTcpRemoteAddr = paramForm.NewIPAddress;
                    if (paramForm.NewTcpPort.HasValue && (newTag.Type == TagTypeModbusTcp))
                        newTag.mbTcpRemotePort = paramForm.NewTcpPort.Value;
                    // NewTagNames is read at index i, so it must hold at least one name per
                    // selected tag, in the same order.
                    newTag.Name = paramForm.NewTagNames[i];
                    // A non-negative offset is replaced with the configuration's next free offset
                    // rather than reusing the source's; a negative one is kept as copied.
                    if (tag.VirtualRegisterOffset >= 0)
                        newTag.VirtualRegisterOffset = _DevCfg.NextVirtualRegisterOffset;

                    _DevCfg.AddTag(newTag);
                    _Gui.AutoSyncChanges(WrtuCfgSyncActions.AddTag, newTag.Id);
                }
                // Each tag is synced as it is added; the main list is refreshed once after the
                // loop.
                _Gui.UpdateTagsList(-1);
                return;
            }
            // Multi mode: each group's Tag is the source TagConfig set by RefreshGeneratings, and
            // cells 1 to 3 of a row hold RTU, address and port.
            int count = 0;
            foreach (ListViewGroup group in _ctrlNewTagsList.Groups)
            {
                var tag = (TagConfig)group.Tag;
                foreach (ListViewItem lvi in group.Items)
                {
                    // _DevCfg.Tags grows as tags are added, so a second row with an already-used
                    // generated name is also skipped.
                    if (_DevCfg.Tags.Where(o => o.Name == lvi.Text).Count() > 0)
                    {
                        MessageBox.Show(string.Format("Tag Name '{0} is not unique. Skipped.", lvi.Text), this.Text,
                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                        continue;
                    }
                    var newTag = new TagConfig(tag);
                    if (tag.VirtualRegisterOffset >= 0)
                        newTag.VirtualRegisterOffset = _DevCfg.NextVirtualRegisterOffset;
                    newTag.Name = lvi.Text;
                    // An empty cell keeps the copied value; a filled cell is parsed from its text.
                    if (!string.IsNullOrEmpty(lvi.SubItems[1].Text))
                        newTag.mbRtu = Byte.Parse(lvi.SubItems[1].Text);
                    if (!string.IsNullOrEmpty(lvi.SubItems[2].Text) && (newTag.Type == TagTypeModbusTcp))
                        newTag.mbTcpRemoteAddr = lvi.SubItems[2].Text;
                    if (!string.IsNullOrEmpty(lvi.SubItems[3].Text) && (newTag.Type == TagTypeModbusTcp))
                        newTag.mbTcpRemotePort = Int32.Parse(lvi.SubItems[3].Text);
                    _DevCfg.AddTag(newTag);
                    _Gui.AutoSyncChanges(WrtuCfgSyncActions.AddTag, newTag.Id);
                    count++;
                }
            }
            _Gui.UpdateTagsList(-1);
            // Rows skipped for duplicate names leave count below the total row count, which
            // triggers this notice.
            if (count<_ctrlNewTagsList.Items.Count)
                MessageBox.Show("Not all duplications be finished.");
        }

        private void _ctrlDuplications_CopiesChange(object sender, EventArgs e)
        {
            RefreshGeneratings();
        }

        private void _btnDuplicate_Click(object sender, EventArgs e)
        {
            DoDuplicate();
        }

        private void _btnDuplicateClose_Click(object sender, EventArgs e)
        {
            // DoDuplicate would return quietly on invalid input, but Close would still run; this
            // check keeps the dialog open instead.
            if (_ctrlOptions.SelectedIndex == 0 && !paramForm.CheckInputValidation())
                return;
            DoDuplicate();
            Close();
        }

        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this._ctrlOptions = new System.Windows.Forms.TabControl();
            this.tabSimpleDuplication = new System.Windows.Forms.TabPage();
            this.tabMultiDuplication = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this._ctrlDuplications = new GalroRa.WipomClient.UCMultiCopies();
            this.label3 = new System.Windows.Forms.Label();
            this._ctrlNewTagsList = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this._btnDuplicateClose = new System.Windows.Forms.Button();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnDuplicate = new System.Windows.Forms.Button();
            this._ctrlOptions.SuspendLayout();
            this.tabMultiDuplication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // _ctrlOptions
            // 
            this._ctrlOptions.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlOptions.Controls.Add(this.tabSimpleDuplication);
            this._ctrlOptions.Controls.Add(this.tabMultiDuplication);
            this._ctrlOptions.Location = new System.Drawing.Point(0, 0);
            this._ctrlOptions.Name = "_ctrlOptions";
            this._ctrlOptions.SelectedIndex = 0;
            this._ctrlOptions.Size = new System.Drawing.Size(887, 636);
            this._ctrlOptions.TabIndex = 0;
            // 
            // tabSimpleDuplication
            // 
            this.tabSimpleDuplication.BackColor = System.Drawing.SystemColors.Control;
            this.tabSimpleDuplication.Location = new System.Drawing.Point(4, 25);
            this.tabSimpleDuplication.Name = "tabSimpleDuplication";
            this.tabSimpleDuplication.Padding = new System.Windows.Forms.Padding(3);
            this.tabSimpleDuplication.Size = new System.Drawing.Size(879, 607);
            this.tabSimpleDuplication.TabIndex = 0;
            this.tabSimpleDuplication.Text = "Simple Duplication";
            // 
            // tabMultiDuplication
            // 
            this.tabMultiDuplication.BackColor = System.Drawing.SystemColors.Control;
            this.tabMultiDuplication.Controls.Add(this.splitContainer1);
            this.tabMultiDuplication.Location = new System.Drawing.Point(4, 25);
            this.tabMultiDuplication.Name = "tabMultiDuplication";
            this.tabMultiDuplication.Padding = new System.Windows.Forms.Padding(3);
            this.tabMultiDuplication.Size = new System.Drawing.Size(879, 607);
            this.tabMultiDuplication.TabIndex = 1;
            this.tabMultiDuplication.Text = "Multi Duplication";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this._ctrlDuplications);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.splitContainer1.Panel2.Controls.Add(this.label3);
            this.splitContainer1.Panel2.Controls.Add(this._ctrlNewTagsList);
            this.splitContainer1.Panel2MinSize = 200;
            this.splitContainer1.Size = new System.Drawing.Size(873, 601);
            this.splitContainer1.SplitterDistance = 397;
            this.splitContainer1.TabIndex = 2;
            // 
            // _ctrlDuplications
            // 
            this._ctrlDuplications.AutoSize = true;
            this._ctrlDuplications.Dock = System.Windows.Forms.DockStyle.Fill;
            this._ctrlDuplications.Location = new System.Drawing.Point(0, 0);
            this._ctrlDuplications.Name = "_ctrlDuplications";
            this._ctrlDuplications.Size = new System.Drawing.Size(873, 397);
            this._ctrlDuplications.SourceEntity = null;
            this._ctrlDuplications.TabIndex = 1;
            this._ctrlDuplications.CopiesChange += new GalroRa.WipomClient.UCMultiCopies.CopiesChangeHandle(this._ctrlDuplications_CopiesChange);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.SystemColors.Control;
            this.label3.Location = new System.Drawing.Point(5, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(170, 16);
            this.label3.TabIndex = 11;
            this.label3.Text = "New Tags to be generated:";
            // 
            // _ctrlNewTagsList
            // 
            this._ctrlNewTagsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._ctrlNewTagsList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this._ctrlNewTagsList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this._ctrlNewTagsList.HideSelection = false;
            this._ctrlNewTagsList.Location = new System.Drawing.Point(0, 30);
            this._ctrlNewTagsList.Name = "_ctrlNewTagsList";
            this._ctrlNewTagsList.Size = new System.Drawing.Size(873, 246);
            this._ctrlNewTagsList.TabIndex = 2;
            this._ctrlNewTagsList.UseCompatibleStateImageBehavior = false;
            this._ctrlNewTagsList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Tag Name";
            this.columnHeader1.Width = 181;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "RTU";
            this.columnHeader2.Width = 75;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "TCP Address";
            this.columnHeader3.Width = 239;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "IP Port";
            this.columnHeader4.Width = 150;
            // 
            // _btnDuplicateClose
            // 
            this._btnDuplicateClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDuplicateClose.Location = new System.Drawing.Point(582, 642);
            this._btnDuplicateClose.Name = "_btnDuplicateClose";
            this._btnDuplicateClose.Size = new System.Drawing.Size(189, 25);
            this._btnDuplicateClose.TabIndex = 1006;
            this._btnDuplicateClose.Text = "Duplicate && Close";
            this._btnDuplicateClose.UseVisualStyleBackColor = true;
            this._btnDuplicateClose.Click += new System.EventHandler(this._btnDuplicateClose_Click);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnCancel.CausesValidation = false;
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(783, 642);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(84, 25);
            this._btnCancel.TabIndex = 1004;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnDuplicate
            // 
            this._btnDuplicate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._btnDuplicate.Location = new System.Drawing.Point(419, 642);
            this._btnDuplicate.Name = "_btnDuplicate";
            this._btnDuplicate.Size = new System.Drawing.Size(152, 25);
            this._btnDuplicate.TabIndex = 1005;
            this._btnDuplicate.Text = "Duplicate";
            this._btnDuplicate.UseVisualStyleBackColor = true;
            this._btnDuplicate.Click += new System.EventHandler(this._btnDuplicate_Click);
            // 
            // FormDuplicate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(887, 673);
            this.Controls.Add(this._btnDuplicateClose);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this._btnDuplicate);
            this.Controls.Add(this._ctrlOptions);
            this.Name = "FormDuplicate";
            this.Text = "FormDuplicate";
            this.Load += new System.EventHandler(this.FormDuplicate_Load);
            this._ctrlOptions.ResumeLayout(false);
            this.tabMultiDuplication.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion Windows Form Designer generated code

        private System.Windows.Forms.TabControl _ctrlOptions;
        private System.Windows.Forms.TabPage tabSimpleDuplication;
        private System.Windows.Forms.TabPage tabMultiDuplication;
        private System.Windows.Forms.Button _btnDuplicateClose;
        private System.Windows.Forms.Button _btnCancel;
        private System.Windows.Forms.Button _btnDuplicate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Its CopiesChange event is wired in InitializeComponent to rebuild the preview list.
        /// </summary>
        private UCMultiCopies _ctrlDuplications;
        private System.Windows.Forms.ListView _ctrlNewTagsList;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
    }
}
