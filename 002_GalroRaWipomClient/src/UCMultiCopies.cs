/*
 * A WinForms control where the user adds rows of copy settings (name, RTU, IP address, port), each
 * prefilled from SourceEntity and each with its own Remove button. Each row's controls sit inside
 * _ctrlRulesPanel and are named with a numeric suffix. The panel's Tag holds the next suffix to
 * use and never goes down, so removing a row leaves a gap in the numbering. Copies reads the
 * remaining rows back into CopyEntity objects. CopiesChange fires whenever a row is added, removed
 * or edited.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Linq;

namespace GalroRa.WipomClient
{
    public class UCMultiCopies : UserControl
    {
        public delegate void CopiesChangeHandle(object sender, EventArgs e);

        /// <summary>
        /// Raised by entryTextChanged: on text edits in any row box, after a row is added, and
        /// after one is removed.
        /// </summary>
        public event CopiesChangeHandle CopiesChange;
        /// <summary>
        /// Each row takes 25 px plus a 2 px gap, so adding or removing a row moves the add button
        /// by 27 px.
        /// </summary>
        private const int ROW_HEIGHT = 25;
        private const int ROW_MARGIN = 2;
        private Helpers.CopyEntity _Source = null;
        /// <summary>
        /// Cleared and refilled on every read of Copies, which returns this same list each time.
        /// </summary>
        private List<Helpers.CopyEntity> _Copies = null;

        private System.ComponentModel.IContainer components = null;
        private Label lblNewPort;
        private Label lblNewIPAddr;
        private Label lblNewRTU;
        private Label lblNewName;
        private Panel _ctrlRulesPanel;
        private Button _btnAddNewRule;

        public UCMultiCopies()
        {
            this.InitializeComponent();
            this._Copies = new List<Helpers.CopyEntity>();
        }

        /// <summary>
        /// Supplies the defaults for new rows. While it is null, the add button does nothing.
        /// </summary>
        public Helpers.CopyEntity SourceEntity
        {
            get {
                return this._Source;
            }
            set {
                this._Source = value;
            }
        }

        /// <summary>
        /// Walks suffixes 0 to Tag-1 and skips those whose name box is gone. After three adds and
        /// removing suffix 1, Tag is 3 and two entities come back, for suffixes 0 and 2. Disabled
        /// boxes give "" in place of their text.
        /// </summary>
        public IEnumerable<GalroRa.WipomClient.Helpers.CopyEntity> Copies {
            get {
                this._Copies.Clear();
                int ruleNo = int.Parse(this._ctrlRulesPanel.Tag.ToString());
                for (int i = 0; i < ruleNo; i++) {
                    TextBox tbName = (this._ctrlRulesPanel.Controls.Find(string.Format("tbNewName_{0}", i), true)).FirstOrDefault() as TextBox;
                    if (tbName != null) {
                        TextBox tbRTU = (this._ctrlRulesPanel.Controls.Find(string.Format("tbNewRTU_{0}", i), true)).FirstOrDefault() as TextBox;
                        TextBox tbIP = (this._ctrlRulesPanel.Controls.Find(string.Format("tbNewIP_{0}", i), true)).FirstOrDefault() as TextBox;
                        TextBox tbPort = (this._ctrlRulesPanel.Controls.Find(string.Format("tbNewPort_{0}", i), true)).FirstOrDefault() as TextBox;
                        this._Copies.Add(new Helpers.CopyEntity()
                        {
                            Name = tbName.Text,
                            RTU = tbRTU.Enabled ? tbRTU.Text : "",
                            IPAddr = tbIP.Enabled ? tbIP.Text : "",
                            Port = tbPort.Enabled ? tbPort.Text : "",
                            RtuEnable = tbRTU.Enabled,
                            IPEnable = tbIP.Enabled,
                        });
                    }
                }

                return this._Copies;
            }
        }

        /// <summary>
        /// The new row is placed at the add button's current top, with each box lined up under its
        /// header label by that label's Left and Width.
        /// </summary>
        private void _btnAddNewRule_Click(object sender, EventArgs e)
        {
            if (this._Source == null) {
                return;
            }
            int ruleNo = int.Parse(this._ctrlRulesPanel.Tag.ToString());
            int top = this._btnAddNewRule.Top;
            // The default name is the source name plus suffix+1, so a source "Pump" gives "Pump1"
            // for the first row.
            TextBox tbxNewName = new TextBox()
            {
                BackColor = System.Drawing.SystemColors.Window,
                Location = new System.Drawing.Point(this.lblNewName.Left, top),
                Size = new System.Drawing.Size(this.lblNewName.Width, ROW_HEIGHT),
                Name = string.Format("tbNewName_{0}",ruleNo),
                Text = string.Format("{0}{1}", this._Source.Name, ruleNo+1)
            };

            TextBox tbxNewRTU = new TextBox()
            {
                BackColor = System.Drawing.SystemColors.Window,
                Location = new System.Drawing.Point(this.lblNewRTU.Left, top),
                Size = new System.Drawing.Size(this.lblNewRTU.Width, ROW_HEIGHT),
                Name = string.Format("tbNewRTU_{0}", ruleNo),
                Enabled = this._Source.RtuEnable,
                Text = this._Source.RtuEnable ? this._Source.RTU.ToString() : ""
            };

            TextBox tbxNewIP = new TextBox()
            {
                BackColor = System.Drawing.SystemColors.Window,
                Location = new System.Drawing.Point(this.lblNewIPAddr.Left, top),
                Size = new System.Drawing.Size(this.lblNewIPAddr.Width, ROW_HEIGHT),
                Name = string.Format("tbNewIP_{0}", ruleNo),
                Enabled = this._Source.IPEnable,
                Text = this._Source.IPEnable ? this._Source.IPAddr : "",
            };

            // The port box follows IPEnable; CopyEntity has no separate port flag.
            TextBox tbxNewPort = new TextBox()
            {
                BackColor = System.Drawing.SystemColors.Window,
                Location = new System.Drawing.Point(this.lblNewPort.Left, top),
                Size = new System.Drawing.Size(this.lblNewPort.Width, ROW_HEIGHT),
                Name = string.Format("tbNewPort_{0}", ruleNo),
                Enabled = this._Source.IPEnable,
                Text = this._Source.IPEnable ? this._Source.Port.ToString() : ""
            };

            // The Tag carries the row's suffix so btnRemoveRule_Click can find the row's text
            // boxes by name.
            Button btnRemove = new Button()
            {
                BackColor = System.Drawing.SystemColors.Control,
                Location = new System.Drawing.Point(this.lblNewPort.Left + this.lblNewPort.Width + 5, top),
                Size = new System.Drawing.Size(100, ROW_HEIGHT),
                Name = string.Format("btnRemove_{0}", ruleNo),
                Text = "Remove",
                Tag = ruleNo
            };

            this._ctrlRulesPanel.Controls.Add(tbxNewName);
            this._ctrlRulesPanel.Controls.Add(tbxNewRTU);
            this._ctrlRulesPanel.Controls.Add(tbxNewIP);
            this._ctrlRulesPanel.Controls.Add(tbxNewPort);
            this._ctrlRulesPanel.Controls.Add(btnRemove);

            tbxNewName.TextChanged += new System.EventHandler(this.entryTextChanged);
            tbxNewRTU.TextChanged += new EventHandler(this.entryTextChanged);
            tbxNewIP.TextChanged += new EventHandler(this.entryTextChanged);
            tbxNewPort.TextChanged += new EventHandler(this.entryTextChanged);
            btnRemove.Click += new System.EventHandler(this.btnRemoveRule_Click);
            // Tag starts as the designer string "0" and is stored back as an int. Reading it
            // through ToString and int.Parse handles both forms.
            ruleNo++;
            this._ctrlRulesPanel.Tag = ruleNo;
            // Moves the add button down one row so the next row goes below this one.
            this._btnAddNewRule.Top = this._btnAddNewRule.Top + ROW_HEIGHT + ROW_MARGIN;
            tbxNewName.Focus();
            this.entryTextChanged(sender, e);
        }

        /// <summary>
        /// Removes the clicked row's four boxes and moves each later row still present up one row,
        /// then moves the add button up. Suffixes are not renumbered and Tag is unchanged.
        /// </summary>
        private void btnRemoveRule_Click(object sender, EventArgs e)
        {
            int idx = int.Parse((sender as Button).Tag.ToString());
            Control ctrlName = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewName_{0}", idx), true).FirstOrDefault();
            Control ctrlRTU = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewRTU_{0}", idx), true).FirstOrDefault();
            Control ctrlIP = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewIP_{0}", idx), true).FirstOrDefault();
            Control ctrlPort = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewPort_{0}", idx), true).FirstOrDefault();
            this._ctrlRulesPanel.Controls.Remove(ctrlName);
            this._ctrlRulesPanel.Controls.Remove(ctrlRTU);
            this._ctrlRulesPanel.Controls.Remove(ctrlIP);
            this._ctrlRulesPanel.Controls.Remove(ctrlPort);

            // Runs from the highest suffix issued down to idx+1. Find returns null for rows
            // already removed, and those are skipped.
            for (int i = int.Parse(this._ctrlRulesPanel.Tag.ToString())-1; i > idx; i--) {
                Control ctrl = this._ctrlRulesPanel.Controls.Find(string.Format("btnRemove_{0}", i), true).FirstOrDefault();
                if (ctrl != null) {
                    ctrlName = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewName_{0}", i), true).FirstOrDefault();
                    ctrlRTU = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewRTU_{0}", i), true).FirstOrDefault();
                    ctrlIP = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewIP_{0}", i), true).FirstOrDefault();
                    ctrlPort = this._ctrlRulesPanel.Controls.Find(string.Format("tbNewPort_{0}", i), true).FirstOrDefault();
                    ctrlName.Top = ctrlName.Top - ROW_HEIGHT - ROW_MARGIN;
                    ctrlRTU.Top = ctrlRTU.Top - ROW_HEIGHT - ROW_MARGIN;
                    ctrlIP.Top = ctrlIP.Top - ROW_HEIGHT - ROW_MARGIN;
                    ctrlPort.Top = ctrlPort.Top - ROW_HEIGHT - ROW_MARGIN;
                    ctrl.Top = ctrl.Top - ROW_HEIGHT - ROW_MARGIN;
                }
            }
            this._btnAddNewRule.Top = this._btnAddNewRule.Top - ROW_HEIGHT - ROW_MARGIN;
            // The clicked button is removed last. Its own row is outside the loop's range, so it
            // is never moved.
            this._ctrlRulesPanel.Controls.Remove(sender as Control);
            this.entryTextChanged(sender, e);
        }

        /// <summary>
        /// Keeps the row panel filling the control below the 32 px header strip, 2 px narrower than
        /// the control.
        /// </summary>
        private void UCMultiCopies_SizeChanged(object sender, EventArgs e)
        {
            this._ctrlRulesPanel.Height = this.Height - 32;
            this._ctrlRulesPanel.Width = this.Width - 2;
        }

        /// <summary>
        /// Forwards the original sender and arguments to CopiesChange subscribers, if any.
        /// </summary>
        private void entryTextChanged(object sender, EventArgs e)
        {
            if (this.CopiesChange != null) {
                this.CopiesChange(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The header labels' Left and Width set the columns that added rows follow. The panel's
        /// Tag "0" means no row has been added yet.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblNewPort = new System.Windows.Forms.Label();
            this.lblNewIPAddr = new System.Windows.Forms.Label();
            this.lblNewRTU = new System.Windows.Forms.Label();
            this.lblNewName = new System.Windows.Forms.Label();
            this._ctrlRulesPanel = new System.Windows.Forms.Panel();
            this._btnAddNewRule = new System.Windows.Forms.Button();
            this._ctrlRulesPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblNewPort
            // 
            this.lblNewPort.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewPort.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewPort.Location = new System.Drawing.Point(541, 3);
            this.lblNewPort.Name = "lblNewPort";
            this.lblNewPort.Size = new System.Drawing.Size(117, 23);
            this.lblNewPort.TabIndex = 9;
            this.lblNewPort.Text = "New IP Port";
            this.lblNewPort.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewIPAddr
            // 
            this.lblNewIPAddr.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewIPAddr.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewIPAddr.Location = new System.Drawing.Point(373, 3);
            this.lblNewIPAddr.Name = "lblNewIPAddr";
            this.lblNewIPAddr.Size = new System.Drawing.Size(162, 23);
            this.lblNewIPAddr.TabIndex = 8;
            this.lblNewIPAddr.Text = "New TCP Address";
            this.lblNewIPAddr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewRTU
            // 
            this.lblNewRTU.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewRTU.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewRTU.Location = new System.Drawing.Point(259, 3);
            this.lblNewRTU.Name = "lblNewRTU";
            this.lblNewRTU.Size = new System.Drawing.Size(108, 23);
            this.lblNewRTU.TabIndex = 7;
            this.lblNewRTU.Text = "New RTU";
            this.lblNewRTU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblNewName
            // 
            this.lblNewName.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblNewName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNewName.Location = new System.Drawing.Point(10, 3);
            this.lblNewName.Name = "lblNewName";
            this.lblNewName.Size = new System.Drawing.Size(243, 23);
            this.lblNewName.TabIndex = 6;
            this.lblNewName.Text = "New Name";
            this.lblNewName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlRulesPanel
            // 
            this._ctrlRulesPanel.AutoScroll = true;
            this._ctrlRulesPanel.BackColor = System.Drawing.SystemColors.ControlLight;
            this._ctrlRulesPanel.Controls.Add(this._btnAddNewRule);
            this._ctrlRulesPanel.Location = new System.Drawing.Point(1, 29);
            this._ctrlRulesPanel.Margin = new System.Windows.Forms.Padding(1);
            this._ctrlRulesPanel.Name = "_ctrlRulesPanel";
            this._ctrlRulesPanel.Size = new System.Drawing.Size(776, 328);
            this._ctrlRulesPanel.TabIndex = 5;
            this._ctrlRulesPanel.Tag = "0";
            // 
            // _btnAddNewRule
            // 
            this._btnAddNewRule.Location = new System.Drawing.Point(9, 2);
            this._btnAddNewRule.Name = "_btnAddNewRule";
            this._btnAddNewRule.Size = new System.Drawing.Size(111, 23);
            this._btnAddNewRule.TabIndex = 7;
            this._btnAddNewRule.Text = "New Rule ...";
            this._btnAddNewRule.UseVisualStyleBackColor = true;
            this._btnAddNewRule.Click += new System.EventHandler(this._btnAddNewRule_Click);
            // 
            // UCMultiCopies
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.lblNewPort);
            this.Controls.Add(this.lblNewIPAddr);
            this.Controls.Add(this.lblNewRTU);
            this.Controls.Add(this.lblNewName);
            this.Controls.Add(this._ctrlRulesPanel);
            this.Name = "UCMultiCopies";
            this.Size = new System.Drawing.Size(788, 432);
            this.SizeChanged += new System.EventHandler(this.UCMultiCopies_SizeChanged);
            this._ctrlRulesPanel.ResumeLayout(false);
            this._ctrlRulesPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
