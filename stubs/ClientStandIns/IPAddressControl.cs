// Stand-in for the third-party IPAddressControlLib.IPAddressControl (an IPv4 address entry box),
// which is not available as a package. Only the members the client uses are here: one text box
// that accepts digits and dots.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : UserControl
    {
        private readonly TextBox _TextBox = new TextBox();
        private bool _AutoHeight;

        public IPAddressControl()
        {
            _TextBox.BorderStyle = BorderStyle.None;
            _TextBox.Dock = DockStyle.Fill;
            _TextBox.KeyPress += TextBox_OnKeyPress;
            _TextBox.TextChanged += TextBox_OnTextChanged;
            Controls.Add(_TextBox);
        }

        /// <summary>
        /// Kept for the designer code: with a single text box there are no inner fields to tab between.
        /// </summary>
        public bool AllowInternalTab { get; set; }

        /// <summary>
        /// When set, the height follows the text box height.
        /// </summary>
        public bool AutoHeight
        {
            get { return _AutoHeight; }
            set
            {
                _AutoHeight = value;
                if (value)
                {
                    Height = Height;
                }
            }
        }

        public bool ReadOnly
        {
            get { return _TextBox.ReadOnly; }
            set { _TextBox.ReadOnly = value; }
        }

        /// <summary>
        /// The dotted IPv4 address as typed ("" when empty; the designer's "..." also means empty).
        /// </summary>
        public override string Text
        {
            get { return _TextBox.Text; }
            set { _TextBox.Text = (value ?? "").Trim('.').Length == 0 ? "" : value; }
        }

        public void Clear()
        {
            _TextBox.Clear();
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (_AutoHeight)
            {
                height = _TextBox.PreferredHeight + Height - ClientSize.Height;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        private void TextBox_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar) || e.KeyChar == '.'))
            {
                e.Handled = true;
            }
        }

        private void TextBox_OnTextChanged(object sender, EventArgs e)
        {
            OnTextChanged(e);
        }
    }
}
