/*
 * Runs the dialog that adds, edits or duplicates one tag of a DeviceConfiguration. The constructor
 * fixes the mode; OnLoad then finds the stored tag (Edit) or clones it into the configuration
 * (Duplicate), and only after that sets up tooltips, controls and drop lists, because these read
 * the working _TagCfg. Duplicating happens during load, before the user accepts anything: the
 * clone gets fresh copies of its alarm messages, each reported to the main form, and its id is
 * exposed through AddedTagId. Fields are then filled from the source tag's id, validation runs
 * once, and the timer starts last.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Constants;
using GalroRa.Wipom.Configuration;
using GalroRa.WinMLib;
using GalroRa.WinMLib.Controls;


namespace GalroRa.WipomClient.Forms
{
	public partial class FormTagInfo : Form
	{
		#region Private Constants

		private const string MessageBoxTitle = "Tag Config";

		private const string LowLowValue_ValidTooltip = "[Low Low] limit. If Tag's value will be lower than this value then device will trigger [Low Low] ALARM condition.";
		/// <summary>
		/// The four error texts together describe one ordering, LowLow + Deadband &lt; Low, Low +
		/// Deadband &lt; High, High + Deadband &lt; HighHigh; for example, with Deadband 2 and Low
		/// 10, LowLow must be below 8.
		/// </summary>
		private const string LowLowValue_ErrorTooltip = "[Low Low] must be less then [Low - Deadband].\nPlease correct Limits values.";

		private const string LowValue_ValidTooltip = "[Low] limit. If Tag's value will be lower than this value then device will trigger [Low] ALARM condition.";
		private const string LowValue_ErrorTooltip = "[Low] must be less then [High - Deadband] and greater then [Low Low + Deadband].\nPlease correct Limits values.";

		private const string HighValue_ValidTooltip = "[High] limit. If Tag's value will be lower than this value then device will trigger [High] ALARM condition.";
		private const string HighValue_ErrorTooltip = "[High] must be less then [High High - Deadband] and greater then [Low + Deadband].\nPlease correct Limits values.";

		private const string HighHighValue_ValidTooltip = "[High High] limit. If Tag's value will be lower than this value then device will trigger [High High] ALARM condition.";
		private const string HighHighValue_ErrorTooltip = "[High High] must be greater then [High + Deadband].\nPlease correct Limits values.";

		private const string MBRegister_ValidTooltip = "Address of Modbus register on RS485 slave device.";
		/// <summary>
		/// Composite format string with two placeholders, so it needs both range bounds as
		/// arguments when formatted.
		/// </summary>
		private const string MBRegister_ErrorTooltip = "Address of Modbus register must be in range [{0} .. {1}].";

		#endregion

		#region Private Fields 

		/// <summary>
		/// Add when built by the four-argument constructor; Edit or Duplicate, chosen by
		/// IsDuplicate, when built by the other one.
		/// </summary>
		private readonly OperationMode _Mode;
		private readonly HardwareId _HardwareId;
		private readonly DeviceConfiguration _DevCfg;
		/// <summary>
		/// Working tag. In Add mode it is a fresh TagConfig. In Edit mode OnLoad replaces it with a
		/// new TagConfig built from the stored tag. In Duplicate mode OnLoad replaces it with the
		/// clone already added to _DevCfg.
		/// </summary>
		private TagConfig _TagCfg;
		/// <summary>
		/// Zero in Add mode; otherwise the id of the tag being edited or duplicated.
		/// </summary>
		private readonly int _TagIdForEditing;
		private UserDefinedExpression _Expression;

		private ToolTip _ToolTip;
		/// <summary>
		/// One ToolTip per limit field, separate from _ToolTip, each with a 60-second pop delay and
		/// no initial delay.
		/// </summary>
		private ToolTip _ToolTipLowLow;
		private ToolTip _ToolTipLow;
		private ToolTip _ToolTipHigh;
		private ToolTip _ToolTipHighHigh;
		private ToolTip _ToolTipMBRegister;

		private Timer _Timer;
		private readonly WipomDevice _DeviceClient;
		private readonly FormMain _Gui;
		/// <summary>
		/// Stays -1 unless FindTagAndClone runs, which sets it to the id of the clone it added.
		/// </summary>
		public int AddedTagId;
		private readonly List<Int16> _InitialBMapItemIdList;
		/// <summary>
		/// Null in Add mode; in the other mode, filled from DevCfg.Actions by the second
		/// constructor.
		/// </summary>
		List<ActionConfig> _relatedActions;

		#endregion

		#region Controls

		private IContainer components;
		private GroupBox groupBox3;
		private ComboBox _ctrlDataSourceAddr;
		private Label label8;
		private Label label7;
		private TextBox _ctrlTagName;
		private Label label6;
		private NumericUpDown _ctrlValueB;
		private NumericUpDown _ctrlValueA;
		private NumericUpDown _ctrlLogPeriod;
		private ComboBox _ctrlTagType;
		private Label label1;
		private Label label3;
		private Label label2;
		private GroupBox _gbAlrmInfo;
		private Button _btnAccept;
		private Button _btnCancel;
		private TextBox _ctrlTagUnits1;
		private Label _ctrlUnitsLabel1;
		private NumericUpDown _ctrlAlarmTimeout;
		private Label label9;
		private ComboBox _ctrlAlarmType;
		private Label label10;
		private GroupBox groupBox2;
		private ComboBox _ctrlEquationType;
		private Label label4;
		private Label label16;
		private Label label17;
		private TextBox _ctrlTagUnits2;
		private Label _ctrlUnitsLabel2;
		private GroupBox groupBox4;
		private Label label18;
		private Label label19;
		private TextBox _ctrlMBRegister;
		private TextBox _ctrlMBRtu;
		private Button _btnSetContacts;
		private Button _btnSetMessage;
		private Label label24;
		private ListBox _ctrlAlarmConditionsList;
		private ToolTip toolTip1;
		private ComboBox _ctrlMBRegisterType;
		private Label label5;
		private CheckBox _ctrlEnableLogging;
		private TabControl _ctrlTagCfgTabs;
		private TabPage _tabGeneral;
		private TabPage _tabCalibrateAndScaling;
		private TabPage _tabAlarms;
		private GroupBox groupBox5;
		private Button _btnSetZeroScaleCounts;
		private Button _btnSetFullScaleCounts;
		private Label label26;
		private NumericUpDown _ctrlFullScaleCounts;
		private NumericUpDown _ctrlFullScaleOutput;
		private NumericUpDown _ctrlZeroScaleCounts;
		private NumericUpDown _ctrlZeroScaleOutput;
		private Label label23;
		private Label label25;
		private Label label22;
		private Label label21;
		private CheckBox _ctrlEnableScaling;
		private Label _ctrlCurrentCounts;
		private TabPage _tabValuesMap;
		private ListViewEx _ctrlValueMapList;
		private ColumnHeader _colValue;
		private ColumnHeader _colText;
		private CheckBox _ctrlEnableVMap;
		private Button _btnDeleteAllVMapitem;
		private Button _btnDeleteVMapitem;
		private Button _btnAddVMapitem;
		private TextBox _ctrlValueMapItem_TextEdit;
		private TextBox _ctrlValueMapItem_ValueEdit;
		private ComboBox _ctrlMBValueByteOrder;
		private ComboBox _ctrlMBValueType;
		private Label label28;
		private Label label27;
		private Button _btnClearMessage;
		private CheckBox _ctrlDisplayOnLcd;
		private CheckBox _ctrlHighHighEnabled;
		private CheckBox _ctrlHighEnabled;
		private CheckBox _ctrlNormalEnabled;
		private CheckBox _ctrlLowEnabled;
		private CheckBox _ctrlLowLowEnabled;
		private NumericUpDown _ctrlHighHigh;
		private NumericUpDown _ctrlHigh;
		private NumericUpDown _ctrlLow;
		private NumericUpDown _ctrlLowLow;
		private Label label15;
		private NumericUpDown _ctrlDeadband;
		private Label label20;
		private Label label14;
		private Label label13;
		private Label label12;
		private Label label11;
		private Panel _ctrlLimitAlarmPanel;
		private Panel _ctrlValueChangedPanel;
		private Panel _ctrlExactAlarmValuesPanel;
		private TextBox _ctrlAlarmValuesList;
		private Label label30;
		private Label label29;
		private TabPage _tabBitMap;
		private ListViewEx _ctrlBitMapList;
		private ColumnHeader _colBitPosition;
		private ColumnHeader _colState0;
		private ColumnHeader _colState1;
		private TextBox _ctrlBitValue1Edit;
		private TextBox _ctrlBitValue0Edit;
		private CheckBox _ctrlEnableBitMap;
		private ListView _ctrlValueChangedList;
		private ColumnHeader columnFrom;
		private ColumnHeader columnTo;
		private Button _btnExpr;
		private GroupBox _ctrlExtraOptions;
		private ComboBox _ctrlVirtualAddr;
		private Label label31;
		private CheckBox _ctrlEnableScan;
		private Panel _ctrlBitMapAlarmPanel;
		private ListView _ctrlBitMapAlarmList;
		private ColumnHeader columnHeader1;
		private ColumnHeader columnHeader2;
		private ColumnHeader columnHeader3;
		private ColumnHeader columnHeader4;
		private Label label35;
		private Label label34;
		private Label label33;
		private Label label32;

		#endregion

		#region Constructors 
		/// <summary>
		/// Add-mode constructor: no source tag, so _TagIdForEditing is 0 and no related actions are
		/// gathered.
		/// </summary>
		public FormTagInfo(FormMain gui, WipomDevice DeviceClient, HardwareId Id, DeviceConfiguration DevCfg)
		{
			InitializeComponent();

			AddedTagId = -1;
			_Mode = OperationMode.Add;
			_DevCfg = DevCfg;
			_HardwareId = Id;
			_TagCfg = new TagConfig();
			_Expression = new UserDefinedExpression();
			_DeviceClient = DeviceClient;
			_TagIdForEditing = 0;
			_Gui = gui;

			_InitialBMapItemIdList = new List<Int16>();
			_relatedActions = null;
		}

		/// <summary>
		/// Edit or Duplicate constructor; TagId names the stored tag that OnLoad will look up.
		/// </summary>
		public FormTagInfo(FormMain gui, WipomDevice DeviceClient, HardwareId Id,
						   DeviceConfiguration DevCfg, int TagId, Boolean IsDuplicate = false)
		{
			InitializeComponent();

			AddedTagId = -1;
			_Mode = IsDuplicate ? OperationMode.Duplicate : OperationMode.Edit;
			_DevCfg = DevCfg;
			_HardwareId = Id;
			_TagCfg = new TagConfig();
			_Expression = new UserDefinedExpression();
			_TagIdForEditing = TagId;
			_DeviceClient = DeviceClient;
			_Gui = gui;

			_InitialBMapItemIdList = new List<Int16>();

			//звязані actions
			_relatedActions = new List<ActionConfig>();
			// Collects every action whose TagId equals the source tag's id; none matching leaves
			// an empty list, not null.
			foreach (ActionConfig ac in DevCfg.Actions)
			{
				if (ac.TagId == _TagIdForEditing)
				{
					_relatedActions.Add(ac);
				}
			}
		}
		#endregion

		#region Event Handlers

		/// <summary>
		/// Order matters here. The tag lookup or clone must come before InitControls and
		/// FillVirtualAddressOffsetListBox. InitControls reads _TagCfg.Type and mbValueType to size
		/// the bit map list. FillVirtualAddressOffsetListBox reads _TagCfg.Id and
		/// VirtualRegisterOffset.
		/// </summary>
		private void OnLoad(object sender, EventArgs e)
		{
			if (_Mode == OperationMode.Edit)
			{
				FindTagForEditing(_TagIdForEditing);
			}

			Int32 OldTid = -1;
			if (_Mode == OperationMode.Duplicate)
			{
				// OldTid keeps the source tag's id; after the clone, _TagCfg.Id is the new tag's
				// id.
				OldTid = FindTagAndClone(_TagIdForEditing);
			}

			InitTooltips();
			InitControls();

			FillDataSourceAddrDropList();
			FillVirtualAddressOffsetListBox();
			FillAlarmDropList();

			ToggleUnitsControls();
			UpdateScalingControls();

			UpdateModbusControls();

			SetWndTitleAndAcceptBtn();

			if (_Mode == OperationMode.Edit)
			{
				SetFields(_TagCfg.Id);
			}
			else if (_Mode == OperationMode.Duplicate)
			{
				// Duplicate fills the fields from the source id, not from the clone's id.
				SetFields(OldTid);
			}

			ValidateData();
			// Invoked directly with a fresh CancelEventArgs; its Cancel flag is not read
			// afterwards.
			OnValidatingAlarmData(this, new CancelEventArgs());

			// Started last, after every control has been filled and validated.
			InitTimer();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Only the title and the accept button's caption differ by mode; Duplicate labels the
		/// button "Duplicate".
		/// </summary>
		private void SetWndTitleAndAcceptBtn()
		{
			if (_Mode == OperationMode.Add)
			{
				Text = "Add New Tag";
				_btnAccept.Text = "OK";
				return;
			}

			if (_Mode == OperationMode.Edit)
			{
				Text = "Edit Tag";
				_btnAccept.Text = "OK";
				return;
			}

			if (_Mode == OperationMode.Duplicate)
			{
				Text = "Duplicate Tag";
				_btnAccept.Text = "Duplicate";
			}
		}

		private void InitTooltips()
		{
			//General tab
			_ToolTip = new ToolTip {AutoPopDelay = 5000, InitialDelay = 500, ReshowDelay = 500, ShowAlways = true};
			_ToolTip.SetToolTip(_ctrlTagName,
								"Tag Name. Up to 24 characters. Only alphanumeric characters, _, -, # and space character are allowed.");
			_ToolTip.SetToolTip(_ctrlTagUnits1,
								"Units text which will be shown on LCD display when tag value is printed. Up to 24 characters. Only alphanumeric characters, _, -, # and space character are allowed.");
			_ToolTip.SetToolTip(_ctrlTagUnits2,
								"Units text which will be shown on LCD display when tag value is printed. Up to 24 characters. Only alphanumeric characters, _, -, # and space character are allowed.");
			_ToolTip.SetToolTip(_ctrlTagType, "Select type of Tag from provided list.");
			_ToolTip.SetToolTip(_ctrlDataSourceAddr, "Select address which will be used to determine hardware input.");
			_ToolTip.SetToolTip(_ctrlVirtualAddr, "Select host device address which will be used to map tag's calculated current value.");
			_ToolTip.SetToolTip(_ctrlEquationType,
								"Select type of equation, which will be applied to raw Tag value after it is read and before check ALARM condition and save it to disk.");
			_ToolTip.SetToolTip(_ctrlValueA, "Value A for selected equation. It can be any real number.");
			_ToolTip.SetToolTip(_ctrlValueB, "Value B for selected equation. It can be any real number.");
			_ToolTip.SetToolTip(_ctrlLogPeriod, "Set how often Tag value should be stored on a disk.");

			//ALARM tab
			_ToolTip.SetToolTip(_ctrlAlarmType, "Select one of listed ALARM types. Alarm condition will be checked after each Tag reading operation.");
			_ToolTip.SetToolTip(_ctrlAlarmTimeout, "How long Tag's value should be in ALARM zone before device decides to treat as ALARM condition.");
			_ToolTip.SetToolTip(_ctrlDeadband, "How far Tag's value should be in ALARM zone before device decides to treat as ALARM condition.");

			// Each limit field and the register field get their own ToolTip instance, so each
			// one's text is set independently of the general tooltips.
			_ToolTipLow = new ToolTip { AutoPopDelay = 60000, InitialDelay = 0, ReshowDelay = 0, ShowAlways = true };
			_ToolTipLowLow = new ToolTip { AutoPopDelay = 60000, InitialDelay = 0, ReshowDelay = 0, ShowAlways = true };
			_ToolTipHigh = new ToolTip { AutoPopDelay = 60000, InitialDelay = 0, ReshowDelay = 0, ShowAlways = true };
			_ToolTipHighHigh = new ToolTip { AutoPopDelay = 60000, InitialDelay = 0, ReshowDelay = 0, ShowAlways = true };
			_ToolTipMBRegister = new ToolTip { AutoPopDelay = 60000, InitialDelay = 0, ReshowDelay = 0, ShowAlways = true };
		}

		private void InitControls()
		{
			// Initializing General Tab //
			_ctrlLogPeriod.Minimum = 0m;
			// Range 0 to 86400 (24 * 3600) in steps of 1, defaulting to 60.
			_ctrlLogPeriod.Maximum = 24 * 3600;
			_ctrlLogPeriod.Increment = 1;
			_ctrlLogPeriod.Value = 60;

			_ctrlEquationType.SelectedIndex = 0;

			// Initializing ALARM Tab //
			_ctrlAlarmType.SelectedIndex = 0;

			// The limit fields accept the full decimal range; the control ranges themselves impose
			// no ordering between them.
			_ctrlLowLow.Minimum = _ctrlLow.Minimum = _ctrlHigh.Minimum = _ctrlHighHigh.Minimum = Decimal.MinValue;
			_ctrlLowLow.Maximum = _ctrlLow.Maximum = _ctrlHigh.Maximum = _ctrlHighHigh.Maximum = Decimal.MaxValue;
			_ctrlLowLow.Increment = _ctrlLow.Increment = _ctrlHigh.Increment = _ctrlHighHigh.Increment = 0.1m;
			_ctrlLowLow.Value = _ctrlLow.Value = _ctrlHigh.Value = _ctrlHighHigh.Value = 0;

			_ctrlDeadband.Minimum = 0;
			_ctrlDeadband.Maximum = Decimal.MaxValue;
			_ctrlDeadband.Increment = 0.1m;
			_ctrlDeadband.Value = 0;

			_ctrlAlarmTimeout.Minimum = 0;
			_ctrlAlarmTimeout.Maximum = Decimal.MaxValue;
			_ctrlAlarmTimeout.Increment = 1;
			_ctrlAlarmTimeout.Value = 0;

			//Initializing A-line-B Tab //
			_ctrlValueA.Minimum = Decimal.MinValue;
			_ctrlValueA.Maximum = Decimal.MaxValue;
			_ctrlValueA.Increment = 0.1M;
			_ctrlValueA.Value = 0;

			_ctrlValueB.Minimum = Decimal.MinValue;
			_ctrlValueB.Maximum = Decimal.MaxValue;
			_ctrlValueB.Increment = 0.1M;
			_ctrlValueB.Value = 0;

			//Initializing Calibration & Scaling Tab //
			_ctrlZeroScaleCounts.Minimum = 0;
			// Counts are limited to 0 through WRTU_MAX_16BIT_ADC_VALUE. The defaults pair 0 counts
			// with output 0, and the maximum count with an output equal to that same maximum.
			_ctrlZeroScaleCounts.Maximum = Limits.WRTU_MAX_16BIT_ADC_VALUE;
			_ctrlZeroScaleCounts.Increment = 1;
			_ctrlZeroScaleCounts.Value = 0;

			_ctrlFullScaleCounts.Minimum = 0;
			_ctrlFullScaleCounts.Maximum = Limits.WRTU_MAX_16BIT_ADC_VALUE;
			_ctrlFullScaleCounts.Increment = 1;
			_ctrlFullScaleCounts.Value = Limits.WRTU_MAX_16BIT_ADC_VALUE;

			_ctrlZeroScaleOutput.Minimum = Decimal.MinValue;
			_ctrlZeroScaleOutput.Maximum = Decimal.MaxValue;
			_ctrlZeroScaleOutput.Increment = 0.1m;
			_ctrlZeroScaleOutput.Value = 0;

			_ctrlFullScaleOutput.Minimum = Decimal.MinValue;
			_ctrlFullScaleOutput.Maximum = Decimal.MaxValue;
			_ctrlFullScaleOutput.Increment = 0.1m;
			_ctrlFullScaleOutput.Value = Limits.WRTU_MAX_16BIT_ADC_VALUE;

			//Initializing Advanced Tab
			if (_DevCfg.DeviceInfo.LogTagsAtAlignedTime)
			{
				_ctrlEnableLogging.Enabled = false;
				_ctrlLogPeriod.Enabled = false;
				_ctrlLogPeriod.Value = _DevCfg.DeviceInfo.LogTagsPeriod;
			}

			//Initializing BitMap tab
			_ctrlBitMapList.Items.Clear();

			// Sixteen rows by default; 32 only when Type is 6 or 14 and mbValueType is 2 or 3. For
			// example, Type 6 with mbValueType 2 gives 32 rows, and Type 6 with mbValueType 1
			// gives 16.
			Int32 itemCount = 16;
			if (_TagCfg.Type == 6 || _TagCfg.Type == 14)
			{
				if (_TagCfg.mbValueType == 2 || _TagCfg.mbValueType == 3)
				{
					itemCount = 32;
				}
			}

			for (int i = 0; i < itemCount; i++)
			{
				// Each row starts with an Int16 0 in Tag, its bit number as text, and two empty
				// sub-items.
				ListViewItem item = new ListViewItem {Tag = (Int16) 0, Text = i.ToString()};
				item.SubItems.Add("");
				item.SubItems.Add("");

				_ctrlBitMapList.Items.Add(item);
			}

			// Wipom-4 has no LCD
			if (_HardwareId == HardwareId.GALRORA_WIPOM4)
			{
				_ctrlEnableLogging.Enabled = false;
				_ctrlLogPeriod.Enabled = false;
				_ctrlDisplayOnLcd.Enabled = false;
			}
			else
			{
				// The else branch sets the enable state again from LogTagsAtAlignedTime, so the
				// earlier block's lasting effect is only the copied period; WIPOM4 disables both
				// log controls and the LCD checkbox regardless.
				_ctrlEnableLogging.Enabled = !_DevCfg.DeviceInfo.LogTagsAtAlignedTime;
				_ctrlLogPeriod.Enabled = !_DevCfg.DeviceInfo.LogTagsAtAlignedTime;
				_ctrlDisplayOnLcd.Enabled = true;
			}

			// The lists differ in content and order by hardware, so one combo position can name
			// different types; index 0 is "Holding Register [HR]" on WMB but "Digital Input [DI]"
			// elsewhere.
			var tagTypes = GetTagTypes(_HardwareId);
			_ctrlTagType.Items.Clear();
			_ctrlTagType.Items.AddRange(tagTypes);

			if (_HardwareId == HardwareId.GALRORA_WMB)
			{
				_ctrlDisplayOnLcd.Visible = false;
			}
			else
			{
				_ctrlDisplayOnLcd.Visible = true;
			}
		}

		private void FillVirtualAddressOffsetListBox()
		{
			// Virtual addresses taken by other tags, each computed as offset * 2 + 46000 (offset 3
			// gives 46006). The current tag is excluded, so its own address stays selectable, and
			// negative offsets count as unmapped.
			Int32[] arrUsed = _DevCfg.Tags
				.Where(o => o.Id != _TagCfg.Id)
				.Where(o => o.VirtualRegisterOffset >= 0)
				.Select(o => (Int32)(o.VirtualRegisterOffset * 2 + 46000))
				.ToArray();

			_ctrlVirtualAddr.Items.Clear();
			// "Not Mapped" carries -1 and sits at index 0, the selection used when nothing else
			// matches.
			_ctrlVirtualAddr.Items.Add(new TagAddrItem(-1, "Not Mapped"));

			Int32 selIndex = 0;
			Int32 savedOffset = -1;
			if (_TagCfg.VirtualRegisterOffset >= 0)
			{
				savedOffset = _TagCfg.VirtualRegisterOffset * 2 + 46000;
			}

			// Even addresses from 46000 through 46998, which is 500 candidates (offsets 0 to 499),
			// minus those in use.
			for (Int32 i = 46000; i < 46999; i += 2)
			{
				if (!arrUsed.Contains(i))
				{
					Int32 index = _ctrlVirtualAddr.Items.Add(new TagAddrItem(i, i.ToString()));

					// If another tag holds the same address as this tag, that address is skipped
					// above, no index matches, and the selection falls back to "Not Mapped".
					if (i == savedOffset)
					{
						selIndex = index;
					}
				}
			}

			_ctrlVirtualAddr.SelectedIndex = selIndex;
		}

		/// <summary>
		/// WMB gets four types, WAC six, and all other hardware thirteen.
		/// </summary>
		private String[] GetTagTypes(HardwareId hardwareId)
		{
			List<string> tagTypes = new List<string>();

			if (hardwareId == HardwareId.GALRORA_WMB)
			{
				tagTypes.Add("Holding Register [HR]");
				tagTypes.Add("Modbus RS485 [MB RTU]");
				tagTypes.Add("Modbus TCP [MB TCP]");
				tagTypes.Add("Analog Input [AI]");
				return tagTypes.ToArray();
			}

			if (hardwareId == HardwareId.GALRORA_WAC)
			{
				tagTypes.Add("Digital Input [DI]");
				tagTypes.Add("Digital Output [DO]");
				tagTypes.Add("Analog Input [AI]");
				tagTypes.Add("Holding Register [HR]");
				tagTypes.Add("Modbus RS485 [MB RTU]");
				tagTypes.Add("DAQ2543 ADC [DAQ2543]");

				return tagTypes.ToArray();
			}

			tagTypes.Add("Digital Input [DI]");
			tagTypes.Add("OPTO-8-DC [DI]");
			tagTypes.Add("OPTO-9 [DI]");
			tagTypes.Add("Digital Output [DO]");
			tagTypes.Add("Analog Input [AI]");
			tagTypes.Add("Holding Register [HR]");
			tagTypes.Add("Frequency Counter [FC]");
			tagTypes.Add("Voltage RMS [VRMS]");
			tagTypes.Add("Modbus RS485 [MB RTU]");
			tagTypes.Add("DAQ2543 ADC [DAQ2543]");
			tagTypes.Add("Pulse Counter [PC]");
			tagTypes.Add("MaxBotix MB7389");
			tagTypes.Add("SDI-12");

			return tagTypes.ToArray();
		}

		/// <summary>
		/// Works on a new TagConfig built from the found one rather than on the stored instance.
		/// </summary>
		private void FindTagForEditing(Int32 TagId)
		{
			TagConfig tagCfg = _DevCfg.Tags.Find(tc =>
			{
				if (tc.Id == TagId) return true;
				return false;
			});

			// OnLoad does not catch this, so an unknown id stops the load.
			if (tagCfg == null) throw new InvalidOperationException("Cannot find Tag object for editing.");
			_TagCfg = new TagConfig(tagCfg);
		}

		/// <summary>
		/// Builds a clone of the source tag, adds it to _DevCfg and makes it the working tag;
		/// returns the source tag's id.
		/// </summary>
		private Int32 FindTagAndClone(Int32 TagId)
		{
			TagConfig tagCfg = _DevCfg.Tags.Find(tc =>
			{
				if (tc.Id == TagId) return true;
				return false;
			});

			if (tagCfg == null) throw new InvalidOperationException("Cannot find Tag object for duplicating.");

			//тag
			TagConfig newTag = new TagConfig(tagCfg);
			// The copy gets alarm messages of its own with the source's texts, so that editing or
			// deleting the copy leaves the source's messages alone.
			foreach (AlarmCondition condition in newTag.AlarmCfg.Messages.Keys.ToList())
			{
				// The keys are copied with ToList first because the loop assigns into the same
				// map. A message id with no stored message is skipped, and the copy keeps the id
				// it already holds for that condition.
				MessageInfo source = _DevCfg.GetMessageByMsgId(newTag.AlarmCfg.Messages[condition]);
				if (source == null) continue;
				MessageInfo message = new MessageInfo { Text = source.Text };
				// message.Id is read only after AddMessage; that same id goes to AutoSyncChanges
				// and into the copy's map.
				_DevCfg.AddMessage(message);
				_Gui.AutoSyncChanges(WrtuCfgSyncActions.AddMesage, message.Id);
				newTag.AlarmCfg.Messages[condition] = message.Id;
			}
			// The clone joins the configuration here, during OnLoad, and AddedTagId reports its id
			// to the caller.
			_DevCfg.AddTag(newTag);
			_TagCfg = newTag;
			AddedTagId = _TagCfg.Id;
			// Returns the source's id, which OnLoad passes to SetFields.
			return tagCfg.Id;
		}
		#endregion
	}
}
