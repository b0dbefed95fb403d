/*
 * Edits an alarm email subject template for a caller that sets Subject before showing the dialog
 * and reads it back after OK. OnLoad copies Subject into the text box, and OnSaveClick copies the
 * edited text back. Each Insert button adds a short brace token at the caret through
 * InsertReplacementText, which holds the text within 127 characters, the same limit as the box's
 * MaxLength. OK is enabled only while the box holds text.
 */
using System;
using System.Windows.Forms;
using GalroRa.WipomClient;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormAlarmEmailSubject : Form
    {
        #region Public Properties

        public string Subject { get; set; }

        #endregion Public Properties

        #region Constructors

        public FormAlarmEmailSubject()
        {
            InitializeComponent();
        }

        #endregion Constructors

        #region EventHandlers

        void OnLoad(object sender, EventArgs e)
        {
            // The box's TextChanged handler may run here, so the OK state can follow the loaded
            // text.
            _ctrlSubject.Text = Subject;
        }

        private void OnCloseClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            // Subject changes only on OK, so a cancelled dialog leaves the caller's value as it
            // was.
            Subject = _ctrlSubject.Text;
            DialogResult = DialogResult.OK;
        }

        #endregion EventHandlers

        #region Methods

        /// <summary>
        /// Inserts a token at the caret and moves the caret past it. Selected text is not replaced,
        /// because the token goes in at SelectionStart. For example, with "Alarm " (6 chars) and
        /// the caret at 6, inserting "{TN}" gives "Alarm {TN}" with the caret at 10.
        /// </summary>
        void InsertReplacementText(string insertText)
        {
            // If the result would pass 127 characters, the insert is refused as a whole rather
            // than cut short.
            if (_ctrlSubject.Text.Length + insertText.Length > 127)
            {
                MessageBox.Show("Cannot insert replacement text because new Subject will be too long.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The caret position is saved first, because assigning Text resets the selection.
            var start = _ctrlSubject.SelectionStart;
            _ctrlSubject.Text = _ctrlSubject.Text.Insert(start, insertText);
            _ctrlSubject.SelectionStart = start + insertText.Length;
            // Focus goes back to the box so typing can continue after the token.
            _ctrlSubject.Focus();
        }

        #endregion Methods

        private void OnInsertTagNameClick(object sender, EventArgs e)
        {
            InsertReplacementText("{TN}");
        }

        private void OnInsertRawValueClick(object sender, EventArgs e)
        {
            InsertReplacementText("{RV}");
        }

        private void OnInsertConveretdValueClick(object sender, EventArgs e)
        {
            InsertReplacementText("{CV}");
        }

        private void OnInsertUnitsClick(object sender, EventArgs e)
        {
            InsertReplacementText("{U}");
        }

        private void OnInsertDeviceNameClick(object sender, EventArgs e)
        {
            InsertReplacementText("{DN}");
        }

        private void OnInsertTimestampClick(object sender, EventArgs e)
        {
            InsertReplacementText("{TS}");
        }

        private void OnInsertAlarmEmailBodyClick(object sender, EventArgs e)
        {
            InsertReplacementText("{MB}");
        }


        /// <summary>
        /// OK is disabled for an empty template and enabled again once any character is present.
        /// </summary>
        private void OnTextChangedMessage(object sender, EventArgs e)
        {
            _btnSave.Enabled = false;
            if (_ctrlSubject.Text.Length > 0) _btnSave.Enabled = true;
        }
    }
}
