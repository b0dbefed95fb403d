using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms.TagExtraOptions
{
    /// <summary>
    /// Extra options of digital input tags: whether the counter is reset when it is logged.
    /// </summary>
    public class DI : UserControl
    {
        private readonly CheckBox _ctrlResetOnLog = new CheckBox { Text = "Reset counter on log", AutoSize = true, Location = new Point(3, 3) };

        public DI()
        {
            Controls.Add(_ctrlResetOnLog);
        }

        public bool IsResetOnLogEnabled
        {
            get { return _ctrlResetOnLog.Checked; }
            set { _ctrlResetOnLog.Checked = value; }
        }
    }
}
