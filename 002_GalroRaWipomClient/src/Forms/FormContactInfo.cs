/*
 * Lets the user add a new contact to a DeviceConfiguration or edit an existing one, chosen by
 * which constructor is called. On Load the form sets its title, loads the contact's fields in edit
 * mode, then validates once so the Accept button starts in the right state. Every TextChanged and
 * Validating handler reruns ValidateFormData, which tints bad boxes and enables Accept only when
 * all rules pass. Accept builds a fresh ContactInfo from the boxes, rejects duplicates, then calls
 * AddContact or UpdateContact and closes with DialogResult.OK. Phone numbers are stored as the
 * country code and number joined by one space, and split back on that space when loaded.
 */
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static GalroRa.WipomClient.Helpers.ValidationRules;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormContactInfo : Form
    {
        /// <summary>
        /// Caption for the per-field validation warnings; the Accept path uses its own caption
        /// instead.
        /// </summary>
        private const string MessageBoxTitle = "Contact Config";

        /// <summary>
        /// Fixed by the constructor; it drives the window title, whether the built contact gets an
        /// Id, the scope of the duplicate check, and whether Accept adds or updates.
        /// </summary>
        private enum OperationMode
        {
            Add,
            Edit
        }

        private readonly OperationMode _Mode;
        private readonly DeviceConfiguration _DevCfg;
        /// <summary>
        /// In edit mode this is replaced by the contact found in _DevCfg.Contacts, and SetFields
        /// reads from it.
        /// </summary>
        private ContactInfo _Contact;
        /// <summary>
        /// Only set by the edit constructor; in add mode it keeps the default 0.
        /// </summary>
        private readonly int _ContactIdForEditing;

        /// <summary>
        /// Stays -1 unless an add succeeds, then holds the Id that the new contact carries after
        /// AddContact returns; it remains -1 after cancel, a failed add, or an edit.
        /// </summary>
        public int AddedContactId;

        public FormContactInfo(DeviceConfiguration DevCfg)
        {
            InitializeComponent();
            AddedContactId = -1;
            _Mode = OperationMode.Add;
            _DevCfg = DevCfg;
            _Contact = new ContactInfo();
        }

        /// <summary>
        /// The contact is not looked up here but in OnLoad, so an unknown Id only surfaces when the
        /// form loads.
        /// </summary>
        public FormContactInfo(DeviceConfiguration DevCfg, int ContactId)
        {
            InitializeComponent();
            AddedContactId = -1;
            _Mode = OperationMode.Edit;
            _DevCfg = DevCfg;
            _Contact = new ContactInfo();
            _ContactIdForEditing = ContactId;
        }

        /// <summary>
        /// Validation must come after SetFields so the loaded values are checked; in add mode the
        /// empty first name disables Accept from the start.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            SetWndTitleAndAcceptBtn();

            if (_Mode == OperationMode.Edit)
            {
                FindContactForEditing(_ContactIdForEditing);
                SetFields();
            }
            ValidateFormData();
        }

        private void FindContactForEditing(int ContactId)
        {
            _DevCfg.Contacts.Find(o => { if (o.Id == ContactId) return true; else return false; });
            // List.Find returns the first contact with a matching Id, or null if none matches.
            var ContactForEditing = _DevCfg.Contacts.Find(ci => (ci.Id == ContactId) ? true : false);
            // A missing contact throws out of the Load handler rather than showing an empty edit
            // form.
            _Contact = ContactForEditing ?? throw new InvalidOperationException("Cannot find Contact object for editing.");
        }

        private void SetWndTitleAndAcceptBtn()
        {
            if (_Mode == OperationMode.Add)
            {
                Text = "Add New Contact";
                _btnAccept.Text = "OK";
                return;
            }
            else
            {
                Text = "Edit Contact";
                _btnAccept.Text = "OK";
                return;
            }
        }

        /// <summary>
        /// Phone1 and Phone2 must be non-null, since their Length is read. For example, "44
        /// 20-7946-0000" splits into code "44" and number "20-7946-0000"; a value with no space
        /// goes whole into the number box with the code cleared; with more spaces only the first
        /// two pieces are used.
        /// </summary>
        private void SetFields()
        {
            _ctrlFirstName.Text = _Contact.FirstName;
            _ctrlLastName.Text = _Contact.LastName;
            _ctrlTitle.Text = _Contact.Title;
            _ctrlEmail1.Text = _Contact.Email1;
            _ctrlEmail2.Text = _Contact.Email2;

            if (_Contact.Phone1.Length > 0)
            {
                string[] s_phone1 = _Contact.Phone1.Split(' ');
                if (s_phone1.Length > 1)
                {
                    _ctrlCountryCode1.Text = s_phone1[0];
                    _ctrlPhone1.Text = s_phone1[1];
                }
                else
                {
                    _ctrlCountryCode1.Text = "";
                    _ctrlPhone1.Text = _Contact.Phone1;
                }

            }

            if (_Contact.Phone2.Length > 0)
            {
                string[] s_phone2 = _Contact.Phone2.Split(' ');
                if (s_phone2.Length > 1)
                {
                    _ctrlCountryCode2.Text = s_phone2[0];
                    _ctrlPhone2.Text = s_phone2[1];
                }
                else
                {
                    _ctrlCountryCode2.Text = "";
                    _ctrlPhone2.Text = _Contact.Phone2;
                }
            }
        }

        /// <summary>
        /// Phones are rebuilt as "code number" and trimmed, so code "44" and number "20-7946" give
        /// "44 20-7946", while two empty boxes give "" rather than " ".
        /// </summary>
        private void Accept_OnClick(object sender, EventArgs e)
        {
            ContactInfo c = new ContactInfo
            {
                FirstName = _ctrlFirstName.Text,
                LastName = _ctrlLastName.Text,
                Title = _ctrlTitle.Text,
                Phone1 = string.Format("{0} {1}", _ctrlCountryCode1.Text, _ctrlPhone1.Text).Trim(),
                Phone2 = string.Format("{0} {1}", _ctrlCountryCode2.Text, _ctrlPhone2.Text).Trim(),
                Email1 = _ctrlEmail1.Text,
                Email2 = _ctrlEmail2.Text
            };
            // Carrying the edited Id over lets UpdateContact match the stored contact.
            if (_Mode == OperationMode.Edit)
                c.Id = _ContactIdForEditing;

            bool ContactExists = false;
            // In edit mode the edited contact itself is excluded, so saving it unchanged does not
            // count as a duplicate; Contains relies on ContactInfo's own equality.
            if (_Mode == OperationMode.Edit)
                ContactExists = _DevCfg.Contacts.Where(o => o.Id != _ContactIdForEditing).Contains(c);
            else
                ContactExists = _DevCfg.Contacts.Contains(c);
            if (ContactExists)
            {
                MessageBox.Show("The contact with the same First and Last Name already exists.\nPlease enter another First/Last name or edit existing contact.", "Contacts", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Returning without setting DialogResult keeps the dialog open so the user can
                // change the name.
                return;
            }

            if (_Mode == OperationMode.Add)
            {
                // Only the add call is guarded; a failure is shown and the dialog stays open,
                // while UpdateContact exceptions are not caught here.
                try
                {
                    _DevCfg.AddContact(c);
                    AddedContactId = c.Id;
                }
                catch (Exception exp)
                {
                    MessageBox.Show("Failed to add new contact.\n" + exp.Message, "Contacts", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            else
            {
                _DevCfg.UpdateContact(c);
            }

            // Setting DialogResult on a modal form closes it and returns OK to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// These handlers move focus back and warn instead of setting e.Cancel. The Cancel button
        /// has CausesValidation off, so clicking it never triggers them.
        /// </summary>
        private void FirstName_OnValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateFormData();
            if (!IsFirstNameValid())
            {
                (sender as Control).Focus();
                MessageBox.Show("First Name cannot be empty.",
                                FormContactInfo.MessageBoxTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Also wired to the first country code box, but it only checks the number text; a missing
        /// code is flagged by ValidateFormData's colouring alone.
        /// </summary>
        private void Phone1_OnValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateFormData();
            string Phone = _ctrlPhone1.Text.Trim();
            if (!IsPhoneValid(Phone))
            {
                (sender as Control).Focus();
                MessageBox.Show("Phone 1 is not valid.\nPlease enter phone in format X-XXX-XXX-XXXX",
                                FormContactInfo.MessageBoxTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void Phone2_OnValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateFormData();
            string Phone = _ctrlPhone2.Text.Trim();
            if (!IsPhoneValid(Phone))
            {
                (sender as Control).Focus();
                MessageBox.Show("Phone 2 is not valid.\nPlease enter phone in format X-XXX-XXX-XXXX",
                                FormContactInfo.MessageBoxTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void Email1_OnValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateFormData();
            string Email = _ctrlEmail1.Text.Trim();
            if (!IsEmailValid(Email))
            {
                (sender as Control).Focus();
                MessageBox.Show("Email 1 is not valid.",
                                FormContactInfo.MessageBoxTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        private void Email2_OnValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ValidateFormData();
            string Email = _ctrlEmail2.Text.Trim();
            if (!IsEmailValid(Email))
            {
                (sender as Control).Focus();
                MessageBox.Show("Email 2 is not valid.",
                                FormContactInfo.MessageBoxTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Live revalidation on each keystroke keeps the colours and Accept state current; last
        /// name and title have no handlers and no rules.
        /// </summary>
        private void FirstName_OnTextChanged(object sender, EventArgs e)
        {
            ValidateFormData();
        }

        private void Phone1_OnTextChanged(object sender, EventArgs e)
        {
            ValidateFormData();
        }

        private void Phone2_OnTextChanged(object sender, EventArgs e)
        {
            ValidateFormData();
        }

        private void Email1_OnTextChanged(object sender, EventArgs e)
        {
            ValidateFormData();
        }

        private void Email2_OnTextChanged(object sender, EventArgs e)
        {
            ValidateFormData();
        }

        /// <summary>
        /// Allows digits, hyphens and control characters such as Backspace. Ctrl+V is a control
        /// character, so pasted text is not filtered here; IsPhoneValid checks the characters
        /// again.
        /// </summary>
        private void Phone_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsControl(ch) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-')
                e.Handled = true;
        }

        /// <summary>
        /// Digits only; together with MaxLength 3 this limits the code to one to three digits.
        /// </summary>
        private void CountryCode_OnkeyPress(object sender, KeyPressEventArgs e)
        {
            char ch = e.KeyChar;
            if (!char.IsControl(ch) && !char.IsDigit(e.KeyChar))
                e.Handled = true;
        }

        /// <summary>
        /// All boxes are reset to the normal colour first, so a field flagged earlier clears once
        /// it is fixed before the rules below repaint it.
        /// </summary>
        private void ValidateFormData()
        {
            bool Ok = true;

            _ctrlFirstName.BackColor = SystemColors.Window;
            _ctrlEmail1.BackColor = SystemColors.Window;
            _ctrlEmail2.BackColor = SystemColors.Window;
            _ctrlPhone1.BackColor = SystemColors.Window;
            _ctrlPhone2.BackColor = SystemColors.Window;
            _ctrlCountryCode1.BackColor = SystemColors.Window;
            _ctrlCountryCode2.BackColor = SystemColors.Window;

            if (!IsFirstNameValid())
            {
                Ok = false;
                _ctrlFirstName.BackColor = System.Drawing.Color.MistyRose;
            }
            if (!IsEmailValid(_ctrlEmail1.Text.Trim()))
            {
                Ok = false;
                _ctrlEmail1.BackColor = System.Drawing.Color.MistyRose;
            }
            if (!IsEmailValid(_ctrlEmail2.Text.Trim()))
            {
                Ok = false;
                _ctrlEmail2.BackColor = System.Drawing.Color.MistyRose;
            }
            // Code and number must be filled together: code "1" with an empty number flags the
            // number box, and a number with no code flags the code box. Code length is not
            // trimmed, but number length is.
            if (_ctrlCountryCode1.Text.Length <= 0 && _ctrlPhone1.Text.Trim().Length > 0)
            {
                Ok = false;
                _ctrlCountryCode1.BackColor = System.Drawing.Color.MistyRose;
            }
            if (_ctrlCountryCode1.Text.Length > 0 && _ctrlPhone1.Text.Trim().Length <= 0)
            {
                Ok = false;
                _ctrlPhone1.BackColor = System.Drawing.Color.MistyRose;
            }
            if (_ctrlCountryCode2.Text.Length <= 0 && _ctrlPhone2.Text.Trim().Length > 0)
            {
                Ok = false;
                _ctrlCountryCode2.BackColor = System.Drawing.Color.MistyRose;
            }
            if (_ctrlCountryCode2.Text.Length > 0 && _ctrlPhone2.Text.Trim().Length <= 0)
            {
                Ok = false;
                _ctrlPhone2.BackColor = System.Drawing.Color.MistyRose;
            }
            if (!IsPhoneValid(_ctrlPhone1.Text.Trim()))
            {
                Ok = false;
                _ctrlPhone1.BackColor = System.Drawing.Color.MistyRose;
            }
            if (!IsPhoneValid(_ctrlPhone2.Text.Trim()))
            {
                Ok = false;
                _ctrlPhone2.BackColor = System.Drawing.Color.MistyRose;
            }
            if (Ok)
                _btnAccept.Enabled = true;
            else
                _btnAccept.Enabled = false;
        }

        /// <summary>
        /// Empty or null means the phone is optional and passes; otherwise at least 6 characters
        /// are needed.
        /// </summary>
        private bool IsPhoneValid(string Phone)
        {
            if (Phone == null || Phone.Length <= 0)
                return true;

            if (Phone.Length > 0 && Phone.Length < 6)
                return false;

            int LastIndex = Phone.Length - 1;
            // Each adjacent pair is checked: both must be digits or hyphens and not both hyphens.
            // So "555--0100" fails on the double hyphen, and "555-0100" passes.
            for (int i = 0; i < LastIndex; i++)
            {
                char ch1 = Phone[i];
                char ch2 = Phone[i + 1];
                if (!Char.IsDigit(ch1) && ch1 != '-') return false;
                if (!Char.IsDigit(ch2) && ch2 != '-') return false;
                if (ch1 == '-' && ch2 == '-') return false;
            }
            // A leading or trailing hyphen fails, for example "-5550100". Group sizes are not
            // checked, so "123456" passes even though it does not match the format in the warning.
            if (Phone[0] == '-') return false;
            if (Phone[LastIndex] == '-') return false;

            return true;
        }

        /// <summary>
        /// Callers pass trimmed, non-null text; empty counts as valid because email is optional,
        /// and anything else goes to the shared ValidationRules check.
        /// </summary>
        private bool IsEmailValid(string Email)
        {
            if (Email.Length == 0)
                return true;

            if (!ValidationRules.IsEmailValid(Email))
                return false;

            return true;
        }

        private bool IsFirstNameValid()
        {
            // Trimming makes a name of only spaces count as empty.
            if (_ctrlFirstName.Text.Trim().Length <= 0)
                return false;

            return true;
        }
    }
}
