/*
 * Constructors only record the mode and the DeviceConfiguration. OnLoad resolves the ActionConfig,
 * fills the trigger and alarm lists from their enums and the tag list from the configuration, then
 * copies the action's fields into the controls. Changing the trigger switches which inputs are
 * enabled. Accept_OnClick validates the inputs, writes them into the same ActionConfig object and
 * hands it to AddAction or UpdateAction. _Action is shared between these steps, so OnLoad must
 * have run before the accept handler.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
    /// <summary>
    /// Adds, edits or duplicates one ActionConfig of the project. Add mode adds the action on OK;
    /// duplicate mode adds the copy when the form loads (the caller removes it on Cancel); edit
    /// mode writes the fields back into the stored action on OK. AddedActionId names the added
    /// action.
    /// </summary>
    public partial class FormActionInfo : Form
    {
        private const string MessageBoxTitle = "Action Config";

        private enum OperationMode
        {
            Add,
            Edit,
            Duplicate
        }

        private readonly OperationMode _Mode;
        private readonly DeviceConfiguration _DevCfg;
        private readonly int _ActionIdForEditing;
        /// <summary>
        /// Null after the edit/duplicate constructor until OnLoad looks it up; Accept_OnClick
        /// writes the control values into this object.
        /// </summary>
        private ActionConfig _Action;

        /// <summary>
        /// Stays -1 unless an action was added.
        /// </summary>
        public int AddedActionId;

        /// <summary>
        /// Starts from a new ActionConfig, so the controls show its defaults and nothing enters the
        /// configuration before OK.
        /// </summary>
        public FormActionInfo(FormMain gui, HardwareId Id, DeviceConfiguration DevCfg)
        {
            InitializeComponent();
            AddedActionId = -1;
            _Mode = OperationMode.Add;
            _DevCfg = DevCfg;
            _Action = new ActionConfig();
        }

        /// <summary>
        /// Stores only the id; a missing id surfaces in OnLoad as InvalidOperationException, not
        /// here.
        /// </summary>
        public FormActionInfo(FormMain gui, HardwareId Id, DeviceConfiguration DevCfg, int ActionId, bool IsDuplicate)
        {
            InitializeComponent();
            AddedActionId = -1;
            _Mode = IsDuplicate ? OperationMode.Duplicate : OperationMode.Edit;
            _DevCfg = DevCfg;
            _ActionIdForEditing = ActionId;
        }

        private void OnLoad(object sender, EventArgs e)
        {
            if (_Mode != OperationMode.Add)
            {
                _Action = _DevCfg.Actions.Find(o => o.Id == _ActionIdForEditing);
                if (_Action == null) throw new InvalidOperationException("Cannot find Action object for editing.");
            }

            if (_Mode == OperationMode.Duplicate)
            {
                // The copy goes through the project file form, so every field of the source is
                // kept; AddAction gives it a new id.
                _Action = new ActionConfig(_Action.ToXML());
                _DevCfg.AddAction(_Action);
                // Set at load time, so the caller learns the copy's id even if the user then
                // cancels.
                AddedActionId = _Action.Id;
            }

            Text = _Mode == OperationMode.Add ? "Add New Action" : _Mode == OperationMode.Edit ? "Edit Action" : "Duplicate Action";
            _btnAccept.Text = _Mode == OperationMode.Duplicate ? "Duplicate" : "OK";

            foreach (ActionEventTrigger t in Enum.GetValues(typeof(ActionEventTrigger)))
                _ctrlEventTrigger.Items.Add(t);
            foreach (ActionAlarm a in Enum.GetValues(typeof(ActionAlarm)))
                _ctrlActionAlarm.Items.Add(a);
            // Tags are listed by ascending Id; when none matches TagId, no tag is selected and
            // accepting a non-timer trigger is refused until one is chosen.
            foreach (TagConfig tc in _DevCfg.Tags.OrderBy(o => o.Id))
            {
                var item = new TagListItem { Id = tc.Id, Name = tc.Name };
                _ctrlTag.Items.Add(item);
                if (tc.Id == _Action.TagId)
                    _ctrlTag.SelectedItem = item;
            }

            _ctrlName.Text = _Action.Name;
            _ctrlEnabled.Checked = _Action.Enabled;
            _ctrlEventTrigger.SelectedItem = _Action.EventTrigger;
            _ctrlActionAlarm.SelectedItem = _Action.ActionAlarm;
            // The pickers cannot show dates before 1753, so only the time of day is put in them.
            _ctrlActionTime.Value = DateTime.Today + _Action.ActionTime.TimeOfDay;
            // The picker rejects values above Maximum, so larger intervals are capped: 70000
            // minutes shows as 65535, and that is what OK then stores.
            _ctrlRepeatInterval.Value = Math.Min(_Action.RepeatIntervalInMinutes, _ctrlRepeatInterval.Maximum);
            _ctrlWorkHoursStart.Value = DateTime.Today + _Action.WorkHoursStart.TimeOfDay;
            _ctrlWorkHoursEnd.Value = DateTime.Today + _Action.WorkHoursEnd.TimeOfDay;
            // Runs the enabling logic once for the loaded trigger, which also covers a trigger
            // that selects no list item.
            EventTrigger_OnSelectedIndexChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The tag and alarm belong to alarm-triggered actions, the action time and repeat
        /// interval to timer actions.
        /// </summary>
        private void EventTrigger_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // With nothing selected, isTimer is false, so the tag and alarm inputs stay enabled.
            bool isTimer = _ctrlEventTrigger.SelectedItem is ActionEventTrigger t && t == ActionEventTrigger.Timer;
            _ctrlTag.Enabled = !isTimer;
            _ctrlActionAlarm.Enabled = !isTimer;
            _ctrlActionTime.Enabled = isTimer;
            _ctrlRepeatInterval.Enabled = isTimer;
        }

        private void Accept_OnClick(object sender, EventArgs e)
        {
            // Trimming first means a name of only spaces counts as empty.
            if (_ctrlName.Text.Trim().Length <= 0)
            {
                MessageBox.Show("Action Name cannot be empty.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (_ctrlEventTrigger.SelectedItem == null)
            {
                MessageBox.Show("Please select the Action Trigger.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var trigger = (ActionEventTrigger)_ctrlEventTrigger.SelectedItem;
            // Timer actions need no tag or alarm; every other trigger needs both.
            if (trigger != ActionEventTrigger.Timer && (_ctrlTag.SelectedItem == null || _ctrlActionAlarm.SelectedItem == null))
            {
                MessageBox.Show("Please select the Tag and its Alarm that trigger the Action.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            _Action.Name = _ctrlName.Text.Trim();
            _Action.Enabled = _ctrlEnabled.Checked;
            _Action.EventTrigger = trigger;
            // For timer actions the stored TagId and ActionAlarm keep their previous values.
            if (trigger != ActionEventTrigger.Timer)
            {
                _Action.TagId = ((TagListItem)_ctrlTag.SelectedItem).Id;
                _Action.ActionAlarm = (ActionAlarm)_ctrlActionAlarm.SelectedItem;
            }
            // Keeps the stored date part and replaces only the time of day: a stored 08:00 with
            // the picker at 09:30 becomes 09:30 on the same date.
            _Action.ActionTime = _Action.ActionTime.Date + _ctrlActionTime.Value.TimeOfDay;
            _Action.RepeatIntervalInMinutes = (int)_ctrlRepeatInterval.Value;
            _Action.WorkHoursStart = _Action.WorkHoursStart.Date + _ctrlWorkHoursStart.Value.TimeOfDay;
            _Action.WorkHoursEnd = _Action.WorkHoursEnd.Date + _ctrlWorkHoursEnd.Value.TimeOfDay;

            // Duplicate mode lands in the else branch because the copy was already added in
            // OnLoad.
            if (_Mode == OperationMode.Add)
            {
                _DevCfg.AddAction(_Action);
                AddedActionId = _Action.Id;
            }
            else
            {
                _DevCfg.UpdateAction(_Action);
            }

            // Setting DialogResult closes the modal form; the early returns above leave it open
            // for correction.
            DialogResult = DialogResult.OK;
        }
    }
}
