/*
 * Modal password dialog: Enter and Esc act as OK and Cancel and set DialogResult. The caller then
 * reads EnteredWord, which is the box text as typed and not trimmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    /// <summary>
    /// Asks for the ADMIN password; the caller checks EnteredWord after OK.
    /// </summary>
    public class FormPassword : Form
    {
        private Label _ctrlLabel;
        private TextBox _ctrlPassword;
        private Button _btnOK;
        private Button _btnCancel;

        public string EnteredWord
        {
            get { return _ctrlPassword.Text; }
        }

        public FormPassword()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            _ctrlLabel = new Label();
            _ctrlPassword = new TextBox();
            _btnOK = new Button();
            _btnCancel = new Button();
            SuspendLayout();
            // _ctrlLabel
            _ctrlLabel.AutoSize = true;
            _ctrlLabel.Location = new Point(12, 15);
            _ctrlLabel.Name = "_ctrlLabel";
            _ctrlLabel.Text = "Enter ADMIN password:";
            // _ctrlPassword
            _ctrlPassword.Location = new Point(12, 36);
            _ctrlPassword.Name = "_ctrlPassword";
            _ctrlPassword.Size = new Size(260, 20);
            _ctrlPassword.UseSystemPasswordChar = true;
            _ctrlPassword.TabIndex = 0;
            // _btnOK
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Location = new Point(116, 70);
            _btnOK.Name = "_btnOK";
            _btnOK.Size = new Size(75, 23);
            _btnOK.TabIndex = 1;
            _btnOK.Text = "OK";
            // _btnCancel
            _btnCancel.DialogResult = DialogResult.Cancel;
            _btnCancel.Location = new Point(197, 70);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(75, 23);
            _btnCancel.TabIndex = 2;
            _btnCancel.Text = "Cancel";
            // FormPassword
            AcceptButton = _btnOK;
            CancelButton = _btnCancel;
            ClientSize = new Size(284, 105);
            Controls.Add(_ctrlLabel);
            Controls.Add(_ctrlPassword);
            Controls.Add(_btnOK);
            Controls.Add(_btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormPassword";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "ADMIN mode";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
