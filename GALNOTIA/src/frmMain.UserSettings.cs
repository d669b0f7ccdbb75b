using Ray;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using System.Xml;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Newtonsoft.Json;
using System.Reflection;
using GALNOTIA.Forms;
using GALNOTIA.User_Controls;
using FeedLister = GALNOTIA.User_Controls.NewToken_Management.FeedLister;
using GALNOTIA.DataFeed;
using GALNOTIA.modulusfe.platform;
using Service = GALNOTIA.modulusfe.platform.Service;
using M4.Properties;
using Ray;
using System.Security.Policy;
using System.Security.Cryptography;
using System.Threading;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {     
        #region Alert Generated
        /// <summary>
        /// Turns one basic alert into an AlertDetails row. Order side, type, product and validity
        /// are fixed values, the price comes from the alert's first user-set value, and the
        /// quantity is one lot of the matching contract. The row goes into the Generated Alerts
        /// grid and a one-line message goes to the output window.
        /// </summary>
        private void DataApi_AlertUpdtEvent(StBasicAlert alertDetailObj)
        {
            // Invoke is required because the event may be received on a background thread
            if (InvokeRequired)
            {
                // BeginInvoke queues the same call on the UI thread without blocking the thread
                // that raised the event. The return makes sure the body runs only once, on the UI
                // thread.
                BeginInvoke(new MethodInvoker(() => DataApi_AlertUpdtEvent(alertDetailObj)));
                return;
            }
            var alertLog = new AlertDetails();



            string tradingSymbol = alertDetailObj.TradingSymbol;
            string exchange = alertDetailObj.Exchange;
            // The alert is matched to a contract by exchange plus trading symbol. If no contract
            // matches, the alert is dropped with no row and no output message.
            var contract = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tradingSymbol);
            if (contract == null)
                return;
            alertLog.AlertName = alertDetailObj.UserMessage;
            alertLog.Exchange = alertDetailObj.Exchange;
            alertLog.OrderSide = "BUY";
            alertLog.OrderType = "LIMIT";
            alertLog.Price = Convert.ToDouble(alertDetailObj.UserSetValues[0]);
            alertLog.ProductType = "MIS";
            // The quantity is the contract's lot size, so every alert row is for exactly one lot.
            alertLog.Quantity = contract.LLotSize;
            alertLog.SourceComponent = "Basic Alert id:" + alertDetailObj.AlertId;
            // Expiry is read as seconds after the Unix epoch in UTC and then shifted to local
            // time; for example, 86400 lands one day after the epoch. The result is stored as the
            // row's Timestamp.
            var unixTimeStampString = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(alertDetailObj.Expiry).ToLocalTime();
            alertLog.Timestamp = unixTimeStampString;
            alertLog.TradingSymbol = alertDetailObj.TradingSymbol;
            alertLog.TriggerPrice = 0;
            alertLog.Validity = "DAY";
            var ctl = User_Controls.ctlAlertsLog.GetInstance(this, m_ctlData);
            bool documentClosed = false;
            // The flag ends up true if any open document is titled "Generated Alerts", meaning the
            // view is already open. The loop stops at the first match.
            foreach (var doc in m_DocMan.Documents.Where(doc => doc.Text == "Generated Alerts"))
            {
                documentClosed = true;
                break;
            }
            if (!documentClosed)
            {
                // If the view is not open, it is opened by clicking the Alert Manager and
                // Generated Alerts menu items in that order, the same path a user would take.
                mnuAlertManager.PerformClick();
                mnuGeneratedAlerts.PerformClick();
            }

            // The row is added to the control obtained before the document check, after the view
            // is known to be open.
            ctl.AddAlertsToDataGridView(alertLog);
            m_ctlData.OutputWindow1.DisplayOrdersAndAlerts(alertLog.SourceComponent + " " + alertLog.AlertName, OutputWindow.OutputIcon.Info);
        }
        #endregion
        /// <summary>
        /// Creates the UDP client with broadcast enabled, joins it to a multicast group and stores
        /// a remote endpoint on port 1809 in RemoteEp. Both objects are kept in fields, and nothing
        /// is sent here.
        /// </summary>
        private void InitMulticastSocket()
        {
            WinSocket = new UdpClient { EnableBroadcast = true };
            // The group and endpoint addresses are built by concatenating their parts into dotted
            // strings, which IPAddress.Parse then reads.
            IPAddress multicastaddress = IPAddress.Parse("239." + 0 + "." + 0 + "." + 222);
            WinSocket.JoinMulticastGroup(multicastaddress);
            RemoteEp = new IPEndPoint(IPAddress.Parse("127." + 255 + "." + 255 + "." + 255), 1809);

        }

        /// <summary>
        /// Runs the startup steps that follow loading the settings. It applies the chart toolbar
        /// choice and the user settings or the market indices, checks PiBridge for PUser sessions,
        /// opens the multicast socket, and then either restores saved charts or falls back to the
        /// default market watch and hides the splash screen.
        /// </summary>
        public void LoadingCustomWorkspacewithSavedCharts()
        {
            if (UserApplicationSettings != null)
            {
                // When the toolbar is not floating, the fixed price-style combo is set to its
                // second entry.
                if (!UserApplicationSettings.ChartColorSettings.FloatingToolbar)
                {
                    cboPriceStyleChartFixed.SelectedIndex = 1;
                }

                // If application settings loaded, apply settings.
                using (var frm = Forms.frmSettings.GetInstance(this, m_ctlData, m_ActiveChart, m_Color))
                {
                    // Only one of the two branches below runs. When market indices are shown,
                    // Marketindicesrestore handles them. Otherwise ApplyUserApplSettings runs with
                    // mainWindowLoading false, so its market indices block runs and takes the hide
                    // path, because ShowMarketIndices is false.
                    if (frm != null)
                    {
                        if (AppSettings.MarketIndicesSettings.ShowMarketIndices)
                            frm.Marketindicesrestore(false);
                        else
                            ApplyUserApplSettings(AppSettings, false);
                    }
                } // End of if - Load User application settings
            }

            // The PiBridge access mode is queried only for PUser sessions, and AccessType keeps
            // its previous value for everyone else.
            if (Global.PUser)
            {
                GetPiBridgeStatus();
            }
            // Any failure to open or join the socket is swallowed, so startup continues without
            // it.
            try
            {
                InitMulticastSocket();
            }
            catch (Exception)
            {   
            }

            // With SaveCharts set, the saved workspace charts are reloaded and Logoutsavedchart is
            // flagged. In that branch SplashscreenLoad is not set here.
            if (AppSettings.FontSettings.SaveCharts)
            {
                this.Logoutsavedchart = true;
                Loadworkspacechart();
            }
            else
            {
                // Without saved charts, the active market watch falls back to "Default MW", the
                // splash screen is hidden and SplashscreenLoad is marked true. PiBridgeTabs and
                // the resize handler depend on that flag.
                activeMarketWatch = "Default MW";
                SplashScreenHelper.Hide();
                SplashscreenLoad = true;
            }
        }

        /// <summary>
        /// Opens the RMS and T1 holdings tabs, but only after the splash screen has finished, only
        /// for PUser sessions, and only in the FULLYAUTO or TWOWAYSEMI PiBridge modes.
        /// </summary>
        public void PiBridgeTabs()
        {
            if (SplashscreenLoad && Global.PUser)
            {
                if (AccessType == PiBridgeAccessType.FULLYAUTO || AccessType == PiBridgeAccessType.TWOWAYSEMI)
                {
                    mnuRmsHoldings.PerformClick();
                    mnuT1Holdings.PerformClick();
                    // Opening the holdings tabs changes the active document, so "Default MW" is
                    // made active again afterwards.
                    var docToActivate = m_DocMan.GetDocumentByText("Default MW");
                    m_DockManager.DocumentManager.ActiveDocument = docToActivate;
                }
            }
        }
        /// <summary>
        /// Shows the PiBridge connection state as a green or red icon in the second status bar
        /// panel, moving to the UI thread first when the event arrives on another thread.
        /// </summary>
        private void pibrdg_PiBridgeConnectionSts(bool connectionSts)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => pibrdg_PiBridgeConnectionSts(connectionSts)));
                return;
            }
            nStatusBarPanel2.Icon = connectionSts ? GALNOTIA.Properties.Resources.green1 : GALNOTIA.Properties.Resources.Red;

        }
        /// <summary>
        /// Stores the fetched access mode in AccessType before passing it to
        /// OnReceivedPiBridgeStatusFromQ, so the field is already current when that handler runs.
        /// </summary>
        private void GetPiBridgeStatus()
        {
            AccessType = getPiBridgeStatus();
            OnReceivedPiBridgeStatusFromQ(AccessType);

        }
         /// <summary>
         /// Close raises the form's FormClosing event, so the exit prompt and chart save checks can
         /// still cancel it.
         /// </summary>
         public void CloseApplication()
        {
            Close();
        }
        /// <summary>
        /// Reads all the settings from the user settings file into the application settings object. 
        /// </summary>
        private AppSettings UserSetting()
        {
            string settingsFolder = Application.StartupPath + @"\Res\";
            string userSettingsFile = settingsFolder + "userSettings.xml";
            if (!File.Exists(userSettingsFile))
            {
                return null;
            }
            else
            {
                #region UserApplication Settings
                // Every call replaces AppSettings with fresh section objects. Any setting whose
                // element is missing from the file keeps that section's default value rather than
                // a value from an earlier load.
                AppSettings = new AppSettings();
                AppSettings.GeneralSettings = new GeneralSettings();
                AppSettings.SoundSettings = new SoundSettings();
                AppSettings.FontSettings = new FontSettings();
                AppSettings.MarketIndicesSettings = new MarketIndicesSettings();
                AppSettings.PiBridgeSetting = new PiBridgeSettings();
                AppSettings.OrderSettings = new OrderSettings();
                AppSettings.ChartColorSettings = new ChartColorSettings();
                // Holds the name of the most recent element or end tag, and each text node is
                // assigned to a setting by this name. Element names that match no case below are
                // simply ignored.
                string currentElement = null;

                // Using an XmlTextReader to parse
                // the XML file. This is simple to do for
                // reading XML files, but should never be
                // used for writing XML files.
                using (var textReader = new XmlTextReader(userSettingsFile))
                {
                    // With no resolver, the reader does not fetch external DTDs or entities
                    // referenced by the file.
                    textReader.XmlResolver = null;
                    // Read until the end of the file is reached.
                    while (textReader.Read())
                    {
                        switch (textReader.NodeType)
                        {
                            case XmlNodeType.Element:
                                currentElement = textReader.Name;
                                break;
                            case XmlNodeType.Text:
                                // Only text nodes carry values. An empty element such as <font/>
                                // produces no text node, so its setting keeps the default.
                                string value = textReader.Value;
                                switch (currentElement)
                                {
                                    case "sessionExpiryTime":
                                        AppSettings.GeneralSettings.SessionExpiryTime = value;
                                        break;
                                    case "DeActivatePiLockFlag":
                                        // Flags read with == "True" are case-sensitive: "true",
                                        // "TRUE" or any other text becomes false without an error.
                                        AppSettings.GeneralSettings.DeActivatePiLock = value == "True";
                                        break;
                                    case "reconcilePromptFlag":
                                        AppSettings.GeneralSettings.ReconcilePrompt = value == "True";
                                        break;
                                    case "alertPromptFlag":
                                        AppSettings.GeneralSettings.AlertPrompt = value == "True";
                                        break;
                                    case "InQty":
                                        AppSettings.GeneralSettings.InQty = value == "True";
                                        break;
                                    case "InLots":
                                        AppSettings.GeneralSettings.InLots = value == "True";
                                        break;
                                    case "SnapQuoteResizeAuthorization":
                                        AppSettings.GeneralSettings.AuthorizeToResize = value == "True";
                                        break;
                                    case "saveChartsFlag":
                                        AppSettings.FontSettings.SaveCharts = value == "True";
                                        break;
                                    case "SaveLayoutFlag":
                                        AppSettings.FontSettings.Layout = value == "True";
                                        break;
                                    case "marketWatchFlag":
                                        AppSettings.FontSettings.MarketWatch = value == "True";
                                        break;
                                    case "alerts":
                                        AppSettings.SoundSettings.Alerts = value == "True";
                                        break;
                                    case "expertAdvisor":
                                        AppSettings.SoundSettings.ExpertAdvisor = value == "True";
                                        break;
                                    case "orderEvent":
                                        AppSettings.SoundSettings.OrderEvent = value == "True";
                                        break;
                                    case "UpPrice":
                                        // FromHtml accepts "#RRGGBB" or named colours. The up and
                                        // down price colours are also copied into Global right
                                        // away, before ApplyUserApplSettings runs.
                                        AppSettings.FontSettings.UpPriceColor = ColorTranslator.FromHtml(value);
                                        Global.MwupPrice = AppSettings.FontSettings.UpPriceColor;
                                        break;
                                    case "DownPrice":
                                        AppSettings.FontSettings.DownPriceColor = ColorTranslator.FromHtml(value);
                                        Global.MwdownPrice = AppSettings.FontSettings.DownPriceColor;
                                        break;
                                    case "IntraDayInterval":
                                        // Convert.ToInt32 throws on non-numeric text, and because
                                        // nothing here catches it, the exception leaves
                                        // UserSetting with AppSettings only partly filled.
                                        AppSettings.FontSettings.IntraDayinterval = Convert.ToInt32(value);
                                        break;
                                    case "font":
                                        AppSettings.FontSettings.Font = value;
                                        break;
                                    case "fontStyle":
                                        // The style name is parsed case-insensitively, so "bold"
                                        // works and "Bold, Italic" combines two flags. An unknown
                                        // name throws.
                                        AppSettings.FontSettings.FontStyle = (FontStyle)Enum.Parse(typeof(FontStyle), value, true);
                                        break;
                                    case "fontSize":
                                        // The size is kept as text and only parsed to a float,
                                        // with the invariant culture, in ApplyUserApplSettings.
                                        AppSettings.FontSettings.Size = value;
                                        break;
                                    case "fontColor":
                                        AppSettings.FontSettings.Color = ColorTranslator.FromHtml(value);
                                        break;
                                    case "showMarketIndices":
                                        AppSettings.MarketIndicesSettings.ShowMarketIndices = value == "True";
                                        break;
                                    case "MarketIndicesList":
                                        {
                                            // Entries are stored as "exchange:index" separated by commas
                                            var indicesMap = new Dictionary<string, List<string>>();
                                            // Entries are grouped by the part before the colon.
                                            // For example, "A:X,A:Y,B:Z" gives A → [X, Y] and B →
                                            // [Z]. Entries without a colon are skipped, anything
                                            // after a second colon is dropped ("A:X:Y" keeps only
                                            // X), and repeated entries are added twice.
                                            foreach (string entry in value.Split(','))
                                            {
                                                string[] parts = entry.Split(':');
                                                if (parts.Count() < 2)
                                                    continue;
                                                if (indicesMap.ContainsKey(parts[0]))
                                                    indicesMap[parts[0]].Add(parts[1]);
                                                else
                                                    indicesMap[parts[0]] = new List<string> { parts[1] };
                                            }
                                            AppSettings.MarketIndicesSettings.MarketIndicesMap = indicesMap;
                                        }
                                        break;
                                    case "PiBridgeMode":
                                        // This Enum.Parse is case-sensitive, so the stored mode
                                        // name must match a PiBridgeAccessType member exactly or
                                        // the parse throws.
                                        AppSettings.PiBridgeSetting.Mode = (PiBridgeAccessType)Enum.Parse(typeof(PiBridgeAccessType), value);
                                        break;
                                    case "PiBridgeServer":
                                        AppSettings.PiBridgeSetting.StartPiBridgeServerAutomatically = value == "True";
                                        break;
                                    case "ProducttypeFO":
                                        AppSettings.OrderSettings.ProducttypeFO = Convert.ToInt32(value);
                                        break;
                                    case "ProducttypeCM":
                                        AppSettings.OrderSettings.ProducttypeCM = Convert.ToInt32(value);
                                        break;
                                    case "Ordertype":
                                        AppSettings.OrderSettings.Ordertype = Convert.ToInt32(value);
                                        break;
                                    case "OrderQty":
                                        // Unlike the == "True" checks, Convert.ToBoolean accepts
                                        // "true" or "false" in any case but throws on any other
                                        // text.
                                        AppSettings.OrderSettings.OrderQty = Convert.ToBoolean(value);
                                        break;
                                    case "DisQty":
                                        AppSettings.OrderSettings.DisclosedQty = Convert.ToDouble(value);
                                        break;
                                    case "OrderQtyFnO":
                                        AppSettings.OrderSettings.OrderQtyFnO = Convert.ToDouble(value);
                                        break;
                                    case "OrderQtyCM":
                                        AppSettings.OrderSettings.OrderQtyCm = Convert.ToDouble(value);
                                        break;
                                    case "DefaultQty":
                                        AppSettings.OrderSettings.DefaultQty = Convert.ToBoolean(value);
                                        break;
                                    case "ConfirmOrder":
                                        AppSettings.OrderSettings.ConfirmOrder = Convert.ToBoolean(value);
                                        break;
                                    case "TransactionPassword":
                                        AppSettings.OrderSettings.TransactionPassword = Convert.ToBoolean(value);
                                        break;
                                    case "UpTick":
                                        AppSettings.ChartColorSettings.UpTickColor = ColorTranslator.FromHtml(value);
                                        break;
                                    case "DownTick":
                                        AppSettings.ChartColorSettings.DownTickColor = ColorTranslator.FromHtml(value);
                                        break;
                                    case "ToolColor":
                                        AppSettings.ChartColorSettings.ToolColor = ColorTranslator.FromHtml(value);
                                        break;
                                    case "SemilogFlag":
                                        AppSettings.ChartColorSettings.SemilogScale = value == "True";
                                        break;
                                    case "XGridFlag":
                                        AppSettings.ChartColorSettings.XGrid = value == "True";
                                        break;
                                    case "YGridFlag":
                                        AppSettings.ChartColorSettings.YGrid = value == "True";
                                        break;
                                    case "PanelSepFlag":
                                        AppSettings.ChartColorSettings.PanelSeparator = value == "True";
                                        break;
                                    case "ThreeDFlag":
                                        AppSettings.ChartColorSettings.ThreeDStyle = value == "True";
                                        break;
                                    case "DarvasBoxFlag":
                                        AppSettings.ChartColorSettings.DarvasBox = value == "True";
                                        break;
                                    case "VolumePanelFlag":
                                        AppSettings.ChartColorSettings.PanelVolume = value == "True";
                                        break;
                                    case "CrossHairFlag":
                                        AppSettings.ChartColorSettings.CrossHair = value == "True";
                                        break;
                                    case "DataBoxFlag":
                                        AppSettings.ChartColorSettings.DataBox = value == "True";
                                        break;
                                    case "DaySeparatorFlag":
                                        AppSettings.ChartColorSettings.DaySeparator = value == "True";
                                        break;
                                    case "PivotLinesFlag":
                                        AppSettings.ChartColorSettings.PivotLines = value == "True";
                                        break;
                                    case "BasicPivotFlag":
                                        AppSettings.ChartColorSettings.BasicPivot = Convert.ToBoolean(value);
                                        break;
                                    case "CamarillaPivotFlag":
                                        AppSettings.ChartColorSettings.CamarillaPivot = Convert.ToBoolean(value);
                                        break;
                                    case "FibonacciPivotFlag":
                                        AppSettings.ChartColorSettings.FibonacciPivot = Convert.ToBoolean(value);
                                        break;
                                    case "WoodiesPivotFlag":
                                        AppSettings.ChartColorSettings.WoodiesPivot = Convert.ToBoolean(value);
                                        break;
                                    case "QuickOrderPanelFlag":
                                        AppSettings.ChartColorSettings.QuickOrderPanel = value == "True";
                                        // The quick order menu check mark is updated during
                                        // parsing, before any settings are applied.
                                        mnuViewQuickOrder.Checked = AppSettings.ChartColorSettings.QuickOrderPanel;
                                        break;
                                    case "ConfirmationQloFlag":
                                        AppSettings.ChartColorSettings.QloConfirm = value == "True";
                                        break;
                                    case "DefaultTemplateFlag":
                                        AppSettings.ChartColorSettings.DefaultTemplate = value == "True";
                                        break;
                                    case "TemplateAddress1Flag":
                                        AppSettings.ChartColorSettings.TemplateAddress1 = value;
                                        break;
                                    case "TemplateAddress2Flag":
                                        AppSettings.ChartColorSettings.TemplateAddress2 = value;
                                        break;
                                    case "TemplateAddress3Flag":
                                        AppSettings.ChartColorSettings.TemplateAddress3 = value;
                                        break;
                                    case "RboTemplate1Flag":
                                        AppSettings.ChartColorSettings.RboTemplate1 = value == "True";
                                        break;
                                    case "RboTemplate2Flag":
                                        AppSettings.ChartColorSettings.RboTemplate2 = value == "True";
                                        break;
                                    case "RboTemplate3Flag":
                                        AppSettings.ChartColorSettings.RboTemplate3 = value == "True";
                                        break;
                                    case "EnableBtnSearch3Flag":
                                        AppSettings.ChartColorSettings.EnableBtnSearch3 = value == "True";
                                        break;
                                    case "EnableBtnSearch2Flag":
                                        AppSettings.ChartColorSettings.EnableBtnSearch2 = value == "True";
                                        break;
                                    case "EnableBtnSearch1Flag":
                                        AppSettings.ChartColorSettings.EnableBtnSearch1 = value == "True";
                                        break;
                                    case "ChartToolsThick":
                                        AppSettings.ChartColorSettings.ThickChartTools = Convert.ToInt32(value);
                                        break;
                                    case "FloatingToolbar":
                                        AppSettings.ChartColorSettings.FloatingToolbar = Convert.ToBoolean(value);
                                        break;
                                    case "QLimit":
                                        AppSettings.ChartColorSettings.QuickLimitOrder = Convert.ToBoolean(value);
                                        break;
                                }
                                break;
                            case XmlNodeType.EndElement:
                                // Closing tags also overwrite currentElement, so text that follows
                                // an end tag is matched against the closed element's name.
                                currentElement = textReader.Name;
                                break;
                        }
                    }
                }

                #endregion
                // The returned object is the same instance now stored in AppSettings.
                return AppSettings;
            }
        }
        /// <summary>
        /// Copies one settings object into the Global statics, Settings.Default and the fonts of
        /// open market watch documents. Unless mainWindowLoading is true, it also rebuilds or hides
        /// the market indices form to match the indices map.
        /// </summary>
        internal void ApplyUserApplSettings(AppSettings applSetting, bool mainWindowLoading)
        {
            var generalSettings = applSetting.GeneralSettings;
            var soundSettings = applSetting.SoundSettings;
            var fontSettings = applSetting.FontSettings;
            ChartColorSettings chartColorSettings = applSetting.ChartColorSettings;

            // The expiry is applied only when the file supplied it, and the value is scaled by
            // 60000; a stored 15 becomes 900000 in Global.Timeout. Non-numeric text throws in
            // Convert.ToInt64.
            if (applSetting.GeneralSettings.SessionExpiryTime != null)
            {
                Global.Timeout = Convert.ToInt64(applSetting.GeneralSettings.SessionExpiryTime) * 60000;

            }
            Global.ReconcileFlag = applSetting.GeneralSettings.ReconcilePrompt;
            Global.AlertPromptFlag = applSetting.GeneralSettings.AlertPrompt;
            Global.SaveChartsFlag = applSetting.FontSettings.SaveCharts;
            Global.SaveLayoutFlag = applSetting.FontSettings.Layout;
            Global.MarketWatchFlag = applSetting.FontSettings.MarketWatch;
            Global.IntervalIntraday = applSetting.FontSettings.IntraDayinterval;
            Global.InQtyFlag = applSetting.GeneralSettings.InQty;
            Global.InLotsFlag = applSetting.GeneralSettings.InLots;
            Global.SnapQuoteResizeFlag = applSetting.GeneralSettings.AuthorizeToResize;
            // Chart colours and chart flags are applied only when the active document is a
            // ctlChart. In that case the floating toolbar setting is not applied.
            if ((m_ActiveChart != null) && (m_ActiveDocumentName == "ctlChart"))
            {
                //
                // Apply user application settings.
                //
                m_ActiveChart.StockChartX1.UpColor = chartColorSettings.UpTickColor;
                m_ActiveChart.StockChartX1.DownColor = chartColorSettings.DownTickColor;
                m_ActiveChart.StockChartX1.LineColor = chartColorSettings.ToolColor;
                Global.SemilogScaleFlag = chartColorSettings.SemilogScale;
                Global.XGridFlag = chartColorSettings.XGrid;
                Global.YGridFlag = chartColorSettings.YGrid;
                Global.PanelSeparatorFlag = chartColorSettings.PanelSeparator;
                Global.ThreeDStyleFlag = chartColorSettings.ThreeDStyle;
                Global.DarvasBoxFlag = chartColorSettings.DarvasBox;
                Global.VolumePanelFlag = chartColorSettings.PanelVolume;
                Global.CrossHairFlag = chartColorSettings.CrossHair;
                Global.DataBoxFlag = chartColorSettings.DataBox;
                Global.DaySeparatorFlag = chartColorSettings.DaySeparator;
                Global.PivotLinesFlag = chartColorSettings.PivotLines;
                Global.BasicPivot = chartColorSettings.BasicPivot;
                Global.CamarillaPivot = chartColorSettings.CamarillaPivot;
                Global.FibonacciPivot = chartColorSettings.FibonacciPivot;
                Global.WoodiesPivot = chartColorSettings.WoodiesPivot;
                Global.QuickOrderPanelFlag = chartColorSettings.QuickOrderPanel;
                Global.ConfirmationQloFlag = chartColorSettings.QloConfirm;
                Global.RboTemplate1Flag = chartColorSettings.RboTemplate1;
                Global.RboTemplate2Flag = chartColorSettings.RboTemplate2;
                Global.RboTemplate3Flag = chartColorSettings.RboTemplate3;
                Global.EnableBtnSearch3Flag = chartColorSettings.EnableBtnSearch3;
                Global.EnableBtnSearch2Flag = chartColorSettings.EnableBtnSearch2;
                Global.EnableBtnSearch1Flag = chartColorSettings.EnableBtnSearch1;
                Global.DefaultTemplateFlag = chartColorSettings.DefaultTemplate;
                Global.ChartToolsThick = chartColorSettings.ThickChartTools;
                Global.QuickLimitOrderFlag = applSetting.ChartColorSettings.QuickLimitOrder;
            }
            // Applying Floating Toolbar settings // 
            else
            {
                // The floating toolbar setting reaches Global only on this path. m_ActiveChart is
                // then cleared, so later code sees no active chart.
                Global.ToolbarFloating = applSetting.ChartColorSettings.FloatingToolbar;
                this.m_ActiveChart = null;
            }

            // These values are written to Settings.Default but not saved here; the Save call at
            // the end of the closing handler saves them.
            Settings.Default.SoundAlertEnabled = soundSettings.Alerts;
            Settings.Default.SoundExpertAdvisorEnabled = soundSettings.ExpertAdvisor;
            Settings.Default.SoundOrderEventEnabled = soundSettings.OrderEvent;
            UpPrice = fontSettings.UpPriceColor;
            DownPrice = fontSettings.DownPriceColor;
            Global.MwupPrice = applSetting.FontSettings.UpPriceColor;
            Global.MwdownPrice = applSetting.FontSettings.DownPriceColor;

            // The font lookup runs once, and every document whose title contains "MW" gets the
            // same font and colour.
            bool fontInstalled = IsFontInstalled(fontSettings.Font);
            var activeMarketDocs = m_DocMan.Documents.Where(doc => doc.Text.Contains("MW"));
            foreach (var mkdoc in activeMarketDocs)
            {
                if (fontInstalled)
                {
                    // The size is parsed with the invariant culture, so "9.5" means 9.5 on any
                    // locale. When the font is not installed, only the fore colour changes.
                    mkdoc.Client.Font = new Font(new FontFamily(fontSettings.Font), float.Parse(fontSettings.Size, CultureInfo.InvariantCulture), fontSettings.FontStyle);
                }
                mkdoc.Client.ForeColor = fontSettings.Color;
            }
            if (!mainWindowLoading)
            {
                var MarketIndicesFrm = Forms.frmMarketIndices.Instance(this, m_ctlData);
                // Showing Market indices. If there are zero indices, don't show.
                int indicesCount = 0;
                // Adds up the entries across all exchanges; for example, A → [X, Y] and B → [Z]
                // give 3. With 0 entries the form is hidden even if ShowMarketIndices is set.
                foreach (var item in applSetting.MarketIndicesSettings.MarketIndicesMap)
                {
                    if (item.Value.Count > 0)
                        indicesCount += item.Value.Count;
                }
                if (applSetting.MarketIndicesSettings.ShowMarketIndices && indicesCount > 0)
                {
                    // Old subscriptions are dropped and the grid and static lists are cleared
                    // before SubscribeIndex runs against the new map, so the grid is rebuilt only
                    // from the new indices.
                    MarketIndicesFrm.Show();
                    this.mnuViewIndices.Checked = true; // Menu Checked show.  
                    Forms.frmMarketIndices.MIndex = applSetting.MarketIndicesSettings.MarketIndicesMap;
                    MarketIndicesFrm.UnsubscribeIndex();
                    MarketIndicesFrm.nDataGridView1.Rows.Clear();
                    Forms.frmMarketIndices.MIndexL.Clear();
                    Forms.frmMarketIndices._indices.Clear();
                    MarketIndicesFrm.SubscribeIndex();

                    // Keeps this form's own AppSettings map in step with the object passed in,
                    // which can be a different instance.
                    this.AppSettings.MarketIndicesSettings.MarketIndicesMap = applSetting.MarketIndicesSettings.MarketIndicesMap;
                }
                else
                {
                    // Hiding also unsubscribes and clears the grid and the static lists, so
                    // reopening the form starts from an empty state.
                    MarketIndicesFrm.Hide();
                    this.mnuViewIndices.Checked = false; // Menu Checked show.  
                    MarketIndicesFrm.UnsubscribeIndex();
                    MarketIndicesFrm.nDataGridView1.Rows.Clear();
                    Forms.frmMarketIndices.MIndexL.Clear();
                    Forms.frmMarketIndices._indices.Clear();
                }
            }



        }
        /// <summary>
        /// Returns true if any installed font family name matches, ignoring case. A null, empty or
        /// whitespace-only name returns false without loading the font collection, and the
        /// collection is disposed after the lookup.
        /// </summary>
        static bool IsFontInstalled(string fontName)
        {
            if (string.IsNullOrWhiteSpace(fontName))
            {
                return false;
            }

            bool fontFound = false;
            using (var fontsCollection = new System.Drawing.Text.InstalledFontCollection())
            {
                if (fontsCollection.Families.Any(fontFamily => string.Compare(fontFamily.Name, fontName, StringComparison.OrdinalIgnoreCase) == 0))
                {
                    fontFound = true;
                }
            }
            return fontFound;
        }

        #region Form Closing Events
        /// <summary>
        /// Minimizes every owned form depth-first, so forms owned by owned forms are also
        /// minimized.
        /// </summary>
        public void MinimizeAllChildForms(Form parent)
        {
            foreach (Form f in parent.OwnedForms)
            {
                f.WindowState = FormWindowState.Minimized;
                MinimizeAllChildForms(f);
            }
        }

        /// <summary>
        /// Shows the splash form on top when splashmax is true and hides it otherwise, ignoring
        /// forms that are already disposed. When called from another thread, it calls itself again
        /// through Invoke on the form's thread and waits for that call to finish.
        /// </summary>
        public void SplashMaximize(Form form, bool splashmax)
        {
            if (!form.IsDisposed)
            {
                if (form.InvokeRequired)
                {
                    MaximizeSplashCall d = new MaximizeSplashCall(SplashMaximize);
                    form.Invoke(d, new object[] { form, splashmax });
                }
                else
                {
                    if (splashmax)
                    {
                        // TopMost keeps the splash screen above the main window while it is shown
                        // again.
                        form.TopMost = true;
                        form.Show();
                        form.Focus();
                    }
                    else
                    {
                        form.Hide();
                    }
            }
        }
            }

        /// <summary>
        /// Minimizing the main window minimizes its owned forms. While startup is still loading, it
        /// also hides the first open form whose name contains "SplashScreen", and restoring or
        /// maximizing shows that form again. Once SplashscreenLoad is true, the splash form is left
        /// alone.
        /// </summary>
        private void frmMain_Resize(object sender, EventArgs e)
        {
            if (this.WindowState == FormWindowState.Minimized)
            {
                MinimizeAllChildForms(this);
                if (!SplashscreenLoad)
                    foreach (Form ctrl in Application.OpenForms)
            {
                        if (ctrl.Name.Contains("SplashScreen"))
                        {
                            SplashMaximize(ctrl, false);
                            return;
                        }
                    }
            }
            else if (this.WindowState == FormWindowState.Maximized || this.WindowState == FormWindowState.Normal)
            {
                if (!SplashscreenLoad)
                    foreach (Form ctrl in Application.OpenForms)
                    {
                        if (ctrl.Name.Contains("SplashScreen"))
                        {
                            SplashMaximize(ctrl, true);
                            return;
                        }
                    }
            }
        }
        #endregion

        #region View - Menu

        /// <summary>
        /// Shows the indices only when the menu is unchecked and the settings list at least one
        /// index. In every other case, including an unchecked menu with no indices, it takes the
        /// hide path. UserApplicationSettings is read before its null check, so it must already be
        /// set.
        /// </summary>
        private void mnuViewIndices_Click(object sender, CommandEventArgs e)
        {
            var MarketIndicesFrm = Forms.frmMarketIndices.Instance(this, m_ctlData);
            // Showing Market indices. If there are zero indices, don't show.
            int indicesCount = 0;
            foreach (var item in UserApplicationSettings.MarketIndicesSettings.MarketIndicesMap)
            {
                if (item.Value.Count > 0)
                    indicesCount += item.Value.Count;
            }
            if (!mnuViewIndices.Checked && indicesCount > 0)
            {
                MarketIndicesFrm.WindowState = FormWindowState.Normal;
                MarketIndicesFrm.Show();
                this.mnuViewIndices.Checked = true; // Menu Checked show.  
                // The static map is filled from the settings only when it is empty, so a map that
                // is already loaded is kept.
                if ((Forms.frmMarketIndices.MIndex.Count <= 0))
                {
                    if ((UserApplicationSettings != null))
                        Forms.frmMarketIndices.MIndex = UserApplicationSettings.MarketIndicesSettings.MarketIndicesMap;
                }

                MarketIndicesFrm.SubscribeIndex();
            }
            else
            {
                MarketIndicesFrm.Hide();
                this.mnuViewIndices.Checked = false; // Menu Checked hide.
                MarketIndicesFrm.UnsubscribeIndex();
                MarketIndicesFrm.nDataGridView1.Rows.Clear();
                Forms.frmMarketIndices.MIndexL.Clear();
                Forms.frmMarketIndices._indices.Clear();
            }
            // Focus goes back to the main form after the indices form is shown or hidden.
            this.Focus();
        }

        /// <summary>
        /// Toggles the quick order panel on every chart document except the one titled "Excel
        /// Chart". When the panel is turned on, charts whose series is INDEX or FUTIRT, or contains
        /// UND, keep it hidden, and every panel is moved to (5, 48) either way.
        /// </summary>
        private void mnuViewQuickOrder_Click(object sender, CommandEventArgs e)
        {
            if (!mnuViewQuickOrder.Checked)
            {
                //fills the lot size for all product type
                foreach (NUIDocument doc in m_DocMan.Documents)
                {
                    if (doc.Client.Name == "ctlChart" && doc.Text != "Excel Chart")
                    {

                        if (((ctlChart)doc.Client)._contract.StrSeries == "INDEX" ||
                            ((ctlChart)doc.Client)._contract.StrSeries == "FUTIRT" || ((ctlChart)doc.Client)._contract.StrSeries.Contains("UND"))
                        {
                            ((ctlChart)doc.Client).QuickOrderNPanel.Visible = false;
                        }
                        else
                        {
                            ((ctlChart)doc.Client).QuickOrderNPanel.Visible = true;
                        }
                        ((ctlChart)doc.Client).QuickOrderNPanel.Location = new Point(5, 48);
                    }
                }

                this.mnuViewQuickOrder.Checked = true;
            }
            else
            {
                foreach (NUIDocument doc in m_DocMan.Documents)
                {
                    if (doc.Client.Name == "ctlChart" && doc.Text != "Excel Chart")
                    {
                        ((ctlChart)doc.Client).QuickOrderNPanel.Visible = false;
                    }
                }
                this.mnuViewQuickOrder.Checked = false;
            }
        }

        private void InstallHotKeys()
        {
        }
        #endregion
        #region FormClosing

        /// <summary>
        /// Asks for confirmation, saves the workspace and settings, and stops the data feed before exit.
        /// </summary>
        /// <param name="sender">Object.</param>
        /// <param name="e">Closing args.</param>
        private void frmMain_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
          
            // The exit prompt appears only when CountSession is 0 and the session is still valid.
            // A new TopMost form is used as the owner so the message box opens above other
            // windows. Any answer other than Yes cancels the close.
            if (CountSession == 0 && !sessionInvalidFlag)
            {
                // Suppose you want to create a system modal Form...
                Form NewModalParent = new Form();
                NewModalParent.TopMost = true;

                // Now you can use your new parent Form
                if (MessageBox.Show(NewModalParent, "Do you really want to exit?", Global.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    e.Cancel = true;
                    return;
                }
            }
            // The window state is always saved, but location and size only in the Normal state, so
            // closing while maximized keeps the last normal bounds.
            Settings.Default.WindowState = this.WindowState;
            if (this.WindowState == FormWindowState.Normal)
            {
                Settings.Default.LastPos = this.Location;
                Settings.Default.LastSize = this.Size;
            }

            // Each chart is asked to save its changes, and a false answer cancels the whole close
            // before any event is deregistered or any workspace is saved.
            foreach (var item in m_DocMan.Documents)
            {
                if (item != null && item.Client != null && item.Client.Name != null && item.Client.Name == "ctlChart")
                {
                    bool saveChanges = ((ctlChart)item.Client).QuerySaveChanges();
                    if (!saveChanges)
                    {
                        e.Cancel = true;
                        return;
                    }
                }

            }
            // From this point on the close is no longer cancelled: events are deregistered and
            // exitConfirmed is set.
            DeregisterEvents();
            this.exitConfirmed = true;

            // The workspace is saved without asking when the session is invalid or the market
            // watch flag is off. Otherwise the user chooses whether to save it.
            if (sessionInvalidFlag || (!AppSettings.FontSettings.MarketWatch))
            {
                // Saving Current Workspace
                DefaultWorkspace = true;
                SaveWorkspace();
            }
            else if (!sessionInvalidFlag && (MessageBox.Show("Save the market watch?", "Market watch", MessageBoxButtons.YesNo) == DialogResult.Yes))
            {
                DefaultWorkspace = true;
                SaveWorkspace();
            }
            try
            {
                // Only subfolders of Res\Drawings are deleted, with their contents, and files
                // directly in it are kept. Any error, such as the folder being missing, is
                // ignored.
                string[] subDirs = Directory.GetDirectories(Application.StartupPath + "\\Res\\Drawings\\");
                foreach (string dir in subDirs)
                {
                    Directory.Delete(dir, true);
                }
            }
            catch { }
            DefaultWorkspace = false;
            modulusfe.platform.Service wcfobj = new modulusfe.platform.Service();
            try
            {
                // The username is reported to the service with 0, and any failure in that call is
                // ignored so closing goes on.
                wcfobj.LoggedUsers(Settings.Default.Username, 0);
            }
            catch (Exception) { }
            if (m_ctlData != null)
            {
                // The data feed is stopped before the reference is cleared, so StopData runs on
                // the live object.
                m_ctlData.StopData();
            }
            if (m_ctlData != null)
            {
                m_ctlData = null;
            }

            frmMainUpdateTimetimer.Stop();
            // m_ctlData is already null here, so Instance receives null. The form's location and
            // size are copied into the settings.
            var MarketIndicesFrm = Forms.frmMarketIndices.Instance(this, m_ctlData);
            Settings.Default.LastLocationMarketIndices = MarketIndicesFrm.Location;
            Settings.Default.LastSizeMarketIndices = MarketIndicesFrm.Size;



            // Saves every Settings.Default value set during this session, including the window
            // placement and the sound flags written by ApplyUserApplSettings.
            Settings.Default.Save();
        }
        #endregion
    }

}
