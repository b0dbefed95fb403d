using System.Windows.Forms;

namespace GalroRa.WipomClient.Helpers
{
    /// <summary>
    /// A list view that paints through a double buffer to reduce flicker.
    /// </summary>
    internal class ListViewNf : ListView
    {
        public ListViewNf()
        {
            //Set DoubleBuffered to true and EnableNotifyMessage to true.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            // Needed so OnNotifyMessage receives the window messages filtered below.
            this.SetStyle(ControlStyles.EnableNotifyMessage, true);
        }       

        protected override void OnNotifyMessage(Message m)
        {
            //Filter out the WM_ERASEBKGND message
            if (m.Msg != 0x14)
            {
                base.OnNotifyMessage(m);
            }
        }
    }
}
