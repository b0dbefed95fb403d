/*
 * Modal prompt for one line of text: the caller sets Title, Message and Value before ShowDialog,
 * OnLoad copies them into the caption, label and text box, and Value reads the text box back once
 * OK or Cancel closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormInput : Form
    {
        #region Properties
        public string Title { get; set; }
        public string Message { get; set; }
        public string Value
        {
            get
            {
                return InputTValue.Text;
            }
            set
            {
                InputTValue.Text = value ?? "";
            }
        }
        #endregion

        public FormInput()
        {
            InitializeComponent();
        }

        #region Events 
        private void OnLoad(object sender, EventArgs e)
        {
            this.Text               = Title; 
            InputTValue.Text        = Value;
            MessageLabel.Text       = Message;
        }
        #endregion
    }
}
