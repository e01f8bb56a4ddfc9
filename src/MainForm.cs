/*
 * Declares the state of the application's main window: references to the controls of its many tabs
 * (connections, serial and CAN terminals, calibration, filters, comms, trigger, filling, weighing,
 * real-time chart and save/restore), plus the data those tabs share. Much of this state is null or
 * zero until assigned: the chart and its timers, the selected connection, one settings object per
 * settings tab, and the shortcut lists. Most settings objects sit next to a bool changed flag, and
 * the two save/restore helpers are public so other types can reach them. Registry constants fix
 * the key paths and value names under which the window's layout, connections and terminal
 * preferences are stored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Security.Principal;
using System.Threading;
using System.Windows.Forms;
using Arction.WinForms.Charting;

namespace ZENRIVEX
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Declared without an initializer, so it stays null until a chart object is created and
        /// assigned. Any code that touches it must come after that point.
        /// </summary>
        private LightningChartUltimate chart;
        /// <summary>
        /// Its SynchronizingObject is this form (set in tpRealTimeChart_Enter), so Elapsed is raised
        /// on the UI thread and its handler can touch the chart and the controls of this form.
        /// </summary>
        private System.Timers.Timer Tmr_Chart_Sampling;
        /// <summary>
        /// Starts at 0.0. Until chart code assigns it, any read sees a zero target time.
        /// </summary>
        private double scroll_target_time = 0.0;
        /// <summary>
        /// Also starts at 0.0, so an interval derived from it is zero until it is set.
        /// </summary>
        private double scroll_interval_time = 0.0;
        /// <summary>
        /// Eight matches the eight serial shortcut buttons (btnSerialShortcut1 to 8) and the eight
        /// CAN shortcut buttons (btnCanTermShort1 to 8) declared below. If this changes without
        /// matching buttons, a loop bounded by it would step past the buttons that exist.
        /// </summary>
        private const int SHORTCUT_COUNT = 8;
        /// <summary>
        /// As a zero-based ListView column index, 7 selects the eighth column. The display order
        /// comes from the order in which the headers are added to the list view, not from the order
        /// of the field declarations, so check that order before changing this value.
        /// </summary>
        private const int CONNECTION_LV_WEIGHT_COLUMN = 7;
        /// <summary>
        /// Public and created empty with the form, so other types can append to it. List&lt;T&gt;
        /// is not synchronised, so every access must come from one thread at a time, such as the UI
        /// thread.
        /// </summary>
        public List<string> terminalLogBuffer = new List<string>();
        /// <summary>
        /// Starts true and is public, so other types can read or reset it.
        /// </summary>
        public bool terminalLogFirstSuccess = true;
        /// <summary>
        /// Starts false, giving handlers a flag to test before the form has finished loading.
        /// </summary>
        bool isLoaded = false;
        string swFullTitle = "";
        /// <summary>
        /// Created together with the form, so each MainForm owns one manager from construction
        /// onward and it is never null here.
        /// </summary>
        ConnectionManager connectionManager = new ConnectionManager();
        /// <summary>
        /// Null until a connection is selected; every tab treats null as "no device".
        /// </summary>
        Connection current_connection = null;
        /// <summary>
        /// Starts false. As a plain field it is not persisted, so it returns to false each time the
        /// form is created.
        /// </summary>
        private bool save_connections_list_to_registry = false;
        /// <summary>
        /// 96 dots per inch is the Windows baseline that counts as 100% scaling. A scale factor is
        /// the actual DPI divided by this value, so at 144 DPI the factor is 144 / 96 = 1.5,
        /// meaning 150%.
        /// </summary>
        public const float DPI_100pc = 96f;
        /// <summary>
        /// This is the standard WinForms designer container for non-visual components such as
        /// timers and dialogs created with it.
        /// </summary>
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem fileToolStripMenuItem;
        private ToolStripMenuItem exitToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem helpAboutToolStripMenuItem;
        /// <summary>
        /// A System.Windows.Forms.Timer raises Tick through the message loop on the UI thread. Its
        /// handler can therefore update controls directly, but a long handler blocks the window.
        /// </summary>
        private System.Windows.Forms.Timer terminalTimer;
        /// <summary>
        /// Like terminalTimer, this is a Windows Forms timer. Ticks are queued on the UI thread and
        /// never run in parallel with other UI code.
        /// </summary>
        private System.Windows.Forms.Timer pollingTimer;
        private TabPage tpFilters;
        /// <summary>
        /// This control and many others below are public, so code outside the form can read or
        /// change them directly. Renaming or removing any of them can break those callers as well
        /// as this form.
        /// </summary>
        public CheckBox cbSaveFiltersToNVM;
        public Button btnSendFilterValues;
        public Button btnReadFilterSettings;
        private Label label1;
        private Label label8;
        private Label label7;
        private TabPage tpCalibration;
        /// <summary>
        /// Public like most settings controls on the calibration tab. Its checked state is read
        /// wherever the calibration values are sent, so it needs no field of its own.
        /// </summary>
        public CheckBox cbSaveToNVM;
        public TextBox tbTAC;
        private Label label21;
        private Label lbCalSignalStable;
        public Label labelSignalStable;
        public TextBox tbNetWeight;
        private Label label17;
        public TextBox tbGrossWeight;
        private Label label18;
        public TextBox tbAdcSample;
        private Label label19;
        public Button btnSendCals;
        public Button btnReadCals;
        public Button btnSaveCals;
        public TextBox tbZC;
        private Label label15;
        public TextBox tbGC;
        private Label label16;
        public Button btnInstallationZero;
        public Button btnCalibrateGain;
        public Button btnCalibrateZero;
        public TextBox tbCG;
        public GroupBox gbEcal;
        public TextBox tbAgInc;
        public TextBox tbAgMv;
        private Label label10;
        public TextBox tbAZ;
        private Label labelAbsoluteZero;
        public Label labelAbsoluteGainChange2;
        public Label labelAbsoluteGainChange1;
        public Label labelAbsoluteZeroChange;
        private GroupBox groupBox7;
        public RadioButton rbMultiInterval;
        public RadioButton rbMultiRange;
        public Label labelMultirangeChange;
        /// <summary>
        /// One of several public check boxes on the calibration tab that other types can read.
        /// </summary>
        public CheckBox cbShowDp;
        public CheckBox cbRangeInfo;
        public NumericUpDown udWT;
        private Label labelWarmupTime;
        public TextBox tbCM3;
        private Label labelCM3;
        public TextBox tbCM2;
        private Label labelCM2;
        public TextBox tbCM1;
        private Label labelCM1;
        public TextBox tbCI;
        private Label labelCI;
        public ComboBox cbDS;
        private Label labelDS;
        public ComboBox cbDP;
        private Label labelDP;
        public Label labelDecimalPointChange;
        public Label labelStepSizeChange;
        public Label labelWarmupTimeChange;
        public Label labelMinOutputChange;
        public Label labelMaxOutputChange1;
        public Label labelMaxOutputChange2;
        public Label labelMaxOutputChange3;
        public Label labelOpFormatChange;
        public Label labelValueChanged;
        public Label labelChangeSymbol;
        public GroupBox gbTareOptions;
        public CheckBox cbClearPresetTare;
        public CheckBox cbTN;
        public CheckBox cbNegTare;
        public Label labelNvTareChange;
        public Label labelTareModeChange;
        private GroupBox gbCalZeroingOptions;
        private Label label12;
        public NumericUpDown udZT;
        public TextBox tbZR;
        private Label labelZeroRange;
        public TextBox tbZI;
        private Label labelInitialZero;
        private Label label9;
        public CheckBox cbZN;
        public Label labelNvZeroChange;
        public Label labelZeroTrackChange;
        public Label labelInitialZeroChange;
        public Label labelZeroRangeChange;
        private TabPage tpSerialTerminal;
        private GroupBox groupBox4;
        private ListView lvTerminalDevices;
        private ColumnHeader chDevType;
        private ColumnHeader chSerNum;
        private ColumnHeader chPortName;
        private ColumnHeader chAddr;
        private GroupBox groupBox2;
        private Button btnBrowse;
        private TextBox tbLogFileName;
        private CheckBox cbTerminalLog;
        private Button btnCopy;
        private CheckBox cbTimestamp;
        private CheckBox cbShowRequest;
        private CheckBox cbLineNumbers;
        private CheckBox cbPause;
        private Button btnTerminalClear;
        private ListBox lbTerminal;
        private GroupBox groupBox1;
        private NumericUpDown udTerminalMsgPeriod;
        private CheckBox cbPeriodic;
        private CheckBox cbClearSend;
        private Button btnTerminalTx;
        private TextBox tbTxMsg;
        private Label labelPeriod;
        private TabPage tpConnections;
        private GroupBox gbNewConnection;
        private Button btnConnect;
        private ComboBox cbConnectionType;
        private Label lbConnectionType;
        private ComboBox cbAddress;
        private Label lbConnectionAddress;
        private ComboBox cbSpeed;
        private ComboBox cbPort;
        /// <summary>
        /// Internal, so any type in the same assembly can write status text, but code outside the
        /// assembly cannot.
        /// </summary>
        internal ToolStripStatusLabel statusStripLabel;
        private StatusStrip statusStrip;
        /// <summary>
        /// A reusable file dialog held as a field, so the same instance keeps its last folder and
        /// file name between uses while the form exists.
        /// </summary>
        private SaveFileDialog logFileDialog;
        private GroupBox groupBox6;
        private Button btnAssignShortcuts;
        private Button btnSerialShortcut8;
        private Button btnSerialShortcut7;
        private Button btnSerialShortcut6;
        private Button btnSerialShortcut5;
        private Button btnSerialShortcut4;
        private Button btnSerialShortcut3;
        private Button btnSerialShortcut2;
        private Button btnSerialShortcut1;
        /// <summary>
        /// This open dialog and the save dialog on the next line are separate instances, so each
        /// remembers its own last path.
        /// </summary>
        private OpenFileDialog loadCalsDialog;
        private SaveFileDialog saveCalsDialog;
        private Button btnFindDevice;
        private TabPage tpSaveRestoreSettings;
        /// <summary>
        /// Public like the other save-to-NVM check boxes. There is one such check box per settings
        /// tab: cbSaveToNVM, cbSaveFiltersToNVM, cbComSettingsSaveToNVM,
        /// cbFillingSettingsSaveToNVM, cbTriggerSettingsSaveToNVM, cbSaveToNVM_TR2 and this one.
        /// </summary>
        public CheckBox ckb_Device_Save_To_NVM;
        private GroupBox groupBox12;
        private Button btnRemoveAll;
        private Button btnRemoveDevice;
        /// <summary>
        /// Holds the connections list. Its column headers are declared just below, and
        /// CONNECTION_LV_WEIGHT_COLUMN indexes one of its columns.
        /// </summary>
        private ListView lvConnections;
        private ColumnHeader chDeviceType;
        private ColumnHeader chSerialNum;
        private ColumnHeader chFirmwareVersion;
        private ColumnHeader chPort;
        private ColumnHeader chAddress;
        private ColumnHeader chNetWeight;
        private ColumnHeader chBusSpeed;
        public ComboBox cbFilterType;
        public Label labelFilterModeChange;
        public Label labelFilterLevelChange;
        public Label labelUpdateRateChange;
        public ComboBox cbUpdateRate;
        private TabPage tpCommsSettings;
        private Label lbBaudRate;
        private Label lbAddress;
        private Label lbTxDelay;
        private Label lbDuplex;
        public Label lbBaudRateChange;
        public Label lbAddressChange;
        public Label lbDuplexChange;
        public Label lbTxDelayChange;
        private Label lbRS485TermResistor;
        private Label lbRS485BiasResistor;
        public Label lbRS485TermResistorChange;
        public Label lbRS485BiasResistorChange;
        public Label lbCANbusAddressChange;
        public Label lbCANbusTermResistorChange;
        public Label lbCANbusSpeedChange;
        private Label lbCANbusSpeed;
        private Label lbCANbusAddress;
        private Label lbSyncMode;
        public Label lbSyncModeChange;
        public Label lbSyncFreqChange;
        public CheckBox cbComSettingsSaveToNVM;
        /// <summary>
        /// Public, so code outside the form can read or switch the selected tab.
        /// </summary>
        public TabControl tabControl;
        public Button btnSendComSettings;
        public ComboBox cbBaudRate;
        public NumericUpDown udAddress;
        public NumericUpDown udTxDelay;
        public ComboBox cbDuplex;
        public ComboBox cbRS485TermResistor;
        public ComboBox cbRS485BiasResistor;
        public ComboBox cbCANbusTermResistor;
        public ComboBox cbCANbusSpeed;
        public NumericUpDown udCANbusAddress;
        public NumericUpDown udSyncFreq;
        public ComboBox cbSyncMode;
        private TabPage tpTriggerSettings;
        public NumericUpDown ud_ReTrig_TT;
        private Label lb_ReTrig_TT;
        public NumericUpDown ud_ReTrig_TS;
        public Label lb_ReTrig_TT_Change;
        private Label lb_ReTrig_TS;
        public NumericUpDown ud_ReTrig_DT;
        private Label lb_ReTrig_DT;
        public NumericUpDown ud_ReTrig_RW;
        public Label lb_ReTrig_DT_Change;
        public Label lb_ReTrig_RW_Change;
        public NumericUpDown ud_ReTrig_HT;
        public NumericUpDown ud_ReTrig_TI;
        private Label lb_ReTrig_HT;
        public NumericUpDown ud_ReTrig_TW;
        private Label lb_ReTrig_TI;
        public Label lb_ReTrig_TW_Change;
        private Label lb_ReTrig_TW;
        public Label lb_ReTrig_TI_Change;
        public Label lb_ReTrig_HT_Change;
        public Label lb_ReTrig_TS_Change;
        public NumericUpDown ud_Trig_MT;
        public NumericUpDown ud_Trig_SD;
        private Label lb_Trig_MT;
        public NumericUpDown ud_Trig_TL;
        private Label lb_Trig_SD;
        public Label lb_Trig_TL_Change;
        private Label lb_Trig_TL;
        private Label lb_Trig_TE;
        public ComboBox cb_Trig_TE;
        public Label lb_Trig_MT_Change;
        public Label lb_Trig_TE_Change;
        public Label lb_Trig_SD_Change;
        private TabPage tpFilling;
        public Button btnSendFillingSettings;
        public CheckBox cbFillingSettingsSaveToNVM;
        public Label labelAbsoluteGainIncs;
        private TabPage tpCanTerminal;
        private GroupBox gbCanManualShortcuts;
        private Button btnCanTermAssign;
        private Button btnCanTermShort8;
        private Button btnCanTermShort7;
        private Button btnCanTermShort6;
        private Button btnCanTermShort5;
        private Button btnCanTermShort4;
        private Button btnCanTermShort3;
        private Button btnCanTermShort2;
        private Button btnCanTermShort1;
        private GroupBox gbCanManualResponse;
        private Button btnCanTermCopy;
        private Button btnCanTermClear;
        private GroupBox gbCanManualTargetDevice;
        private ListView lvCanTermDevices;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private GroupBox grbCANTerminalCommands;
        public ListBox lbCanOpenCmds;
        public CheckBox cbCanTermLog;
        public CheckBox cbCanTermTimestamp;
        public CheckBox cbCanTermShowCmd;
        public CheckBox cbCanTermLineNums;
        public ListBox lbCanOpenTerm;
        private GroupBox gbCanManualSend;
        private Button btnCanManualSend;
        public TextBox tbCanManualData;
        private Label label11;
        public TextBox tbCanManualId;
        private Label lbCanManualId;
        public TextBox tbCanWriteData;
        private Label label13;
        public Button btnCanTermWrite;
        public TextBox tbCanTermFileName;
        public Button btnCanTermBrowse;
        private Label lbMotionDetectionSigStab;
        public Label lbMotionDetectionSignalStable;
        public NumericUpDown udNR;
        public NumericUpDown udNT;
        private Label lbNR;
        public Label lbNR_Change;
        private Label lbNT;
        public Label lbNT_Change;
        private TabPage tpWeighing;
        private Label label23;
        private Label lbWeighTareDesc;
        private Label label26;
        private Label lbExpectedFilterSPS;
        private Label label27;
        public TextBox tbFilterDetails;
        public TextBox tbExpectedSPS;
        public GroupBox gbMotionDetection;
        public GroupBox gbFilter;
        public GroupBox gbSerialComs;
        public GroupBox gbRS485Resistors;
        public GroupBox gbCANbus;
        public GroupBox gbEM100A_Sync;
        public Button btnReadComSettings;
        public GroupBox gbRetriggerSettings;
        public GroupBox gbTriggerSettings;
        public Button btnReadFillingSettings;
        public GroupBox gbFillingSettings;
        public Label labelGross;
        public Label lbWeighTare;
        public Label labelNet;
        public GroupBox gbCalScaleStatus;
        public GroupBox gbCalScale;
        public GroupBox gbWeighing;
        public Button btnResetTare;
        public Button btnSetTare;
        public Button btnResetZero;
        public Button btnSetZero;
        private Label label22;
        private Label label31;
        private Label label37;
        private GroupBox groupBox8;
        private Label label45;
        private Label label44;
        public NumericUpDown udPD11;
        private Label lbPD11;
        public NumericUpDown udPD10;
        private Label lbPD10;
        public NumericUpDown udPD9;
        private Label lbPD9;
        public NumericUpDown udPD8;
        private Label lbPD8;
        public Label lbPD11Change;
        public Label lbPD10Change;
        public NumericUpDown udPD15;
        public Label lbPD9Change;
        private Label lbPD15;
        public Label lbPD8Change;
        public NumericUpDown udPD14;
        private Label lbPD14;
        public Label lbPD15Change;
        public NumericUpDown udPD13;
        public Label lbPD14Change;
        private Label lbPD13;
        public Label lbPD13Change;
        public NumericUpDown udPD12;
        private Label lbPD12;
        public Label lbPD12Change;
        private GroupBox groupBox3;
        private Label label43;
        private Label label42;
        private Label label41;
        private Label label40;
        private Label label39;
        private Label label38;
        private Label lbPD1_Prefill2;
        private Label lbPD1_Prefill1;
        public ComboBox cbPD1_Prefill2;
        public ComboBox cbPD1_Prefill1;
        public Label lbPD1_Prefill1_Change;
        public NumericUpDown udPD7;
        private Label lbPD7;
        public NumericUpDown udPD6;
        private Label lbPD6;
        public NumericUpDown udPD5;
        private Label lbPD5;
        public Label lbPD7Change;
        public NumericUpDown udPD4;
        public Label lbPD6Change;
        private Label lbPD4;
        public NumericUpDown udPD3;
        public Label lbPD4Change;
        private Label lbPD3;
        public NumericUpDown udPD2;
        private Label lbPD2;
        public Label lbPD2Change;
        public Label lbPD3Change;
        public Label lbPD5Change;
        private GroupBox groupBox18;
        private Label label48;
        private Label label47;
        private Label label46;
        public NumericUpDown udPD21;
        private Label lbPD21;
        public NumericUpDown udPD20;
        private Label lbPD20;
        public NumericUpDown udPD19;
        private Label lbPD19;
        public NumericUpDown udPD18;
        private Label lbPD18;
        public NumericUpDown udPD17;
        private Label lbPD17;
        public Label lbPD21Change;
        public NumericUpDown udPD16;
        public Label lbPD20Change;
        private Label lbPD16;
        public Label lbPD19Change;
        public Label lbPD18Change;
        public Label lbPD17Change;
        public Label lbPD16Change;
        private Panel pnFiltersSave;
        private Panel pnFillingSave;
        private Panel pnComsSave;
        private Panel pnTriggerSave;
        /// <summary>
        /// Unlike the save-to-NVM check boxes of the other settings tabs, this one and the two
        /// trigger buttons after it are private, so only this class can use them.
        /// </summary>
        private CheckBox cbTriggerSettingsSaveToNVM;
        private Button btnReadTriggerSettings;
        private Button btnSendTriggerSettings;
        private TextBox tbPortOrBus;
        private TextBox tbBusSpeed;
        private GroupBox gbCalData;
        private Label label51;
        private Label label50;
        private Label label5;
        private Label label52;
        private Label label53;
        private Label lbUnderOver;
        public CheckBox cbEnableCalibration;
        private Panel pnCalSave;
        /// <summary>
        /// Public, unlike most other tab pages, so code outside the form can refer to the real-time
        /// chart page.
        /// </summary>
        public TabPage tpRealTimeChart;
        private Panel panel1;
        private TabControl tabControlRealTimeChart;
        private TabPage tpRealTimeChartSetup;
        private TabPage tpRealTimeChartPrint;
        private Label lbPhysicalConnection;
        private ComboBox cbPhysicalConnection;
        /// <summary>
        /// This header is declared apart from the other lvConnections headers above it. The column
        /// index of each header depends on the order of insertion, not on where the field sits.
        /// </summary>
        private ColumnHeader chStatus;
        private GroupBox groupBox19;
        private RadioButton rbPollADCsamples;
        private RadioButton rbPollGross;
        private RadioButton rbPollNet;
        private RadioButton rbPollOff;
        private GroupBox gbCh1ChartSetup;
        private GroupBox gbCh1Yaxis;
        private NumericUpDown udCh1YAxisMax;
        private NumericUpDown udCh1YAxisMin;
        private Label label56;
        private Label lbCh1StreamingMode;
        private TextBox tbCh1SPS;
        private TextBox tbCh1Reading;
        private GroupBox gbCh4ChartSetup;
        private GroupBox gbCh4Yaxis;
        private NumericUpDown udCh4YAxisMax;
        private NumericUpDown udCh4YAxisMin;
        private Label label59;
        private Label lbCh4StreamingMode;
        private TextBox tbCh4SPS;
        private TextBox tbCh4Reading;
        private GroupBox gbCh3ChartSetup;
        private GroupBox gbCh3Yaxis;
        private NumericUpDown udCh3YAxisMax;
        private NumericUpDown udCh3YAxisMin;
        private Label label58;
        private Label lbCh3StreamingMode;
        private TextBox tbCh3SPS;
        private TextBox tbCh3Reading;
        private GroupBox gbCh2ChartSetup;
        private GroupBox gbCh2Yaxis;
        private NumericUpDown udCh2YAxisMax;
        private NumericUpDown udCh2YAxisMin;
        private Label label57;
        private Label lbCh2StreamingMode;
        private TextBox tbCh2SPS;
        private TextBox tbCh2Reading;
        private Panel panelChart;
        private GroupBox gbChartImage;
        private CheckBox cbShowVerticalCursor;
        private Button btCopy;
        private Button btPrint;
        private Button btSave;
        private CheckBox cbKeepOldSeriesData;
        private CheckBox cbSingleYaxis;
        private CheckBox cbYaxisAutoFit;
        private ComboBox cbYaxisLayout;
        private GroupBox gbXaxis;
        private CheckBox cbChXaxisShow;
        private Label label60;
        private NumericUpDown udXaxisRangeMax;
        private GroupBox gbChartReadingsSelection;
        private Button btChartStartStreaming;
        private Button btChartStop;
        private ComboBox cmbXaxisTimeBase;
        private Button btnMoveDeviceDownList;
        private Button btnMoveDeviceUpList;
        private CheckBox ckbChartUseTrigger;
        private GroupBox gbChartTrigger;
        private ComboBox cbxChartTriggerStop;
        private ComboBox cbxChartTriggerStart;
        private ComboBox cbxChartTriggerChan;
        private Label label61;
        private Label label62;
        private NumericUpDown udChartTriggerStopValue;
        private NumericUpDown udChartTriggerStartValue;
        private Label lbChartYaxis;
        private Label lbChartXaxis;
        private TabPage tpRealTimeChartGeneral;
        private TextBox tbChartTitle;
        private Label lbChartTitle;
        private Button btChartTitleClear;
        private CheckBox ckbChartChan4Enabled;
        private CheckBox ckbChartChan3Enabled;
        private CheckBox ckbChartChan2Enabled;
        private CheckBox ckbChartChan1Enabled;
        private ComboBox cmbSampleRate;
        private Label lbSampleEvery;
        private Label lbSampleRateWarning;
        private GroupBox gbChartSaveToFileSetup;
        private Button btChartSaveReadingsToFile;
        private Label lbChartDirectory;
        private Label lbChartFilename;
        private TextBox tbChartDirectory;
        private TextBox tbChartFilename;
        private Button btChartFileOpen;
        private Button btChartFileNew;
        private GroupBox gbChartFileSaveSeries;
        private RadioButton rbChartFileAutoCreate;
        private RadioButton rbChartFileOverWrite;
        private Label lbChartFileSeperatorChar;
        private TextBox tbChartFileSeperatorChar;
        private CheckBox ckbChartFileIncludeHeader;
        private GroupBox gbChartFileSaveWhen;
        private RadioButton rbChartFileSaveOnStopButton;
        private RadioButton rbChartFileSaveUserDefined;
        private GroupBox gbChartSaveToFile;
        private TextBox tbChartSaveFileStatus;
        private CheckBox ckbChartSaveEnable;
        private Panel pnlChartStartStop;
        /// <summary>
        /// Holds separate new-connection pages, and each page has its own connection-type, port and
        /// speed controls. Code has to read the set that belongs to the selected page, because the
        /// TR2 controls are distinct objects from the ones above.
        /// </summary>
        private TabControl tabControlNewDevice;
        private TabPage tabPageDeviceEM100;
        private TabPage tabPageDeviceTR2Catalog;
        private ComboBox cbSpeedTR2;
        private ComboBox cbPortTR2;
        private ComboBox cbConnectionTypeTR2;
        private TextBox tbBusSpeedTR2;
        private TextBox tbPortOrBusTR2;
        private Label lbConnectionTypeTR2;
        private TabPage tpCalibrationTR2;
        public GroupBox gbCalScaleStatusTR2;
        private Label lbCalSignalStableTR2;
        public Label lbSignalStableTR2;
        public TextBox tbNetWeightTR2;
        private Label lbNetWeightTR2;
        public TextBox tbGrossWeightTR2;
        private Label lbGrossWeightTR2;
        public TextBox tbAdcSampleTR2;
        private Label lbUnderOverTR2;
        private Label lbAdcSampleTR2;
        private Panel pnCalSaveTR2;
        public Button btnSendCalsTR2;
        public CheckBox cbSaveToNVM_TR2;
        public Button btnReadCalsTR2;
        private GroupBox gbCalZeroingOptionsTR2;
        private Label lbZR_TR2;
        private Label lbZI_TR2;
        public Label lbZIchange_TR2;
        public Label lbZRchange_TR2;
        private GroupBox gbCalDataTR2;
        private Label lbTAC_TR2;
        public TextBox tbCE_TR2;
        public TextBox tbZC_TR2;
        public TextBox tbGC_TR2;
        private Label lbZC_TR2;
        private Label lbGC_TR2;
        public GroupBox gbCalScaleTR2;
        private Label lbCalGainTR2;
        private Label lbSaveCal_TR2;
        private Label lbCW_TR2;
        private Label lbCalZeroTR2;
        public Button btnSaveCal_TR2;
        public Button btnCalGainTR2;
        public Button btnCalZeroTR2;
        public TextBox tbCW_TR2;
        public CheckBox cbEnableCalibrationTR2;
        private Label lbCM_TR2;
        private Label lbCI_TR2;
        public Label lbCIchange_TR2;
        public Label lbCMchange_TR2;
        public GroupBox gbFilterMotionTR2;
        public ComboBox cmbFL_TR2;
        public Label lbFLchange_TR2;
        private Label lbUR_TR2;
        private Label lbFL_TR2;
        public Label lbURchange_TR2;
        private Label lbNR_TR2;
        public Label lbNRchange_TR2;
        private Label lbNT_TR2;
        public Label lbNTchange_TR2;
        private GroupBox gbXYZ_TR2;
        public TextBox tbTC_TR2;
        private Label lbTC_TR2;
        public TextBox tbTV_TR2;
        private Label lbTV_TR2;
        private GroupBox groupBox21;
        private Label lbGV_TR2;
        private Label lbGF_TR2;
        public Label lbGVchange_TR2;
        public Label lbGFchange_TR2;
        public Label lbValueChangedTR2;
        public Label lbValueChangedSymbolTR2;
        public TextBox tbCM_TR2;
        public TextBox tbUR_TR2;
        public TextBox tbNT_TR2;
        public TextBox tbNR_TR2;
        public TextBox tbZR_TR2;
        public TextBox tbZI_TR2;
        public TextBox tbGV_TR2;
        public TextBox tbGF_TR2;
        public TextBox tbCI_TR2;
        private Button btChartADCTakeNet;
        private CheckBox ckbChartADCNetMode;
        private TextBox tbChartErrorLog;
        private Label lbChartErrorLog;
        public CheckBox ckbEGDG_TR2;
        public GroupBox gbGravitySettingsTR2;
        public Label lbGravCompChange_TR2;
        private Label LbUD_TR2;
        private Label lbNS2_TR2;
        private Label lbLC_TR2;
        public Label lbUDchange_TR2;
        public Label lbNS2change_TR2;
        public Label lbLCchange_TR2;
        public ComboBox cmbNS2_TR2;
        public TextBox tbLC_TR2;
        /// <summary>
        /// A MaskedTextBox enforces its mask as the user types. Text read from it can still contain
        /// prompt or literal characters unless its mask settings exclude them.
        /// </summary>
        public MaskedTextBox mtbUD_TR2;
        public Label lbUD3change_TR2;
        public Label lbUD2change_TR2;
        public Label lbUD1change_TR2;
        private TabControl tabContModelWeighingOptions;
        private TabPage tpEM100WeighingOptions;
        private TabPage tpTR2WeighingOptions;
        public CheckBox ckbEM_TR2;
        public CheckBox ckbCalMode_TR2;
        public Button btnCanTermRead;
        private Label lbCanManualRTR;
        public CheckBox ckbCanManualRTR;
        public TextBox tbZT_TR2;
        private Label lbZT_TR2;
        public Label lbZTchange_TR2;
        private Button btDout2_Off;
        private Button btDout2_On;
        private Button btDout1_On;
        private Button btDout1_Off;
        private Label lbDout2;
        private Label lbDout1;
        private GroupBox gbEM100_SaveRestore;
        private CheckBox ckb_EM100_6_CAN_Params;
        private CheckBox ckb_EM100_5_SerialComms_Params;
        private CheckBox ckb_EM100_4_SetPoint_Params;
        private CheckBox ckb_EM100_3_eCal_Params;
        private CheckBox ckb_EM100_2_Motion_Params;
        private CheckBox ckb_EM100_1_Cal_Params;
        private CheckBox ckb_EM100F_Filling_Params;
        private CheckBox ckb_EM100A_Sync_Params;
        private CheckBox ckb_EM100C_ReTrigger_Params;
        private CheckBox ckb_EM100_7_Trigger_Params;
        private Label lbDeviceRead;
        private Button btnFileBrowse;
        private Button btnDeviceRead;
        private TextBox txbFileNameRead;
        private ComboBox cmbDeviceRead;
        private Label lbFileRead;
        private Button btnFileSaveAs;
        private Button btnDeviceWrite;
        private ComboBox cmbDeviceWrite;
        private Label lbFileWrite;
        private Label lbDeviceWrite;
        private TextBox txbScriptText;
        private TextBox txbReadFrom;
        private Label lbReadFrom;
        private TabControl tabControlSaveRestore;
        private TabPage tpEM100SaveRestore;
        private TabPage tpTR2CatalogSaveRestore;
        /// <summary>
        /// A select-all check box for the save/restore parameter check boxes listed just above.
        /// ckb_TR2_Select_All plays the same role for the TR2 group.
        /// </summary>
        private CheckBox ckb_EM100_Select_All;
        private TabControl tabControlSaveRestoreLogs;
        private TabPage tabPageSaveRestoreScript;
        private TabPage tabPageSaveRestoreErrors;
        private TextBox txbScriptErrorText;
        private TabPage tabPageSaveRestoreParamsWritten;
        private TextBox tbParamsWrittenLog;
        private Label label6;
        private Label label3;
        private CheckBox ckb_TR2_UserData_Params;
        private CheckBox ckb_TR2_LoadcellMinCurrent_Params;
        private CheckBox ckb_TR2_CANbus_Params;
        private CheckBox ckb_TR2_Gravity_Params;
        private CheckBox ckb_TR2_2_Motion_Params;
        private CheckBox ckb_TR2_Select_All;
        private CheckBox ckb_TR2_1_Cal_Params;
        private GroupBox gbTR2_SaveRestore;
        private GroupBox gbSetPointSettings;
        private GroupBox gbSetPoint1Settings;
        private Label lbHysteresisPointH0;
        private Label lbSetPointS0;
        private Label lbSetPointSourceA0;
        public Label lbHysteresisPointH0_Change;
        public Label lbSetPointSourceA0_Change;
        public Label lbSetPointS0_Change;
        private GroupBox gbSetPoint2Settings;
        private Label lbHysteresisPointH1;
        private Label lbSetPointS1;
        private Label lbSetPointSourceA1;
        public Label lbHysteresisPointH1_Change;
        public Label lbSetPointSourceA1_Change;
        public Label lbSetPointS1_Change;
        private Label lbSetPointHT;
        public Label lbSetPointHT_Change;
        public NumericUpDown udHysteresisPointH1;
        public NumericUpDown udSetPointS1;
        public ComboBox cbSetPointSourceA1;
        public NumericUpDown udHysteresisPointH0;
        public NumericUpDown udSetPointS0;
        public ComboBox cbSetPointSourceA0;
        public NumericUpDown udSetPointHT;
        private GroupBox gbEM100CalGeneral;
        private Label label14;
        public Label lbEM100OF;
        private Label lbSP;
        public Panel pnlTareOptions;
        public Label lbSPchange;
        /// <summary>
        /// Masked like mtbUD_TR2, so the same care applies when its Text is read back.
        /// </summary>
        public MaskedTextBox mtbSP;
        private Button btnCanTermDispInfo;
        public CheckBox cbCanopenTermSpecifier;
        private Panel panel2;
        private Label lblStatusB7;
        private Label lblStatusB6;
        private Label lblStatusB5;
        private Label lblStatusB4;
        private Label lblStatusB2;
        private Label lblStatusB1;
        private Label lblStatusB3;
        /// <summary>
        /// lblStatusB0 to lblStatusB7 and lblSignalB0 to lblSignalB7 are eight labels each. The
        /// status labels are private and the signal labels public, so only the signal set can be
        /// written from other types.
        /// </summary>
        private Label lblStatusB0;
        public Label lblSignalB0;
        public Label lblSignalB7;
        public Label lblSignalB6;
        public Label lblSignalB5;
        public Label lblSignalB4;
        public Label lblSignalB3;
        public Label lblSignalB2;
        public Label lblSignalB1;
        private Label label2;
        public Label lbCM1_1pc;
        private Label lbCGhint;
        private CheckBox cbIZ;
        private RadioButton rbPollmVV;
        private RadioButton rbDisplaymVV;
        public RadioButton rbDisplayTare;
        public Label lbAGmVV;
        public Label lbAZmVV;
        public Label lbAGdivisions;
        private CheckBox cbEnableEcal;
        private ComboBox cmbChartStreamMode;
        /// <summary>
        /// Holds the calibration values behind the calibration tab and is null until assigned.
        /// someCalsChanged on the next line is its dirty flag.
        /// </summary>
        private Calibrations cals;
        /// <summary>
        /// Starts false. It is the flag that records whether a calibration value has been edited
        /// since the values were last read or sent.
        /// </summary>
        private bool someCalsChanged;
        /// <summary>
        /// Holds the comms settings shown on the comms tab and is null until assigned. It pairs
        /// with commsSettingsChanged.
        /// </summary>
        private CommSettings commsettings;
        private bool commsSettingsChanged;
        /// <summary>
        /// Starts at 0. As an int index it can only select an entry once it has been brought into
        /// the range of whatever it indexes.
        /// </summary>
        private int polling_index;
        /// <summary>
        /// Holds the filling-tab settings; it is null until assigned and pairs with
        /// fillingSettingsChanged.
        /// </summary>
        private FillingSettings fillingSettings;
        private bool fillingSettingsChanged;
        /// <summary>
        /// Holds the filter-tab settings; it is null until assigned and pairs with filtersChanged.
        /// </summary>
        private Filters filters;
        private bool filtersChanged;
        /// <summary>
        /// Starts false. Together with chart being null at start, it lets code tell whether chart
        /// set-up has run.
        /// </summary>
        private bool isChartInitialised;
        /// <summary>
        /// An enum field defaults to the member whose value is 0, so this holds that member until
        /// the first assignment.
        /// </summary>
        private xaxis_timebase lastXaxisTimeBase;
        /// <summary>
        /// This is also a System.Timers.Timer on this form, so its Elapsed handler runs on the UI
        /// thread too and writes to controls such as the SPS text boxes directly.
        /// </summary>
        private System.Timers.Timer Tmr_Chart_Weight_SPS_Readings;
        /// <summary>
        /// Defaults to 0, so a limit test against it passes any non-negative count until it is set.
        /// </summary>
        private int chart_sps_lower_limit;
        /// <summary>
        /// Defaults to 0. As an int counter it wraps to a negative value if it is incremented past
        /// int.MaxValue, because unchecked arithmetic is the C# default.
        /// </summary>
        private int weight_readings_count;
        /// <summary>
        /// Defaults to 0 like weight_readings_count. With both at zero, nothing separates the two
        /// until one of them is assigned.
        /// </summary>
        private int weight_readings_reload_count;
        /// <summary>
        /// Public and null until created. Other types that reach it through the form must allow for
        /// null.
        /// </summary>
        public TR2_Save_Restore TR2_save_restore;
        public EM100_Save_Restore EM100_save_restore;
        /// <summary>
        /// Public and null until assigned, like the two device-specific save/restore fields above
        /// it.
        /// </summary>
        public Save_Restore save_restore;
        /// <summary>
        /// Null until a CAN terminal object is created. can_TR2_Terminal on the next line is a
        /// separate object, so code must pick the one that matches the device family.
        /// </summary>
        private CANOpenTerminal canOpenTerminal;
        private CAN_TR2_Terminal can_TR2_Terminal;
        /// <summary>
        /// An enum defaulting to its 0-valued member, which it keeps until a CAN terminal device is
        /// chosen.
        /// </summary>
        private DeviceFamily can_terminal_deviceFamily;
        /// <summary>
        /// Starts at 0 and counts clicks on lvCanTermDevices. As an int it would wrap after
        /// int.MaxValue increments.
        /// </summary>
        private int nof_lvCanTermDevices_clicks;
        /// <summary>
        /// Public and not initialised here, so it is null until a list is assigned. Each tuple ties
        /// a shortcut button to a string and a MsgIndex, and its length is meant to match
        /// SHORTCUT_COUNT.
        /// </summary>
        public List<Tuple<Button, string, MsgIndex>> canShortcuts;
        /// <summary>
        /// Null until assigned, so code that sends a periodic message must not assume it holds
        /// text.
        /// </summary>
        private string periodicMsgStr;
        /// <summary>
        /// Defaults to 0. A Windows Forms timer rejects an Interval below 1, so this must be
        /// positive before it is copied into a timer interval.
        /// </summary>
        private int TerminalMsgPeriod;
        /// <summary>
        /// A third Windows Forms timer, so its Tick also runs on the UI thread. Code there can
        /// safely read terminalLogBuffer without locking against other UI-thread code.
        /// </summary>
        private System.Windows.Forms.Timer terminalLogTimer;
        /// <summary>
        /// Starts at 0 and counts clicks on lvTerminalDevices, the serial terminal counterpart of
        /// nof_lvCanTermDevices_clicks.
        /// </summary>
        private int nof_lvTerminalDevices_clicks;
        /// <summary>
        /// Public and null until assigned. Each tuple pairs a serial shortcut button with two
        /// strings, and REG_KEY_SHORTCUT_DESC and REG_KEY_SHORTCUT_MSG are two value names under
        /// which shortcut strings can be stored.
        /// </summary>
        public List<Tuple<Button, string, string>> serialShortcuts;
        /// <summary>
        /// Holds the trigger-tab settings; it is null until assigned and pairs with
        /// triggerSettingsChanged.
        /// </summary>
        private TriggerSettings triggerSettings;
        private bool triggerSettingsChanged;
        /// <summary>
        /// Null until a Weighing object is assigned. Many calibration and weighing controls are
        /// public so that other types can read or write them.
        /// </summary>
        private Weighing weighingScreen;
        /// <summary>
        /// Starts false and gives a flag alongside tab_entered for tracking whether a page's Enter
        /// work has already run.
        /// </summary>
        private bool tab_enter_done;
        /// <summary>
        /// The settings page whose Enter has run for this visit: Mono raises a page's Enter again
        /// when focus moves inside it, and Leave events of other pages may arrive late.
        /// </summary>
        private TabPage tab_entered;
        /// <summary>
        /// These registry paths carry no hive prefix, so they are relative to whichever root key
        /// they are opened under. Each \\ in the literal is one backslash in the path.
        /// </summary>
        private const string REG_KEY_ZENRIVEX = "SOFTWARE\\Fensaren UK Ltd.\\Fensaren Device Configurator";
        /// <summary>
        /// This is the root path from the line above plus \Connections, written out in full rather
        /// than built from it. If the root path changes, all six path constants must change
        /// together.
        /// </summary>
        private const string REG_KEY_ZENRIVEX_CONNECTIONS = "SOFTWARE\\Fensaren UK Ltd.\\Fensaren Device Configurator\\Connections";
        /// <summary>
        /// This is the root path plus \EM100. The key on the next line and the two Terminal keys
        /// below follow the same pattern.
        /// </summary>
        private const string REG_KEY_ZENRIVEX_EM100 = "SOFTWARE\\Fensaren UK Ltd.\\Fensaren Device Configurator\\EM100";
        private const string REG_KEY_ZENRIVEX_TR2 = "SOFTWARE\\Fensaren UK Ltd.\\Fensaren Device Configurator\\TR2";
        /// <summary>
        /// This is the EM100 path plus \Terminal. Its last segment equals REG_TERMINAL_SUBKEY, so
        /// opening that subkey under the EM100 key reaches the same key.
        /// </summary>
        private const string REG_KEY_ZENRIVEX_EM100_TERMINAL = "SOFTWARE\\Fensaren UK Ltd.\\Fensaren Device Configurator\\EM100\\Terminal";
        /// <summary>
        /// This is the TR2 path plus \Terminal, the TR2 counterpart of the EM100 terminal key.
        /// </summary>
        private const string REG_KEY_ZENRIVEX_TR2_TERMINAL = "SOFTWARE\\Fensaren UK Ltd.\\Fensaren Device Configurator\\TR2\\Terminal";
        /// <summary>
        /// This and the next four are value names for the window's position, size and maximised
        /// state. Renaming any of the strings means values saved under the old name are no longer
        /// found.
        /// </summary>
        private const string REG_KEY_TOP = "Top";
        private const string REG_KEY_LEFT = "Left";
        private const string REG_KEY_HEIGHT = "Height";
        private const string REG_KEY_WIDTH = "Width";
        private const string REG_KEY_MAXIMISED = "Maximised";
        /// <summary>
        /// Equals the last segment of REG_KEY_ZENRIVEX_CONNECTIONS, so opening it under the root
        /// key reaches the same key as the full path.
        /// </summary>
        private const string REG_CONNECTIONS_SUBKEY = "Connections";
        private const string REG_TERMINAL_SUBKEY = "Terminal";
        /// <summary>
        /// This subkey and the next are separate, so serial and CAN shortcuts are stored in
        /// different keys and cannot overwrite each other.
        /// </summary>
        private const string REG_SERIAL_SHORTCUTS_SUBKEY = "SerialShortcuts";
        private const string REG_CAN_SHORTCUTS_SUBKEY = "CANShortcuts";
        /// <summary>
        /// The stored value name differs in form from the constant's name. Code must use the
        /// constant, and changing the string orphans any value already saved under the old name.
        /// </summary>
        private const string REG_KEY_TERMINAL_MSG_PERIOD = "Period_msec";
        private const string REG_KEY_TERMINAL_CLEAR_CMD_BOX = "ClearCmdBox";
        private const string REG_KEY_TERMINAL_SHOW_LINE_NUMBERS = "ShowLineNumbers";
        private const string REG_KEY_TERMINAL_TIMESTAMP = "ShowTimestamp";
        private const string REG_KEY_TERMINAL_SHOW_CMD = "ShowCmd";
        private const string REG_KEY_TERMINAL_LOG_NAME = "LogFilename";
        /// <summary>
        /// Here the constant's name and the stored value name also differ. The string, not the
        /// identifier, is what is written to the registry.
        /// </summary>
        private const string REG_KEY_TERMINAL_TX_MSG = "LogTxMsg";
        private const string REG_KEY_TERMINAL_CAN_MANUAL_MSG_ID = "CANManualMsgID";
        private const string REG_KEY_TERMINAL_CAN_MANUAL_MSG_DATA = "CANManualMsgData";
        /// <summary>
        /// Another value name under a terminal key. Like the other value names, only its string
        /// matters to data that has already been stored.
        /// </summary>
        private const string REG_KEY_TERMINAL_CAN_MANUAL_RTR = "CAN_RTR";
        /// <summary>
        /// These five value names describe a saved connection: its info, type, port, speed and
        /// address. Code that reads and writes connections has to use the same names for the
        /// entries to match.
        /// </summary>
        private const string REG_KEY_CNX_DEVICE_INFO = "ConnectionsInfo";
        private const string REG_KEY_CNX_TYPE = "ConnectionsType";
        private const string REG_KEY_CNX_PORT = "ConnectionsPort";
        private const string REG_KEY_CNX_SPEED = "ConnectionsSpeed";
        private const string REG_KEY_CNX_ADDR = "ConnectionsAddr";
        /// <summary>
        /// The three shortcut value names in this group hold a description, an id and a message
        /// string for each stored shortcut.
        /// </summary>
        private const string REG_KEY_SHORTCUT_DESC = "ShortcutDescription";
        private const string REG_KEY_SHORTCUT_ID = "ShortcutId";
        private const string REG_KEY_SHORTCUT_MSG = "ShortcutMsg";
        /// <summary>
        /// Public string constants, so other types can compare against the same text. This one and
        /// the next differ only in their suffix.
        /// </summary>
        public const string AG_ABS_GAIN_MVV = "AG_mVV";
        public const string AG_ABS_GAIN_INC = "AG_d";
        /// <summary>
        /// Null until assigned. It is separate from cals, so the TR2 calibration tab and the other
        /// calibration tab keep their values in different objects.
        /// </summary>
        private Calibrations_TR2 cals_tr2;
    }
}
