/*
 * Handles the main form's keyboard shortcuts, tracks which docked document is active, shuts down
 * chart and market-watch documents as they close, and reads and writes plain-text workspace files.
 * A workspace file is read line by line: a header line such as "Symbols", "Charts" or "ColumnList"
 * selects a section, and each following line is parsed by the rules of the last header seen.
 * SaveWorkspace builds one text per entry in _ddfUserMktWtchDictionary. The "Default" entry goes
 * to default.workspace, along with other grids' column layouts and saved chart paths. Other
 * entries go to "<key>-default.workspace", which LoadWorkspace and LoadAllCustomMktWatch read
 * back. The active market watch is shared through m_ctlData, found by matching a dictionary key
 * plus " MW" against a document's title, and the load methods re-post themselves with BeginInvoke
 * when called off the UI thread.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Reflection;
using Nevron.UI;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.ServiceModel; 
using System.Web.Services;
using System.ServiceModel.Channels;
using System.Runtime.InteropServices;
using Nevron.UI.WinForm.Docking;
using Newtonsoft.Json;
using GALNOTIA.Forms;
using GALNOTIA.DataFeed;
namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        #region frmMain_KeyDown
        /// <summary>
        /// Maps key combinations to menu and context-menu commands by calling PerformClick, so a
        /// shortcut behaves the same as clicking the menu item. The first matching branch wins, and
        /// only one action runs per key press.
        /// </summary>
        private void frmMain_KeyDown(object sender, KeyEventArgs e)
        {

            // Each "!=" test excludes only one lone modifier, so F3 with no modifier fires, and so
            // does a combination such as Ctrl+Shift+F3. Ctrl+F3, Shift+F3 and Alt+F3 on their own
            // do not fire.
            if (e.KeyCode == Keys.F3 && e.Modifiers != Keys.Control
                && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
            {
                mnuOrderbook.PerformClick();
            }
            else if (e.KeyCode == Keys.F8 && e.Modifiers != Keys.Control
                    && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
            {
                mnuTradebook.PerformClick();
            }
            else if (e.KeyCode == Keys.F11 && e.Modifiers != Keys.Control
                && e.Modifiers != Keys.Shift && e.Modifiers != Keys.Alt)
            {
                mnuRmsHoldings.PerformClick();
            }
            else if (e.KeyCode == Keys.F9 && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                // These branches compare the modifiers with "==", so the exact set must be held.
                // Ctrl+Shift+F9 opens password change, while Alt+F9 alone reaches the T1 holdings
                // branch further down.
                mnuFileChangePassword.PerformClick();
            }
            else if (e.KeyCode == Keys.V && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                mnuAccounts.PerformClick();
            }
            else if (e.KeyCode == Keys.B && e.Modifiers == (Keys.Shift | Keys.Control))
            {
                // Ctrl+Shift+B clicks a context-menu item owned by the current market-watch
                // control, m_ctlData, rather than a main-menu item.
                m_ctlData.ctmBasicAlert.PerformClick();
            }
            else if (e.KeyCode == Keys.F9 && e.Modifiers == Keys.Alt) 
            {
                mnuT1Holdings.PerformClick();
            }
            else if (e.KeyCode == Keys.P && e.Modifiers == Keys.Control)
            {
                mnuUserSettings.PerformClick();
            }
            else if (e.KeyCode == Keys.L
                && e.Modifiers == (Keys.Control | Keys.Alt))
            {
                mnuFilePiLock.PerformClick();
            }
            else if (e.KeyCode == Keys.F && e.Modifiers == Keys.Control)
            {
                mnuFileSymbol.PerformClick();
            }
            else if (e.KeyCode == Keys.W && e.Modifiers == Keys.Control)
            {
                mnumktwatch.PerformClick();
            }
            else if (e.KeyCode == Keys.R && e.Modifiers == Keys.Control)
            {
                // Ctrl+R gets the settings form instance, passing in the current data control,
                // active chart and colour, and asks it to confirm a reconcile.
                Forms.frmSettings.GetInstance(this, m_ctlData, m_ActiveChart, m_Color).ReconcilePromptConfirm();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // Delete acts only when the active document's control is named "ctlChart". The
                // control's Name is how this file tells document kinds apart everywhere.
                NUIDocument document = m_DockManager.DocumentManager.ActiveDocument;
                if (document.Client.Name == "ctlChart")
                {
                    // This local variable hides the form's m_ActiveChart field, so pressing Delete
                    // does not change which chart the rest of the form treats as active.
                    ctlChart m_ActiveChart;
                    m_ActiveChart = (ctlChart)document.Client;
                    // The chart's selected object key and type are copied into m_name and
                    // m_objectType before DeleteObject runs, so the deletion acts on whatever is
                    // selected at the moment the key is pressed.
                    m_ActiveChart.m_name = m_ActiveChart.StockChartX1.SelectedKey;
                    m_ActiveChart.m_objectType = (int)m_ActiveChart.StockChartX1.SelectedType;
                    if (m_ActiveChart != null)
                    {
                        if (m_ActiveChart.StockChartX1 != null)
                        {
                            m_ActiveChart.DeleteObject();
                        }
                    }
                }
            }
            else if (e.KeyCode == Keys.F6)
            {
                // F6 opens a snap-quote window for the active chart's instrument, but only when
                // the chart has a non-empty symbol.
                NUIDocument document = m_DockManager.DocumentManager.ActiveDocument;
                if (document.Client.Name == "ctlChart")
                {
                    ctlChart m_ActiveChart;
                    m_ActiveChart = (ctlChart)document.Client;
                    if (!string.IsNullOrEmpty(m_ActiveChart.StockChartX1.Symbol))
                    {
                        string Symbol = m_ActiveChart.StockChartX1.Symbol;
                        Contract contract = m_ActiveChart._contract;
                        // A chart whose symbol is set but which has no contract opens nothing.
                        if (contract == null) return;
                        Forms.frmSnapQuote frm = new Forms.frmSnapQuote(m_ctlData, contract, this);
                        // The window title joins the display name that Global.ExchangeMap gives
                        // for the exchange with the chart's symbol.
                        frm.Text = "SnapQuote: " + Global.ExchangeMap[contract.Exchange] + ", " + Symbol;
                        frm.ContractData = contract;
                        // If a window position was saved in user settings, the window opens there.
                        // An empty saved point leaves Windows to choose the start position.
                        if (!Properties.Settings.Default.LastPositionSnapQuote.IsEmpty)
                        {
                            frm.StartPosition = FormStartPosition.Manual;
                            frm.Location = Properties.Settings.Default.LastPositionSnapQuote;
                        }
                        frm.Show();
                    }
                }
            }
        }
        #endregion
        #region M_DocMan_OnActiveDocumentChanged
        /// <summary>
        /// Runs whenever the docking manager changes the active document. It updates toolbar state
        /// from the old and new document kinds, and then records the new document in
        /// m_ActiveDocumentName and m_ActiveDocument for the other handlers here.
        /// </summary>
        private void M_DocMan_OnActiveDocumentChanged(object sender, DocumentEventArgs e)
        {
            bool skip = true;
           
            if (e.Document.Client == null)
                return;

            // Toolbar state is recomputed only when the kind of document changes. Moving from one
            // chart to another keeps skip true and leaves EnableControls alone.
            if (m_ActiveDocumentName != e.Document.Client.Name)
                skip = false;

            if (!skip)
            {
                // Switching between a market watch and an order book or chart, in either
                // direction, calls EnableControls(false, true). For example, going from a chart to
                // a market watch takes this branch, while going from an alert window to a chart
                // takes the else branch with (false, false).
                if ((e.Document.Client.Name == "ctlData" &&
                   (m_ActiveDocumentName == "ctlOrderBook" ||
                    m_ActiveDocumentName == "ctlChart")) ||
                   (e.Document.Client.Name == "ctlOrderBook" &&
                   (m_ActiveDocumentName == "ctlData" ||
                    m_ActiveDocumentName == "ctlChart")))
                {
                    EnableControls(false, true);
                    cmdNewChart.Enabled = false;
                }
                else
                {
                    cmdNewChart.Enabled = false;
                    EnableControls(false, false);
                }
            }

            // For a chart, the form's active chart is updated. When crosshair mode is not checked,
            // its selection is redrawn, its controls are enabled, and a popped-out window is
            // brought to the front.
            if (e.Document.Client != null && e.Document.Client.Name == "ctlChart")
            {
                cmdNewChart.Enabled = false;
                m_ActiveChart = (ctlChart)e.Document.Client;
                if (!m_ActiveChart.menuCrossHair.Checked)
                {
                    m_ActiveChart.DrawSelection();
                    m_ActiveChart.EnableControls(true);
                    UserSettingsActiveChart = true;

                    if (m_ActiveChart.PoppedOut && m_ActiveChart.PopoutForm != null)
                        m_ActiveChart.PopoutForm.BringToFront();
                }
            }
            if (e.Document.Client != null && e.Document.Client.Name == "ctlData")
            {
                WindowSwitchFlag = true;
                m_ActiveDocumentName = e.Document.Text;
                UpdateSaveWorkspaceEnabledStatus();
                activeMarketWatch = m_ActiveDocumentName;
            }

            // Clears the status bar text on every activation change.
            ShowStatus("");

            if (e.Document.Client != null)
            {
                // Stores the control name, not the title. The next call compares it at the start
                // of this handler to decide whether toolbar state must change.
                m_ActiveDocumentName = e.Document.Client.Name;
                m_ActiveDocument = e.Document;
            }
        }
        #endregion
        #region M_DocMan_OnDocumentActivated
        /// <summary>
        /// Runs when a document is activated. It clears the closing flag m_Closed, and for charts
        /// it refreshes the chart-specific toolbar pieces and records the chart as the active
        /// document.
        /// </summary>
        private void M_DocMan_OnDocumentActivated(object sender, DocumentEventArgs e)
        {
            if (m_Closed)
                m_Closed = false;

            if (e.Document.Client == null)
                return;

            if (e.Document.Client.Name == "ctlChart")
            {
                m_ActiveChart = (ctlChart)e.Document.Client;
                // The chart's own controls are enabled only when both _hidecnt and _showcnt are
                // zero.
                if(m_ActiveChart._hidecnt==0 && m_ActiveChart._showcnt ==0)
                    m_ActiveChart.EnableControls(true);
                EnableDisableMtfcnScripsearch();
                CharttypeText();
                AdvancedChartToolbar();
                UserSettingsActiveChart = true;

                m_ActiveDocumentName = e.Document.Client.Name;
                m_ActiveDocument = e.Document;
            }
            else
            {
                // Any document that is not a chart turns off chart-specific user settings.
                UserSettingsActiveChart = false;
            }
        }
        #endregion
        #region M_DocMan_OnDocumentClosing
        /// <summary>
        /// Runs before a document closes. Setting e.Cancel keeps it open. The kind of cleanup
        /// depends on the control's Name, and toolbar controls are disabled first even if the close
        /// is later cancelled.
        /// </summary>
        internal void M_DocMan_OnDocumentClosing(object sender, DocumentCancelEventArgs e)
        {
            EnableControls(false, false);

            if (e.Document.Client == null)
                return;

            DDFDataManager ctlDatalocal;
            switch (e.Document.Client.Name)
            {
                case "ctlChart":
                    ctlChart ActiveChart = (ctlChart)e.Document.Client;
                    UserSettingsActiveChart = false;
                    // If the chart's save prompt reports that the close should not go ahead, the
                    // close is cancelled and nothing else is torn down.
                    if (!ActiveChart.QuerySaveChanges())
                    {
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        // A chart with subscribers cannot be closed by the user. While a layout is
                        // being saved (layoutsaving), the close is allowed instead and one
                        // subscriber is released.
                        if (ActiveChart.Subscribers > 0 && !layoutsaving)
                        {
                            MessageBox.Show("The chart is currently in use.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            e.Cancel = true;
                            return;
                        }
                        else
                        {
                            if (ActiveChart.Subscribers > 0 && layoutsaving)
                                ActiveChart.Subscribers -= 1;

                            // Looks up the chart's contract by exchange and trading symbol. The
                            // null-conditional passes a null exchange when the chart has no
                            // contract. When found, "Exchange_Token" (for example "NSE_123") is
                            // the key used to drop the chart's symbol watch and all its chart
                            // subscriptions.
                            Contract contract = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(ActiveChart._contract?.Exchange, ActiveChart.m_Symbol);
                            string sym;
                            if (contract != null)
                            {
                                sym = contract.Exchange + "_" + contract.Token; 
                                m_ctlData.RemoveSymbolWatch(sym, ActiveChart);
                            }
                            if (contract != null)
                            {
                                string InstrumentToken = contract.Exchange + "_" + contract.Token;
                                m_ctlData.RemoveAllsubscriptionsChart(InstrumentToken);
                            }
                            // A docked chart is disposed with DisposeEx. A popped-out chart is
                            // closed by disposing its popout form, when one exists.
                            if (!ActiveChart.PoppedOut)
                            {
                                ActiveChart.DisposeEx();
                            }
                            else
                            {
                                if (ActiveChart.PopoutForm != null)
                                {
                                    ActiveChart.PopoutForm.Dispose();
                                }
                            }
                        }
                    }
                    break;
                case "ctlData":
                    // The "Default MW" market watch can never be closed: the else branch cancels.
                    // Any other watch is removed from _ddfUserMktWtchDictionary by rebuilding the
                    // dictionary without the key whose trimmed value plus " MW" equals the title.
                    // For example, the key "Intraday" matches "Intraday MW".
                    if (e.Document.Text != "Default MW")
                    {
                        Dictionary<string, ctlData> newDictionaryList = new Dictionary<string, ctlData>();
                        foreach (var x in _ddfUserMktWtchDictionary)
                        {
                            if (x.Key.Trim() + " MW" != e.Document.Text)
                            {
                                newDictionaryList.Add(x.Key, x.Value);
                            }
                        }
                        _ddfUserMktWtchDictionary = newDictionaryList;
                        _loadCustomMktWatchFromDirectory.Clear();
                        // The directory list of custom watches is reset to the keys that remain,
                        // so later saves and loads no longer include the closed watch.
                        _loadCustomMktWatchFromDirectory.AddRange(_ddfUserMktWtchDictionary.Keys);
                        ctlDatalocal = (DDFDataManager)e.Document.Client;
                        //Reducing  count based on current selected Instrument  count  
                        if (SymbolCountAcrossAllMw != 0)
                        {
                            // The global symbol count, shown in the status bar further down, drops
                            // by the number of symbols this watch held.
                            SymbolCountAcrossAllMw = SymbolCountAcrossAllMw - ctlDatalocal.m_symbols.Count;
                        }
                        // Loops over a ToList snapshot of m_symbols, so the loop does not run over
                        // the live collection.
                        var ls = ctlDatalocal.m_symbols.ToList();
                        foreach (string item in ls)
                        {
                            // Only entries with exactly two '_' parts, such as "NSE_123", are
                            // looked up and removed by exchange. Entries that split differently
                            // are skipped.
                            string[] sym = item.Split(new char[] { '_' });
                            Contract contract = null;
                            if (sym.Length == 2)
                            {
                                contract = m_ctlData.ReturnContractGivenExchangeAndToken(sym[0], sym[1]);
                            }
                            if (contract != null)
                            {
                                ctlDatalocal.ZenberixRemove(item, contract.Exchange);
                            }
                        }
                        // A docked watch is disposed with DisposeEx, and a popped-out one by
                        // disposing its popout form.
                        if (!ctlDatalocal.PoppedOut)
                        {
                            ctlDatalocal.DisposeEx();
                        }
                        else
                        {
                            ctlDatalocal.PopoutForm.Dispose();
                        }
                        // The market-watch counter is decremented but never goes below zero.
                        if (mktcount>0)
                        {
                            mktcount--;
                        }
                        // Shows the updated symbol count in the status bar.
                        nStatusBarPanel5.Text = SymbolCountAcrossAllMw.ToString();
                    }
                    else
                    {
                        e.Cancel = true;
                    }
                    break;
                case "ctlPortfolio":
                    // Portfolio documents are always kept open.
                    e.Cancel = true;
                    break;
                case "ctlAlert":
                    // An alert window is disconnected and its alerts are saved before it closes.
                    ctlAlert m_ctlalert = (ctlAlert)e.Document.Client;
                    m_ctlalert.Disconnect();
                    m_ctlalert.SaveAlert(true);
                    break;
                case "ctlBacktest":
                    // A backtest window is disconnected before it closes.
                    ctlBacktest m_ctlbacktest = (ctlBacktest)e.Document.Client;
                    m_ctlbacktest.Disconnect();
                    break;
                case "NewsReader":
                    // A news reader saves its settings before it closes.
                    NewsReader m_ctlnews = (NewsReader)e.Document.Client;
                    m_ctlnews.SaveSettings();
                    break;
            }
            // m_Closed is set on every path except an empty client or a chart close that returned
            // early. This includes the cancelled Default MW and portfolio cases. The next
            // OnDocumentActivated clears it.
            m_Closed = true;
        }
        #endregion
        #region RemoveActiveDocument
        /// <summary>
        /// Removes whichever document was last recorded in m_ActiveDocument. That field is updated
        /// on activation changes and on insertion, and the method does nothing when it is null.
        /// </summary>
        public void RemoveActiveDocument()
        {
            if (m_ActiveDocument == null)
                return;

            m_DockManager.DocumentManager.RemoveDocument(m_ActiveDocument);
        }
        #endregion
        #region M_DocMan_OnDocumentInserted
        private void M_DocMan_OnDocumentInserted(object sender, DocumentEventArgs e)
        {
            // A newly inserted document becomes the tracked document at once, even before the
            // docking manager raises an activation event for it.
            m_ActiveDocument = e.Document;
        }
        #endregion
        #region frmMain_HotKeyPressed
        private void frmMain_HotKeyPressed(object sender, HotKeyPressedEventArgs e)
        {
            // The "Save Workspace" hotkey saves only when a market-watch control is set.
            if (e.HotKey.Name == "Save Workspace" && m_ctlData != null)
            {               
                SaveWorkspace();
            }
        }
        #endregion
        #region mnuFileLoadWorkspace_Click
        private void mnuFileLoadWorkspace_Click(object sender, CommandEventArgs e)
        {
            // Setting DefaultWorkspace makes LoadWorkspace ask for a file when SplashscreenLoad is
            // also set. LoadWorkspace clears the flag again if the user cancels or the file is
            // missing. Charts collected in _storedCharts are opened only when chart saving is
            // enabled.
            DefaultWorkspace = true;
            LoadWorkspace();
            if (AppSettings.FontSettings.SaveCharts)
            {
                Loadworkspacechart();
            }
        }
        #endregion
        #region LoadWorkspace
        /// <summary>
        /// Reads a workspace file into the active market watch. It gathers symbols, column layouts
        /// for the watch and other grids, and chart selections, then applies the columns and loads
        /// the symbols. Charts are not opened here: Loadworkspacechart opens them later from
        /// _storedCharts.
        /// </summary>
        public void LoadWorkspace()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadWorkspace));
                return;
            }

            // Picks the watch whose key plus " MW" equals the active document's title. If none
            // matches, m_ctlData keeps its previous value.
            foreach (var x in _ddfUserMktWtchDictionary)
            {
                if(x.Key.Trim()+" MW"==m_ActiveDocument.Text)
                {
                    m_ctlData = x.Value;
                    break;
                }
            }
          
            if (m_ctlData == null)
                return;

            string InputFilePath;

            // A file dialog is shown only when both DefaultWorkspace and SplashscreenLoad are
            // true. Otherwise default.workspace in the startup folder is used, and if that file
            // does not exist, nothing is loaded.
            if (DefaultWorkspace && SplashscreenLoad)
            {
                InputFilePath = OpenDialog("Workspaces|*.workspace", "");

            }
            else
            {
                InputFilePath = Application.StartupPath + "//default.workspace";

                if (!File.Exists(InputFilePath))
                {
                    DefaultWorkspace = false;
                    return;
                }
            }
                

            // An empty path from the dialog ends the load and clears DefaultWorkspace.
            if (InputFilePath == "")
            {
                DefaultWorkspace = false;
                return;
            }

            List<string> symbols = new List<string>();
            string[] columnList = null;

            // Stored chart selections are cleared so that only the charts listed in this file are
            // opened afterwards.
            _storedCharts.Clear();
            StreamReader sr = new StreamReader(InputFilePath);

            // i holds the current section and starts at -1, so lines before the first header are
            // ignored. Lines under "BinCharts" set i to 3, which no case below handles, so they
            // are skipped.
            int i = -1;
            while (!sr.EndOfStream)
            {
                string readString = sr.ReadLine();

                switch (readString)
                {
                    case "Symbols":
                        i = 1;
                        break;
                    case "Charts":
                        i = 2;
                        break;
                    case "BinCharts":
                        i = 3;
                        break;
                    case "ColumnList":
                        i = 4;
                        break;
                    case "AdminPosColumnList":
                        i = 5;
                        break;
                    case "TradeBookColumnList":
                        i = 6;
                        break;
                    case "OrderBookPendingColumnList":
                        i = 7;
                        break;
                    case "OrderBookCompletedColumnList":
                        i = 8;
                        break;
                    case "CashPositionColumnList":
                        i = 9;
                        break;
                    case "StockHoldingColumnList":
                        i = 10;
                        break;

                    default:
                        switch (i)
                        {
                            // A symbol line is kept when it splits into exactly two parts that
                            // resolve to a contract, such as "NSE_123". It is also kept when its
                            // first part contains "space", which marks a spacer row written by
                            // SaveWorkspace. Any other line is dropped.
                            case 1:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    string[] strTradingSym;
                                    strTradingSym = Regex.Split(readString, "_");
                                    if (strTradingSym.Length == 2)
                                    {
                                        if (m_ctlData.ReturnContractGivenExchangeAndToken(strTradingSym[0], strTradingSym[1]) != null)
                                        {
                                            symbols.Add(readString);
                                        }
                                    }
                                    else if (strTradingSym.Length != 0 && strTradingSym[0].Contains("space"))
                                    {
                                        symbols.Add(readString);
                                    }
                                }
                                break;
                            // Each chart line is a saved file path. Path.GetFileName strips the
                            // folders, and the name must split on '_' into exactly five parts, so
                            // a symbol containing '_' makes the line be skipped.
                            case 2:
                                {
                                    var file = Path.GetFileName(readString);
                                    if (file != null)
                                    {
                                        var fileParts = file.Split(new char[] { '_' });
                                        if (fileParts.Length == 5)
                                        {
                                            //DAU_20_Minute_
                                            ChartSelection csel = new ChartSelection();
                                            // After GetFileName the first part holds no backslash,
                                            // so this split simply returns that part as the
                                            // exchange. For example, "NSE_ABC_Minutely_5_10.chart"
                                            // gives exchange NSE, symbol ABC, Minutely
                                            // periodicity, interval 5 and days 10.
                                            var path = fileParts[0].Split(new char[] { '\\' });
                                            csel.Exchange = path[path.Length -1];
                                            csel.Symbol = fileParts[1];
                                            // Convert.ToInt32 throws FormatException if the
                                            // interval or day count is not numeric.
                                            csel.Interval = Convert.ToInt32(fileParts[3]);
                                            fileParts[4] = fileParts[4].Replace(".chart", "");
                                            csel.Days = Convert.ToInt32(fileParts[4]);
                                            // A periodicity name not listed here leaves
                                            // csel.Periodicity at its default value.
                                            switch (fileParts[2])
                                            {
                                                case "Minutely":
                                                    csel.Periodicity = DataManager.Periodicity.Minutely;
                                                    break;
                                                case "Hourly":
                                                    csel.Periodicity = DataManager.Periodicity.Hourly;
                                                    break;
                                                case "Daily":
                                                    csel.Periodicity = DataManager.Periodicity.Daily;
                                                    break;
                                                case "Weekly":
                                                    csel.Periodicity = DataManager.Periodicity.Weekly;
                                                    break;
                                                case "Monthly":
                                                    csel.Periodicity = DataManager.Periodicity.Monthly; ;
                                                    break;
                                            }
                                            _storedCharts.Add(csel);
                                        }
                                    }
                                    break;                                    
                                }
                            case 4:
                                //csv for columns to load + visibility
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    // The watch's column list is one line of
                                    // "visible,displayIndex,width" entries separated by ';'. It is
                                    // applied to the grid after the file is read.
                                    columnList = readString.Split(new char[] { ';' });
                                }
                                break;
                            case 5:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    // The other sections store their split entries in fields for
                                    // the admin position, trade book, order book, cash position
                                    // and stock holding grids. This method does not apply them to
                                    // those grids.
                                    AdminPosColumnVisible = readString.Split(new char[] { ';' });
                                }
                                break;
                            case 6:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    TradeBookColumnVisible = readString.Split(new char[] { ';' });
                                }
                                break;

                            case 7:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    OrderBookPendingVisible = readString.Split(new char[] { ';' });
                                }
                                break;

                            case 8:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    OrderBookCompletedVisible = readString.Split(new char[] { ';' });
                                }
                                break;

                            case 9:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    CashPositionColumnVisible = readString.Split(new char[] { ';' });
                                }
                                break;

                            case 10:
                                if (readString != null)
                                {
                                    readString = readString.Trim();
                                    StockHoldingColumnVisible = readString.Split(new char[] { ';' });
                                }
                                break;
                        }
                        break;
                }
            }

            sr.Close();

            // When the default file was loaded without a dialog, the "Default MW" document is made
            // active.
            if (!DefaultWorkspace)
            {
                NUIDocument doc = m_DocMan.GetDocumentByText("Default MW");
                if (doc != null)
                {
                    m_DocMan.ActiveDocument = doc;
                }
            }

            // set all columns invisible, so it's easier to position them as we load the order book or trade book
            int j = 0;
            // The layout is applied only when the entry count is one more than
            // Global.ColumnList.Count, because the saved line ends with ';' and so leaves an empty
            // last element. For example, three columns saved as "1,0,80;0,2,60;1,1,100;" split
            // into four entries. If the count differs, the saved layout is ignored.
            if (columnList != null && Global.ColumnList.Count == columnList.Length - 1)
            {
                foreach (var column in Global.ColumnList)
                {
                    DataGridViewColumn dgvColumn = m_ctlData.dgvPrices.Columns[column];
                    // Entries are matched to Global.ColumnList by position, so j advances even
                    // when the grid lacks a column.
                    string[] strVisiblePosition = columnList[j].Split(new char[] { ',' });
                    if (dgvColumn != null)
                    {
                        // "0" hides the column and any other value shows it. The display index is
                        // set only if it parses as Int16, and the width only if a third part
                        // exists.
                        dgvColumn.Visible = strVisiblePosition[0].Trim() != "0";
                        Int16 displayIndex;
                        if (Int16.TryParse(strVisiblePosition[1].Trim(), out displayIndex))
                        {
                            dgvColumn.DisplayIndex = displayIndex;
                        }
                        if (strVisiblePosition.Count() > 2)
                            dgvColumn.Width = (int)Convert.ToInt16(strVisiblePosition[2]); // To load Column Length from Workspace
                    }
                    j++;
                }
            }

            // Loads the collected symbols into the active watch, even when the list is empty.
            m_ctlData.LoadSymbols(symbols, "");
        }
        #endregion
        /// <summary>
        /// Marshals to the UI thread if needed, loads the expert advisors, and only then sets
        /// _expertAdvisorLoaded.
        /// </summary>
        internal void LoadEA()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadEA));
                return;
            }
            LoadExpertAdvisors();
            _expertAdvisorLoaded = true;
        }
        #region Loadworkspacecharts
        /// <summary>
        /// Opens one chart for each selection gathered by LoadWorkspace, in file order. It then
        /// finishes start-up: hides the splash screen, sets SplashscreenLoad so that later manual
        /// loads show a file dialog, activates "Default MW" and applies the style.
        /// </summary>
        private void Loadworkspacechart()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(Loadworkspacechart));
                return;
            }
            foreach (ChartSelection x in _storedCharts)
            {
                CreateNewChart(x);
            }
            // Clears the bar data held by the current market watch after all charts are created.
            m_ctlData._ohlcBarData.Clear();
            activeMarketWatch = "Default MW";
            SplashScreenHelper.Hide();
            SplashscreenLoad = true;
            NUIDocument doc = m_DocMan.GetDocumentByText("Default MW");
            m_DockManager.DocumentManager.ActiveDocument = doc;
            UpdateStyle(true);
            // For users with NFO in their exchanges, the risk disclosure is shown modally.
            // ShowDialog blocks until it is closed, so the TOTP form that may follow appears only
            // afterwards.
            if (UserProfile.Exchanges.Contains("NFO"))
            {
                GALNOTIA.Forms.frmRiskDiscPopUp frmSPopup = new GALNOTIA.Forms.frmRiskDiscPopUp(this);
                frmSPopup.ShowDialog();
            }
            // When Global.TOTP is false, a topmost TOTP form is shown without blocking.
            if (!Global.TOTP)
            {
                FormTOTP fTOTP = new FormTOTP(api, Global.AuthToken, this);
                fTOTP.TopMost = true;
                fTOTP.Show();
            }
        }
        #endregion
        #region LoadAllCustomMktWatch
        /// <summary>
        /// Loads each custom market watch from its own "&lt;key&gt;-default.workspace" file in the
        /// startup folder. Only the "Symbols" and "ColumnList" sections are read. Unlike
        /// LoadWorkspace, symbols are not checked against contracts, and blank or repeated lines
        /// are dropped.
        /// </summary>
        internal void LoadAllCustomMktWatch()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(LoadAllCustomMktWatch));
                return;
            }
            string InputFilePath;
            ctlData mw;
            NUIDocument doc;
            foreach (var x in _ddfUserMktWtchDictionary)
            {
                InputFilePath = "";
                // The key is trimmed before the comparison, so a key such as " Default " is
                // skipped too. The file path, however, uses the untrimmed key.
                if (x.Key.Trim()+" MW" != "Default MW")
                {
                    InputFilePath = Application.StartupPath + "//" + x.Key + "-default.workspace";
                } 
                if (InputFilePath != "")
                {
                    mw = x.Value;
                    if (mw == null)
                        continue;
                    // A watch with no saved file is skipped, and "Default MW" is made active.
                    if (!File.Exists(InputFilePath))
                    {
                        doc = m_DocMan.GetDocumentByText("Default MW");
                        if (doc != null)
                        {
                            m_DocMan.ActiveDocument = doc;
                        }
                        continue;
                    }
                    List<string> symbols = new List<string>();
                    string[] columnList = null;
                    StreamReader sr = new StreamReader(InputFilePath);
                    int i = -1;
                    while (!sr.EndOfStream)
                    {
                        string readString = sr.ReadLine();
                        switch (readString)
                        {
                            case "Symbols":
                                i = 1;
                                break;
                            case "ColumnList":
                                i = 2;
                                break;
                            default:
                                switch (i)
                                {
                                    case 1:
                                        if (readString != null)
                                        {
                                            readString = readString.Trim();
                                            if (readString.Length > 0 && symbols.IndexOf(readString) == -1)
                                                symbols.Add(readString);
                                        }
                                        break;
                                    case 2:
                                        //csv for columns to load + visibility
                                        if (readString != null)
                                        {
                                            readString = readString.Trim();
                                            columnList = readString.Split(new char[] { ';' });
                                        }
                                        break;
                                }
                                break;
                        }
                    }
                    sr.Close();
                    // set all columns invisible, so it's easier to position them as we load the order book or trade book
                    int j = 0;
                    // Column layouts follow the same rule as in LoadWorkspace: the entry count
                    // must be the column count plus one, which accounts for the empty element
                    // after the trailing ';'.
                    if (columnList != null && Global.ColumnList.Count == columnList.Length - 1)
                    {
                        foreach (var column in Global.ColumnList)
                        {
                            DataGridViewColumn dgvColumn = mw.dgvPrices.Columns[column];
                            string[] strVisiblePosition = columnList[j].Split(new char[] { ',' });
                            if (dgvColumn != null)
                            {
                                dgvColumn.Visible = strVisiblePosition[0].Trim() != "0";
                                Int16 displayIndex;
                                if (Int16.TryParse(strVisiblePosition[1].Trim(), out displayIndex))
                                {
                                    dgvColumn.DisplayIndex = displayIndex;
                                }
                                if (strVisiblePosition.Count() > 2)
                                    dgvColumn.Width = (int)Convert.ToInt16(strVisiblePosition[2]); // To load Column Length from Workspace
                            }
                            j++;
                        }
                    }
                    // Symbols are loaded only when the file listed at least one, so an empty
                    // section leaves the watch as it is.
                    if (symbols.Count != 0)
                        mw.LoadSymbols(symbols, "");
                }
            
            }
            // "Default MW" ends up active after all watches have loaded.
            doc = m_DocMan.GetDocumentByText("Default MW");
            if (doc != null)
            {
                m_DocMan.ActiveDocument = doc;
            }
                    
            // Resets the directory list of custom watches to the current dictionary keys.
            _loadCustomMktWatchFromDirectory.Clear();
            _loadCustomMktWatchFromDirectory.AddRange(_ddfUserMktWtchDictionary.Keys);
        }
        #endregion
        #region UpdateSaveWorkspaceEnabledStatus
        /// <summary>
        /// Enables or disables save and new-chart commands depending on whether the active market
        /// watch holds any symbols. It also points m_ctlData at that watch as a side effect.
        /// </summary>
        public void UpdateSaveWorkspaceEnabledStatus()
        {
            // When WindowSwitchFlag is set, the watch is matched by m_ActiveDocumentName, which
            // OnActiveDocumentChanged has just set to the document title. Otherwise it is matched
            // by the title of m_ActiveDocument.
            if (WindowSwitchFlag)
            {
                foreach(var op in _ddfUserMktWtchDictionary)
                {
                    if(op.Key.Trim()+" MW"==m_ActiveDocumentName)
                    {
                        m_ctlData = op.Value;
                        break;
                    }
                }
               
            }
            else
            {
                foreach (var op in _ddfUserMktWtchDictionary)
                {
                    if (op.Key.Trim() + " MW" == m_ActiveDocument.Text)
                    {
                        m_ctlData = op.Value;
                        break;
                    }
                }
            }
            // If no key matches, m_ctlData keeps its previous watch, and the commands reflect that
            // watch. The method returns only when m_ctlData is null.
            if (m_ctlData == null)
                return;


            // For example, a watch with 0 symbols disables all four commands, and one with 1 or
            // more enables them.
            bool enabled = m_ctlData.m_symbols.Count > 0;
            mnuFileSaveWorkspace.Enabled = enabled;
            m_ctlData.cmdSave.Enabled = enabled;
            cmdSaveWorkspace.Enabled = enabled;
            cmdNewChart.Enabled = enabled;
        }
        #endregion
        #region Saveworkspace
        /// <summary>
        /// Writes the symbols and column layout of every market watch to workspace files, then
        /// removes stale files and saves or clears the layout. m_ctlData is pointed at each watch
        /// in turn, which the column and row reads depend on. It is restored to the previously
        /// active watch at the end, or at once if a null entry ends the save early.
        /// </summary>
        public void SaveWorkspace()
        {
            List<string> newDefaultworkspacelist = new List<string>();
            var activeData = m_ctlData;
            foreach(var op in _ddfUserMktWtchDictionary)
            {
               
                    m_ctlData = op.Value;
                    if (m_ctlData == null)
                    {
                        m_ctlData = activeData;
                        // A null watch in the dictionary stops the whole save here, before any
                        // later watches are written and before file clean-up and layout saving.
                        return;
                    }

                    string output = "Symbols\r\n";
                    List<string> symbols = new List<string>();
                    string param="";
                    // Each grid row gives one line. A row whose Token contains "space" is written
                    // as the token itself, which marks a spacer row. Any other row is written as
                    // "Exchange_Token": for example, Exchange "NSE" and Token "123" give
                    // "NSE_123", which LoadWorkspace splits back into two parts.
                    for(int i=0;i<m_ctlData.dgvPrices.RowCount;i++)
                    {
                        if (m_ctlData.dgvPrices.Rows[i].Cells["Token"].Value.ToString().Contains("space"))
                        {
                            param = m_ctlData.dgvPrices.Rows[i].Cells["Token"].Value.ToString();
                         }
                        else
                        {
                            param = m_ctlData.dgvPrices.Rows[i].Cells["Exchange"].Value.ToString() + "_" + m_ctlData.dgvPrices.Rows[i].Cells["Token"].Value.ToString();
                        }
                        if (param != null && param.Contains("space"))
                        {
                            symbols.Add(param.ToString());
                        }
                        else if (!string.IsNullOrEmpty(param))
                        {
                            symbols.Add(param);
                        }
                    }
            
                    for (int i = 0; i < symbols.Count; i++)
                    {
                        output += symbols[i] + "\r\n";
                    }

                    // Each column present in the grid is written as "visible,displayIndex,width;",
                    // for example "1,2,80;" for a visible column at index 2 that is 80 pixels
                    // wide. A column missing from the grid writes nothing, which later makes the
                    // loaders ignore the whole list.
                    output += "ColumnList\r\n";
                    foreach (var column in Global.ColumnList)
                    {
                        DataGridViewColumn dgvColumn = m_ctlData.dgvPrices.Columns[column];
                        if (dgvColumn != null)
                        {
                            output += dgvColumn.Visible ? "1" : "0";
                            output += "," + dgvColumn.DisplayIndex + ',';
                            output += dgvColumn.Width + ";"; // ToSave Column Length in Workspace
                        }

                    }

                    // Only the "Default" watch has the other modules' grid layouts appended, by
                    // reference, to its output.
                    if (op.Key == "Default")
                    {
                        SaveOtherModulesDataGridViewColumnPositionSize(ref output);
                    }

                    output += "\r\n";

                    // Only the default file gets a "Charts" header. Saved chart paths are added
                    // under it only when chart saving is enabled.
                    if(op.Key=="Default")
                        output += "Charts\r\n";
                    if (AppSettings.FontSettings.SaveCharts && op.Key.Trim()=="Default")
                    {
                        output = Savechartworkspace(output);
                    }
                    string OutputFilePath = null;
                    // Files are written only when DefaultWorkspace is set. The "Default" watch
                    // always goes to default.workspace, while other watches are written only when
                    // the Layout setting is on. Each written file name is recorded so the clean-up
                    // below can tell current files from old ones.
                    if (DefaultWorkspace) // Save of current workspace settings
                    {
                        if (op.Key == "Default")
                        {
                            OutputFilePath = Application.StartupPath + "//default.workspace";
                            newDefaultworkspacelist.Add("default.workspace");
                        }
                        else
                        {
                            if (AppSettings.FontSettings.Layout)
                            {
                                OutputFilePath = Application.StartupPath + "//" + op.Key + "-default.workspace";//Local Mktwatch  file saving
                                newDefaultworkspacelist.Add(op.Key + "-default.workspace");
                            }
                                
                        }
                    }

                    // When no path was chosen, the text built for this watch is dropped without
                    // being written.
                    if (OutputFilePath != null)
                    {
                        StreamWriter sw = new StreamWriter(OutputFilePath);
                        sw.Write(output);
                        sw.Close();
                    }


            }
            m_ctlData = activeData;
            // With Layout on, any file in _defaultWorkSpaceNames whose name (the part after the
            // last '/' or '\') was not written in this save is deleted, and then the layout is
            // saved. For example, a file left from a watch that has since been closed is removed.
            if (AppSettings.FontSettings.Layout)
            {
                if (_defaultWorkSpaceNames == null)
                    return;

                foreach(string file in _defaultWorkSpaceNames.Select(file => new { file, oldDefaultWorkSpaceSave = file.Split('\\', '/') }).Where(a => !newDefaultworkspacelist.Contains(a.oldDefaultWorkSpaceSave[a.oldDefaultWorkSpaceSave.Length - 1])).Select(a => a.file))
                {
                    File.Delete(file);
                }
                    SaveLayout();
            }
            else
            {
                // delete all default workspace (other than default) associated with mktwatch
                if (_defaultWorkSpaceNames == null)
                    return;

                // With Layout off, every listed workspace file except default.workspace is
                // deleted. The layout is then cleared if a "Layout" file exists in the current
                // directory.
                foreach (string file in _defaultWorkSpaceNames.Select(file => new { file, oldfilepath = file.Split('\\', '/') }).Select(a => new { a, oldfilename = a.oldfilepath[a.oldfilepath.Length - 1] }).Where(a => a.oldfilename != "default.workspace").Select(a => a.a.file))
                {
                    File.Delete(file);
                }
                    
                if (File.Exists("Layout"))
                    Clearlayout();
            }
        }
        #endregion
        #region Savechartworkspace
        /// <summary>
        /// Saves every chart document to the Charts folder under the startup path, creating it if
        /// needed, and appends each full path as a new line of the workspace text. The file name
        /// has the form Exchange_Symbol_Periodicity_BarSize_Count.chart, which LoadWorkspace splits
        /// into exactly five parts.
        /// </summary>
        string Savechartworkspace(string output)
        {
            string dir = Application.StartupPath + "\\Charts" + "\\";
            Directory.CreateDirectory(dir);
            for (int i = 0; i < m_DocMan.Documents.Length; i++)
            {
                if (m_DocMan.Documents[i].Client.Name == "ctlChart")
                {
                    ctlChart TempChart = (ctlChart)m_DocMan.Documents[i].Client;
                    string file;
                    string barsize;
                    // Minute and hour charts use MfBarSize when it is non-zero, otherwise
                    // m_BarSize, and their last part is localvardays. For example, a 15-minute
                    // chart over 10 days becomes "NSE_ABC_Minutely_15_10.chart".
                    if (TempChart.m_Periodicity == DataManager.Periodicity.Minutely || TempChart.m_Periodicity == DataManager.Periodicity.Hourly)
                    {
                        if (TempChart.MfBarSize == 0)
                        {
                            barsize = Convert.ToString(TempChart.m_BarSize);
                            file = TempChart._contract.Exchange + "_" + TempChart._contract.StrTrdSymbol + "_" + TempChart.m_Periodicity.ToString() + "_" + barsize + "_" + Convert.ToString(TempChart.localvardays) + ".chart";
                        }
                        else
                        {
                            barsize = Convert.ToString(TempChart.MfBarSize);
                            file = TempChart._contract.Exchange + "_" + TempChart._contract.StrTrdSymbol + "_" + TempChart.m_Periodicity.ToString() + "_" + barsize + "_" + Convert.ToString(TempChart.localvardays) + ".chart";
                        }
                    }
                    else
                    {
                        // Daily and longer charts write m_BarSize and Localvarmonths.
                        // LoadWorkspace reads that last part into Days, the same as for intraday
                        // charts.
                        file = TempChart._contract.Exchange + "_" + TempChart._contract.StrTrdSymbol + "_" + TempChart.m_Periodicity.ToString() + "_" + Convert.ToString(TempChart.m_BarSize) + "_" + Convert.ToString(TempChart.Localvarmonths) + ".chart";
                    }
                    TempChart.SaveChart(dir + file);
                    // The full path is written. LoadWorkspace keeps only the file name through
                    // Path.GetFileName, so the folder part does not affect parsing.
                    output += dir + file + "\r\n";
                }
            }
            return output;
        }
        #endregion
    }
}
