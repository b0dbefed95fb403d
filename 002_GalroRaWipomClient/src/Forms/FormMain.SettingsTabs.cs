/*
 * Moves settings between the project configuration _DevCfg and the controls of the General,
 * Communications and Peripherals tabs. The Update*Tab methods write stored values into the
 * controls and use FillQuietly so that this filling does not look like user edits. Going the other
 * way, the Leave, CheckedChanged and SelectedIndexChanged handlers read a control, check it, and
 * pass the value to StoreSetting, which writes only real changes and queues a sync action. The
 * Validating handlers refuse bad text by keeping the focus in its box, and the Leave handlers run
 * the same test and skip storing when it fails. For some hardware a separate panel is hosted in
 * the Peripherals tab, and for MCAM_M3 the tab's control fields are pointed by reflection at that
 * panel's controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Forms.PeripheralTab;
using GalroRa.WipomClient.Helpers;

namespace GalroRa.WipomClient.Forms
{
    /// <summary>
    /// General, Communications and Peripherals tabs: filling them from _DevCfg and the handlers of
    /// their settings. Each handler stores a changed value in _DevCfg and queues the sync action
    /// of its group with AppendSynchroTask; Apply sends the queue.
    /// </summary>
    public partial class FormMain : Form
    {
        /// <summary>
        /// The per-hardware panel of Forms/PeripheralTab shown in the Peripherals tab, if any.
        /// </summary>
        private UserControl _PeripheralPanel;

        /// <summary>
        /// The tab's own peripheral controls by field, kept while a NanoWiPOM panel lends its
        /// controls of the same names.
        /// </summary>
        private Dictionary<FieldInfo, object> _OwnPeripheralControls;

        #region Filling the tabs

        /// <summary>
        /// Fills the General tab and attaches the key and change handlers for the device name and
        /// the aligned-logging controls.
        /// </summary>
        private void UpdateGeneralTab()
        {
            _ctrlDeviceName.Text = _DevCfg.DeviceInfo.Name;
            _ctrlRtuNumber.Text = _DevCfg.DeviceInfo.RtuNumber.ToString();
            SetNumericValue(_ctrlModGateWakeUpPeriod, _DevCfg.DeviceInfo.ModGateWakeUpPeriod);

            // A handler is removed before it is added, so it stays attached exactly once however
            // often the tab is refilled. Removing a handler that is not attached has no effect.
            _ctrlDeviceName.KeyPress -= OnKeyPress_DeviceName;
            _ctrlDeviceName.KeyPress += OnKeyPress_DeviceName;
            // The aligned-logging controls sit on the Tags tab; UpdateTagsTab fills them.
            _ctrlLogTagsAtAlignedTime.CheckedChanged -= LogTagsAtAlignedTime_OnChanged;
            _ctrlLogTagsAtAlignedTime.CheckedChanged += LogTagsAtAlignedTime_OnChanged;
            _ctrlLogTagAlignedPeriod.SelectedIndexChanged -= LogTagsAtAlignedTime_OnChanged;
            _ctrlLogTagAlignedPeriod.SelectedIndexChanged += LogTagsAtAlignedTime_OnChanged;
        }

        private void UpdateCommunicationsTab()
        {
            var rs485 = _DevCfg.Rs485Cfg;
            var uart1 = _DevCfg.Uart1Cfg;
            // Each value is passed to SelectItemInDropList as text, e.g. a baud rate of 9600 as
            // "9600". FillQuietly keeps the selection change from queuing a sync.
            FillQuietly(_ctrlRS485Baudrate, OnSelectedIndexChanged_RS485Baudrate, () => Utilities.SelectItemInDropList(_ctrlRS485Baudrate, rs485.Baudrate.ToString()));
            FillQuietly(_ctrlRS485Parity, OnSelectedIndexChanged_RS485Parity, () => Utilities.SelectItemInDropList(_ctrlRS485Parity, rs485.ParityText));
            FillQuietly(_ctrlRS485StopBits, OnSelectedIndexChanged_RS485StopBits, () => Utilities.SelectItemInDropList(_ctrlRS485StopBits, rs485.StopBits.ToString()));
            FillQuietly(_ctrlRS485DataBits, OnSelectedIndexChanged_RS485DataBits, () => Utilities.SelectItemInDropList(_ctrlRS485DataBits, rs485.DataBits.ToString()));
            FillQuietly(_ctrlUart1Baudrate, OnSelectedIndexChanged_UART1Baudrate, () => Utilities.SelectItemInDropList(_ctrlUart1Baudrate, uart1.Baudrate.ToString()));
            FillQuietly(_ctrlUart1Parity, OnSelectedIndexChanged_UART1Parity, () => Utilities.SelectItemInDropList(_ctrlUart1Parity, uart1.ParityText));
            FillQuietly(_ctrlUart1StopBits, OnSelectedIndexChanged_UART1StopBits, () => Utilities.SelectItemInDropList(_ctrlUart1StopBits, uart1.StopBits.ToString()));
            FillQuietly(_ctrlUart1DataBits, OnSelectedIndexChanged_UART1DataBits, () => Utilities.SelectItemInDropList(_ctrlUart1DataBits, uart1.DataBits.ToString()));
            SetNumericValue(_ctrlRS485ReadTimeout, rs485.ReadTimeout);
            SetNumericValue(_ctrlModbusInterpacketDelay, _DevCfg.DeviceInfo.ModbusRtuInterpacketDelay);
            FillQuietly(_ctrlRs232Rs485BrdigeMode, BridgeMode_OnCheckedChanged, () => _ctrlRs232Rs485BrdigeMode.Checked = _DevCfg.DeviceInfo.Rs223Rs485BridgeModeEnabled);
            _ctrlSmsLimit.Text = _DevCfg.DeviceInfo.SmsLimit.ToString();

            _ctrlApnServer.Text = _DevCfg.CellNetworkCfg.Apn;
            _ctrlApnUserName.Text = _DevCfg.CellNetworkCfg.UserName;
            _ctrlApnPassword.Text = _DevCfg.CellNetworkCfg.Password;
            // The project stores no separate on/off setting for cell communications, so the box is
            // checked exactly when an APN is set.
            FillQuietly(_ctrlCellComm, CellCommunications_OnCheckedChanged, () => _ctrlCellComm.Checked = _DevCfg.CellNetworkCfg.Apn != "");

            _ctrlSmtpServerAddr.Text = _DevCfg.SmtpCfg.Address;
            _ctrlSmtpPort.Text = _DevCfg.SmtpCfg.Port.ToString();
            _ctrlSmtpLogin.Text = _DevCfg.SmtpCfg.Login;
            _ctrlSmtpPassword.Text = _DevCfg.SmtpCfg.Password;
            _ctrlSmtpFromEmail.Text = _DevCfg.SmtpCfg.FromEmail;
            _ctrlSmtpEmailSubject.Text = _DevCfg.SmtpCfg.AlarmEmailSubject;

            var dp = _DevCfg.DataPushingCfg;
            // The format list is filled from the enum only once, so refilling the tab keeps the
            // same item objects.
            if (_ctrlDataPushingFormat.Items.Count == 0)
            {
                foreach (DataPushingFormat f in Enum.GetValues(typeof(DataPushingFormat)))
                    _ctrlDataPushingFormat.Items.Add(new DataPushingFormatItem(f.ToString(), f));
            }
            FillQuietly(_ctrlDataPushingEnabled, DataPushingEnabled_OnCheckedChanged, () => _ctrlDataPushingEnabled.Checked = dp.IsEnabled);
            // The protocol list's change handler is OnLeave_DataPushingAddress. ShowDataPushingUrl
            // also fills the address and port boxes, which have no change handler to detach.
            FillQuietly(_ctrlDataPushingProtocol, OnLeave_DataPushingAddress, () => ShowDataPushingUrl(dp.Url1));
            FillQuietly(_ctrlDataPushingPeriod, DataPushingPeriod_OnSelectedIndexChanged, () => Utilities.SelectItemInDropList(_ctrlDataPushingPeriod, Utilities.GetTextForTimePeriod(dp.Period)));
            // FirstOrDefault returns null when no item has the stored format, and the list is then
            // left with no selection.
            FillQuietly(_ctrlDataPushingFormat, DataPushingFormat_OnSelectedIndexChanged, () => _ctrlDataPushingFormat.SelectedItem = _ctrlDataPushingFormat.Items.Cast<DataPushingFormatItem>().FirstOrDefault(o => o.Format == dp.DataFormat));
            _ctrlDataPushingOffset.Text = dp.Offset.ToString();
            _ctrlDataPushingLogin.Text = dp.Login;
            _ctrlDataPushingPassword.Text = dp.Password;

            SetUserMode(_Cfg.IsAdminMode);
        }

        private void UpdatePeripheralsTab()
        {
            // The panel is hosted first because, for MCAM_M3, it points the _ctrl fields used
            // below at the panel's controls, so the values go into the controls that are shown.
            HostPeripheralPanel();

            _ctrlLcdScreensDelay.Text = _DevCfg.LcdCfg.LcdSwitchDelay.ToString();

            FillQuietly(_ctrlDO1RebootBehavior, DO1BehaviorOnReboot_OnSelectedIndexChanged, () =>
            {
                FillDORebootBehaviorDropList(_ctrlDO1RebootBehavior);
                // DOBehaviorOnReboot[0] and [1] hold the first and second output's setting. The
                // list is rebuilt before the index is set, so its order is the one
                // DOBehaviorOnRebootValueToListItemIndex assumes.
                _ctrlDO1RebootBehavior.SelectedIndex = DOBehaviorOnRebootValueToListItemIndex(_DevCfg.DOStateCfg.DOBehaviorOnReboot[0]);
            });
            FillQuietly(_ctrlDO2RebootBehavior, DO2BehaviorOnReboot_OnSelectedIndexChanged, () =>
            {
                FillDORebootBehaviorDropList(_ctrlDO2RebootBehavior);
                _ctrlDO2RebootBehavior.SelectedIndex = DOBehaviorOnRebootValueToListItemIndex(_DevCfg.DOStateCfg.DOBehaviorOnReboot[1]);
            });

            var doByTag = _DevCfg.DOControlByTag;
            SetNumericValue(_ctrlControlDOBeforeDelay, doByTag.DelayBefore);
            SetNumericValue(_ctrlControlDOAfterDelay, doByTag.DelayAfter);
            FillQuietly(_ctrlControlDOByTag, ControlDOByTag_OnCheckedChanged, () => _ctrlControlDOByTag.Checked = doByTag.IsEnabled);
            FillQuietly(_ctrlControlDOTag, ControlDOTag_OnSelectedIndexChanged, () =>
            {
                // "Not Used" (-1) comes first, as in the Transgard panel.
                _ctrlControlDOTag.Items.Clear();
                // The "Not Used" entry has id -1, the same id ControlDOTag_OnSelectedIndexChanged
                // stores when nothing is selected.
                _ctrlControlDOTag.Items.Add(new TagListItem { Id = -1, Name = "Not Used" });
                foreach (TagConfig tc in _DevCfg.Tags)
                    _ctrlControlDOTag.Items.Add(new TagListItem { Id = tc.Id, Name = tc.Name });
                // A stored TagId that matches no tag leaves the list with no selection.
                _ctrlControlDOTag.SelectedItem = _ctrlControlDOTag.Items.Cast<TagListItem>().FirstOrDefault(o => o.Id == doByTag.TagId);
            });
            // The tag and both delays can be edited only while control by tag is on.
            // ControlDOByTag_OnCheckedChanged keeps this rule when the box changes.
            _ctrlControlDOTag.Enabled = _ctrlControlDOBeforeDelay.Enabled = _ctrlControlDOAfterDelay.Enabled = doByTag.IsEnabled;

            ShowTlc2543Values();

            // Calibration and the DI counters talk to the device, so they work only online.
            bool online = _ClientState == ClientState.Online && _DeviceClient != null;
            _btnCalibrateAN2.Enabled = _btnCalibrateAN3.Enabled = _btnReadAll.Enabled = _btnSetAll.Enabled = online;
            if (online)
            {
                try
                {
                    AdcCalibration adc;
                    // Program.DeviceLock makes this read wait while other code using the same lock
                    // talks to the device.
                    lock (Program.DeviceLock)
                    {
                        adc = _DeviceClient.ReadAdcCalibrationValues();
                    }
                    _ctrlAN2ZeroOffset.Text = adc.AN2ZeroOffsetVolts.ToString("0.000");
                    _ctrlAN3ZeroOffset.Text = adc.AN3ZeroOffsetVolts.ToString("0.000");
                }
                catch (Exception ex)
                {
                    // A failed read is only logged, and the offset boxes keep whatever text they
                    // had before.
                    Program.Log.Error("Failed to read ADC calibration values.");
                    Program.Log.Error(ex.Message);
                }
            }
        }

        /// <summary>
        /// Puts the panel of Forms/PeripheralTab that belongs to the hardware into the tab, below
        /// the tab's own groups. NanoWiPOM carries the tab's own groups (plus the LCD screens), so
        /// while it is shown the tab's control fields point at its controls and the tab's own
        /// handlers serve them; Transgard carries the Digital Outputs group.
        /// </summary>
        private void HostPeripheralPanel()
        {
            // The previous panel is removed and disposed on every refill, so panels never pile up
            // in the tab when the hardware changes.
            if (_PeripheralPanel != null)
            {
                tabPeripherals.Controls.Remove(_PeripheralPanel);
                _PeripheralPanel.Dispose();
                _PeripheralPanel = null;
            }

            // The NanoWiPOM is created before the switch so that the fields can be pointed at its
            // controls. For any other hardware null is passed, which puts back and shows the tab's
            // own controls.
            var nano = HardwareId == HardwareId.MCAM_M3 ? new NanoWiPOM() : null;
            UsePeripheralControlsOf(nano);
            // Below the tab's own groups, the tab scrolling down to it: beside them the panel ran off the tab's right
            // edge and under the Apply button.
            var location = new Point(10, 470);
            tabPeripherals.AutoScroll = true;
            switch (HardwareId)
            {
                case HardwareId.MCAM_M3:
                    nano.LcdScreens = _DevCfg.LcdCfg.LcdScreens;
                    nano.AN2Calibration_Click += AN2Calibration_OnClick;
                    nano.AN3Calibration_Click += AN3Calibration_OnClick;
                    nano.LcdScreensDelay_Leave += OnLeave_LcdScreensDelay;
                    nano.DOBeforeDelay_Leave += ControlDOBeforeDelay_OnLeave;
                    nano.DOAfterDelay_Leave += ControlDOAfterDelay_OnLeave;
                    nano.DICounter_Leave += OnLeave_DICounter;
                    nano.SetAll_Click += SetAll_OnClick;
                    nano.ReadAll_Click += ReadAll_OnClick;
                    nano.LcdScreens_CheckedChanged += LcdScreens_OnCheckedChanged;
                    _PeripheralPanel = nano;
                    // The MCAM_M3 panel takes the place of the tab's own groups, which are now
                    // hidden, so it goes to the top-left corner instead of below them.
                    location = new Point(0, 0);
                    break;
                case HardwareId.MCAM_M7:
                    // The MCAM_M7 panel is shown without any events wired to this form.
                    _PeripheralPanel = new NanoWiPOM_M7();
                    break;
                case HardwareId.CloudgateMini:
                    // The CloudgateMini and FX30 panels receive their configuration object
                    // directly. Their CfgChanged event only queues the sync action and refreshes
                    // the title.
                    var cgMini = new WiPOMCloudgateMini(_DevCfg.CGMiniDioCfg);
                    cgMini.CfgChanged += (s, e) => OnPeripheralCfgChanged(WrtuCfgSyncActions.UpdateCGMiniDioConfig);
                    _PeripheralPanel = cgMini;
                    break;
                case HardwareId.FX30:
                    var fx30 = new WiPOMLinuxFX30(_DevCfg.FX30Cfg);
                    fx30.CfgChanged += (s, e) => OnPeripheralCfgChanged(WrtuCfgSyncActions.UpdateFX30Config);
                    _PeripheralPanel = fx30;
                    break;
            }

            // Hardware with no case in the switch gets no panel, and only the tab's own groups are
            // shown.
            if (_PeripheralPanel != null)
            {
                _PeripheralPanel.Location = location;
                tabPeripherals.Controls.Add(_PeripheralPanel);
                // Cut to its controls, or the empty rest of a panel wider than the tab would widen the scrolled area and
                // take the Apply button, anchored to the right, out of sight.
                _PeripheralPanel.Size = _PeripheralPanel.PreferredSize;
                // The Apply button is brought to the front so that it stays above the newly added
                // panel where the two overlap.
                _btnApply3.BringToFront();
            }
        }

        /// <summary>
        /// Points the tab's peripheral control fields at the NanoWiPOM's controls of the same
        /// names (ctrlX, btnX, grpX for _ctrlX, _btnX, _grpX), or back at the tab's own with null.
        /// The own controls are hidden while the panel lends its.
        /// </summary>
        private void UsePeripheralControlsOf(NanoWiPOM nano)
        {
            // The own controls are collected once, on the first call, while the fields still hold
            // them. A later call could find the panel's controls in those fields.
            if (_OwnPeripheralControls == null)
            {
                _OwnPeripheralControls = new Dictionary<FieldInfo, object>();
                // Each public NanoWiPOM property of a Control type is matched with the private
                // field whose name is '_' plus the property name, e.g. ctrlLcdScreensDelay with
                // _ctrlLcdScreensDelay. Properties with no such field are skipped.
                foreach (var p in typeof(NanoWiPOM).GetProperties().Where(o => typeof(Control).IsAssignableFrom(o.PropertyType)))
                {
                    var f = typeof(FormMain).GetField("_" + p.Name, BindingFlags.Instance | BindingFlags.NonPublic);
                    if (f != null)
                        _OwnPeripheralControls[f] = f.GetValue(this);
                }
            }

            foreach (var kv in _OwnPeripheralControls)
            {
                ((Control)kv.Value).Visible = nano == null;
                // Substring(1) removes the leading underscore to find the panel's property again.
                // With nano null each field gets its own control back, and that control is shown.
                kv.Key.SetValue(this, nano == null ? kv.Value : typeof(NanoWiPOM).GetProperty(kv.Key.Name.Substring(1)).GetValue(nano));
            }
        }

        private void OnPeripheralCfgChanged(WrtuCfgSyncActions action)
        {
            // Every CfgChanged queues the action, because no old value is available here to
            // compare as StoreSetting does.
            AppendSynchroTask(3, action);
            SetMainFormTitle();
        }

        private void LcdScreens_OnCheckedChanged(object sender, EventArgs e)
        {
            // The sender is the NanoWiPOM, and its LcdScreens value is compared with the project's
            // before anything is stored.
            StoreSetting(_DevCfg.LcdCfg.LcdScreens, ((NanoWiPOM)sender).LcdScreens, v => _DevCfg.LcdCfg.LcdScreens = v, 3, WrtuCfgSyncActions.UpdateLcdConfig);
        }

        /// <summary>
        /// Runs a fill step with the control's change handler detached and attaches it after, so
        /// filling queues no change and the handler is attached once.
        /// </summary>
        private static void FillQuietly(Control ctrl, EventHandler handler, Action fill)
        {
            // Only ComboBox and CheckBox are handled, and any control that is not a ComboBox is
            // used as a CheckBox.
            var combo = ctrl as ComboBox;
            var check = ctrl as CheckBox;
            if (combo != null) combo.SelectedIndexChanged -= handler; else check.CheckedChanged -= handler;
            fill();
            if (combo != null) combo.SelectedIndexChanged += handler; else check.CheckedChanged += handler;
        }

        private static void SetNumericValue(NumericUpDown ctrl, int value)
        {
            // Setting Value outside Minimum..Maximum throws, so the stored value is clamped. E.g.
            // with a range of 0..100 a stored 250 shows as 100, and the project keeps 250 until
            // the Leave handler stores the 100.
            ctrl.Value = Math.Max(ctrl.Minimum, Math.Min(ctrl.Maximum, value));
        }

        /// <summary>
        /// Stores a changed setting and queues its sync action for the tab; an unchanged value
        /// queues nothing.
        /// </summary>
        private void StoreSetting<T>(T currentValue, T newValue, Action<T> store, int tabIndex, WrtuCfgSyncActions action)
        {
            // EqualityComparer<T>.Default compares strings by content and copes with nulls, so
            // retyping the same text queues nothing.
            if (!EqualityComparer<T>.Default.Equals(currentValue, newValue))
            {
                store(newValue);
                AppendSynchroTask(tabIndex, action);
            }
            // The title is refreshed even when nothing changed.
            SetMainFormTitle();
        }

        #endregion

        #region DO reboot behavior lists (also used by the Transgard panel)

        public void FillDORebootBehaviorDropList(ComboBox ctrl)
        {
            ctrl.Items.Clear();
            // Items are added in Enum.GetValues order, which
            // DOBehaviorOnRebootValueToListItemIndex uses to turn a value into an index.
            foreach (DOBehaviorOnReboot v in Enum.GetValues(typeof(DOBehaviorOnReboot)))
                ctrl.Items.Add(new DOBehaviorOnRebootListItem(v));
        }

        public int DOBehaviorOnRebootValueToListItemIndex(DOBehaviorOnReboot value)
        {
            // A value's position in Enum.GetValues is its list index. A value that is not in the
            // enum gives -1, and setting SelectedIndex to -1 clears the selection.
            return Array.IndexOf(Enum.GetValues(typeof(DOBehaviorOnReboot)), value);
        }

        #endregion

        #region Tag values as text

        /// <summary>
        /// Modbus tags show the raw value in their register's type (mbValueType 0/2 signed, 1/3
        /// unsigned, 4 float); other tags show the unsigned count.
        /// </summary>
        private string GetFormattedTagRawValue(int tagId, TagValueInfo tvi)
        {
            // A tag id with no configuration, and any non-Modbus tag, falls through to the
            // unsigned form.
            var tc = _DevCfg.GetTagConfigByTagId(tagId);
            if (tc != null && (tc.Type == (byte)TagType.WRTU_TAG_TYPE_MB || tc.Type == (byte)TagType.WRTU_TAG_TYPE_MBTCP))
            {
                if (tc.mbValueType == 4)
                    return tvi.RawValueAsFloat.ToString();
                if (tc.mbValueType == 0 || tc.mbValueType == 2)
                    return tvi.RawValueAsInt.ToString();
            }
            return tvi.RawValueAsUInt.ToString();
        }

        /// <summary>
        /// The calculated value; with useValueMap the tag's value map text when one matches, and
        /// for alarms (whose table has no units column) followed by the units.
        /// </summary>
        private string GetFormattedTagCalcValue(int tagId, TagValueInfo tvi, bool isAlarm, bool useValueMap)
        {
            // "0.###" keeps up to three decimals and drops trailing zeros, e.g. 12.34567 shows as
            // 12.346 and 5.0 as 5.
            var text = tvi.CalcValueAsFloat.ToString("0.###");
            var tc = _DevCfg.GetTagConfigByTagId(tagId);
            if (tc == null)
                return text;
            if (useValueMap && tc.IsVMapEnabled)
            {
                // The map is searched with the calculated value truncated toward zero, e.g. 2.9 is
                // looked up as 2.
                var item = _DevCfg.GetVMapItem(tagId, (int)tvi.CalcValueAsFloat);
                if (item != null)
                    return item.Text;
            }
            // Units are added only for alarms, and only when no map text was returned above.
            if (isAlarm && !string.IsNullOrEmpty(tc.Units1))
                text += " " + tc.Units1;
            return text;
        }

        #endregion

        #region General tab

        /// <summary>
        /// Refuses what OnKeyPress_DeviceName keeps out of the box (an empty name, a leading
        /// space, other characters than letters, digits, '_', ' ', '-' and '#'), e.g. pasted text.
        /// </summary>
        private void OnValidating_DeviceName(object sender, CancelEventArgs e)
        {
            RefuseUnless(IsValidDeviceName(),
                "Device Name is incorrect. It cannot be empty or start with a space and may contain only letters, digits, spaces, '_', '-' and '#'.", e);
        }

        private bool IsValidDeviceName()
        {
            var name = _ctrlDeviceName.Text;
            // char.IsLetterOrDigit also accepts non-ASCII letters and digits. E.g. "Pump #2" is
            // accepted, while " Pump" and "Pump!" are refused.
            return name.Length > 0 && name[0] != ' ' && name.All(c => char.IsLetterOrDigit(c) || "_ -#".IndexOf(c) >= 0);
        }

        private void MGWakeUpPeriod_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            OnEditKeyPress_OnlyDigits(sender, e);
        }

        private void MGWakeUpPeriod_OnLeave(object sender, EventArgs e)
        {
            // The NumericUpDown value is a decimal, so it is cast to int before being compared
            // with the stored setting.
            StoreSetting(_DevCfg.DeviceInfo.ModGateWakeUpPeriod, (int)_ctrlModGateWakeUpPeriod.Value, v => _DevCfg.DeviceInfo.ModGateWakeUpPeriod = v, 2, WrtuCfgSyncActions.UpdateDeviceInfo);
        }

        /// <summary>
        /// Serves the check box and the period list of the Tags tab; the list shows only while
        /// the check box is set. The tags list is rebuilt because its log column follows them.
        /// </summary>
        private void LogTagsAtAlignedTime_OnChanged(object sender, EventArgs e)
        {
            var info = _DevCfg.DeviceInfo;
            bool aligned = _ctrlLogTagsAtAlignedTime.Checked;
            // With nothing selected the stored period is kept, so only the check box can change
            // it. Otherwise the period list's text is turned into seconds.
            int period = _ctrlLogTagAlignedPeriod.SelectedIndex < 0 ? info.LogTagsPeriod : Utilities.GetPeriodInSecondsFromText(_ctrlLogTagAlignedPeriod.Text);
            // Visibility follows the box before the unchanged-value return, so it is right even
            // when nothing is stored.
            _ctrlLogTagAlignedPeriod.Visible = aligned;
            // This function compares and stores itself instead of calling StoreSetting, because
            // one event can change two values.
            if (aligned == info.LogTagsAtAlignedTime && period == info.LogTagsPeriod)
                return;

            info.LogTagsAtAlignedTime = aligned;
            info.LogTagsPeriod = period;
            AppendSynchroTask(4, WrtuCfgSyncActions.UpdateDeviceInfo);
            UpdateTagsList();
            SetMainFormTitle();
        }

        #endregion

        #region Communications tab: serial ports

        private void RS485ReadTimeout_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            OnEditKeyPress_OnlyDigits(sender, e);
        }

        private void RS485ReadTimeout_OnLeave(object sender, EventArgs e)
        {
            StoreSetting(_DevCfg.Rs485Cfg.ReadTimeout, (int)_ctrlRS485ReadTimeout.Value, v => _DevCfg.Rs485Cfg.ReadTimeout = v, 1, WrtuCfgSyncActions.UpdateRS485Config);
        }

        private void MBInterpacketDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            OnEditKeyPress_OnlyDigits(sender, e);
        }

        private void MBInterpacketDelay_OnLeave(object sender, EventArgs e)
        {
            StoreSetting(_DevCfg.DeviceInfo.ModbusRtuInterpacketDelay, (int)_ctrlModbusInterpacketDelay.Value, v => _DevCfg.DeviceInfo.ModbusRtuInterpacketDelay = v, 1, WrtuCfgSyncActions.UpdateDeviceInfo);
        }

        private void BridgeMode_OnCheckedChanged(object sender, EventArgs e)
        {
            StoreSetting(_DevCfg.DeviceInfo.Rs223Rs485BridgeModeEnabled, _ctrlRs232Rs485BrdigeMode.Checked, v => _DevCfg.DeviceInfo.Rs223Rs485BridgeModeEnabled = v, 1, WrtuCfgSyncActions.UpdateDeviceInfo);
        }

        #endregion

        #region Communications tab: cell / APN

        /// <summary>
        /// The project keeps no switch of its own for cell communications: they are allowed while
        /// an APN is set. Clearing the box clears the APN account; setting it opens the APN fields.
        /// </summary>
        private void CellCommunications_OnCheckedChanged(object sender, EventArgs e)
        {
            var cell = _DevCfg.CellNetworkCfg;
            // Only clearing the box while an APN, user name or password is set does anything, and
            // then all three are cleared. Checking the box stores nothing; the project changes
            // only when an APN is typed and stored later.
            if (!_ctrlCellComm.Checked && cell.Apn + cell.UserName + cell.Password != "")
            {
                _ctrlApnServer.Text = _ctrlApnUserName.Text = _ctrlApnPassword.Text = "";
                cell.Apn = cell.UserName = cell.Password = "";
                AppendSynchroTask(1, WrtuCfgSyncActions.UpdateCellConfig);
                SetMainFormTitle();
            }
            // SetUserMode runs whichever way the box changed.
            SetUserMode(_Cfg.IsAdminMode);
        }

        private void ApnServer_OnLeave(object sender, EventArgs e)
        {
            // Text that is too long is not stored, and OnValidating_ApnServer refuses it. The APN
            // is trimmed, but the user name and password are stored exactly as typed.
            if (IsShortEnough(_ctrlApnServer, Limits.WRTU_APN_SERVER_LEN))
                StoreSetting(_DevCfg.CellNetworkCfg.Apn, _ctrlApnServer.Text.Trim(), v => _DevCfg.CellNetworkCfg.Apn = v, 1, WrtuCfgSyncActions.UpdateCellConfig);
        }

        private void OnLeave_ApnUser(object sender, EventArgs e)
        {
            if (IsShortEnough(_ctrlApnUserName, Limits.WRTU_APN_USER_LEN))
                StoreSetting(_DevCfg.CellNetworkCfg.UserName, _ctrlApnUserName.Text, v => _DevCfg.CellNetworkCfg.UserName = v, 1, WrtuCfgSyncActions.UpdateCellConfig);
        }

        private void OnLeave_ApnPassword(object sender, EventArgs e)
        {
            if (IsShortEnough(_ctrlApnPassword, Limits.WRTU_APN_PASSWORD_LEN))
                StoreSetting(_DevCfg.CellNetworkCfg.Password, _ctrlApnPassword.Text, v => _DevCfg.CellNetworkCfg.Password = v, 1, WrtuCfgSyncActions.UpdateCellConfig);
        }

        private void OnValidating_ApnServer(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlApnServer, Limits.WRTU_APN_SERVER_LEN, "APN", e);
        }

        private void OnValidating_ApnUsername(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlApnUserName, Limits.WRTU_APN_USER_LEN, "APN User Name", e);
        }

        private void OnValidating_ApnPassword(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlApnPassword, Limits.WRTU_APN_PASSWORD_LEN, "APN Password", e);
        }

        /// <summary>
        /// The device keeps limit-1 characters of a text field (the last byte ends the text).
        /// </summary>
        private static bool IsShortEnough(TextBox box, int limit)
        {
            // The length must be strictly below the limit, e.g. a limit of 32 accepts at most 31
            // characters.
            return box.Text.Length < limit;
        }

        private void RefuseIfTooLong(TextBox box, int limit, string fieldName, CancelEventArgs e)
        {
            // The check is the same one the Leave handlers use, so a value that is refused here is
            // never stored.
            RefuseUnless(IsShortEnough(box, limit), $"{fieldName} is too long. It should be shorter than {limit} characters.", e);
        }

        /// <summary>
        /// A Validating handler's refusal: the message, and the focus stays in the box.
        /// </summary>
        private void RefuseUnless(bool isValid, string message, CancelEventArgs e)
        {
            if (isValid)
                return;
            MessageBox.Show(message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Setting Cancel on the Validating event keeps the focus in the control until its text
            // passes.
            e.Cancel = true;
        }

        /// <summary>
        /// A Leave handler's number: the box's value when it is a number that isValid accepts;
        /// otherwise the message, the focus back in the box, and null.
        /// </summary>
        private int? ReadNumber(TextBox box, Func<int, bool> isValid, string message)
        {
            int value;
            // Empty or non-numeric text fails TryParse and gets the same message as a number that
            // isValid rejects.
            if (int.TryParse(box.Text, out value) && isValid(value))
                return value;
            MessageBox.Show(message, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            // The focus is moved back so the user can correct the value, and nothing is stored.
            box.Focus();
            return null;
        }

        private static bool IsValidPort(int port)
        {
            return port >= 1 && port <= 65535;
        }

        #endregion

        #region Communications tab: SMTP

        private bool IsValidSmtpServer()
        {
            // An empty address is accepted and means no server. Any other address must be short
            // enough and pass ValidationRules.IsUrlValid.
            return _ctrlSmtpServerAddr.Text == "" || (IsShortEnough(_ctrlSmtpServerAddr, Limits.WRTU_SMTP_ADDRESS_LEN) && ValidationRules.IsUrlValid(_ctrlSmtpServerAddr.Text));
        }

        private bool IsValidSmtpFromEmail()
        {
            return _ctrlSmtpFromEmail.Text == "" || ValidationRules.IsEmailValid(_ctrlSmtpFromEmail.Text);
        }

        private void OnLeave_SmtpServer(object sender, EventArgs e)
        {
            // The address is trimmed before it is compared and stored.
            if (IsValidSmtpServer())
                StoreSetting(_DevCfg.SmtpCfg.Address, _ctrlSmtpServerAddr.Text.Trim(), v => _DevCfg.SmtpCfg.Address = v, 1, WrtuCfgSyncActions.UpdateSmtpConfig);
        }

        private void OnValidating_SmtpServer(object sender, CancelEventArgs e)
        {
            RefuseUnless(IsValidSmtpServer(), "SMTP Server is incorrect. Enter a host name or IP address without 'http://'.", e);
        }

        private void OnLeave_SmtpPort(object sender, EventArgs e)
        {
            // E.g. "587" stores 587, while "0" or "abc" shows the message and stores nothing.
            int? port = ReadNumber(_ctrlSmtpPort, IsValidPort, "SMTP Port is incorrect. It should be in range [1..65535].");
            if (port != null)
                StoreSetting(_DevCfg.SmtpCfg.Port, port.Value, v => _DevCfg.SmtpCfg.Port = v, 1, WrtuCfgSyncActions.UpdateSmtpConfig);
        }

        private void OnLeave_SmtpLogin(object sender, EventArgs e)
        {
            if (IsShortEnough(_ctrlSmtpLogin, Limits.WRTU_SMTP_LOGIN_LEN))
                StoreSetting(_DevCfg.SmtpCfg.Login, _ctrlSmtpLogin.Text, v => _DevCfg.SmtpCfg.Login = v, 1, WrtuCfgSyncActions.UpdateSmtpConfig);
        }

        private void OnValidating_SmtpLogin(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlSmtpLogin, Limits.WRTU_SMTP_LOGIN_LEN, "SMTP Login", e);
        }

        private void OnLeave_SmtpPassword(object sender, EventArgs e)
        {
            if (IsShortEnough(_ctrlSmtpPassword, Limits.WRTU_SMTP_PASSWORD_LEN))
                StoreSetting(_DevCfg.SmtpCfg.Password, _ctrlSmtpPassword.Text, v => _DevCfg.SmtpCfg.Password = v, 1, WrtuCfgSyncActions.UpdateSmtpConfig);
        }

        private void OnValidating_SmtpPassword(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlSmtpPassword, Limits.WRTU_SMTP_PASSWORD_LEN, "SMTP Password", e);
        }

        /// <summary>
        /// Also wired to the (read-only) subject box, so it only ever reads the From box.
        /// </summary>
        private void OnLeave_SmtpFromEmail(object sender, EventArgs e)
        {
            if (IsValidSmtpFromEmail())
                StoreSetting(_DevCfg.SmtpCfg.FromEmail, _ctrlSmtpFromEmail.Text.Trim(), v => _DevCfg.SmtpCfg.FromEmail = v, 1, WrtuCfgSyncActions.UpdateSmtpConfig);
        }

        private void OnValidating_SmtpFromEmail(object sender, CancelEventArgs e)
        {
            RefuseUnless(IsValidSmtpFromEmail(), "From Email is not valid.", e);
        }

        private void EmailSubject_OnClick(object sender, EventArgs e)
        {
            // The subject can be edited only in this dialog, and the box and the project change
            // only when the user clicks OK.
            var dlg = new FormAlarmEmailSubject { Subject = _DevCfg.SmtpCfg.AlarmEmailSubject };
            if (dlg.ShowDialog(this) != DialogResult.OK)
                return;
            _ctrlSmtpEmailSubject.Text = dlg.Subject;
            StoreSetting(_DevCfg.SmtpCfg.AlarmEmailSubject, dlg.Subject, v => _DevCfg.SmtpCfg.AlarmEmailSubject = v, 1, WrtuCfgSyncActions.UpdateSmtpConfig);
        }

        /// <summary>
        /// Sends a test mail from this PC with the project's SMTP settings.
        /// </summary>
        private void SmtpTest_OnClick(object sender, EventArgs e)
        {
            // The dialog gets the values stored in the project, not the boxes' text, so text a box
            // refused is not what gets tested.
            _SmtpSettingsCheckDlg = new FormSmtpSettingsCheck
            {
                SmtpServer = _DevCfg.SmtpCfg.Address,
                SmtpPort = _DevCfg.SmtpCfg.Port.ToString(),
                SmtpLogin = _DevCfg.SmtpCfg.Login,
                SmtpPassword = _DevCfg.SmtpCfg.Password,
                SmtpMailFrom = _DevCfg.SmtpCfg.FromEmail
            };
            _SmtpSettingsCheckDlg.ShowDialog(this);
            // The field is cleared once the modal dialog has closed.
            _SmtpSettingsCheckDlg = null;
        }

        #endregion

        #region Communications tab: data pushing

        /// <summary>
        /// The project keeps one URL; the tab shows it as protocol, address (host and path) and
        /// port, as older project files stored it.
        /// </summary>
        private void ShowDataPushingUrl(string url)
        {
            Uri uri;
            // Text that is not an absolute URI is shown whole in the address box, with HTTP
            // selected and an empty port.
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            {
                Utilities.SelectItemInDropList(_ctrlDataPushingProtocol, "HTTP");
                _ctrlDataPushingAddress.Text = url;
                _ctrlDataPushingPort.Text = "";
                return;
            }
            // The scheme is upper-cased to match the list entries, e.g. "http" selects "HTTP".
            Utilities.SelectItemInDropList(_ctrlDataPushingProtocol, uri.Scheme.ToUpper());
            _ctrlDataPushingAddress.Text = (uri.Host + uri.PathAndQuery).TrimEnd('/');
            // Uri.Port gives the scheme's default port when the URL has none, e.g. 80 for http, so
            // the port box is never empty for a valid URL.
            _ctrlDataPushingPort.Text = uri.Port.ToString();
        }

        /// <summary>
        /// The URL the protocol, address and port fields give; an empty address gives none.
        /// </summary>
        private string GetDataPushingUrl()
        {
            var address = _ctrlDataPushingAddress.Text.Trim();
            Uri uri;
            if (address == "" || !Uri.TryCreate(_ctrlDataPushingProtocol.Text.ToLower() + "://" + address, UriKind.Absolute, out uri))
                return "";
            var builder = new UriBuilder(uri);
            int port;
            // A port box that does not hold a number leaves the default port in place.
            if (int.TryParse(_ctrlDataPushingPort.Text, out port))
                builder.Port = port;
            // Uri.ToString leaves out a port equal to the scheme's default, so http with port 80
            // gives a URL with no port.
            return builder.Uri.ToString();
        }

        private bool IsValidDataPushingAddress()
        {
            return _ctrlDataPushingAddress.Text == "" || (IsShortEnough(_ctrlDataPushingAddress, Limits.WRTU_DATA_PUSHING_ADDR_LEN) && ValidationRules.IsUrlValid(_ctrlDataPushingAddress.Text));
        }

        /// <summary>
        /// Also the protocol list's handler: any of the three fields makes the URL anew.
        /// </summary>
        private void OnLeave_DataPushingAddress(object sender, EventArgs e)
        {
            // The stored URL is compared with the rebuilt one, so switching the protocol away and
            // back again queues nothing.
            if (IsValidDataPushingAddress())
                StoreSetting(_DevCfg.DataPushingCfg.Url1, GetDataPushingUrl(), v => _DevCfg.DataPushingCfg.Url1 = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
        }

        private void OnValidating_DataPushAddress(object sender, CancelEventArgs e)
        {
            RefuseUnless(IsValidDataPushingAddress(), "Data Pushing Address is incorrect. Enter a host name or IP address and path without 'http://'.", e);
        }

        private void OnLeave_DataPushingPort(object sender, EventArgs e)
        {
            // The port is only checked here. OnLeave_DataPushingAddress reads the box again when
            // it rebuilds the URL.
            if (ReadNumber(_ctrlDataPushingPort, IsValidPort, "Data Pushing Port is incorrect. It should be in range [1..65535].") != null)
                OnLeave_DataPushingAddress(sender, e);
        }

        private void OnLeave_DataPushingOffset(object sender, EventArgs e)
        {
            // Utilities.IsValidDataPushingOffset decides which values are accepted, and the
            // message states 0..59.
            int? offset = ReadNumber(_ctrlDataPushingOffset, Utilities.IsValidDataPushingOffset, "Data Pushing offset is incorrect. It should be in range [0..59].");
            if (offset != null)
                StoreSetting(_DevCfg.DataPushingCfg.Offset, offset.Value, v => _DevCfg.DataPushingCfg.Offset = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
        }

        private void OnLeave_DataPushingLogin(object sender, EventArgs e)
        {
            // Login and password are trimmed before storing, whereas the APN and SMTP credentials
            // are not.
            if (IsShortEnough(_ctrlDataPushingLogin, Limits.WRTU_DATA_PUSHING_LOGIN_LEN))
                StoreSetting(_DevCfg.DataPushingCfg.Login, _ctrlDataPushingLogin.Text.Trim(), v => _DevCfg.DataPushingCfg.Login = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
        }

        private void OnValidating_DataPushLogin(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlDataPushingLogin, Limits.WRTU_DATA_PUSHING_LOGIN_LEN, "Data Pushing Login", e);
        }

        private void OnLeave_DataPushingPassword(object sender, EventArgs e)
        {
            if (IsShortEnough(_ctrlDataPushingPassword, Limits.WRTU_DATA_PUSHING_PASSWORD_LEN))
                StoreSetting(_DevCfg.DataPushingCfg.Password, _ctrlDataPushingPassword.Text.Trim(), v => _DevCfg.DataPushingCfg.Password = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
        }

        private void OnValidating_DataPushPassword(object sender, CancelEventArgs e)
        {
            RefuseIfTooLong(_ctrlDataPushingPassword, Limits.WRTU_DATA_PUSHING_PASSWORD_LEN, "Data Pushing Password", e);
        }

        private void DataPushingEnabled_OnCheckedChanged(object sender, EventArgs e)
        {
            StoreSetting(_DevCfg.DataPushingCfg.IsEnabled, _ctrlDataPushingEnabled.Checked, v => _DevCfg.DataPushingCfg.IsEnabled = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
            SetUserMode(_Cfg.IsAdminMode);
        }

        private void DataPushingPeriod_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // An empty text, meaning no selection, stores nothing.
            if (_ctrlDataPushingPeriod.Text != "")
                StoreSetting(_DevCfg.DataPushingCfg.Period, Utilities.GetPeriodInSecondsFromText(_ctrlDataPushingPeriod.Text), v => _DevCfg.DataPushingCfg.Period = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
        }

        private void DataPushingFormat_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var item = _ctrlDataPushingFormat.SelectedItem as DataPushingFormatItem;
            // Nothing is stored when no item is selected.
            if (item != null)
                StoreSetting(_DevCfg.DataPushingCfg.DataFormat, item.Format, v => _DevCfg.DataPushingCfg.DataFormat = v, 1, WrtuCfgSyncActions.UpdateDataPushingConfig);
        }

        #endregion

        #region Peripherals tab

        private void ControlDOByTag_OnCheckedChanged(object sender, EventArgs e)
        {
            // The tag and delay controls are enabled or disabled at once, before the value is
            // stored.
            _ctrlControlDOTag.Enabled = _ctrlControlDOBeforeDelay.Enabled = _ctrlControlDOAfterDelay.Enabled = _ctrlControlDOByTag.Checked;
            StoreSetting(_DevCfg.DOControlByTag.IsEnabled, _ctrlControlDOByTag.Checked, v => _DevCfg.DOControlByTag.IsEnabled = v, 3, WrtuCfgSyncActions.UpdateDOControlByTag);
        }

        private void ControlDOTag_OnSelectedIndexChanged(object sender, EventArgs e)
        {
            var item = _ctrlControlDOTag.SelectedItem as TagListItem;
            // The delays are checked against the newly chosen tag. A refused tag stays selected in
            // the list but is not stored, and the focus returns to the list.
            if (!IsValidDODelayPeriods())
            {
                MessageBox.Show("Control DO After / Before Delays are incorrect.\nIt should be less then Control Tag's Log Period.", _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                _ctrlControlDOTag.Focus();
                return;
            }
            // No selection stores -1, the same id as the "Not Used" entry.
            StoreSetting(_DevCfg.DOControlByTag.TagId, item == null ? -1 : item.Id, v => _DevCfg.DOControlByTag.TagId = v, 3, WrtuCfgSyncActions.UpdateDOControlByTag);
        }

        private void ControlDOBeforeDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            OnEditKeyPress_OnlyDigits(sender, e);
        }

        private void ControlDOAfterDelay_OnKeyPress(object sender, KeyPressEventArgs e)
        {
            OnEditKeyPress_OnlyDigits(sender, e);
        }

        private void ControlDOBeforeDelay_OnLeave(object sender, EventArgs e)
        {
            if (IsValidDODelay(_ctrlControlDOBeforeDelay, "Before"))
                StoreSetting(_DevCfg.DOControlByTag.DelayBefore, (int)_ctrlControlDOBeforeDelay.Value, v => _DevCfg.DOControlByTag.DelayBefore = v, 3, WrtuCfgSyncActions.UpdateDOControlByTag);
        }

        private void ControlDOAfterDelay_OnLeave(object sender, EventArgs e)
        {
            if (IsValidDODelay(_ctrlControlDOAfterDelay, "After"))
                StoreSetting(_DevCfg.DOControlByTag.DelayAfter, (int)_ctrlControlDOAfterDelay.Value, v => _DevCfg.DOControlByTag.DelayAfter = v, 3, WrtuCfgSyncActions.UpdateDOControlByTag);
        }

        /// <summary>
        /// A delay is 1..3600 s, and both delays plus 2 s must fit in the control tag's log
        /// period (the Transgard panel's rules). A refused value keeps the focus in its box.
        /// </summary>
        private bool IsValidDODelay(NumericUpDown ctrl, string which)
        {
            string error = null;
            // The range is checked before the total, so each refusal names a single cause.
            if (ctrl.Value < 1 || ctrl.Value > 3600)
                error = $"Control DO {which} Delay is incorrect.\nIt should be in range [1..3600] seconds.";
            else if (!IsValidDODelayPeriods())
                error = "The total of Turn ON Before and Turn OFF After times should be less than Control Tag's log period by at least 2 seconds.";
            if (error == null)
                return true;
            MessageBox.Show(error, _Cfg.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            ctrl.Focus();
            return false;
        }

        private bool IsValidDODelayPeriods()
        {
            var item = _ctrlControlDOTag.SelectedItem as TagListItem;
            // The total is checked only while control by tag is on and a real tag is chosen. An id
            // that no tag configuration matches passes.
            if (!_ctrlControlDOByTag.Checked || item == null || item.Id == -1)
                return true;
            var tc = _DevCfg.GetTagConfigByTagId(item.Id);
            // The sum must leave at least 2 s of the log period free, e.g. 10 s before and 20 s
            // after need a log period of at least 32 s.
            return tc == null || _ctrlControlDOBeforeDelay.Value + _ctrlControlDOAfterDelay.Value + 2 <= tc.LogPeriod;
        }

        private void AN2Calibration_OnClick(object sender, EventArgs e)
        {
            CalibrateAdcChannel(AdcChannels.AN2, _ctrlAN2ZeroOffset);
        }

        private void AN3Calibration_OnClick(object sender, EventArgs e)
        {
            CalibrateAdcChannel(AdcChannels.AN3, _ctrlAN3ZeroOffset);
        }

        /// <summary>
        /// The device measures the channel's present input as its zero offset and returns it.
        /// </summary>
        private void CalibrateAdcChannel(AdcChannels channel, TextBox zeroOffsetBox)
        {
            // zeroOffset is an out argument that the lambda fills from CalibrateAdc.
            double zeroOffset = 0;
            if (RunDeviceCommand($"{channel} was calibrated.", $"Failed to calibrate {channel}.",
                    () => _DeviceClient.CalibrateAdc(channel, out zeroOffset)))
            {
                // The box changes only when RunDeviceCommand returns true, and shows three
                // decimals, e.g. 0.0123 as 0.012.
                zeroOffsetBox.Text = zeroOffset.ToString("0.000");
            }
        }

        #endregion
    }
}
