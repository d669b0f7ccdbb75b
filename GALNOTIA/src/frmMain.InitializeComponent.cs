/*
 * Builds the main trading window's interface: the dark-palette menu bar and docking toolbars under
 * one command-bar manager, the dock manager, the status bar, timers, combo boxes and the image
 * lists the commands draw icons from. Warning 1591 is off until the end of the file. Commands are
 * created first and then configured. Each Click, Tick or DropDownClosed is wired to a handler in
 * another part of frmMain, so renaming a handler there breaks this file. The four chart-icon lists
 * (dark, blue, silver, white) keep the same 19-slot order, because commands pick icons by
 * ImageIndex, for example 14 for the buy symbol.
 */
#pragma warning disable 1591
using GALNOTIA;

namespace GALNOTIA
{
	public partial class frmMain : Nevron.UI.WinForm.Controls.NForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#region Windows Form Designer generated code
		/// <summary>
		/// Creates every component first, then calls BeginInit and SuspendLayout, sets properties
		/// and finally calls EndInit and ResumeLayout, so the Nevron controls apply their settings
		/// as one batch. Several drawing toolbar buttons share a handler with their Chart Tools
		/// menu item, such as cmdTrendLine and mnuTrendLine. tmrClearAlerts fires every 59000 ms,
		/// which is 59 seconds. Only panels 1 and 3 are added to nStatusBar1.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.darkChartIcons = new System.Windows.Forms.ImageList(this.components);
			this.m_ImgList3 = new System.Windows.Forms.ImageList(this.components);
			this.tmrClearAlerts = new System.Windows.Forms.Timer(this.components);
			this.BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.m_CmdBarsManager = new Nevron.UI.WinForm.Controls.NCommandBarsManager(this.components);
			this.m_MenuBar = new Nevron.UI.WinForm.Controls.NMenuBar();
			this.mnuFile = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnumktwatch = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileLoadWorkspace = new Nevron.UI.WinForm.Controls.NCommand();
			this.velviviaThemeImageList = new System.Windows.Forms.ImageList(this.components);
			this.mnuFileSaveWorkspace = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPredefinedWorkSpace = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNSE = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNifty50 = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyAuto = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBankNifty = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyCommodities = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyConsumption = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyEnergy = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyfmcg = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyInfra = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyIT = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyMedia = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyMetal = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyMidCap50 = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyMNC = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyNext50 = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyPharma = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyPSE = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyPSUBank = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyRealty = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNiftyServSector = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSE = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSEAuto = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSEFMC = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSEIT = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSEMetal = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSEOnG = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSEPower = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBSERealty = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileLoadChart = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileSymbol = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileImportExcel = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileChangePassword = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFilePiLock = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileExit = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuOrder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBuyorder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuSellOrder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBracketOrder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBracketOrderBuy = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBracketOrderSell = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCoverOrder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCoverOrderBuy = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCoverOrderSell = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAfterMarketOrder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAfterMarketOrderBuy = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAfterMarketOrderSell = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuOrderbook = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuTradebook = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPosition = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuRmsHoldings = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAccounts = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuT1Holdings = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFund = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPayIn = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPayOut = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuChart = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuSave = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileSaveChart = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileSaveImage = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileSaveTemplate = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuZoomIn = new Nevron.UI.WinForm.Controls.NCommand();
			this.velviviaThemeImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.mnuZoomOut = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuScrollLeft = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuScrollRight = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuApplyTemplate = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPopoutChart = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuRemoveAllDrawing = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuColors = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuForeColor = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBackColor = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuGridColor = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuGradientTop = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuGradientBottom = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFileExport = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuTools = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuText = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBuySymbol = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuSellSymbol = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuExitSymbol = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuTrendLine = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuEllipse = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuSpeedLines = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuGannFan = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFibonacciArcs = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFibonacciRetracements = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFibonacciFan = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFibonacciTimeZones = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuTironeLevels = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuQuadrantLines = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuRaffRegression = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuErrorChannels = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuRectangle = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuFreehand = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuView = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuUserSettings = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPopoutWindow = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuStartPage = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNewsReader = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuViewIndices = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuViewQuickOrder = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuOutWindow = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAppStyle = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAppOffice2007 = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAppOfficeSilver = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuVista = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAppStandard = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCustomTheme = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuData = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCreateChart = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAlert = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuScanner = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBackTest = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuGeneratedAlerts = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAI = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuApplyExpertAdvisor = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuManageExpertAdvisors = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCreateExpertAdvisor = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuConsensusReport = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuNN = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuPatternRecognition = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuGeneticAlgorithm = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuHelp = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuVelviviaRegDetails = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuWebLinks = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuNSE = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuBSE = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuMCX = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuSEBI = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuFMC = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuCorporateActions = new Nevron.UI.WinForm.Controls.NCommand();
			this.submnuOptionCalculator = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuShortcuts = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuContents = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuTradeQA = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuScriptHelp = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCheckUpdates = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAbout = new Nevron.UI.WinForm.Controls.NCommand();
			this.nDockingToolbar3 = new Nevron.UI.WinForm.Controls.NDockingToolbar();
			this.mnuExcel = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdImportExcel = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdLoadWorkspace = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdSaveWorkspace = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdNewChart = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdAlert = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdOrdrBook = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdTrdBook = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdAdminPosition = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdCashPosition = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdHoldings = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdHelp = new Nevron.UI.WinForm.Controls.NCommand();
			this.nDockingToolbar4 = new Nevron.UI.WinForm.Controls.NDockingToolbar();
			this.nExchangeCb = new Nevron.UI.WinForm.Controls.NComboBox();
			this.nMarketStatusCb = new Nevron.UI.WinForm.Controls.NComboBox();
			this.nDockingToolbar1 = new Nevron.UI.WinForm.Controls.NDockingToolbar();
			this.nCommand1 = new Nevron.UI.WinForm.Controls.NCommand();
			this.cboPriceStyles = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
			this.nCommand2 = new Nevron.UI.WinForm.Controls.NCommand();
			this.cboIndicators = new Nevron.UI.WinForm.Controls.NComboBoxCommand();
			this.nDockingToolbar5 = new Nevron.UI.WinForm.Controls.NDockingToolbar();
			this.cmdSearchScripFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdMTFCFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdStudyFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdChartTypeFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdDayFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdTrendLine = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdEllipse = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdSpeedLines = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdGannFan = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdFibonacciArcs = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdFibRetracements = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdFibFan = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdFibTimeZones = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdTironeLevels = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdQuadLines = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdRaffRegression = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdErrorChannel = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdRectangle = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdFreeHandDrawing = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdHorzLineFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdVertLineFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdBuySymbolFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdSellSymbolFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdExitSymbolFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdTextFixed = new Nevron.UI.WinForm.Controls.NCommand();
			this.nDockingToolbar2 = new Nevron.UI.WinForm.Controls.NDockingToolbar();
			this.cmdZoomIn = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdZoomOut = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdScrollLeft = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdScrollRight = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdTemplate = new Nevron.UI.WinForm.Controls.NCommand();
			this.cmdDelete = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuCrossHair = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuTwitter = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuViewForex = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuViewIndex = new Nevron.UI.WinForm.Controls.NCommand();
			this.nRichTextLabel1 = new Nevron.UI.WinForm.Controls.NRichTextLabel();
			this.m_DockManager = new Nevron.UI.WinForm.Docking.NDockManager(this.components);
			this.nCommand3 = new Nevron.UI.WinForm.Controls.NCommand();
			this.nCommand4 = new Nevron.UI.WinForm.Controls.NCommand();
			this.nCommand5 = new Nevron.UI.WinForm.Controls.NCommand();
			this.nCommand6 = new Nevron.UI.WinForm.Controls.NCommand();
			this.nCommand7 = new Nevron.UI.WinForm.Controls.NCommand();
			this.nCommand8 = new Nevron.UI.WinForm.Controls.NCommand();
			this.nStatusBarPanel1 = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.nStatusBar1 = new Nevron.UI.WinForm.Controls.NStatusBar();
			this.nStatusBarPanel4 = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.nStatusBarPanel3 = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.nStatusBarPanel2 = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.nStatusBarPanel5 = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
			this.frmMainUpdateTimetimer = new System.Windows.Forms.Timer(this.components);
			this.blueImageList = new System.Windows.Forms.ImageList(this.components);
			this.silverImageList = new System.Windows.Forms.ImageList(this.components);
			this.defaultImageList = new System.Windows.Forms.ImageList(this.components);
			this.blueImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.silverImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.defaultImageList1 = new System.Windows.Forms.ImageList(this.components);
			this.blueChartIcons = new System.Windows.Forms.ImageList(this.components);
			this.silverChartIcons = new System.Windows.Forms.ImageList(this.components);
			this.whitChartIcons = new System.Windows.Forms.ImageList(this.components);
			this.cboIntervalFrameFixed = new System.Windows.Forms.ComboBox();
			this.cboTechnicalAnalysisFixed = new System.Windows.Forms.ComboBox();
			this.cboPriceStyleChartFixed = new System.Windows.Forms.ComboBox();
			this.cboDaysChartFixed = new System.Windows.Forms.ComboBox();
			((System.ComponentModel.ISupportInitialize)(this.m_CmdBarsManager)).BeginInit();
			this.nDockingToolbar4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nRichTextLabel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_DockManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel4)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel5)).BeginInit();
			this.mnuScreeners = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuBasicAlerts = new Nevron.UI.WinForm.Controls.NCommand();
			this.mnuAlertManager = new Nevron.UI.WinForm.Controls.NCommand();
			this.SuspendLayout();
			// 
			// darkChartIcons
			// 
			this.darkChartIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("darkChartIcons.ImageStream")));
			this.darkChartIcons.TransparentColor = System.Drawing.Color.Fuchsia;
			this.darkChartIcons.Images.SetKeyName(0, "LineStudies_TrendLine.png");
			this.darkChartIcons.Images.SetKeyName(1, "LineStudies_Ellipse.png");
			this.darkChartIcons.Images.SetKeyName(2, "LineStudies_SpeedLines.png");
			this.darkChartIcons.Images.SetKeyName(3, "LineStudies_GannFan.png");
			this.darkChartIcons.Images.SetKeyName(4, "LineStudies_FibArcs.png");
			this.darkChartIcons.Images.SetKeyName(5, "LineStudies_FibRetracements.png");
			this.darkChartIcons.Images.SetKeyName(6, "LineStudies_FibFan.png");
			this.darkChartIcons.Images.SetKeyName(7, "LineStudies_FibTimeZones.png");
			this.darkChartIcons.Images.SetKeyName(8, "LineStudies_Tirone.png");
			this.darkChartIcons.Images.SetKeyName(9, "LineStudies_QuadLines.png");
			this.darkChartIcons.Images.SetKeyName(10, "LineStudies_RaffRegression.png");
			this.darkChartIcons.Images.SetKeyName(11, "LineStudies_ErrorChannels.png");
			this.darkChartIcons.Images.SetKeyName(12, "rectangle.png");
			this.darkChartIcons.Images.SetKeyName(13, "freehand.png");
			this.darkChartIcons.Images.SetKeyName(14, "buy_dark.png");
			this.darkChartIcons.Images.SetKeyName(15, "sell_dark.png");
			this.darkChartIcons.Images.SetKeyName(16, "exit_dark.png");
			this.darkChartIcons.Images.SetKeyName(17, "text_dark.png");
			this.darkChartIcons.Images.SetKeyName(18, "chart_dark.png");
			// 
			// m_ImgList3
			// 
			this.m_ImgList3.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("m_ImgList3.ImageStream")));
			this.m_ImgList3.TransparentColor = System.Drawing.Color.Fuchsia;
			this.m_ImgList3.Images.SetKeyName(0, "Bars.bmp");
			this.m_ImgList3.Images.SetKeyName(1, "PointAndFigure.bmp");
			this.m_ImgList3.Images.SetKeyName(2, "Renko.bmp");
			this.m_ImgList3.Images.SetKeyName(3, "ThreeLineBreak.bmp");
			this.m_ImgList3.Images.SetKeyName(4, "Candles.bmp");
			this.m_ImgList3.Images.SetKeyName(5, "CandleVolume.bmp");
			this.m_ImgList3.Images.SetKeyName(6, "EquiVolume.bmp");
			this.m_ImgList3.Images.SetKeyName(7, "EquiVolumeShadow.bmp");
			this.m_ImgList3.Images.SetKeyName(8, "Kagi.bmp");
			this.m_ImgList3.Images.SetKeyName(9, "Indicator.bmp");
			this.m_ImgList3.Images.SetKeyName(10, "Bands.bmp");
			// 
			// tmrClearAlerts
			// 
			this.tmrClearAlerts.Enabled = true;
			this.tmrClearAlerts.Interval = 59000;
			this.tmrClearAlerts.Tick += new System.EventHandler(this.tmrClearAlerts_Tick);
			// 
			// BackgroundWorker1
			// 
			this.BackgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundWorker1_DoWork);
			// 
			// m_CmdBarsManager
			// 
			this.m_CmdBarsManager.AllowCustomize = false;
			this.m_CmdBarsManager.ContextMenuEnabled = false;
			this.m_CmdBarsManager.ParentControl = this;
			this.m_CmdBarsManager.Toolbars.Add(this.m_MenuBar);
			this.m_CmdBarsManager.Toolbars.Add(this.nDockingToolbar3);
			this.m_CmdBarsManager.Toolbars.Add(this.nDockingToolbar4);
			this.m_CmdBarsManager.Toolbars.Add(this.nDockingToolbar1);
			this.m_CmdBarsManager.Toolbars.Add(this.nDockingToolbar5);
			this.m_CmdBarsManager.Toolbars.Add(this.nDockingToolbar2);
			// 
			// m_MenuBar
			// 
			this.m_MenuBar.AutoDropDownDelay = false;
			this.m_MenuBar.BackgroundType = ((Nevron.UI.WinForm.Controls.BackgroundType)(0));
			this.m_MenuBar.CanFloat = false;
			this.m_MenuBar.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuFile,
            this.mnuOrder,
            this.mnuPosition,
            this.mnuFund,
            this.mnuChart,
            this.mnuTools,
            this.mnuView,
            this.mnuData,
            this.mnuAI,
            this.mnuHelp});
			this.m_MenuBar.DefaultCommandStyle = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.m_MenuBar.DefaultLocation = new System.Drawing.Point(0, 0);
			this.m_MenuBar.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_MenuBar.HasGripper = false;
			this.m_MenuBar.HasPendantCommand = false;
			this.m_MenuBar.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.m_MenuBar.Moveable = false;
			this.m_MenuBar.Name = "m_MenuBar";
			this.m_MenuBar.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.m_MenuBar.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_MenuBar.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.m_MenuBar.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.m_MenuBar.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.m_MenuBar.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_MenuBar.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.m_MenuBar.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.m_MenuBar.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_MenuBar.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.m_MenuBar.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.m_MenuBar.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.m_MenuBar.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.m_MenuBar.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_MenuBar.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.m_MenuBar.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_MenuBar.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.m_MenuBar.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.m_MenuBar.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.m_MenuBar.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_MenuBar.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_MenuBar.PrefferedRowIndex = 0;
			this.m_MenuBar.RowIndex = 0;
			this.m_MenuBar.ShowTooltips = false;
			this.m_MenuBar.Text = "Menu Bar";
			// 
			// mnuFile
			// 
			this.mnuFile.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnumktwatch,
            this.mnuFileLoadWorkspace,
            this.mnuFileSaveWorkspace,
            this.mnuPredefinedWorkSpace,
            this.mnuFileLoadChart,
            this.mnuFileSymbol,
            this.mnuFileImportExcel,
            this.mnuFileChangePassword,
            this.mnuFilePiLock,
            this.mnuFileExit});
			this.mnuFile.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuFile.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuFile.Properties.Text = "&File";
			// 
			// mnumktwatch
			// 
			this.mnumktwatch.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.W, System.Windows.Forms.Keys.Control);
			this.mnumktwatch.Properties.Text = "Create Market Watch";
			this.mnumktwatch.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnumktwatch_Click);
			// 
			// mnuFileLoadWorkspace
			// 
			this.mnuFileLoadWorkspace.Properties.ImageIndex = 8;
			this.mnuFileLoadWorkspace.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuFileLoadWorkspace.Properties.Text = "Load Workspace";
			this.mnuFileLoadWorkspace.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileLoadWorkspace_Click);
			// 
			// velviviaThemeImageList
			// 
			this.velviviaThemeImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("velviviaThemeImageList.ImageStream")));
			this.velviviaThemeImageList.TransparentColor = System.Drawing.Color.White;
			this.velviviaThemeImageList.Images.SetKeyName(0, "orderbook.png");
			this.velviviaThemeImageList.Images.SetKeyName(1, "tradebook.png");
			this.velviviaThemeImageList.Images.SetKeyName(2, "positions.png");
			this.velviviaThemeImageList.Images.SetKeyName(3, "holdings.png");
			this.velviviaThemeImageList.Images.SetKeyName(4, "excel2-1.png");
			this.velviviaThemeImageList.Images.SetKeyName(5, "import.png");
			this.velviviaThemeImageList.Images.SetKeyName(6, "chart.png");
			this.velviviaThemeImageList.Images.SetKeyName(7, "alert.png");
			this.velviviaThemeImageList.Images.SetKeyName(8, "open-workspace.png");
			this.velviviaThemeImageList.Images.SetKeyName(9, "save.png");
			this.velviviaThemeImageList.Images.SetKeyName(10, "help.png");
			this.velviviaThemeImageList.Images.SetKeyName(11, "cashposition.png");
			// 
			// mnuFileSaveWorkspace
			// 
			this.mnuFileSaveWorkspace.Properties.ImageIndex = 9;
			this.mnuFileSaveWorkspace.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuFileSaveWorkspace.Properties.Text = "Save &Workspace";
			this.mnuFileSaveWorkspace.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileSaveWorkspace_Click);
			// 
			// mnuPredefinedWorkSpace
			// 
			this.mnuPredefinedWorkSpace.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuNSE});
			this.mnuPredefinedWorkSpace.Properties.Text = "Predefined WorkSpace";
			// 
			// mnuNSE
			// 
			this.mnuNSE.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuNifty50});
			this.mnuNSE.Properties.Text = "NSE";
			// 
			// mnuNifty50
			// 
			this.mnuNifty50.Properties.Text = "Nifty 50";
			this.mnuNifty50.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNifty50_Click);
			// 
			// mnuNiftyAuto
			// 
			this.mnuNiftyAuto.Properties.Text = "Nifty Auto";
			this.mnuNiftyAuto.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyAuto_Click);
			// 
			// mnuBankNifty
			// 
			this.mnuBankNifty.Properties.Text = "Nifty Bank";
			this.mnuBankNifty.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBankNifty_Click);
			// 
			// mnuNiftyCommodities
			// 
			this.mnuNiftyCommodities.Properties.Text = "Nifty Commodities";
			this.mnuNiftyCommodities.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyCommodities_Click);
			// 
			// mnuNiftyConsumption
			// 
			this.mnuNiftyConsumption.Properties.Text = "Nifty Consumption";
			this.mnuNiftyConsumption.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyConsumption_Click);
			// 
			// mnuNiftyEnergy
			// 
			this.mnuNiftyEnergy.Properties.Text = "Nifty Energy";
			this.mnuNiftyEnergy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyEnergy_Click);
			// 
			// mnuNiftyfmcg
			// 
			this.mnuNiftyfmcg.Properties.Text = "Nifty FMCG";
			this.mnuNiftyfmcg.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyfmcg_Click);
			// 
			// mnuNiftyInfra
			// 
			this.mnuNiftyInfra.Properties.Text = "Nifty Infra";
			this.mnuNiftyInfra.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyInfra_Click);
			// 
			// mnuNiftyIT
			// 
			this.mnuNiftyIT.Properties.Text = "Nifty IT";
			this.mnuNiftyIT.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyIT_Click);
			// 
			// mnuNiftyMedia
			// 
			this.mnuNiftyMedia.Properties.Text = "Nifty Media";
			this.mnuNiftyMedia.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMedia_Click);
			// 
			// mnuNiftyMetal
			// 
			this.mnuNiftyMetal.Properties.Text = "Nifty Metal";
			this.mnuNiftyMetal.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMetal_Click);
			// 
			// mnuNiftyMidCap50
			// 
			this.mnuNiftyMidCap50.Properties.Text = "Nifty Midcap 50";
			this.mnuNiftyMidCap50.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMidCap50_Click);
			// 
			// mnuNiftyMNC
			// 
			this.mnuNiftyMNC.Properties.Text = "Nifty MNC";
			this.mnuNiftyMNC.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyMNC_Click);
			// 
			// mnuNiftyNext50
			// 
			this.mnuNiftyNext50.Properties.Text = "Nifty Next 50";
			this.mnuNiftyNext50.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyNext50_Click);
			// 
			// mnuNiftyPharma
			// 
			this.mnuNiftyPharma.Properties.Text = "Nifty Pharma";
			this.mnuNiftyPharma.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyPharma_Click);
			// 
			// mnuNiftyPSE
			// 
			this.mnuNiftyPSE.Properties.Text = "Nifty PSE";
			this.mnuNiftyPSE.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyPSE_Click);
			// 
			// mnuNiftyPSUBank
			// 
			this.mnuNiftyPSUBank.Properties.Text = "Nifty PSU Bank";
			this.mnuNiftyPSUBank.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyPSUBank_Click);
			// 
			// mnuNiftyRealty
			// 
			this.mnuNiftyRealty.Properties.Text = "Nifty Realty";
			this.mnuNiftyRealty.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyRealty_Click);
			// 
			// mnuNiftyServSector
			// 
			this.mnuNiftyServSector.Properties.Text = "Nifty ServSector";
			this.mnuNiftyServSector.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNiftyServSector_Click);
			// 
			// mnuBSE
			// 
			this.mnuBSE.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuBSEAuto,
            this.mnuBSEFMC,
            this.mnuBSEIT,
            this.mnuBSEMetal,
            this.mnuBSEOnG,
            this.mnuBSEPower,
            this.mnuBSERealty});
			this.mnuBSE.Properties.Text = "BSE";
			// 
			// mnuBSEAuto
			// 
			this.mnuBSEAuto.Properties.Text = "BSE Auto";
			this.mnuBSEAuto.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSEAuto_Click);
			// 
			// mnuBSEFMC
			// 
			this.mnuBSEFMC.Properties.Text = "BSE FMC";
			this.mnuBSEFMC.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSEFMC_Click);
			// 
			// mnuBSEIT
			// 
			this.mnuBSEIT.Properties.Text = "BSE IT";
			this.mnuBSEIT.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSEIT_Click);
			// 
			// mnuBSEMetal
			// 
			this.mnuBSEMetal.Properties.Text = "BSE Metal";
			this.mnuBSEMetal.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSEMetal_Click);
			// 
			// mnuBSEOnG
			// 
			this.mnuBSEOnG.Properties.Text = "BSE OilGas";
			this.mnuBSEOnG.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSEOnG_Click);
			// 
			// mnuBSEPower
			// 
			this.mnuBSEPower.Properties.Text = "BSE Power";
			this.mnuBSEPower.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSEPower_Click);
			// 
			// mnuBSERealty
			// 
			this.mnuBSERealty.Properties.Text = "BSE Realty";
			this.mnuBSERealty.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBSERealty_Click);
			// 
			// mnuFileLoadChart
			// 
			this.mnuFileLoadChart.Properties.Text = "Load Chart from Disk";
			this.mnuFileLoadChart.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileLoadChart_Click);
			// 
			// mnuFileSymbol
			// 
			this.mnuFileSymbol.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F, System.Windows.Forms.Keys.Control);
			this.mnuFileSymbol.Properties.Text = "Find Symbol";
			this.mnuFileSymbol.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileSymbol_Click);
			// 
			// mnuFileImportExcel
			// 
			this.mnuFileImportExcel.Properties.ImageIndex = 5;
			this.mnuFileImportExcel.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuFileImportExcel.Properties.Text = "Import Excel to Chart ";
			this.mnuFileImportExcel.Properties.Visible = false;
			this.mnuFileImportExcel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileImportExcel_Click);
			// 
			// mnuFileChangePassword
			// 
			this.mnuFileChangePassword.Properties.BeginGroup = true;
			this.mnuFileChangePassword.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F9, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift);
			this.mnuFileChangePassword.Properties.Text = "Change Password";
			this.mnuFileChangePassword.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileChangePassword_Click);
			// 
			// mnuFilePiLock
			// 
			this.mnuFilePiLock.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.L, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Alt);
			this.mnuFilePiLock.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFilePiLock_Click);
			// 
			// mnuFileExit
			// 
			this.mnuFileExit.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F4, System.Windows.Forms.Keys.Alt);
			this.mnuFileExit.Properties.Text = "E&xit";
			this.mnuFileExit.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileExit_Click);
			// 
			// mnuOrder
			// 
			this.mnuOrder.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuBuyorder,
            this.mnuSellOrder,
            this.mnuBracketOrder,
            this.mnuCoverOrder,
            this.mnuAfterMarketOrder,
            this.mnuOrderbook,
            this.mnuTradebook});
			this.mnuOrder.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuOrder.Properties.Text = "&Orders";
			// 
			// mnuBuyorder
			// 
			this.mnuBuyorder.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F1, System.Windows.Forms.Keys.None);
			this.mnuBuyorder.Properties.Text = "&Buy Order";
			this.mnuBuyorder.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBuyorder_Click);
			// 
			// mnuSellOrder
			// 
			this.mnuSellOrder.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.None);
			this.mnuSellOrder.Properties.Text = "&Sell Order";
			this.mnuSellOrder.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuSellOrder_Click);
			// 
			// mnuBracketOrder
			// 
			this.mnuBracketOrder.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuBracketOrderBuy,
            this.mnuBracketOrderSell});
			this.mnuBracketOrder.Properties.Text = "&Bracket Order";
			// 
			// mnuBracketOrderBuy
			// 
			this.mnuBracketOrderBuy.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F3, System.Windows.Forms.Keys.Shift);
			this.mnuBracketOrderBuy.Properties.Text = "Bracket Order Buy";
			this.mnuBracketOrderBuy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBracketOrderBuy_Click);
			// 
			// mnuBracketOrderSell
			// 
			this.mnuBracketOrderSell.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F4, System.Windows.Forms.Keys.Shift);
			this.mnuBracketOrderSell.Properties.Text = "Bracket Order Sell";
			this.mnuBracketOrderSell.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBracketOrderSell_Click);
			// 
			// mnuCoverOrder
			// 
			this.mnuCoverOrder.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuCoverOrderBuy,
            this.mnuCoverOrderSell});
			this.mnuCoverOrder.Properties.Text = "&Cover Order";
			// 
			// mnuCoverOrderBuy
			// 
			this.mnuCoverOrderBuy.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F1, System.Windows.Forms.Keys.Shift);
			this.mnuCoverOrderBuy.Properties.Text = "Cover Order Buy";
			this.mnuCoverOrderBuy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuCoverOrderBuy_Click);
			// 
			// mnuCoverOrderSell
			// 
			this.mnuCoverOrderSell.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.Shift);
			this.mnuCoverOrderSell.Properties.Text = "Cover Order Sell";
			this.mnuCoverOrderSell.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuCoverOrderSell_Click);
			// 
			// mnuAfterMarketOrder
			// 
			this.mnuAfterMarketOrder.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuAfterMarketOrderBuy,
            this.mnuAfterMarketOrderSell});
			this.mnuAfterMarketOrder.Properties.Text = "&After Market Order";
			// 
			// mnuAfterMarketOrderBuy
			// 
			this.mnuAfterMarketOrderBuy.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F1, System.Windows.Forms.Keys.Control);
			this.mnuAfterMarketOrderBuy.Properties.Text = "After Market Order Buy";
			this.mnuAfterMarketOrderBuy.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAfterMarketOrderBuy_Click);
			// 
			// mnuAfterMarketOrderSell
			// 
			this.mnuAfterMarketOrderSell.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F2, System.Windows.Forms.Keys.Control);
			this.mnuAfterMarketOrderSell.Properties.Text = "After Market Order Sell";
			this.mnuAfterMarketOrderSell.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAfterMarketOrderSell_Click);
			// 
			// mnuOrderbook
			// 
			this.mnuOrderbook.Properties.BeginGroup = true;
			this.mnuOrderbook.Properties.ImageIndex = 0;
			this.mnuOrderbook.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuOrderbook.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F3, System.Windows.Forms.Keys.None);
			this.mnuOrderbook.Properties.Text = "&Order Book";
			this.mnuOrderbook.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuOrderbook_Click);
			// 
			// mnuTradebook
			// 
			this.mnuTradebook.Properties.ImageIndex = 1;
			this.mnuTradebook.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuTradebook.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F8, System.Windows.Forms.Keys.None);
			this.mnuTradebook.Properties.Text = "&Trade Book";
			this.mnuTradebook.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTradebook_Click);
			// 
			// mnuPosition
			// 
			this.mnuPosition.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuAccounts,
            this.mnuRmsHoldings,
            this.mnuT1Holdings});
			this.mnuPosition.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuPosition.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuPosition.Properties.Text = "&Positions";
			// 
			// mnuRmsHoldings
			// 
			this.mnuRmsHoldings.Properties.ImageIndex = 2;
			this.mnuRmsHoldings.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuRmsHoldings.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F11, System.Windows.Forms.Keys.None);
			this.mnuRmsHoldings.Properties.Text = "&Positions";
			this.mnuRmsHoldings.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuRmsHoldings_Click);
			// 
			// mnuAccounts
			// 
			this.mnuAccounts.Properties.ImageIndex = 11;
			this.mnuAccounts.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuAccounts.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.V, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift);
			this.mnuAccounts.Properties.Text = "&Cash Position";
			this.mnuAccounts.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAccounts_Click);
			// 
			// mnuT1Holdings
			// 
			this.mnuT1Holdings.Properties.ImageIndex = 3;
			this.mnuT1Holdings.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuT1Holdings.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.F9, System.Windows.Forms.Keys.Alt);
			this.mnuT1Holdings.Properties.Text = "Holdings";
			this.mnuT1Holdings.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuT1Holdings_Click);
			// 
			// mnuFund
			// 
			this.mnuFund.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuPayIn,
            this.mnuPayOut});
			this.mnuFund.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuFund.Properties.Text = "&Funds";
			// 
			// mnuPayIn
			// 
			this.mnuPayIn.Properties.Text = "&Pay In";
			this.mnuPayIn.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuPayIn_Click);
			// 
			// mnuPayOut
			// 
			this.mnuPayOut.Properties.Text = "&Pay Out";
			this.mnuPayOut.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuStartPage_Click);
			// 
			// mnuChart
			// 
			this.mnuChart.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuSave,
            this.mnuZoomIn,
            this.mnuZoomOut,
            this.mnuScrollLeft,
            this.mnuScrollRight,
            this.mnuApplyTemplate,
            this.mnuPopoutChart,
            this.mnuRemoveAllDrawing,
            this.mnuColors,
            this.mnuFileExport});
			this.mnuChart.Properties.ImageList = this.velviviaThemeImageList1;
			this.mnuChart.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuChart.Properties.Text = "&Chart";
			// 
			// mnuSave
			// 
			this.mnuSave.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuFileSaveChart,
            this.mnuFileSaveImage,
            this.mnuFileSaveTemplate});
			this.mnuSave.Properties.Text = "Save";
			// 
			// mnuFileSaveChart
			// 
			this.mnuFileSaveChart.Properties.Text = "Save Chart on Disk";
			this.mnuFileSaveChart.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileSaveChart_Click);
			// 
			// mnuFileSaveImage
			// 
			this.mnuFileSaveImage.Properties.Text = "Save Chart as Image";
			this.mnuFileSaveImage.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileSaveImage_Click);
			// 
			// mnuFileSaveTemplate
			// 
			this.mnuFileSaveTemplate.Properties.Text = "Save Chart as Template";
			this.mnuFileSaveTemplate.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileSaveTemplate_Click);
			// 
			// mnuZoomIn
			// 
			this.mnuZoomIn.Properties.ImageIndex = 0;
			this.mnuZoomIn.Properties.ImageList = this.velviviaThemeImageList1;
			this.mnuZoomIn.Properties.Text = "Zoom In";
			this.mnuZoomIn.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuZoomIn_Click);
			// 
			// velviviaThemeImageList1
			// 
			this.velviviaThemeImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("velviviaThemeImageList1.ImageStream")));
			this.velviviaThemeImageList1.TransparentColor = System.Drawing.Color.White;
			this.velviviaThemeImageList1.Images.SetKeyName(0, "zoomin.png");
			this.velviviaThemeImageList1.Images.SetKeyName(1, "zoomout.png");
			this.velviviaThemeImageList1.Images.SetKeyName(2, "left.png");
			this.velviviaThemeImageList1.Images.SetKeyName(3, "right.png");
			this.velviviaThemeImageList1.Images.SetKeyName(4, "apply_template.png");
			this.velviviaThemeImageList1.Images.SetKeyName(5, "erase.png");
			// 
			// mnuZoomOut
			// 
			this.mnuZoomOut.Properties.ImageIndex = 1;
			this.mnuZoomOut.Properties.ImageList = this.velviviaThemeImageList1;
			this.mnuZoomOut.Properties.Text = "Zoom Out";
			this.mnuZoomOut.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuZoomOut_Click);
			// 
			// mnuScrollLeft
			// 
			this.mnuScrollLeft.Properties.BeginGroup = true;
			this.mnuScrollLeft.Properties.ImageIndex = 2;
			this.mnuScrollLeft.Properties.ImageList = this.velviviaThemeImageList1;
			this.mnuScrollLeft.Properties.Text = "Scroll Left";
			this.mnuScrollLeft.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuScrollLeft_Click);
			// 
			// mnuScrollRight
			// 
			this.mnuScrollRight.Properties.ImageIndex = 3;
			this.mnuScrollRight.Properties.ImageList = this.velviviaThemeImageList1;
			this.mnuScrollRight.Properties.Text = "Scroll Right";
			this.mnuScrollRight.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuScrollRight_Click);
			// 
			// mnuApplyTemplate
			// 
			this.mnuApplyTemplate.Properties.BeginGroup = true;
			this.mnuApplyTemplate.Properties.ImageIndex = 4;
			this.mnuApplyTemplate.Properties.ImageList = this.velviviaThemeImageList1;
			this.mnuApplyTemplate.Properties.Text = "Apply Chart Template";
			this.mnuApplyTemplate.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuApplyTemplate_Click);
			// 
			// mnuPopoutChart
			// 
			this.mnuPopoutChart.Properties.BeginGroup = true;
			this.mnuPopoutChart.Properties.Text = "Popout Active Chart";
			this.mnuPopoutChart.Properties.Visible = false;
			this.mnuPopoutChart.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuPopoutChart_Click);
			// 
			// mnuRemoveAllDrawing
			// 
			this.mnuRemoveAllDrawing.Properties.ImageIndex = 5;
			this.mnuRemoveAllDrawing.Properties.Text = "Remove Drawings";
			this.mnuRemoveAllDrawing.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdDelete_Click);
			// 
			// mnuColors
			// 
			this.mnuColors.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuForeColor,
            this.mnuBackColor,
            this.mnuGridColor,
            this.mnuGradientTop,
            this.mnuGradientBottom});
			this.mnuColors.Properties.BeginGroup = true;
			this.mnuColors.Properties.Text = "&Chart Colors";
			// 
			// mnuForeColor
			// 
			this.mnuForeColor.Properties.Text = "Fore Color";
			this.mnuForeColor.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuForeColor_Click);
			// 
			// mnuBackColor
			// 
			this.mnuBackColor.Properties.Text = "Back Color";
			this.mnuBackColor.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBackColor_Click);
			// 
			// mnuGridColor
			// 
			this.mnuGridColor.Properties.Text = "Grid Color";
			this.mnuGridColor.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGridColor_Click);
			// 
			// mnuGradientTop
			// 
			this.mnuGradientTop.Properties.Text = "Gradient Top Color";
			this.mnuGradientTop.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGradientTop_Click);
			// 
			// mnuGradientBottom
			// 
			this.mnuGradientBottom.Properties.Text = "Gradient Bottom Color";
			this.mnuGradientBottom.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGradientBottom_Click);
			// 
			// mnuFileExport
			// 
			this.mnuFileExport.Properties.ImageIndex = 4;
			this.mnuFileExport.Properties.Text = "Export Chart to Excel";
			this.mnuFileExport.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFileExport_Click);
			// 
			// mnuTools
			// 
			this.mnuTools.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuText,
            this.mnuBuySymbol,
            this.mnuSellSymbol,
            this.mnuExitSymbol,
            this.mnuTrendLine,
            this.mnuEllipse,
            this.mnuSpeedLines,
            this.mnuGannFan,
            this.mnuFibonacciArcs,
            this.mnuFibonacciRetracements,
            this.mnuFibonacciFan,
            this.mnuFibonacciTimeZones,
            this.mnuTironeLevels,
            this.mnuQuadrantLines,
            this.mnuRaffRegression,
            this.mnuErrorChannels,
            this.mnuRectangle,
            this.mnuFreehand});
			this.mnuTools.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuTools.Properties.Text = "Chart &Tools";
			// 
			// mnuText
			// 
			this.mnuText.Properties.ImageIndex = 17;
			this.mnuText.Properties.ImageList = this.darkChartIcons;
			this.mnuText.Properties.Text = "Text Object";
			this.mnuText.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuText_Click);
			// 
			// mnuBuySymbol
			// 
			this.mnuBuySymbol.Properties.BeginGroup = true;
			this.mnuBuySymbol.Properties.ImageIndex = 14;
			this.mnuBuySymbol.Properties.ImageList = this.darkChartIcons;
			this.mnuBuySymbol.Properties.Text = "Buy Symbol";
			this.mnuBuySymbol.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBuySymbol_Click);
			// 
			// mnuSellSymbol
			// 
			this.mnuSellSymbol.Properties.ImageIndex = 15;
			this.mnuSellSymbol.Properties.ImageList = this.darkChartIcons;
			this.mnuSellSymbol.Properties.Text = "Sell Symbol";
			this.mnuSellSymbol.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuSellSymbol_Click);
			// 
			// mnuExitSymbol
			// 
			this.mnuExitSymbol.Properties.ImageIndex = 16;
			this.mnuExitSymbol.Properties.ImageList = this.darkChartIcons;
			this.mnuExitSymbol.Properties.Text = "Exit Symbol";
			this.mnuExitSymbol.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuExitSymbol_Click);
			// 
			// mnuTrendLine
			// 
			this.mnuTrendLine.Properties.BeginGroup = true;
			this.mnuTrendLine.Properties.ImageIndex = 0;
			this.mnuTrendLine.Properties.ImageList = this.darkChartIcons;
			this.mnuTrendLine.Properties.Text = "Trend Line";
			this.mnuTrendLine.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTrendLine_Click);
			// 
			// mnuEllipse
			// 
			this.mnuEllipse.Properties.ImageIndex = 1;
			this.mnuEllipse.Properties.ImageList = this.darkChartIcons;
			this.mnuEllipse.Properties.Text = "Ellipse";
			this.mnuEllipse.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuEllipse_Click);
			// 
			// mnuSpeedLines
			// 
			this.mnuSpeedLines.Properties.ImageIndex = 2;
			this.mnuSpeedLines.Properties.ImageList = this.darkChartIcons;
			this.mnuSpeedLines.Properties.Text = "Speed Lines";
			this.mnuSpeedLines.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuSpeedLines_Click);
			// 
			// mnuGannFan
			// 
			this.mnuGannFan.Properties.ImageIndex = 3;
			this.mnuGannFan.Properties.ImageList = this.darkChartIcons;
			this.mnuGannFan.Properties.Text = "Gann Fan";
			this.mnuGannFan.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGannFan_Click);
			// 
			// mnuFibonacciArcs
			// 
			this.mnuFibonacciArcs.Properties.ImageIndex = 4;
			this.mnuFibonacciArcs.Properties.ImageList = this.darkChartIcons;
			this.mnuFibonacciArcs.Properties.Text = "Fibonacci Arcs";
			this.mnuFibonacciArcs.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciArcs_Click);
			// 
			// mnuFibonacciRetracements
			// 
			this.mnuFibonacciRetracements.Properties.ImageIndex = 5;
			this.mnuFibonacciRetracements.Properties.ImageList = this.darkChartIcons;
			this.mnuFibonacciRetracements.Properties.Text = "Fibonacci Retracements";
			this.mnuFibonacciRetracements.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciRetracements_Click);
			// 
			// mnuFibonacciFan
			// 
			this.mnuFibonacciFan.Properties.ImageIndex = 6;
			this.mnuFibonacciFan.Properties.ImageList = this.darkChartIcons;
			this.mnuFibonacciFan.Properties.Text = "Fibonacci Fan";
			this.mnuFibonacciFan.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciFan_Click);
			// 
			// mnuFibonacciTimeZones
			// 
			this.mnuFibonacciTimeZones.Properties.ImageIndex = 7;
			this.mnuFibonacciTimeZones.Properties.ImageList = this.darkChartIcons;
			this.mnuFibonacciTimeZones.Properties.Text = "Fibonacci Time Zones";
			this.mnuFibonacciTimeZones.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciTimeZones_Click);
			// 
			// mnuTironeLevels
			// 
			this.mnuTironeLevels.Properties.ImageIndex = 8;
			this.mnuTironeLevels.Properties.ImageList = this.darkChartIcons;
			this.mnuTironeLevels.Properties.Text = "Tirone Levels";
			this.mnuTironeLevels.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTironeLevels_Click);
			// 
			// mnuQuadrantLines
			// 
			this.mnuQuadrantLines.Properties.ImageIndex = 9;
			this.mnuQuadrantLines.Properties.ImageList = this.darkChartIcons;
			this.mnuQuadrantLines.Properties.Text = "Quadrant Lines";
			this.mnuQuadrantLines.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuQuadrantLines_Click);
			// 
			// mnuRaffRegression
			// 
			this.mnuRaffRegression.Properties.ImageIndex = 10;
			this.mnuRaffRegression.Properties.ImageList = this.darkChartIcons;
			this.mnuRaffRegression.Properties.Text = "Raff Regression";
			this.mnuRaffRegression.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuRaffRegression_Click);
			// 
			// mnuErrorChannels
			// 
			this.mnuErrorChannels.Properties.ImageIndex = 11;
			this.mnuErrorChannels.Properties.ImageList = this.darkChartIcons;
			this.mnuErrorChannels.Properties.Text = "Error Channels";
			this.mnuErrorChannels.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuErrorChannels_Click);
			// 
			// mnuRectangle
			// 
			this.mnuRectangle.Properties.ImageIndex = 12;
			this.mnuRectangle.Properties.ImageList = this.darkChartIcons;
			this.mnuRectangle.Properties.Text = "Rectangle";
			this.mnuRectangle.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuRectangle_Click);
			// 
			// mnuFreehand
			// 
			this.mnuFreehand.Properties.ImageIndex = 13;
			this.mnuFreehand.Properties.ImageList = this.darkChartIcons;
			this.mnuFreehand.Properties.Text = "Freehand Drawing";
			this.mnuFreehand.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFreehand_Click);
			// 
			// mnuView
			// 
			this.mnuView.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuUserSettings,
            this.mnuPopoutWindow,
            this.mnuStartPage,
            this.mnuNewsReader,
            this.mnuViewIndices,
            this.mnuViewQuickOrder,
            this.mnuOutWindow,
            this.mnuAppStyle});
			this.mnuView.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuView.Properties.Text = "&View";
			// 
			// mnuUserSettings
			// 
			this.mnuUserSettings.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.P, System.Windows.Forms.Keys.Control);
			this.mnuUserSettings.Properties.Text = "&User Settings";
			this.mnuUserSettings.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuUserSettings_Click);
			// 
			// mnuPopoutWindow
			// 
			this.mnuPopoutWindow.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.A, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift);
			this.mnuPopoutWindow.Properties.Text = "Popout Active Window";
			this.mnuPopoutWindow.Properties.TooltipText = "Popout Active Window";
			this.mnuPopoutWindow.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuPopoutActiveDoc_Click);
			// 
			// mnuStartPage
			// 
			this.mnuStartPage.Properties.Text = "&View Q";
			this.mnuStartPage.Properties.Visible = false;
			this.mnuStartPage.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuStartPage_Click);
			// 
			// mnuNewsReader
			// 
			this.mnuNewsReader.Properties.Text = "&View News Reader";
			this.mnuNewsReader.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNewsReader_Click);
			// 
			// mnuViewIndices
			// 
			this.mnuViewIndices.Checked = true;
			this.mnuViewIndices.Properties.BeginGroup = true;
			this.mnuViewIndices.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.M, System.Windows.Forms.Keys.Control);
			this.mnuViewIndices.Properties.Text = "&View Market Index";
			this.mnuViewIndices.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuViewIndices_Click);
			// 
			// mnuViewQuickOrder
			// 
			this.mnuViewQuickOrder.Checked = true;
			this.mnuViewQuickOrder.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.Q, System.Windows.Forms.Keys.Control);
			this.mnuViewQuickOrder.Properties.Text = "&View Quick Order";
			this.mnuViewQuickOrder.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuViewQuickOrder_Click);
			// 
			// mnuOutWindow
			// 
			this.mnuOutWindow.Checked = true;
			this.mnuOutWindow.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.W, System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.Shift);
			this.mnuOutWindow.Properties.Text = "&View Connection Logs";
			this.mnuOutWindow.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuOutWindow_Click);
			// 
			// mnuAppStyle
			// 
			this.mnuAppStyle.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuAppOffice2007,
            this.mnuAppOfficeSilver,
            this.mnuVista,
            this.mnuAppStandard,
            this.mnuCustomTheme});
			this.mnuAppStyle.Properties.BeginGroup = true;
			this.mnuAppStyle.Properties.Text = "&Application Style";
			// 
			// mnuAppOffice2007
			// 
			this.mnuAppOffice2007.Properties.Text = "Blue";
			this.mnuAppOffice2007.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAppOffice2007_Click);
			// 
			// mnuAppOfficeSilver
			// 
			this.mnuAppOfficeSilver.Properties.Text = "Silver";
			this.mnuAppOfficeSilver.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAppOfficeSilver_Click);
			// 
			// mnuVista
			// 
			this.mnuVista.Properties.Text = "Windows Vista";
			this.mnuVista.Properties.Visible = false;
			this.mnuVista.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuVista_Click);
			// 
			// mnuAppStandard
			// 
			this.mnuAppStandard.Properties.Text = "White";
			this.mnuAppStandard.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAppStandard_Click);
			// 
			// mnuCustomTheme
			// 
			this.mnuCustomTheme.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuCustomTheme_Click);
			// 
			// mnuData
			// 
			this.mnuData.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuCreateChart,
            this.mnuAlert,
            this.mnuBasicAlerts,
            this.mnuScanner,
            this.mnuScreeners,
            this.mnuBackTest,
            this.mnuGeneratedAlerts});
			this.mnuData.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuData.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuData.Properties.Text = "&Alerts";
			// 
			// mnuCreateChart
			// 
			this.mnuCreateChart.Properties.ImageIndex = 6;
			this.mnuCreateChart.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuCreateChart.Properties.Text = "Create New Chart...";
			this.mnuCreateChart.Properties.Visible = false;
			this.mnuCreateChart.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuCreateChart_Click);
			// 
			// mnuAlert
			// 
			this.mnuAlert.Properties.ImageIndex = 7;
			this.mnuAlert.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuAlert.Properties.Text = "Create Advanced Alert...";
			this.mnuAlert.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAlert_Click);
			// 
			// mnuScanner
			// 
			this.mnuScanner.Properties.BeginGroup = true;
			this.mnuScanner.Properties.Text = "Scanner";
			this.mnuScanner.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuScanner_Click);
			// 
			// mnuBackTest
			// 
			this.mnuBackTest.Properties.Text = "Back Test";
			this.mnuBackTest.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBackTest_Click);
			// 
			// mnuGeneratedAlerts
			// 
			this.mnuGeneratedAlerts.Properties.Text = "Generated Alerts";
			this.mnuGeneratedAlerts.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGeneratedAlerts_Click);
			// 
			// mnuAI
			// 
			this.mnuAI.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuApplyExpertAdvisor,
            this.mnuManageExpertAdvisors,
            this.mnuCreateExpertAdvisor,
            this.mnuConsensusReport,
            this.mnuNN,
            this.mnuPatternRecognition,
            this.mnuGeneticAlgorithm});
			this.mnuAI.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuAI.Properties.Text = "&Artificial Intelligence";
			// 
			// mnuApplyExpertAdvisor
			// 
			this.mnuApplyExpertAdvisor.Properties.Text = "Apply Expert Advisors";
			this.mnuApplyExpertAdvisor.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuApplyExpertAdvisor_Click);
			// 
			// mnuManageExpertAdvisors
			// 
			this.mnuManageExpertAdvisors.Properties.BeginGroup = true;
			this.mnuManageExpertAdvisors.Properties.Text = "Create New Expert Advisor";
			this.mnuManageExpertAdvisors.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuManageExpertAdvisors_Click);
			// 
			// mnuCreateExpertAdvisor
			// 
			this.mnuCreateExpertAdvisor.Properties.Text = "Edit Expert Advisors";
			this.mnuCreateExpertAdvisor.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuCreateExpertAdvisor_Click);
			// 
			// mnuConsensusReport
			// 
			this.mnuConsensusReport.Properties.BeginGroup = true;
			this.mnuConsensusReport.Properties.Text = "Run Consensus Report";
			this.mnuConsensusReport.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuConsensusReport_Click);
			// 
			// mnuNN
			// 
			this.mnuNN.Properties.BeginGroup = true;
			this.mnuNN.Properties.Text = "Run Neural Network";
			this.mnuNN.Properties.Visible = false;
			this.mnuNN.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuNN_Click);
			// 
			// mnuPatternRecognition
			// 
			this.mnuPatternRecognition.Properties.BeginGroup = true;
			this.mnuPatternRecognition.Properties.ImageIndex = 9;
			this.mnuPatternRecognition.Properties.Text = "Pattern Recognition";
			this.mnuPatternRecognition.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuPatternRecognition_Click);
			// 
			// mnuGeneticAlgorithm
			// 
			this.mnuGeneticAlgorithm.Properties.BeginGroup = true;
			this.mnuGeneticAlgorithm.Properties.Text = "Genetic Algorithm";
			this.mnuGeneticAlgorithm.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGeneticAlgorithm_Click);
			// 
			// mnuHelp
			// 
			this.mnuHelp.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuVelviviaRegDetails,
            this.mnuWebLinks,
            this.mnuContents,
            this.mnuTradeQA,
            this.mnuScriptHelp,
            this.mnuShortcuts,
            this.submnuOptionCalculator,
            this.mnuCheckUpdates,
            this.mnuAbout});
			this.mnuHelp.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuHelp.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.mnuHelp.Properties.Text = "&Help";
			// 
			// mnuVelviviaRegDetails
			// 
			this.mnuVelviviaRegDetails.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuVelviviaRegDetails_Click);
			// 
			// mnuWebLinks
			// 
			this.mnuWebLinks.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.submnuNSE,
            this.submnuBSE,
            this.submnuMCX,
            this.submnuSEBI,
            this.submnuFMC,
            this.submnuCorporateActions});
			this.mnuWebLinks.Properties.Text = "Web Links";
			// 
			// submnuNSE
			// 
			this.submnuNSE.Properties.Text = "NSE";
			this.submnuNSE.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuNSE_Click);
			// 
			// submnuBSE
			// 
			this.submnuBSE.Properties.Text = "BSE";
			this.submnuBSE.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuBSE_Click);
			// 
			// submnuMCX
			// 
			this.submnuMCX.Properties.Text = "MCX";
			this.submnuMCX.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuMCX_Click);
			// 
			// submnuSEBI
			// 
			this.submnuSEBI.Properties.Text = "SEBI";
			this.submnuSEBI.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuSEBI_Click);
			// 
			// submnuFMC
			// 
			this.submnuFMC.Properties.Text = "FMC";
			this.submnuFMC.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuFMC_Click);
			// 
			// submnuCorporateActions
			// 
			this.submnuCorporateActions.Properties.Text = "Corporate Actions";
			this.submnuCorporateActions.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuCorporateActions_Click);
			// 
			// mnuShortcuts
			// 
			this.mnuShortcuts.Properties.Text = "Keyboard Shortcuts";
			this.mnuShortcuts.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuShortcuts_Click);
			// 
			// submnuOptionCalculator
			// 
			this.submnuOptionCalculator.Properties.Shortcut = new Nevron.UI.WinForm.Controls.NShortcut(System.Windows.Forms.Keys.O, System.Windows.Forms.Keys.Control);
			this.submnuOptionCalculator.Properties.Text = "Option Calculator";
			this.submnuOptionCalculator.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.submnuOptionCalculator_Click);
			// 
			// mnuContents
			// 
			this.mnuContents.Properties.BeginGroup = true;
			this.mnuContents.Properties.ImageIndex = 10;
			this.mnuContents.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuContents.Properties.Text = "Help &Contents";
			this.mnuContents.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuContents_Click);
			// 
			// mnuTradeQA
			// 
			this.mnuTradeQA.Properties.ImageList = this.velviviaThemeImageList;
			this.mnuTradeQA.Properties.Text = "Pi Trading Q&&A";
			this.mnuTradeQA.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTradeQA_Click);
			this.mnuTradeQA.Properties.Visible = false;
			// 
			// mnuScriptHelp
			// 
			this.mnuScriptHelp.Properties.Text = "TradeScript Help";
			this.mnuScriptHelp.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuScriptHelp_Click);
			// 
			// mnuCheckUpdates
			// 
			this.mnuCheckUpdates.Properties.BeginGroup = true;
			this.mnuCheckUpdates.Properties.Text = "Check For Updates";
			this.mnuCheckUpdates.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuCheckUpdates_Click);
			// 
			// mnuAbout
			// 
			this.mnuAbout.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAbout_Click);
			// 
			// nDockingToolbar3
			// 
			this.nDockingToolbar3.CanFloat = false;
			this.nDockingToolbar3.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuExcel,
            this.cmdImportExcel,
            this.cmdLoadWorkspace,
            this.cmdSaveWorkspace,
            this.cmdNewChart,
            this.cmdAlert,
            this.cmdOrdrBook,
            this.cmdTrdBook,
            this.cmdAdminPosition,
            this.cmdCashPosition,
            this.cmdHoldings,
            this.cmdHelp});
			this.nDockingToolbar3.DefaultLocation = new System.Drawing.Point(0, 26);
			this.nDockingToolbar3.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nDockingToolbar3.HasGripper = false;
			this.nDockingToolbar3.HasPendantCommand = false;
			this.nDockingToolbar3.ImageList = this.velviviaThemeImageList;
			this.nDockingToolbar3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nDockingToolbar3.Moveable = false;
			this.nDockingToolbar3.Name = "nDockingToolbar3";
			this.nDockingToolbar3.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nDockingToolbar3.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar3.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nDockingToolbar3.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar3.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar3.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar3.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nDockingToolbar3.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nDockingToolbar3.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar3.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nDockingToolbar3.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nDockingToolbar3.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar3.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar3.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar3.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nDockingToolbar3.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar3.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nDockingToolbar3.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nDockingToolbar3.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nDockingToolbar3.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar3.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar3.PrefferedRowIndex = 1;
			this.nDockingToolbar3.RowIndex = 1;
			this.nDockingToolbar3.Text = "ToolBarTools";
			// 
			// mnuExcel
			// 
			this.mnuExcel.Properties.ImageIndex = 4;
			this.mnuExcel.Properties.Text = "Export To Excel";
			this.mnuExcel.Properties.TooltipHeading = false;
			this.mnuExcel.Properties.TooltipText = "Export to Excel";
			this.mnuExcel.Properties.Visible = false;
			this.mnuExcel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuExcel_Click);
			// 
			// cmdImportExcel
			// 
			this.cmdImportExcel.Properties.ImageIndex = 5;
			this.cmdImportExcel.Properties.MenuOptions.ImageSize = new System.Drawing.Size(32, 32);
			this.cmdImportExcel.Properties.Text = "Import Selection from Excel";
			this.cmdImportExcel.Properties.TooltipHeading = false;
			this.cmdImportExcel.Properties.TooltipText = "Import Excel Selection";
			this.cmdImportExcel.Properties.Visible = false;
			this.cmdImportExcel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdImportExcel_Click);
			// 
			// cmdLoadWorkspace
			// 
			this.cmdLoadWorkspace.Properties.BeginGroup = true;
			this.cmdLoadWorkspace.Properties.ImageIndex = 8;
			this.cmdLoadWorkspace.Properties.Text = "Load WorkSpace";
			this.cmdLoadWorkspace.Properties.TooltipHeading = false;
			this.cmdLoadWorkspace.Properties.TooltipImage = false;
			this.cmdLoadWorkspace.Properties.TooltipText = "Load Workspace";
			this.cmdLoadWorkspace.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdLoadWorkspace_Click);
			// 
			// cmdSaveWorkspace
			// 
			this.cmdSaveWorkspace.Properties.ImageIndex = 9;
			this.cmdSaveWorkspace.Properties.Text = "Save WorkSpace";
			this.cmdSaveWorkspace.Properties.TooltipHeading = false;
			this.cmdSaveWorkspace.Properties.TooltipImage = false;
			this.cmdSaveWorkspace.Properties.TooltipText = "Save Workspace";
			this.cmdSaveWorkspace.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdSaveWorkspace_Click);
			// 
			// cmdNewChart
			// 
			this.cmdNewChart.Properties.BeginGroup = true;
			this.cmdNewChart.Properties.ImageIndex = 6;
			this.cmdNewChart.Properties.Text = "Create New Chart";
			this.cmdNewChart.Properties.TooltipHeading = false;
			this.cmdNewChart.Properties.TooltipImage = false;
			this.cmdNewChart.Properties.TooltipText = "Create New Chart";
			this.cmdNewChart.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdNewChart_Click);
			// 
			// cmdAlert
			// 
			this.cmdAlert.Properties.ImageIndex = 7;
			this.cmdAlert.Properties.Text = "Create Alert";
			this.cmdAlert.Properties.TooltipHeading = false;
			this.cmdAlert.Properties.TooltipImage = false;
			this.cmdAlert.Properties.TooltipText = "Create Alert";
			this.cmdAlert.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdAlert_Click);
			// 
			// cmdOrdrBook
			// 
			this.cmdOrdrBook.Properties.BeginGroup = true;
			this.cmdOrdrBook.Properties.ImageIndex = 0;
			this.cmdOrdrBook.Properties.Text = "OrderBook";
			this.cmdOrdrBook.Properties.TooltipHeading = false;
			this.cmdOrdrBook.Properties.TooltipImage = false;
			this.cmdOrdrBook.Properties.TooltipText = "OrderBook F3";
			this.cmdOrdrBook.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdOrderBook_Click);
			// 
			// cmdTrdBook
			// 
			this.cmdTrdBook.Properties.ImageIndex = 1;
			this.cmdTrdBook.Properties.Text = "TradeBook";
			this.cmdTrdBook.Properties.TooltipHeading = false;
			this.cmdTrdBook.Properties.TooltipImage = false;
			this.cmdTrdBook.Properties.TooltipText = "TradeBook  F8";
			this.cmdTrdBook.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdTradeBook_Click);
			// 
			// cmdAdminPosition
			// 
			this.cmdAdminPosition.Properties.ImageIndex = 2;
			this.cmdAdminPosition.Properties.Text = "Admin Positions";
			this.cmdAdminPosition.Properties.TooltipHeading = false;
			this.cmdAdminPosition.Properties.TooltipImage = false;
			this.cmdAdminPosition.Properties.TooltipText = "Admin Positions  F11";
			this.cmdAdminPosition.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdPositions_Click);
			// 
			// cmdCashPosition
			// 
			this.cmdCashPosition.Properties.ImageIndex = 11;
			this.cmdCashPosition.Properties.Text = "Funds View";
			this.cmdCashPosition.Properties.TooltipHeading = false;
			this.cmdCashPosition.Properties.TooltipImage = false;
			this.cmdCashPosition.Properties.TooltipText = "Funds View  Ctrl+Shift+V";
			this.cmdCashPosition.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdCashPosition_Click);
			// 
			// cmdHoldings
			// 
			this.cmdHoldings.Properties.ImageIndex = 3;
			this.cmdHoldings.Properties.Text = "Holdings";
			this.cmdHoldings.Properties.TooltipHeading = false;
			this.cmdHoldings.Properties.TooltipImage = false;
			this.cmdHoldings.Properties.TooltipText = "Holdings  Alt+F9";
			this.cmdHoldings.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdDematHoldings_Click);
			// 
			// cmdHelp
			// 
			this.cmdHelp.Properties.BeginGroup = true;
			this.cmdHelp.Properties.ImageIndex = 10;
			this.cmdHelp.Properties.Text = "Help";
			this.cmdHelp.Properties.TooltipHeading = false;
			this.cmdHelp.Properties.TooltipImage = false;
			this.cmdHelp.Properties.TooltipText = "Help Contents";
			this.cmdHelp.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdHelp_Click);
			// 
			// nDockingToolbar4
			// 
			this.nDockingToolbar4.CanFloat = false;
			this.nDockingToolbar4.Controls.Add(this.nExchangeCb);
			this.nDockingToolbar4.Controls.Add(this.nMarketStatusCb);
			this.nDockingToolbar4.DefaultLocation = new System.Drawing.Point(242, 26);
			this.nDockingToolbar4.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nDockingToolbar4.HasGripper = false;
			this.nDockingToolbar4.HasPendantCommand = false;
			this.nDockingToolbar4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nDockingToolbar4.MinimumSize = new System.Drawing.Size(220, 0);
			this.nDockingToolbar4.Moveable = false;
			this.nDockingToolbar4.Name = "nDockingToolbar4";
			this.nDockingToolbar4.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nDockingToolbar4.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar4.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nDockingToolbar4.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar4.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar4.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar4.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nDockingToolbar4.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nDockingToolbar4.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar4.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nDockingToolbar4.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nDockingToolbar4.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar4.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar4.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar4.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nDockingToolbar4.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar4.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nDockingToolbar4.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nDockingToolbar4.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nDockingToolbar4.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar4.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar4.PrefferedRowIndex = 1;
			this.nDockingToolbar4.RowIndex = 1;
			this.nDockingToolbar4.Text = "ToolbarUtilities";
			// 
			// nExchangeCb
			// 
			this.nExchangeCb.Items.AddRange(new object[] {
            new Nevron.UI.WinForm.Controls.NListBoxItem("NSE", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("NFO", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("BSE", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("CDS", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("MCX", -1, false, 0, new System.Drawing.Size(0, 0))});
			this.nExchangeCb.ListProperties.CheckBoxDataMember = "";
			this.nExchangeCb.ListProperties.DataSource = null;
			this.nExchangeCb.ListProperties.DisplayMember = "";
			this.nExchangeCb.Location = new System.Drawing.Point(5, 1);
			this.nExchangeCb.Name = "nExchangeCb";
			this.nExchangeCb.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nExchangeCb.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nExchangeCb.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nExchangeCb.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nExchangeCb.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nExchangeCb.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nExchangeCb.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nExchangeCb.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nExchangeCb.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nExchangeCb.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nExchangeCb.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nExchangeCb.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nExchangeCb.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nExchangeCb.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nExchangeCb.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nExchangeCb.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nExchangeCb.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nExchangeCb.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nExchangeCb.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nExchangeCb.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nExchangeCb.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nExchangeCb.Size = new System.Drawing.Size(65, 25);
			this.nExchangeCb.TabIndex = 1;
			this.nExchangeCb.SelectedIndexChanged += new System.EventHandler(this.nExchangeCb_SelectedIndexChanged);
			// 
			// nMarketStatusCb
			// 
			this.nMarketStatusCb.ListProperties.CheckBoxDataMember = "";
			this.nMarketStatusCb.ListProperties.DataSource = null;
			this.nMarketStatusCb.ListProperties.DisplayMember = "";
			this.nMarketStatusCb.Location = new System.Drawing.Point(68, 1);
			this.nMarketStatusCb.Name = "nMarketStatusCb";
			this.nMarketStatusCb.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nMarketStatusCb.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nMarketStatusCb.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nMarketStatusCb.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nMarketStatusCb.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nMarketStatusCb.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nMarketStatusCb.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nMarketStatusCb.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nMarketStatusCb.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nMarketStatusCb.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nMarketStatusCb.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nMarketStatusCb.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nMarketStatusCb.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nMarketStatusCb.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nMarketStatusCb.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nMarketStatusCb.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nMarketStatusCb.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nMarketStatusCb.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nMarketStatusCb.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nMarketStatusCb.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nMarketStatusCb.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nMarketStatusCb.Size = new System.Drawing.Size(150, 25);
			this.nMarketStatusCb.TabIndex = 2;
			// 
			// nDockingToolbar1
			// 
			this.nDockingToolbar1.CanFloat = false;
			this.nDockingToolbar1.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.nCommand1,
            this.cboPriceStyles,
            this.nCommand2,
            this.cboIndicators});
			this.nDockingToolbar1.DefaultLocation = new System.Drawing.Point(437, 0);
			this.nDockingToolbar1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.nDockingToolbar1.HasGripper = false;
			this.nDockingToolbar1.HasPendantCommand = false;
			this.nDockingToolbar1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nDockingToolbar1.Moveable = false;
			this.nDockingToolbar1.Name = "nDockingToolbar1";
			this.nDockingToolbar1.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nDockingToolbar1.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar1.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nDockingToolbar1.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar1.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar1.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar1.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nDockingToolbar1.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nDockingToolbar1.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar1.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nDockingToolbar1.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nDockingToolbar1.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar1.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar1.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar1.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nDockingToolbar1.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar1.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nDockingToolbar1.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nDockingToolbar1.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nDockingToolbar1.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar1.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar1.PrefferedRowIndex = 0;
			this.nDockingToolbar1.RowIndex = 0;
			this.nDockingToolbar1.ShowTooltips = false;
			this.nDockingToolbar1.Text = "ToolBarPriceStyle";
			this.nDockingToolbar1.Visible = false;
			// 
			// nCommand1
			// 
			this.nCommand1.Properties.Selectable = false;
			this.nCommand1.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.nCommand1.Properties.Text = "Price Style";
			this.nCommand1.Properties.TooltipHeading = false;
			this.nCommand1.Properties.TooltipImage = false;
			this.nCommand1.Properties.TooltipShortcut = false;
			// 
			// cboPriceStyles
			// 
			this.cboPriceStyles.ControlText = "";
			this.cboPriceStyles.Items.AddRange(new object[] {
            new Nevron.UI.WinForm.Controls.NListBoxItem("Bar Chart", 0, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Candle Chart", 4, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Candle Volume", 5, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("EquiVolume", 6, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("EquiVolume Shadow", 7, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Heikin Ashi", 4, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Kagi", 8, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Point && Figure", 1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Renko", 2, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Three Line Break", 3, false, 0, new System.Drawing.Size(0, 0))});
			this.cboPriceStyles.ListProperties.CheckBoxDataMember = "";
			this.cboPriceStyles.ListProperties.DataSource = null;
			this.cboPriceStyles.ListProperties.DisplayMember = "";
			this.cboPriceStyles.PrefferedWidth = 165;
			this.cboPriceStyles.Properties.ImageList = this.m_ImgList3;
			this.cboPriceStyles.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.cboPriceStyles.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cboPriceStyles_Click);
			// 
			// nCommand2
			// 
			this.nCommand2.Properties.Selectable = false;
			this.nCommand2.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.nCommand2.Properties.Text = "  Technical Analysis";
			this.nCommand2.Properties.TooltipHeading = false;
			this.nCommand2.Properties.TooltipImage = false;
			this.nCommand2.Properties.TooltipShortcut = false;
			// 
			// cboIndicators
			// 
			this.cboIndicators.ControlText = "";
			this.cboIndicators.ListProperties.CheckBoxDataMember = "";
			this.cboIndicators.ListProperties.DataSource = null;
			this.cboIndicators.ListProperties.DisplayMember = "";
			this.cboIndicators.ListProperties.Sorted = true;
			this.cboIndicators.PrefferedWidth = 220;
			this.cboIndicators.Properties.ImageList = this.m_ImgList3;
			this.cboIndicators.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.cboIndicators.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cboIndicators_Click);
			// 
			// nDockingToolbar5
			// 
			this.nDockingToolbar5.CanFloat = false;
			this.nDockingToolbar5.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.cmdSearchScripFixed,
            this.cmdMTFCFixed,
            this.cmdDayFixed,
            this.cmdChartTypeFixed,
            this.cmdStudyFixed});
			this.nDockingToolbar5.DefaultLocation = new System.Drawing.Point(462, 26);
			this.nDockingToolbar5.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nDockingToolbar5.HasGripper = false;
			this.nDockingToolbar5.HasPendantCommand = false;
			this.nDockingToolbar5.ImageList = this.darkChartIcons;
			this.nDockingToolbar5.Moveable = false;
			this.nDockingToolbar5.Name = "nDockingToolbar5";
			this.nDockingToolbar5.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nDockingToolbar5.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar5.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nDockingToolbar5.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar5.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar5.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar5.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nDockingToolbar5.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nDockingToolbar5.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar5.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nDockingToolbar5.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nDockingToolbar5.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar5.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar5.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar5.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nDockingToolbar5.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar5.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nDockingToolbar5.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nDockingToolbar5.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nDockingToolbar5.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar5.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar5.PrefferedRowIndex = 1;
			this.nDockingToolbar5.RowIndex = 1;
			this.nDockingToolbar5.Text = "ToolbarOrders";
			// 
			// cmdSearchScripFixed
			// 
			this.cmdSearchScripFixed.Properties.ImageIndex = 18;
			this.cmdSearchScripFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(1));
			this.cmdSearchScripFixed.Properties.Text = "C";
			this.cmdSearchScripFixed.Properties.TooltipHeading = false;
			this.cmdSearchScripFixed.Properties.TooltipImage = false;
			this.cmdSearchScripFixed.Properties.TooltipShortcut = false;
			this.cmdSearchScripFixed.Properties.TooltipText = "Search Scrip";
			this.cmdSearchScripFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdSearchScripFixed_Click);
			// 
			// cmdMTFCFixed
			// 
			this.cmdMTFCFixed.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(2));
			this.cmdMTFCFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.cmdMTFCFixed.Properties.Text = "1M";
			this.cmdMTFCFixed.Properties.TooltipHeading = false;
			this.cmdMTFCFixed.Properties.TooltipImage = false;
			this.cmdMTFCFixed.Properties.TooltipShortcut = false;
			this.cmdMTFCFixed.Properties.TooltipText = "Time Frame";
			this.cmdMTFCFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdMTFCFixed_Click);
			// 
			// cmdStudyFixed
			// 
			this.cmdStudyFixed.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(2));
			this.cmdStudyFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.cmdStudyFixed.Properties.Text = "Study";
			this.cmdStudyFixed.Properties.TooltipHeading = false;
			this.cmdStudyFixed.Properties.TooltipImage = false;
			this.cmdStudyFixed.Properties.TooltipShortcut = false;
			this.cmdStudyFixed.Properties.TooltipText = "Study";
			this.cmdStudyFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdStudyFixed_Click);
			// 
			// cmdChartTypeFixed
			// 
			this.cmdChartTypeFixed.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(2));
			this.cmdChartTypeFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.cmdChartTypeFixed.Properties.Text = "P";
			this.cmdChartTypeFixed.Properties.TooltipHeading = false;
			this.cmdChartTypeFixed.Properties.TooltipImage = false;
			this.cmdChartTypeFixed.Properties.TooltipShortcut = false;
			this.cmdChartTypeFixed.Properties.TooltipText = "Chart Type";
			this.cmdChartTypeFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdChartTypeFixed_Click);
			// 
			// cmdDayFixed
			// 
			this.cmdDayFixed.Properties.MenuOptions.ColumnOnLeft = false;
			this.cmdDayFixed.Properties.MenuOptions.ImageSpace = false;
			this.cmdDayFixed.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(2));
			this.cmdDayFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.cmdDayFixed.Properties.Text = "D";
			this.cmdDayFixed.Properties.TooltipHeading = false;
			this.cmdDayFixed.Properties.TooltipImage = false;
			this.cmdDayFixed.Properties.TooltipShortcut = false;
			this.cmdDayFixed.Properties.TooltipText = "Duration";
			this.cmdDayFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdDayFixed_Click);
			// 
			// cmdTrendLine
			// 
			this.cmdTrendLine.Properties.ImageIndex = 0;
			this.cmdTrendLine.Properties.ImageList = this.darkChartIcons;
			this.cmdTrendLine.Properties.Text = "Trend Line";
			this.cmdTrendLine.Properties.TooltipHeading = false;
			this.cmdTrendLine.Properties.TooltipImage = false;
			this.cmdTrendLine.Properties.TooltipShortcut = false;
			this.cmdTrendLine.Properties.TooltipText = "Trendline";
			this.cmdTrendLine.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTrendLine_Click);
			// 
			// cmdEllipse
			// 
			this.cmdEllipse.Properties.ImageIndex = 1;
			this.cmdEllipse.Properties.ImageList = this.darkChartIcons;
			this.cmdEllipse.Properties.Text = "Ellipse";
			this.cmdEllipse.Properties.TooltipHeading = false;
			this.cmdEllipse.Properties.TooltipImage = false;
			this.cmdEllipse.Properties.TooltipShortcut = false;
			this.cmdEllipse.Properties.TooltipText = "Ellipse";
			this.cmdEllipse.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuEllipse_Click);
			// 
			// cmdSpeedLines
			// 
			this.cmdSpeedLines.Properties.ImageIndex = 2;
			this.cmdSpeedLines.Properties.ImageList = this.darkChartIcons;
			this.cmdSpeedLines.Properties.Text = "Speed Lines";
			this.cmdSpeedLines.Properties.TooltipHeading = false;
			this.cmdSpeedLines.Properties.TooltipImage = false;
			this.cmdSpeedLines.Properties.TooltipShortcut = false;
			this.cmdSpeedLines.Properties.TooltipText = "Speedlines";
			this.cmdSpeedLines.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuSpeedLines_Click);
			// 
			// cmdGannFan
			// 
			this.cmdGannFan.Properties.ImageIndex = 3;
			this.cmdGannFan.Properties.ImageList = this.darkChartIcons;
			this.cmdGannFan.Properties.Text = "Gann Fan";
			this.cmdGannFan.Properties.TooltipHeading = false;
			this.cmdGannFan.Properties.TooltipImage = false;
			this.cmdGannFan.Properties.TooltipShortcut = false;
			this.cmdGannFan.Properties.TooltipText = "Gann Fan";
			this.cmdGannFan.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuGannFan_Click);
			// 
			// cmdFibonacciArcs
			// 
			this.cmdFibonacciArcs.Properties.ImageIndex = 4;
			this.cmdFibonacciArcs.Properties.ImageList = this.darkChartIcons;
			this.cmdFibonacciArcs.Properties.Text = "Fibonacci Arcs";
			this.cmdFibonacciArcs.Properties.TooltipHeading = false;
			this.cmdFibonacciArcs.Properties.TooltipImage = false;
			this.cmdFibonacciArcs.Properties.TooltipShortcut = false;
			this.cmdFibonacciArcs.Properties.TooltipText = "Fibonacci Arcs";
			this.cmdFibonacciArcs.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciArcs_Click);
			// 
			// cmdFibRetracements
			// 
			this.cmdFibRetracements.Properties.ImageIndex = 5;
			this.cmdFibRetracements.Properties.ImageList = this.darkChartIcons;
			this.cmdFibRetracements.Properties.Text = "Fibonacci Retracement";
			this.cmdFibRetracements.Properties.TooltipHeading = false;
			this.cmdFibRetracements.Properties.TooltipImage = false;
			this.cmdFibRetracements.Properties.TooltipShortcut = false;
			this.cmdFibRetracements.Properties.TooltipText = "Fibonacci Retracement";
			this.cmdFibRetracements.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciRetracements_Click);
			// 
			// cmdFibFan
			// 
			this.cmdFibFan.Properties.ImageIndex = 6;
			this.cmdFibFan.Properties.ImageList = this.darkChartIcons;
			this.cmdFibFan.Properties.Text = "FIbonacci Fan";
			this.cmdFibFan.Properties.TooltipHeading = false;
			this.cmdFibFan.Properties.TooltipImage = false;
			this.cmdFibFan.Properties.TooltipShortcut = false;
			this.cmdFibFan.Properties.TooltipText = "FIbonacci Fan";
			this.cmdFibFan.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciFan_Click);
			// 
			// cmdFibTimeZones
			// 
			this.cmdFibTimeZones.Properties.ImageIndex = 7;
			this.cmdFibTimeZones.Properties.ImageList = this.darkChartIcons;
			this.cmdFibTimeZones.Properties.Text = "Fibonacci Time Zones";
			this.cmdFibTimeZones.Properties.TooltipHeading = false;
			this.cmdFibTimeZones.Properties.TooltipImage = false;
			this.cmdFibTimeZones.Properties.TooltipShortcut = false;
			this.cmdFibTimeZones.Properties.TooltipText = "Fibonacci Time Zones";
			this.cmdFibTimeZones.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFibonacciTimeZones_Click);
			// 
			// cmdTironeLevels
			// 
			this.cmdTironeLevels.Properties.ImageIndex = 8;
			this.cmdTironeLevels.Properties.ImageList = this.darkChartIcons;
			this.cmdTironeLevels.Properties.Text = "Tirone Levels";
			this.cmdTironeLevels.Properties.TooltipHeading = false;
			this.cmdTironeLevels.Properties.TooltipImage = false;
			this.cmdTironeLevels.Properties.TooltipShortcut = false;
			this.cmdTironeLevels.Properties.TooltipText = "Tirone Levels";
			this.cmdTironeLevels.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTironeLevels_Click);
			// 
			// cmdQuadLines
			// 
			this.cmdQuadLines.Properties.ImageIndex = 9;
			this.cmdQuadLines.Properties.ImageList = this.darkChartIcons;
			this.cmdQuadLines.Properties.Text = "Quadrant Lines";
			this.cmdQuadLines.Properties.TooltipHeading = false;
			this.cmdQuadLines.Properties.TooltipImage = false;
			this.cmdQuadLines.Properties.TooltipShortcut = false;
			this.cmdQuadLines.Properties.TooltipText = "Quadrant Lines";
			this.cmdQuadLines.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuQuadrantLines_Click);
			// 
			// cmdRaffRegression
			// 
			this.cmdRaffRegression.Properties.ImageIndex = 10;
			this.cmdRaffRegression.Properties.ImageList = this.darkChartIcons;
			this.cmdRaffRegression.Properties.Text = "Raff Regression";
			this.cmdRaffRegression.Properties.TooltipHeading = false;
			this.cmdRaffRegression.Properties.TooltipImage = false;
			this.cmdRaffRegression.Properties.TooltipShortcut = false;
			this.cmdRaffRegression.Properties.TooltipText = "Raff Regression";
			this.cmdRaffRegression.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuRaffRegression_Click);
			// 
			// cmdErrorChannel
			// 
			this.cmdErrorChannel.Properties.ImageIndex = 11;
			this.cmdErrorChannel.Properties.ImageList = this.darkChartIcons;
			this.cmdErrorChannel.Properties.Text = "Error Channel";
			this.cmdErrorChannel.Properties.TooltipHeading = false;
			this.cmdErrorChannel.Properties.TooltipImage = false;
			this.cmdErrorChannel.Properties.TooltipShortcut = false;
			this.cmdErrorChannel.Properties.TooltipText = "Error Channels";
			this.cmdErrorChannel.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuErrorChannels_Click);
			// 
			// cmdRectangle
			// 
			this.cmdRectangle.Properties.ImageIndex = 12;
			this.cmdRectangle.Properties.ImageList = this.darkChartIcons;
			this.cmdRectangle.Properties.Text = "Rectangle";
			this.cmdRectangle.Properties.TooltipHeading = false;
			this.cmdRectangle.Properties.TooltipImage = false;
			this.cmdRectangle.Properties.TooltipShortcut = false;
			this.cmdRectangle.Properties.TooltipText = "Rectangle";
			this.cmdRectangle.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuRectangle_Click);
			// 
			// cmdFreeHandDrawing
			// 
			this.cmdFreeHandDrawing.Properties.ImageIndex = 13;
			this.cmdFreeHandDrawing.Properties.ImageList = this.darkChartIcons;
			this.cmdFreeHandDrawing.Properties.Text = "Free Hand Drawing";
			this.cmdFreeHandDrawing.Properties.TooltipHeading = false;
			this.cmdFreeHandDrawing.Properties.TooltipImage = false;
			this.cmdFreeHandDrawing.Properties.TooltipShortcut = false;
			this.cmdFreeHandDrawing.Properties.TooltipText = "Free Hand Drawing";
			this.cmdFreeHandDrawing.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuFreehand_Click);
			// 
			// cmdHorzLineFixed
			// 
			this.cmdHorzLineFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.cmdHorzLineFixed.Properties.Text = "__";
			this.cmdHorzLineFixed.Properties.TooltipHeading = false;
			this.cmdHorzLineFixed.Properties.TooltipImage = false;
			this.cmdHorzLineFixed.Properties.TooltipShortcut = false;
			this.cmdHorzLineFixed.Properties.TooltipText = "Horizontal Line";
			this.cmdHorzLineFixed.Properties.Visible = false;
			this.cmdHorzLineFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdHorzLineFixed_Click);
			// 
			// cmdVertLineFixed
			// 
			this.cmdVertLineFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(2));
			this.cmdVertLineFixed.Properties.Text = "|";
			this.cmdVertLineFixed.Properties.TooltipHeading = false;
			this.cmdVertLineFixed.Properties.TooltipImage = false;
			this.cmdVertLineFixed.Properties.TooltipShortcut = false;
			this.cmdVertLineFixed.Properties.TooltipText = "Vertical Line";
			this.cmdVertLineFixed.Properties.Visible = false;
			this.cmdVertLineFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdVertLineFixed_Click);
			// 
			// cmdBuySymbolFixed
			// 
			this.cmdBuySymbolFixed.Properties.ImageIndex = 14;
			this.cmdBuySymbolFixed.Properties.ImageList = this.darkChartIcons;
			this.cmdBuySymbolFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(1));
			this.cmdBuySymbolFixed.Properties.Text = "B";
			this.cmdBuySymbolFixed.Properties.TooltipHeading = false;
			this.cmdBuySymbolFixed.Properties.TooltipImage = false;
			this.cmdBuySymbolFixed.Properties.TooltipShortcut = false;
			this.cmdBuySymbolFixed.Properties.TooltipText = "Buy Symbol";
			this.cmdBuySymbolFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuBuySymbol_Click);
			// 
			// cmdSellSymbolFixed
			// 
			this.cmdSellSymbolFixed.Properties.ImageIndex = 15;
			this.cmdSellSymbolFixed.Properties.ImageList = this.darkChartIcons;
			this.cmdSellSymbolFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(1));
			this.cmdSellSymbolFixed.Properties.Text = "S";
			this.cmdSellSymbolFixed.Properties.TooltipHeading = false;
			this.cmdSellSymbolFixed.Properties.TooltipImage = false;
			this.cmdSellSymbolFixed.Properties.TooltipShortcut = false;
			this.cmdSellSymbolFixed.Properties.TooltipText = "Sell Symbol";
			this.cmdSellSymbolFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuSellSymbol_Click);
			// 
			// cmdExitSymbolFixed
			// 
			this.cmdExitSymbolFixed.Properties.ImageIndex = 16;
			this.cmdExitSymbolFixed.Properties.ImageList = this.darkChartIcons;
			this.cmdExitSymbolFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(1));
			this.cmdExitSymbolFixed.Properties.Text = "X";
			this.cmdExitSymbolFixed.Properties.TooltipHeading = false;
			this.cmdExitSymbolFixed.Properties.TooltipImage = false;
			this.cmdExitSymbolFixed.Properties.TooltipShortcut = false;
			this.cmdExitSymbolFixed.Properties.TooltipText = "Exit Symbol";
			this.cmdExitSymbolFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuExitSymbol_Click);
			// 
			// cmdTextFixed
			// 
			this.cmdTextFixed.Properties.ImageIndex = 17;
			this.cmdTextFixed.Properties.ImageList = this.darkChartIcons;
			this.cmdTextFixed.Properties.Style = ((Nevron.UI.WinForm.Controls.CommandStyle)(1));
			this.cmdTextFixed.Properties.Text = "abc";
			this.cmdTextFixed.Properties.TooltipHeading = false;
			this.cmdTextFixed.Properties.TooltipImage = false;
			this.cmdTextFixed.Properties.TooltipShortcut = false;
			this.cmdTextFixed.Properties.TooltipText = "Text Object";
			this.cmdTextFixed.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdTextFixed_Click);
			// 
			// nDockingToolbar2
			// 
			this.nDockingToolbar2.CanFloat = false;
			this.nDockingToolbar2.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.cmdTrendLine,
            this.cmdEllipse,
            this.cmdSpeedLines,
            this.cmdGannFan,
            this.cmdFibonacciArcs,
            this.cmdFibRetracements,
            this.cmdFibFan,
            this.cmdFibTimeZones,
            this.cmdTironeLevels,
            this.cmdQuadLines,
            this.cmdRaffRegression,
            this.cmdErrorChannel,
            this.cmdRectangle,
            this.cmdFreeHandDrawing,
            this.cmdHorzLineFixed,
            this.cmdVertLineFixed,
            this.cmdBuySymbolFixed,
            this.cmdSellSymbolFixed,
            this.cmdExitSymbolFixed,
            this.cmdTextFixed,
            this.cmdZoomIn,
            this.cmdZoomOut,
            this.cmdScrollLeft,
            this.cmdScrollRight,
            this.cmdTemplate,
            this.cmdDelete});
			this.nDockingToolbar2.DefaultLocation = new System.Drawing.Point(655, 26);
			this.nDockingToolbar2.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nDockingToolbar2.HasGripper = false;
			this.nDockingToolbar2.HasPendantCommand = false;
			this.nDockingToolbar2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nDockingToolbar2.Moveable = false;
			this.nDockingToolbar2.Name = "nDockingToolbar2";
			this.nDockingToolbar2.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nDockingToolbar2.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar2.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nDockingToolbar2.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar2.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar2.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar2.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nDockingToolbar2.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nDockingToolbar2.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar2.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nDockingToolbar2.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nDockingToolbar2.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nDockingToolbar2.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nDockingToolbar2.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar2.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nDockingToolbar2.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar2.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nDockingToolbar2.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nDockingToolbar2.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nDockingToolbar2.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nDockingToolbar2.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nDockingToolbar2.PrefferedRowIndex = 1;
			this.nDockingToolbar2.RowIndex = 1;
			this.nDockingToolbar2.Text = "ToolbarChart";
			// 
			// cmdZoomIn
			// 
			this.cmdZoomIn.Properties.ImageIndex = 0;
			this.cmdZoomIn.Properties.ImageList = this.velviviaThemeImageList1;
			this.cmdZoomIn.Properties.Text = "Zoom In";
			this.cmdZoomIn.Properties.TooltipHeading = false;
			this.cmdZoomIn.Properties.TooltipImage = false;
			this.cmdZoomIn.Properties.TooltipShortcut = false;
			this.cmdZoomIn.Properties.TooltipText = "Zoom In (Up Arrow)";
			this.cmdZoomIn.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdZoomIn_Click);
			// 
			// cmdZoomOut
			// 
			this.cmdZoomOut.Properties.ImageIndex = 1;
			this.cmdZoomOut.Properties.ImageList = this.velviviaThemeImageList1;
			this.cmdZoomOut.Properties.Text = "Zoom Out";
			this.cmdZoomOut.Properties.TooltipHeading = false;
			this.cmdZoomOut.Properties.TooltipImage = false;
			this.cmdZoomOut.Properties.TooltipShortcut = false;
			this.cmdZoomOut.Properties.TooltipText = "Zoom Out (Down Arrow)";
			this.cmdZoomOut.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdZoomOut_Click);
			// 
			// cmdScrollLeft
			// 
			this.cmdScrollLeft.Properties.BeginGroup = true;
			this.cmdScrollLeft.Properties.ImageIndex = 2;
			this.cmdScrollLeft.Properties.ImageList = this.velviviaThemeImageList1;
			this.cmdScrollLeft.Properties.Text = "Scroll Left";
			this.cmdScrollLeft.Properties.TooltipHeading = false;
			this.cmdScrollLeft.Properties.TooltipImage = false;
			this.cmdScrollLeft.Properties.TooltipShortcut = false;
			this.cmdScrollLeft.Properties.TooltipText = "Scroll Left (Left Arrow)";
			this.cmdScrollLeft.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdScrollLeft_Click);
			// 
			// cmdScrollRight
			// 
			this.cmdScrollRight.Properties.ImageIndex = 3;
			this.cmdScrollRight.Properties.ImageList = this.velviviaThemeImageList1;
			this.cmdScrollRight.Properties.Text = "Scroll Right";
			this.cmdScrollRight.Properties.TooltipHeading = false;
			this.cmdScrollRight.Properties.TooltipImage = false;
			this.cmdScrollRight.Properties.TooltipShortcut = false;
			this.cmdScrollRight.Properties.TooltipText = "Scroll Right (Right Arrow)";
			this.cmdScrollRight.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdScrollRight_Click);
			// 
			// cmdTemplate
			// 
			this.cmdTemplate.Properties.BeginGroup = true;
			this.cmdTemplate.Properties.ImageIndex = 4;
			this.cmdTemplate.Properties.ImageList = this.velviviaThemeImageList1;
			this.cmdTemplate.Properties.Text = "Chart Template";
			this.cmdTemplate.Properties.TooltipHeading = false;
			this.cmdTemplate.Properties.TooltipImage = false;
			this.cmdTemplate.Properties.TooltipShortcut = false;
			this.cmdTemplate.Properties.TooltipText = "Apply Template";
			this.cmdTemplate.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdTemplate_Click);
			// 
			// cmdDelete
			// 
			this.cmdDelete.Properties.BeginGroup = true;
			this.cmdDelete.Properties.ImageIndex = 5;
			this.cmdDelete.Properties.ImageList = this.velviviaThemeImageList1;
			this.cmdDelete.Properties.Text = "Remove All Drawings";
			this.cmdDelete.Properties.TooltipHeading = false;
			this.cmdDelete.Properties.TooltipImage = false;
			this.cmdDelete.Properties.TooltipShortcut = false;
			this.cmdDelete.Properties.TooltipText = "Remove Drawings";
			this.cmdDelete.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.cmdDelete_Click);
			// 
			// mnuCrossHair
			// 
			this.mnuCrossHair.Properties.Text = "&Cross Hair";
			// 
			// mnuTwitter
			// 
			this.mnuTwitter.Properties.BeginGroup = true;
			this.mnuTwitter.Properties.ImageIndex = 10;
			this.mnuTwitter.Properties.Text = "Trades Tweets";
			this.mnuTwitter.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuTwitter_Click);
			// 
			// mnuViewForex
			// 
			this.mnuViewForex.Properties.BeginGroup = true;
			this.mnuViewForex.Properties.Text = "View Forex Screen";
			this.mnuViewForex.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuViewForex_Click);
			// 
			// nRichTextLabel1
			// 
			this.nRichTextLabel1.BackColor = System.Drawing.Color.Transparent;
			this.nRichTextLabel1.FillInfo.Color = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nRichTextLabel1.FillInfo.FillStyle = ((Nevron.UI.WinForm.Controls.FillStyle)(1));
			this.nRichTextLabel1.Item.ContentAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.nRichTextLabel1.Location = new System.Drawing.Point(87, 150);
			this.nRichTextLabel1.Name = "nRichTextLabel1";
			this.nRichTextLabel1.ShadowInfo.Draw = false;
			this.nRichTextLabel1.Size = new System.Drawing.Size(4, 4);
			this.nRichTextLabel1.SizeToContent = true;
			this.nRichTextLabel1.StrokeInfo.PenWidth = 3;
			this.nRichTextLabel1.StrokeInfo.Rounding = 5;
			this.nRichTextLabel1.TabIndex = 5;
			this.nRichTextLabel1.Visible = false;
			// 
			// m_DockManager
			// 
			this.m_DockManager.AutoHideTabStyle.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DockManager.CaptionStyle.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DockManager.DocumentStyle.DocumentBorderStyle = ((Nevron.UI.BorderStyle3D)(1));
			this.m_DockManager.DocumentStyle.DocumentViewBorderStyle = ((Nevron.UI.BorderStyle3D)(1));
			this.m_DockManager.DocumentStyle.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DockManager.DocumentStyle.SelectedDocumentFont = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DockManager.Form = this;
			this.m_DockManager.GroupBorderStyle = ((Nevron.UI.BorderStyle3D)(2));
			this.m_DockManager.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.m_DockManager.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_DockManager.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.m_DockManager.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.m_DockManager.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.m_DockManager.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_DockManager.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.m_DockManager.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.m_DockManager.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_DockManager.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.m_DockManager.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.m_DockManager.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.m_DockManager.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.m_DockManager.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_DockManager.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.m_DockManager.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_DockManager.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.m_DockManager.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.m_DockManager.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.m_DockManager.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.m_DockManager.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.m_DockManager.RootContainerZIndex = 0;
			this.m_DockManager.TabStyle.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.m_DockManager.UndockToleranceSize = 2;
			// 
			// Root Zone
			// 
			this.m_DockManager.RootContainer.RootZone.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// nCommand3
			// 
			this.nCommand3.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.nCommand4,
            this.nCommand5,
            this.nCommand6,
            this.nCommand7,
            this.nCommand8});
			this.nCommand3.Properties.ShowArrowStyle = ((Nevron.UI.WinForm.Controls.ShowArrowStyle)(1));
			this.nCommand3.Properties.Text = "&Data";
			// 
			// nCommand4
			// 
			this.nCommand4.Properties.Text = "Login Settings";
			// 
			// nCommand5
			// 
			this.nCommand5.Properties.BeginGroup = true;
			this.nCommand5.Properties.ImageIndex = 8;
			this.nCommand5.Properties.ImageList = this.darkChartIcons;
			this.nCommand5.Properties.Text = "Create New Chart...";
			// 
			// nCommand6
			// 
			this.nCommand6.Properties.ImageIndex = 9;
			this.nCommand6.Properties.ImageList = this.darkChartIcons;
			this.nCommand6.Properties.Text = "Create Scripted Alert...";
			// 
			// nCommand7
			// 
			this.nCommand7.Properties.Text = "Back Test";
			// 
			// nCommand8
			// 
			this.nCommand8.Properties.Text = "Stock Scanner";
			// 
			// nStatusBarPanel1
			// 
			this.nStatusBarPanel1.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.nStatusBarPanel1.BorderStyle = ((Nevron.UI.BorderStyle3D)(7));
			this.nStatusBarPanel1.Name = "nStatusBarPanel1";
			this.nStatusBarPanel1.Width = 1013;
			// 
			// nStatusBar1
			// 
			this.nStatusBar1.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nStatusBar1.Location = new System.Drawing.Point(3, 711);
			this.nStatusBar1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.nStatusBar1.Name = "nStatusBar1";
			this.nStatusBar1.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.nStatusBar1.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nStatusBar1.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.nStatusBar1.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nStatusBar1.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nStatusBar1.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nStatusBar1.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.nStatusBar1.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.nStatusBar1.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nStatusBar1.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.nStatusBar1.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.nStatusBar1.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.nStatusBar1.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.nStatusBar1.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nStatusBar1.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.nStatusBar1.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nStatusBar1.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.nStatusBar1.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.nStatusBar1.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.nStatusBar1.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.nStatusBar1.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.nStatusBar1.Panels.AddRange(new Nevron.UI.WinForm.Controls.NStatusBarPanel[] {
            this.nStatusBarPanel1,
            this.nStatusBarPanel3});
			this.nStatusBar1.ShowPanels = true;
			this.nStatusBar1.Size = new System.Drawing.Size(1219, 30);
			this.nStatusBar1.TabIndex = 3;
			this.nStatusBar1.DoubleClick += new System.EventHandler(this.nStatusBar1_DoubleClick);
			// 
			// nStatusBarPanel5
			// 
			this.nStatusBarPanel5.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			this.nStatusBarPanel5.BorderStyle = ((Nevron.UI.BorderStyle3D)(7));
			this.nStatusBarPanel5.Name = "nStatusBarPanel5";
			this.nStatusBarPanel5.ToolTipText = "Total Scrips";
			this.nStatusBarPanel5.Width = 37;
			this.nStatusBarPanel5.Visible = false;
			// 
			// nStatusBarPanel4
			// 
			this.nStatusBarPanel4.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.nStatusBarPanel4.BorderStyle = ((Nevron.UI.BorderStyle3D)(7));
			this.nStatusBarPanel4.Icon = ((System.Drawing.Icon)(resources.GetObject("nStatusBarPanel4.Icon")));
			this.nStatusBarPanel4.Name = "nStatusBarPanel4";
			this.nStatusBarPanel4.Padding = new Nevron.UI.NPadding(3, 3, 3, 3);
			this.nStatusBarPanel4.Text = "Interactive";
			this.nStatusBarPanel4.ToolTipText = "Interactive Status";
			this.nStatusBarPanel4.Width = 97;
			this.nStatusBarPanel4.Visible = false;
			// 
			// nStatusBarPanel3
			// 
			this.nStatusBarPanel3.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.nStatusBarPanel3.BorderStyle = ((Nevron.UI.BorderStyle3D)(7));
			this.nStatusBarPanel3.Icon = ((System.Drawing.Icon)(resources.GetObject("nStatusBarPanel3.Icon")));
			this.nStatusBarPanel3.Name = "nStatusBarPanel3";
			this.nStatusBarPanel3.Padding = new Nevron.UI.NPadding(3, 3, 3, 3);
			this.nStatusBarPanel3.Text = "Broadcast";
			this.nStatusBarPanel3.ToolTipText = "Broadcast Status";
			this.nStatusBarPanel3.Width = 92;
			// 
			// nStatusBarPanel2
			// 
			this.nStatusBarPanel2.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Contents;
			this.nStatusBarPanel2.BorderStyle = ((Nevron.UI.BorderStyle3D)(7));
			this.nStatusBarPanel2.Icon = ((System.Drawing.Icon)(resources.GetObject("nStatusBarPanel2.Icon")));
			this.nStatusBarPanel2.Name = "nStatusBarPanel2";
			this.nStatusBarPanel2.Padding = new Nevron.UI.NPadding(3, 3, 3, 3);
			this.nStatusBarPanel2.Text = "Bridge";
			this.nStatusBarPanel2.ToolTipText = "Bridge Status";
			this.nStatusBarPanel2.Width = 90;
			// 
			// frmMainUpdateTimetimer
			// 
			this.frmMainUpdateTimetimer.Enabled = true;
			this.frmMainUpdateTimetimer.Interval = 1000;
			// 
			// blueImageList
			// 
			this.blueImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("blueImageList.ImageStream")));
			this.blueImageList.TransparentColor = System.Drawing.Color.White;
			this.blueImageList.Images.SetKeyName(0, "orderbook.png");
			this.blueImageList.Images.SetKeyName(1, "tradebook.png");
			this.blueImageList.Images.SetKeyName(2, "positions.png");
			this.blueImageList.Images.SetKeyName(3, "holdings.png");
			this.blueImageList.Images.SetKeyName(4, "excel2-1.png");
			this.blueImageList.Images.SetKeyName(5, "import.png");
			this.blueImageList.Images.SetKeyName(6, "chart.png");
			this.blueImageList.Images.SetKeyName(7, "alert.png");
			this.blueImageList.Images.SetKeyName(8, "open-workspace.png");
			this.blueImageList.Images.SetKeyName(9, "save.png");
			this.blueImageList.Images.SetKeyName(10, "help.png");
			this.blueImageList.Images.SetKeyName(11, "cashposition.png");
			// 
			// silverImageList
			// 
			this.silverImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("silverImageList.ImageStream")));
			this.silverImageList.TransparentColor = System.Drawing.Color.White;
			this.silverImageList.Images.SetKeyName(0, "orderbook.png");
			this.silverImageList.Images.SetKeyName(1, "tradebook.png");
			this.silverImageList.Images.SetKeyName(2, "positions.png");
			this.silverImageList.Images.SetKeyName(3, "holdings.png");
			this.silverImageList.Images.SetKeyName(4, "excel2-1.png");
			this.silverImageList.Images.SetKeyName(5, "import.png");
			this.silverImageList.Images.SetKeyName(6, "chart.png");
			this.silverImageList.Images.SetKeyName(7, "alert.png");
			this.silverImageList.Images.SetKeyName(8, "save.png");
			this.silverImageList.Images.SetKeyName(9, "open-workspace.png");
			this.silverImageList.Images.SetKeyName(10, "help.png");
			this.silverImageList.Images.SetKeyName(11, "cashposition.png");
			// 
			// defaultImageList
			// 
			this.defaultImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("defaultImageList.ImageStream")));
			this.defaultImageList.TransparentColor = System.Drawing.Color.White;
			this.defaultImageList.Images.SetKeyName(0, "orderbook.png");
			this.defaultImageList.Images.SetKeyName(1, "tradebook.png");
			this.defaultImageList.Images.SetKeyName(2, "positions.png");
			this.defaultImageList.Images.SetKeyName(3, "holdings.png");
			this.defaultImageList.Images.SetKeyName(4, "excel2-1.png");
			this.defaultImageList.Images.SetKeyName(5, "import.png");
			this.defaultImageList.Images.SetKeyName(6, "chart.png");
			this.defaultImageList.Images.SetKeyName(7, "alert.png");
			this.defaultImageList.Images.SetKeyName(8, "open-workspace.png");
			this.defaultImageList.Images.SetKeyName(9, "save.png");
			this.defaultImageList.Images.SetKeyName(10, "help.png");
			this.defaultImageList.Images.SetKeyName(11, "cashposition.png");
			// 
			// blueImageList1
			// 
			this.blueImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("blueImageList1.ImageStream")));
			this.blueImageList1.TransparentColor = System.Drawing.Color.White;
			this.blueImageList1.Images.SetKeyName(0, "zoomin.png");
			this.blueImageList1.Images.SetKeyName(1, "zoomout.png");
			this.blueImageList1.Images.SetKeyName(2, "left.png");
			this.blueImageList1.Images.SetKeyName(3, "right.png");
			this.blueImageList1.Images.SetKeyName(4, "apply_template.png");
			this.blueImageList1.Images.SetKeyName(5, "erase.png");
			// 
			// silverImageList1
			// 
			this.silverImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("silverImageList1.ImageStream")));
			this.silverImageList1.TransparentColor = System.Drawing.Color.White;
			this.silverImageList1.Images.SetKeyName(0, "zoomin.png");
			this.silverImageList1.Images.SetKeyName(1, "zoomout.png");
			this.silverImageList1.Images.SetKeyName(2, "left.png");
			this.silverImageList1.Images.SetKeyName(3, "right.png");
			this.silverImageList1.Images.SetKeyName(4, "apply_template.png");
			this.silverImageList1.Images.SetKeyName(5, "erase.png");
			// 
			// defaultImageList1
			// 
			this.defaultImageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("defaultImageList1.ImageStream")));
			this.defaultImageList1.TransparentColor = System.Drawing.Color.White;
			this.defaultImageList1.Images.SetKeyName(0, "zoomin.png");
			this.defaultImageList1.Images.SetKeyName(1, "zoomout.png");
			this.defaultImageList1.Images.SetKeyName(2, "left.png");
			this.defaultImageList1.Images.SetKeyName(3, "right.png");
			this.defaultImageList1.Images.SetKeyName(4, "apply_template.png");
			this.defaultImageList1.Images.SetKeyName(5, "erase.png");
			// 
			// blueChartIcons
			// 
			this.blueChartIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("blueChartIcons.ImageStream")));
			this.blueChartIcons.TransparentColor = System.Drawing.Color.Fuchsia;
			this.blueChartIcons.Images.SetKeyName(0, "LineStudies_TrendLine.png");
			this.blueChartIcons.Images.SetKeyName(1, "LineStudies_Ellipse.png");
			this.blueChartIcons.Images.SetKeyName(2, "LineStudies_SpeedLines.png");
			this.blueChartIcons.Images.SetKeyName(3, "LineStudies_GannFan.png");
			this.blueChartIcons.Images.SetKeyName(4, "LineStudies_FibArcs.png");
			this.blueChartIcons.Images.SetKeyName(5, "LineStudies_FibRetracements.png");
			this.blueChartIcons.Images.SetKeyName(6, "LineStudies_FibFan.png");
			this.blueChartIcons.Images.SetKeyName(7, "LineStudies_FibTimeZones.png");
			this.blueChartIcons.Images.SetKeyName(8, "LineStudies_Tirone.png");
			this.blueChartIcons.Images.SetKeyName(9, "LineStudies_QuadLines.png");
			this.blueChartIcons.Images.SetKeyName(10, "LineStudies_RaffRegression.png");
			this.blueChartIcons.Images.SetKeyName(11, "LineStudies_ErrorChannels.png");
			this.blueChartIcons.Images.SetKeyName(12, "rectangle.png");
			this.blueChartIcons.Images.SetKeyName(13, "freehand.png");
			this.blueChartIcons.Images.SetKeyName(14, "Buy_blue.png");
			this.blueChartIcons.Images.SetKeyName(15, "Sell_Blue.png");
			this.blueChartIcons.Images.SetKeyName(16, "Exit_Blue.png");
			this.blueChartIcons.Images.SetKeyName(17, "text_blue.png");
			this.blueChartIcons.Images.SetKeyName(18, "chart_blue.png");
			// 
			// silverChartIcons
			// 
			this.silverChartIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("silverChartIcons.ImageStream")));
			this.silverChartIcons.TransparentColor = System.Drawing.Color.Fuchsia;
			this.silverChartIcons.Images.SetKeyName(0, "LineStudies_TrendLine.png");
			this.silverChartIcons.Images.SetKeyName(1, "LineStudies_Ellipse.png");
			this.silverChartIcons.Images.SetKeyName(2, "LineStudies_SpeedLines.png");
			this.silverChartIcons.Images.SetKeyName(3, "LineStudies_GannFan.png");
			this.silverChartIcons.Images.SetKeyName(4, "LineStudies_FibArcs.png");
			this.silverChartIcons.Images.SetKeyName(5, "LineStudies_FibRetracements.png");
			this.silverChartIcons.Images.SetKeyName(6, "LineStudies_FibFan.png");
			this.silverChartIcons.Images.SetKeyName(7, "LineStudies_FibTimeZones.png");
			this.silverChartIcons.Images.SetKeyName(8, "LineStudies_Tirone.png");
			this.silverChartIcons.Images.SetKeyName(9, "LineStudies_QuadLines.png");
			this.silverChartIcons.Images.SetKeyName(10, "LineStudies_RaffRegression.png");
			this.silverChartIcons.Images.SetKeyName(11, "LineStudies_ErrorChannels.png");
			this.silverChartIcons.Images.SetKeyName(12, "rectangle.png");
			this.silverChartIcons.Images.SetKeyName(13, "freehand.png");
			this.silverChartIcons.Images.SetKeyName(14, "Buy_silver.png");
			this.silverChartIcons.Images.SetKeyName(15, "Sell_silver.png");
			this.silverChartIcons.Images.SetKeyName(16, "Exit_silver.png");
			this.silverChartIcons.Images.SetKeyName(17, "text_silver.png");
			this.silverChartIcons.Images.SetKeyName(18, "chart_silver.png");
			// 
			// whitChartIcons
			// 
			this.whitChartIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("whitChartIcons.ImageStream")));
			this.whitChartIcons.TransparentColor = System.Drawing.Color.Fuchsia;
			this.whitChartIcons.Images.SetKeyName(0, "LineStudies_TrendLine.png");
			this.whitChartIcons.Images.SetKeyName(1, "LineStudies_Ellipse.png");
			this.whitChartIcons.Images.SetKeyName(2, "LineStudies_SpeedLines.png");
			this.whitChartIcons.Images.SetKeyName(3, "LineStudies_GannFan.png");
			this.whitChartIcons.Images.SetKeyName(4, "LineStudies_FibArcs.png");
			this.whitChartIcons.Images.SetKeyName(5, "LineStudies_FibRetracements.png");
			this.whitChartIcons.Images.SetKeyName(6, "LineStudies_FibFan.png");
			this.whitChartIcons.Images.SetKeyName(7, "LineStudies_FibTimeZones.png");
			this.whitChartIcons.Images.SetKeyName(8, "LineStudies_Tirone.png");
			this.whitChartIcons.Images.SetKeyName(9, "LineStudies_QuadLines.png");
			this.whitChartIcons.Images.SetKeyName(10, "LineStudies_RaffRegression.png");
			this.whitChartIcons.Images.SetKeyName(11, "LineStudies_ErrorChannels.png");
			this.whitChartIcons.Images.SetKeyName(12, "rectangle.png");
			this.whitChartIcons.Images.SetKeyName(13, "freehand.png");
			this.whitChartIcons.Images.SetKeyName(14, "Buy_white.png");
			this.whitChartIcons.Images.SetKeyName(15, "Sell_white.png");
			this.whitChartIcons.Images.SetKeyName(16, "Exit_white.png");
			this.whitChartIcons.Images.SetKeyName(17, "text_white.png");
			this.whitChartIcons.Images.SetKeyName(18, "chart_white.png");
			// 
			// cboIntervalFrameFixed
			// 
			this.cboIntervalFrameFixed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboIntervalFrameFixed.DropDownWidth = 38;
			this.cboIntervalFrameFixed.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboIntervalFrameFixed.Items.AddRange(new object[] {
            "1M",
            "2M",
            "3M",
            "4M",
            "5M",
            "10M",
            "15M",
            "20M",
            "30M",
            "1H",
            "2H",
            "4H",
            "Day",
            "Wkl",
            "Mo"});
			this.cboIntervalFrameFixed.Location = new System.Drawing.Point(489, 26);
			this.cboIntervalFrameFixed.Name = "cboIntervalFrameFixed";
			this.cboIntervalFrameFixed.Size = new System.Drawing.Size(50, 25);
			this.cboIntervalFrameFixed.TabIndex = 118;
			this.cboIntervalFrameFixed.Visible = false;
			this.cboIntervalFrameFixed.DropDownClosed += new System.EventHandler(this.cboIntervalFrameFixed_DropDownClosed);
			this.cboIntervalFrameFixed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboIntervalFrameFixed_KeyDown);
			// 
			// cboTechnicalAnalysisFixed
			// 
			this.cboTechnicalAnalysisFixed.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this.cboTechnicalAnalysisFixed.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboTechnicalAnalysisFixed.IntegralHeight = false;
			this.cboTechnicalAnalysisFixed.Location = new System.Drawing.Point(654, 27);
			this.cboTechnicalAnalysisFixed.MaxDropDownItems = 15;
			this.cboTechnicalAnalysisFixed.Name = "cboTechnicalAnalysisFixed";
			this.cboTechnicalAnalysisFixed.Size = new System.Drawing.Size(200, 25);
			this.cboTechnicalAnalysisFixed.TabIndex = 120;
			this.cboTechnicalAnalysisFixed.DropDownClosed += new System.EventHandler(this.cboTechnicalAnalysisFixed_DropDownClosed);
			// 
			// cboPriceStyleChartFixed
			// 
			this.cboPriceStyleChartFixed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboPriceStyleChartFixed.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboPriceStyleChartFixed.Items.AddRange(new object[] {
            "Line Chart",
            "Bar Chart",
            "Candle Chart",
            "Candle Volume",
            "EquiVolume",
            "EquiVolume Shadow",
            "Heikin Ashi",
            "Kagi",
            "Point & Figure",
            "Renko",
            "Three Line Break"});
			this.cboPriceStyleChartFixed.Location = new System.Drawing.Point(591, 27);
			this.cboPriceStyleChartFixed.MaxDropDownItems = 10;
			this.cboPriceStyleChartFixed.Name = "cboPriceStyleChartFixed";
			this.cboPriceStyleChartFixed.Size = new System.Drawing.Size(130, 25);
			this.cboPriceStyleChartFixed.TabIndex = 121;
			this.cboPriceStyleChartFixed.Visible = false;
			this.cboPriceStyleChartFixed.DropDownClosed += new System.EventHandler(this.cboPriceStyleChartFixed_DropDownClosed);
			// 
			// cboDaysChartFixed
			// 
			this.cboDaysChartFixed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDaysChartFixed.DropDownWidth = 38;
			this.cboDaysChartFixed.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cboDaysChartFixed.Location = new System.Drawing.Point(536, 24);
			this.cboDaysChartFixed.Name = "cboDaysChart";
			this.cboDaysChartFixed.Size = new System.Drawing.Size(50, 25);
			this.cboDaysChartFixed.TabIndex = 121;
			this.cboDaysChartFixed.Visible = false;
			this.cboDaysChartFixed.DropDownClosed += new System.EventHandler(this.cboDaysChartFixed_DropDownClosed);
			this.cboDaysChartFixed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cboDaysChartFixed_KeyDown);
			// 
			// mnuScreeners
			// 
			this.mnuScreeners.Properties.ImageIndex = 2;
			this.mnuScreeners.Properties.Text = "Predefined Screeners";
			this.mnuScreeners.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuScreeners_Click);
			// 
			// mnuBasicAlerts
			// 
			this.mnuBasicAlerts.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.mnuAlertManager});
			this.mnuBasicAlerts.Properties.BeginGroup = true;
			this.mnuBasicAlerts.Properties.Text = "Basic Alerts";
			// 
			// mnuAlertManager
			// 
			this.mnuAlertManager.Properties.Text = "Alert Manager";
			this.mnuAlertManager.Click += new Nevron.UI.WinForm.Controls.CommandEventHandler(this.mnuAlertManager_Click);
			// 
			// frmMain
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
			this.ClientSize = new System.Drawing.Size(1225, 741);
			this.Controls.Add(this.cboPriceStyleChartFixed);
			this.Controls.Add(this.cboTechnicalAnalysisFixed);
			this.Controls.Add(this.cboIntervalFrameFixed);
			this.Controls.Add(this.nStatusBar1);
			this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.Name = "frmMain";
			this.Padding = new System.Windows.Forms.Padding(3, 0, 3, 0);
			this.Palette.BlendStyle = ((Nevron.UI.BlendStyle)(1));
			this.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
			this.Palette.Caption = System.Drawing.Color.FromArgb(8, 8, 8);
			this.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
			this.Palette.CheckedLight = System.Drawing.Color.FromArgb(60, 60, 60);
			this.Palette.Control = System.Drawing.Color.FromArgb(51, 51, 51);
			this.Palette.ControlBorder = System.Drawing.Color.FromArgb(34, 34, 34);
			this.Palette.ControlDark = System.Drawing.Color.FromArgb(26, 26, 26);
			this.Palette.ControlLight = System.Drawing.Color.FromArgb(51, 51, 51);
			this.Palette.ControlText = System.Drawing.Color.FromArgb(221, 221, 221);
			this.Palette.Highlight = System.Drawing.Color.FromArgb(68, 68, 68);
			this.Palette.HighlightDark = System.Drawing.Color.FromArgb(60, 60, 60);
			this.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
			this.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.Palette.Menu = System.Drawing.Color.FromArgb(91, 91, 91);
			this.Palette.MenuText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
			this.Palette.PressedLight = System.Drawing.Color.FromArgb(20, 20, 20);
			this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
			this.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
			this.Palette.WindowText = System.Drawing.Color.FromArgb(255, 255, 255);
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.frmMain_Activated);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
			this.Load += new System.EventHandler(this.frmMain_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.frmMain_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.m_CmdBarsManager)).EndInit();
			this.nDockingToolbar4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nRichTextLabel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_DockManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel4)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nStatusBarPanel5)).EndInit();
			this.ResumeLayout(false);
		}

		private Nevron.UI.WinForm.Controls.NCommand nMarketIndicator;
		private Nevron.UI.WinForm.Controls.NCommand cmdIndicators;
		private Nevron.UI.WinForm.Controls.NCommand cmdMTF;
		private Nevron.UI.WinForm.Controls.NCommand cmdStudy;
		private Nevron.UI.WinForm.Controls.NCommand cmdChartType;
		private Nevron.UI.WinForm.Controls.NCommand cmdDaily;
		private Nevron.UI.WinForm.Controls.NCommand cmdIndicatorsFixed;
		private Nevron.UI.WinForm.Controls.NCommand submnuContactUs;
		private Nevron.UI.WinForm.Controls.BackgroundType m_BackgroundType;
		private Nevron.UI.WinForm.Controls.NCommand mnuExit;
		private Nevron.UI.WinForm.Controls.NCommand m_cmdCommentary;
		private Nevron.UI.WinForm.Controls.NCommand evoQuotesLabel;
		private Nevron.UI.WinForm.Controls.NCommand cmdPopoutActiveDoc;
		private Nevron.UI.WinForm.Controls.NCommand mnu_VViewme;
		private Nevron.UI.WinForm.Controls.NCommand cmdRadarInfo;
		private Nevron.UI.WinForm.Controls.NCommand mnuNanoTrader;
		private System.Windows.Forms.AutoCompleteStringCollection acSymbol;
		private System.Windows.Forms.AutoCompleteStringCollection acSymbolList;
		private System.Windows.Forms.AutoCompleteStringCollection acEditOrderTextSrc;
		private System.Windows.Forms.AutoCompleteStringCollection acTag;
		private System.Windows.Forms.AutoCompleteStringCollection acEditOrderTextDest;
		private Nevron.UI.WinForm.Controls.NRichTextLabel rtbNews;
		private System.Windows.Forms.AutoCompleteStringCollection acOEPrice;
		private System.Windows.Forms.AutoCompleteStringCollection acOEPriceFrom;
		private System.Windows.Forms.AutoCompleteStringCollection acOEPriceTo;
		private System.Windows.Forms.AutoCompleteStringCollection acOEStopLoss;
		private System.Windows.Forms.AutoCompleteStringCollection acOETrgPrice;
		private Nevron.UI.WinForm.Controls.NCommand mnuOrderbookT;
		private Nevron.UI.WinForm.Controls.NCommand mnuTradebookT;
		private Nevron.UI.WinForm.Controls.NCommand mnuOrderbookF;
		private Nevron.UI.WinForm.Controls.NCommand mnuTradebookF;
		private Nevron.UI.WinForm.Controls.NCommand mnuPositionAdmin;
		private Nevron.UI.WinForm.Controls.NCommand mnuAdminPositionF;
		private Nevron.UI.WinForm.Controls.NCommand mnuOrderbookN;
		private Nevron.UI.WinForm.Controls.NCommand mnuTradebookN;
		private Nevron.UI.WinForm.Controls.NCommand mnuPositionN;
		private Nevron.UI.WinForm.Controls.NCommand mnuAdminPositionN;
		private Nevron.UI.WinForm.Controls.NCommand mnuTweet;
		private Nevron.UI.WinForm.Controls.NCommand mnuViewForexF;
		private Nevron.UI.WinForm.Controls.NCommand mnuNFO;
		private Nevron.UI.WinForm.Controls.NCommand mnuBFO;
		private Nevron.UI.WinForm.Controls.NCommand mnuCDS;
		private Nevron.UI.WinForm.Controls.NCommand mnuMCX;
		private Nevron.UI.WinForm.Controls.NCommand mnuOpenCapital;
		private Nevron.UI.WinForm.Controls.NCommand mnuFNO;
		private Nevron.UI.WinForm.Controls.NCommand mnuViewIndexWatch;
		private Nevron.UI.WinForm.Controls.NCommand mnuViewForexWatch;
		private Nevron.UI.WinForm.Controls.NCommand mnucommodities;
		private Nevron.UI.WinForm.Controls.NCommand nCommand9;
		private Nevron.UI.WinForm.Controls.NCommand mnuOpenInterest;
		/// <summary>
		/// Assigned in InitializeComponent as the last item of the Artificial Intelligence menu,
		/// set apart by BeginGroup and handled by mnuGeneticAlgorithm_Click.
		/// </summary>
		private Nevron.UI.WinForm.Controls.NCommand mnuGeneticAlgorithm;
		#endregion
	}
}
#pragma warning restore 1591
