/*
 * Edits the HTTP data-pushing settings for the target device and writes each accepted change
 * straight into Program.MainWindow.DeviceCfg.DataPushingCfg, raising OnUpdateDataPushing after
 * each change. The constructor fills the controls from that config through LoadSettings; the
 * change handlers are attached only later by BindUIEvents, so the initial fill does not write
 * back. Header edits happen in the list view first and reach the config only after
 * ValidateHttpHeader accepts the whole list. The post template is checked for length and, in JSON
 * format, for valid JSON when the box loses focus. The Content-Type header is kept in line with
 * the selected data format.
 */
using System;
using System.Collections.Generic;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;
using Newtonsoft.Json;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using GalroRa.WinMLib.Controls;
using System.Drawing;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public partial class DataPushingUI_HTTP_Custom : UserControl, IDataPushingUI
    {
        /// <summary>
        /// Read once in the constructor and used to choose the Linux or non-Linux limits for
        /// headers and the post template.
        /// </summary>
        private HardwareId _HardwareId;
        /// <summary>
        /// Caption for every message box shown by this control.
        /// </summary>
        private string _Title;

        /// <summary>
        /// Raised after a value is written into the data-pushing config.
        /// </summary>
        public event EventHandler OnUpdateDataPushing;
        public event UIModels.UrlsInitHandler OnInitUrls;
        public event UIModels.UrlsRefreshHandler OnRefreshUrls;

        public DataPushingUI_HTTP_Custom()
        {
            // The device and title are taken before InitializeComponent so they are ready for any
            // later handler.
            _HardwareId = Program.MainWindow.DeviceCfg.TargetDevice;
            _Title = Program.ResManager.GetString("Title");
            InitializeComponent();
            // LoadSettings runs before BindUIEvents is called, so setting the controls' text and
            // selection here does not trigger the handlers that save to the config.
            LoadSettings();
            // All entries in the URL pattern menu share one Click handler; it finds its target box
            // through the menu's Tag, which the Opening handler sets.
            foreach (var pattern in _ctrlPatternsMenu.Items)
            {
                (pattern as ToolStripMenuItem).Click += OnInsertUrlPattern;
            }
        }

        /// <summary>
        /// Binds the UI events.
        /// </summary>
        public void BindUIEvents()
        {
            // These handlers save to the config, so binding them twice would save and notify twice
            // per change; pair each call with UnbindUIEvents.
            _ctrlDataPushingUrl1.Leave += OnLeave_DataPushingUrl1;
            _ctrlDataPushingUrl2.Leave += OnLeave_DataPushingUrl2;
            _ctrlDataPushingPeriod.SelectedIndexChanged += OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave += OnLeave_DataPushingOffset;
            _ctrlDataPushingFormat.SelectedIndexChanged += OnSelectedIndexChanged_DataPushingFormat;
            _ctrlPostTemplate.Leave += OnLeave_PostTemplate;
            _ctrlHttpMethod1.SelectedIndexChanged += OnSelectedIndexChanged_HttpMethod;
        }

        /// <summary>
        /// Unbinds the UI events.
        /// </summary>
        public void UnbindUIEvents()
        {
            // Detaches the same handlers that BindUIEvents attached, so the controls can be
            // changed from code without writing to the config.
            _ctrlDataPushingUrl1.Leave -= OnLeave_DataPushingUrl1;
            _ctrlDataPushingUrl2.Leave -= OnLeave_DataPushingUrl2;
            _ctrlDataPushingPeriod.SelectedIndexChanged -= OnSelectedIndexChanged_DataPushingPeriod;
            _ctrlDataPushingOffset.Leave -= OnLeave_DataPushingOffset;
            _ctrlDataPushingFormat.SelectedIndexChanged -= OnSelectedIndexChanged_DataPushingFormat;
            _ctrlPostTemplate.Leave -= OnLeave_PostTemplate;
            _ctrlHttpMethod1.SelectedIndexChanged -= OnSelectedIndexChanged_HttpMethod;
        }

        /// <summary>
        /// Loads the settings.
        /// </summary>
        private void LoadSettings()
        {
            // Copies the stored values into the controls. Nothing here raises OnUpdateDataPushing,
            // even when the Content-Type header is corrected below.
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            _ctrlDataPushingUrl1.Text = cfg.Url1;
            _ctrlDataPushingUrl2.Text = cfg.Url2;
            string strPeriod = Utilities.GetTextForTimePeriod(cfg.Period);
            // A stored period whose text is not one of the designer's entries is added, so
            // SelectItemInDropList can still find and show it.
            if (!_ctrlDataPushingPeriod.Items.Contains(strPeriod))
            {
                _ctrlDataPushingPeriod.Items.Add(strPeriod);
            }
            Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, strPeriod);
            _ctrlDataPushingOffset.Text = cfg.Offset.ToString();
            Utilities.SelectItemInDropList(_ctrlHttpMethod1, cfg.HttpMethod);
            Utilities.SelectItemInDropList(_ctrlDataPushingFormat, cfg.PostDataFormat);
            
            // set http headers list
            ReloadHttpHeaders();

            // enable/disable post data template
            grpPostData.Enabled = (cfg.HttpMethod == "POST");
            
            // reload post data template
            _ctrlPostTemplate.Text = grpPostData.Enabled ? cfg.PostDataTemplate : "";
            // For POST, Content-Type must match the format: "TEXT" gives "text/plain;
            // charset=utf-8" and any other value gives "application/json; charset=utf-8". A wrong
            // or missing header is overwritten in the config and the list is rebuilt to show it.
            if (cfg.HttpMethod == "POST")
            {
                // force content-type header, if the header not match;
                var strValueMustBe = cfg.PostDataFormat == "TEXT" ? "text/plain; charset=utf-8" : "application/json; charset=utf-8";
                if (!cfg.HttpHeaders.ContainsKey("Content-Type") || cfg.HttpHeaders["Content-Type"] != strValueMustBe)
                {
                    cfg.HttpHeaders["Content-Type"] = strValueMustBe;
                    ReloadHttpHeaders();
                }
            }
        }

        /// <summary>
        /// Rebuilds the header list from the config: one row per dictionary entry, with the name in
        /// the first column and the value in the second.
        /// </summary>
        private void ReloadHttpHeaders()
        {
            // load HTTP headers
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            // The list is cleared first so that rows from an earlier load are not kept.
            _ctrlHeaderList.Items.Clear();
            foreach (var header in cfg.HttpHeaders)
            {
                ListViewItem item = new ListViewItem();
                item.Text = header.Key;
                item.SubItems.Add(header.Value);
                _ctrlHeaderList.Items.Add(item);
            }
        }

        /// <summary>
        /// Inserts the text of the clicked menu item, such as "&lt;tag_name&gt;", into the URL box
        /// stored in the menu's Tag.
        /// </summary>
        private void OnInsertUrlPattern(object sender, EventArgs e)
        {
            ToolStripMenuItem menuItem = sender as ToolStripMenuItem;
            // The Tag is set in _ctrlPatternsMenu_Opening, so this works only after the menu has
            // been opened through that handler; any other Tag leaves txtBox null and nothing is
            // inserted.
            TextBox txtBox = menuItem.Owner.Tag as TextBox;
            if (txtBox != null)
            {
                // Assigning SelectedText replaces the current selection, or inserts at the caret
                // if nothing is selected.
                txtBox.SelectedText = menuItem.Text;
            }
        }

        /// <summary>
        /// Adds a blank row and opens the name editor on it; the row is not checked until editing
        /// ends and ValidateHttpHeader runs.
        /// </summary>
        private void _btnAddHeaderItem_Click(object sender, EventArgs e)
        {
            ListViewItem newItem = new ListViewItem(new string[] { "", "" });
            newItem.Tag = 0;
            _ctrlHeaderList.Items.Add(newItem);
            // Column 0 is edited with the name editor, whose MaxLength is 10.
            _ctrlHeaderList.StartEditing(_ctrlHeaderItem_NameEdit, newItem, 0);
            // Adding to Items does not refresh the delete buttons, so the handler is called
            // directly.
            _ctrlHeaderList_SelectedIndexChanged(_ctrlHeaderList, new EventArgs());
        }

        /// <summary>
        /// Keeps the delete buttons in step with the list: Delete All needs at least one row and
        /// Delete needs at least one selected row. Other handlers call it after they change the
        /// list.
        /// </summary>
        private void _ctrlHeaderList_SelectedIndexChanged(object sender, EventArgs e)
        {
            _btnDeleteHeaderItem.Enabled = false;
            _btnDeleteAllHeaderItem.Enabled = false;
            if(_ctrlHeaderList.Items.Count > 0)
            {
                _btnDeleteAllHeaderItem.Enabled = true;
            }
            if (_ctrlHeaderList.SelectedIndices.Count > 0)
            {
                _btnDeleteHeaderItem.Enabled = true;
            }
        }

        private void _ctrlHeaderList_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete and Insert on the list act like the Delete and Add buttons.
            if (e.KeyCode == Keys.Delete)
            {
                _btnDeleteHeaderItem_Click(sender, new EventArgs());
            }
            else if (e.KeyCode == Keys.Insert)
            {
                _btnAddHeaderItem_Click(sender, new EventArgs());
            }
        }

        /// <summary>
        /// Removes the selected rows, then revalidates, which writes the remaining headers into the
        /// config when they are valid.
        /// </summary>
        private void _btnDeleteHeaderItem_Click(object sender, EventArgs e)
        {
            // With nothing selected the method does nothing, not even validation.
            if(_ctrlHeaderList.SelectedItems != null && _ctrlHeaderList.SelectedItems.Count > 0)
            {
                foreach(ListViewItem item in _ctrlHeaderList.SelectedItems)
                { 
                    _ctrlHeaderList.Items.Remove(item);
                }
                _ctrlHeaderList_SelectedIndexChanged(_ctrlHeaderList, new EventArgs());
                // validate
                ValidateHttpHeader();
            }
        }

        /// <summary>
        /// Clears the header list; validation of an empty list succeeds and leaves the config with
        /// no headers.
        /// </summary>
        private void _btnDeleteAllHeaderItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in _ctrlHeaderList.Items)
            {
                _ctrlHeaderList.Items.Remove(item);
            }
            _ctrlHeaderList_SelectedIndexChanged(_ctrlHeaderList, new EventArgs());
            // validate
            ValidateHttpHeader();
        }

        /// <summary>
        /// Opens an inline editor on the clicked cell: the name editor for column 0 and the value
        /// editor (MaxLength 63) for any other column.
        /// </summary>
        private void _ctrlHeaderList_SubItemClicked(object sender, SubItemEventArgs e)
        {
            ListViewEx lvx = sender as ListViewEx;
            if (lvx != null)
            {
                if (e.SubItem == 0)
                {
                    lvx.StartEditing(_ctrlHeaderItem_NameEdit, e.Item, e.SubItem);
                }
                else
                {
                    lvx.StartEditing(_ctrlHeaderItem_ValueEdit, e.Item, e.SubItem);
                }
            }
        }

        /// <summary>
        /// A non-empty entry is copied into the item and revalidated. An empty entry restores the
        /// previous text. A quote is rewritten first, e.g. a"b becomes a''b.
        /// </summary>
        private void _ctrlHeaderList_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // An empty entry shows a warning and puts the cell's current text back, so the cell is
            // not blanked and no validation runs.
            if (e.DisplayText.Length == 0)
            {
                MessageBox.Show(e.SubItem == 0 ? "You didn't enter key." : "You didn't enter value.",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // The old text is read from the item, which has not been changed yet at this
                // point.
                e.DisplayText = e.Item.SubItems[e.SubItem].Text;
                return;
            }
            // Only the double quote is rewritten; apostrophes and other characters pass through
            // unchanged.
            if (e.DisplayText.Contains('\"'))
            {
                MessageBox.Show("Quotation character \" is not allowed.\nIt will be replaced by two apostrophs.",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                e.DisplayText = e.DisplayText.Replace("\"", "''");
            }
            // The item must hold the new text before ValidateHttpHeader runs, because validation
            // reads the values from the list rows.
            e.Item.SubItems[e.SubItem].Text = e.DisplayText;
            // validate HTTP headers new values
            ValidateHttpHeader();
        }

        /// <summary>
        /// Checks one header's length limits and shows an error when they are broken. Both parts
        /// must be non-empty: Linux-based devices allow names up to 128 and values up to 512
        /// characters, other devices 32 and 128. For example, a 40-character name passes on Linux
        /// but fails elsewhere.
        /// </summary>
        private bool IsHeaderValid(string key, string value)
        {
            if (HardwareNames.IsLinuxBased(_HardwareId))
            {
                // Length counts UTF-16 characters, not encoded bytes.
                var isKeyInRange = key.Length > 0 && key.Length <= 128;
                var isValueInRange = value.Length > 0 && value.Length <= 512;
                if (isKeyInRange && isValueInRange)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Linux based system require name length up to 128 characters, and value length up to 512 characters",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                var isKeyInRange = key.Length > 0 && key.Length <= 32;
                var isValueInRange = value.Length > 0 && value.Length <= 128;
                if (isKeyInRange && isValueInRange)
                {
                    return true;
                }
                else
                {
                    MessageBox.Show("Non Linux based system require name length up to 32 characters, and value length up to 128 characters",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
        }

        /// <summary>
        /// Stops at the first invalid header, so only one message shows per pass. A duplicate name
        /// also fails validation.
        /// </summary>
        private bool ValidateHttpHeader()
        {
            // Builds a candidate dictionary from the list rows in display order; the config is
            // changed only if every check passes.
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            Dictionary<string, string> headers = new Dictionary<string, string>();
            foreach(ListViewItem item in _ctrlHeaderList.Items)
            {
                string key = item.Text;
                string val = item.SubItems[1].Text;
                // Names are compared with the dictionary's default case-sensitive comparer, so
                // "Accept" and "accept" count as different names.
                if (headers.ContainsKey(key))
                {
                    MessageBox.Show("Header name \"" + key + "\" is used more than once.",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                // A row that breaks the limits ends the pass at once; IsHeaderValid has already
                // shown the message.
                if(IsHeaderValid(key, val))
                {
                    headers.Add(key, val);
                }
                else
                {
                    return false;
                }
            }
            // The count limit is checked only after every row has passed, so six valid headers on
            // a non-Linux device fail here and not in the loop.
            if (HardwareNames.IsLinuxBased(_HardwareId))
            {
                if (headers.Count > 100)
                {
                    MessageBox.Show("Linux based system require number of headers up to 100",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            else
            {
                if (headers.Count > 5)
                {
                    MessageBox.Show("Non Linux based system require number of headers up to 5",
                        _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }
            // header is valid, save it
            if (!cfg.HttpHeaders.Equals(headers))
            {
                // The config dictionary is cleared and refilled in place, so any code holding that
                // dictionary sees the new contents.
                cfg.HttpHeaders.Clear();
                foreach (var h in headers)
                {
                    cfg.HttpHeaders.Add(h.Key, h.Value);
                }
                // Notified with null event args, unlike the other handlers, which pass on the
                // event args they received.
                OnUpdateDataPushing?.Invoke(this, null);
            }
            // A false result from any earlier check leaves the config headers as they were, even
            // though the list still shows the edited rows.
            return true;
        }

        /// <summary>
        /// Inserts the pattern.
        /// </summary>
        private void _btnPattern_Click(object sender, EventArgs e)
        {
            // The button text is wrapped in dollar signs, so "tag_name" inserts "$tag_name$".
            string txt = "$" + (sender as Button).Text + "$";
            int insertLocation = _ctrlPostTemplate.SelectionStart;
            // The token is inserted at the caret and does not replace any selected text. With the
            // caret at 5, "$tag_name$" (10 characters) goes in at 5 and the caret moves to 15.
            _ctrlPostTemplate.Text = _ctrlPostTemplate.Text.Insert(insertLocation, txt);
            _ctrlPostTemplate.SelectionStart = insertLocation + txt.Length;
            // Focus goes back to the template so typing continues there; leaving the template
            // later runs OnLeave_PostTemplate, which checks and saves it.
            _ctrlPostTemplate.Focus();
        }

        /// <summary>
        /// Called when [selected index changed_ data pushing period].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnSelectedIndexChanged_DataPushingPeriod(object sender, EventArgs e)
        {
            // Converts the chosen text into seconds and saves it when it differs from the stored
            // period.
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            int oldValue = cfg.Period;
            int newValue = Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text);
            // The offset box is enabled only when the parsed period is 60 or more and pushing is
            // enabled in the config; otherwise it is disabled and its text is set to "0".
            if (newValue >= 60 && cfg.IsEnabled)
            {
                _ctrlDataPushingOffset.Enabled = true;
            }
            else
            {
                _ctrlDataPushingOffset.Enabled = false;
                _ctrlDataPushingOffset.Text = "0";
            }
            // Saving and notifying happen only on a real change, so selecting the same entry again
            // raises no event.
            if (oldValue != newValue)
            {
                cfg.Period = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Called when [leave_ data pushing URL].
        /// </summary>
        private void OnLeave_DataPushingUrl1(object sender, EventArgs e)
        {
            // Saves URL 1 when the box loses focus, if the text passes IsValidDataPushingUrl.
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var oldValue = cfg.Url1;
            var newValue = _ctrlDataPushingUrl1.Text.Trim().Replace('\\', '/');
            if (Utilities.IsValidDataPushingUrl(newValue, false))
            {
                if (oldValue != newValue)
                {
                    // The box is updated only when the value changed; an unchanged value is left
                    // exactly as the user typed it.
                    _ctrlDataPushingUrl1.Text = newValue;
                    cfg.Url1 = newValue;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
            else
            {
                // An invalid URL is not saved: an error is shown, focus goes back to the box and
                // the box turns salmon. The return skips the color reset below.
                MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingUrl1.Focus();
                _ctrlDataPushingUrl1.BackColor = Color.Salmon;
                return;
            }
            // Called directly with null arguments; it reads only the text box, and here it sets
            // the normal background color.
            OnValidating_DataPushUrl1(null, null);
        }

        /// <summary>
        /// Same steps as for URL 1, except that true is passed as the second argument of
        /// IsValidDataPushingUrl.
        /// </summary>
        private void OnLeave_DataPushingUrl2(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var oldValue = cfg.Url2;
            var newValue = _ctrlDataPushingUrl2.Text.Trim().Replace('\\', '/');
            if (Utilities.IsValidDataPushingUrl(newValue, true))
            {
                if (oldValue != newValue)
                {
                    _ctrlDataPushingUrl2.Text = newValue;
                    cfg.Url2 = newValue;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
            else
            {
                MessageBox.Show("Data Pushing URL is not correct. It should be valid IP address or domain name.",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingUrl2.Focus();
                _ctrlDataPushingUrl2.BackColor = Color.Salmon;
                return;
            }
            OnValidating_DataPushUrl2(null, null);
        }

        /// <summary>
        /// Saves the offset only if it parses as an integer and IsValidDataPushingOffset accepts
        /// it; the error text gives the range as 0..59.
        /// </summary>
        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var oldValue = cfg.Offset;
            int newValue;
            if (int.TryParse(_ctrlDataPushingOffset.Text, out newValue) && Utilities.IsValidDataPushingOffset(newValue))
            {
                // The box shows the parsed value, so "07" is shown as "7" even when the stored
                // value does not change.
                _ctrlDataPushingOffset.Text = newValue.ToString();
                if (oldValue != newValue)
                {
                    cfg.Offset = newValue;
                    OnUpdateDataPushing?.Invoke(this, e);
                }
            }
            else
            {
                // A bad offset is not saved and the box keeps the bad text, with focus moved back
                // to it.
                MessageBox.Show("Data Pushing offset is incorrect. It should be in range [0..59].",
                    _Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlDataPushingOffset.Focus();
            }
        }

        /// <summary>
        /// Sets the URL 1 background: salmon when IsValidDataPushingUrl rejects the text as typed,
        /// the normal window color otherwise.
        /// </summary>
        private void OnValidating_DataPushUrl1(object sender, CancelEventArgs e)
        {
            if (!Utilities.IsValidDataPushingUrl(_ctrlDataPushingUrl1.Text, false))
            {
                _ctrlDataPushingUrl1.BackColor = Color.Salmon;
            }
            else
            {
                _ctrlDataPushingUrl1.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Same as for URL 1, with true as the second argument of IsValidDataPushingUrl.
        /// </summary>
        private void OnValidating_DataPushUrl2(object sender, CancelEventArgs e)
        {
            if (!Utilities.IsValidDataPushingUrl(_ctrlDataPushingUrl2.Text, true))
            {
                _ctrlDataPushingUrl2.BackColor = Color.Salmon;
            }
            else
            {
                _ctrlDataPushingUrl2.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Saves the format and keeps Content-Type in line with it, using the same mapping as
        /// LoadSettings, before notifying.
        /// </summary>
        private void OnSelectedIndexChanged_DataPushingFormat(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var oldValue = cfg.PostDataFormat;
            var newValue = _ctrlDataPushingFormat.Text;
            if (oldValue != newValue)
            {
                cfg.PostDataFormat = newValue;
                var strValueMustBe = cfg.PostDataFormat == "TEXT" ? "text/plain; charset=utf-8" : "application/json; charset=utf-8";
                if (!cfg.HttpHeaders.ContainsKey("Content-Type") || cfg.HttpHeaders["Content-Type"] != strValueMustBe)
                {
                    // The header is written straight into the config, bypassing
                    // ValidateHttpHeader, and the list is rebuilt to show it.
                    cfg.HttpHeaders["Content-Type"] = strValueMustBe;
                    ReloadHttpHeaders();
                }
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Checks the post template against the device's length limit and, for JSON format, with
        /// Utilities.IsValidJson. The first failure puts its message in the error label; the label
        /// is hidden by the caller, not here.
        /// </summary>
        private bool IsValidPostTemplate(string value)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            bool isValid = true;
            if(HardwareNames.IsLinuxBased(_HardwareId))
            {
                // The Linux limit is 10240 characters; the length counts UTF-16 characters, not
                // bytes.
                isValid = value.Length <= 10240;
                if(!isValid)
                {
                    ShowTemplateErrorLabel("length limits for Linux based systems is 10KB");
                }
            }
            else
            {
                isValid = value.Length <= 512;
                if (!isValid)
                {
                    ShowTemplateErrorLabel("length limits for non Linux based systems is 512");
                }
            }

            // The JSON check runs only when the length check passed, so only one message is shown.
            if(isValid && cfg.PostDataFormat == "JSON")
            {
                isValid = Utilities.IsValidJson(value);
                if(!isValid)
                {
                    ShowTemplateErrorLabel("Invalid JSON");
                }
            }

            return isValid;
        }
        /// <summary>
        /// Shows the red label under the template; it stays visible until OnLeave_PostTemplate
        /// accepts a template.
        /// </summary>
        private void ShowTemplateErrorLabel(string msg)
        {
            _ctrlErrorLabel.Text = msg;
            _ctrlErrorLabel.Visible = true;
        }
        /// <summary>
        /// Saves the template when it loses focus, but only if IsValidPostTemplate accepts it.
        /// </summary>
        private void OnLeave_PostTemplate(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var oldValue = cfg.PostDataTemplate;
            var newValue = _ctrlPostTemplate.Text;

            // A rejected template keeps its salmon background and error label, and the stored
            // template stays as it was.
            if (!IsValidPostTemplate(newValue))
            {
                _ctrlPostTemplate.BackColor = Color.Salmon;
                return;
            }
            else
            {
                // A valid template clears both error indicators, even if it is unchanged and
                // nothing is saved.
                _ctrlPostTemplate.BackColor = SystemColors.Window;
                _ctrlErrorLabel.Visible = false;
            }

            if (oldValue != newValue)
            {
                cfg.PostDataTemplate = newValue;
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Saves the chosen HTTP method and enables the post template group only when the method is
        /// "POST".
        /// </summary>
        private void OnSelectedIndexChanged_HttpMethod(object sender, EventArgs e)
        {
            var cfg = Program.MainWindow.DeviceCfg.DataPushingCfg;
            var oldValue = cfg.HttpMethod;
            // SelectedItem is read directly, so this runs only when the list has a selection.
            var newValue = _ctrlHttpMethod1.SelectedItem.ToString();
            if (oldValue != newValue)
            {
                cfg.HttpMethod = newValue;
                grpPostData.Enabled = (cfg.HttpMethod == "POST");
                OnUpdateDataPushing?.Invoke(this, e);
            }
        }

        /// <summary>
        /// Accepts only digits.
        /// </summary>
        private void OnEditKeyPress_OnlyDigits(object sender, KeyPressEventArgs e)
        {
            // Blocks every character except digits and control characters such as Backspace; with
            // MaxLength 2 this allows at most two digits.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        private void _ctrlPatternsMenu_Opening(object sender, CancelEventArgs e)
        {
            // Records which URL box the menu inserts into: URL 1 when its split button has focus,
            // URL 2 in every other case.
            _ctrlPatternsMenu.Tag = btnUrl1InsertPattern.Focused ? _ctrlDataPushingUrl1 : _ctrlDataPushingUrl2;
        }
    }
}
