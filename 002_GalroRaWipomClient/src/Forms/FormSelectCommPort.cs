/*
 * Windows Forms dialog in which the user picks a Modbus RTU serial port or a Modbus TCP address
 * and then opens a WipomDevice on it. OnLoad fills the TCP list from Cfg and the port list from
 * Program.DetectCommPorts. The radio handlers switch the page and ConnectionType, and the list
 * handlers feed ComPortName or the address box and enable Next. Next_OnClick builds the device;
 * for TCP it also reads device info to refresh or add the entry in Cfg.IPAddressList, then closes
 * with OK. Cfg must be assigned before the form loads, and callers read DeviceClient, ComPortName
 * and IPAddress afterwards.
 */
using System;
using System.Windows.Forms;
using GalroRa.Wipom;
using System.Linq;
using GalroRa.WipomClient;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
    public class FormSelectCommPort : Form
    {
        /// <summary>
        /// Member order matters: RTU is 0 and TCP is 1, and OnLoad compares these values with the
        /// integer Cfg.ConnectionType.
        /// </summary>
        private enum ConnType { RTU, TCP };

        public FormSelectCommPort()
        {
            InitializeComponent();

            DeviceClient = null;
            ComPortName = null;
            IPAddress = null;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            // remove tab header
            tabCommTypes.Appearance = TabAppearance.FlatButtons;
            // A one-pixel item height in Fixed size mode hides the tab headers, so pages change
            // only through the radio buttons.
            tabCommTypes.ItemSize = new System.Drawing.Size(0, 1);
            tabCommTypes.SizeMode = TabSizeMode.Fixed;

            IPAddress = Cfg.IPAddress;
            _ctrlIPAddress.Text = IPAddress;
            _ctrlIPAddresses.Items.Clear();
            foreach (var al in Cfg.IPAddressList)
            {
                ListViewItem item = new ListViewItem() { Tag = al, Text = al.Name };
                item.SubItems.Add(string.Format("{0}", al.DeviceName));
                item.SubItems.Add(string.Format("{0}", al.DeviceID));
                _ctrlIPAddresses.Items.Add(item);
            }
            _ctrlShowOnlyWrtuCompatiblePorts.Checked = true;
            DetectCommPorts();
            // The connection type chosen last time (Cfg.ConnectionType) is offered again.
            radioTCP.Checked = Cfg.ConnectionType == (int)ConnType.TCP;
        }

        private void Next_OnClick(object sender, EventArgs e)
        {
            try
            {
                DeviceClient = new WipomDevice();
                // ConnectionType is set only by the radio handlers; at its default of RTU it
                // matches radioRTU, which starts checked.
                switch (ConnectionType)
                {
                    case ConnType.RTU: DeviceClient.InitWithPortName(ComPortName); break;
                    // The address comes from the text box at click time, whether it was typed or
                    // copied from a selected list row.
                    case ConnType.TCP: IPAddress = _ctrlIPAddress.Text; DeviceClient.InitWithTCPAddr(IPAddress); break;
                }

                if (ConnectionType == ConnType.TCP)
                {
                    // found stays true only when no list row's Name equals the typed address, and
                    // in that case a new entry is added.
                    bool found = true;
                    for (int i = 0; i < _ctrlIPAddresses.Items.Count; i++)
                    {
                        if (((ConnectionItem)_ctrlIPAddresses.Items[i].Tag).Name == _ctrlIPAddress.Text)
                        {
                            try
                            {
                                // A failed read is swallowed, and the matched row still counts as
                                // present, so the connection is kept with the row's old data.
                                var info = DeviceClient.ReadDeviceInfo();
                                var item = new ConnectionItem() { Name = _ctrlIPAddress.Text, DeviceName = info.Name, DeviceID = info.DeviceSerial };
                                // Every Cfg entry with the same Name is updated, including
                                // duplicates.
                                for (int x = 0; x < Cfg.IPAddressList.Count; x++)
                                {
                                    if (Cfg.IPAddressList[x].Name == item.Name)
                                    {
                                        Cfg.IPAddressList[x].DeviceName = info.Name;
                                        Cfg.IPAddressList[x].DeviceID = info.DeviceSerial;
                                    }
                                }
                                // Only the Tag is replaced; the row's displayed sub-items keep
                                // their earlier text.
                                _ctrlIPAddresses.Items[i].Tag = item;
                            }
                            catch
                            {

                            }
                            found = false;
                            break;
                        }
                    }
                    if (found)
                    {
                        try
                        {
                            var info = DeviceClient.ReadDeviceInfo();
                            var item = new ConnectionItem() { Name = _ctrlIPAddress.Text, DeviceName = info.Name, DeviceID = info.DeviceSerial };
                            // The address is saved to Cfg and the list only if ReadDeviceInfo
                            // succeeded.
                            Cfg.IPAddressList.Add(item);
                            ListViewItem nitem = item.GetIPAddressListItem();
                            _ctrlIPAddresses.Items.Add(nitem);
                        }
                        catch
                        {

                        }
                    }
                }
            }
            catch
            {
                // Any exception from the constructor or the Init calls lands here; DeviceClient is
                // cleared, and the dialog stays open for another try.
                DeviceClient = null;
                MessageBox.Show("Cannot establish connection.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Assigning DialogResult closes the modal dialog.
            DialogResult = DialogResult.OK;
        }

        private void DetectCommPorts()
        {
            string[] ports = Program.DetectCommPorts(_ctrlShowOnlyWrtuCompatiblePorts.Checked);

            // BeginUpdate and EndUpdate suppress redrawing while the list is rebuilt.
            _ctrlCommPorts.BeginUpdate();

            _ctrlCommPorts.Items.Clear();
            // With no ports Next is disabled; later selections re-enable it through
            // PortsList_OnIndexChanged.
            if (ports.Length != 0)
            {
                foreach (string p in ports)
                {
                    var item = new ConnectionItem() { Name = p };
                    _ctrlCommPorts.Items.Add(item.GetSerialPortListItem());
                }
                // select the first port
                if (!ports.Contains(ComPortName)) _ctrlCommPorts.Items[0].Selected = true;
                else
                {
                    // The earlier port is reselected, which raises PortsList_OnIndexChanged. For
                    // ports {"COM3","COM5"}, a ComPortName of "COM5" selects COM5, and a null one
                    // selects COM3.
                    ListViewItem item = _ctrlCommPorts.FindItemWithText(ComPortName);
                    if (item != null) item.Selected = true;
                }
            }
            else _btnNext.Enabled = false;

            _ctrlCommPorts.EndUpdate();
        }

        #region Event handlers

        private void OnRTU_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being checked and the one being cleared;
            // only the checked one acts.
            if ((sender as RadioButton).Checked)
            {
                // Ports are rescanned each time RTU is chosen.
                DetectCommPorts();
                tabCommTypes.SelectedTab = tabRTU;
                ConnectionType = ConnType.RTU;
            }
        }

        private void OnTCP_CheckedChanged(object sender, EventArgs e)
        {
            if ((sender as RadioButton).Checked)
            {
                tabCommTypes.SelectedTab = tabTCP;
                ConnectionType = ConnType.TCP;
            }
        }

        private void OnlIPAddress_Validated(object sender, EventArgs e)
        {
            // Next is enabled once the address box loses focus, without checking its content.
            _btnNext.Enabled = true;
        }

        private void Cancel_OnClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void ShowCompitibleWrtuPorts_OnCheckedChanged(object sender, EventArgs e)
        {
            DetectCommPorts();
        }

        private void PortsList_OnIndexChanged(object sender, EventArgs e)
        {
            if (_ctrlCommPorts.SelectedItems.Count == 0)
            {
                _btnNext.Enabled = false;
                return;
            }

            ListViewItem item = _ctrlCommPorts.SelectedItems[0];
            // The cast relies on every row's Tag holding a ConnectionItem.
            ComPortName = ((ConnectionItem)item.Tag).Name;
            _btnNext.Enabled = true;
        }

        private void IPAddressList_OnIndexChanged(object sender, EventArgs e)
        {
            if (_ctrlIPAddresses.SelectedItems.Count == 0)
            {
                _btnNext.Enabled = false;
                // Clearing the box leaves Next disabled until an address is entered or chosen.
                _ctrlIPAddress.Clear();
                return;
            }

            ListViewItem item = _ctrlIPAddresses.SelectedItems[0];
            _ctrlIPAddress.Text = ((ConnectionItem)item.Tag).Name;
            // A stored entry with an empty Name cannot be used to connect.
            if (_ctrlIPAddress.Text == null || _ctrlIPAddress.Text == "")
            {
                _btnNext.Enabled = false;
                return;
            }

            _btnNext.Enabled = true;
        }


        #endregion

        #region Properties

        private ConnType ConnectionType;

        /// <summary>
        /// Set only by Next_OnClick, and left null after cancel or a failed connection.
        /// </summary>
        public WipomDevice DeviceClient; // established connections

        public string ComPortName;
        public string IPAddress;
        /// <summary>
        /// Must be set by the caller before the form is shown, since OnLoad reads it.
        /// </summary>
        public Config Cfg;
        #endregion

        #region Designer

        private System.ComponentModel.IContainer components = null;
        private IPAddressControlLib.IPAddressControl _ctrlIPAddress;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader6;
        private Label label4;
        private ListView _ctrlIPAddresses;
        private ColumnHeader columnHeader8;
        private TabPage tabRTU;
        private CheckBox _ctrlShowOnlyWrtuCompatiblePorts;
        private ListView _ctrlCommPorts;
        private ColumnHeader columnHeader2;
        private TabPage tabTCP;
        private TabControl tabCommTypes;
        private GroupBox groupBox2;
        private RadioButton radioRTU;
        private RadioButton radioTCP;
        private Button _btnCancel;
        private Label label2;
        private Label label1;
        private PictureBox pictureBox1;
        private Button _btnNext;
        private Label label3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSelectCommPort));
            this._ctrlIPAddress = new IPAddressControlLib.IPAddressControl();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.label4 = new Label();
            this._ctrlIPAddresses = new ListView();
            this.columnHeader8 = new ColumnHeader();
            this.tabRTU = new TabPage();
            this._ctrlShowOnlyWrtuCompatiblePorts = new CheckBox();
            this._ctrlCommPorts = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.tabTCP = new TabPage();
            this.tabCommTypes = new TabControl();
            this.groupBox2 = new GroupBox();
            this.radioRTU = new RadioButton();
            this.radioTCP = new RadioButton();
            this._btnCancel = new Button();
            this.label2 = new Label();
            this.label1 = new Label();
            this.pictureBox1 = new PictureBox();
            this._btnNext = new Button();
            this.label3 = new Label();
            this.tabRTU.SuspendLayout();
            this.tabTCP.SuspendLayout();
            this.tabCommTypes.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // _ctrlIPAddress
            // 
            this._ctrlIPAddress.AllowInternalTab = false;
            this._ctrlIPAddress.AutoHeight = true;
            this._ctrlIPAddress.BackColor = System.Drawing.SystemColors.Window;
            this._ctrlIPAddress.BorderStyle = BorderStyle.Fixed3D;
            this._ctrlIPAddress.Cursor = Cursors.IBeam;
            this._ctrlIPAddress.Location = new System.Drawing.Point(69, 6);
            this._ctrlIPAddress.Margin = new Padding(4);
            this._ctrlIPAddress.MinimumSize = new System.Drawing.Size(87, 20);
            this._ctrlIPAddress.Name = "_ctrlIPAddress";
            this._ctrlIPAddress.ReadOnly = false;
            this._ctrlIPAddress.Size = new System.Drawing.Size(148, 20);
            this._ctrlIPAddress.TabIndex = 31;
            this._ctrlIPAddress.Text = "...";
            this._ctrlIPAddress.Validated += new EventHandler(this.OnlIPAddress_Validated);
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Device Name";
            this.columnHeader7.Width = 125;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "IP Address";
            this.columnHeader6.Width = 125;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(5, 6);
            this.label4.Margin = new Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(60, 13);
            this.label4.TabIndex = 33;
            this.label4.Text = "IP address:";
            // 
            // _ctrlIPAddresses
            // 
            this._ctrlIPAddresses.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader8});
            this._ctrlIPAddresses.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlIPAddresses.FullRowSelect = true;
            this._ctrlIPAddresses.Location = new System.Drawing.Point(5, 29);
            this._ctrlIPAddresses.MultiSelect = false;
            this._ctrlIPAddresses.Name = "_ctrlIPAddresses";
            this._ctrlIPAddresses.Size = new System.Drawing.Size(481, 178);
            this._ctrlIPAddresses.TabIndex = 32;
            this._ctrlIPAddresses.UseCompatibleStateImageBehavior = false;
            this._ctrlIPAddresses.View = View.Details;
            this._ctrlIPAddresses.SelectedIndexChanged += new EventHandler(this.IPAddressList_OnIndexChanged);
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Device ID";
            this.columnHeader8.Width = 300;
            // 
            // tabRTU
            // 
            this.tabRTU.Controls.Add(this._ctrlShowOnlyWrtuCompatiblePorts);
            this.tabRTU.Controls.Add(this._ctrlCommPorts);
            this.tabRTU.Location = new System.Drawing.Point(4, 22);
            this.tabRTU.Margin = new Padding(2);
            this.tabRTU.Name = "tabRTU";
            this.tabRTU.Padding = new Padding(2);
            this.tabRTU.Size = new System.Drawing.Size(491, 209);
            this.tabRTU.TabIndex = 0;
            this.tabRTU.Text = "tabPage1";
            this.tabRTU.UseVisualStyleBackColor = true;
            // 
            // _ctrlShowOnlyWrtuCompatiblePorts
            // 
            this._ctrlShowOnlyWrtuCompatiblePorts.AutoSize = true;
            this._ctrlShowOnlyWrtuCompatiblePorts.Location = new System.Drawing.Point(5, 6);
            this._ctrlShowOnlyWrtuCompatiblePorts.Name = "_ctrlShowOnlyWrtuCompatiblePorts";
            this._ctrlShowOnlyWrtuCompatiblePorts.Size = new System.Drawing.Size(219, 17);
            this._ctrlShowOnlyWrtuCompatiblePorts.TabIndex = 25;
            this._ctrlShowOnlyWrtuCompatiblePorts.Text = "Show only WiPOM compatible COM ports";
            this._ctrlShowOnlyWrtuCompatiblePorts.UseVisualStyleBackColor = true;
            this._ctrlShowOnlyWrtuCompatiblePorts.CheckedChanged += new EventHandler(this.ShowCompitibleWrtuPorts_OnCheckedChanged);
            // 
            // _ctrlCommPorts
            // 
            this._ctrlCommPorts.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader2});
            this._ctrlCommPorts.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._ctrlCommPorts.FullRowSelect = true;
            this._ctrlCommPorts.Location = new System.Drawing.Point(5, 29);
            this._ctrlCommPorts.Name = "_ctrlCommPorts";
            this._ctrlCommPorts.Size = new System.Drawing.Size(481, 178);
            this._ctrlCommPorts.TabIndex = 18;
            this._ctrlCommPorts.UseCompatibleStateImageBehavior = false;
            this._ctrlCommPorts.View = View.Details;
            this._ctrlCommPorts.SelectedIndexChanged += new EventHandler(this.PortsList_OnIndexChanged);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "COM Port";
            this.columnHeader2.Width = 138;
            // 
            // tabTCP
            // 
            this.tabTCP.Controls.Add(this.label4);
            this.tabTCP.Controls.Add(this._ctrlIPAddresses);
            this.tabTCP.Controls.Add(this._ctrlIPAddress);
            this.tabTCP.Location = new System.Drawing.Point(4, 22);
            this.tabTCP.Margin = new Padding(2);
            this.tabTCP.Name = "tabTCP";
            this.tabTCP.Padding = new Padding(2);
            this.tabTCP.Size = new System.Drawing.Size(491, 209);
            this.tabTCP.TabIndex = 1;
            this.tabTCP.Text = "tabPage2";
            this.tabTCP.UseVisualStyleBackColor = true;
            // 
            // tabCommTypes
            // 
            this.tabCommTypes.Controls.Add(this.tabRTU);
            this.tabCommTypes.Controls.Add(this.tabTCP);
            this.tabCommTypes.Location = new System.Drawing.Point(154, 136);
            this.tabCommTypes.Margin = new Padding(2);
            this.tabCommTypes.Name = "tabCommTypes";
            this.tabCommTypes.SelectedIndex = 0;
            this.tabCommTypes.Size = new System.Drawing.Size(499, 235);
            this.tabCommTypes.TabIndex = 38;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioRTU);
            this.groupBox2.Controls.Add(this.radioTCP);
            this.groupBox2.Location = new System.Drawing.Point(16, 136);
            this.groupBox2.Margin = new Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(134, 90);
            this.groupBox2.TabIndex = 37;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Connection type";
            // 
            // radioRTU
            // 
            this.radioRTU.AutoSize = true;
            this.radioRTU.Checked = true;
            this.radioRTU.Location = new System.Drawing.Point(14, 20);
            this.radioRTU.Margin = new Padding(2);
            this.radioRTU.Name = "radioRTU";
            this.radioRTU.Size = new System.Drawing.Size(89, 17);
            this.radioRTU.TabIndex = 27;
            this.radioRTU.TabStop = true;
            this.radioRTU.Text = "Modbus RTU";
            this.radioRTU.UseVisualStyleBackColor = true;
            this.radioRTU.CheckedChanged += new EventHandler(this.OnRTU_CheckedChanged);
            // 
            // radioTCP
            // 
            this.radioTCP.AutoSize = true;
            this.radioTCP.Location = new System.Drawing.Point(14, 44);
            this.radioTCP.Margin = new Padding(2);
            this.radioTCP.Name = "radioTCP";
            this.radioTCP.Size = new System.Drawing.Size(87, 17);
            this.radioTCP.TabIndex = 28;
            this.radioTCP.Text = "Modbus TCP";
            this.radioTCP.UseVisualStyleBackColor = true;
            this.radioTCP.CheckedChanged += new EventHandler(this.OnTCP_CheckedChanged);
            // 
            // _btnCancel
            // 
            this._btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._btnCancel.Location = new System.Drawing.Point(13, 379);
            this._btnCancel.Margin = new Padding(2);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 32;
            this._btnCancel.Text = "Cancel";
            this._btnCancel.UseVisualStyleBackColor = true;
            this._btnCancel.Click += new EventHandler(this.Cancel_OnClick);
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Arial", 14.25F);
            this.label2.Location = new System.Drawing.Point(12, 105);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(486, 28);
            this.label2.TabIndex = 35;
            this.label2.Text = "Setup Communication";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.label1.BorderStyle = BorderStyle.Fixed3D;
            this.label1.Location = new System.Drawing.Point(13, 375);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(645, 2);
            this.label1.TabIndex = 34;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.White;
            this.pictureBox1.BorderStyle = BorderStyle.FixedSingle;
            this.pictureBox1.Dock = DockStyle.Top;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(664, 86);
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            // 
            // _btnNext
            // 
            this._btnNext.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this._btnNext.Location = new System.Drawing.Point(578, 379);
            this._btnNext.Margin = new Padding(2);
            this._btnNext.Name = "_btnNext";
            this._btnNext.Size = new System.Drawing.Size(75, 23);
            this._btnNext.TabIndex = 31;
            this._btnNext.Text = "Next >>";
            this._btnNext.UseVisualStyleBackColor = true;
            this._btnNext.Click += new EventHandler(this.Next_OnClick);
            // 
            // label3
            // 
            this.label3.BorderStyle = BorderStyle.Fixed3D;
            this.label3.Location = new System.Drawing.Point(13, 133);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(650, 2);
            this.label3.TabIndex = 36;
            // 
            // FormSelectCommPort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(664, 411);
            this.Controls.Add(this.tabCommTypes);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this._btnCancel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this._btnNext);
            this.Controls.Add(this.label3);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "FormSelectCommPort";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select Communication Port";
            this.Load += new EventHandler(this.OnLoad);
            this.tabRTU.ResumeLayout(false);
            this.tabRTU.PerformLayout();
            this.tabTCP.ResumeLayout(false);
            this.tabTCP.PerformLayout();
            this.tabCommTypes.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
