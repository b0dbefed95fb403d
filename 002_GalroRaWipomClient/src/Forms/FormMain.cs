/*
 * Declares the state and controls of a Windows Forms main window, along with its constructor. The
 * constructor first calls InitializeComponent. It then creates the empty SynchroTask list and
 * turns off AutoSize on the top tool strip panel, so both steps act on controls that already
 * exist. The HardwareId property stores a hardware model. Each time it is assigned, it takes the
 * Actions tab page out of the tab control for four listed models, or puts it back at a fixed
 * position for any other value. Most other fields are only declared here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using GalroRa.Wipom;
using GalroRa.Wipom.Configuration;
using GalroRa.WipomClient.Helpers;
using Device = GalroRa.Wipom.Configuration.DeviceConfiguration;
using GalroRa.Wipom.ClientProtocol;
using GalroRa.Wipom.Constants;
using System.Security.Cryptography;


namespace GalroRa.WipomClient.Forms
{
    public partial class FormMain : Form
    {        
        /// <summary>
        /// Starts as null and becomes an empty list in the constructor, right after
        /// InitializeComponent, so it is null only until that statement runs.
        /// </summary>
        private List<SynchroTask> _SynchroTasksQ;
        private Config _Cfg;
        private ClientState _ClientState;
        private ClientState _PrevClientState;        
        private string _OpenedProjectPath;
        private string _OpenedProjectFileName;
        /// <summary>
        /// Both dialog fields start as null. The explicit null gives the same value a class field
        /// would have without an initializer.
        /// </summary>
        private FormReadLoggedData _ReadDataDlg = null;
        private FormUpdateFirmware _UpdateFirmwareDlg = null;
        private GalroRa.Wipom.FirmwareUpdater.FirmwareUpdater _FirmwareUpdater;
        private GalroRa.WinMLib.SoftwareUpdater.SoftwareUpdater _SoftwareUpdater = null;
        private HardwareStatus _HWStatus;
        private CellModemTypes _ModemType;
        private string _ModemModel;
        private string _ModemFwRev;
        /// <summary>
        /// Declared through the Device alias from the using directives. The alias names
        /// GalroRa.Wipom.Configuration.DeviceConfiguration, so the field's type is exactly that
        /// class.
        /// </summary>
        private Device _DevCfg;
        private List<LogRecord> _Records;
        private LoggerState _LoggerState;
        private Tlc2543Selftest _Tlc2543SelftestValues;
        private string _FirmwareVersion;
        private DateTime _DeviceDateTime;
        private WipomDevice _DeviceClient;
        private int _DataRecordNumber;
        private int _AlarmRecordNumber;
        private int _EventRecordNumber;
        private ExportDataInfo _ExportDataInfo;
        private ExportContactInfo _ExportContactInfo;
        /// <summary>
        /// A BackgroundWorker runs its DoWork handler off the UI thread, so work done there must
        /// not touch this form's controls directly.
        /// </summary>
        private BackgroundWorker _PollingThread;
        private bool _PollingPauseRequested;
        private bool _IsPollingPaused;
        private int _CommErrors;
        private bool _SyncChangesEnabled;
        private bool _IsTagsTabOpened;
        private FormSmtpSettingsCheck _SmtpSettingsCheckDlg;
        private SDCardInfo _SDCardInfo;
        private DFCardInfo _DFCardInfo;
        private DataPushInfo _DataPushInfo;
        private WipomStatistic _WrtuStatistic;
        private ModemState _ModemState;
        private DateTime _SessionStartTime;
        private bool _DisableRebootMessage;
        private int _ResetDelay;
        private bool _ResetBoard;

        private IContainer components;
        private MenuStrip _ctrlMainMenu;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem _Menu_File_Exit;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private ToolStripMenuItem _Menu_About_CheckNewVersion;
        private ToolStripSeparator toolStripMenuItem9;
        private ContextMenuStrip _ctrlSoftwareLogContextMenu;
        private ToolStripMenuItem _ctrlSoftwareLogContextMenu_SelectAll;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem _ctrlSoftwareLogContextMenu_CopySelected;
        private ToolStripMenuItem _ctrlSoftwareLogContextMenu_CopyAll;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem _ctrlSoftwareLogContextMenu_ClearMessages;
        private ToolStripMenuItem _Menu_File_SaveProject;
        private ToolStripMenuItem _Menu_File_LoadProject;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripMenuItem _Menu_File_SaveProjectAs;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripMenuItem _Menu_File_ResetProject;
        private TabPage tabSoftwareLog;
        private ListView _ctrlSoftwareLog;
        private ColumnHeader _ctrlSoftwarelog_colDateTime;
        private ColumnHeader _ctrlSoftwarelog_colMessage;
        private TabPage tabData;
        private TabControl _ctrlLoggedRecords;
        private TabPage _tabTagsValues;
        private ListView _ctrlDataRecords;
        private TabPage _tabAlarms;
        private ListView _ctrlAlarmRecords;
        private TabPage _tabEvents;
        private ListView _ctrlEventRecords;
        private Button _btnClearAllLoggedRecords;
        private Button _btnExportToCsv;
        private Button _btnReadLoggedRecords;
        private TabPage tabContacts;
        private ListView _ctrlContactsList;
        private ColumnHeader colNumber;
        private ColumnHeader colName;
        private ColumnHeader colTitle;
        private ColumnHeader colPhone1;
        private ColumnHeader colPhone2;
        private ColumnHeader colEmail1;
        private ColumnHeader colEmail2;
        private TabPage tabTags;
        private ListViewNf _ctrlTagsList;
        private ColumnHeader _colNumber;
        private ColumnHeader _colName;
        private ColumnHeader _colAddress;
        private ColumnHeader _colType;
        private ColumnHeader _colLogPeriod;
        private TabPage tabPeripherals;
        private GroupBox _grpDAQ2543;
        private Label label11;
        private Label label8;
        private TextBox _ctrlTlc2543Top1;
        private TextBox _ctrlTlc2543Mid1;
        private Label label26;
        private TextBox _ctrlTlc2543Low1;
        private GroupBox _grpAdcCalibration;
        private Label label4;
        private TextBox _ctrlAN3ZeroOffset;
        private Button _btnCalibrateAN3;
        private Button _btnCalibrateAN2;
        private Label label14;
        private Label label13;
        private Label label2;
        private TextBox _ctrlAN2ZeroOffset;
        private TabPage tabCommunication;
        private ComboBox _ctrlUart1Parity;
        private ComboBox _ctrlUart1StopBits;
        private ComboBox _ctrlUart1DataBits;
        private ComboBox _ctrlUart1Baudrate;
        private ComboBox _ctrlRS485Parity;
        private ComboBox _ctrlRS485StopBits;
        private ComboBox _ctrlRS485DataBits;
        private ComboBox _ctrlRS485Baudrate;
        private CheckBox _ctrlCellComm;
        private TextBox _ctrlApnPassword;
        private TextBox _ctrlApnUserName;
        private TextBox _ctrlApnServer;
        private TabPage tabSystem;
        private Button _btnConnect;
        private Button _btnDisconnect;
        private Button _btnSyncTime;
        private Button _btnUpdateFirmware;
        private Button _btnStartLogger;
        private Button _btnStopLogger;
        private GroupBox groupBox2;
        private Label _ctrlTlc2543Status;
        private Label _ctrlDeviceDateTime;
        private Label label12;
        private Label _ctrlFirmwareUpdateStatus;
        private Label label5;
        private Label _ctrlLoggerState;
        private Label label27;
        private Label label18;
        private Label label16;
        private Label _ctrlClientState;
        private Label _ctrlFirmwareVersion;
        private Label label25;
        private Label _ctrlHardwareType;
        private Label label3;
        private Button _btnRestartFirmware;
        /// <summary>
        /// The HardwareId setter adds and removes the Actions page in this control's page
        /// collection at run time. As a result, the indexes of the pages after it shift by one
        /// whenever that page is taken out or put back.
        /// </summary>
        private TabControl _ctrlTabs;
        private Label _ctrlCellModemStatus;
        private Label label28;
        private ToolStripMenuItem optionsToolStripMenuItem;
        private ToolStripMenuItem _Menu_Tools_Options;
        private GroupBox _grpLcd;
        private TextBox _ctrlLcdScreensDelay;
        private Label label29;
        private Label label31;
        private TextBox _ctrlSmsLimit;
        private CheckBox _ctrlDataPushingEnabled;
        private TextBox _ctrlDataPushingAddress;
        private TextBox _ctrlDataPushingPort;
        private ComboBox _ctrlDataPushingPeriod;
        private TextBox _ctrlDataPushingOffset;
        private TextBox _ctrlSmtpServerAddr;
        private TextBox _ctrlSmtpLogin;
        private TextBox _ctrlSmtpPassword;
        private TextBox _ctrlSmtpPort;
        private GroupBox _ctrlDataPushingAccountGroup;
        private TextBox _ctrlDataPushingPassword;
        private TextBox _ctrlDataPushingLogin;
        private ComboBox _ctrlDataPushingProtocol;
        private ColumnHeader _colRealtimeVal;
        private ComboBox _ctrlDataPushingFormat;
        private Label label46;
        private TextBox _ctrlUid;
        private CheckBox _ctrlLogTagsAtAlignedTime;
        private ComboBox _ctrlLogTagAlignedPeriod;
        private GroupBox _grpDO;
        private ComboBox _ctrlDO2RebootBehavior;
        private Label label48;
        private ComboBox _ctrlDO1RebootBehavior;
        private Label label47;
        private Label label49;
        private Button buttonSmtpTest;
        private NumericUpDown _ctrlRS485ReadTimeout;
        private ColumnHeader _colRtu;
        private ToolStripMenuItem Menu_Tools_Adminmode;
        private ColumnHeader _colRawVal;
        private ToolStripMenuItem _Menu_Tools_Change_Password;
        private Label _ctrlSDCardInfo;
        private Label label54;
        private ToolStrip _ctrlMainToolStrip;
        private ToolStripButton openToolStripButton;
        private ToolStripButton saveToolStripButton;
        private ToolStripSeparator toolStripSeparator;
        private ToolStripButton helpToolStripButton;
        private ToolStripButton saveasToolStripButton;
        private ToolStripButton optionsToolStripButton;
        private ToolStripButton switchAdminToolStripButton;
        private ToolStripContainer toolStripContainer1;
        /// <summary>
        /// Written with its full namespace because both System.Threading and System.Windows.Forms
        /// are imported and each declares a Timer, so a bare Timer would be ambiguous. A Windows
        /// Forms timer raises its Tick event on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer _TcpSessionTimer;
        private StatusStrip _ctrlStatusLine;
        private ToolStripStatusLabel statusConnectionLabel;
        private ToolStripStatusLabel statusSessionLabel;
        private ToolStripStatusLabel statusMessages;
        private Label _ctrlDataPushInfo;
        private Label _ctrlDataPushInfoLabel;
        private ToolTip _ctrlDataPushInfoTooltip;
        private Label _ctrlSoftwareState;
        private Label _ctrlSoftwareStateLabel;
        private Label _ctrlModemIPAddressLabel;
        private Label _ctrlSimInfo;
        private Label _ctrlSimInfoLabel;
        private TextBox _ctrlSmtpFromEmail;
        private Button _btnMoreDPErrorInfo;
        private ColumnHeader _colAlarmState;
        private Button _btnEditEmailSubject;
        private TextBox _ctrlSmtpEmailSubject;
        private ColumnHeader _colUnits;
        private Label _ctrlModemIPAddressAndICCID;
        private TabPage tabGeneral;
        private NumericUpDown _ctrlModGateWakeUpPeriod;
        private TextBox _ctrlDeviceName;
        private TextBox _ctrlRtuNumber;
        private NumericUpDown _ctrlModbusInterpacketDelay;
        private CheckBox _ctrlRs232Rs485BrdigeMode;
        private GroupBox _ctrlRS232Group;
        private Label _ctrlDFCardInfo;
        private Label label58;
        private Label _ctrlModGateWakeUpLable;
        private ComboBox _ctrlControlDOTag;
        private NumericUpDown _ctrlControlDOAfterDelay;
        private NumericUpDown _ctrlControlDOBeforeDelay;
        private CheckBox _ctrlControlDOByTag;
        private Button _btnPushNow;
        private GroupBox _grpDOCounters;
        private Label label66;
        private Label label64;
        private Button _btnSetAll;
        private TextBox _ctrlDIC4;
        private Button _btnReadAll;
        private TextBox _ctrlDIC2;
        private Label label65;
        private TextBox _ctrlDIC3;
        private Label label67;
        private TextBox _ctrlDIC1;
        private ToolStripMenuItem recentProjectsToolStripMenuItem;
        private TextBox _ctrlTlc2543Top3;
        private TextBox _ctrlTlc2543Top2;
        private TextBox _ctrlTlc2543Mid3;
        private TextBox _ctrlTlc2543Mid2;
        private Label label70;
        private Label label69;
        private Label label68;
        private TextBox _ctrlTlc2543Low3;
        private TextBox _ctrlTlc2543Low2;
        private ToolStripMenuItem _Menu_File_NewProject;
        private ToolStripButton newToolStripButton;
        private GroupBox groupSmsEmailSettings;
        private GroupBox groupCellSettings;
        private GroupBox groupSMTPSettings;
        private Label _ctrlMGLPWakeUpTime;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton connectToolStripButton;
        private ToolStripButton synchronizeToolStripButton;
        private ToolStripButton loggerToolStripButton;
        private ToolStripButton syncToolStripButton;
        private ToolStripButton restartToolStripButton;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton upgradeToolStripButton;
        private ToolStripButton readLoggedToolStripButton;
        private ToolStripButton clearLoggedToolStripButton;
        private ToolStripButton exportLoggedToolStripButton;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton importContactsToolStripButton;
        private ToolStripButton addContactToolStripButton;
        private ToolStripButton editContactToolStripButton;
        private ToolStripButton deleteContactToolStripButton;
        private ToolStripButton delAllContactsToolStripButton;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton addTagToolStripButton;
        private ToolStripButton editTagToolStripButton;
        private ToolStripButton delTagToolStripButton;
        private ToolStripButton deleteAllToolStripButton;
        private ToolStripButton applyToolStripButton;
        private Button _btnApply1;
        private Button _btnApply2;
        private Button _btnApply3;
        private Button _btnApply4;
        private ColumnHeader _colScan;
        private ColumnHeader _colHoldingRegister;
        private Panel _ctrlContactsPanel;
        private Button _btnContactsExportToFile;
        private Button _btnContactsDeleteAllContacts;
        private Button _btnContactsDeleteContact;
        private Button _btnContactsEditContact;
        private Button _btnContactsAddContact;
        private Button _btnContactsImportFromFile;
        private Panel _ctrlTagsPanel;
        private Button _btnDuplicateTag;
        private GroupBox _ctrlDOControlPanel;
        private Button _btnDOTurnOn;
        private Button _btnDOTurnOff;
        private Button _btnDeleteAllTags;
        private Button _btnDeleteTag;
        private Button _btnEditTag;
        private Button _btnAddTag;
        /// <summary>
        /// Holding the page in this field is what lets the HardwareId setter put it back: once
        /// removed, the page can no longer be reached through the tab control's TabPages.
        /// </summary>
        private TabPage tabActions;
        private ListViewNf _ctrlActionList;
        private ColumnHeader _tblActions_ColumnPosition;
        private ColumnHeader _tblActions_ColumnName;
        private ColumnHeader _tblActions_ColumnEnabled;
        private ColumnHeader _tblActions_ColumnTrigger;
        private ColumnHeader _tblActions_ColumnWorkHours;
        private ColumnHeader _tblActions_ColumnDescription;
        private Panel _ctrlActionsPanel;
        private Button _btnDuplicateAction;
        private Button _btnDeleteAllActions;
        private Button _btnDeleteAction;
        private Button _btnEditAction;
        private Button _btnAddAction;
        private GroupBox _ctrlDacControlPanel;
        private TextBox _ctrlDacValue;
        private Button button1;

        public string PassedFile { get; set; }
        private HardwareId _HardwareId;
        /// <summary>
        /// The tab set follows the value most recently assigned. Reading the property only returns
        /// the stored value and changes no tabs. Before any assignment it returns
        /// default(HardwareId).
        /// </summary>
        public HardwareId HardwareId
        {

            set
            {
                // The value is stored before the tab change, so the getter reports the new model
                // even if the tab change that follows throws.
                _HardwareId = value;
                // The property shares its name with its enum type, and C# still resolves
                // HardwareId.Wipom2TlcWiModGw and the others to enum members because they are
                // static. For example, assigning Wipom2TlcWrtu matches the third test and removes
                // the page, while any value outside these four goes to the else branch.
                if (_HardwareId == HardwareId.Wipom2TlcWiModGw || _HardwareId == HardwareId.Wipom2TlcSswiModGw ||
                    _HardwareId == HardwareId.Wipom2TlcWrtu || _HardwareId == HardwareId.Wipom2TlcSrwiModGw)
                {
                    // Only the page's place in the collection goes away. The page object stays in
                    // tabActions, which the else branch inserts again.
                    _ctrlTabs.TabPages.Remove(this.tabActions);
                }
                else
                {
                    // IndexOf returns -1 when the page is not in the collection. Checking it first
                    // keeps repeated assignments of unlisted models from inserting the page twice.
                    // For example, after a removal the first such assignment inserts the page at
                    // index 5, and a second finds it there and does nothing.
                    if (_ctrlTabs.TabPages.IndexOf(this.tabActions) < 0)
                    {
                        // Index 5 is a fixed zero-based slot, so the page returns as the sixth tab
                        // whatever position it held before removal. The old position is not
                        // recorded, so this number must change if the tab order around the Actions
                        // page changes.
                        _ctrlTabs.TabPages.Insert(5, this.tabActions);
                    }
                }

            }
            get { return _HardwareId; }
        }
        /// <summary>
        /// Three lists of ListViewItem, one each for data, alarm and event records. They are built
        /// by field initializers, which run before the constructor body, so they already exist when
        /// InitializeComponent is called.
        /// </summary>
        private List<ListViewItem> _vlistDataRecords = new List<ListViewItem>();
        private List<ListViewItem> _vlistAlarmRecords = new List<ListViewItem>();
        private List<ListViewItem> _vlistEventRecords = new List<ListViewItem>();

        
        /// <summary>
        /// Statement order matters. The last statement dereferences toolStripContainer1, a
        /// designer-created control field, so it has to follow InitializeComponent. The SynchroTask
        /// list is created between the two, and nothing shown here reads it before then.
        /// </summary>
        public FormMain()
        {
            InitializeComponent();
            _SynchroTasksQ = new List<SynchroTask>();
            // Mono's top panel lays the menu and the toolbar out in two rows and sizes itself to them, but docked with
            // AutoSize it is given the height of one row, and the tabs covered the toolbar.
            toolStripContainer1.TopToolStripPanel.AutoSize = false;
        }
    }
}
