using System;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.WipomClient.Forms.TagExtraOptions
{
    /// <summary>
    /// Extra options of Modbus TCP tags: the remote device's address and port, and the averaging method.
    /// </summary>
    public class MBTcp : UserControl
    {
        private readonly TextBox _ctrlRemoteAddr = new TextBox { MaxLength = 255 };
        private readonly NumericUpDown _ctrlRemotePort = new NumericUpDown { Minimum = 0, Maximum = 65535 };
        private readonly ComboBox _ctrlAverageMethod = OptionRows.CreateAverageMethodList();
        private AverageMethod _AverageMethod;

        public event DataChangedEventHandler DataChanged;

        public MBTcp()
        {
            OptionRows.Add(this, 0, "Remote address:", _ctrlRemoteAddr);
            OptionRows.Add(this, 1, "Remote port:", _ctrlRemotePort);
            OptionRows.Add(this, 2, "Average method:", _ctrlAverageMethod);
            _ctrlRemoteAddr.TextChanged += OnDataChanged;
            _ctrlRemotePort.ValueChanged += OnDataChanged;
            _ctrlAverageMethod.SelectedIndexChanged += OnDataChanged;
        }

        public string MBTcpRemoteAddr
        {
            get { return _ctrlRemoteAddr.Text.Trim(); }
            set { _ctrlRemoteAddr.Text = value; }
        }

        public int MBTcpRemotePort
        {
            get { return (int)_ctrlRemotePort.Value; }
            set { _ctrlRemotePort.Value = value; }
        }

        public AverageMethod AverageMethod
        {
            // A value the list does not hold is kept as it was.
            get { return (AverageMethod)(_ctrlAverageMethod.SelectedItem ?? _AverageMethod); }
            set
            {
                _AverageMethod = value;
                _ctrlAverageMethod.SelectedItem = value;
            }
        }

        /// <summary>
        /// The address must be set and hold no spaces; the port must be 1-65535.
        /// </summary>
        public bool IsValid()
        {
            return MBTcpRemoteAddr.Length > 0 && !MBTcpRemoteAddr.Any(char.IsWhiteSpace) && MBTcpRemotePort > 0;
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
