/*
 * Edits the SDI-12 settings of one TagConfig in four labelled rows. Setting TagInfo copies the tag
 * into the controls. From then on, each control change writes all four controls back into that
 * same TagConfig object and raises DataChanged, so the caller's object changes as the user types.
 * IsValid checks the stored object, not the controls.
 */
using System;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;

namespace GalroRa.WipomClient.Forms.TagExtraOptions
{
    /// <summary>
    /// Extra options of SDI-12 tags: sensor type, device address, value type and probe depth. The
    /// edits are written straight into TagInfo.
    /// </summary>
    public class SDI12 : UserControl
    {
        private readonly ComboBox _ctrlSensorType = OptionRows.CreateEnumList(typeof(SDI12SensorType));
        private readonly TextBox _ctrlDeviceAddress = new TextBox { MaxLength = 1 };
        private readonly ComboBox _ctrlValueType = OptionRows.CreateEnumList(typeof(SDI12ValueType));
        private readonly NumericUpDown _ctrlProbeDepth = new NumericUpDown { Minimum = 0, Maximum = 255 };
        /// <summary>
        /// The tag being edited. It is null until TagInfo is first set, and it is held null during
        /// loading so that OnDataChanged does nothing.
        /// </summary>
        private TagConfig _TagInfo;

        public event DataChangedEventHandler DataChanged;

        public SDI12()
        {
            OptionRows.Add(this, 0, "Sensor type:", _ctrlSensorType);
            OptionRows.Add(this, 1, "Device address:", _ctrlDeviceAddress);
            OptionRows.Add(this, 2, "Value type:", _ctrlValueType);
            OptionRows.Add(this, 3, "Probe depth:", _ctrlProbeDepth);
            _ctrlSensorType.SelectedIndexChanged += OnDataChanged;
            _ctrlDeviceAddress.TextChanged += OnDataChanged;
            _ctrlValueType.SelectedIndexChanged += OnDataChanged;
            _ctrlProbeDepth.ValueChanged += OnDataChanged;
        }

        public TagConfig TagInfo
        {
            get { return _TagInfo; }
            set
            {
                // Cleared first because each assignment below fires a change event; otherwise the
                // handler would write half-loaded controls into the previous tag. A null value
                // throws on the next line.
                _TagInfo = null;
                _ctrlSensorType.SelectedItem = value.SDI12_SensorType;
                _ctrlDeviceAddress.Text = value.SDI12_DeviceAddress.ToString();
                _ctrlValueType.SelectedItem = value.SDI12_ValueType;
                // NumericUpDown rejects a depth outside 0-255 with ArgumentOutOfRangeException,
                // which leaves _TagInfo null.
                _ctrlProbeDepth.Value = value.SDI12_ProbeDepth;
                _TagInfo = value;
            }
        }

        /// <summary>
        /// Sensor and value type must be chosen; the address is one SDI-12 address character
        /// (0-9, a-z, A-Z).
        /// </summary>
        public bool IsValid()
        {
            // Reads the stored tag, so TagInfo must be set first. An empty address box has been
            // stored as '\0', which fails these ranges.
            char address = _TagInfo.SDI12_DeviceAddress;
            bool addressOk = (address >= '0' && address <= '9') || (address >= 'a' && address <= 'z') || (address >= 'A' && address <= 'Z');
            return addressOk && _TagInfo.SDI12_SensorType != SDI12SensorType.NotSet && _TagInfo.SDI12_ValueType != SDI12ValueType.NotSet;
        }

        private void OnDataChanged(object sender, EventArgs e)
        {
            // Nothing is written while TagInfo loads its values into the controls.
            if (_TagInfo == null)
            {
                return;
            }
            // SelectedItem is null when the list holds no item for the loaded value, and then the
            // tag keeps its value.
            _TagInfo.SDI12_SensorType = (SDI12SensorType)(_ctrlSensorType.SelectedItem ?? _TagInfo.SDI12_SensorType);
            _TagInfo.SDI12_DeviceAddress = _ctrlDeviceAddress.Text.Length == 1 ? _ctrlDeviceAddress.Text[0] : '\0';
            _TagInfo.SDI12_ValueType = (SDI12ValueType)(_ctrlValueType.SelectedItem ?? _TagInfo.SDI12_ValueType);
            _TagInfo.SDI12_ProbeDepth = (int)_ctrlProbeDepth.Value;
            DataChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
