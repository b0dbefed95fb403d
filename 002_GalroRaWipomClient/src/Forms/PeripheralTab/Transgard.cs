/*
 * Edits two groups of a device's digital-output settings: the state each of two outputs takes
 * after a reboot, and whether an output is switched around a chosen tag's log time, with delays
 * before and after that time. The constructor takes the configuration objects and the tag list.
 * The Load handler then fills the controls from them through UpdateUI. Each control handler
 * validates its input and writes the value into the configuration object. It then raises
 * DOControlByTagIdCfgChanged or DOStateCfgChanged with a setting name and the edited object. The
 * whole group can be edited only in admin mode.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;

using GalroRa.WipomClient.Helpers;
using GalroRa.WipomClient.Helpers.Events;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;


namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    public class Transgard : UserControl {


        /// <summary>
        /// Holds the tag-driven output settings: the enable flag, the tag id and both delays. The
        /// handlers read from this object and write to it, and it is passed along in
        /// DOControlByTagIdCfgChanged.
        /// </summary>
        private GalroRa.Wipom.Configuration.DigitalOutputControlByTag _DOControlByTag;
        /// <summary>
        /// Holds the reboot behavior for each output; index 0 is DO #1 and index 1 is DO #2.
        /// </summary>
        private GalroRa.Wipom.Configuration.DigitalOutputsStateConfig    _DOStateCfg;
        /// <summary>
        /// Tags shown in the tag drop-down; they are also searched to find a tag's log period.
        /// </summary>
        private List<TagConfig> _Tags;

        #region Component Designer generated code
        private System.ComponentModel.IContainer components;
        private GroupBox _grpDO;
        private ComboBox _ctrlControlDOTag;
        private NumericUpDown _ctrlControlDOAfterDelay;
        private NumericUpDown _ctrlControlDOBeforeDelay;
        private CheckBox _ctrlControlDOByTag;
        private ComboBox _ctrlDO2RebootBehavior;
        private Label label48;
        private ComboBox _ctrlDO1RebootBehavior;
        private Label label47;
        private Label label49;
        #endregion

        public event DOControlByTagIdCfgChangedEventHandler DOControlByTagIdCfgChanged;
        public event DOStateCfgChangedEventHandler DOStateCfgChanged;

        public Transgard()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the objects the handlers edit; the parameterless constructor leaves them null.
        /// </summary>
        public Transgard(GalroRa.Wipom.Configuration.DigitalOutputControlByTag doControlByTagCfg, GalroRa.Wipom.Configuration.DigitalOutputsStateConfig doStateCfg, List<TagConfig> tags)
        {
            _DOControlByTag = doControlByTagCfg;
            _DOStateCfg     = doStateCfg;
            _Tags = tags;
            InitializeComponent();
        }

        //-----------------------------------------------------------------------------

        private void OnDOControlByTagIdCfgChanged(string name)
        {
            // Wraps the current tag-control configuration together with the setting name.
            OnDOControlByTagIdCfgChanged(new DOControlByTagIdCfgChangedEventArgs(name, _DOControlByTag));
        }

        private void OnDOControlByTagIdCfgChanged(DOControlByTagIdCfgChangedEventArgs e)
        {
            // The event is null when nothing has subscribed.
            if (DOControlByTagIdCfgChanged != null)
            {
                DOControlByTagIdCfgChanged(this, e);
            }
        }

        private void OnDOStateCfgChanged(string name)
        {
            OnDOStateCfgChanged(new  DOStateCfgChangedEventArgs(name, _DOStateCfg));
        }

        private void OnDOStateCfgChanged(DOStateCfgChangedEventArgs e)
        {
            if (DOStateCfgChanged != null)
            {
                DOStateCfgChanged(this, e);
            }
        }


        private void OnLoad(object sender, EventArgs e) {
            UpdateUI();
        }

        public void UpdateUI() { 
            // Fills both reboot drop-downs, then maps each stored behavior to a list index.
            Program.MainWindow.FillDORebootBehaviorDropList(_ctrlDO1RebootBehavior);
            Program.MainWindow.FillDORebootBehaviorDropList(_ctrlDO2RebootBehavior);

            // Setting SelectedIndex fires the reboot handlers, but they write back the same value,
            // so no change event is raised.
            _ctrlDO1RebootBehavior.SelectedIndex = Program.MainWindow.DOBehaviorOnRebootValueToListItemIndex(_DOStateCfg.DOBehaviorOnReboot[0]);
            _ctrlDO2RebootBehavior.SelectedIndex = Program.MainWindow.DOBehaviorOnRebootValueToListItemIndex(_DOStateCfg.DOBehaviorOnReboot[1]);


            _ctrlControlDOByTag.Checked = _DOControlByTag.IsEnabled;
            // The NumericUpDown Value setter throws for values outside the control's range of 0 to
            // 3600.
            _ctrlControlDOBeforeDelay.Value = _DOControlByTag.DelayBefore;
            _ctrlControlDOAfterDelay.Value  = _DOControlByTag.DelayAfter;


            // Setting Checked fires the handler only when the state changes, so it is also called
            // here to sync the enabled state of the tag inputs. The config already matches the box
            // at this point, so the call raises no event.
            ControlDOByTag_OnCheckedChanged(this, null);
            // The list is filled after the delays are loaded. Selecting the stored tag runs the
            // selection handler, which checks those delays against the tag's log period.
            FillControlDOByTagListOfTags();
           
            _grpDO.Enabled = Program.MainWindow.IsAdminMode;
        }

        

        /// <summary>
        /// Rebuilds the tag list: a "Not Used" entry with Id -1, then one entry per tag. The entry
        /// whose Id matches the stored TagId is selected; with duplicate Ids the last one wins. If
        /// no tag matches, the selection is set to null.
        /// </summary>
        private void FillControlDOByTagListOfTags()
        {
            _ctrlControlDOTag.Items.Clear();
            TagListItem item = new TagListItem()
                {
                    Id = -1,
                    Name = "Not Used"
                };
            _ctrlControlDOTag.Items.Add(item);

            TagListItem itemToSelect = null;
            foreach (TagConfig triggerTagCfg in _Tags)
            {
                item = new TagListItem()
                    {
                        Id = triggerTagCfg.Id,
                        Name = triggerTagCfg.Name
                    };
                _ctrlControlDOTag.Items.Add(item);

                if (_DOControlByTag.TagId == triggerTagCfg.Id)
                {
                    itemToSelect = item;
                }
            }

            if (_ctrlControlDOTag.Items.Count > 0)
            {
                _ctrlControlDOTag.SelectedItem = itemToSelect;
            }
        }
    

        /// <summary>
        /// Enables the tag and delay inputs only while the box is ticked. The change event is
        /// raised only when the box differs from the stored flag.
        /// </summary>
        private void ControlDOByTag_OnCheckedChanged(object sender, EventArgs e)
        {
            _ctrlControlDOTag.Enabled = _ctrlControlDOByTag.Checked;
            _ctrlControlDOBeforeDelay.Enabled = _ctrlControlDOByTag.Checked;
            _ctrlControlDOAfterDelay.Enabled = _ctrlControlDOByTag.Checked;

          

            if ( _DOControlByTag.IsEnabled != _ctrlControlDOByTag.Checked)
            {
                _DOControlByTag.IsEnabled = _ctrlControlDOByTag.Checked;
                string CfgNmae = "do_control_by_tag_id";

                OnDOControlByTagIdCfgChanged(CfgNmae);
            }
        }

        /// <summary>
        /// Lets through only digits and control keys such as Backspace. Any other key is marked
        /// handled and dropped, so signs and decimal points cannot be typed.
        /// </summary>
        private void ControlDOBeforeDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar) ))
            {
                e.Handled = true;
            }
        }

        private void ControlDOAfterDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Runs the range check first, then the combined check against the tag's log period. On
        /// either failure it shows an error, returns focus to the box and exits without storing, so
        /// the config keeps its old delay. The event is raised only if the stored value actually
        /// changed.
        /// </summary>
        private void ControlDOBeforeDelay_OnLeave(object sender, EventArgs e)
        {
            if (!IsValidDODelayPeriod((int)_ctrlControlDOBeforeDelay.Value))
            {
                MessageBox.Show("Control DO Before Delay is incorrect.\nIt should be in range [1..3600] seconds.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlControlDOBeforeDelay.Focus();
                return;
            }

            if (!IsValidDODelayPeriods())
            {
                MessageBox.Show("The total of Turn ON Before and Turn OFF After times should be less than Control Tag's log period by at least 2 seconds.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlControlDOBeforeDelay.Focus();
                return;
            }

            int OldValue = _DOControlByTag.DelayBefore;

            _DOControlByTag.DelayBefore = (int)_ctrlControlDOBeforeDelay.Value;

            if (OldValue != _DOControlByTag.DelayBefore)
            {
                string CfgName = "do_control_by_tag_id";
                OnDOControlByTagIdCfgChanged(CfgName);
            }
        }

        /// <summary>
        /// Follows the same steps as the Turn ON handler, applied to DelayAfter.
        /// </summary>
        private void ControlDOAfterDelay_OnLeave(object sender, EventArgs e)
        {
            if (!IsValidDODelayPeriod((int)_ctrlControlDOAfterDelay.Value))
            {
                MessageBox.Show("Control DO After Delay is incorrect.\nIt should be in range [1..3600] seconds.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlControlDOAfterDelay.Focus();
                return;
            }

            if (!IsValidDODelayPeriods())
            {
                MessageBox.Show("The total of Turn ON Before and Turn OFF After times should be less than Control Tag's log period by at least 2 seconds.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlControlDOAfterDelay.Focus();
                return;
            }

            int OldValue = _DOControlByTag.DelayAfter;
            _DOControlByTag.DelayAfter = (int)_ctrlControlDOAfterDelay.Value;

            if (OldValue != _DOControlByTag.DelayAfter)
            {
                string CfgName = "do_control_by_tag_id";
                OnDOControlByTagIdCfgChanged(CfgName);
            }
        }

        /// <summary>
        /// Accepts 1 to 3600 inclusive; 0, which the control itself allows, fails.
        /// </summary>
        private bool IsValidDODelayPeriod(int value)
        {
            if (value < 1 || value > 3600)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads the delays from the controls, not the config. The check passes when tag control is
        /// off, no tag is selected, or "Not Used" is chosen. Otherwise before + after + 2 must not
        /// exceed the tag's log period. Example: with a log period of 60, before 30 and after 29
        /// give 61 &gt; 60 and fail; after 28 gives 60 and passes.
        /// </summary>
        private bool IsValidDODelayPeriods()
        {
            if (!_ctrlControlDOByTag.Checked)
            {
                return true;
            }

            TagListItem item = _ctrlControlDOTag.SelectedItem as TagListItem;
            if (item == null)
            {
                return true;
            }

            if (item.Id == -1)
            {
                return true;
            }

            int DelayAfter = (int)_ctrlControlDOAfterDelay.Value;
            int DelayBefore = (int)_ctrlControlDOBeforeDelay.Value;

            int TagLogPeriod = GetTagConfigByTagId(item.Id).LogPeriod;

            if (DelayAfter + DelayBefore + 2 > TagLogPeriod)
            {
                return false;
            }

            return true;
        }

        //-----------------------------------------------------------------------------
        public TagConfig GetTagConfigByTagId(int TagId)
        {
            // Linear search that returns the first tag with the given Id. It returns null if the
            // list is null or no tag matches.
            if (_Tags == null)
            {
                return null;
            }

            foreach (TagConfig Tag in _Tags)
            {
                if (Tag.Id == TagId)
                {
                    return Tag;
                }
            }

            return null;
        }

        /// <summary>
        /// Stores the selected Id, or -1 when nothing is selected, before validating.
        /// </summary>
        private void ControlDOTagId_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            TagListItem item = _ctrlControlDOTag.SelectedItem as TagListItem;
            if (item == null)
            {
                _DOControlByTag.TagId = -1;
            }
            else
            {
                _DOControlByTag.TagId = item.Id;
            }


            // TagId is already saved here, so a failed check leaves the new tag in the config but
            // raises no change event. A passing check raises the event even if the tag did not
            // change.
            if (!IsValidDODelayPeriods())
            {
                MessageBox.Show("Control DO After / Before Delays are incorrect.\nIt should be less then Control Tag's Log Period.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlControlDOTag.Focus();
                return;
            }


            string CfgName = "do_control_by_tag_id";
            OnDOControlByTagIdCfgChanged(CfgName);
        }

        
        /// <summary>
        /// The cast yields null when no item is selected, and the handler then returns. The change
        /// event carries the setting name for DO #1.
        /// </summary>
        private void DO1BehaviorOnReboot_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            
            DOBehaviorOnRebootListItem ListItem = (DOBehaviorOnRebootListItem)this._ctrlDO1RebootBehavior.SelectedItem;
            if (ListItem == null)
            {
                return;
            }

            DOBehaviorOnReboot OldValue = _DOStateCfg.DOBehaviorOnReboot[0];

            _DOStateCfg.DOBehaviorOnReboot[0] = ListItem.Value;

            if (OldValue != _DOStateCfg.DOBehaviorOnReboot[0])
            {
                string CfgName = "do1_reboot_state";
                OnDOStateCfgChanged(CfgName);
            }
        }

        /// <summary>
        /// Mirrors the DO #1 handler, using index 1 and its own setting name.
        /// </summary>
        private void DO2BehaviorOnReboot_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            DOBehaviorOnRebootListItem ListItem = (DOBehaviorOnRebootListItem)this._ctrlDO2RebootBehavior.SelectedItem;
            if (ListItem == null)
            {
                return;
            }

            DOBehaviorOnReboot OldValue = _DOStateCfg.DOBehaviorOnReboot[1];

            _DOStateCfg.DOBehaviorOnReboot[1] = ListItem.Value;

            if (OldValue != _DOStateCfg.DOBehaviorOnReboot[1])
            {
                string CfgName = "do2_reboot_state";
                OnDOStateCfgChanged(CfgName);
            }
        }

        /// <summary>
        /// Releases designer-created components when disposing, then lets the base control clean
        /// up.
        /// </summary>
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
        private void InitializeComponent()
        {
            this._grpDO = new System.Windows.Forms.GroupBox();
            this._ctrlControlDOTag = new System.Windows.Forms.ComboBox();
            this._ctrlControlDOAfterDelay = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label62 = new System.Windows.Forms.Label();
            this._ctrlControlDOBeforeDelay = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label label61 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label56 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label63 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label60 = new System.Windows.Forms.Label();
            this._ctrlControlDOByTag = new System.Windows.Forms.CheckBox();
            this._ctrlDO2RebootBehavior = new System.Windows.Forms.ComboBox();
            this.label48 = new System.Windows.Forms.Label();
            this._ctrlDO1RebootBehavior = new System.Windows.Forms.ComboBox();
            this.label47 = new System.Windows.Forms.Label();
            this.label49 = new System.Windows.Forms.Label();
            this._grpDO.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlControlDOAfterDelay)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlControlDOBeforeDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // _grpDO
            // 
            this._grpDO.Controls.Add(this._ctrlControlDOTag);
            this._grpDO.Controls.Add(this._ctrlControlDOAfterDelay);
            this._grpDO.Controls.Add(label62);
            this._grpDO.Controls.Add(this._ctrlControlDOBeforeDelay);
            this._grpDO.Controls.Add(label61);
            this._grpDO.Controls.Add(label56);
            this._grpDO.Controls.Add(label63);
            this._grpDO.Controls.Add(label60);
            this._grpDO.Controls.Add(this._ctrlControlDOByTag);
            this._grpDO.Controls.Add(this._ctrlDO2RebootBehavior);
            this._grpDO.Controls.Add(this.label48);
            this._grpDO.Controls.Add(this._ctrlDO1RebootBehavior);
            this._grpDO.Controls.Add(this.label47);
            this._grpDO.Controls.Add(this.label49);
            this._grpDO.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this._grpDO.ForeColor = System.Drawing.Color.RoyalBlue;
            this._grpDO.Location = new System.Drawing.Point(2, 3);
            this._grpDO.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._grpDO.Name = "_grpDO";
            this._grpDO.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._grpDO.Size = new System.Drawing.Size(308, 240);
            this._grpDO.TabIndex = 24;
            this._grpDO.TabStop = false;
            this._grpDO.Text = "Digital Outputs";
            // 
            // _ctrlControlDOTag
            // 
            this._ctrlControlDOTag.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlControlDOTag.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlControlDOTag.FormattingEnabled = true;
            this._ctrlControlDOTag.Location = new System.Drawing.Point(101, 125);
            this._ctrlControlDOTag.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlControlDOTag.Name = "_ctrlControlDOTag";
            this._ctrlControlDOTag.Size = new System.Drawing.Size(159, 24);
            this._ctrlControlDOTag.TabIndex = 31;
            this._ctrlControlDOTag.SelectedIndexChanged += new System.EventHandler(this.ControlDOTagId_OnSelectedIndexChanged);
            // 
            // _ctrlControlDOAfterDelay
            // 
            this._ctrlControlDOAfterDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlControlDOAfterDelay.Location = new System.Drawing.Point(100, 174);
            this._ctrlControlDOAfterDelay.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlControlDOAfterDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this._ctrlControlDOAfterDelay.Name = "_ctrlControlDOAfterDelay";
            this._ctrlControlDOAfterDelay.Size = new System.Drawing.Size(50, 22);
            this._ctrlControlDOAfterDelay.TabIndex = 25;
            this._ctrlControlDOAfterDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlControlDOAfterDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this._ctrlControlDOAfterDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ControlDOAfterDelay_OnKeyPress);
            this._ctrlControlDOAfterDelay.Leave += new System.EventHandler(this.ControlDOAfterDelay_OnLeave);
            // 
            // label62
            // 
            label62.AutoSize = true;
            label62.ForeColor = System.Drawing.SystemColors.ControlText;
            label62.Location = new System.Drawing.Point(154, 176);
            label62.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label62.Name = "label62";
            label62.Size = new System.Drawing.Size(147, 16);
            label62.TabIndex = 24;
            label62.Text = "second(s) after log time";
            // 
            // _ctrlControlDOBeforeDelay
            // 
            this._ctrlControlDOBeforeDelay.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this._ctrlControlDOBeforeDelay.Location = new System.Drawing.Point(100, 150);
            this._ctrlControlDOBeforeDelay.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlControlDOBeforeDelay.Maximum = new decimal(new int[] {
            3600,
            0,
            0,
            0});
            this._ctrlControlDOBeforeDelay.Name = "_ctrlControlDOBeforeDelay";
            this._ctrlControlDOBeforeDelay.Size = new System.Drawing.Size(50, 22);
            this._ctrlControlDOBeforeDelay.TabIndex = 25;
            this._ctrlControlDOBeforeDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this._ctrlControlDOBeforeDelay.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this._ctrlControlDOBeforeDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.ControlDOBeforeDelay_OnKeyPress);
            this._ctrlControlDOBeforeDelay.Leave += new System.EventHandler(this.ControlDOBeforeDelay_OnLeave);
            // 
            // label61
            // 
            label61.ForeColor = System.Drawing.Color.Black;
            label61.Location = new System.Drawing.Point(5, 171);
            label61.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label61.Name = "label61";
            label61.Size = new System.Drawing.Size(58, 24);
            label61.TabIndex = 23;
            label61.Text = "Turn OFF";
            label61.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label56
            // 
            label56.AutoSize = true;
            label56.ForeColor = System.Drawing.SystemColors.ControlText;
            label56.Location = new System.Drawing.Point(154, 152);
            label56.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label56.Name = "label56";
            label56.Size = new System.Drawing.Size(160, 16);
            label56.TabIndex = 24;
            label56.Text = "second(s) before log time";
            // 
            // label63
            // 
            label63.ForeColor = System.Drawing.Color.Black;
            label63.Location = new System.Drawing.Point(5, 122);
            label63.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label63.Name = "label63";
            label63.Size = new System.Drawing.Size(58, 24);
            label63.TabIndex = 23;
            label63.Text = "Tag";
            label63.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label60
            // 
            label60.ForeColor = System.Drawing.Color.Black;
            label60.Location = new System.Drawing.Point(5, 146);
            label60.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            label60.Name = "label60";
            label60.Size = new System.Drawing.Size(58, 24);
            label60.TabIndex = 23;
            label60.Text = "Turn ON";
            label60.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlControlDOByTag
            // 
            this._ctrlControlDOByTag.AutoSize = true;
            this._ctrlControlDOByTag.ForeColor = System.Drawing.SystemColors.WindowText;
            this._ctrlControlDOByTag.Location = new System.Drawing.Point(7, 102);
            this._ctrlControlDOByTag.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlControlDOByTag.Name = "_ctrlControlDOByTag";
            this._ctrlControlDOByTag.Size = new System.Drawing.Size(210, 20);
            this._ctrlControlDOByTag.TabIndex = 22;
            this._ctrlControlDOByTag.Text = "Control DO by log period of tag";
            this._ctrlControlDOByTag.UseVisualStyleBackColor = true;
            this._ctrlControlDOByTag.CheckedChanged += new System.EventHandler(this.ControlDOByTag_OnCheckedChanged);
            // 
            // _ctrlDO2RebootBehavior
            // 
            this._ctrlDO2RebootBehavior.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDO2RebootBehavior.FormattingEnabled = true;
            this._ctrlDO2RebootBehavior.Location = new System.Drawing.Point(101, 64);
            this._ctrlDO2RebootBehavior.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDO2RebootBehavior.Name = "_ctrlDO2RebootBehavior";
            this._ctrlDO2RebootBehavior.Size = new System.Drawing.Size(90, 24);
            this._ctrlDO2RebootBehavior.TabIndex = 21;
            this._ctrlDO2RebootBehavior.SelectedIndexChanged += new System.EventHandler(this.DO2BehaviorOnReboot_OnSelectedIndexChanged);
            // 
            // label48
            // 
            this.label48.ForeColor = System.Drawing.Color.Black;
            this.label48.Location = new System.Drawing.Point(5, 64);
            this.label48.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(40, 24);
            this.label48.TabIndex = 20;
            this.label48.Text = "DO #2";
            this.label48.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _ctrlDO1RebootBehavior
            // 
            this._ctrlDO1RebootBehavior.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._ctrlDO1RebootBehavior.FormattingEnabled = true;
            this._ctrlDO1RebootBehavior.Items.AddRange(new object[] {
            "300",
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this._ctrlDO1RebootBehavior.Location = new System.Drawing.Point(100, 40);
            this._ctrlDO1RebootBehavior.Margin = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this._ctrlDO1RebootBehavior.Name = "_ctrlDO1RebootBehavior";
            this._ctrlDO1RebootBehavior.Size = new System.Drawing.Size(90, 24);
            this._ctrlDO1RebootBehavior.TabIndex = 21;
            this._ctrlDO1RebootBehavior.SelectedIndexChanged += new System.EventHandler(this.DO1BehaviorOnReboot_OnSelectedIndexChanged);
            // 
            // label47
            // 
            this.label47.ForeColor = System.Drawing.Color.Black;
            this.label47.Location = new System.Drawing.Point(4, 40);
            this.label47.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(40, 24);
            this.label47.TabIndex = 20;
            this.label47.Text = "DO #1";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label49
            // 
            this.label49.ForeColor = System.Drawing.Color.Black;
            this.label49.Location = new System.Drawing.Point(48, 16);
            this.label49.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(115, 24);
            this.label49.TabIndex = 20;
            this.label49.Text = "Behavior on reboot";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Transgard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpDO);
            this.Name = "Transgard";
            this.Size = new System.Drawing.Size(392, 251);
            this.Load += new System.EventHandler(this.OnLoad);
            this._grpDO.ResumeLayout(false);
            this._grpDO.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlControlDOAfterDelay)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ctrlControlDOBeforeDelay)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
