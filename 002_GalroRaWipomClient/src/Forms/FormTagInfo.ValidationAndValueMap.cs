/*
 * Validation handlers and value-map and bit-map editing for the tag dialog. Most field handlers
 * first call ValidateData, then test one field. When a test fails they put focus back on that
 * control and show a warning box. Alarm-limit and register checks mark their control with a
 * MistyRose background, and the alarm checks also swap in an error tooltip. Value-map rows keep a
 * configuration ID in ListViewItem.Tag, where 0 means the row is not yet stored. Deleting a stored
 * row removes it from _DevCfg and reports the ID through _Gui.AutoSyncChanges. Value Map and Bit
 * Map cannot both be on: enabling either one unchecks the other, then refreshes the units controls
 * and the alarm drop list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WinMLib.Controls;
using ModbusLib;

namespace GalroRa.WipomClient.Forms
{
	public partial class FormTagInfo
	{
		/// <summary>
		/// Passes when HighHigh is off or the alarm type is not Limit. Otherwise HighHigh
		/// must sit strictly above the nearest lower enabled limit plus the deadband.
		/// </summary>
		private bool IsAlarmsHighHighLimitValid()
		{
			// A disabled HighHigh limit has nothing to check.
			if (!_ctrlHighHighEnabled.Checked) return true;

			// The ordering rule applies only to the Limit alarm type; every other type passes.
			if(GetAlarmType(_ctrlAlarmType.Text) != AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
				return true;

			bool boolResult = true;
			Double hh = (Double)_ctrlHighHigh.Value;
			Double db = (Double)_ctrlDeadband.Value;

			// The cascade takes the nearest enabled limit below HighHigh: High first, then Low,
			// then LowLow. If none is enabled, the value stays Double.MinValue, and MinValue plus
			// a deadband stays near MinValue, so any ordinary HighHigh passes. Example: High is
			// off, Low is on at 10 and the deadband is 2, so HighHigh must be above 12.
			Double prev_enabled_level = Double.MinValue;
			if (_ctrlHighEnabled.Checked) prev_enabled_level = (Double)_ctrlHigh.Value;
			else if (_ctrlLowEnabled.Checked) prev_enabled_level = (Double)_ctrlLow.Value;
			else if (_ctrlLowLowEnabled.Checked) prev_enabled_level = (Double)_ctrlLowLow.Value;

			// The comparison is strict. With the numbers above, HighHigh 12 fails and 12.5 passes.
			if (hh <= prev_enabled_level + db) boolResult = false;

			return boolResult;
		}

		private bool IsAlarmValuesValid()
		{
			string alarmList = _ctrlAlarmValuesList.Text;
            // Each comma-separated piece must parse as an Int32, and surrounding spaces are
            // accepted, so "1, 2" is valid. Empty text or a trailing comma gives an empty piece,
            // which fails the parse, so the whole list is rejected.
            string[] strValues = alarmList.Split(',');

			int numItems = 0;
            foreach (string strValue in strValues)
            {
                if (!Int32.TryParse(strValue, out _))
                    return false;
                numItems++;
            }

			// Exactly 20 values are allowed; a 21st fails.
			if (numItems > 20)
				return false;

			return true;
		}

		private bool IsExpressionValid()
		{
			// Only a tag whose address is a user expression has an expression to check.
			if (!IsAddrOfUserExpression) return true;

			return _DevCfg.IsUserExpressionValid(_Expression);
		}

		private void AlarmValue_OnValidating(object sender, CancelEventArgs e)
		{
			ValidateData();

			// The handler does not cancel the event; it moves focus back to the control and warns
			// the user.
			if (!IsAlarmValuesValid())
			{
				(sender as Control).Focus();
				MessageBox.Show(
					"Alarm Values are not valid.\nYou should enter a list of integer values separated by comma in range -32768 and 32 767.\nOnly up to 20 values are allowed.",
					MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingTagName(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsTagNameValid())
			{
				(sender as Control).Focus();
				MessageBox.Show(String.Format("Tag Name is not valid.\nLength of Tag Name must be from 1 to {0} alphanumeric characters, spaces, numbers, _, - and # characters.", 24), MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			// The two checks are independent, so a name that is both malformed and duplicated
			// shows two messages in turn.
			if (!IsTagNameUnique())
			{
				(sender as Control).Focus();
				MessageBox.Show("Tag Name must be unique.\nThe same tag name already exists in tags list.\nEnter another name for the tag", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingTagType(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsTagTypeSelected())
			{
				(sender as Control).Focus();
				MessageBox.Show("Tag's type is not selected. It is required parameter.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingTagAddress(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsTagAddressSelected())
			{
				(sender as Control).Focus();
				MessageBox.Show("Tag's data address is not selected. It is required parameter.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingLogPeriod(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsLogPeriodValid())
			{
				(sender as Control).Focus();
				MessageBox.Show("Log Period is not valid. It must be number greater or equal to 0.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingUnits1(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsTagUnits1Valid())
			{
				(sender as Control).Focus();
				MessageBox.Show(String.Format("Units text is exceed maximum length of {0} characters.", 24), MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingUnits2(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsTagUnits2Valid())
			{
				(sender as Control).Focus();
				MessageBox.Show(String.Format("Units text is exceed maximum length of {0} characters.", 24), MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingRtuNumber(object sender, CancelEventArgs e)
		{
			 ValidateData();

			if (!IsModbusRtuValid())
			{
				(sender as Control).Focus();
				 MessageBox.Show("RTU number for MODBUS target must be in range from 0 to 255", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		/// <summary>
		/// This runs on every text change, so each keystroke that leaves an invalid RTU number
		/// shows the warning again.
		/// </summary>
		private void OnTextChangedRtuNumber(object sender, EventArgs e)
		{
			 ValidateData();

			if (!IsModbusRtuValid())
			{
				(sender as Control).Focus();
				 MessageBox.Show("RTU number for MODBUS target must be in range from 0 to 255", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnValidatingModbusRegister(object sender, CancelEventArgs e)
		{
			ValidateData();

			if (!IsModbusRegisterValid())
			{
				(sender as Control).Focus();

				// These bounds are used only for the message text. The leading digit gives the
				// Modbus table: 0 for coils, 1 for discrete inputs, 3 for input registers and 4
				// for holding registers. RTU types use 4-digit offsets, so holding registers run
				// from 40001 to 49999. TCP types allow offsets up to 65535, so holding registers
				// run from 400001 to 465535. A type not listed leaves both bounds at 0.
				int minValue = 0, maxValue = 0;
				switch (GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex))
				{
					case MBRegisterTypes.RTU_Coils:
						minValue = 1;
						maxValue = 9999;
						break;
					case MBRegisterTypes.RTU_DiscreteInputs:
						minValue = 10001;
						maxValue = 19999;
						break;
					case MBRegisterTypes.RTU_InputRegisters:
						minValue = 30001;
						maxValue = 39999;
						break;
					case MBRegisterTypes.RTU_HoldingRegisters:
						minValue = 40001;
						maxValue = 49999;
						break;

					case MBRegisterTypes.TCP_Coils:
						minValue = 1;
						maxValue = 65535;
						break;
					case MBRegisterTypes.TCP_DiscreteInputs:
						minValue = 100001;
						maxValue = 165535;
						break;
					case MBRegisterTypes.TCP_InputRegisters:
						minValue = 300001;
						maxValue = 365535;
						break;
					case MBRegisterTypes.TCP_HoldingRegisters:
						minValue = 400001;
						maxValue = 465535;
						break;
				}

				 MessageBox.Show(String.Format(MBRegister_ErrorTooltip, minValue, maxValue), MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		private void OnTextChangedModbusRegister(object sender, EventArgs e)
		{
			 ValidateData();

			// Typing only recolours the register box; the message box comes from the Validating
			// handler.
			ValidateModbusRegister();
		}

		private void OnValidatingAlarmData(object sender, CancelEventArgs e)
		{
			ValidateData();

			// Each limit is rechecked, because changing one limit or the deadband can make a
			// neighbouring limit valid or invalid.
			ValidateLowLow();
			ValidateLow();
			ValidateHigh();
			ValidateHighHigh();
		}

		private void ValidateLowLow()
		{
			// Resetting to the normal colour and tooltip first clears an earlier error once the
			// value is fixed.
			_ctrlLowLow.BackColor = SystemColors.Window;
			_ToolTipLowLow.SetToolTip(_ctrlLowLow, LowLowValue_ValidTooltip);

			if (!IsAlarmsLowLowLimitValid())
			{
				_ctrlLowLow.BackColor = Color.MistyRose;
				// RemoveAll clears this ToolTip component before the error text is set.
				_ToolTipLowLow.RemoveAll();
				_ToolTipLowLow.SetToolTip(_ctrlLowLow, LowLowValue_ErrorTooltip);
			}
		}

		private void ValidateLow()
		{
			_ctrlLow.BackColor = SystemColors.Window;
			_ToolTipLow.SetToolTip(_ctrlLow, LowValue_ValidTooltip);

			if (!IsAlarmsLowLimitValid())
			{
				_ctrlLow.BackColor = Color.MistyRose;
				_ToolTipLow.RemoveAll();
				_ToolTipLow.SetToolTip(_ctrlLow, LowValue_ErrorTooltip);
			}
		}

		private void ValidateHigh()
		{
			_ctrlHigh.BackColor = SystemColors.Window;
			_ToolTipHigh.SetToolTip(_ctrlHigh, HighValue_ValidTooltip);

			if (!IsAlarmsHighLimitValid())
			{
				_ctrlHigh.BackColor = Color.MistyRose;
				_ToolTipHigh.RemoveAll();
				_ToolTipHigh.SetToolTip(_ctrlHigh, HighValue_ErrorTooltip);
			}
		}

		private void ValidateHighHigh()
		{
			_ctrlHighHigh.BackColor = SystemColors.Window;
			_ToolTipHighHigh.SetToolTip(_ctrlHighHigh, HighHighValue_ValidTooltip);

			if (!IsAlarmsHighHighLimitValid())
			{
				_ctrlHighHigh.BackColor = Color.MistyRose;
				_ToolTipHighHigh.RemoveAll();
				_ToolTipHighHigh.SetToolTip(_ctrlHighHigh, HighHighValue_ErrorTooltip);
			}
		}

		private void ValidateModbusRegister()
		{
			// An invalid register changes only the colour; the tooltip keeps its normal text.
			_ctrlMBRegister.BackColor = SystemColors.Window;
			_ToolTipMBRegister.SetToolTip(_ctrlMBRegister, MBRegister_ValidTooltip);

			if (!IsModbusRegisterValid())
			{
				_ctrlMBRegister.BackColor = Color.MistyRose;
			}
		}

		// Value Map events

		private void OnKeyDown_ValueMapList(object sender, KeyEventArgs e)
		{
			// Delete selected item
			if (e.KeyCode == Keys.Delete)
			{
				// Delete removes every selected row through the same handler as the Delete button.
				OnClick_DeleteVMapItem(sender, new EventArgs());
				return;
			}

			// Add new item after the last item
			if (e.KeyCode == Keys.Insert)
			{
				OnClick_AddVMapItem(sender, new EventArgs());
				return;
			}
		}

		private void OnClick_AddVMapItem(object sender, EventArgs e)
		{
			// The new value is the last row's value plus 1, for example 8 after 7. It is 0 when
			// the list is empty or the last value is not an integer.
			int newvalue = 0;
			if (_ctrlValueMapList.Items.Count > 0)
			{
				if (Int32.TryParse(_ctrlValueMapList.Items[_ctrlValueMapList.Items.Count - 1].Text, out int lastvalue))
					newvalue = lastvalue + 1;
			}

			ListViewItem item = new ListViewItem(new string[] { newvalue.ToString(), "---" });
			// Tag 0 tells the delete handlers that this row has no configuration entry to remove
			// or sync.
			item.Tag = 0;		// <<<--- ID of newly created value in configuration

			_ctrlValueMapList.Items.Add(item);
			// Editing starts at once on the value column, using the numeric editor.
			_ctrlValueMapList.StartEditing(_ctrlValueMapItem_ValueEdit, item, 0);
			// The call refreshes the delete buttons and revalidates; the alarm drop list is then
			// rebuilt from the changed map.
			OnSelectedIndexChanged_ValueMapList(_ctrlValueMapList, new EventArgs());
			FillAlarmDropList();
		}



		private void OnClick_DeleteVMapItem(object sender, EventArgs e)
		{
			if (_ctrlValueMapList.SelectedItems == null || _ctrlValueMapList.SelectedItems.Count <= 0)
				return;

			foreach (ListViewItem item in _ctrlValueMapList.SelectedItems)
			{
				// Only rows with a non-zero ID exist in the device configuration. Each one is
				// removed there first, then reported with the same ID.
				if ((int)item.Tag != 0)
				{
					_DevCfg.RemoveVMapItem((int)item.Tag);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.DeleteVMapItem, (int)item.Tag);
				}
				_ctrlValueMapList.Items.Remove(item);
			}

			OnSelectedIndexChanged_ValueMapList(_ctrlValueMapList, new EventArgs());
			FillAlarmDropList();
		}

		private void OnClick_DeleteAllVMapItem(object sender, EventArgs e)
		{
			foreach (ListViewItem item in _ctrlValueMapList.Items)
			{
				// As with single delete, rows with ID 0 are only removed from the list.
				if ((int)item.Tag != 0)
				{
					_DevCfg.RemoveVMapItem((int)item.Tag);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.DeleteVMapItem, (int)item.Tag);
				}
				_ctrlValueMapList.Items.Remove(item);
			}

			OnSelectedIndexChanged_ValueMapList(_ctrlValueMapList, new EventArgs());
			FillAlarmDropList();
		}

		private void OnSubItemClicked_ValueMapList(object sender, SubItemEventArgs e)
		{
			ListViewEx list = sender as ListViewEx;
			if (list != null)
			{
				// Column 0 holds the integer value and uses the numeric editor; every other column
				// uses the text editor.
				if (e.SubItem == 0)
					list.StartEditing(_ctrlValueMapItem_ValueEdit, e.Item, e.SubItem);
				else
					list.StartEditing(_ctrlValueMapItem_TextEdit, e.Item, e.SubItem);
			}
		}

		private void OnSubItemEndEditing_ValueMapList(object sender, SubItemEndEditingEventArgs e)
		{
			// An empty entry is refused, and the cell's current text is put back.
			if (e.DisplayText.Length == 0)
			{
				MessageBox.Show("You didn't enter value.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// An empty entry is replaced by the previous value of the edited cell.
				e.DisplayText = e.Item.SubItems[e.SubItem].Text;
				ValidateData();
				return;
			}

			// Each double quote becomes two apostrophes, so ab"c is stored as ab''c.
			if (e.DisplayText.Contains('"'))
			{
				MessageBox.Show("Quotation character \" is not allowed.\nIt will be replaced by two apostrophs.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.DisplayText = e.DisplayText.Replace("\"", "''");
				ValidateData();
				return;
			}

			ValidateData();
		}

		private void OnKeyPress_ValueMapItem_ValueEdit(object sender, KeyPressEventArgs e)
		{
			// Allow CNTL+C, etc to get thru
			if (Char.IsControl(e.KeyChar))
				return;

			// Allow only digits and negative sign keys
			if (!(Char.IsDigit(e.KeyChar) || e.KeyChar == '-'))
			{
				// Ignore the char.
				e.Handled = true;
			}
		}

		private void OnTextChanged_ValueMapItem_ValueEdit(object sender, EventArgs e)
		{
			// Whitespace and surrounding quotes are dropped before parsing.
			string text = (sender as TextBox).Text.Trim();
			text = text.Trim('"');

			// Empty entry for now. Keep waiting.
			if (text == "") return;

			// Allow negative sign for now. 
			if (text == "-") return;

			// Check if we can get a number.
			if (!Int32.TryParse(text, out int number))
			{
				// Any text that is not an Int32 gets this message, including a misplaced minus
				// such as 1-2, which the key filter lets through.
				MessageBox.Show(String.Format("Entered Value is out of range [{0} - {1}].\nPlease enter valid number.", Int32.MinValue, Int32.MaxValue), MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void OnLeave_ValueMapItem_ValueEdit(object sender, EventArgs e)
		{
		}

		private void OnCheckedChanged_EnableVMap(object sender, EventArgs e)
		{
			// The list and its three buttons follow the checkbox.
			_ctrlValueMapList.Enabled = _ctrlEnableVMap.Checked;
			_btnAddVMapitem.Enabled = _ctrlEnableVMap.Checked;
			_btnDeleteAllVMapitem.Enabled = _ctrlEnableVMap.Checked;
			_btnDeleteVMapitem.Enabled = _ctrlEnableVMap.Checked;

			// Unchecking Bit Map keeps the two maps exclusive.
			if (_ctrlEnableBitMap.Checked && _ctrlEnableVMap.Checked)
			{
				MessageBox.Show("It is not possible to use Bit Map together with Values Map.\nBit Map option was disabled.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_ctrlEnableBitMap.Checked = false;
			}

			ToggleUnitsControls();

			FillAlarmDropList();
		}

		private void OnSelectedIndexChanged_ValueMapList(object sender, EventArgs e)
		{
			// Both buttons are disabled first and then re-enabled only when the list has items or
			// a selection.
			_btnDeleteVMapitem.Enabled = false;
			_btnDeleteAllVMapitem.Enabled = false;

			if (_ctrlValueMapList.Items.Count > 0)
				_btnDeleteAllVMapitem.Enabled = true;

			if (_ctrlValueMapList.SelectedIndices.Count > 0)
				_btnDeleteVMapitem.Enabled = true;

			ValidateData();
		}

		// Bit Map events handlers

		private void BitMapList_OnKeyDown(object sender, KeyEventArgs e)
		{
		}

		private void BitMapList_OnSelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void BitMapList_OnSubItemClicked(object sender, SubItemEventArgs e)
		{
			ListViewEx list = sender as ListViewEx;
			if (list != null)
			{
				// Only columns 1 and 2 are editable, each with its own editor; column 0 is left
				// read-only.
				if (e.SubItem == 1)
					list.StartEditing(_ctrlBitValue0Edit, e.Item, e.SubItem);

				if (e.SubItem == 2)
					list.StartEditing(_ctrlBitValue1Edit, e.Item, e.SubItem);
			}
		}

		private void BitMapList_OnSubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
		{
			// Unlike the value map, bit-map text is not checked for emptiness and is not
			// revalidated. Only quotes are replaced.
			if (e.DisplayText.Contains('"'))
			{
				MessageBox.Show("Quotation character \" is not allowed.\nIt will be replaced by two apostrophs.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				e.DisplayText = e.DisplayText.Replace("\"", "''");
				return;
			}
		}

		private void EnableBitMap_OnCheckedChanged(object sender, EventArgs e)
		{
			_ctrlBitMapList.Enabled = _ctrlEnableBitMap.Checked;

			// Unchecking Values Map keeps the two maps exclusive.
			if (_ctrlEnableBitMap.Checked && _ctrlEnableVMap.Checked)
			{
				MessageBox.Show("It is not possible to use Values Map together with Bit Map.\nValues Map option was disabled.", MessageBoxTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				_ctrlEnableVMap.Checked = false;
			}

			ToggleUnitsControls();

			FillAlarmDropList();
		}

		private void BitMapAlarmList_OnItemChecked(object sender, ItemCheckedEventArgs e)
		{
		}

		private void _ctrlTagName_TextChanged(object sender, EventArgs e)
		{
			ValidateData();
		}

		private void _ctrlTagUnits1_TextChanged(object sender, EventArgs e)
		{
			// The units text is copied to four labels so each one shows the current unit.
			label32.Text = _ctrlTagUnits1.Text;
			label33.Text = _ctrlTagUnits1.Text;
			label34.Text = _ctrlTagUnits1.Text;
			label35.Text = _ctrlTagUnits1.Text;
		}

		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit Dispose call, not from a
			// finalizer.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
