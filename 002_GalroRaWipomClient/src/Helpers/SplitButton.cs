using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Helpers
{
    /// <summary>
    /// Button with a drop-down arrow on its right; a click opens SplitMenuStrip under the button.
    /// The button takes the focus first, so the menu's Opening handler can tell which button opened it.
    /// </summary>
    public class SplitButton : Button
    {
        private const int ArrowAreaWidth = 16;

        public ContextMenuStrip SplitMenuStrip { get; set; }

        public override Size GetPreferredSize(Size proposedSize)
        {
            Size size = base.GetPreferredSize(proposedSize);
            return new Size(size.Width + ArrowAreaWidth, size.Height);
        }

        protected override void OnClick(System.EventArgs e)
        {
            Focus();
            base.OnClick(e);
            if (SplitMenuStrip != null)
            {
                SplitMenuStrip.Show(this, new Point(0, Height));
            }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            int x = Width - ArrowAreaWidth / 2 - 1;
            int y = Height / 2 - 1;
            Point[] arrow = { new Point(x - 4, y - 2), new Point(x + 4, y - 2), new Point(x, y + 2) };
            using (Brush brush = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
            {
                pevent.Graphics.FillPolygon(brush, arrow);
            }
        }
    }
}
