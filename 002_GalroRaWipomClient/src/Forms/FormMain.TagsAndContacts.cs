/*
 * Implements the main window's handlers for the tags list, the digital-output control panel and
 * the contacts list, plus contact import and export through Excel workbooks. Each handler edits
 * the shared _DevCfg configuration in memory, reports every affected item to AutoSyncChanges with
 * a WrtuCfgSyncActions value and its id, and then rebuilds the affected list and the window title.
 * Deleting tags also removes the VMap items, BitMap items, alarm messages and user expressions
 * tied to them, and DeleteUnusedUserExpressions clears expressions whose register address no
 * longer matches any tag. Live tag values can arrive off the UI thread and are marshalled back
 * before the list is touched.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Windows.Forms;
using OfficeOpenXml;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormMain : Form
    {
        #region Tags tab  events

        /// <summary>
        /// Opens the tag editor for the first selected row and, if scanning was switched on or off,
        /// offers to apply the same state to the other Modbus or discrete tags on that RTU.
        /// </summary>
        private void TagsEdit_OnClick(object sender, EventArgs e)
        {
            // The row's Tag holds the tag id; the list index is only used to restore the selection
            // afterwards.
            int index = _ctrlTagsList.SelectedIndices[0];
            int tagId = (int) _ctrlTagsList.Items[index].Tag;
            FormTagInfo frm = new FormTagInfo(this, _DeviceClient, HardwareId, _DevCfg, tagId, false);
            // The scan state is read before the dialog opens so it can be compared with the state
            // after the dialog edits the same configuration.
            bool tagIsEnabled = _DevCfg.Tags.Where(o => o.Id == tagId).FirstOrDefault().IsScanEnabled;
            if (frm.ShowDialog() != DialogResult.OK)
            {
                _ctrlTagsList.Focus();
                return;
            }

            // Only an OK result reaches the sync and cleanup below; a cancelled dialog just
            // returns focus to the list.
            AutoSyncChanges(WrtuCfgSyncActions.UpdateTag, tagId);

            // An address change in the dialog can leave an expression whose RegAddress matches no
            // tag, so orphans are cleared after every edit.
            DeleteUnusedUserExpressions();

            TagConfig tagConfig = _DevCfg.Tags.Where(o => o.Id == tagId).FirstOrDefault();
            bool tagIsEnabledAfterChange = tagConfig.IsScanEnabled;
            if (tagIsEnabled != tagIsEnabledAfterChange)
            {
                UpdatePollingStateForOtherTags(tagConfig);
                // When other tags may have changed too, -1 is passed instead of the old index, so
                // the list is rebuilt without reselecting a row.
                index = -1;
            }
            UpdateTagsList(index);
            UpdateActionList(-1);
            SetMainFormTitle();

            _ctrlTagsList.Focus();
        }

        /// <summary>
        /// Handles only Modbus and discrete tags; other types return at once. Every tag with the
        /// same mbRtu and one of those two types is matched, which includes the tag passed in, so
        /// that tag gets a second UpdateTag sync.
        /// </summary>
        private void UpdatePollingStateForOtherTags(TagConfig tagConfig)
        {
            if (tagConfig.Type != (byte)TagType.WRTU_TAG_TYPE_MB && tagConfig.Type != (byte)TagType.Discrete)
                return;
            int rtu = tagConfig.mbRtu;
            List<TagConfig> slaveTags =
                _DevCfg.Tags.Where(o => o.mbRtu == rtu && (o.Type == (byte)TagType.WRTU_TAG_TYPE_MB || o.Type == (byte)TagType.Discrete)).
                    ToList();
            if (slaveTags.Count <= 0)
                return;
            // The question follows the new state: a tag that is now enabled asks to enable the
            // others, and a disabled one asks to disable them.
            string msg = "Disable other tags for this RTU ?";
            if (tagConfig.IsScanEnabled)
                msg = "Enable other tags for this RTU ?";
            if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            foreach (TagConfig tc in slaveTags)
            {
                // Every matched tag is set to the same IsScanEnabled value and synced one by one,
                // so a tag that already had that state is still synced.
                tc.IsScanEnabled = tagConfig.IsScanEnabled;
                AutoSyncChanges(WrtuCfgSyncActions.UpdateTag, tc.Id);
            }
            DeleteUnusedUserExpressions();
        }

        private void TagsDuplicate_OnClick(object sender, EventArgs e)
        {
            // The limit is checked before the dialog opens, so the user is not asked to fill in a
            // tag that could not be added.
            if (!_DevCfg.CanAddNewTag)
            {
                MessageBox.Show("You cannot add more tags.\nMaximum tags limit reached.", _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            int index = _ctrlTagsList.SelectedIndices[0];
            int tagId = (int) _ctrlTagsList.Items[index].Tag;
            // The last argument true opens the editor in duplicate mode. The dialog reports the
            // new tag through AddedTagId.
            FormTagInfo frm = new FormTagInfo(this, _DeviceClient, HardwareId, _DevCfg, tagId, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AutoSyncChanges(WrtuCfgSyncActions.AddTag, frm.AddedTagId);
                UpdateTagsList();
                SetMainFormTitle();
            }
            else
            {
                // On cancel, the tag id reported by the dialog is removed from the configuration,
                // so a dismissed duplicate leaves no tag behind.
                _DevCfg.RemoveTag(frm.AddedTagId);
            }
            _ctrlTagsList.Focus();
        }

        /// <summary>
        /// Deletes the selected tags together with everything that points at them. Each dependant
        /// is removed locally and synced before the tag itself.
        /// </summary>
        private void TagsDelete_OnClick(object sender, EventArgs e)
        {
            _ctrlTagsList.Focus();
            if (_ctrlTagsList.SelectedIndices == null || _ctrlTagsList.SelectedIndices.Count <= 0)
                return;

            string msg;
            List<int> ids = new List<int>();
            // A tag used by any action needs its own confirmation; answering No for any one tag
            // cancels the whole delete, including tags already collected.
            foreach (int index in _ctrlTagsList.SelectedIndices)
            {
                int id = (int)_ctrlTagsList.Items[index].Tag;
                if (_DevCfg.Actions.Where(o => o.TagId == id).Count() > 0)
                {
                    msg = String.Format("Tag '{0}' is binded to some action, Are you sure you want to delete it?", _ctrlTagsList.Items[index].SubItems[1].Text);
                    if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        return;
                }
                ids.Add(id);
            }

            msg = "Are you sure you want to delete the selected tag?";
            if (ids.Count > 1)
                msg = "Are you sure you want to delete the selected tags?";
            if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;
            // Rows are removed from the view before the configuration changes; UpdateTagsList
            // rebuilds the list later anyway.
            foreach (ListViewItem lvi in _ctrlTagsList.SelectedItems)
                _ctrlTagsList.Items.Remove(lvi);
            foreach(int tagId in ids)
            {
                // ToList copies the matches first, because RemoveVMapItem changes the collection
                // being searched.
                foreach (VMapItem vmapItem in _DevCfg.VMapItems.Where(x => x.TagId == tagId).ToList())
                {
                    _DevCfg.RemoveVMapItem(vmapItem.Id);
                    AutoSyncChanges(WrtuCfgSyncActions.DeleteVMapItem, vmapItem.Id);
                }
                foreach (BitMapItem bitMapItem in _DevCfg.BitMapItems.Where(x => x.TagId == tagId).ToList())
                {
                    _DevCfg.RemoveBitMapItem((int)bitMapItem.Id);
                    AutoSyncChanges(WrtuCfgSyncActions.DeleteBitMapItem, (int)bitMapItem.Id);
                }

                TagConfig devTag = _DevCfg.GetTagConfigByTagId(tagId);
                // Each alarm condition maps to a message id; those messages are removed and synced
                // one by one as the tag's alarm configuration is walked.
                foreach (KeyValuePair<AlarmCondition, int> kvp in devTag.AlarmCfg.Messages)
                {
                    MessageInfo msg1 = _DevCfg.GetMessageByMsgId(kvp.Value);
                    _DevCfg.RemoveMessage(msg1);
                    AutoSyncChanges(WrtuCfgSyncActions.DeleteMessage, kvp.Value);
                }
            }

            // The tags are removed from the configuration in one call, then one DeleteTag sync is
            // sent per id, after the dependant deletes above.
            _DevCfg.RemoveTags(ids);
            foreach (int id in ids)
            {                
                AutoSyncChanges(WrtuCfgSyncActions.DeleteTag, id);
            }
            // With the tags gone, expressions tied to their addresses become orphans and are
            // cleared here.
            DeleteUnusedUserExpressions();
            UpdateTagsList();
            UpdateActionList(-1);
            SetMainFormTitle();
            MessageBox.Show("All selected tags were deleted from the device.", _Cfg.Title, MessageBoxButtons.OK,
                MessageBoxIcon.Information);
        }

        /// <summary>
        /// Removes all tags and every kind of item that depends on them, after the same per-tag
        /// action-binding check used for single deletes.
        /// </summary>
        private void TagsDeleteAll_OnClick(object sender, EventArgs e)
        {
            string msg;
            // A No on any action-bound tag stops the loop and cancels everything, before the final
            // confirmation is shown.
            foreach (ListViewItem lvi in _ctrlTagsList.Items)
            {
                int id = (int) lvi.Tag;
                if (_DevCfg.Actions.Where(o => o.TagId == id).Count() > 0)
                {
                    msg = String.Format("Tag '{0}' is binded to some action, Are you sure you want to delete it?",
                        lvi.SubItems[1].Text);
                    if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                        DialogResult.No)
                        return;
                }
            }

            // ask confirmations
            msg = "Are you sure you want to delete all tags?";
            if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            // Dependants are cleared before the tags, and the sync calls below follow the same
            // order.
            _DevCfg.RemoveAllMessages();
            _DevCfg.RemoveAllVMapItems();
            _DevCfg.RemoveAllBitMapItems();
            _DevCfg.RemoveAllUserExpressions();
            _DevCfg.RemoveAllTags();

            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllMessages);
            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllVMapItems);
            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllBitMapItems);
            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllUserExpressionItems);
            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllTags);

            UpdateTagsList();
            UpdateActionList(-1);
            SetMainFormTitle();
        }

        /// <summary>
        /// Removes each user expression whose RegAddress equals no tag's Addr. With tags at
        /// addresses 10 and 20 and expressions at 10 and 30, only 30 is removed and synced.
        /// </summary>
        private void DeleteUnusedUserExpressions()
        {
            List<int> ids = new List<int>();
            // Addresses are collected first and removed in a second loop, so the indexed loop
            // never runs over a list that is shrinking.
            for (int i = 0; i < _DevCfg.Expressions.Count; i++)
            {
                if (_DevCfg.Tags.Where(o => o.Addr == _DevCfg.Expressions[i].RegAddress).Count() == 0)
                {
                    ids.Add(_DevCfg.Expressions[i].RegAddress);
                }
            }
            foreach (int id in ids)
            {
                _DevCfg.RemoveUserExpression(id);
                AutoSyncChanges(WrtuCfgSyncActions.DeleteUserExpressionItem, id);
            }
        }

        /// <summary>
        /// Writes a batch of live values into the tag list. It may be called from a non-UI thread,
        /// so it re-invokes itself on the UI thread before it touches the control.
        /// </summary>
        private void UpdateRealTimeTagValues(List<TagValueInfo> tviList)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)(() => UpdateRealTimeTagValues(tviList)));
                return;
            }

            // For each row, the first value with a matching Id is used and the inner loop stops;
            // rows with no matching value keep their old text.
            int counter = _ctrlTagsList.Items.Count;
            for (int itemIndex = 0; itemIndex < counter; itemIndex++)
            {
                int tagId = (int)_ctrlTagsList.Items[itemIndex].Tag;
                for (int vIdx = 0; vIdx < tviList.Count; vIdx++)
                {
                    if (tagId != tviList[vIdx].Id)
                        continue;

                    string strCalcValue = "";
                    string strRawValue = "";
                    // State 0 shows not read and 1 shows not valid. Only 2 formats real values,
                    // and any other state writes empty strings, which blanks both cells.
                    switch (tviList[vIdx].State)
                    {
                        case 0:
                            strCalcValue = "Not Read";
                            strRawValue = "Not Read";
                            break;

                        case 1:
                            strCalcValue = "Not Valid";
                            strRawValue = "Not Valid";
                            break;

                        case 2:
                            strCalcValue = GetFormattedTagCalcValue(tagId, tviList[vIdx], false, true);
                            strRawValue = GetFormattedTagRawValue(tagId, tviList[vIdx]);
                            break;
                    }
                    // Sub-item 9 holds the calculated value and 11 the raw value; the row's
                    // columns must keep these positions.
                    _ctrlTagsList.Items[itemIndex].SubItems[9].Text = strCalcValue;
                    _ctrlTagsList.Items[itemIndex].SubItems[11].Text = strRawValue;
                    break;
                }
            }
        }
        #endregion

        #region DO Control Panel

        /// <summary>
        /// The panel's Tag holds the selected output's Modbus address, which is converted to a DO
        /// channel number before writing 1.
        /// </summary>
        private void DOTurnOn_OnClick(object sender, EventArgs e)
        {
            int channel = WipomDevice.ModbusAddrToDOChannel((int) _ctrlDOControlPanel.Tag);
            WriteDO(channel, 1);
            _ctrlTagsList.Focus();
        }

        private void DOTurnOff_OnClick(object sender, EventArgs e)
        {
            int channel = WipomDevice.ModbusAddrToDOChannel((int) _ctrlDOControlPanel.Tag);
            WriteDO(channel, 0);
            _ctrlTagsList.Focus();
        }

        /// <summary>
        /// Sets one digital output on the connected device. Errors are logged and shown rather than
        /// thrown, so the button handlers need no error handling of their own.
        /// </summary>
        private void WriteDO(int channel, int state)
        {
            // With no client, which happens before a connection is made, the write is refused with
            // a logged message.
            if(_DeviceClient == null)
            {
                string msg = "Device Client is not created.\nTo create Device Client connect to device.";
                MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Program.Log.Error(msg);
                return;
            }
            try
            {
                // The write runs under Program.DeviceLock, so it cannot interleave with other code
                // that takes the same lock around device calls.
                lock (Program.DeviceLock)
                {
                    _DeviceClient.WriteDO(channel, state);
                }
                // Any nonzero state is logged as ON; only 0 is logged as OFF.
                Program.Log.Message(String.Format("DO{0} was set to {1}", channel, (state == 0) ? "OFF" : "ON"));
            }
            catch (Exception exp)
            {
                string msg = (String.Format("Failed to set DO{0} state", channel));
                Program.Log.Error(msg);
                Program.Log.Error(exp.Message);
                msg = msg + "\nError: " + exp.Message;
                MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        #endregion

        #region Events

        /// <summary>
        /// Each header click flips the list between ascending and descending, whichever column was
        /// clicked, then sorts with a comparer built for that column.
        /// </summary>
        private void TagsList_OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            if (_ctrlTagsList.Sorting == SortOrder.Ascending)
                _ctrlTagsList.Sorting = SortOrder.Descending;
            else
                _ctrlTagsList.Sorting = SortOrder.Ascending;

            // Set the ListViewItemSorter property to a new TagItemComparer  
            // object. Setting this property immediately sorts the  
            // ListView using the TagItemComparer object.
            string clName = ((ListView)sender).Columns[e.Column].ToString();
            _ctrlTagsList.ListViewItemSorter = new TagItemComparer(e.Column, _ctrlTagsList.Sorting, clName);
            _ctrlTagsList.Sort();
        }

        #endregion

        #region Contact list events

        private void ContactsList_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateContactsControls();
        }

        /// <summary>
        /// Enables/disables contact list control elements
        /// </summary>
        private void UpdateContactsControls()
        {
            _btnContactsEditContact.Enabled = false;
            _btnContactsDeleteContact.Enabled = false;
            _btnContactsDeleteAllContacts.Enabled = false;
            editContactToolStripButton.Enabled = false;
            delAllContactsToolStripButton.Enabled = false;
            deleteContactToolStripButton.Enabled = false;
            if (_DevCfg.Contacts.Count > 0)
            {
                _btnContactsDeleteAllContacts.Enabled = true;
                delAllContactsToolStripButton.Enabled = true;
            }
            if (_ctrlContactsList.SelectedIndices.Count <= 0)
                return;

            _btnContactsDeleteContact.Enabled = true;
            deleteContactToolStripButton.Enabled = true;
            if (_ctrlContactsList.SelectedIndices.Count == 1)
            {
                _btnContactsEditContact.Enabled = true;
                editContactToolStripButton.Enabled = true;
            }
        }

        /// <summary>
        /// Only a single selected row opens the editor, matching the rule that enables the edit
        /// buttons.
        /// </summary>
        private void ContactsList_OnDoubleClick(object sender, EventArgs e)
        {
            if (_ctrlContactsList.SelectedIndices.Count != 1)
                return;
            ContactsEdit_OnClick(sender, e);
        }

        /// <summary>
        /// Updates the contact list.
        /// </summary>
        private void UpdateContactsList()
        {
            _ctrlContactsList.Items.Clear();

            List<ContactInfo> contactsList = _DevCfg.Contacts.OrderBy(o => o.Id).ToList();
            int numOfContact1 = 1;
            foreach (ContactInfo contact in contactsList)
            {
                ListViewItem item = new ListViewItem() { Tag = contact.Id, Text = string.Format("{0}", numOfContact1++) };

                item.SubItems.Add(string.Format("{0} {1}", contact.FirstName, contact.LastName));
                item.SubItems.Add(string.Format("{0}", contact.Title));
                // Phone numbers are stored without a plus sign; one is added for display only when
                // the number is not empty, so 123 shows as +123.
                if (contact.Phone1.Length > 0)
                    item.SubItems.Add(string.Format("+{0}", contact.Phone1));
                else
                    item.SubItems.Add("");
                if (contact.Phone2.Length > 0)
                    item.SubItems.Add(string.Format("+{0}", contact.Phone2));
                else
                    item.SubItems.Add("");

                item.SubItems.Add(string.Format("{0}", contact.Email1));
                item.SubItems.Add(string.Format("{0}", contact.Email2));

                _ctrlContactsList.Items.Add(item);
            }
            UpdateContactsControls();
        }

        /// <summary>
        /// The list and the title are refreshed even when the dialog is cancelled; only an OK
        /// result syncs the new contact.
        /// </summary>
        private void ContactsAdd_OnClick(object sender, EventArgs e)
        {
            FormContactInfo frm = new FormContactInfo(_DevCfg);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AutoSyncChanges(WrtuCfgSyncActions.AddContact, frm.AddedContactId);
            }
            UpdateContactsList();
            SetMainFormTitle();
        }

        private void ContactsEdit_OnClick(object sender, EventArgs e)
        {
            // Uses the first selected row; the edit controls are enabled only for a single
            // selection.
            int index = _ctrlContactsList.SelectedIndices[0];
            int id = (int) _ctrlContactsList.Items[index].Tag;
            FormContactInfo frm = new FormContactInfo(_DevCfg, id);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                AutoSyncChanges(WrtuCfgSyncActions.UpdateContact, id);
            }
            UpdateContactsList();
            SetMainFormTitle();
        }

        /// <summary>
        /// Deletes the selected contacts after a confirmation, plus a second warning when any tag
        /// refers to one of them.
        /// </summary>
        private void ContactsDelete_OnClick(object sender, EventArgs e)
        {
            if (_ctrlContactsList.SelectedIndices == null || _ctrlContactsList.SelectedIndices.Count <= 0)
                return;

            // ask confirmation
            string msg = "Are you sure you want to delete the selected contact?";
            if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            List<int> ids = new List<int>();
            foreach (int index in _ctrlContactsList.SelectedIndices)
            {
                int id = (int) _ctrlContactsList.Items[index].Tag;
                ids.Add(id);
            }

            // The related tags are found before deletion, because RemoveContacts changes them and
            // each must be synced afterwards.
            List<TagConfig> tagsList = _DevCfg.RelatedTagsForContacts(ids);
            if (tagsList.Count > 0)
            {
                string warnMsg = "The selected contact(s) (or one of them) are used in following tag(s):\n\n";
                foreach (TagConfig tc in tagsList)
                {
                    warnMsg += "[" + tc.Name + "]\n";
                }
                warnMsg +=
                    "\nIf you will delete selected contact(s), then all related tags will be updated (contacts will be removed from tag's configuration).";
                warnMsg += "\n\nDo you want to continue?";
                if (
                    MessageBox.Show(warnMsg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.No)
                    return;
            }

            // The contacts are removed in one call, then one DeleteContact sync is sent per id.
            _DevCfg.RemoveContacts(ids);
            foreach (int id in ids)
            {
                AutoSyncChanges(WrtuCfgSyncActions.DeleteContact, id);
            }
            // The tags that held the contacts have changed too.
            foreach (TagConfig tc in tagsList)
                AutoSyncChanges(WrtuCfgSyncActions.UpdateTag, tc.Id);
            UpdateContactsList();
            SetMainFormTitle();
        }

        /// <summary>
        /// The ids come from the list rows rather than the configuration; they are only used to
        /// find related tags, while the removal clears all contacts from the configuration.
        /// </summary>
        private void ContactsDeleteAll_OnClick(object sender, EventArgs e)
        {
            // ask confirmation
            string msg = "Are you sure you want to delete all contacts?";
            if (MessageBox.Show(msg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                return;

            List<int> ids = new List<int>();
            for (int i = 0; i < _ctrlContactsList.Items.Count; i++)
            {
                int id = (int) _ctrlContactsList.Items[i].Tag;
                ids.Add(id);
            }

            List<TagConfig> tagsList = _DevCfg.RelatedTagsForContacts(ids);
            if (tagsList.Count > 0)
            {
                string warnMsg = "The selected contact(s) (or one of them) are used in following tag(s):\n\n";
                foreach (TagConfig tc in tagsList)
                {
                    warnMsg += "[" + tc.Name + "]\n";
                }
                warnMsg +=
                    "\nIf you will delete selected contact(s), then all related tags will be updated (contacts will be removed from tag's configuration).";
                warnMsg += "\n\nDo you want to continue?";
                if (
                    MessageBox.Show(warnMsg, _Cfg.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.No)
                    return;
            }

            _DevCfg.RemoveAllContacts();
            // One DeleteAllContacts sync covers the contacts, and each related tag found earlier
            // still gets its own UpdateTag sync.
            AutoSyncChanges(WrtuCfgSyncActions.DeleteAllContacts);
            foreach (TagConfig tc in tagsList)
                AutoSyncChanges(WrtuCfgSyncActions.UpdateTag, tc.Id);
            UpdateContactsList();
            SetMainFormTitle();
        }

        /// <summary>
        /// Imports contacts from a chosen .xlsx file. Unreadable files show the error, an empty
        /// result shows a format warning, and contacts that already exist in the configuration are
        /// skipped.
        /// </summary>
        private void ContactsImport_OnClick(object sender, EventArgs e)
        {
            OpenFileDialog dlg = new OpenFileDialog
            {
                ValidateNames = true,
                CheckFileExists = true,
                Filter = "Excel files (*.xlsx)|*.xlsx"
            };
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            UseWaitCursor = true;
            List<ContactInfo> contacts = null;
            try
            {
                contacts = ReadContactsFromFile(dlg.FileName);
            }
            catch (Exception exp)
            {
                Program.Log.Error(exp.Message);
                // The cursor is reset on this error path, so the wait cursor does not stay after
                // the message box.
                Cursor.Current = Cursors.Default;
                UseWaitCursor = false;
                MessageBox.Show(exp.Message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (contacts == null || contacts.Count == 0)
            {
                UseWaitCursor = false;
                MessageBox.Show("No contacts were read from selected file.\nPlease check file format and try again.",
                    _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            foreach (ContactInfo c in contacts)
            {
                if (_DevCfg.IsContactExists(c))
                    continue;
                try
                {
                    _DevCfg.AddContact(c);
                    // Each new contact is added to the configuration, but it is synced only while
                    // the client is online.
                    if (_ClientState == ClientState.Online)
                        AutoSyncChanges(WrtuCfgSyncActions.AddContact, c.Id);
                }
                catch (Exception exp)
                {
                    MessageBox.Show("Failed to add new contact.\n" + exp.Message, "Contacts", MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                    // The first contact that fails to add stops the import; contacts added before
                    // it stay in the configuration.
                    break;
                }
            }
            UpdateContactsList();
            ContactsList_OnSelectedIndexChanged(this, new EventArgs());
            UseWaitCursor = false;
        }

        /// <summary>
        /// Reads contacts from the worksheet at index 1, one per row from row 2. Columns 1 to 7
        /// hold first name, last name, two phones, two emails and title.
        /// </summary>
        private List<ContactInfo> ReadContactsFromFile(string FileName)
        {
            List<ContactInfo> contactsList = new List<ContactInfo>();

            using (ExcelPackage package = new ExcelPackage(new FileInfo(FileName)))
            {
                ExcelWorksheet worksheet = package.Workbook.Worksheets[1];
                int i = 2;
                int count = 0;
                while (true)
                {
                    // Reading stops once the contact limit is reached, with a warning that only
                    // that many are imported.
                    if (count >= Limits.WRTU_CONTACTS_COUNT)
                    {
                        MessageBox.Show(
                            String.Format("Excel file has more then {0} contacts.\nOnly first {0} will be imported.",
                                Limits.WRTU_CONTACTS_COUNT), _Cfg.Title, MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                        break;
                    }
                    ContactInfo cntct = new ContactInfo
                    {
                        FirstName = worksheet.GetValue<string>(i, 1) ?? "",
                        LastName = worksheet.GetValue<string>(i, 2) ?? "",
                        Phone1 = worksheet.GetValue<string>(i, 3) ?? "",
                        Phone2 = worksheet.GetValue<string>(i, 4) ?? "",
                        Email1 = worksheet.GetValue<string>(i, 5) ?? "",
                        Email2 = worksheet.GetValue<string>(i, 6) ?? "",
                        Title = worksheet.GetValue<string>(i, 7) ?? ""
                    };
                    // Dashes and spaces are removed, so 123-45 67 is stored as 1234567.
                    cntct.Phone1 = cntct.Phone1.Replace("-", "").Replace(" ", "");
                    cntct.Phone2 = cntct.Phone2.Replace("-", "").Replace(" ", "");


                    // An empty first name is taken as the end of the data; later rows are not
                    // read.
                    if (cntct.FirstName == "")
                        break;

                    // Rows that fail validation are skipped and do not count toward the limit.
                    // ValidateContact receives the contact by ref, so it may replace it.
                    if (!ValidateContact(ref cntct))
                    {
                        i++;
                        continue;
                    }
                    // Contains uses ContactInfo's equality. The first repeat ends the read, and
                    // only contacts gathered before it are returned.
                    if (contactsList.Contains(cntct))
                    {
                        string msg = "Excel file has duplicate entries.\nOnly unique entries added to Contact List ";
                        MessageBox.Show(msg,
                            _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        Program.Log.Error(msg);
                        break;
                    }
                    contactsList.Add(cntct);
                    count++;
                    i++;
                }
                return contactsList;
            }
        }

        /// <summary>
        /// Exports the configuration's contacts to an .xlsx file chosen by the user, using a new
        /// ExportContactInfo each time.
        /// </summary>
        private void ContactsExport_OnClick(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog
            {
                ValidateNames = true,
                FileName = "Contacts.xlsx",
                Filter = "Excel files (*.xlsx)|*.xlsx"
            };
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            UseWaitCursor = true;

            try
            {
                _ExportContactInfo = new ExportContactInfo();
                // FilePath is set only when the dialog returned a file name; otherwise the
                // ExportContactInfo keeps its default.
                if (!dlg.FileName.Equals(""))
                {
                    string filename = dlg.FileName;

                    _ExportContactInfo.FilePath = filename;
                }
                WriteContactsToFile(_ExportContactInfo, _DevCfg.Contacts);
            }
            catch (Exception exp)
            {
                // Export errors are logged and shown to the user.
                Program.Log.Error(exp.Message);
                Cursor.Current = Cursors.Default;
                MessageBox.Show("Failed to export contacts.\n" + exp.Message, _Cfg.Title, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
            // The wait cursor is cleared on both the success and failure paths, because the catch
            // block does not return.
            UseWaitCursor = false;
        }

        #endregion
    }
}
