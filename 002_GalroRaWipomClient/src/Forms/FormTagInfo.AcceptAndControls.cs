/*
 * Copies the tag dialog's controls into the tag configuration on Accept, asks the user to confirm
 * incomplete alarm messages and alarm changes that affect related actions, then adds or updates
 * the tag and pushes value-map, bitmap and user-expression changes through the GUI's auto-sync.
 * The selection-changed handlers rebuild dependent controls: a tag type change refreshes
 * addresses, alarms, units, scaling, Modbus, calculation, value-map, bitmap and extra-options
 * controls, then revalidates. The extra-options panel hosts one per-type user control, and Accept
 * reads it back from Controls[0], so it depends on UpdateExtraOptionsPanel having built the
 * control for the current tag type. The enable rules for value map, bitmap, scaling and
 * calculation depend on the tag type and, for Modbus types, on the register type code.
 */
#region [ Using directives ]

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Helpers;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;
using GalroRa.WipomClient.Forms.TagExtraOptions;

#endregion

namespace GalroRa.WipomClient.Forms
{
	public partial class FormTagInfo : Form
	{
		/// <summary>
		/// Locks both buttons and shows the wait cursor while the configuration is written. Each
		/// early return below restores them, and only the final step sets DialogResult, which
		/// closes the modal form.
		/// </summary>
		private void Accept_OnClick(object sender, EventArgs e)
		{
			_btnAccept.Enabled = false;
			_btnCancel.Enabled = false;
			UseWaitCursor = true;
			// Processes pending window messages so the disabled buttons and wait cursor are
			// painted before the work starts.
			Application.DoEvents();

			//update the tag info classs
			_TagCfg.Name = _ctrlTagName.Text.Trim();
			_TagCfg.Units1 = _ctrlTagUnits1.Text;
			_TagCfg.Units2 = _ctrlTagUnits2.Text;
			_TagCfg.IsLogEnabled = _ctrlEnableLogging.Checked;
			_TagCfg.IsVMapEnabled = _ctrlEnableVMap.Checked;
			_TagCfg.LogPeriod = Int32.Parse(_ctrlLogPeriod.Text);
			_TagCfg.DisplayOnLcd = _ctrlDisplayOnLcd.Checked;
			_TagCfg.IsScanEnabled = _ctrlEnableScan.Checked;
			TagAddrItem tagAddr = _ctrlDataSourceAddr.SelectedItem as TagAddrItem;
			// With no address selected, address 0 is stored.
			_TagCfg.Addr = (tagAddr == null) ? 0 : tagAddr.Address;
			// Addresses from the first user-defined expression register through the last float
			// one, inclusive, clear Units2, because for these tags the Units2 box shows the
			// expression text (see Expression_OnClick).
			if (_TagCfg.Addr >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST && _TagCfg.Addr <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST)
			{
				_TagCfg.Units2 = "";
			}
			// -1 means no virtual register. It stays -1 when nothing is selected or when the
			// selected item's address is -1.
			_TagCfg.VirtualRegisterOffset = -1;
			TagAddrItem virtualAddr = _ctrlVirtualAddr.SelectedItem as TagAddrItem;
			if (virtualAddr != null)
			{
				if (virtualAddr.Address == -1)
				{
					_TagCfg.VirtualRegisterOffset = -1;
				}
				else
				{
					// The offset counts two-address steps above 46000: 46010 gives (46010 - 46000)
					// / 2 = 5, and 46011 also gives 5 because integer division truncates.
					_TagCfg.VirtualRegisterOffset = (virtualAddr.Address - 46000) / 2;
				}
			}

			// Uses the same expression address range as above. The flag lets GetTagType return a
			// different stored type from the one named in the combo. Later calls pass false to get
			// the plain combo type.
			bool isCounterType = false;
			if (tagAddr != null && tagAddr.Address >= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FIRST && tagAddr.Address <= ModbusMap.WRTU_MB_USER_DEFINED_EXPRESSION_FLOAT_LAST)
			{
				isCounterType = true;
			}
			_TagCfg.Type = (byte)GetTagType(_ctrlTagType.Text, isCounterType);
			_TagCfg.EquationType = (byte)GetEquationType(_ctrlEquationType.Text);
			_TagCfg.a = (float)_ctrlValueA.Value;
			_TagCfg.b = (float)_ctrlValueB.Value;
			_TagCfg.ScalingInfo.IsEnabled = _ctrlEnableScaling.Checked;
			_TagCfg.ScalingInfo.ZeroScaleCounts = (UInt16)_ctrlZeroScaleCounts.Value;
			_TagCfg.ScalingInfo.FullScaleCounts = (UInt16)_ctrlFullScaleCounts.Value;
			_TagCfg.ScalingInfo.ZeroScaleOutput = (float)_ctrlZeroScaleOutput.Value;
			_TagCfg.ScalingInfo.FullScaleOutput = (float)_ctrlFullScaleOutput.Value;

			_TagCfg.AlarmCfg.Type = (byte)GetAlarmType(_ctrlAlarmType.Text);
			_TagCfg.AlarmCfg.Deadband = (float)_ctrlDeadband.Value;
			_TagCfg.AlarmCfg.Timeout = Int32.Parse(_ctrlAlarmTimeout.Text);
			_TagCfg.AlarmCfg.LowLow = (float)_ctrlLowLow.Value;
			_TagCfg.AlarmCfg.Low = (float)_ctrlLow.Value;
			_TagCfg.AlarmCfg.High = (float)_ctrlHigh.Value;
			_TagCfg.AlarmCfg.HighHigh = (float)_ctrlHighHigh.Value;
			// Each enable checkbox is stored as byte 1 or 0.
			_TagCfg.AlarmCfg.LowLowEnabled = (byte)(_ctrlLowLowEnabled.Checked ? 1 : 0);
			_TagCfg.AlarmCfg.LowEnabled = (byte)(_ctrlLowEnabled.Checked ? 1 : 0);
			_TagCfg.AlarmCfg.NormalEnabled = (byte)(_ctrlNormalEnabled.Checked ? 1 : 0);
			_TagCfg.AlarmCfg.HighEnabled = (byte)(_ctrlHighEnabled.Checked ? 1 : 0);
			_TagCfg.AlarmCfg.HighHighEnabled = (byte)(_ctrlHighHighEnabled.Checked ? 1 : 0);
			//update modbus settings
			if (_ctrlMBRtu.Text != "")
			{
				// An empty RTU or register text leaves the previous mbRtu or mbRegister value in
				// place.
				_TagCfg.mbRtu = Byte.Parse(_ctrlMBRtu.Text);
			}
			if (_ctrlMBRegister.Text != "")
			{
				_TagCfg.mbRegister = Int32.Parse(_ctrlMBRegister.Text);
			}
			_TagCfg.mbRegisterType = GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex);
			// With no selection (-1), value type 0 is stored. Otherwise the combo index itself is
			// the stored code, so the combo's item order must match the value type codes. The byte
			// order combo below works the same way, defaulting to NoSwap.
			if (_ctrlMBValueType.SelectedIndex == -1)
			{
				_TagCfg.mbValueType = 0;
			}
			else
			{
				_TagCfg.mbValueType = (byte)_ctrlMBValueType.SelectedIndex;
			}
			if (_ctrlMBValueByteOrder.SelectedIndex == -1)
			{
				_TagCfg.mbValueByteOrder = (byte)GalroRa.Wipom.Constants.ByteOrder.NoSwap;
			}
			else
			{
				_TagCfg.mbValueByteOrder = (byte)_ctrlMBValueByteOrder.SelectedIndex;
			}

            if (_TagCfg.IsMissingContactsMessages)
            {
                // Answering Yes aborts the save and re-enables the buttons so the user can keep
                // editing. Answering No continues and saves without the missing messages.
                List<string> missingMessages = GetIncompletedAlarms(_TagCfg);
                string msg = "You have not completed the alarm messages:\n\n";
                foreach (string error in missingMessages)
                {
                    msg += error;
                    msg += "\n\n";
                }
                msg += "\nDo you want edit these settings before save/add tag?";
                if (MessageBox.Show(msg, MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    //Edit these settings. User click Yes.
                    _btnAccept.Enabled = true;
                    _btnCancel.Enabled = true;
                    UseWaitCursor = false;
                    return;
                }
                //else User click No. Let's save/add tag without messages.
            }

			// For each action tied to this tag, asks for confirmation if the new alarm type no
			// longer matches the action's alarm. For limit alarms it also asks if the level the
			// action uses is no longer enabled. Any answer other than Yes stops Accept before the
			// tag is added or updated.
			if (_relatedActions != null)
			{
				foreach (ActionConfig act in _relatedActions)
				{
					if (!ValidationRules.AlarmTypeMatch(act.ActionAlarm, _TagCfg.AlarmCfg.Type))
					{
						if (MessageBox.Show(String.Format("Changing the alarm type for this tag will also lost the trigger for the action '{0}'. Are you sure ?", act.Name), MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
						{
							_btnAccept.Enabled = true;
							_btnCancel.Enabled = true;
							UseWaitCursor = false;
							return;
						}
					}
					if (_TagCfg.AlarmCfg.Type == (int)AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
					{
						if (!ValidationRules.LimitAlarmEnabled(_TagCfg.AlarmCfg, act.ActionAlarm))
						{
							if (MessageBox.Show(String.Format("Disabling the alarm for this tag will also remove the trigger for the action '{0}'. Are you sure ?", act.Name), MessageBoxTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
							{
								_btnAccept.Enabled = true;
								_btnCancel.Enabled = true;
								UseWaitCursor = false;
								return;
							}
						}
					}
				}
			}

			// The tag is stored before the value-map and bitmap items because they take _TagCfg.Id
			// as their TagId. In Add mode that Id is read back into AddedTagId after AddTag.
			if (_Mode == OperationMode.Add)
			{
				_DevCfg.AddTag(_TagCfg);
				AddedTagId = _TagCfg.Id;
			}
			else
			{
				_DevCfg.UpdateTag(_TagCfg);
			}

			//sync a new or updated value map list to device
			foreach (ListViewItem item in _ctrlValueMapList.Items)
			{
				VMapItem vmapItem = new VMapItem();
				// The row Tag holds the stored item id, unboxed as int. Id 0 marks a row that is
				// not yet stored, so it is added; other rows are updated. Column 0 must parse as
				// an integer value.
				int id = (int)item.Tag;
				vmapItem.Id = id;
				vmapItem.Value = Int32.Parse(item.SubItems[0].Text);
				// Double quotes in the text are replaced by two single quotes.
				vmapItem.Text = item.SubItems[1].Text.Replace("\"", "''");
				vmapItem.TagId = _TagCfg.Id;
				if (id != 0)
				{
					_DevCfg.UpdateVMapItem(vmapItem);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.UpdateVMapItem, vmapItem.Id);
				}
				else
				{
					_DevCfg.AddVMapItem(vmapItem);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.AddVMapItem, vmapItem.Id);
				}
			}

			//save alarm values
			_TagCfg.AlarmCfg.AlarmValues.Clear();
			// Rebuilds the alarm values from the comma-separated text. Entries that fail to parse
			// are skipped, and at most 20 are kept: "1, 2,x,3" gives 1, 2, 3.
			string[] avalues = _ctrlAlarmValuesList.Text.Split(',');
			foreach (string value in avalues)
			{
				Int32 AlarmValueInt;
				if (Int32.TryParse(value, out AlarmValueInt))
				{
					_TagCfg.AlarmCfg.AlarmValues.Add(AlarmValueInt);
					if (_TagCfg.AlarmCfg.AlarmValues.Count >= 20) { break; }
				}
			}

			//bitmap items
			_TagCfg.IsBitMapEnabled = _ctrlEnableBitMap.Checked;
			// Rows with both value texts empty are skipped. Each saved row removes its id from
			// _InitialBMapItemIdList, so after the loop that list holds the ids of rows left
			// blank, which are removed and synced as deletions.
			foreach (ListViewItem item in _ctrlBitMapList.Items)
			{
				if ((item.SubItems[1].Text != null && item.SubItems[1].Text.Length > 0) || (item.SubItems[2].Text != null && item.SubItems[2].Text.Length > 0))
				{
					BitMapItem itm = new BitMapItem();
					// This row Tag is unboxed as short, so it must have been stored as a short.
					// Value-map rows are unboxed as int instead.
					itm.Id = (short)item.Tag;
					itm.TagId = _TagCfg.Id;
					itm.Position = byte.Parse(item.SubItems[0].Text);
					itm.Value0 = item.SubItems[1].Text.Replace("\"", "''");
					itm.Value1 = item.SubItems[2].Text.Replace("\"", "''");
					if (itm.Id != 0)
					{
						_DevCfg.UpdateBitMapItem(itm);
						_Gui.AutoSyncChanges(WrtuCfgSyncActions.UpdateBitMapItem, itm.Id);
					}
					else
					{
						_DevCfg.AddBitMapItem(itm);
						_Gui.AutoSyncChanges(WrtuCfgSyncActions.AddBitMapItem, itm.Id);
					}
					_InitialBMapItemIdList.Remove(itm.Id);
				}
			}
			//Remove cleared BitMap Items from the List and from AppCfg.
			_DevCfg.RemoveBitMapItems(_InitialBMapItemIdList);
			//And sync changes with device
			foreach (short id in _InitialBMapItemIdList)
			{
				_Gui.AutoSyncChanges(WrtuCfgSyncActions.DeleteBitMapItem, id);
			}

			//bitmap alarm flags
			_TagCfg.BitMapAlarms = 0;
			// Sets bit n of the mask for each checked row whose Tag is position n. For example,
			// positions 0 and 3 checked give 1 | 8 = 9.
			foreach (ListViewItem item in _ctrlBitMapAlarmList.Items)
			{
				if (item.Checked)
				{
					int position = (int)item.Tag;
					_TagCfg.BitMapAlarms |= (1 << position);
				}
			}


			if (IsAddrOfUserExpression)
			{
				// An expression is added when none exists yet at its register address; otherwise
				// it is updated.
				if (_DevCfg.GetUserExpressionByAddr(_Expression.RegAddress) == null)
				{
					_DevCfg.AddUserExpression(_Expression);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.AddUserExpressionItem, _Expression.RegAddress);
				}
				else
				{
					_DevCfg.UpdateUserExpression(_Expression);
					_Gui.AutoSyncChanges(WrtuCfgSyncActions.UpdateUserExpressionItem, _Expression.RegAddress);
				}
			}

			// Passes false to get the type named in the combo, which selects the extra-options
			// control built by UpdateExtraOptionsPanel.
			GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);

			if (tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_MBTCP)
			{
				// Controls[0] is cast to the control type UpdateExtraOptionsPanel creates for this
				// tag type.
				TagExtraOptions.MBTcp ctrl = _ctrlExtraOptions.Controls[0] as TagExtraOptions.MBTcp;
				_TagCfg.mbTcpRemoteAddr = ctrl.MBTcpRemoteAddr;
				_TagCfg.mbTcpRemotePort = ctrl.MBTcpRemotePort;
				_TagCfg.AverageMethod = ctrl.AverageMethod;
			}
			// AI and MB tags share the AI options control, which only supplies the averaging
			// method.
			if (tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_AI || tagType == TagType.WRTU_TAG_TYPE_MB)
			{
				TagExtraOptions.AI ctrl = _ctrlExtraOptions.Controls[0] as TagExtraOptions.AI;
				_TagCfg.AverageMethod = ctrl.AverageMethod;
			}
			if (tagType == TagType.WRTU_TAG_TYPE_DI)
			{
				TagExtraOptions.DI ctrl = _ctrlExtraOptions.Controls[0] as TagExtraOptions.DI;
				_TagCfg.IsResetOnLog = ctrl.IsResetOnLogEnabled;
			}

			if (tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_SDI12)
			{
				TagExtraOptions.SDI12 ctrl = _ctrlExtraOptions.Controls[0] as TagExtraOptions.SDI12;

				// Copies the four SDI-12 fields from the TagInfo object held by the SDI-12 options
				// control.
				_TagCfg.SDI12_SensorType = ctrl.TagInfo.SDI12_SensorType;
				_TagCfg.SDI12_DeviceAddress = ctrl.TagInfo.SDI12_DeviceAddress;
				_TagCfg.SDI12_ValueType = ctrl.TagInfo.SDI12_ValueType;
				_TagCfg.SDI12_ProbeDepth = ctrl.TagInfo.SDI12_ProbeDepth;
			}

            UseWaitCursor = false;

			// Setting DialogResult on the modal form closes it and returns OK to the caller.
			DialogResult = DialogResult.OK;
		}

		private void Expression_OnClick(object sender, EventArgs e)
		{
			// A data source address must be chosen before the expression editor opens.
			if (!(_ctrlDataSourceAddr.SelectedItem is TagAddrItem))
			{
				MessageBox.Show("You have to select Tag Address before edit User Expression.");
				return;
			}

			FormTagExpression subForm = new FormTagExpression(this._DevCfg);
			subForm.Expression = _Expression;

			// Cancel leaves the current expression and the Units2 text unchanged.
			DialogResult res = subForm.ShowDialog();

			if (res == DialogResult.Cancel) return;

			_Expression = subForm.Expression;
			// Shows the expression as text in Units2, marks the box with the good-state color and
			// revalidates.
			_ctrlTagUnits2.Text = _DevCfg.UserExpressionToString(subForm.Expression);
			_ctrlTagUnits2.BackColor = Config.GoodStateBackColor;

			ValidateData();
		}

		/// <summary>
		/// Returns one message per inconsistent alarm condition, counting only conditions related
		/// to the tag's current alarm type. The first pass finds conditions with contacts but no
		/// message, where the default message is sent. The second finds conditions with a message
		/// but no contacts, or an empty contact list. The list is empty when everything matches.
		/// </summary>
		private List<string> GetIncompletedAlarms(TagConfig TagCfg)
		{
			List<string> msgs = new List<string>();

			//Check if some alarm condition has an applied contact but the message was not assigned (Default will be sent)
			foreach (AlarmCondition key in TagCfg.AlarmCfg.Contacts.Keys)
			{
				if (TagCfg.AlarmCfg.Contacts[key].Count > 0 && Wipom.Helpers.Utils.IsAlarmConditionAndTypeRelated(key, (AlarmTypes)TagCfg.AlarmCfg.Type))
				{
					if (!TagCfg.AlarmCfg.Messages.ContainsKey(key))
					{
						string tmp = String.Format("Alarm Condition {0} has an assigned contact(s) but not assigned messages. Default message will be sent.", Wipom.Helpers.Utils.AlarmConditionToText(key).ToUpper());
						msgs.Add(tmp);
					}
				}
			}

			//Check if some alarm message has no applied contacts (No message will be sent since there's no contact selected)
			foreach (AlarmCondition key in TagCfg.AlarmCfg.Messages.Keys)
			{
				if (Wipom.Helpers.Utils.IsAlarmConditionAndTypeRelated(key, (AlarmTypes)TagCfg.AlarmCfg.Type))
				{
					bool alarmConditionExists = TagCfg.AlarmCfg.Contacts.ContainsKey(key);

					if (!alarmConditionExists || (alarmConditionExists && (TagCfg.AlarmCfg.Contacts[key].Count <= 0)))
					{
						string tmp = String.Format("Alarm Condition {0} has an assigned message but not assigned contact(s). No message will be sent.", Wipom.Helpers.Utils.AlarmConditionToText(key).ToUpper());
						msgs.Add(tmp);
					}
				}
			}

			return msgs;
		}

		private void AlarmType_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			GalroRa.Wipom.Constants.AlarmTypes alarmType = GetAlarmType(_ctrlAlarmType.Text);

			// The timeout is re-enabled on every change and disabled again only for a value-change
			// alarm with the bitmap enabled.
			_ctrlAlarmTimeout.Enabled = true;

			// All four alarm panels are hidden first, so at most one is shown after the checks
			// below.
			_ctrlExactAlarmValuesPanel.Visible = false;
			_ctrlLimitAlarmPanel.Visible = false;
			_ctrlBitMapAlarmPanel.Visible = false;
			_ctrlValueChangedPanel.Visible = false;

			if (alarmType == AlarmTypes.WRTU_ALARM_TYPE_LIMIT)
			{
				_ctrlLimitAlarmPanel.Visible = true;
				// Each limit level's value box follows its enable checkbox.
				_ctrlLowLow.Enabled = _ctrlLowLowEnabled.Checked;
				_ctrlLow.Enabled = _ctrlLowEnabled.Checked;
				_ctrlHigh.Enabled = _ctrlHighEnabled.Checked;
				_ctrlHighHigh.Enabled = _ctrlHighHighEnabled.Checked;
			}
			if (alarmType == GalroRa.Wipom.Constants.AlarmTypes.WRTU_ALARM_TYPE_EXACTVALUE)
			{
				_ctrlExactAlarmValuesPanel.Visible = true;
			}
			if (alarmType == GalroRa.Wipom.Constants.AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE && _ctrlEnableBitMap.Checked)
			{
				_ctrlAlarmTimeout.Enabled = false;
				_ctrlBitMapAlarmPanel.Visible = true;
				// Rebuilds the bitmap alarm list from bitmap rows that have at least one value
				// text. Each row is checked when bit pos of BitMapAlarms is set, and pos goes into
				// its Tag, from which Accept rebuilds the mask.
				_ctrlBitMapAlarmList.Items.Clear();
				foreach (ListViewItem item in _ctrlBitMapList.Items)
				{
					if ((item.SubItems[1].Text != null && item.SubItems[1].Text.Length > 0) || (item.SubItems[2].Text != null && item.SubItems[2].Text.Length > 0))
					{
						int pos = Int32.Parse(item.Text);
						ListViewItem newitem = new ListViewItem();
						newitem.Checked = ((_TagCfg.BitMapAlarms) & (1 << pos)) != 0;
						// The new row's own text stays empty. The position and the two value texts
						// go into the following columns.
						newitem.SubItems.Add(pos.ToString());
						newitem.SubItems.Add(item.SubItems[1].Text);
						newitem.SubItems.Add(item.SubItems[2].Text);
						newitem.Tag = pos;
						_ctrlBitMapAlarmList.Items.Add(newitem);
					}
				}
			}
			else if (alarmType == GalroRa.Wipom.Constants.AlarmTypes.WRTU_ALARM_TYPE_VALUECHANGE)
			{
				_ctrlValueChangedPanel.Visible = true;
			}
			UpdateAlarmConditionsList(alarmType);
			// Runs the alarm validation directly with a fresh CancelEventArgs once the panels and
			// conditions match the new type.
			OnValidatingAlarmData(_ctrlAlarmType, new System.ComponentModel.CancelEventArgs());
		}

		private void TagType_OnSelectedIndexChanged(object sender, EventArgs e)
		{
			// UpdateScalingControls runs before UpdateModbusControls, so it reads the register
			// type index left from the previous type. The calculation, value-map and bitmap
			// updates run after it and see the index reset to -1 for non-Modbus types.
			FillDataSourceAddrDropList();
			FillAlarmDropList();
			ToggleUnitsControls();
			UpdateScalingControls();
			UpdateModbusControls();
			UpdateCalculationControls();
			UpdateValueMapControls();
			UpdateBitMapControls();
			UpdateExtraOptionsPanel();
			ValidateData();
		}

		/// <summary>
		/// Unsubscribes OnExtraParamsChanged from the old SDI-12 or Modbus TCP control before
		/// clearing, so a removed control no longer triggers validation. The panel is then rebuilt
		/// for the current tag type and stays hidden for types without extra options.
		/// </summary>
		private void UpdateExtraOptionsPanel()
		{
			GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);

			if (_ctrlExtraOptions.Controls.Count > 0)
			{
				TagExtraOptions.SDI12 sdiCtrl = _ctrlExtraOptions.Controls[0] as TagExtraOptions.SDI12;
				if (sdiCtrl != null)
				{
					sdiCtrl.DataChanged -= new DataChangedEventHandler(OnExtraParamsChanged);
				}
				else
				{
					TagExtraOptions.MBTcp ctrl = _ctrlExtraOptions.Controls[0] as TagExtraOptions.MBTcp;
					if (ctrl != null)
					{
						ctrl.DataChanged -= new DataChangedEventHandler(OnExtraParamsChanged);
					}
				}
			}

			_ctrlExtraOptions.Controls.Clear();

			_ctrlExtraOptions.Visible = false;

			if (tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_SDI12)
			{
				// The SDI-12 control receives _TagCfg as its TagInfo, while the other controls get
				// copies of individual fields.
				TagExtraOptions.SDI12 ctrl = new TagExtraOptions.SDI12()
				{
					Dock = DockStyle.Fill,
					TagInfo = _TagCfg
				};
				ctrl.DataChanged += new DataChangedEventHandler(OnExtraParamsChanged);
				_ctrlExtraOptions.Controls.Add(ctrl);
				_ctrlExtraOptions.Visible = true;
			}
			if (tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_MBTCP)
			{
				TagExtraOptions.MBTcp ctrl = new TagExtraOptions.MBTcp()
				{
					Dock = DockStyle.Fill,
					MBTcpRemoteAddr = _TagCfg.mbTcpRemoteAddr,
					MBTcpRemotePort = _TagCfg.mbTcpRemotePort,
					AverageMethod = _TagCfg.AverageMethod
				};
				ctrl.DataChanged += new DataChangedEventHandler(OnExtraParamsChanged);
				_ctrlExtraOptions.Controls.Add(ctrl);
				_ctrlExtraOptions.Visible = true;
			}
			if (tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_AI || tagType == GalroRa.Wipom.Constants.TagType.WRTU_TAG_TYPE_MB)
			{
				TagExtraOptions.AI ctrl = new TagExtraOptions.AI()
				{
					Dock = DockStyle.Fill,
					AverageMethod = _TagCfg.AverageMethod
				};
				// The AI and DI controls are not subscribed to DataChanged, so edits in them do
				// not trigger ValidateData.
				_ctrlExtraOptions.Controls.Add(ctrl);
				_ctrlExtraOptions.Visible = true;
			}
			if (tagType == TagType.WRTU_TAG_TYPE_DI)
			{
				TagExtraOptions.DI ctrl = new TagExtraOptions.DI()
				{
					Dock = DockStyle.Fill,
					IsResetOnLogEnabled = _TagCfg.IsResetOnLog
				};
				_ctrlExtraOptions.Controls.Add(ctrl);
				_ctrlExtraOptions.Visible = true;
			}
		}

		private void OnExtraParamsChanged(object sender, EventArgs e)
		{
			ValidateData();
		}

		private void UpdateValueMapControls()
		{
			GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);
			byte mbRT = GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex);

			// Value maps are allowed for DO, Scale and AI tags, and for MB or Modbus TCP tags with
			// register type 2, 3, 6 or 7. Otherwise the option is unchecked and disabled. When
			// allowed, the list and its buttons follow the checkbox.
			if (tagType == TagType.WRTU_TAG_TYPE_DO || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 3) || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 2) || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 7) || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 6) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 3) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 2) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 7) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 6) || tagType == TagType.Scale || tagType == TagType.WRTU_TAG_TYPE_AI)
			{
				_ctrlEnableVMap.Enabled = true;
				_ctrlValueMapList.Enabled = _ctrlEnableVMap.Checked;
				_btnAddVMapitem.Enabled = _ctrlEnableVMap.Checked;
				_btnDeleteVMapitem.Enabled = _ctrlEnableVMap.Checked;
				_btnDeleteAllVMapitem.Enabled = _ctrlEnableVMap.Checked;
			}
			else
			{
				_ctrlEnableVMap.Checked = false;
				_ctrlEnableVMap.Enabled = false;
				_ctrlValueMapList.Enabled = false;
				_btnAddVMapitem.Enabled = false;
				_btnDeleteVMapitem.Enabled = false;
				_btnDeleteAllVMapitem.Enabled = false;
			}
		}

		private void UpdateBitMapControls()
		{
			GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);
			byte mbRT = GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex);

			// Uses the same rule as the value map without Scale and AI. When disabled, the bitmap
			// checkbox keeps its checked state.
			if (tagType == TagType.WRTU_TAG_TYPE_DO || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 3) || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 2) || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 7) || (tagType == TagType.WRTU_TAG_TYPE_MB && mbRT == 6) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 3) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 2) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 7) || (tagType == TagType.WRTU_TAG_TYPE_MBTCP && mbRT == 6))
			{
				_ctrlEnableBitMap.Enabled = true;
				_ctrlBitMapList.Enabled = _ctrlEnableBitMap.Checked;
			}
			else
			{
				_ctrlEnableBitMap.Enabled = false;
				_ctrlBitMapList.Enabled = false;
			}
		}

		private void UpdateModbusControls()
		{
			GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);

			//update fields controls
			if (tagType == TagType.WRTU_TAG_TYPE_MB || tagType == TagType.WRTU_TAG_TYPE_MBTCP)
			{
				_ctrlMBRegister.Enabled = true;
				_ctrlMBRtu.Enabled = true;
				_ctrlMBRegisterType.Enabled = true;
			}
			else
			{
				// For non-Modbus types the fields are cleared and the register type selection is
				// reset to -1. Accept then keeps the previous mbRtu and mbRegister because their
				// text is empty.
				_ctrlMBRegister.Enabled = false;
				_ctrlMBRtu.Enabled = false;
				_ctrlMBRegisterType.Enabled = false;
				_ctrlMBRtu.Text = "";
				_ctrlMBRegister.Text = "";
				_ctrlMBRegisterType.SelectedIndex = -1;
			}
			//update modbus fields controls
			UpdateMBRegisterControls();
			UpdateMBValueTypeControls();
			UpdateMBValueByteOrderControls();
		}

		private void UpdateScalingControls()
		{
			if (IsScalingApplied)
			{
				_ctrlEnableScaling.Enabled = true;
			}
			else
			{
				// The checkbox is also unchecked, so Accept stores scaling as disabled.
				_ctrlEnableScaling.Checked = false;
				_ctrlEnableScaling.Enabled = false;
			}
		}

		/// <summary>
		/// True for the listed sensor types, and for MB or Modbus TCP tags with register type 1, 2,
		/// 3, 5, 6 or 7. Any other register code gives false.
		/// </summary>
		private bool IsScalingApplied
		{
			get
			{
				GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);
				bool boolRet = false;

				//scaling only applies to ...
				if (tagType == TagType.OilMonitor || tagType == TagType.OilMonitorQop ||
					tagType == TagType.QualityMonitor || tagType == TagType.WRTU_TAG_TYPE_DI ||
					tagType == TagType.WRTU_TAG_TYPE_TLC2543 || tagType == TagType.WRTU_TAG_TYPE_AI || tagType == TagType.WRTU_TAG_TYPE_DO || tagType == TagType.Scale)
				{
					boolRet = true;
				}

				if (tagType == TagType.WRTU_TAG_TYPE_MB || tagType == TagType.WRTU_TAG_TYPE_MBTCP)
				{
					byte mbRegisterType = GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex);

					if (mbRegisterType == 1 || mbRegisterType == 2 || mbRegisterType == 3 || mbRegisterType == 5 || mbRegisterType == 6 || mbRegisterType == 7)
					{
						boolRet = true;
					}
				}
				return boolRet;
			}
		}

		private void UpdateCalculationControls()
		{
			GalroRa.Wipom.Constants.TagType tagType = GetTagType(_ctrlTagType.Text, false);

			// Calculation is enabled for the listed types and the method returns early. MB or
			// Modbus TCP tags use the same register codes as scaling and keep their values when
			// disabled. Other types reset the equation to index 0 and a and b to 0, which Accept
			// then stores.
			if (tagType == TagType.OilMonitor || tagType == TagType.OilMonitorQop ||
				tagType == TagType.QualityMonitor || tagType == TagType.WRTU_TAG_TYPE_DI ||
				tagType == TagType.WRTU_TAG_TYPE_TLC2543 || tagType == TagType.WRTU_TAG_TYPE_AI || tagType == TagType.FlowMeter ||
				tagType == TagType.WRTU_TAG_TYPE_DO || tagType == TagType.Scale || tagType == TagType.CoriolisMassFlow ||
				tagType == TagType.WRTU_TAG_TYPE_SDI12)
			{
				_ctrlEquationType.Enabled = true;
				_ctrlValueA.Enabled = true;
				_ctrlValueB.Enabled = true;

				return;
			}
			if (tagType == TagType.WRTU_TAG_TYPE_MB || tagType == TagType.WRTU_TAG_TYPE_MBTCP)
			{
				byte mbRegisterType = GetMBRegisterType(_ctrlMBRegisterType.SelectedIndex);

				if (mbRegisterType == 2 || mbRegisterType == 3 || mbRegisterType == 1 || mbRegisterType == 6 || mbRegisterType == 7 || mbRegisterType == 5)
				{
					_ctrlEquationType.Enabled = true;
					_ctrlValueA.Enabled = true;
					_ctrlValueB.Enabled = true;
				}
				else
				{
					_ctrlEquationType.Enabled = false;
					_ctrlValueA.Enabled = false;
					_ctrlValueB.Enabled = false;
				}
			}
			else
			{
				_ctrlEquationType.SelectedIndex = 0;
				_ctrlValueA.Value = 0;
				_ctrlValueB.Value = 0;

				_ctrlEquationType.Enabled = false;
				_ctrlValueA.Enabled = false;
				_ctrlValueB.Enabled = false;
			}
		}
	}
}
