/*
 * Turns the main form's edits into changes on the shared device configuration held in _DevCfg. It
 * covers serial-port settings, general device info, digital-output reboot behavior, the Actions
 * list and the Tags list. Most handlers validate a control's text, store the value in _DevCfg and
 * queue a sync step through AppendSynchroTask, or push it at once with AutoSyncChanges, then
 * refresh the title with SetMainFormTitle. UpdateConfig sends a change only while the client is
 * online, and may offer a reboot after port changes; a declined reboot is recorded in
 * IsRebootRequired. The Actions and Tags list views keep each configuration Id in the item Tag,
 * and the edit handlers use it to find the record again before rebuilding rows and resetting the
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;


namespace GalroRa.WipomClient.Forms
{
    public partial class FormMain : Form
    {
        #region Uart ports

        /// <summary>
        /// The value is stored and queued on every selection, even when it equals the current one.
        /// </summary>
        private void OnSelectedIndexChanged_RS485Baudrate(object sender, EventArgs e)
        {
            // int.Parse throws if the combo text is not a plain integer, so the combo items must
            // be numeric strings.
            _DevCfg.Rs485Cfg.Baudrate = int.Parse(_ctrlRS485Baudrate.Text);
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateRS485Config);
        }

        private void OnSelectedIndexChanged_RS485Parity(object sender, EventArgs e)
        {
            // Only the texts "None", "Even" and "Odd" are mapped, stored as the
            // System.IO.Ports.Parity values 0, 2 and 1. Any other text leaves Parity unchanged but
            // still queues the update below.
            if (_ctrlRS485Parity.Text == "None")
                _DevCfg.Rs485Cfg.Parity = (int)Parity.None;
            if (_ctrlRS485Parity.Text == "Even")
                _DevCfg.Rs485Cfg.Parity = (int)Parity.Even;
            if (_ctrlRS485Parity.Text == "Odd")
                _DevCfg.Rs485Cfg.Parity = (int)Parity.Odd;
            // Every RS485 setting (baud rate, parity, stop bits, data bits) queues the same
            // UpdateRS485Config action, so the device receives the whole port configuration as one
            // update.
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateRS485Config);
        }

        private void OnSelectedIndexChanged_RS485StopBits(object sender, EventArgs e)
        {
            _DevCfg.Rs485Cfg.StopBits = int.Parse(_ctrlRS485StopBits.Text);
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateRS485Config);
        }

        private void OnSelectedIndexChanged_RS485DataBits(object sender, EventArgs e)
        {
            _DevCfg.Rs485Cfg.DataBits = int.Parse(_ctrlRS485DataBits.Text);
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateRS485Config);
        }

        /// <summary>
        /// The UART1 handlers mirror the RS485 ones: every UART1 setting queues UpdateUart1Config,
        /// and numeric fields depend on int.Parse succeeding on the combo text.
        /// </summary>
        private void OnSelectedIndexChanged_UART1Baudrate(object sender, EventArgs e)
        {
            _DevCfg.Uart1Cfg.Baudrate = int.Parse(_ctrlUart1Baudrate.Text);
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateUart1Config);
        }

        private void OnSelectedIndexChanged_UART1Parity(object sender, EventArgs e)
        {
            // Same mapping as the RS485 parity handler: unknown text keeps the previous Parity
            // value, and the update is queued anyway.
            if (_ctrlUart1Parity.Text == "None")
                _DevCfg.Uart1Cfg.Parity = (int)Parity.None;
            if (_ctrlUart1Parity.Text == "Even")
                _DevCfg.Uart1Cfg.Parity = (int)Parity.Even;
            if (_ctrlUart1Parity.Text == "Odd")
                _DevCfg.Uart1Cfg.Parity = (int)Parity.Odd;

            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateUart1Config);
        }

        private void OnSelectedIndexChanged_UART1StopBits(object sender, EventArgs e)
        {
            _DevCfg.Uart1Cfg.StopBits = int.Parse(_ctrlUart1StopBits.Text);
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateUart1Config);
        }

        private void OnSelectedIndexChanged_UART1DataBits(object sender, EventArgs e)
        {
            _DevCfg.Uart1Cfg.DataBits = int.Parse(_ctrlUart1DataBits.Text);
            AppendSynchroTask(1, WrtuCfgSyncActions.UpdateUart1Config);
        }

        /// <summary>
        /// Acts only while online. Changes made offline stay in _DevCfg, and IsChanged is not
        /// cleared for them.
        /// </summary>
        private void UpdateConfig(WrtuCfgSyncActions _action)
        {
            if (_ClientState == ClientState.Online)
            {
                // The change is pushed first and IsChanged is cleared before any reboot prompt, so
                // a declined or failed reboot does not mark the configuration dirty again.
                AutoSyncChanges(_action);
                _DevCfg.IsChanged = false;
                SetMainFormTitle();

                // With _DisableRebootMessage set, no prompt is shown and IsRebootRequired is not
                // touched.
                if (_DisableRebootMessage)
                    return;

                // Once a reboot has been declined, later port changes skip the prompt until
                // something clears IsRebootRequired.
                if (_DevCfg.IsRebootRequired)
                    return; // Already been asked to reboot
                // For the TimeLink 100, rebooting the device after changing the com port settings is not needed.
                // So just bypass it and return early. We still have to change the com port config so the TL100 will talk
                // through it again.
                if (HardwareId == HardwareId.WTimeLink)
                {
                    if (_action == WrtuCfgSyncActions.UpdateUart1Config ||
                        _action == WrtuCfgSyncActions.UpdateRS485Config)
                    {
                        return;
                    }
                }


                // Only port-setting actions lead to the prompt; every other action returns here
                // with no dialog.
                if (_action == WrtuCfgSyncActions.UpdateUart1Config ||
                    _action == WrtuCfgSyncActions.UpdateRS485Config)
                {
                    var result = MessageBox.Show("Changing port settings requires device reboot." +
                                                 "\nDo you want to reboot device now?", _Cfg.Title,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

                    if (result == DialogResult.Yes)
                    {
                        try
                        {
                            // The restart runs under Program.DeviceLock so it does not interleave
                            // with other code that takes the same lock around device calls.
                            lock (Program.DeviceLock)
                            {
                                _DeviceClient.Restart(RestartReason.UserRequest);
                                // IsRebootRequired is cleared only when Restart returns without
                                // throwing; on an exception the flag keeps its earlier value.
                                _DevCfg.IsRebootRequired = false;
                            }
                        }
                        catch
                        {
                            /* do nothing - ignore exceptions */
                        }

                        Program.Log.Message("Device was restarted.");
                    }
                    else
                        _DevCfg.IsRebootRequired = true;
                }
            }
        }

        #endregion

        #region General setup tab

        /// <summary>
        /// Allows letters, digits, '_', ' ', '-', '#' and code 8, the backspace character; any
        /// other key is swallowed by setting Handled.
        /// </summary>
        private void OnKeyPress_DeviceName(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsLetterOrDigit(e.KeyChar) ||
                  e.KeyChar == '_' || e.KeyChar == ' ' || e.KeyChar == '-' || e.KeyChar == '#' ||
                  e.KeyChar == 8))
                e.Handled = true;

            // The check looks at the whole text, not the caret position, so it blocks a space only
            // while the box is empty.
            if (_ctrlDeviceName.Text == "" && e.KeyChar == ' ')
                e.Handled = true;
        }

        private void OnLeave_DeviceName(object sender, EventArgs e)
        {
            // A name that OnValidating_DeviceName refuses is neither stored nor queued.
            if (!IsValidDeviceName())
                return;

            // The old name is kept so the sync step is queued only when the text really differs,
            // e.g. leaving the box without edits queues nothing.
            var currentValue = _DevCfg.DeviceInfo.Name;

            _DevCfg.DeviceInfo.Name = _ctrlDeviceName.Text;

            if (currentValue != _DevCfg.DeviceInfo.Name)
                AppendSynchroTask(2, WrtuCfgSyncActions.UpdateDeviceInfo);

            SetMainFormTitle();
        }

        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// An invalid value shows an error, returns focus to the box and stores nothing, so the
        /// user must correct it before the configuration changes.
        /// </summary>
        private void OnLeave_RtuNumber(object sender, EventArgs e)
        {
            if (!IsValidDeviceRtuNumber())
            {
                MessageBox.Show("RTU Number is incorrect. It should be in range [1..255].", _Cfg.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlRtuNumber.Focus();
                return;
            }

            var currentValue = _DevCfg.DeviceInfo.RtuNumber;

            // byte.Parse is reached only after IsValidDeviceRtuNumber accepted 1..255, so it
            // cannot overflow.
            _DevCfg.DeviceInfo.RtuNumber = byte.Parse(_ctrlRtuNumber.Text);

            // Writing the parsed number back normalizes the text, e.g. "007" is stored as 7 and
            // shown as "7".
            _ctrlRtuNumber.Text = _DevCfg.DeviceInfo.RtuNumber.ToString();

            // Compared as numbers, so "007" replacing a stored 7 queues no sync step.
            if (currentValue != _DevCfg.DeviceInfo.RtuNumber)
                AppendSynchroTask(2, WrtuCfgSyncActions.UpdateDeviceInfo);

            SetMainFormTitle();
        }

        /// <summary>
        /// True only for a non-empty value in 1..255, the range of the byte the value is stored in.
        /// Text that is not a valid int, including digit strings too long for an int, is rejected.
        /// </summary>
        private bool IsValidDeviceRtuNumber()
        {
            if (_ctrlRtuNumber.Text == "")
                return false;

            int v;
            if (!int.TryParse(_ctrlRtuNumber.Text, out v))
                return false;
            if (v < 1 || v > 255)
                return false;

            return true;
        }

        private void OnLeave_SmsLimit(object sender, EventArgs e)
        {
            if (!IsValidSmsLimitValue())
            {
                MessageBox.Show("SMS Time Limit value is incorrect. It should be greater or equal to 0.", _Cfg.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlSmsLimit.Focus();
                return;
            }

            var currentValue = _DevCfg.DeviceInfo.SmsLimit;

            // Parsing succeeds here because IsValidSmsLimitValue already checked the same text.
            // The write-back below turns e.g. "0012" into "12".
            _DevCfg.DeviceInfo.SmsLimit = int.Parse(_ctrlSmsLimit.Text);

            _ctrlSmsLimit.Text = _DevCfg.DeviceInfo.SmsLimit.ToString();

            if (currentValue != _DevCfg.DeviceInfo.SmsLimit)
                AppendSynchroTask(1, WrtuCfgSyncActions.UpdateDeviceInfo);

            SetMainFormTitle();
        }

        /// <summary>
        /// Accepts 0 and any positive value up to int.MaxValue; empty, negative or non-integer text
        /// is rejected.
        /// </summary>
        private bool IsValidSmsLimitValue()
        {
            if (_ctrlSmsLimit.Text == "")
                return false;

            int v;
            if (!int.TryParse(_ctrlSmsLimit.Text, out v) || v < 0)
                return false;

            return true;
        }

        /// <summary>
        /// Same validate-then-store flow as the RTU number, but the text is not rewritten, so "007"
        /// stays as typed while 7 is stored.
        /// </summary>
        private void OnLeave_LcdScreensDelay(object sender, EventArgs e)
        {
            if (!IsValidLcdScreensDelay())
            {
                MessageBox.Show("LCD Screens Delay is incorrect. It should be in range [1..255].", _Cfg.Title,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlLcdScreensDelay.Focus();
                return;
            }

            var currentValue = _DevCfg.LcdCfg.LcdSwitchDelay;

            // Safe to parse as a byte because IsValidLcdScreensDelay limits the value to 1..255.
            _DevCfg.LcdCfg.LcdSwitchDelay = byte.Parse(_ctrlLcdScreensDelay.Text);

            if (currentValue != _DevCfg.LcdCfg.LcdSwitchDelay)
                AppendSynchroTask(3, WrtuCfgSyncActions.UpdateLcdConfig);

            SetMainFormTitle();
        }

        private bool IsValidLcdScreensDelay()
        {
            if (_ctrlLcdScreensDelay.Text == "")
                return false;

            int v;
            if (!int.TryParse(_ctrlLcdScreensDelay.Text, out v))
                return false;
            if (v < 1 || v > 255)
                return false;

            return true;
        }

        #endregion

        #region DO

        /// <summary>
        /// DO1 maps to slot 0 of DOBehaviorOnReboot and DO2 to slot 1. With no selected item
        /// nothing is stored or queued.
        /// </summary>
        private void DO1BehaviorOnReboot_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var selected = (DOBehaviorOnRebootListItem) _ctrlDO1RebootBehavior.SelectedItem;

            if (selected == null)
                return;

            var curVal = _DevCfg.DOStateCfg.DOBehaviorOnReboot[0];
            _DevCfg.DOStateCfg.DOBehaviorOnReboot[0] = selected.Value;

            // A sync step is queued only when the chosen value differs from the stored one, but
            // the title is refreshed either way.
            if (curVal != _DevCfg.DOStateCfg.DOBehaviorOnReboot[0])
                AppendSynchroTask(3, WrtuCfgSyncActions.UpdateDOStateCfg);

            SetMainFormTitle();
        }

        private void DO2BehaviorOnReboot_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var selected = (DOBehaviorOnRebootListItem) _ctrlDO2RebootBehavior.SelectedItem;

            if (selected == null)
                return;

            var curVal = _DevCfg.DOStateCfg.DOBehaviorOnReboot[1];
            _DevCfg.DOStateCfg.DOBehaviorOnReboot[1] = selected.Value;

            if (curVal != _DevCfg.DOStateCfg.DOBehaviorOnReboot[1])
                AppendSynchroTask(3, WrtuCfgSyncActions.UpdateDOStateCfg);

            SetMainFormTitle();
        }

        #endregion

        #region Actions

        /// <summary>
        /// All four buttons are disabled first, then re-enabled from the current state, so a stale
        /// enabled state cannot survive a selection change.
        /// </summary>
        private void UpdateActionTab()
        {
            _btnEditAction.Enabled = false;
            _btnDuplicateAction.Enabled = false;
            _btnDeleteAction.Enabled = false;
            _btnDeleteAllActions.Enabled = false;

            // Delete-all depends on the configuration's action count, not on the list view, so it
            // is available even with nothing selected.
            if (_DevCfg.Actions.Count > 0)
                _btnDeleteAllActions.Enabled = true;

            if (_ctrlActionList == null)
                return;

            if (_ctrlActionList.SelectedIndices.Count <= 0)
                return;

            _btnDeleteAction.Enabled = true;
            // Edit and duplicate need exactly one selected row, because their handlers read only
            // SelectedIndices[0]; delete works on any number of rows.
            if (_ctrlActionList.SelectedIndices.Count == 1)
            {
                _btnDuplicateAction.Enabled = true;
                _btnEditAction.Enabled = true;
            }
        }

        private void ActionList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateActionTab();
        }

        private void ActionList_OnDoubleClick(object sender, EventArgs e)
        {
            // Double-clicking opens the editor only for a single selection and only when the edit
            // button is enabled, the same rule as the button.
            if (_ctrlActionList.SelectedIndices.Count != 1)
                return;

            if (_btnEditAction.Enabled)
                ActionEdit_Click(sender, e);
        }

        /// <summary>
        /// With an index, only that row is refreshed; with the default -1, every row is rebuilt
        /// from _DevCfg.Actions.
        /// </summary>
        private void UpdateActionList(int index = -1)
        {
            if (index >= 0)
            {
                var actionId = (int) _ctrlActionList.Items[index].Tag;

                var ac = _DevCfg.Actions.Where(o => o.Id == actionId).FirstOrDefault();

                // A fresh item is built because UpdateActionListViewItem appends sub-items;
                // reusing the old item would add a second set of columns. The row number text and
                // the Id in Tag are carried over.
                var lvi = new ListViewItem
                {
                    Tag = _ctrlActionList.Items[index].Tag,
                    Text = _ctrlActionList.Items[index].Text
                };

                UpdateActionListViewItem(lvi, ac);
                _ctrlActionList.Items.RemoveAt(index);
                _ctrlActionList.Items.Insert(index, lvi);
            }
            else
            {
                _ctrlActionList.Items.Clear();
                var nn = 1;
                // Rows are sorted by Id and numbered from 1, so the visible number is a position,
                // not the Id. E.g. Ids 4, 9, 12 show as 1, 2, 3, and deleting Id 9 renumbers 12 as
                // 2.
                foreach (var ac in _DevCfg.Actions.OrderBy(o => o.Id).ToList())
                {
                    var lvi = new ListViewItem
                    {
                        Tag = ac.Id,
                        Text = $"{nn++}"
                    };

                    UpdateActionListViewItem(lvi, ac);
                    _ctrlActionList.Items.Add(lvi);
                }
            }

            UpdateActionTab();
        }

        /// <summary>
        /// Column layout after the row number: 1 name, 2 enabled state, 3 trigger, 4 work-hours
        /// window, 5 event description. The sub-item indexes used for colors below depend on this
        /// order.
        /// </summary>
        private void UpdateActionListViewItem(ListViewItem lvi, ActionConfig ac)
        {
            var sActionEvent = "";
            if (ac.EventTrigger == ActionEventTrigger.Timer)
            {
                // A repeat interval of 0 means the timer action runs once.
                if (ac.RepeatIntervalInMinutes == 0) sActionEvent = "Run once.";
                else
                    sActionEvent =
                        $"Run every {ac.RepeatIntervalInMinutes} minutes starting at {ac.ActionTime.ToString("HH:mm:ss")}.";
            }
            else
            {
                // Alarm-triggered actions are checked in order: a missing tag, then an alarm type
                // that does not match, then a disabled limit alarm. The first problem found is
                // shown.
                var tagCfg = _DevCfg.Tags.Where(o => o.Id == ac.TagId).FirstOrDefault();
                if (tagCfg == null)
                    sActionEvent = $"!!! RELATED TAG IS MISSING !!!.";
                else if (!ValidationRules.AlarmTypeMatch(ac.ActionAlarm, tagCfg.AlarmCfg.Type))
                    sActionEvent = $"!!! RELATED TAG'S ALARM TYPE IS MISMATCH !!!.";
                else if (!ValidationRules.LimitAlarmEnabled(tagCfg.AlarmCfg, ac.ActionAlarm))
                    sActionEvent = $"!!! RELATED TAG'S ALARM IS DISABLED !!!.";
                else
                    sActionEvent = $"Run every time on {ac.ActionAlarmrAsText} alarm of tag {tagCfg.Name}.";
            }

            lvi.SubItems.Add(ac.Name);
            lvi.SubItems.Add(ac.Enabled?"Enabled":"Disabled");
            lvi.SubItems.Add(ac.EventTriggerAsText);
            var sTimeLimit = $"{ac.WorkHoursStart.ToString("HH:mm:ss")} - {ac.WorkHoursEnd.ToString("HH:mm:ss")}";
            lvi.SubItems.Add(sTimeLimit);
            lvi.SubItems.Add(sActionEvent);
            lvi.SubItems[2].BackColor = ac.Enabled?Color.LightGreen:Color.LightSalmon;
            // Any description starting with "!!!" marks a broken tag link, and only those rows get
            // a salmon event column.
            lvi.SubItems[5].BackColor = sActionEvent.StartsWith("!!!")?Color.Salmon:Color.White;
            // WinForms applies sub-item BackColor only when UseItemStyleForSubItems is false;
            // without this line the colors set above would not show.
            lvi.UseItemStyleForSubItems = false;
        }

        private void ActionAdd_Click(object sender, EventArgs e)
        {
            // CanAddNewAction is checked before the dialog opens, so the user is never shown an
            // editor whose result cannot be kept.
            if (!_DevCfg.CanAddNewAction)
            {
                MessageBox.Show("You cannot add more Actions.\nMaximum Action count limit reached.", _Cfg.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            var dlg = new FormActionInfo(this, HardwareId, _DevCfg);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // Only the new action is pushed, identified by the dialog's AddedActionId. The
                // whole list is then rebuilt so the new row takes its place in Id order.
                AutoSyncChanges(WrtuCfgSyncActions.AddAction, dlg.AddedActionId);
                UpdateActionList();
                SetMainFormTitle();
            }

            _ctrlActionList.Focus();
        }

        /// <summary>
        /// Relies on exactly one selected row, which UpdateActionTab enforces by enabling the edit
        /// button only then; with no selection, SelectedIndices[0] would throw.
        /// </summary>
        private void ActionEdit_Click(object sender, EventArgs e)
        {
            var ix = _ctrlActionList.SelectedIndices[0];

            var actionId = (int) _ctrlActionList.Items[ix].Tag;

            var dlg = new FormActionInfo(this, HardwareId, _DevCfg, actionId, false);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AutoSyncChanges(WrtuCfgSyncActions.UpdateAction, actionId);
                // Only the edited row is redrawn, keeping its position and number.
                UpdateActionList(ix);
                SetMainFormTitle();
            }

            _ctrlActionList.Focus();
        }

        private void ActionDuplicate_Click(object sender, EventArgs e)
        {
            if (!_DevCfg.CanAddNewAction)
            {
                MessageBox.Show("You cannot add more Actions.\nMaximum Action count limit reached.", _Cfg.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            var ix = _ctrlActionList.SelectedIndices[0];

            var actionId = (int) _ctrlActionList.Items[ix].Tag;

            // The final true argument makes the dialog work on a copy of the selected action. The
            // new Id comes back in AddedActionId, which both the OK and Cancel branches use.
            var dlg = new FormActionInfo(this, HardwareId, _DevCfg, actionId, true);

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                AutoSyncChanges(WrtuCfgSyncActions.AddAction, dlg.AddedActionId);
                UpdateActionList();
                SetMainFormTitle();
            }
            else
            {
                // On cancel, the action recorded as AddedActionId is removed from the
                // configuration, so nothing from the duplicate stays behind.
                _DevCfg.RemoveAction(dlg.AddedActionId);
            }

            _ctrlActionList.Focus();
        }

        private void ActionDelete_Click(object sender, EventArgs e)
        {
            _ctrlActionList.Focus();
            if (_ctrlActionList.SelectedIndices == null || _ctrlActionList.SelectedIndices.Count <= 0)
                return;

            // Ids are collected before any row is removed, because removing rows shifts the
            // indices that map rows to actions.
            var toremove = new List<int>();

            foreach (int ix in _ctrlActionList.SelectedIndices)
            {
                var id = (int) _ctrlActionList.Items[ix].Tag;
                toremove.Add(id);
            }

            var message = "Are you sure you want to delete the selected Action?";
            if (toremove.Count > 1) message = "Are you sure you want to delete the selected Actions?";

            if (MessageBox.Show(message, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
                return;


            // Rows leave the view first, then the configuration. One DeleteAction sync step is
            // sent per Id, and a full rebuild renumbers the remaining rows.
            foreach (ListViewItem li in _ctrlActionList.SelectedItems)
            {
                _ctrlActionList.Items.Remove(li);
            }

            _DevCfg.RemoveActions(toremove);

            foreach (var actionId in toremove)
            {
                AutoSyncChanges(WrtuCfgSyncActions.DeleteAction, actionId);
            }

            UpdateActionList();
            SetMainFormTitle();

            MessageBox.Show("All selected Action(s) were deleted from the device.", _Cfg.Title, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// No empty-list check is done here; the button is enabled only when at least one action
        /// exists. A single DeleteAllActions step replaces per-action deletes.
        /// </summary>
        private void ActionDeleteAll_Click(object sender, EventArgs e)
        {
            var message = "Are you sure you want to delete all Actions?";

            if (MessageBox.Show(message, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.No)
                return;


            _DevCfg.RemoveAllActions();
            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllActions);

            UpdateActionList();
            SetMainFormTitle();
        }

        #endregion

        #region Tags

        private void TagsList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateTagsTab();
        }

        /// <summary>
        /// Besides the buttons, this re-reads the aligned-logging settings from DeviceInfo, so the
        /// checkbox and period combo track the configuration. The period combo is hidden when
        /// aligned logging is off.
        /// </summary>
        private void UpdateTagsTab()
        {
            _ctrlLogTagsAtAlignedTime.Checked = _DevCfg.DeviceInfo.LogTagsAtAlignedTime;
            Utilities.SelectItemInDropList(_ctrlLogTagAlignedPeriod, Utilities.GetTextForTimePeriod(_DevCfg.DeviceInfo.LogTagsPeriod));
            _ctrlLogTagAlignedPeriod.Visible = _DevCfg.DeviceInfo.LogTagsAtAlignedTime;

            _btnEditTag.Enabled = false;
            _btnDuplicateTag.Enabled = false;
            _btnDeleteTag.Enabled = false;
            _btnDeleteAllTags.Enabled = false;
            // Both control panels are hidden here and shown again below only for a matching single
            // selection, so moving to another tag hides a panel that no longer applies.
            _ctrlDOControlPanel.Visible = false;
            _ctrlDacControlPanel.Visible = false;

            // The toolbar buttons follow the same rules as the matching tab buttons.
            editTagToolStripButton.Enabled = false;
            deleteAllToolStripButton.Enabled = false;
            delTagToolStripButton.Enabled = false;

            if (_DevCfg.Tags.Count > 0)
            {
                _btnDeleteAllTags.Enabled = true;
                deleteAllToolStripButton.Enabled = true;
            }

            if (_ctrlTagsList == null)
                return;

            if (_ctrlTagsList.SelectedIndices.Count <= 0)
                return;

            _btnDeleteTag.Enabled = true;
            delTagToolStripButton.Enabled = true;
            if (_ctrlTagsList.SelectedIndices.Count == 1)
            {
                _btnDuplicateTag.Enabled = true;
                _btnEditTag.Enabled = true;
                editTagToolStripButton.Enabled = true;

                var ix = _ctrlTagsList.SelectedIndices[0];
                var tagId = (int) _ctrlTagsList.Items[ix].Tag;

                // The first tag whose Id matches the row's Tag is taken; if none matches, no panel
                // is shown.
                var tc = _DevCfg.Tags.Find(t =>
                {
                    if (t.Id == tagId)
                        return true;

                    return false;
                });

                if (tc != null)
                {
                    // The DO panel needs an online client, and the tag address is kept in the
                    // panel's Tag for its commands.
                    if (tc.Type == (int) TagType.WRTU_TAG_TYPE_DO && _ClientState == ClientState.Online)
                    {
                        _ctrlDOControlPanel.Visible = true;
                        _ctrlDOControlPanel.Tag = tc.Addr;
                    }
                    if (tc.Type == (int) TagType.AO && _ClientState == ClientState.Online)
                    {
                        // For analog-output tags, the DAC panel appears only for addresses 42000
                        // and 42001; other AO tags show no panel.
                        if (tc.Addr == 42000 || tc.Addr == 42001)
                        {
                            _ctrlDacControlPanel.Visible = true;
                            _ctrlDacControlPanel.Tag = tc.Addr;
                        }
                    }
                }
            }
        }

        private void TagsList_OnDoubleClick(object sender, EventArgs e)
        {
            if (_ctrlTagsList.SelectedIndices.Count != 1)
                return;

            if (_btnEditTag.Enabled)
                TagsEdit_OnClick(sender, e);
        }

        /// <summary>
        /// Same partial-or-full rebuild as UpdateActionList; internal so other code can refresh the
        /// list. A fresh item avoids appending a second set of sub-items.
        /// </summary>
        internal void UpdateTagsList(int index = -1)
        {
            if (index >= 0)
            {
                var TagId = (int) _ctrlTagsList.Items[index].Tag;

                var tc = _DevCfg.Tags.Where(o => o.Id == TagId).FirstOrDefault();

                var lvi = new ListViewItem
                {
                    Tag = _ctrlTagsList.Items[index].Tag,
                    Text = _ctrlTagsList.Items[index].Text
                };

                UpdateTagsListViewItem(lvi, tc);
                _ctrlTagsList.Items.RemoveAt(index);
                _ctrlTagsList.Items.Insert(index, lvi);
            }
            else
            {
                _ctrlTagsList.Items.Clear();
                var nn = 1;
                // Rows are ordered by tag Id and numbered from 1, with the Id kept in Tag for
                // lookups.
                foreach (var tc in _DevCfg.Tags.OrderBy(o => o.Id).ToList())
                {
                    var lvi = new ListViewItem
                    {
                        Tag = tc.Id,
                        Text = $"{nn++}"
                    };

                    UpdateTagsListViewItem(lvi, tc);
                    _ctrlTagsList.Items.Add(lvi);
                }
            }

            UpdateTagsTab();
        }

        /// <summary>
        /// Column layout: 0 row number, 1 name, 2 scan state, 3 Modbus id, 4 register, 5 type, 6
        /// log period, 7 alarms, 8 virtual register, 9 blank, 10 units, 11 blank. The colors below
        /// index into this order.
        /// </summary>
        private void UpdateTagsListViewItem(ListViewItem lvi, TagConfig tc)
        {
            var mbId = 0;
            var mbRegister = tc.Addr;

            // Modbus and RMV100 tags show their own slave id and register. Other tags show the
            // device's RTU number and the tag address.
            if (tc.Type == (int) TagType.WRTU_TAG_TYPE_MB || tc.Type == (int) TagType.RMV100)
            {
                mbRegister = tc.mbRegister;
                mbId = tc.mbRtu;
            }
            else
            {
                mbId = _DevCfg.DeviceInfo.RtuNumber;
            }

            lvi.SubItems.Add($"{tc.Name}");
            lvi.SubItems.Add($"{(tc.IsScanEnabled ? "Enabled" : "Disabled")}");
            lvi.SubItems.Add($"{mbId}");
            lvi.SubItems.Add($"{mbRegister}");
            lvi.SubItems.Add($"{tc.TypeText}");

            if (_DevCfg.DeviceInfo.LogTagsAtAlignedTime)
            {
                // With aligned logging every row shows LogTagsPeriod (seconds) instead of the tag's own
                // period.
                lvi.SubItems.Add($"{_DevCfg.DeviceInfo.LogTagsPeriod}");
            }
            else
            {
                lvi.SubItems.Add($"{tc.LogPeriod}");
            }

            if (tc.IsAlarmsSet == false)
                lvi.SubItems.Add($"Not Set");
            else
                lvi.SubItems.Add($"Enabled");

            // A negative offset leaves the column blank. Otherwise the register is offset * 2 +
            // 46000, e.g. offset 3 gives 46006.
            if (tc.VirtualRegisterOffset < 0)
            {
                lvi.SubItems.Add($"");
            }
            else
            {
                var reg = (tc.VirtualRegisterOffset * 2 + 46000).ToString();
                lvi.SubItems.Add(reg);
            }

            lvi.SubItems.Add($"");

            var vv = "";
            // The units column shows Units1 only when Units2 is null or empty; when Units2 is set
            // the column stays blank.
            if (tc.Units2 == null || tc.Units2.Length <= 0) vv = tc.Units1;

            lvi.SubItems.Add(vv);

            lvi.SubItems.Add("");

            if (tc.IsScanEnabled)
                lvi.SubItems[2].BackColor = Color.LightGreen;
            else
                lvi.SubItems[2].BackColor = Color.LightSalmon;

            // Column 6 first holds the period number. It keeps that number with a green background
            // only when logging and scanning are both on; otherwise the text is replaced with
            // "Suspended" or "Disabled".
            if (tc.IsLogEnabled)
            {
                if (tc.IsScanEnabled) lvi.SubItems[6].BackColor = Color.LightGreen;
                else
                {
                    lvi.SubItems[6].Text = "Suspended";
                    lvi.SubItems[6].BackColor = Color.Orange;
                }
            }
            else
            {
                lvi.SubItems[6].Text = "Disabled";
                lvi.SubItems[6].BackColor = Color.LightSalmon;
            }

            if (tc.IsAlarmsSet)
                lvi.SubItems[7].BackColor = Color.LightGreen;
            else
                lvi.SubItems[7].BackColor = Color.LightSalmon;

            lvi.UseItemStyleForSubItems = false;
        }

        private void TagsAdd_OnClick(object sender, EventArgs e)
        {
            // The tag limit is checked before the dialog opens, like the action limit.
            if (!_DevCfg.CanAddNewTag)
            {
                MessageBox.Show("You cannot add more tags.\nMaximum tags limit reached.", _Cfg.Title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            var dlg = new FormTagInfo(this, _DeviceClient, HardwareId, _DevCfg);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // After the new tag is pushed, unused user expressions are deleted and the new
                // tag, found by AddedTagId, is passed to UpdatePollingStateForOtherTags. Only then
                // is the list rebuilt, so the rows show the resulting state.
                AutoSyncChanges(WrtuCfgSyncActions.AddTag, dlg.AddedTagId);
                DeleteUnusedUserExpressions();

                var tc = _DevCfg.Tags.Where(o => o.Id == dlg.AddedTagId).FirstOrDefault();

                UpdatePollingStateForOtherTags(tc);

                UpdateTagsList();
                SetMainFormTitle();
            }

            _ctrlTagsList.Focus();
        }

        #endregion
    }
}
