/*
 * Checks the current admin password against a stored hash and, if it matches, produces the hash of
 * a new one. The caller puts the stored hash as Base64 in AdminPassword. After an OK result it
 * reads NewAdminPassword and IsPasswordChanged. VerifyInputData runs on load and on every text
 * change, shows per-field error labels and enables the Change button only when all rules pass. The
 * click handler checks the rules again before it compares hashes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalroRa.WipomClient;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormChangePassword : Form
    {
        /// <summary>
        /// Must hold Base64 text. Convert.FromBase64String throws on a null or malformed value when
        /// the button is clicked.
        /// </summary>
        public string AdminPassword { get; set; }
        /// <summary>
        /// Base64 of the new password's hash, set only after a successful change.
        /// </summary>
        public string NewAdminPassword { get; set; }
        public bool IsPasswordChanged { get; set; }

        public FormChangePassword()
        {
            InitializeComponent();
        }

        private void OnLoad(object sender, EventArgs e)
        {
            _btnChangePassword.Enabled = false;
            IsPasswordChanged = false;

            // Current password is empty at load, so this replaces the designer's placeholder label
            // texts and leaves the button disabled.
            VerifyInputData();
        }

        private void ChangePassword_OnClick(object sender, EventArgs e)
        {
            string newPassword = _ctrlNewPassword.Text;
            string confirmPassword = _ctrlConfirmPassword.Text;
            string currentPassword = _ctrlCurrentPassword.Text;

            if (currentPassword.Length <= 0)
            {
                MessageBox.Show("Please enter current password.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (newPassword.Contains(' '))
            {
                MessageBox.Show("Password cannot contains spaces.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if ((newPassword.Length < 4) || (newPassword.Length > 64))
            {
                MessageBox.Show("Entered new password does not meet requirements: length: 4-64 symobls.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (!string.Equals(newPassword, confirmPassword))
            {
                MessageBox.Show("Entered new password does not match confirm password.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only hashes are compared, so the plain current password is never matched against
            // stored text.
            var hash = Config.GetStringHash(currentPassword, "");
            var adminPasswordHash = Convert.FromBase64String(AdminPassword);

            if (!Config.CompareHash(hash, adminPasswordHash))
            {
                MessageBox.Show("Entered current password is not correct.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Stored in the same Base64 hash form that AdminPassword is read in, so the result can
            // be used as a later AdminPassword.
            NewAdminPassword = Convert.ToBase64String(Config.GetStringHash(newPassword,""));
            IsPasswordChanged = true;
            MessageBox.Show("Admin password changed successfully.", Program.ResManager.GetString("Title"), MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes the modal dialog with OK. Every earlier failure returns
            // and leaves the dialog open.
            DialogResult = DialogResult.OK;
        }

        private void NewPassword_OnTextChanged(object sender, EventArgs e)
        {
            VerifyInputData();
        }

        private void ConfirmPassword_OnTextChanged(object sender, EventArgs e)
        {
            VerifyInputData();
        }

        private void CurrentPassword_OnTextChanged(object sender, EventArgs e)
        {
            VerifyInputData();
        }

        /// <summary>
        /// Rebuilds all error labels from scratch on each call. Checks that write to the same label
        /// overwrite it in order, so the last failing rule is shown. For example, with new "abcdef"
        /// and confirm "abc", the confirm label first gets the length message and then "Doesn't
        /// match new password".
        /// </summary>
        private void VerifyInputData()
        {
            bool isDataValid = true;
            string newPassword = _ctrlNewPassword.Text;
            string confirmPassword = _ctrlConfirmPassword.Text;
            string currentPassword = _ctrlCurrentPassword.Text;

            _ctrlValidationError_Current.Text = "";
            _ctrlValidationError_New1.Text = "";
            _ctrlValidationError_New2.Text = "";

            if (currentPassword.Length <= 0)
            {
                isDataValid = false;
                _ctrlValidationError_Current.Text = "No password entered";
            }

            if (newPassword.Contains(' '))
            {
                isDataValid = false;
                _ctrlValidationError_New1.Text = "No spaces allowed";
            }

            if (confirmPassword.Contains(' '))
            {
                isDataValid = false;
                _ctrlValidationError_New2.Text = "No spaces allowed";
            }

            if ((newPassword.Length < 6) || (newPassword.Length > 64))
            {
                isDataValid = false;
                _ctrlValidationError_New1.Text = "Must be 6-64 chars length";
            }

            if ((confirmPassword.Length < 6) || (confirmPassword.Length > 64))
            {
                isDataValid = false;
                _ctrlValidationError_New2.Text = "Must be 6-64 chars length";
            }

            if (!string.Equals(newPassword, confirmPassword))
            {
                isDataValid = false;
                _ctrlValidationError_New2.Text = "Doesn't match new password";
            }

            // Any single failed rule keeps the button disabled.
            _btnChangePassword.Enabled = isDataValid;
        }

        /// <summary>
        /// Attached only to the current password box, where it swallows space keystrokes so they
        /// are never typed.
        /// </summary>
        private void Password_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && e.KeyChar.Equals(' '))
            {
                e.Handled = true;
            }
        }
    }
}
