/*
 * Main window form of the program, written as a partial class, holding state that other code
 * reaches through the static GInstance reference: docked views, market-watch dictionaries,
 * contract tables, column-visibility lists, chart paths and the menu and toolbar commands created
 * by the designer. The constructor builds the designer components first, then configures the dock
 * manager's document tabs and wires four document-manager events. It also subscribes StartPiBridge
 * to ReceivedPiBridgeStatus, so a status raised through OnReceivedPiBridgeStatusFromQ reaches that
 * method. Idle time comes from the Win32 GetLastInputInfo call. Contracts are found by a two-level
 * lookup in ContractDictionary, by exchange and then by token.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using GALNOTIA.Forms;
using PriceUpdate = GALNOTIA.ctlData.PriceUpdate;
using GALNOTIA.DataFeed;
using GALNOTIA.User_Controls;
using M4.Properties;
using Newtonsoft.Json;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Ray;
using Application = System.Windows.Forms.Application;
using Bitmap = System.Drawing.Bitmap;
using Button = Nevron.UI.WinForm.Controls.NButton;
using ComboBox = Nevron.UI.WinForm.Controls.NComboBox;
using Control = System.Windows.Forms.Control;
using DataGrid = Nevron.UI.WinForm.Controls.NDataGrid;
using DragEventArgs = System.Windows.Forms.DragEventArgs;
using ImageList = System.Windows.Forms.ImageList;
using Label = System.Windows.Forms.Label;
using Point = System.Drawing.Point;
using Rectangle = System.Drawing.Rectangle;
using TextBox = System.Windows.Forms.TextBox;
using TrackBar = System.Windows.Forms.TrackBar;
using Shortcut = GALNOTIA.Forms.Shortcut;
using Timer = System.Windows.Forms.Timer;
using System.Security.Policy;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        /// <summary>
        /// Assigned in the constructor after InitializeComponent, so it is null until the first
        /// frmMain is built, and building a second frmMain replaces the reference held here.
        /// </summary>
        public static frmMain GInstance;

        /// <summary>
        /// Static, so one value is shared by every frmMain and can be read without going through
        /// GInstance; the constructor does not set it.
        /// </summary>
        public static string LicenseKey;
        public static NPalette NevronPalette;

        public ColorScheme curColorScheme;
        protected internal bool exitConfirmed;
        public string m_Style;
        public Dictionary<string, ExpertAdvisor> m_ExpertAdvisors;

        private frmSettings m_frmSettings;
        public ctlChart m_ActiveChart;
        public ctlData m_ActiveCtlData;
        private frmColor m_Color;

        public bool LoadComplete;
        // ReSharper disable InconsistentNaming
        internal NDocumentManager m_DocMan;

        internal string m_ActiveDocumentName;

        public NUIDocument m_ActiveDocument;

        private readonly string m_CmdArg;

        private bool m_Closed;

        public event AlertGeneratedEventHandler AlertGenerated;

        private ctlData m_ctlData;

        // Docking framework state
        private NDockingFrameworkState _dockingFrameworkState;

        private OrderBook m_ctlOrderBook;

        private NewsReader _newsReader;
        private ctlGeneticProgramming _geneticAlgorithm;
        private ctlHoldings ctlHoldings;

        private TradeBook m_ctlTradeBook;
        private CashPosition ctlAccounts;
        private ctlDematHoldings t1Holdings;
        private ctlScreeners ctlScreeners;
        public ctlAlertManager ctlAlertManager;
        /// <summary>
        /// Created when the form object is allocated, before the constructor body runs and so
        /// before InitializeComponent.
        /// </summary>
        private NPopupNotify m_popup = new NPopupNotify();
        /// <summary>
        /// Set as the very first step of the constructor, before any designer component exists.
        /// </summary>
        private AsyncOperation _asyncOperation;

        public string _timeDisplayed;
        private string _dateDisplayed;
        public AppSettings UserApplicationSettings;

        public bool tweetTrades;
        public string[] AdminPosColumnVisible;
        public string[] TradeBookColumnVisible;
        public string[] OrderBookPendingVisible;
        public string[] OrderBookCompletedVisible;
        public string[] CashPositionColumnVisible;
        public string[] StockHoldingColumnVisible;
        private readonly string _ipoLink;

        public PiBridgeAccessType AccessType;
        public int Count;
        public string Status;
        public frmUserInactiveReLogin reLogin;
        public bool SplashscreenLoad;

        #region Private Fields

        private ctlAlertsLog _alertsLog;
        private ctlAlertManager _alertsmanager;
        private string _exchangeAll = "-All-";

        #endregion

        #region Internal Fields

        internal AppSettings AppSettings;

        #endregion
        // ReSharper restore InconsistentNaming

        #region Public Fields

        public int CountSession;
        /// <summary>
        /// Starts as an empty string, so code that reads it before anything assigns it gets a
        /// non-null value.
        /// </summary>
        public string Password = "";
        protected internal bool sessionInvalidFlag;
        internal bool UserSettingsActiveChart;
        public bool ColumnClickChart;

        #endregion Public Fields

        #region Private Properties

        private DateTime _serverTimefetched;
        private Stopwatch _currentTimeStopwatch;

        private string _piUpdateLink;
        private int _updatetype = 1;
        public string _lastdumpdate;
        public string _prevdumpdate;
        /// <summary>
        /// Both dates are read from the clock once, when the form object is created, and keep those
        /// values until some code assigns them. For a form built at 15:30 on a Tuesday,
        /// ChartCurrentMarketFetchDate is that Tuesday at midnight and ChartPreviousMarketFetchDate
        /// is Monday at midnight. AddDays(-1) takes no account of weekends or holidays.
        /// </summary>
        public DateTime ChartCurrentMarketFetchDate = DateTime.Now.Date;
        public DateTime ChartPreviousMarketFetchDate = DateTime.Now.Date.AddDays(-1);
        private bool savecharttodisk;
        /// <summary>
        /// Starts true, so the market counts as live until some code sets it to false.
        /// </summary>
        public bool isNSEMarketLive = true;
        /// <summary>
        /// Default colours for rising and falling prices; they are internal fields, so other code
        /// in the assembly can replace them.
        /// </summary>
        internal Color UpPrice = Color.LimeGreen;
        internal Color DownPrice = Color.Tomato;
        public bool bracketorder = true;
        public bool Logoutsavedchart;
        private bool layoutsaving;

        #endregion

        #region  Public Variables

        public int mktcount;

        #endregion  Public Variables

        #region Internal Variables

        internal bool FindSymbolAdd;
        internal bool _expertAdvisorLoaded;

        #endregion

        #region Private Variables

        public string ClientAddedMktWatchName;

        public Dictionary<string, int> SymbolAcrossAllMktWtchDictionary = new Dictionary<string, int>();
        internal Dictionary<string, ctlData> _ddfUserMktWtchDictionary = new Dictionary<string, ctlData>();

        /// <summary>
        /// readonly fixes only the reference: entries can still be added and removed, but the field
        /// cannot be pointed at another dictionary.
        /// </summary>
        public readonly Dictionary<string, PriceUpdate> m_priceUpdates = new Dictionary<string, PriceUpdate>();
        private List<string> _loadCustomMktWatchFromDirectory = new List<string>();

        internal string activeMarketWatch;


        public int SymbolCountAcrossAllMw;

        #endregion

        #region Internal Variables

        internal DataFeed.DataFeed marketData;

        /// <summary>
        /// The outer key is the exchange and the inner key is the token;
        /// ReturnContractGivenExchangeAndToken reads it in that order. The field is public and
        /// mutable, so any code holding the form can change either level.
        /// </summary>
        public Dictionary<string, Dictionary<string, Contract>> ContractDictionary = new Dictionary<string, Dictionary<string, Contract>>();
        public Dictionary<string, Dictionary<string, RayContract>> RayContractDictionary = new Dictionary<string, Dictionary<string, RayContract>>();
        internal DataFeed.DataFeed DataApi;
        /// <summary>
        /// Field initializers run before the constructor body, so RayApi.Instance is called with
        /// Global.data_server and Global.feed_server as soon as the form object is created. Those
        /// globals must already hold their values by then.
        /// </summary>
        private RayApi api = RayApi.Instance(Global.data_server, Global.feed_server);
        public int ResyncChart;
        public readonly Dictionary<string, List<string>> ExchangeStatus = new Dictionary<string, List<string>>();
        public List<SnapQuoteAvgPrice> _SnapQuoteAvgPriceList = new List<SnapQuoteAvgPrice>();
        /// <summary>
        /// The constructor creates no socket, so both the client and the endpoint stay null until
        /// other code assigns them.
        /// </summary>
        public UdpClient WinSocket;
        public IPEndPoint RemoteEp;
        internal bool loadfromChart;

        #endregion

        #region Private Variables

        private string _fileName;
        private string _drawingpath;
        private string _pathNamedrawing;
        private string[] _folderName;
        private string[] _newbarsize;
        private string _templateName;
        internal string Pathdrawing = Application.StartupPath;
        private string _drawingpathName = Application.StartupPath;
        /// <summary>
        /// Application.StartupPath is read once, at construction. The chart-drawing save folder is
        /// its Res\Data\chdr subfolder, joined with literal backslashes.
        /// </summary>
        private string _savefolder = Application.StartupPath + "\\Res\\Data\\chdr";

        public ctlAlert alert;
        public ctlBacktest backtest;

        /// <summary>
        /// Initialised to an empty list when the form is created, so it is not null unless it is
        /// reassigned.
        /// </summary>
        private List<ChartSelection> _storedCharts = new List<ChartSelection>();

        #endregion

        #region Public Variables

        public string[] _defaultWorkSpaceNames;

        public bool WindowSwitchFlag; //This flag is used to indicate the workspace switch initiation
        public bool DefaultWorkspace; //This flag is set to detremine the default workspace loading

        #endregion

        #region Internal Variables

        internal List<string> Symbols = new List<string>();

        #endregion

        private bool m_Disposed;

        #region Designer Fields

        internal ImageList darkChartIcons;
        internal ImageList m_ImgList3;
        internal Timer tmrClearAlerts;
        internal BackgroundWorker BackgroundWorker1;
        private NCommandBarsManager m_CmdBarsManager;
        public NMenuBar m_MenuBar;
        private NCommand mnuFile;
        private NCommand mnuView;
        private NCommand mnuData;
        private NCommand mnuOrder;
        public NCommand mnuChart;
        public NCommand mnuTools;
        private NCommand mnuHelp;
        private NCommand mnuFileLoadWorkspace;
        public NCommand mnuFileImportExcel;
        private NCommand mnuFileSymbol;
        private NCommand mnuFileExit;
        private NCommand mnuAppStyle;
        private NCommand mnuStartPage;
        private NCommand mnuViewForex;
        private NCommand mnuViewIndex;
        private NCommand mnuAppOffice2007;
        private NCommand mnuAppOfficeSilver;
        private NCommand mnuVista;
        private NCommand mnuCustomTheme;
        private NCommand mnuAppStandard;
        private NCommand mnuCreateChart;
        private NCommand mnuAlert;
        private NCommand mnuBackTest;
        private NCommand mnuScanner;
        internal NCommand mnuBuyorder;
        internal NCommand mnuTradebook;
        internal NCommand mnuOrderbook;
        public NCommand mnuZoomIn;
        public NCommand mnuZoomOut;
        public NCommand mnuScrollLeft;
        public NCommand mnuScrollRight;
        public NCommand mnuApplyTemplate;
        public NCommand mnuText;
        public NCommand mnuBuySymbol;
        public NCommand mnuSellSymbol;
        public NCommand mnuExitSymbol;
        public NCommand mnuTrendLine;
        public NCommand mnuEllipse;
        public NCommand mnuSpeedLines;
        public NCommand mnuGannFan;
        public NCommand mnuFibonacciArcs;
        public NCommand mnuFibonacciRetracements;
        public NCommand mnuFibonacciFan;
        public NCommand mnuFibonacciTimeZones;
        public NCommand mnuTironeLevels;
        public NCommand mnuQuadrantLines;
        public NCommand mnuRaffRegression;
        public NCommand mnuErrorChannels;
        public NCommand mnuRectangle;
        private NCommand mnuContents;
        private NCommand mnuAbout;
        private NDockingToolbar nDockingToolbar1;
        private NCommand nCommand1;
        public NComboBoxCommand cboPriceStyles;
        private NCommand nCommand2;
        public NComboBoxCommand cboIndicators;
        internal NDockingToolbar nDockingToolbar2;
        private NDockingToolbar nDockingToolbar4;
        public NCommand cmdZoomIn;
        public NCommand cmdZoomOut;
        public NCommand cmdScrollLeft;
        public NCommand cmdScrollRight;
        public NCommand cmdTemplate;
        public NCommand cmdDelete;
        public NCommand mnuFileSaveWorkspace;
        public NCommand mnuFreehand;
        public NCommand mnuColors;
        private NCommand mnuForeColor;
        private NCommand mnuBackColor;
        private NCommand mnuGridColor;
        private NCommand mnuGradientTop;
        private NCommand mnuGradientBottom;
        public NCommand mnuAI;
        public NCommand mnuApplyExpertAdvisor;
        private NCommand mnuManageExpertAdvisors;
        private NCommand mnuCreateExpertAdvisor;
        private NRichTextLabel nRichTextLabel1;
        internal NDockManager m_DockManager;
        private NCommand mnuScriptHelp;
        public NCommand mnuConsensusReport;
        public NComboBox nMarketStatusCb;
        public NComboBox nExchangeCb;
        public NCommand mnuNN;
        public NCommand mnuPatternRecognition;
        private NCommand mnuTwitter;
        private NCommand mnuPopoutChart;
        private NCommand mnuNewsReader;
        private NCommand nCommand3;
        private NCommand nCommand4;
        private NCommand nCommand5;
        private NCommand nCommand6;
        private NCommand nCommand7;
        private NCommand nCommand8;
        private NStatusBar nStatusBar1;
        public NStatusBarPanel nStatusBarPanel1;
        public NStatusBarPanel nStatusBarPanel2;
        public NStatusBarPanel nStatusBarPanel3;
        public NStatusBarPanel nStatusBarPanel4;
        public NStatusBarPanel nStatusBarPanel5;
        public NCommand mnuViewIndices;
        public NCommand mnuViewQuickOrder;
        public NCommand mnuOutWindow;
        private NCommand mnuFileChangePassword;
        private NCommand mnuWebLinks;
        private NCommand submnuSEBI;
        private NCommand submnuBSE;
        private NCommand submnuNSE;
        private NCommand submnuOptionCalculator;
        private NCommand mnuShortcuts;
        private Timer frmMainUpdateTimetimer;
        private NCommand mnuVelviviaRegDetails;
        internal NCommand mnuSellOrder;
        private NCommand mnuCoverOrder;
        internal NCommand mnuCoverOrderBuy;
        internal NCommand mnuCoverOrderSell;
        private NCommand mnuAfterMarketOrder;
        private NCommand mnuAfterMarketOrderBuy;
        private NCommand mnuAfterMarketOrderSell;
        private NCommand mnuUserSettings;
        internal ImageList blueImageList;
        internal ImageList silverImageList;
        internal ImageList defaultImageList;
        internal ImageList velviviaThemeImageList;
        internal ImageList blueImageList1;
        internal ImageList silverImageList1;
        internal ImageList defaultImageList1;
        internal ImageList velviviaThemeImageList1;
        public NCommand mnuExcel;
        public NCommand cmdImportExcel;
        private NCommand cmdNewChart;
        private NCommand cmdAlert;
        private NCommand cmdLoadWorkspace;
        public NCommand cmdSaveWorkspace;
        private NCommand cmdHelp;
        public NDockingToolbar nDockingToolbar3;
        public NDockingToolbar nDockingToolbar5;
        private NCommand mnuPosition;
        private NCommand mnuFund;
        public NCommand mnuRmsHoldings;
        public NCommand mnuAccounts;
        public NCommand mnuT1Holdings;
        private NCommand mnuPayIn;
        private NCommand mnuPayOut;
        private NCommand submnuMCX;
        private NCommand submnuFMC;
        private NCommand submnuCorporateActions;
        private NCommand mnuRemoveAllDrawing;
        public NCommand mnuSave;
        public NCommand mnuFileSaveChart;
        public NCommand mnuFileSaveImage;
        public NCommand mnuFileSaveTemplate;
        private NCommand mnuPopoutWindow;
        private NCommand mnuFileLoadChart;
        public NCommand mnuCrossHair;
        private NCommand cmdOrdrBook;
        private NCommand cmdTrdBook;
        private NCommand cmdAdminPosition;
        private NCommand cmdCashPosition;
        private NCommand cmdHoldings;
        public NCommand cmdTrendLine;
        public NCommand cmdEllipse;
        public NCommand cmdSpeedLines;
        public NCommand cmdGannFan;
        public NCommand cmdFibonacciArcs;
        public NCommand cmdFibRetracements;
        public NCommand cmdFibFan;
        public NCommand cmdFibTimeZones;
        public NCommand cmdTironeLevels;
        public NCommand cmdQuadLines;
        public NCommand cmdRaffRegression;
        public NCommand cmdErrorChannel;
        public NCommand cmdRectangle;
        public NCommand cmdFreeHandDrawing;
        internal NCommand mnuGeneratedAlerts;
        internal ImageList blueChartIcons;
        internal ImageList silverChartIcons;
        internal ImageList whitChartIcons;
        internal NCommand mnuFilePiLock;
        private NCommand mnuTradeQA;
        internal NCommand mnuCheckUpdates;
        private NCommand mnuBracketOrder;
        internal NCommand mnuBracketOrderBuy;
        internal NCommand mnuBracketOrderSell;
        public NCommand mnuFileExport;
        internal NCommand mnuPredefinedWorkSpace;
        private NCommand mnuBankNifty;
        private NCommand mnuNifty50;
        private NCommand mnuNiftyNext50;
        private NCommand mnuNiftyMidCap50;
        private NCommand mnuNiftyEnergy;
        private NCommand mnuNiftyAuto;
        private NCommand mnuNiftyIT;
        private NCommand mnuNiftyfmcg;
        private NCommand mnuNiftyInfra;
        private NCommand mnuNiftyPharma;
        private NCommand mnuNiftyRealty;
        private NCommand mnuNiftyMetal;
        private NCommand mnuNiftyCommodities;
        private NCommand mnuNiftyConsumption;
        private NCommand mnuNiftyMedia;
        private NCommand mnuNiftyMNC;
        private NCommand mnuNiftyPSE;
        private NCommand mnuNiftyPSUBank;
        private NCommand mnuNiftyServSector;
        private NCommand mnuBSEAuto;
        private NCommand mnuBSEFMC;
        private NCommand mnuBSEIT;
        private NCommand mnuBSEMetal;
        private NCommand mnuBSERealty;
        private NCommand mnuBSEOnG;
        private NCommand mnuBSEPower;
        internal NCommand mnuNSE;
        internal NCommand mnuBSE;
        internal NCommand cmdSearchScripFixed;
        internal NCommand cmdMTFCFixed;
        internal NCommand cmdStudyFixed;
        internal NCommand cmdChartTypeFixed;
        internal NCommand cmdHorzLineFixed;
        internal NCommand cmdVertLineFixed;
        internal NCommand cmdBuySymbolFixed;
        internal NCommand cmdSellSymbolFixed;
        internal NCommand cmdExitSymbolFixed;
        internal NCommand cmdTextFixed;
        internal System.Windows.Forms.ComboBox cboIntervalFrameFixed;
        internal System.Windows.Forms.ComboBox cboTechnicalAnalysisFixed;
        internal System.Windows.Forms.ComboBox cboPriceStyleChartFixed;
        internal System.Windows.Forms.ComboBox cboDaysChartFixed;
        internal NCommand cmdDayFixed;
        private NCommand n0DFixed;
        private NCommand n1DFixed;
        private NCommand n2DFixed;
        private NCommand n5DFixed;
        private NCommand n10DFixed;
        private NCommand n15DFixed;
        private NCommand n30DFixed;
        private NCommand n45DFixed;
        private NCommand n60DFixed;
        private NCommand mnumktwatch;
        public NCommand mnuScreeners;
        public NCommand mnuBasicAlerts;
        private NCommand mnuAlertManager;

        #endregion

        #region Check disk usage

        /// <summary>
        /// Win32 call that locks the workstation; it is public and static, so other code can call
        /// it without a form instance.
        /// </summary>
        [DllImport("User32.dll")]
        public static extern Boolean LockWorkStation();

        /// <summary>
        /// Fills a LASTINPUTINFO with the tick count of the last keyboard or mouse input in the
        /// current session.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern bool GetLastInputInfo(ref LASTINPUTINFO Dummy);

        /// <summary>
        /// Sequential layout keeps the two fields in their declared order, so the struct matches
        /// the Win32 LASTINPUTINFO layout passed by reference.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LASTINPUTINFO
        {
            /// <summary>
            /// Size of the struct in bytes: 8, for two uints.
            /// </summary>
            public uint cbSize;
            /// <summary>
            /// Tick count, in milliseconds since the system started, of the last input event.
            /// </summary>
            public uint dwTime;
        }

        /// <summary>
        /// Returns the calling thread's last Win32 error code.
        /// </summary>
        [DllImport("Kernel32.dll")]
        private static extern uint GetLastError();

        #region Status Change Event logic

        /// <summary>
        /// Copies the delegate to a local before the null check, so a handler removed on another
        /// thread between the check and the call cannot cause a NullReferenceException. Because the
        /// constructor subscribes StartPiBridge, raising the event runs that method with the given
        /// status. The method is virtual, so a derived form can change how the event is raised.
        /// </summary>
        protected virtual void OnReceivedPiBridgeStatusFromQ(PiBridgeAccessType piBridgeSts)
        {
            PiBridgeStatusComplete handler = ReceivedPiBridgeStatus;
            if (handler != null) handler(piBridgeSts);
        }

        #endregion


        /// <summary>
        /// Returns the number of milliseconds since the user last pressed a key or moved the mouse.
        /// For example, a TickCount of 120000 and a dwTime of 115000 give 5000, which is five
        /// seconds idle.
        /// </summary>
        public uint GetIdleTime()
        {
            var lastInPut = new LASTINPUTINFO();
            // The Win32 API requires cbSize to hold the struct size before the call, so
            // Marshal.SizeOf supplies the 8 bytes here.
            lastInPut.cbSize = (uint)Marshal.SizeOf(lastInPut);
            GetLastInputInfo(ref lastInPut);
            // Environment.TickCount is a signed int that turns negative after about 24.9 days of
            // uptime. Casting it to uint gives the same 32-bit count that dwTime holds, and uint
            // subtraction wraps modulo 2^32, so the difference stays correct across that point.
            return ((uint)Environment.TickCount - lastInPut.dwTime);
        }

        #endregion

        #region Load
        /// <summary>
        /// Raised through OnReceivedPiBridgeStatusFromQ; the constructor subscribes StartPiBridge
        /// to it, so that method runs for every status raised until it is removed.
        /// </summary>
        public event PiBridgeStatusComplete ReceivedPiBridgeStatus;

        /// <summary>
        /// The order of steps matters here. InitializeComponent creates m_DockManager, so the dock
        /// and document settings below would throw a NullReferenceException if they ran before it.
        /// </summary>
        public frmMain()
        {
            _asyncOperation = AsyncHelper.CreateOperation();

            // Required for Windows Form Designer support
            InitializeComponent();

            // The icon is replaced only when a file exists at Global.IconPath; otherwise the icon
            // set by the designer stays.
            if (new FileInfo(Global.IconPath).Exists)
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);

            // Caches the dock manager's document manager; the event subscriptions below go through
            // this field.
            m_DocMan = m_DockManager.DocumentManager;

            // Published only after the designer components exist, so code that later reads
            // GInstance gets a form whose controls have been created.
            GInstance = this;

            // Tabs sit at the left or top, the strip shows a close button for the active tab and a
            // button that scrolls it into view, and every tab also carries its own close button.
            m_DockManager.DocumentStyle.TabAlign = TabAlign.LeftOrTop;
            m_DockManager.DocumentStyle.StripButtons = DocumentStripButtons.CloseActiveTab | DocumentStripButtons.ScrollActiveTabIntoView;
            m_DockManager.DocumentStyle.DocumentViewStyle = DocumentViewStyle.VisualStudio2005;
            m_DockManager.DocumentManager.ShowCloseOnEachTab = true;


            // Subscribed once per form instance, so each active-document change, activation,
            // closing request and insertion goes to the matching M_DocMan handler.
            m_DocMan.ActiveDocumentChanged += M_DocMan_OnActiveDocumentChanged;
            m_DocMan.DocumentActivated += M_DocMan_OnDocumentActivated;
            m_DocMan.DocumentClosing += M_DocMan_OnDocumentClosing;
            m_DocMan.DocumentInserted += M_DocMan_OnDocumentInserted;

            // Links the status event to StartPiBridge; until this line runs,
            // OnReceivedPiBridgeStatusFromQ has no subscriber to call.
            ReceivedPiBridgeStatus += StartPiBridge;

        }

        #endregion

        /// <summary>The contract of a token on an exchange, or null when either is unknown.</summary>
        public Contract ReturnContractGivenExchangeAndToken(string exchange, string token)
        {
            // Starts as null, so every path that finds no match returns null.
            Dictionary<string, Contract> contracts;
            Contract contract = null;
            // The null checks come first because Dictionary.TryGetValue throws
            // ArgumentNullException for a null key, and && stops before the lookup. If the
            // exchange is found but the token is not, the inner TryGetValue sets contract to null.
            // If both are found, the stored Contract is returned.
            if (exchange != null && token != null && ContractDictionary.TryGetValue(exchange, out contracts))
                contracts.TryGetValue(token, out contract);
            return contract;
        }
    }
}
