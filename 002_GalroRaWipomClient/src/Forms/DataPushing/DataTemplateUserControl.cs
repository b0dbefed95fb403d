/*
 * Lets the user edit a push data template as text, choose TEXT or JSON as its format, and insert
 * placeholders at the caret with buttons. The placeholder buttons and the tags button replace the
 * current selection with either a token or a fixed JSON tags block. When the text box loses focus,
 * the text is checked against the length limit and, for JSON, parsed. Only a valid template is
 * passed out through UpdateTemplate. Changing the format combo box raises DataFormatChanged with
 * the mapped format.
 */
using System;
using System.Windows.Forms;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms.DataPushing
{
    public class DataFormatChangedEventArgs : EventArgs
    {
        public DataPushingFormat DataFormat { get; set; }
        public DataFormatChangedEventArgs(DataPushingFormat dataFormat)
        {
            this.DataFormat = dataFormat;
        }
    }

    public partial class DataTemplateUserControl : UserControl
    {
        /// <summary>
        /// Fixed JSON fragment for a tags array, inserted by the tags button. It begins with a line
        /// break so it starts on its own line.
        /// </summary>
        private const string TagsTemplate =
            "\r\n    \"@tags\":[{\r\n" +
            "        \"id\": \"<tag_id>\",\r\n" +
            "        \"name\": \"<tag_name>\",\r\n" +
            "        \"units\": \"<tag_units>\",\r\n" +
            "        \"timestamp\": \"<tag_timestamp>\",\r\n" +
            "        \"value\": \"<tag_value>\"\r\n" +
            "    }]";

        public DataTemplateUserControl()
        {
            InitializeComponent();
            // Clears any designer text so the control starts with an empty template.
            _ctrlTemplate.Text = "";
        }
        public string Template
        {
            get { return _ctrlTemplate.Text; }
            set { _ctrlTemplate.Text = value; }
        }
        /// <summary>
        /// Backed by the text box MaxLength. That limits typing, but not text set through Template
        /// or the insert buttons, so IsValidTemplate checks the length again.
        /// </summary>
        public int TemplateSizeLimit
        {
            get { return _ctrlTemplate.MaxLength; }
            set { _ctrlTemplate.MaxLength = value; }
        }
        public DataPushingFormat DataFormat
        {
            get
            {
                // Maps by position in the designer list TEXT, JSON. Index 0 is Text, and any other
                // index, including -1 with nothing selected, reads as Json.
                if (_ctrlDataFormat.SelectedIndex == 0)
                    return DataPushingFormat.Text;
                return DataPushingFormat.Json;
            }
            set
            {
                // Any value other than Text selects index 1. Changing the index raises
                // SelectedIndexChanged, which in turn raises DataFormatChanged.
                if (value == DataPushingFormat.Text)
                {
                    _ctrlDataFormat.SelectedIndex = 0;
                    return;
                }
                _ctrlDataFormat.SelectedIndex = 1;
            }
        }
        public event EventHandler<UpdateTemplateEventArgs> UpdateTemplate;
        public event EventHandler<DataFormatChangedEventArgs> DataFormatChanged;

        /// <summary>
        /// Replaces the selection with the button's Tag token and puts the caret after it. Example:
        /// with text "ab", the caret at 1 and no selection, Tag "dev_id" gives "adev_idb" with the
        /// caret at 7.
        /// </summary>
        private void PatternButton_OnClick(object sender, EventArgs e)
        {
            var button = sender as Button;
            var buttonText = button.Tag as string;

            var selStart = _ctrlTemplate.SelectionStart;
            var selLength = _ctrlTemplate.SelectionLength;
            var text = _ctrlTemplate.Text;

            text = text.Remove(selStart, selLength);
            text = text.Insert(selStart, buttonText);
            _ctrlTemplate.Text = text;

            _ctrlTemplate.SelectionStart = selStart + buttonText.Length;
            _ctrlTemplate.Focus();
        }
        /// <summary>
        /// Same replace-and-move-caret steps as PatternButton_OnClick, but inserts TagsTemplate.
        /// </summary>
        private void Tags_OnClick(object sender, EventArgs e)
        {
            var selStart = _ctrlTemplate.SelectionStart;
            var selLength = _ctrlTemplate.SelectionLength;
            var text = _ctrlTemplate.Text;

            text = text.Remove(selStart, selLength);
            text = text.Insert(selStart, TagsTemplate);
            _ctrlTemplate.Text = text;

            _ctrlTemplate.SelectionStart = selStart + TagsTemplate.Length;
            _ctrlTemplate.Focus();
        }
        private void Template_OnLeave(object sender, EventArgs e)
        {
            // An invalid template only tints the box. UpdateTemplate is not raised, so listeners
            // keep the last valid text.
            if (!IsValidTemplate())
            {
                _ctrlTemplate.BackColor = System.Drawing.Color.Salmon;
                return;
            }
            _ctrlTemplate.BackColor = System.Drawing.SystemColors.Window;
            this.UpdateTemplate?.Invoke(this, new UpdateTemplateEventArgs(this.Template));
        }
        private bool IsValidTemplate()
        {
            var template = this.Template;
            // Hides any earlier message first so that a passing check leaves the label hidden.
            _ctrlErrorLabel.Visible = false;
            if (template.Length > this.TemplateSizeLimit)
            {
                _ctrlErrorLabel.Visible = true;
                _ctrlErrorLabel.Text = string.Format("Template text too long. The length limit is {0} bytes"
                                            , this.TemplateSizeLimit);
                return false;
            }
            // TEXT templates need only the length check.
            if (this.DataFormat != DataPushingFormat.Json)
            {
                return true;
            }
            if (!Utilities.IsValidJson(template))
            {
                _ctrlErrorLabel.Visible = true;
                _ctrlErrorLabel.Text = "Template must be valid JSON";
                return false;
            }
            return true;
        }
        private void OnSelectedIndexChanged_DataFormat(object sender, EventArgs e)
        {
            this.DataFormatChanged?.Invoke(this, new DataFormatChangedEventArgs(this.DataFormat));
        }
    }

    public class UpdateTemplateEventArgs : EventArgs
    {
        public string Template { get; set; }
        public UpdateTemplateEventArgs(string template)
        {
            this.Template = template;
        }
    }
}
