/*
 * Edits the HTTP data-pushing settings held in the shared object
 * Program.MainWindow.DeviceCfg.DataPushingCfg, which every handler reads and writes directly. The
 * constructor builds the controls and then copies the config into them. Each input handler checks
 * the new value, writes it back only when it differs from the stored one, and then raises
 * OnUpdateDataPushing. Header rows are edited in place in the list through two hidden text boxes,
 * and ValidateHttpHeader rebuilds the stored header dictionary from all rows. Size and count
 * limits are larger when HardwareNames.IsLinuxBased is true for the current hardware id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.WinMLib.Controls;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;
using GalroRa.WipomClient.UIModels;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public partial class CustomHttpUserControl : UserControl, IDataPushingUI
    {
        /// <summary>
        /// Caption used for every message box this control shows.
        /// </summary>
        private string _Title;

        /// <summary>
        /// Raised after any stored setting changes; OnDataFormatChanged forwards its own event
        /// args, and ValidateHttpHeader passes null args.
        /// </summary>
        public event EventHandler OnUpdateDataPushing;
        public event UrlsInitHandler OnInitUrls;
        public event UrlsRefreshHandler OnRefreshUrls;
        
        /// <summary>
        /// The title is read before InitializeComponent, and LoadSettings must run after it because
        /// LoadSettings writes into the controls that InitializeComponent creates.
        /// </summary>
        public CustomHttpUserControl()
        {
            _Title = Program.ResManager.GetString("Title");

            InitializeComponent();

            LoadSettings();
        }

        private void LoadSettings()
        {
            // All values shown here come from the config object, so the controls reflect whatever
            // the main window holds at construction time.
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // Step 1:
            _ctrlDataPushingUrl1.Text = pushingCfg.Url1;
            _ctrlDataPushingUrl2.Text = pushingCfg.Url2;
            string periodInText = Utilities.GetTextForTimePeriod(pushingCfg.Period);
            // A stored period whose text is not among the designer's preset items is appended to
            // the list, so it can still be selected and shown.
            if (!_ctrlDataPushingPeriod.Items.Contains(periodInText))
            {
                _ctrlDataPushingPeriod.Items.Add(periodInText);
            }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, periodInText);
            _ctrlDataPushingOffset.Text = pushingCfg.Offset.ToString();

            // Step 2:
            Utilities.SelectItemInDropList(_ctrlHttpMethod, pushingCfg.HttpMethod);
            ReloadHttpHeaders();

            // Step 3:
            _ctrlDataTemplate.UpdateTemplate += OnUpdateTemplate; 
            _ctrlDataTemplate.DataFormatChanged += OnDataFormatChanged;
            // The body template only applies to POST, so the editor is disabled for GET;
            // OnSelectedIndexChanged_HttpMethod applies the same rule later.
            _ctrlDataTemplate.Enabled = (pushingCfg.HttpMethod == "POST");
            _ctrlDataTemplate.Template = pushingCfg.PostDataTemplate;
            _ctrlDataTemplate.TemplateSizeLimit = 512;
            // Linux-based hardware allows a 5120-character template instead of 512.
            if (HardwareNames.IsLinuxBased(Program.MainWindow.HardwareId))
            {
                _ctrlDataTemplate.TemplateSizeLimit = 5120;
            }

            // These edit-box limits are the same key and value lengths that IsHeaderValid
            // enforces: 31/127, or 127/255 on Linux-based hardware.
            _ctrlHeaderItem_KeyEdit.MaxLength = 31;
            _ctrlHeaderItem_ValueEdit.MaxLength = 127;
            if (HardwareNames.IsLinuxBased(Program.MainWindow.HardwareId))
            {
                _ctrlHeaderItem_KeyEdit.MaxLength = 127;
                _ctrlHeaderItem_ValueEdit.MaxLength = 255;
            }
        }

        private void OnDataFormatChanged(object sender, DataFormatChangedEventArgs e)
        {
            // Stores the format picked in the template editor and forwards the editor's event
            // args, but only when the format actually changed.
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            DataPushingFormat originalFormat = pushingCfg.DataFormat;
            DataPushingFormat changedFormat = e.DataFormat;

            if (originalFormat != changedFormat)
            {
                pushingCfg.DataFormat = changedFormat;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        private void OnUpdateTemplate(object sender, UpdateTemplateEventArgs e)
        {
            // Stores the edited POST template and notifies listeners, but only when its text
            // differs from the stored one.
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string originalTemplate = pushingCfg.PostDataTemplate;
            string changedTemplate = e.Template;

            if (originalTemplate != changedTemplate)
            {
                pushingCfg.PostDataTemplate = changedTemplate;
                OnUpdateDataPushing?.Invoke(this, new EventArgs());
            }
        }

        private void ReloadHttpHeaders()
        {
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // Rebuilds the list from the config: one row per header, with the key in column 0 and
            // the value in sub-item 1, which ValidateHttpHeader reads back.
            _ctrlHeaderList.Items.Clear();
            foreach (var headerItem in pushingCfg.HttpHeaders)
            {
                var subItem = new ListViewItem();

                // Column 0
                subItem.Text = headerItem.Key;

                // Column 1
                subItem.SubItems.Add(headerItem.Value);

                _ctrlHeaderList.Items.Add(subItem);
            }
        }

        #region Events of User Actions
        /// <summary>
        /// Event-Handler для меню "_ctrlPatternsMenu.ItemClicked"
        /// </summary>
        private void OnClick_InsertUrlPattern(object sender, EventArgs e)
        {
            // The menu's Tag was set by OnOpening_PatternsMenu to the URL box whose split button
            // opened it.
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            ComboBox ctrlUrl = menuItem.Owner.Tag as ComboBox;
            if (ctrlUrl != null)
            {
                ctrlUrl.SelectedText = menuItem.Text;
            }
        }

        /// <summary>
        /// Event-Handler для поля ввода "_ctrlDataPushingUrl1.Leave"
        /// </summary>
        private void OnLeave_DataPushingUrl1(object sender, EventArgs e)
        {
            // RegulateUrl normalises the typed text before it is checked and compared, so a change
            // in spelling alone can still count as a change.
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string orgUrl1 = pushingCfg.Url1;
            string newUrl1 = Utilities.RegulateUrl(_ctrlDataPushingUrl1.Text, true);

            // Url1 is checked with false as the second argument, while Url2 passes true.
            if (!Utilities.IsValidDataPushingUrl(newUrl1, false))
            {
                // When the URL is rejected, the config is left untouched and focus goes back to
                // the box, which is tinted salmon until a valid value is entered.
                MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                _ctrlDataPushingUrl1.Focus();
                _ctrlDataPushingUrl1.BackColor = Color.Salmon;
                return;
            }
            _ctrlDataPushingUrl1.BackColor = SystemColors.Window;
            
            if (orgUrl1 != newUrl1)
            {
                // The box is rewritten with the normalised URL, so it shows exactly what was
                // stored.
                _ctrlDataPushingUrl1.Text = newUrl1;
                pushingCfg.Url1 = newUrl1;
                OnUpdateDataPushing?.Invoke(this, e);
                // Subscribers receive the new URL along with both URL boxes, presumably so they
                // can refresh their drop-down lists.
                OnRefreshUrls?.Invoke(this, newUrl1, new UrlEventArgs
                {
                    Controls = new ComboBox[]{ _ctrlDataPushingUrl1, _ctrlDataPushingUrl2 },
                    IsHttpUrl = true
                });
            }

            _ctrlDataPushingUrl1.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Event-Handler для поля ввода "_ctrlDataPushingUrl2.Leave"
        /// </summary>
        private void OnLeave_DataPushingUrl2(object sender, EventArgs e)
        {
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string orgUrl2 = pushingCfg.Url2;
            string newUrl2 = Utilities.RegulateUrl(_ctrlDataPushingUrl2.Text, true);

            if (!Utilities.IsValidDataPushingUrl(newUrl2, true))
            {
                MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                _ctrlDataPushingUrl2.Focus();
                _ctrlDataPushingUrl2.BackColor = Color.Salmon;
                return;
            }
            _ctrlDataPushingUrl2.BackColor = SystemColors.Window;

            if (orgUrl2 != newUrl2)
            {
                _ctrlDataPushingUrl2.Text = newUrl2;
                pushingCfg.Url2 = newUrl2;
                OnUpdateDataPushing?.Invoke(this, e);
                OnRefreshUrls?.Invoke(this, newUrl2, new UrlEventArgs
                {
                    Controls = new ComboBox[]{ _ctrlDataPushingUrl1, _ctrlDataPushingUrl2 },
                    IsHttpUrl = true
                });
            }

            _ctrlDataPushingUrl2.BackColor = SystemColors.Window;
        }

        /// <summary>
        /// Event-Handler для списка "_ctrlHttpMethod.SelectedIndexChanged"
        /// Valid values: "GET" или "POST"
        /// </summary>
        private void OnSelectedIndexChanged_HttpMethod(object sender, EventArgs e)
        {
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            string orgHttpMethod = pushingCfg.HttpMethod;
            // The list is DropDownList with only "GET" and "POST", so the stored method is always
            // one of those two strings.
            string newHttpMethod = _ctrlHttpMethod.SelectedItem.ToString();

            if (orgHttpMethod != newHttpMethod)
            {
                pushingCfg.HttpMethod = newHttpMethod;

                _ctrlDataTemplate.Enabled = (pushingCfg.HttpMethod == "POST");

                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event-Handler для выпадающего списка "_ctrlDataPushingPeriod.SelectedIndexChanged"
        /// </summary>
        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int orgPeriod = pushingCfg.Period;
            // The period text is converted to seconds and compared with the stored period.
            int newPeriod = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);

            // The minute offset only applies to periods of at least 60 seconds while pushing is
            // enabled. Otherwise the box is disabled and shows 0, and a period the user picks
            // also sets the stored offset to 0.
            if (newPeriod >= 60 && pushingCfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
                // For example, switching from "5 min" to a period under 60 seconds disables the
                // box, shows "0", and stores Offset 0 together with the new Period, all under a
                // single notification.
                if (orgPeriod != newPeriod) pushingCfg.Offset = 0;
            }

            // Reselecting the same period never raises the event, although the offset box state is
            // still refreshed.
            if (orgPeriod != newPeriod)
            {
                pushingCfg.Period = newPeriod;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Event-Handler для поля ввода "_ctrlDataPushingOffset.Leave"
        /// </summary>
        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            int orgOffset = pushingCfg.Offset;
            int newOffset;

            // OnEditKeyPress_OnlyDigits and MaxLength 2 limit the text to at most two digits;
            // empty text fails TryParse, and IsValidDataPushingOffset decides whether a number is
            // accepted.
            if (!Int32.TryParse(_ctrlDataPushingOffset.Text, out newOffset) || !Utilities.IsValidDataPushingOffset(newOffset))
            {
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);

                _ctrlDataPushingOffset.Focus();
                return;
            }

            // Rewriting the text normalises it, so "07" is shown as "7".
            _ctrlDataPushingOffset.Text = newOffset.ToString();
            if (orgOffset != newOffset)
            {
                pushingCfg.Offset = newOffset;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        private void OnClick_AddHeaderItem(object sender, EventArgs e)
        {
            // At most 4 headers are allowed, or 10 on Linux-based hardware; ValidateHttpHeader
            // checks the same count again.
            int maxNumOfHeaders = 4;
            if (HardwareNames.IsLinuxBased(Program.MainWindow.HardwareId))
            {
                maxNumOfHeaders = 10;
            }
            if (_ctrlHeaderList.Items.Count >= maxNumOfHeaders)
            {
                MessageBox.Show(String.Format("Maximum allowed number of custom HTTP headers for selected hardware is {0}\nYou cannot add more headers", maxNumOfHeaders), _Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The new row starts with an empty key and value and is not stored yet; it is saved
            // only when editing ends and ValidateHttpHeader accepts the whole list.
            ListViewItem item = new ListViewItem(new string[] { "", "" }) { Tag = 0 };
            _ctrlHeaderList.Items.Add(item);
            _ctrlHeaderList.StartEditing(_ctrlHeaderItem_KeyEdit, item, 0);
            // Called directly to refresh the Delete buttons, because adding a row does not change
            // the selection.
            OnSelectedIndexChanged_HeaderList(_ctrlHeaderList, new EventArgs());
        }

        private void OnClick_DeleteHeaderItem(object sender, EventArgs e)
        {
            if ((_ctrlHeaderList.SelectedItems == null) || (_ctrlHeaderList.SelectedItems.Count <= 0))
            {
                return;
            }

            foreach (ListViewItem item in _ctrlHeaderList.SelectedItems)
            {
                _ctrlHeaderList.Items.Remove(item);
            }

            OnSelectedIndexChanged_HeaderList(_ctrlHeaderList, new EventArgs());

            // Saves the remaining rows to the config, which raises OnUpdateDataPushing if the list
            // passes validation.
            ValidateHttpHeader();
        }

        private void OnClick_DeleteAllHeaderItem(object sender, EventArgs e)
        {
            foreach (ListViewItem item in _ctrlHeaderList.Items)
            {
                _ctrlHeaderList.Items.Remove(item);
            }

            OnSelectedIndexChanged_HeaderList(_ctrlHeaderList, new EventArgs());

            ValidateHttpHeader();
        }

        /// <summary>
        /// Delete All is enabled while any row exists, and Delete only while a row is selected.
        /// </summary>
        private void OnSelectedIndexChanged_HeaderList(object sender, EventArgs e)
        {
            _btnDeleteHeaderItem.Enabled = false;
            _btnDeleteAllHeaderItem.Enabled = false;

            if (_ctrlHeaderList.Items.Count > 0)
            {
                _btnDeleteAllHeaderItem.Enabled = true;
            }

            if (_ctrlHeaderList.SelectedIndices.Count > 0)
            {
                _btnDeleteHeaderItem.Enabled = true;
            }
        }

        private void OnKeyDown_HeaderList(object sender, KeyEventArgs e)
        {
            // The Delete key removes the selected rows, and the Insert key adds a new row through
            // the same path as the buttons.
            if (e.KeyCode == Keys.Delete)
            {
                OnClick_DeleteHeaderItem(sender, new EventArgs());
                return;
            }
            
            if (e.KeyCode == Keys.Insert)
            {
                OnClick_AddHeaderItem(sender, new EventArgs());
                return;
            }
        }

        private void OnSubItemClicked_HeaderList(object sender, SubItemEventArgs e)
        {
            ListViewEx ctrlList = sender as ListViewEx;
            if (ctrlList != null)
            {
                // Column 0 is edited with the key box and every other column with the value box,
                // so each uses its own length limit.
                if (e.SubItem == 0)
                {
                    ctrlList.StartEditing(_ctrlHeaderItem_KeyEdit, e.Item, e.SubItem);
                }
                else
                {
                    ctrlList.StartEditing(_ctrlHeaderItem_ValueEdit, e.Item, e.SubItem);
                }
            }
        }

        private void OnSubItemEndEditing_HeaderList(object sender, SubItemEndEditingEventArgs e)
        {
            // После окончания редактирования, применяем новую запись
            if (e.DisplayText.Length == 0)
            {
                string msg = "You didn't enter ";
                msg += (e.SubItem == 0) ? "key" : "value";
                MessageBox.Show(msg, _Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.DisplayText = e.Item.SubItems[e.SubItem].Text;
                return;
            }
            // For example, the input a"b is stored as a''b.
            if (e.DisplayText.Contains('"'))
            {
                MessageBox.Show("Quotation character \" is not allowed\n" +
                    "It will be replaced by two apostrophes", _Title,MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.DisplayText = e.DisplayText.Replace("\"", "''");
            }

            // The cell is updated before validation, so a rejected list stays visible in the
            // control but is not written to the config.
            e.Item.SubItems[e.SubItem].Text = e.DisplayText;

            ValidateHttpHeader();
        }

        bool IsHeaderValid(string key, string value)
        {
            // A key must have 1 to keylen characters, while a value may be empty and may have up
            // to vallen characters.
            int keylen = 0;
            int vallen = 0;
            if (HardwareNames.IsLinuxBased(Program.MainWindow.HardwareId))
            {
                keylen = 127;
                vallen = 255;
            }
            else
            {
                keylen = 31;
                vallen = 127;
            }

            bool keyValid = (key.Length > 0 && key.Length <= keylen) ? true : false;
            bool valValid = (value.Length >= 0 && value.Length <= vallen) ? true : false;
            if (keyValid && valValid)
            {
                return true;
            }
            MessageBox.Show(String.Format("Linux based system require name length up to {0} characters, and value length up to {1} characters", keylen, vallen), _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return false;
        }

        /// <summary>
        /// Проверить HTTP Header на корректность
        /// </summary>
        private bool ValidateHttpHeader()
        {
            // Stops at the first duplicate or over-long entry, shows one message, and returns
            // false with the config unchanged.
            DataPushingConfig pushingCfg = Program.MainWindow.DeviceCfg.DataPushingCfg;

            // Two rows sharing the same name are rejected here, since Dictionary.Add would throw
            // ArgumentException for them.
            Dictionary<string, string> headers = new Dictionary<string, string>();
            foreach (ListViewItem item in _ctrlHeaderList.Items)
            {
                // Get key and value
                string key = item.Text;
                string value = item.SubItems[1].Text;
                if (headers.ContainsKey(key))
                {
                    MessageBox.Show(String.Format("Header name \"{0}\" is used more than once", key), _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                if (IsHeaderValid(key, value))
                {
                    headers.Add(key, value);
                }
                else
                {
                    return false;
                }
            }

            int maxNumOfHeaders = 4;
            if (HardwareNames.IsLinuxBased(Program.MainWindow.HardwareId))
            {
                maxNumOfHeaders = 10;
            }
            // Counts the unique headers after the loop, so a list that passed every per-row check
            // can still be rejected here.
            if (headers.Count > maxNumOfHeaders)
            {
                MessageBox.Show(String.Format("Maximum allowed number of custom HTTP headers for selected hardware is {0}", maxNumOfHeaders), _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            // If Headers were modified: save them to DataPushingCfg
            if (!pushingCfg.HttpHeaders.Equals(headers))
            {
                // The stored dictionary is cleared and refilled in row order, replacing the
                // previous headers as a whole.
                pushingCfg.HttpHeaders.Clear();
                foreach (var pair in headers)
                {
                    pushingCfg.HttpHeaders.Add(pair.Key, pair.Value);
                }

                // Listeners receive null event args from this path.
                OnUpdateDataPushing?.Invoke(this, null);
            }
            return true;
        }

        /// <summary>
        /// Data push offset adjustment: KeyPress event handler (key pressed). 
        /// Accept only digit keys and control keys.
        /// </summary>
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Control characters are let through so that Backspace and clipboard shortcuts keep
            // working in the offset box.
            if (!Char.IsControl(e.KeyChar) && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void OnOpening_PatternsMenu(object sender, CancelEventArgs e)
        {
            // The pattern goes to URL 1 only when its split button has focus; in every other case
            // it goes to URL 2.
            _ctrlPatternsMenu.Tag = (this.btnUrl1InsertPattern.Focused) ? _ctrlDataPushingUrl1 : _ctrlDataPushingUrl2;
        }

        private void CustomHttpUserControl_Load(object sender, EventArgs e)
        {
            // Passes both URL boxes to subscribers when the control loads, marked as HTTP URLs.
            OnInitUrls?.Invoke(this, new UrlEventArgs
            {
                Controls = new ComboBox[]{ _ctrlDataPushingUrl1, _ctrlDataPushingUrl2 },
                IsHttpUrl = true
            });
        }
        #endregion
    }
}
