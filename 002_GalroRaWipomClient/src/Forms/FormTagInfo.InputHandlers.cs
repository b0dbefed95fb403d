/*
 * Handles user input on the tag configuration form. Key-press filters decide which characters
 * reach the text boxes. Selection-change handlers decide which units, expression and Modbus
 * controls are shown or enabled, and refill the address and alarm drop-lists. The alarm buttons
 * edit messages and contacts in the tag's alarm settings and the device configuration, then report
 * each change through `_Gui.AutoSyncChanges`. `ValidateData` runs every `Is*Valid` check and uses
 * the combined result to enable the Accept button and set the status bar. Because several checks
 * read the selected address, control visibility is refreshed before validation runs.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Windows.Forms;

using Microsoft.Win32;

using GalroRa.Modbus;
using GalroRa.Wipom.Helpers;
using GalroRa.Wipom;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Forms;
using GalroRa.WipomClient.Forms.TagExtraOptions;



namespace GalroRa.WipomClient.Forms
{
	public partial class FormTagInfo : Form
	{
		/// <summary>
		/// Sets up the two units boxes for the current tag type, register type and selected
		/// address. The second box serves one of three roles: opened-state text, a read-only
		/// expression display, or hidden.
		/// </summary>
		private void ToggleUnitsControls()
		{
			// Reset on every call because the expression branch raises the limit to 1024. Without
			// this reset, the 1024 limit would stay after the user moves to another address.
			_ctrlTagUnits2.MaxLength = 23;

			// A value map or bit map overrides everything else. All four units controls are hidden
			// before the tag type is even looked at.
			if (_ctrlEnableVMap.Checked || _ctrlEnableBitMap.Checked)
			{
				this._ctrlTagUnits1.Visible = false;
				this._ctrlUnitsLabel1.Visible = false;
				this._ctrlTagUnits2.Visible = false;
				this._ctrlUnitsLabel2.Visible = false;
				return;
			}

			TagType tagType = GetTagType(_ctrlTagType.Text, false);
			byte regType = GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex);

			bool isModbus = (tagType == TagType.WRTU_TAG_TYPE_MB || tagType == TagType.WRTU_TAG_TYPE_MBTCP);

			// Discrete inputs and outputs, LEDs, and Modbus tags with register type 1 use the two
			// boxes as text for the closed and opened states.
			if (tagType == TagType.WRTU_TAG_TYPE_DI ||
				tagType == TagType.WRTU_TAG_TYPE_DO ||
				tagType == TagType.Led ||
				(isModbus && regType == 1))
			{
				this._ctrlTagUnits1.Visible = true;
				this._ctrlUnitsLabel1.Visible = true;
				this._ctrlTagUnits2.Visible = true;
				this._ctrlUnitsLabel2.Visible = true;
				this._ctrlTagUnits2.Width = 273;
				_ctrlTagUnits2.ReadOnly = false;
				_ctrlTagUnits2.ResetBackColor();
				// Removes the placeholder that the Add-mode expression branch writes, so it does
				// not stay behind as opened-state text.
				if (_ctrlTagUnits2.Text == "No expression")
				{
					_ctrlTagUnits2.Text = "";
				}
				_btnExpr.Visible = false;
				this._ctrlUnitsLabel1.Text = "Closed State";
				this._ctrlUnitsLabel2.Text = "Opened State";
				return;
			}

			if (tagType == TagType.WRTU_TAG_TYPE_REG)
			{
				this._ctrlTagUnits1.Visible = true;
				this._ctrlUnitsLabel1.Visible = true;
				this._ctrlUnitsLabel1.Text = "Units";

				TagAddrItem item = _ctrlDataSourceAddr.SelectedItem as TagAddrItem;
				// With no address selected, the second box and its label keep whatever visibility
				// they had before.
				if (item == null) { return; }

				// An address inside the user-expression register range turns the second box into a
				// read-only expression display. The expression is edited through `_btnExpr`, which
				// is enabled only when the device already has at least one tag.
				if (item.Address >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST &&
					item.Address <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST)
				{
					this._ctrlTagUnits2.Visible = true;
					_ctrlTagUnits2.ReadOnly = true;
					this._ctrlTagUnits2.Width = 230;
					_ctrlTagUnits2.MaxLength = 1024;
					this._ctrlUnitsLabel2.Visible = true;
					_btnExpr.Visible = true;
					_btnExpr.Enabled = (_DevCfg.Tags.Count > 0);
					this._ctrlUnitsLabel2.Text = "Expression";
					_ToolTip.SetToolTip(_ctrlTagUnits2, "User Defined Expression which will be calculated in real-time based on tag's values");

					// The placeholder and bad-state colour are set only when adding a tag, so an
					// existing tag's expression text is left as it is.
					if (_Mode == OperationMode.Add)
					{
						_ctrlTagUnits2.Text = "No expression";
						_ctrlTagUnits2.BackColor = Config.BadStateBackColor;
					}
				}
				else
				{
					// Plain register addresses show only the first units box. The second box stays
					// hidden, but its tooltip still gets the plain units text.
					this._ctrlTagUnits2.Visible = false;
					this._ctrlUnitsLabel2.Visible = false;
					this._ctrlUnitsLabel2.Text = "Units";
					_btnExpr.Visible = false;

                    _ToolTip.SetToolTip(_ctrlTagUnits2, 
                        string.Format("Units text which will be shown on LCD display when tag value is printed. Up to {0} characters. Only alphanumeric characters, _, -, # and space character are allowed.",
                        24));
				}
			}
			else
			{
				// Every other tag type also shows only the first box, labelled "Units".
				this._ctrlTagUnits1.Visible = true;
				this._ctrlUnitsLabel1.Visible = true;
				this._ctrlTagUnits2.Visible = false;
				this._ctrlUnitsLabel2.Visible = false;
				this._ctrlUnitsLabel1.Text = "Units";
			}
		}

		/// <summary>
		/// Rebuilds the address drop-list from the register set for the tag type, hardware and
		/// firmware. The list is cleared and re-enabled on every call.
		/// </summary>
		private void FillDataSourceAddrDropList()
		{
			TagType type = GetTagType(_ctrlTagType.Text, false);

			_ctrlDataSourceAddr.Enabled = true;
			_ctrlDataSourceAddr.Items.Clear();

			// SDI-12 and Modbus tags have no address list. The drop-list is left empty and
			// disabled, and `IsTagAddressSelected` accepts a missing address for exactly these
			// types.
			if (type == TagType.WRTU_TAG_TYPE_SDI12 ||
			   type == TagType.WRTU_TAG_TYPE_MB ||
			   type == TagType.WRTU_TAG_TYPE_MBTCP)
			{
				_ctrlDataSourceAddr.Enabled = false;
				return;
			}

			// When no device client is connected, `int.MaxValue` is passed as the firmware version
			// number.
			Dictionary<int, string> registers = WipomDevice.GetRegistersSet(_HardwareId, _DeviceClient?.FirmwareVersionNumber ?? int.MaxValue, type);
			foreach (int regId in registers.Keys)
			{
				// Skips expression registers that another expression already uses. The register
				// this tag already holds (`_TagCfg.Addr`) is kept so its own selection stays
				// available.
				if (type == TagType.WRTU_TAG_TYPE_REG	&& regId >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST && regId <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST
					&& regId != _TagCfg.Addr && _DevCfg.GetUserExpressionByAddr(regId) != null)
				{
					continue;
				}

				TagAddrItem item = new TagAddrItem(regId, registers[regId]);

				// Inserts a blank entry with address -1 before each of these seven register ids,
				// as a separator. `IsTagAddressSelected` rejects -1, so a separator can never be
				// accepted.
				if (regId == 10021 || regId == 10029 || regId == 10037 || regId == 10045 ||
					regId == 10053 || regId == 10061 || regId == 10069)
				{
					_ctrlDataSourceAddr.Items.Add(new TagAddrItem(-1, ""));
				}

				_ctrlDataSourceAddr.Items.Add(item);
			}
		}

		private void FillAlarmDropList()
		{
			// Saves the current alarm type text so it can be selected again by value once the list
			// is rebuilt.
			string prev = _ctrlAlarmType.SelectedItem as string;

			_ctrlAlarmType.Items.Clear();

			List<string> alarms = null;

			// A bit-mapped tag uses the bit-map alarm set whatever the tag type. Otherwise Modbus
			// tags get a set chosen by register type, and other tags get a set chosen by tag type.
			if (_ctrlEnableBitMap.Checked)
			{
				alarms = WipomDevice.GetAlarmsSetForBitMap();
			}
			else
			{
				TagType tagType = GetTagType(_ctrlTagType.Text, false);

				if (tagType == TagType.WRTU_TAG_TYPE_MB || tagType == TagType.WRTU_TAG_TYPE_MBTCP)
				{
					alarms = WipomDevice.GetAlarmsSetForModbus(GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex));
				}
				else
				{
					alarms = WipomDevice.GetAlarmsSet(tagType);
				}
			}

			foreach (string item in alarms)
			{
				_ctrlAlarmType.Items.Add(item);
			}

			_ctrlAlarmType.SelectedItem = prev;
		}

		private void OnTagAddrSelectedIndexChanged(object sender, EventArgs e)
		{
			// Updates visibility first so that the validation below sees the controls for the
			// newly selected address.
			ToggleUnitsControls();

			// For an expression register, the expression being edited is pointed at the chosen
			// address. The cast cannot be null here only if `IsAddrOfUserExpression` implies a
			// `TagAddrItem` is selected.
			if (IsAddrOfUserExpression == true)
			{
				_Expression.RegAddress = (_ctrlDataSourceAddr.SelectedItem as TagAddrItem).Address;
			}
			ValidateData();
		}

		private void OnMBRegisterTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			// A register type change affects the units, alarm list, scaling, maps, calculation and
			// Modbus fields. All of them are refreshed before the form is validated again.
			ToggleUnitsControls();

			FillAlarmDropList();
			UpdateScalingControls();
			UpdateValueMapControls();
			UpdateBitMapControls();
			UpdateCalculationControls();
			UpdateMBRegisterControls();
			// Must run before the byte-order update. That step reads the value type index, which
			// this call may have just cleared to -1 or set to 0.
			UpdateMBValueTypeControls();
			UpdateMBValueByteOrderControls();

			ValidateData();
			ValidateModbusRegister();
		}

		/// <summary>
		/// The register number box is disabled until a register type is chosen. Type indices 4 and
		/// up allow six digits, and lower indices allow five.
		/// </summary>
		private void UpdateMBRegisterControls()
		{
			if (_ctrlMBRegisterType.SelectedIndex == -1)
			{
				_ctrlMBRegister.Enabled = false;
			}
			else
			{
				_ctrlMBRegister.Enabled = true;
			}

			if (_ctrlMBRegisterType.SelectedIndex >= 4)
			{
				_ctrlMBRegister.MaxLength = 6;
			}
			else
			{
				_ctrlMBRegister.MaxLength = 5;
			}
		}

		/// <summary>
		/// Register type indices 0 and 1 (including no selection) have no value type, so it is
		/// cleared and disabled. Otherwise the first value type is selected by default if none is
		/// set.
		/// </summary>
		private void UpdateMBValueTypeControls()
		{
			if (_ctrlMBRegisterType.SelectedIndex < 2)
			{
				_ctrlMBValueType.SelectedIndex = -1;
				_ctrlMBValueType.Enabled = false;
			}
			else
			{
				_ctrlMBValueType.Enabled = true;

				if (_ctrlMBValueType.SelectedIndex == -1)
				{
					_ctrlMBValueType.SelectedIndex = 0;
				}
			}
		}

		/// <summary>
		/// Byte order applies only from value type index 2 upward. For example, register type index
		/// 1 leaves the value type at -1, which clears and disables byte order too.
		/// </summary>
		private void UpdateMBValueByteOrderControls()
		{
			if (_ctrlMBValueType.SelectedIndex < 2)
			{
				_ctrlMBValueByteOrder.SelectedIndex = -1;
				_ctrlMBValueByteOrder.Enabled = false;
			}
			else
			{
				_ctrlMBValueByteOrder.Enabled = true;

				if (_ctrlMBValueByteOrder.SelectedIndex == -1)
				{
					_ctrlMBValueByteOrder.SelectedIndex = 0;
				}
			}
		}

		private void OnMBRegisterValueTypeSelectedIndexChanged(object sender, EventArgs e)
		{
			UpdateMBValueByteOrderControls();
		}

		/// <summary>
		/// Lets through letters, digits, `_`, space, `-`, `#` and backspace (0x08). A space is also
		/// refused while the name box is still empty.
		/// </summary>
		private void OnKeyPressTagName(object sender, KeyPressEventArgs e)
		{
			if (char.IsLetterOrDigit(e.KeyChar) == false &&
				e.KeyChar != '_' && e.KeyChar != ' ' && e.KeyChar != '-' && e.KeyChar != '#' &&
				e.KeyChar != 0x08)
			{
				e.Handled = true;
			}

			if (_ctrlTagName.Text == "" && e.KeyChar == ' ')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Uses the same rule as tag names plus extra symbols. The leading-space check reads
		/// `_ctrlTagUnits1`, whichever box raised the event.
		/// </summary>
		private void OnKeyPressUnits(object sender, KeyPressEventArgs e)
		{
			if (char.IsLetterOrDigit(e.KeyChar) == false &&
				e.KeyChar != '_' && e.KeyChar != ' ' && e.KeyChar != '-' && e.KeyChar != '#' &&
				e.KeyChar != '%' && e.KeyChar != '@' && e.KeyChar != '$' && e.KeyChar != '^' &&
				e.KeyChar != '*' && e.KeyChar != '(' && e.KeyChar != ')' && e.KeyChar != '!' &&
				e.KeyChar != '?' && e.KeyChar != '<' && e.KeyChar != '>' && e.KeyChar != 0x08)
			{
				e.Handled = true;
			}

			if (_ctrlTagUnits1.Text == "" && e.KeyChar == ' ')
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Only digits and control keys such as backspace get through.
		/// </summary>
		private void OnKeyPressMBRtu(object sender, KeyPressEventArgs e)
		{
			if ((char.IsControl(e.KeyChar) != true) &&
				(char.IsDigit(e.KeyChar) != true))
			{
				e.Handled = true;
			}
		}

		private void OnKeyPressMBRegister(object sender, KeyPressEventArgs e)
		{
			if ((char.IsControl(e.KeyChar) != true) &&
				(char.IsDigit(e.KeyChar) != true))
			{
				e.Handled = true;
			}

			// Checks the text as it was before the current key is applied. If that text does not
			// parse as a non-negative int, the key is suppressed.
			string s = (sender as TextBox).Text;

			if (s == "")
			{
				return;
			}

			int n = -1;

			if (int.TryParse(s, out n) == false)
			{
				e.Handled = true;
			}

			if (n < 0)
			{
				e.Handled = true;
			}
		}

		private void OnKeyPressLogPeriod(object sender, KeyPressEventArgs e)
		{
			if ((char.IsControl(e.KeyChar) != true) &&
				(char.IsDigit(e.KeyChar) != true))
			{
				e.Handled = true;
			}
		}

		/// <summary>
		/// Deletes the message mapped to the selected condition, both from the device configuration
		/// and from the tag's condition map. The message id is read before removal so it can still
		/// be sent as a DeleteMessage sync. If the map points to a message id the device no longer
		/// has, the map entry is left in place.
		/// </summary>
		private void OnAlarmClearMessageClick(object sender, EventArgs e)
		{
			AlarmCondition condition = GetSelectedAlarmCondition();

			if (_TagCfg.AlarmCfg.Messages.ContainsKey(condition) == true)
			{
				int msgId = _TagCfg.AlarmCfg.Messages[condition];
				MessageInfo message = _DevCfg.GetMessageByMsgId(msgId);

				if (message != null)
				{
					int tMsgId = message.Id;
					_DevCfg.RemoveMessage(message);
					_TagCfg.AlarmCfg.Messages.Remove(condition);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.DeleteMessage, tMsgId);
				}
			}

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);
		}

		/// <summary>
		/// Opens the message editor for the selected condition. An existing message is passed in
		/// for editing; otherwise the form starts from a new `MessageInfo`. Cancel returns before
		/// any configuration change or sync.
		/// </summary>
		private void OnAlarmMessageClick(object sender, EventArgs e)
		{
			AlarmCondition condition = GetSelectedAlarmCondition();
			bool exists = false;
			MessageInfo message = new MessageInfo();

			if (_TagCfg.AlarmCfg.Messages.ContainsKey(condition) == true)
			{
				int msgId = _TagCfg.AlarmCfg.Messages[condition];
				message = _DevCfg.GetMessageByMsgId(msgId);

				if (message != null)
				{
					exists = true;
				}
			}

			FormAlarmMessage form = new FormAlarmMessage(condition);

			// `message` is null when the condition maps to an id the device configuration no
			// longer holds. In that case the form is given no message and `exists` stays false.
			if (message != null)
			{
				form.Message = message;
			}

			if (form.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// For an existing message only an update sync is sent with its id. `form.Message` is
			// not read back in this branch.
			if (exists == true)
			{
				_Gui.AutoSyncChanges(WrtuCfgSyncActions.UpdateMesage, message.Id);
			}
			else
			{
				// A new message is added to the device, synced, and then mapped to the condition.
				// Any stale mapping from the null case above is overwritten.
				message = form.Message;

				_DevCfg.AddMessage(message);
				_Gui.AutoSyncChanges(WrtuCfgSyncActions.AddMesage, message.Id);

				if (_TagCfg.AlarmCfg.Messages.ContainsKey(condition) == true)
				{
					_TagCfg.AlarmCfg.Messages[condition] = message.Id;
				}
				else
				{
					_TagCfg.AlarmCfg.Messages.Add(condition, message.Id);
				}
			}

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);
		}

		private void OnAlarmContactsClick(object sender, EventArgs e)
		{
			AlarmCondition condition = GetSelectedAlarmCondition();

			FormAlarmContacts form = new FormAlarmContacts(condition, _DevCfg.Contacts, _TagCfg);

			if (form.ShowDialog() == DialogResult.Cancel)
			{
				return;
			}

			// Replaces the condition's contact list with the ids chosen in the dialog. The indexer
			// adds the key if it is missing.
			_TagCfg.AlarmCfg.Contacts[condition] = form.AssignedContacts.Select(o => o.Id).ToList();

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);
		}

		/// <summary>
		/// Turns the selected list text back into an alarm condition. Everything from the first "
		/// (" onward is dropped, so "X (y)" becomes "X". A text that begins with " (" is not cut,
		/// because `n` must be greater than 0. With no selection the result is `(AlarmCondition)0`.
		/// </summary>
		private AlarmCondition GetSelectedAlarmCondition()
		{
			AlarmCondition condition = (AlarmCondition)0;
			string text = _ctrlAlarmConditionsList.SelectedItem as string;

			if (text == null)
			{
				return condition;
			}

			int n = text.IndexOf(" (");

			if (n > 0)
			{
				text = text.Substring(0, n);
			}

			condition = Utils.TextToAlarmCondition(text);

			return condition;
		}

		private void OnAlarmConditionSelectedIndexChanged(object sender, EventArgs e)
		{
            // The message and contact buttons act on the selected condition, so they are enabled
            // only while one is selected.
            if (_ctrlAlarmConditionsList.SelectedIndex == -1) 
			{
				_btnClearMessage.Enabled = false;
				_btnSetMessage.Enabled = false;
				_btnSetContacts.Enabled = false;
			}
			else
			{
				_btnClearMessage.Enabled = true;
				_btnSetMessage.Enabled = true;
				_btnSetContacts.Enabled = true;
			}
		}

		void LowLowEnable_OnCheckedChanged(object sender, EventArgs e)
		{
			// Each enable checkbox switches its value input on or off. It then rebuilds the
			// condition list and revalidates the alarm values with the alarm type box as sender.
			_ctrlLowLow.Enabled = _ctrlLowLowEnabled.Checked;

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);

			OnValidatingAlarmData(_ctrlAlarmType, new System.ComponentModel.CancelEventArgs());
		}

		void LowEnable_OnCheckedChanged(object sender, EventArgs e)
		{
			_ctrlLow.Enabled = _ctrlLowEnabled.Checked;

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);

			OnValidatingAlarmData(_ctrlAlarmType, new System.ComponentModel.CancelEventArgs());
		}

		void NormalEnable_OnCheckedChanged(object sender, EventArgs e)
		{
			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);

			OnValidatingAlarmData(_ctrlAlarmType, new System.ComponentModel.CancelEventArgs());
		}

		void HighEnable_OnCheckedChanged(object sender, EventArgs e)
		{
			_ctrlHigh.Enabled = _ctrlHighEnabled.Checked;

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);

			OnValidatingAlarmData(_ctrlAlarmType, new System.ComponentModel.CancelEventArgs());
		}

		void HighHighEnable_OnCheckedChanged(object sender, EventArgs e)
		{
			_ctrlHighHigh.Enabled = _ctrlHighHighEnabled.Checked;

			AlarmTypes alarmtype = GetAlarmType(_ctrlAlarmType.Text);
			UpdateAlarmConditionsList(alarmtype);

			OnValidatingAlarmData(_ctrlAlarmType, new System.ComponentModel.CancelEventArgs());
		}

		private void OnKeyPress_FloatValue(object sender, KeyPressEventArgs e)
		{
			// Allows digits, control keys, '.' and '-' in any position. The caller still has to
			// parse the result.
			if ((char.IsControl(e.KeyChar) != true) &&
				(char.IsDigit(e.KeyChar) != true) &&
				(e.KeyChar != '.') &&
				(e.KeyChar != '-'))
			{
				e.Handled = true;
			}
		}

		private void OnKeyPress_OnlyPositiveFloatValue(object sender, KeyPressEventArgs e)
		{
			// Same as the float filter, but without '-'.
			if ((char.IsControl(e.KeyChar) != true) &&
				(char.IsDigit(e.KeyChar) != true) &&
				(e.KeyChar != '.'))
			{
				e.Handled = true;
			}
		}

		void HighHigh_OnValueChanged(object sender, EventArgs e)
		{
			// Every change to a limit or the deadband revalidates the alarm data, because each
			// limit is checked against its neighbours and the deadband.
			OnValidatingAlarmData(this, new System.ComponentModel.CancelEventArgs());
		}

		void High_OnValueChanged(object sender, EventArgs e)
		{
			OnValidatingAlarmData(this, new System.ComponentModel.CancelEventArgs());
		}

		void Low_OnValueChanged(object sender, EventArgs e)
		{
			OnValidatingAlarmData(this, new System.ComponentModel.CancelEventArgs());
		}

		void LowLow_OnValueChanged(object sender, EventArgs e)
		{
			OnValidatingAlarmData(this, new System.ComponentModel.CancelEventArgs());
		}

		void Deadband_OnValueChanged(object sender, EventArgs e)
		{
			OnValidatingAlarmData(this, new System.ComponentModel.CancelEventArgs());
		}

		private void OnCheckedChanged_ScalingEnabled(object sender, EventArgs e)
		{
			// Scaling inputs follow the checkbox. The buttons that copy the current counts are
			// enabled only when a device client exists, since the live counts come from the
			// device.
			if (_ctrlEnableScaling.Checked == true)
			{
				_ctrlZeroScaleCounts.Enabled = true;
				_ctrlFullScaleCounts.Enabled = true;
				_ctrlZeroScaleOutput.Enabled = true;
				_ctrlFullScaleOutput.Enabled = true;

				if (_DeviceClient != null)
				{
					_btnSetZeroScaleCounts.Enabled = true;
					_btnSetFullScaleCounts.Enabled = true;
				}
			}
			else
			{
				_ctrlZeroScaleCounts.Enabled = false;
				_ctrlFullScaleCounts.Enabled = false;
				_ctrlZeroScaleOutput.Enabled = false;
				_ctrlFullScaleOutput.Enabled = false;

				_btnSetZeroScaleCounts.Enabled = false;
				_btnSetFullScaleCounts.Enabled = false;
			}
		}

		void OnClick_SetZeroScaleCounts(object sender, EventArgs e)
		{
			// Does nothing when no live counts are shown. `int.Parse` throws if the text is not an
			// integer.
			if (_ctrlCurrentCounts.Text == "") { return; }

			int counts = int.Parse(_ctrlCurrentCounts.Text);
			_ctrlZeroScaleCounts.Value = counts;
		}

		void OnClick_SetFullScaleCounts(object sender, EventArgs e)
		{
			if (_ctrlCurrentCounts.Text == "") { return; }

			int counts = int.Parse(_ctrlCurrentCounts.Text);
			_ctrlFullScaleCounts.Value = counts;
		}

		private void AlarmValues_OnKeyPress(object sender, KeyPressEventArgs e)
		{
			// Like the float filter, but allows ',' instead of '.'.
			if ((char.IsControl(e.KeyChar) != true) &&
				(char.IsDigit(e.KeyChar) != true) &&
				(e.KeyChar != ',') &&
				(e.KeyChar != '-'))
			{
				e.Handled = true;
			}
		}

		private void TagCfgTabs_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// Entering the alarm tab re-runs the alarm type handler directly, so the alarm page is
			// refreshed each time it is shown.
			if (_ctrlTagCfgTabs.SelectedIndex == 4) // Tap Alarm
			{
				AlarmType_OnSelectedIndexChanged(this, new EventArgs());
			}
		}

		private void Cancel_OnClick(object sender, EventArgs e)
		{
			// Clears the status bar message that `ValidateData` sets.
			_Gui.SetStatusMessage("", SystemColors.Control, false);
		}

		private void ValidateData()
		{
			// Every check runs even after one fails. Accept becomes enabled only if all of them
			// pass.
			bool isOk = true;

			if (IsTagNameValid() == false)
      {
        isOk = false;
      }

      if (IsTagNameUnique() == false)
      {
        isOk = false;
      }

			if (IsTagUnits1Valid() == false)
			{
				isOk = false;
			}

      if (IsTagUnits2Valid() == false)
      {
        isOk = false;
      }

      if (IsTagTypeSelected() == false)
			{
				isOk = false;
			}

			if (IsTagAddressSelected() == false)
			{
				isOk = false;
			}

			if (IsLogPeriodValid() == false)
      {
        isOk = false;
      }

      if (IsAlarmsValuesValid() == false)
      {
        isOk = false;
      }

			if (IsModbusRtuValid() == false)
			{
				isOk = false;
			}

			if (IsModbusRegisterValid() == false)
			{
				isOk = false;
			}

			if (IsExpressionValid() == false)
			{
				isOk = false;
			}

			if (IsExtraParametersValid() == false)
			{
				isOk = false;
			}

			if (IsValueMapItemsValid() == false)
			{
				isOk = false;
			}

			// A fully valid form shows "Not Synchronized." in the bad-state colour, to flag edits
			// that have not been applied yet. An invalid form disables Accept and clears the
			// status.
			if (isOk == true)
			{
				_btnAccept.Enabled = true;
				_Gui.SetStatusMessage("Not Synchronized.", Config.BadStateBackColor, true);
			}
			else
			{
				_btnAccept.Enabled = false;
				_Gui.SetStatusMessage("", SystemColors.Control, false);
			}
		}

		/// <summary>
		/// Every value map row's first column must parse as an int. An empty map counts as valid.
		/// </summary>
		private bool IsValueMapItemsValid()
		{
			foreach (ListViewItem item in _ctrlValueMapList.Items)
			{
				int value;
				if (int.TryParse(item.SubItems[0].Text, out value) == false)
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// For Modbus TCP and SDI-12 tags, validity is delegated to the options control placed
		/// first in `_ctrlExtraOptions`. An empty panel, or a control of another type, counts as
		/// valid.
		/// </summary>
		private bool IsExtraParametersValid()
		{
			TagType type = GetTagType(_ctrlTagType.Text, false);

			if (type == TagType.WRTU_TAG_TYPE_MBTCP)
			{
				if (_ctrlExtraOptions.Controls.Count > 0)
				{
					MBTcp options = _ctrlExtraOptions.Controls[0] as MBTcp;
					if (options != null)
					{
						return options.IsValid();
					}
				}
			}
			else if (type == TagType.WRTU_TAG_TYPE_SDI12)
			{
				if (_ctrlExtraOptions.Controls.Count > 0)
				{
					SDI12 options = _ctrlExtraOptions.Controls[0] as SDI12;
					if (options != null)
					{
						return options.IsValid();
					}
				}
			}

			return true;
		}

		private bool IsTagUnits1Valid()
		{
			bool isOk = true;

			// Up to 23 characters are accepted. A length of 24 or more fails.
			if (_ctrlTagUnits1.Text.Length >= 24)
			{
				isOk = false;
			}

			return isOk;
		}

	    private bool IsTagUnits2Valid()
	    {
	        bool isOk = true;

	        TagAddrItem item = _ctrlDataSourceAddr.SelectedItem as TagAddrItem;

	        // With no address selected, or an expression address (where the box can hold up to
	        // 1024 characters), the 23-character limit is not applied.
	        if (item == null) { return true; }

	        if (item.Address >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST && 
	            item.Address <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST) 
	        { 
	            return true; 
	        }

            if (_ctrlTagUnits2.Text.Length >= 24)
	        {
	            isOk = false;
	        }

	        return isOk;
	    }

	    private bool IsTagTypeSelected()
		{
			bool isOk = true;

			// Fails when the tag type text resolves to `WRTU_TAG_TYPE_UNKNOWN`.
			if (GetTagType(_ctrlTagType.Text, false) == TagType.WRTU_TAG_TYPE_UNKNOWN)
			{
				isOk = false;
			}

			return isOk;
		}

		private bool IsTagAddressSelected()
		{
			bool isOk = true;

			TagType type = GetTagType(_ctrlTagType.Text, false);

			TagAddrItem item = _ctrlDataSourceAddr.SelectedItem as TagAddrItem;

			// No address is acceptable only for Modbus RTU, Modbus TCP and SDI-12 tags, whose
			// address list is disabled.
			if (item == null &&
			   type != TagType.WRTU_TAG_TYPE_MB &&
			   type != TagType.WRTU_TAG_TYPE_MBTCP &&
			   type != TagType.WRTU_TAG_TYPE_SDI12)
			{
				isOk = false;
			}

			// Separator entries, which have address -1, are never a valid choice.
			if (item != null && item.Address == -1)
			{
				isOk = false;
			}

			// Addresses of 1000000 or more are rejected.
			if (item != null && item.Address >= 1000000)
			{
				isOk = false;
			}

			return isOk;
		}

		private bool IsLogPeriodValid()
		{
			bool isOk = true;
			int value;

			// Any text that `int.TryParse` accepts passes. Empty text fails.
			if (int.TryParse(_ctrlLogPeriod.Text, out value) == false)
			{
				isOk = false;
			}

			return isOk;
		}

		private bool IsModbusRtuValid()
		{
			TagType type = GetTagType(_ctrlTagType.Text, false);

			switch (type)
			{
				case TagType.WRTU_TAG_TYPE_MB:
				case TagType.WRTU_TAG_TYPE_MBTCP:
					{
						bool isOk = true;
						int n = -1;
						// The Modbus unit id must be an integer from 0 to 255 after trimming. For
						// example, "256" fails and "0" passes.
						string s = _ctrlMBRtu.Text.Trim();
						bool ok = int.TryParse(s, out n);

						if (s == "" || ok == false || n < 0 || n > 255)
						{
							isOk = false;
						}

						return isOk;
					}
				default:
					return true;
			}
		}

		private bool IsModbusRegisterValid()
		{
			TagType type = GetTagType(_ctrlTagType.Text, false);

			switch (type)
			{
				case TagType.WRTU_TAG_TYPE_MB:
				case TagType.WRTU_TAG_TYPE_MBTCP:
					{
						bool isOk = true;
						string s = _ctrlMBRegister.Text.Trim();
						int n = -1;
						bool ok = int.TryParse(s, out n);

						// When parsing fails, `n` is 0 and could still fall inside a range below.
						// `isOk` is already false in that case, so the result stays false.
						if (s == "" || ok == false || n < 0)
						{
							isOk = false;
						}

						// Each register type has its own inclusive range, checked against
						// `ModbusConstants`. Types 4 to 7 use the `_EX` ranges, and any type
						// outside 0 to 7 is rejected.
						switch (GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex))
						{
							default:
								isOk = false;
								break;
							case 0:
								if (n < ModbusConstants.MB_COILS_REGS_ORIGIN ||
											 n > ModbusConstants.MB_COILS_REGS_LAST)
								{
									isOk = false;
								}
								break;
							case 1:
								if (n < ModbusConstants.MB_DI_REGS_ORIGIN ||
											 n > ModbusConstants.MB_DI_REGS_LAST)
								{
									isOk = false;
								}
								break;
							case 2:
								if (n < ModbusConstants.MB_AI_REGS_ORIGIN ||
											 n > ModbusConstants.MB_AI_REGS_LAST)
								{
									isOk = false;
								}
								break;
							case 3:
								if (n < ModbusConstants.MB_HOLDING_REGS_ORIGIN ||
											 n > ModbusConstants.MB_HOLDING_REGS_LAST)
								{
									isOk = false;
								}
								break;
							case 4:
								if (n < ModbusConstants.MB_COILS_REGS_ORIGIN_EX ||
											 n > ModbusConstants.MB_COILS_REGS_LAST_EX)
								{
									isOk = false;
								}
								break;
							case 5:
								if (n < ModbusConstants.MB_DI_REGS_ORIGIN_EX ||
										 n > ModbusConstants.MB_DI_REGS_LAST_EX)
								{
									isOk = false;
								}
								break;
							case 6:
								if (n < ModbusConstants.MB_AI_REGS_ORIGIN_EX ||
										 n > ModbusConstants.MB_AI_REGS_LAST_EX)
								{
									isOk = false;
								}
								break;
							case 7:
								if (n < ModbusConstants.MB_HOLDING_REGS_ORIGIN_EX ||
										 n > ModbusConstants.MB_HOLDING_REGS_LAST_EX)
								{
									isOk = false;
								}
								break;
						}

						return isOk;
					}
				default:
					return true;
			}
		}

		private bool IsTagNameValid()
		{
			bool isOk = true;
			string tagName = _ctrlTagName.Text.Trim();

			// The trimmed name must be 1 to 31 characters long.
			if (tagName.Length <= 0 || tagName.Length >= 32)
			{
				isOk = false;
			}

			return isOk;
		}

    private bool IsTagNameUnique()
    {
      bool isOk = true;
      // Passes the tag's own id, or 0 when there is no tag configuration, together with the
      // trimmed name.
      int tagId = 0;

      if (_TagCfg != null)
      {
        tagId = _TagCfg.Id;
      }

      if (_DevCfg.IsTagNameUnique(_ctrlTagName.Text.Trim(), tagId) == false)
      {
        isOk = false;
      }

      return isOk;
    }

    private bool IsAlarmsValuesValid()
    {
      bool isOk = true;

      // All four limit checks run. They apply only to limit-type alarms with the matching level
      // enabled.
      if (IsAlarmsLowLowLimitValid() == false)
      {
        isOk = false;
      }

      if (IsAlarmsLowLimitValid() == false)
      {
        isOk = false;
      }

      if (IsAlarmsHighLimitValid() == false)
      {
        isOk = false;
      }

      if (IsAlarmsHighHighLimitValid() == false)
      {
        isOk = false;
      }

      return isOk;
    }

    private bool IsAlarmsHighLimitValid()
    {
      if (_ctrlHighEnabled.Checked == false) { return true; }

      if (GetAlarmType(_ctrlAlarmType.Text) != AlarmTypes.WRTU_ALARM_TYPE_LIMIT) { return true; }

      bool isOk = true;

      double high = (double)_ctrlHigh.Value;
      double deadband = (double)_ctrlDeadband.Value;

      double minVal = double.MinValue;
      double maxVal = double.MaxValue;

      // The lower bound is Low if it is enabled, otherwise LowLow. The upper bound is HighHigh.
      // High must be more than one deadband away from each bound. For example, with Low 10,
      // HighHigh 100 and deadband 5, High must be above 15 and below 95, so exactly 15 fails.
      if (_ctrlLowEnabled.Checked == true)
      {
        minVal = (double)_ctrlLow.Value;
      }
      else if (_ctrlLowLowEnabled.Checked == true)
      {
        minVal = (double)_ctrlLowLow.Value;
      }

      if (_ctrlHighHighEnabled.Checked == true)
      {
        maxVal = (double)_ctrlHighHigh.Value;
      }

      if (high >= maxVal - deadband)
      {
        isOk = false;
      }

      if (high <= minVal + deadband)
      {
        isOk = false;
      }

      return isOk;
    }

    private bool IsAlarmsLowLimitValid()
    {
      if (_ctrlLowEnabled.Checked == false) { return true; }

      if (GetAlarmType(_ctrlAlarmType.Text) != AlarmTypes.WRTU_ALARM_TYPE_LIMIT) { return true; }

      bool isOk = true;

      double low = (double)_ctrlLow.Value;
      double deadband = (double)_ctrlDeadband.Value;

      double minVal = double.MinValue;
      double maxVal = double.MaxValue;

      if (_ctrlLowLowEnabled.Checked == true)
      {
        minVal = (double)_ctrlLowLow.Value;
      }

      // HighHigh is assigned after High, so when both are enabled HighHigh is the upper bound. For
      // example, with High 50 and HighHigh 100, Low is checked only against 100 minus the
      // deadband.
      if (_ctrlHighEnabled.Checked == true)
      {
        maxVal = (double)_ctrlHigh.Value;
      }

      if (_ctrlHighHighEnabled.Checked == true)
      {
        maxVal = (double)_ctrlHighHigh.Value;
      }

      if (low >= maxVal - deadband)
      {
        isOk = false;
      }

      if (low <= minVal + deadband)
      {
        isOk = false;
      }

      return isOk;
    }

    private bool IsAlarmsLowLowLimitValid()
    {
      if (_ctrlLowLowEnabled.Checked == false) { return true; }
      if (GetAlarmType(_ctrlAlarmType.Text) != AlarmTypes.WRTU_ALARM_TYPE_LIMIT) { return true; }

      bool isOk = true;

      double lowLow = (double)_ctrlLowLow.Value;
      double deadband = (double)_ctrlDeadband.Value;

      // LowLow has only an upper bound, taken from the last enabled of Low, High and HighHigh in
      // that order. No lower bound is checked.
      double maxVal = double.MaxValue;

      if (_ctrlLowEnabled.Checked == true)
      {
        maxVal = (double)_ctrlLow.Value;
      }

      if (_ctrlHighEnabled.Checked == true)
      {
        maxVal = (double)_ctrlHigh.Value;
      }

      if (_ctrlHighHighEnabled.Checked == true)
      {
        maxVal = (double)_ctrlHighHigh.Value;
      }

      // With Low 20 and deadband 5 (High and HighHigh disabled), LowLow must be below 15, so 15
      // itself fails.
      if (lowLow >= maxVal - deadband)
      {
        isOk = false;
      }

      return isOk;
    }

  }
}

#pragma warning restore 1591
