using System.Windows.Forms;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms.TagExtraOptions
{
    /// <summary>
    /// Extra options of analog input and Modbus RTU tags: the averaging method.
    /// </summary>
    public class AI : UserControl
    {
        private readonly ComboBox _ctrlAverageMethod = OptionRows.CreateAverageMethodList();
        private AverageMethod _AverageMethod;

        public AI()
        {
            OptionRows.Add(this, 0, "Average method:", _ctrlAverageMethod);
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
    }
}
