/*
 * Loads a tag's settings from _TagCfg and _DevCfg into the dialog's controls, converts between
 * stored type codes and combo-box positions or texts, and shows a live raw reading of the tag's
 * data source. SetFields does the loading, and it calls the GetIndexFor* lookups, which assume a
 * fixed order of combo-box items. The GetXxx(text) methods turn the texts back into codes.
 * InitTimer starts a two-second UI timer whose OnTimer handler reads one register through the
 * device client's Modbus client under Program.DeviceLock. OnFormClosed stops that timer through
 * DestroyTimer. UpdateAlarmConditionsList rebuilds the alarm-condition list from the alarm type
 * and the level check boxes, and marks the conditions that have a message or contact set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Modbus;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Helpers;
using GalroRa.WinMLib.Controls;

namespace GalroRa.WipomClient.Forms
{
    public partial class FormTagInfo : System.Windows.Forms.Form
    {
        /// <summary>
        /// showTagId chooses whose value-map and bit-map items are loaded; when it differs from
        /// _TagCfg.Id the loaded items get id 0 and no ids go into _InitialBMapItemIdList. Before
        /// this runs, _ctrlDataSourceAddr must already hold TagAddrItem entries for the tag's
        /// hardware type, and _ctrlBitMapList must already hold a row for each accepted bit
        /// position, because both are indexed directly here.
        /// </summary>
        private void SetFields(int showTagId)
        {
            //
            // Set fields in 'Basic' tab
            //
            this._ctrlTagName.Text = this._TagCfg.Name;
            this._ctrlTagUnits1.Text = this._TagCfg.Units1;
            this._ctrlTagUnits2.Text = this._TagCfg.Units2;
            // With a value map enabled, both unit boxes are hidden and the four unit labels are
            // blanked; otherwise each label repeats Units1.
            this._ctrlTagUnits1.Visible = !_TagCfg.IsVMapEnabled;
            this._ctrlTagUnits2.Visible = !_TagCfg.IsVMapEnabled;
            if (this._ctrlTagUnits1.Visible)
            {
                this.label32.Text = this._ctrlTagUnits1.Text;
                this.label33.Text = this._ctrlTagUnits1.Text;
                this.label34.Text = this._ctrlTagUnits1.Text;
                this.label35.Text = this._ctrlTagUnits1.Text;
            }
            else
            {
                this.label32.Text = "";
                this.label33.Text = "";
                this.label34.Text = "";
                this.label35.Text = "";
            }
            // With aligned-time logging on the device, logging is forced on for this tag and the
            // period shown comes from the device, in seconds. The tag's own LogPeriod is then not shown.
            if (_DevCfg.DeviceInfo.LogTagsAtAlignedTime)
            {
                _TagCfg.IsLogEnabled = true; // Enforce logging at aligned time;
                this._ctrlEnableLogging.Checked = _TagCfg.IsLogEnabled;
                // LogTagsPeriod replaces the tag's own period in the control, and the tag's
                // IsLogEnabled flag is overwritten in the configuration object itself, not only on
                // screen.
                this._ctrlLogPeriod.Value = (decimal)(_DevCfg.DeviceInfo.LogTagsPeriod);
            }
            else
            {
                this._ctrlEnableLogging.Checked = _TagCfg.IsLogEnabled;
                this._ctrlLogPeriod.Value = (decimal)_TagCfg.LogPeriod;
            }
            this._ctrlDisplayOnLcd.Checked = _TagCfg.DisplayOnLcd;

            // a and b are the A and B coefficients in the equation texts that GetEquationType
            // recognises, e.g. Linear gives A * X + B.
            this._ctrlValueA.Value = (decimal)_TagCfg.a;
            this._ctrlValueB.Value = (decimal)_TagCfg.b;
            // GetIndexForEquationType maps unknown codes to 0 rather than throwing, so this catch
            // only runs if the SelectedIndex assignment itself fails.
            try
            {
                this._ctrlEquationType.SelectedIndex = GetIndexForEquationType(_TagCfg.EquationType);
            }
            catch
            {
                MessageBox.Show("Equation Type has wrong value. Set to default.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this._ctrlEquationType.SelectedIndex = 0;
            }

            try
            {
                // Unlike the other lookups, a failure here leaves the combo's previous selection
                // in place; no index is reset.
                this._ctrlTagType.SelectedIndex = GetIndexForTagType(_DevCfg.TargetDevice, _TagCfg.Type);
            }
            catch
            {
                MessageBox.Show("Tag Type has wrong value. Set to default.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // Modbus fields are filled only for RS485 and TCP Modbus tags; for other types these
            // controls keep whatever they held before.
            if ((_TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_MB) || (_TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_MBTCP))
            {
                this._ctrlMBRtu.Text = _TagCfg.mbRtu.ToString();
                this._ctrlMBRegister.Text = _TagCfg.mbRegister.ToString();
                try
                {
                    // The stored register type is used as the index unchanged; a value past the
                    // end of the item list makes the assignment throw, and the catch selects item
                    // 0.
                    this._ctrlMBRegisterType.SelectedIndex = GetIndexForMBRegisterType(_TagCfg.mbRegisterType);
                }
                catch
                {
                    MessageBox.Show("Modbus Register Type has wrong value. Set to default.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this._ctrlMBRegisterType.SelectedIndex = 0;
                }
                try
                {
                    // Value type and byte order are stored as raw list positions too, with the
                    // same fallback to 0.
                    this._ctrlMBValueType.SelectedIndex = _TagCfg.mbValueType;
                }
                catch
                {
                    MessageBox.Show("Modbus Value Type has wrong value. Set to default.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this._ctrlMBValueType.SelectedIndex = 0;
                }
                try
                {
                    this._ctrlMBValueByteOrder.SelectedIndex = _TagCfg.mbValueByteOrder;
                }
                catch
                {
                    MessageBox.Show("Modbus Value Byte Order has wrong value. Set to default.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    this._ctrlMBValueByteOrder.SelectedIndex = 0;
                }
            }

            // Modbus and SDI-12 tags take no entry from the address list, so its selection is
            // cleared.
            if ((_TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_MB) || (_TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_MBTCP) ||
                (_TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_SDI12))
            {
                this._ctrlDataSourceAddr.SelectedIndex = -1;
            }
            else
            {
                // GetIndexForAddr returns -1 when no item has this address; the warning is shown,
                // but the combo stays unselected and the stored address is not changed.
                this._ctrlDataSourceAddr.SelectedIndex = GetIndexForAddr(_TagCfg.Addr);
                if (this._ctrlDataSourceAddr.SelectedIndex == -1)
                {
                    MessageBox.Show("Tag has invalid Address value [" + _TagCfg.Addr.ToString() + "] for the selected hardware type [" + _TagCfg.TypeText + "].\n" +
                        "Please set the address to correct value or select the correct hardware type.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }

            // Alarm thresholds, deadband and timeout are copied without range handling; only the
            // scaling block below is guarded.
            this._ctrlAlarmTimeout.Value = (decimal)_TagCfg.AlarmCfg.Timeout;
            this._ctrlDeadband.Value = (decimal)_TagCfg.AlarmCfg.Deadband;
            this._ctrlLowLow.Value = (decimal)_TagCfg.AlarmCfg.LowLow;
            this._ctrlLow.Value = (decimal)_TagCfg.AlarmCfg.Low;
            this._ctrlHigh.Value = (decimal)_TagCfg.AlarmCfg.High;
            this._ctrlHighHigh.Value = (decimal)_TagCfg.AlarmCfg.HighHigh;

            // Enable flags are numeric, and only exactly 1 checks the box, so a stored 2 shows as
            // unchecked.
            this._ctrlLowLowEnabled.Checked = (_TagCfg.AlarmCfg.LowLowEnabled == 1) ? true : false;
            this._ctrlLowEnabled.Checked = (_TagCfg.AlarmCfg.LowEnabled == 1) ? true : false;
            this._ctrlNormalEnabled.Checked = (_TagCfg.AlarmCfg.NormalEnabled == 1) ? true : false;
            this._ctrlHighEnabled.Checked = (_TagCfg.AlarmCfg.HighEnabled == 1) ? true : false;
            this._ctrlHighHighEnabled.Checked = (_TagCfg.AlarmCfg.HighHighEnabled == 1) ? true : false;

            // GetIndexForAlarmType can return -1, which leaves no alarm type selected.
            this._ctrlAlarmType.SelectedIndex = GetIndexForAlarmType(_TagCfg.AlarmCfg.Type);

            // If any of the five assignments throws, every scaling control is reset to off and
            // zero, which also overwrites the values that had already been set.
            try
            {
                this._ctrlEnableScaling.Checked = _TagCfg.ScalingInfo.IsEnabled;
                this._ctrlZeroScaleCounts.Value = (decimal)_TagCfg.ScalingInfo.ZeroScaleCounts;
                this._ctrlFullScaleCounts.Value = (decimal)_TagCfg.ScalingInfo.FullScaleCounts;
                this._ctrlZeroScaleOutput.Value = (decimal)_TagCfg.ScalingInfo.ZeroScaleOutput;
                this._ctrlFullScaleOutput.Value = (decimal)_TagCfg.ScalingInfo.FullScaleOutput;
            }
            catch
            {
                MessageBox.Show("Scaling Info has wrong values. Set to default.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                this._ctrlEnableScaling.Checked = false;
                this._ctrlZeroScaleCounts.Value = 0;
                this._ctrlFullScaleCounts.Value = 0;
                this._ctrlZeroScaleOutput.Value = 0;
                this._ctrlFullScaleOutput.Value = 0;
            }

            //
            // Set fields in 'Value Map Items' tab
            //
            this._ctrlEnableVMap.Checked = _TagCfg.IsVMapEnabled;
            // Clearing first keeps a repeated SetFields call from duplicating rows.
            this._ctrlValueMapList.Items.Clear();
            foreach (VMapItem vmItem in _DevCfg.VMapItems)
            {
                // Show only items for the selected tag
                if (vmItem.TagId == showTagId)
                {
                    // Columns are the mapped value and its text; the row's Tag holds the map
                    // item's id.
                    ListViewItem item = new ListViewItem(new string[] { vmItem.Value.ToString(), vmItem.Text });
                    // If this is a copy region of the copied tag, don't use Tag Id of the copied tag.
                    item.Tag = (showTagId == _TagCfg.Id) ? vmItem.Id : (short)0;
                    this._ctrlValueMapList.Items.Add(item);
                }
            }

            //
            // Set fields in Alarm Values tab
            //
            this._ctrlAlarmValuesList.Text = _TagCfg.AlarmCfg.AlarmValuesList;

            //
            // Set fields in 'Bit Map' tab
            //
            this._ctrlEnableBitMap.Checked = _TagCfg.IsBitMapEnabled;
            // Fill Bit Map list items from _DevCfg.BitMapItems
            List<BitMapItem> items = _DevCfg.BitMapItems.Where(o => o.TagId == showTagId).ToList();
            // Accepted bit positions are 0..15, widened to 0..31 for Modbus tags whose value type
            // is 2 or 3. Example: position 20 is loaded for a Modbus tag with mbValueType 2 and
            // silently skipped for mbValueType 0.
            int MaxValidValue = 16;
            if (_TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_MB || _TagCfg.Type == (byte)TagType.WRTU_TAG_TYPE_MBTCP)
            {
                if (_TagCfg.mbValueType == 2 || _TagCfg.mbValueType == 3)
                {
                    MaxValidValue = 32;
                }
            }
            foreach (BitMapItem item in items)
            {
                if (item.Position >= 0 && item.Position < MaxValidValue)
                {
                    // Rows already exist and are addressed by bit position; SubItems 1 and 2
                    // receive the Value0 and Value1 texts.
                    this._ctrlBitMapList.Items[item.Position].SubItems[1].Text = item.Value0;
                    this._ctrlBitMapList.Items[item.Position].SubItems[2].Text = item.Value1;
                    // If this is a copy region of the copied tag, don't use Tag Id of the copied tag.
                    if (showTagId == _TagCfg.Id)
                    {
                        this._ctrlBitMapList.Items[item.Position].Tag = item.Id;
                        // Only the tag's own bit-map ids are recorded in _InitialBMapItemIdList,
                        // which collects the ids present when the dialog was filled.
                        _InitialBMapItemIdList.Add(item.Id);
                    }
                    else
                    {
                        this._ctrlBitMapList.Items[item.Position].Tag = (short)0;
                    }
                }
            }



            //
            //Set fields in Custom Expression tab
            //
            if ((_TagCfg.Addr >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST) && (_TagCfg.Addr <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST))
            {
                // For addresses in the user-defined expression range (bounds inclusive), the
                // Units2 box is reused to show the expression text, up to 1024 characters. In Edit
                // mode the first expression whose RegAddress equals the tag address is stored in
                // _Expression and shown on the good-state colour; if none is found, the box keeps
                // the Units2 text. In every other mode it shows "No expression" on the bad-state
                // colour.
                this._ctrlTagUnits2.MaxLength = 1024;
                if (_Mode == OperationMode.Edit)
                {
                    UserDefinedExpression uex = _DevCfg.Expressions.Where(e => (e.RegAddress == _TagCfg.Addr)).FirstOrDefault();
                    if (uex != null)
                    {
                        _Expression = uex;
                        this._ctrlTagUnits2.Text = _DevCfg.UserExpressionToString(uex);
                        this._ctrlTagUnits2.BackColor = Config.GoodStateBackColor;
                    }
                }
                else
                {
                    this._ctrlTagUnits2.Text = "No expression";
                    this._ctrlTagUnits2.BackColor = Config.BadStateBackColor;
                }
            }
            this._ctrlEnableScan.Checked = _TagCfg.IsScanEnabled;
           
        }

        /// <summary>
        /// Stopping the timer here keeps OnTimer from reading the device after the dialog has
        /// closed.
        /// </summary>
        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            DestroyTimer();
        }

        /// <summary>
        /// Each call creates a new timer with a 2000 ms interval. A Windows Forms timer raises Tick
        /// on the UI thread, so OnTimer can update controls directly.
        /// </summary>
        private void InitTimer()
        {
            // Timer to read modbus register data if enabled
            _Timer = new System.Windows.Forms.Timer();
            _Timer.Tick += new System.EventHandler(OnTimer);
            _Timer.Interval = 2000;
            _Timer.Start();
        }

        private void DestroyTimer()
        {
            // With no timer the method returns at once, so calling it again after the timer is
            // destroyed does nothing.
            if (_Timer == null)
            {
                return;
            }
            _Timer.Stop();
            // Removing a newly built delegate works because delegates compare equal by target and
            // method.
            _Timer.Tick -= new System.EventHandler(OnTimer);
            _Timer = null;
        }

        /// <summary>
        /// Reads one raw count each tick. The counts box is blanked when there is no device client
        /// or when scaling is not both applied and checked. It is left unchanged when the Modbus
        /// client is missing or disconnected, or when an exception escapes the update methods.
        /// </summary>
        private void OnTimer(object sender, EventArgs e)
        {
            if (_DeviceClient == null)
            {
                this._ctrlCurrentCounts.Text = "";
                return;
            }
            if (!(IsScalingApplied && _ctrlEnableScaling.Checked))
            {
                // scaling is not setup 
                this._ctrlCurrentCounts.Text = "";
                return;
            }

            try
            {
                IModbusClient ModbusClient = _DeviceClient.ModbusClient;
                if (ModbusClient == null)
                {
                    //ModbusClient is null
                    return;
                }
                if (!ModbusClient.Connected)
                {
                    // ModbusClient is not connected
                    return;
                }

                // The type comes from the combo text, not from _TagCfg, so the reading follows the
                // user's unsaved choice. With IsUserDefined left false, "Holding Register [HR]"
                // maps to REG, so expression tags also take the device-register path. Types not
                // listed below show nothing new.
                TagType tagType = GetTagType(this._ctrlTagType.Text);
                switch (tagType)
                {
                    // It's analog input or DAQ or holding register (all of these tags read a register as the data source)
                    case TagType.WRTU_TAG_TYPE_AI:
                    case TagType.WRTU_TAG_TYPE_TLC2543:
                    case TagType.WRTU_TAG_TYPE_REG:
                        UpdateCurrentCountsFromDeviceRegister(ModbusClient);
                        break;
                    // Modbus tags read the tag's own register at the tag's RTU address
                    case TagType.WRTU_TAG_TYPE_MB:
                    case TagType.WRTU_TAG_TYPE_MBTCP:
                        UpdateCurrentCountsFromModbusRegister(ModbusClient);
                        break;
                }
            }
            catch
            {
                //Nothing
            }

        }

        /// <summary>
        /// Returns if either the RTU or the register box is empty. A non-numeric register, or an
        /// RTU outside 0..255, makes Parse throw; OnTimer's catch absorbs this and the previous
        /// text stays. byte.Parse runs before Rtu is changed, so a failure there leaves the
        /// client's address as it was.
        /// </summary>
        private void UpdateCurrentCountsFromModbusRegister(IModbusClient ModbusClient)
        {
            if ((this._ctrlMBRtu.Text == "") || (this._ctrlMBRegister.Text == ""))
            {
                return;
            }
            int MBRegister = Int32.Parse(this._ctrlMBRegister.Text);

            //Lock the access to the device since the SD card logger might be using it.
            lock (Program.DeviceLock)
            {
                // Rtu is shared client state, so it is saved and restored in finally while the
                // lock is held. Example: the client is on RTU 1 and the tag is on RTU 5, so the
                // read goes to 5 and the client returns to 1 even if the read throws.
                byte OldRtu = ModbusClient.Rtu;
                ModbusClient.Rtu = byte.Parse(this._ctrlMBRtu.Text);
                try
                {
                    int count = ModbusClient.ReadRegister(MBRegister);
                    this._ctrlCurrentCounts.Text = String.Format("{0}", count);
                }
                catch
                {
                    this._ctrlCurrentCounts.Text = "ERROR";
                }
                finally
                {
                    ModbusClient.Rtu = OldRtu;
                }
            }
        }

        /// <summary>
        /// The register read is the Address of the selected data-source item, on the client's
        /// current RTU. With nothing selected, the method returns and the box is unchanged.
        /// </summary>
        private void UpdateCurrentCountsFromDeviceRegister(IModbusClient ModbusClient)
        {
            TagAddrItem AddrItem = this._ctrlDataSourceAddr.SelectedItem as TagAddrItem;
            if (AddrItem == null)
            {
                return;
            }
            int HRegister = AddrItem.Address;
            //Lock the access to the device since the SD card logger might be using it.
            lock (Program.DeviceLock)
            {
                try
                {
                    int count = ModbusClient.ReadRegister(HRegister);
                    this._ctrlCurrentCounts.Text = String.Format("{0}", count);
                }
                catch
                {
                    this._ctrlCurrentCounts.Text = "ERROR";
                }
            }
        }

        /// <summary>
        /// True only when the selected data-source address lies within the user-defined expression
        /// range, bounds included; false when nothing is selected.
        /// </summary>
        public bool IsAddrOfUserExpression
        {
            get
            {
                TagAddrItem AddrItem = this._ctrlDataSourceAddr.SelectedItem as TagAddrItem;
                if (AddrItem == null)
                {
                    return false;
                }
                int HReg = AddrItem.Address;
                if ((HReg >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST) && (HReg <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST))
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Positions 0..7 pass through as the register type code; anything else returns 255.
        /// Example: 3 gives 3, while 8 or -1 give 255.
        /// </summary>
        private byte GetMBRegisterType(int TypeIndex)
        {
            if ((TypeIndex > 7) || (TypeIndex < 0))
            {
                return 255;
            }
            return (byte)TypeIndex;
        }

        /// <summary>
        /// Exact, case-sensitive matches against the alarm-type combo texts; any other text, "None"
        /// included, gives the NONE type. These are the same strings GetIndexForAlarmType searches
        /// for.
        /// </summary>
        private AlarmTypes GetAlarmType(string TypeText)
        {
            if (TypeText == "Limit")
            {
                return AlarmTypes.WRTU_ALARM_TYPE_LIMIT;
            }
            if (TypeText == "Value Changed")
            {
                return AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE;
            }
            if (TypeText == "On Exact Value")
            {
                return AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE;
            }
            return AlarmTypes.WRTU_ALARM_TYPE_NONE;
        }

        /// <summary>
        /// The texts must match the equation combo exactly; anything unrecognised is treated as
        /// raw.
        /// </summary>
        private EquationType GetEquationType(string TypeText)
        {
            if (TypeText == "Linear [A * X + B]")
            {
                return EquationType.WRTU_EQUATION_LINEAR;
            }
            if (TypeText == "Quadratic [A * ( X ^ B )]")
            {
                return EquationType.Quadratic;
            }
            return EquationType.WRTU_EQUATION_RAW;
        }

        /// <summary>
        /// Identity mapping, so a code outside the list's item count is caught by the callers'
        /// SelectedIndex fallback.
        /// </summary>
        private int GetIndexForMBRegisterType(byte MBRegisterType)
        {
            //the dropdown menu is organized exactly as the MBRegisterType enum, so they
            //can be treated interchangeably.
            return MBRegisterType;
        }

        /// <summary>
        /// Raw goes to 0, Linear to 1 and Quadratic to 2; any other code also gives 0, so it shows
        /// as Raw with no warning.
        /// </summary>
        private int GetIndexForEquationType(byte equationType)
        {
            EquationType et = (EquationType)equationType;
            int index = 0;
            switch(et)
            {
                case EquationType.WRTU_EQUATION_RAW: index = 0; break;
                case EquationType.WRTU_EQUATION_LINEAR: index = 1; break;
                case EquationType.Quadratic: index = 2; break;
                default: break;
            }
            return index;
        }

        /// <summary>
        /// "Holding Register [HR]" stands for two types, and IsUserDefined picks the expression
        /// type over the plain register type. Unknown texts give WRTU_TAG_TYPE_UNKNOWN.
        /// </summary>
        private TagType GetTagType(string TypeText, bool IsUserDefined = false)
        {
            if (TypeText == "SDI-12")
            {
                return TagType.WRTU_TAG_TYPE_SDI12;
            }
            if (TypeText == "MaxBotix MB7389")
            {
                return TagType.WRTU_TAG_TYPE_MB7389;
            }
            if (TypeText == "OPTO-8-DC [DI]")
            {
                return TagType.WRTU_TAG_TYPE_DI_OPTO8DC;
            }
            if (TypeText == "OPTO-9 [DI]")
            {
                return TagType.WRTU_TAG_TYPE_DI_OPTO9;
            }
            if (TypeText == "Digital Input [DI]")
            {
                return TagType.WRTU_TAG_TYPE_DI;
            }
            if (TypeText == "Digital Output [DO]")
            {
                return TagType.WRTU_TAG_TYPE_DO;
            }
            if (TypeText == "Analog Input [AI]")
            {
                return TagType.WRTU_TAG_TYPE_AI;
            }
            if (TypeText == "Holding Register [HR]")
            {
                if (!IsUserDefined)
                {
                    return TagType.WRTU_TAG_TYPE_REG;
                }
                else
                {
                    return TagType.WRTU_TAG_TYPE_EXPR;
                }
            }
            if (TypeText == "Frequency Counter [FC]")
            {
                return TagType.WRTU_TAG_TYPE_DI_FREQ;
            }
            if (TypeText == "Voltage RMS [VRMS]")
            {
                return TagType.WRTU_TAG_TYPE_AI_RMS;
            }
            if (TypeText == "Modbus RS485 [MB RTU]")
            {
                return TagType.WRTU_TAG_TYPE_MB;
            }
            if (TypeText == "Modbus TCP [MB TCP]")
            {
                return TagType.WRTU_TAG_TYPE_MBTCP;
            }
            if (TypeText == "DAQ2543 ADC [DAQ2543]")
            {
                return TagType.WRTU_TAG_TYPE_TLC2543;
            }
            if (TypeText == "Pulse Counter [PC]")
            {
                return TagType.WRTU_TAG_TYPE_DI_COUNTER;
            }
            return TagType.WRTU_TAG_TYPE_UNKNOWN;
        }

        /// <summary>
        /// Gives the combo position for a tag type under each hardware family. Register and
        /// expression types share one position, and types a table does not list give 0. The first
        /// two tables are keyed by the hardwareId parameter. In the last table, the positions from
        /// the pulse counter on depend on the _HardwareId field instead.
        /// </summary>
        private int GetIndexForTagType(HardwareId hardwareId, byte tagType)
        {
            TagType tt = (TagType)tagType;
            int index = 0;

            if (hardwareId == HardwareId.GemisIO100)
            {
                switch (tt)
                {
                    case TagType.WRTU_TAG_TYPE_REG: index = 0; break;
                    case TagType.WRTU_TAG_TYPE_EXPR: index = 0; break;
                    case TagType.WRTU_TAG_TYPE_MB: index = 1; break;
                    case TagType.WRTU_TAG_TYPE_MBTCP: index = 2; break;
                    case TagType.WRTU_TAG_TYPE_AI: index = 3; break;
                    default: break;
                }
            }
            else if (hardwareId == HardwareId.Daq474x)
            {
                switch (tt)
                {
                    case TagType.WRTU_TAG_TYPE_DI: index = 0; break;
                    case TagType.WRTU_TAG_TYPE_DO: index = 1; break;
                    case TagType.WRTU_TAG_TYPE_AI: index = 2; break;
                    case TagType.WRTU_TAG_TYPE_REG: index = 3; break;
                    case TagType.WRTU_TAG_TYPE_EXPR: index = 3; break;
                    case TagType.WRTU_TAG_TYPE_MB: index = 4; break;
                    case TagType.WRTU_TAG_TYPE_TLC2543: index = 5; break;
                    default: break;
                }
            }
            else
            {
                switch (tt)
                {
                    case TagType.WRTU_TAG_TYPE_DI: index = 0; break;
                    case TagType.WRTU_TAG_TYPE_DI_OPTO8DC: index = 1; break;
                    case TagType.WRTU_TAG_TYPE_DI_OPTO9: index = 2; break;
                    case TagType.WRTU_TAG_TYPE_DO: index = 3; break;
                    case TagType.WRTU_TAG_TYPE_AI: index = 4; break;
                    case TagType.WRTU_TAG_TYPE_REG: index = 5; break;
                    case TagType.WRTU_TAG_TYPE_EXPR: index = 5; break;
                    case TagType.WRTU_TAG_TYPE_DI_FREQ: index = 6; break;
                    case TagType.WRTU_TAG_TYPE_AI_RMS: index = 7; break;
                    case TagType.WRTU_TAG_TYPE_MB: index = 8; break;
                    case TagType.WRTU_TAG_TYPE_TLC2543: index = 9; break;
                    case TagType.WRTU_TAG_TYPE_DI_COUNTER:
                        // For Unknown or Gem3Base hardware, the counter, MB7389 and SDI-12 take
                        // 10, 11 and 12; otherwise they take 9, 10 and 11, so the counter shares 9
                        // with TLC2543. Example: SDI-12 is 12 on Gem3Base and 11 elsewhere.
                        index = ((_HardwareId == HardwareId.Unknown) || (_HardwareId == HardwareId.Gem3Base)) ? 10 : 9;
                        break;
                    case TagType.WRTU_TAG_TYPE_MB7389:
                        index = ((_HardwareId == HardwareId.Unknown) || (_HardwareId == HardwareId.Gem3Base)) ? 11 : 10;
                        break;
                    case TagType.WRTU_TAG_TYPE_SDI12:
                        index = ((_HardwareId == HardwareId.Unknown) || (_HardwareId == HardwareId.Gem3Base)) ? 12 : 11;
                        break;
                }
            }
            return index;
        }

        /// <summary>
        /// Linear search that returns the first item whose Address matches, or -1. Every item must
        /// be a TagAddrItem, because a failed 'as' cast gives null and the Address access then
        /// throws.
        /// </summary>
        private int GetIndexForAddr(int Addr)
        {
            int index = -1;
            for (int i = 0; i < this._ctrlDataSourceAddr.Items.Count; i++)
            {
                TagAddrItem item = (this._ctrlDataSourceAddr.Items[i] as TagAddrItem);
                if (item.Address == Addr)
                {
                    index = i;
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Turns the code into its display text, with unknown codes becoming "None", then searches
        /// the combo for that exact string. The result is -1 if the combo has no such item.
        /// </summary>
        private int GetIndexForAlarmType(int AlarmType)
        {
            string text = "None";
            switch ((AlarmTypes)(byte)AlarmType)
            {
                case AlarmTypes.WRTU_ALARM_TYPE_LIMIT: text = "Limit"; break;
                case AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE: text = "Value Changed"; break;
                case AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE: text = "On Exact Value"; break;
                default: break;
            }
            int index;
            for (index = 0; index < this._ctrlAlarmType.Items.Count; index++)
            {
                if (this._ctrlAlarmType.Items[index] as string == text)
                {
                    break;
                }
            }
            if (index >= this._ctrlAlarmType.Items.Count)
            {
                index = -1;
            }
            return index;
        }

        /// <summary>
        /// Rebuilds the list and disables it along with the three message and contact buttons; only
        /// the list is re-enabled, and only for the three alarm types that have conditions. Limit
        /// alarms add one entry per checked level, in the order LoLo, Lo, Normal, Hi, HiHi.
        /// </summary>
        private void UpdateAlarmConditionsList(AlarmTypes at)
        {
            //Save selection
            object selection = this._ctrlAlarmConditionsList.SelectedItem;

            this._ctrlAlarmConditionsList.Items.Clear();
            this._ctrlAlarmConditionsList.Enabled = false;
            this._btnSetMessage.Enabled = false;
            this._btnClearMessage.Enabled = false;
            this._btnSetContacts.Enabled = false;

            if (at == AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE)
            {
                this._ctrlAlarmConditionsList.Enabled = true;
                AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_VALUE_CHANGED);
            }
            if (at == AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
            {
                this._ctrlAlarmConditionsList.Enabled = true;
                
                if (this._ctrlLowLowEnabled.Checked)
                    AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_LOLO);
                if (this._ctrlLowEnabled.Checked)
                    AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_LO);
                if (this._ctrlNormalEnabled.Checked)
                    AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_NORMAL);
                if (this._ctrlHighEnabled.Checked)
                    AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_HI);
                if (this._ctrlHighHighEnabled.Checked)
                    AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_HIHI);
            }
            if (at == AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE)
            {
                this._ctrlAlarmConditionsList.Enabled = true;
                AddAlarmTextToAlarmConditionsList(AlarmCondition.WRTU_ALARM_EXACT_VALUE);
            }

            //Restore selection
            if (selection != null)
            {
                // FindString is a prefix match on the old full text, including any marker suffix.
                // If the markers changed or the condition is gone, it returns -1 and nothing is
                // selected.
                this._ctrlAlarmConditionsList.SelectedIndex = this._ctrlAlarmConditionsList.FindString(selection.ToString());
            }
        }

        /// <summary>
        /// Appends the markers for the condition: " (M)" when a message is set, " (C)" when a
        /// contact is set, or " (MC)" when both are.
        /// </summary>
        private void AddAlarmTextToAlarmConditionsList(AlarmCondition ac)
        {
            string text = Utils.AlarmConditionToText(ac);

            string msgConn = "";
            if (_TagCfg.IsMessageSet(ac)) msgConn += "M";
            if (_TagCfg.IsContactSet(ac)) msgConn += "C";

            if (msgConn.Length > 0) text = text + " (" + msgConn + ")";

            this._ctrlAlarmConditionsList.Items.Add(text);
        }

        private void EnableScan_OnCheckedChanged(object sender, EventArgs e)
        {
          
        }

        private void EnableLogging_OnCheckedChanged(object sender, EventArgs e)
        {
            // The period can be edited only while logging is checked.
            this._ctrlLogPeriod.Enabled = _ctrlEnableLogging.Checked;
        }

        private void DisplayOnLcd_OnCheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
