/*
 * Handles the main window's chart-related menu and toolbar commands: applying saved chart
 * templates and drawings, zoom and scroll, themes, help, and opening chart, alert, backtest,
 * scanner and web documents in the dock manager. Most handlers act on m_ActiveChart and return
 * silently when no chart is active. Template loading reads the indicator list after an
 * "AddedIndicatorInTemplate" marker line, rebuilds the chart's addedIndicatorMap, then loads the
 * general template, line drawings and object drawings in that order before refreshing the style.
 * Chart creation goes through CreateNewChart(ChartSelection), which uses m_ctlData.chartInitiated
 * as a busy flag so only one chart fetch runs at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Docking;
using System.Xml.Serialization;
using M4.Properties;
using System.Management;
using System.Drawing;
using Ray;
using GALNOTIA.Forms;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        #region Apply Chart Template

        /// <summary>
        /// Picks a template (.sct) and a drawing file from one of three modes, tested in this
        /// order: multiframe, scrip change, or loading a saved chart (loadfromChart). If no mode
        /// flag is set, _templateName keeps whatever value an earlier call left in that field.
        /// Early returns skip the final UpdateStyle(true).
        /// </summary>
        internal void ApplyTemplateMtFnViewScrip(Contract cnt)
        {
            // Base path for the ".hrz" horizontal/vertical line file; each mode sets it in its own
            // way.
            string simpledrwpath = "";
            if (m_ActiveChart.MultiframeFlag == true)
            {
                m_ActiveChart.TemplatePath();
                // Multiframe drawings are keyed by exchange, token and bar size. For example,
                // Exchange "X", Token "101" and MfBarSize 5 give Pathdrawing\MF_X_101_5.
                _drawingpathName = Pathdrawing + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.MfBarSize;
                string _drawingpathName2 = Pathdrawing + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.m_BarSize;
                simpledrwpath = Pathdrawing + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token;
                {
                    // If there is no drawing for the multiframe bar size but there is one for the
                    // chart's own m_BarSize, it is copied under the multiframe name. Reading then
                    // continues from the m_BarSize file.
                    if (System.IO.File.Exists(_drawingpathName))
                    { }
                    else if (System.IO.File.Exists(_drawingpathName2))
                    {
                        System.IO.File.Copy(_drawingpathName2, _drawingpathName, true);
                        _drawingpathName = _drawingpathName2;
                    }
                }
                if (System.IO.File.Exists(Pathdrawing + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.MfBarSize + ".sct"))
                    _templateName = Pathdrawing + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.MfBarSize + ".sct";
                else
                    _templateName = Pathdrawing + "\\MF_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token + "_" + m_ActiveChart.m_BarSize + ".sct";

            }
            else if (m_ActiveChart.ChangeScripFlag == true)
            {   m_ActiveChart.TemplatePath();
                // A scrip change always uses the shared Template.sct, whatever the contract.
                _templateName = Pathdrawing + "\\Template.sct";
            }
            else if (loadfromChart == true)
            {
                // Without the save folder there is nothing to restore, so the method ends before
                // touching the chart or styles.
                if (!System.IO.Directory.Exists(_savefolder))
                {
                    return;
                }
                // Saved-chart drawings use an "LD_" prefix in _savefolder. The template name adds
                // the bar size, e.g. LD_X_101_15.sct when m_BarSize is 15.
                _drawingpathName = _savefolder + "\\LD_" + m_ActiveChart._contract.Exchange + "_" + m_ActiveChart._contract.Token;
                simpledrwpath = _drawingpath;
                // Cleared so that a missing saved template skips all loading below instead of
                // reusing an older name.
                _templateName = "";
                if (System.IO.File.Exists(_drawingpathName + "_" + m_ActiveChart.m_BarSize + ".sct"))
                {
                    _templateName = _drawingpathName + "_" + m_ActiveChart.m_BarSize + ".sct";
                }
            }

            if(!string.IsNullOrEmpty(_templateName))
            { 

            List<string> lines = new List<string>();
            // A missing template file clears DefaultWorkspace and stops before the indicator map
            // is changed.
            if (!System.IO.File.Exists(_templateName))
            {
                DefaultWorkspace = false;
                return;
            }
            System.IO.StreamReader file = new System.IO.StreamReader(_templateName);
            // Stays -1 until the marker line is seen; only lines after the marker are collected.
            int write = -1;
            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                if (line == "AddedIndicatorInTemplate")
                    write = 1;
                else if (write == 1)
                {
                    line = line.Trim();
                    // Lines are trimmed, blank lines are dropped and repeated indicator names are
                    // kept once, so the list has no duplicates.
                    if (line.Length > 0 & lines.IndexOf(line) == -1)
                        lines.Add(line);
                }
            }
            file.Close();
            // The map is rebuilt from scratch, so indicators from a previous template do not carry
            // over.
            m_ActiveChart.addedIndicatorMap.Clear();
            for (int i = 1; i <= lines.Count; i++)
            {
                // Takes the first run of digits in the line and removes that many characters from
                // its end to get the value. For example, "Moving Average 12" finds "12", drops two
                // characters and stores "Moving Average". A line without digits is stored
                // unchanged.
                string result = System.Text.RegularExpressions.Regex.Match(lines[i - 1], @"\d+").Value;
                if (!m_ActiveChart.addedIndicatorMap.ContainsKey(lines[i - 1]))
                {
                    m_ActiveChart.addedIndicatorMap.Add(lines[i - 1], lines[i - 1].Substring(0, lines[i - 1].Length - result.Length).Trim());
                }

            }
            // The second stage repeats the mode test to load the chart. The general template is
            // loaded only when the template listed at least one indicator. If the drawing file is
            // missing, the price style is re-applied right away, because no object template will
            // follow.
            if (m_ActiveChart.MultiframeFlag == true)
            {
                if (!System.IO.Directory.Exists(Pathdrawing))
                {
                    return;
                }
                if (lines.Count > 0)
                {
                    m_ActiveChart.StockChartX1.LoadGeneralTemplate(_templateName);
                    if (!System.IO.File.Exists(_drawingpathName))
                    {
                        m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
                    }
                }
                // Horizontal/vertical lines are read from the ".hrz" companion file before the
                // existence check, so they load even when the object drawing file is missing.
                m_ActiveChart.HorzvertlinesRead(simpledrwpath + ".hrz");
                if (!System.IO.File.Exists(_drawingpathName))
                {
                    return;
                }
                if (string.IsNullOrEmpty(_drawingpathName))
                {
                    return;
                }
                Thread.Sleep(400);
                // Object drawings load after the general template. The price style is then applied
                // again so the chart's chosen style stays in effect.
                m_ActiveChart.StockChartX1.LoadObjectTemplate(_drawingpathName);
                m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
            }
            else if (m_ActiveChart.ChangeScripFlag == true)
            {
                if (!System.IO.Directory.Exists(Pathdrawing))
                {
                    return;
                }
                // Scrip-change drawings are keyed by the contract passed in, not by the active
                // chart's contract, using an "SC_" prefix.
                _drawingpathName = Pathdrawing + "\\SC_" + cnt.Exchange + "_" + cnt.Token;
                simpledrwpath = _drawingpathName;
                if (lines.Count > 0)
                {
                    m_ActiveChart.StockChartX1.LoadGeneralTemplate(_templateName);
                    if (!System.IO.File.Exists(_drawingpathName))
                    {
                        m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
                    }
                }
                m_ActiveChart.HorzvertlinesRead(simpledrwpath + ".hrz");
                if (!System.IO.File.Exists(_drawingpathName))
                {
                    return;
                }
                if (string.IsNullOrEmpty(_drawingpathName))
                {
                    UpdateStyle(true);
                    return;
                }
                Thread.Sleep(400);
                m_ActiveChart.StockChartX1.LoadObjectTemplate(_drawingpathName);
                m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
            }
            else if (loadfromChart == true)
            {
                if (!System.IO.Directory.Exists(_savefolder))
                {
                    return;
                }
                if (lines.Count > 0)
                {
                    m_ActiveChart.StockChartX1.LoadGeneralTemplate(_templateName);
                    if (!System.IO.File.Exists(_drawingpathName))
                    {
                        m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
                    }
                }
                if (simpledrwpath == null)
                {
                    simpledrwpath = _drawingpathName;
                }
                m_ActiveChart.HorzvertlinesRead(simpledrwpath + ".hrz");
                if (!System.IO.File.Exists(_drawingpathName))
                {
                    return;
                }
                if (string.IsNullOrEmpty(_drawingpathName))
                {
                    return;
                }
                Thread.Sleep(400);
                m_ActiveChart.StockChartX1.LoadObjectTemplate(_drawingpathName);
                m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
            }
            UpdateStyle(true);
        }
        }

        /// <summary>
        /// Lets the user pick any .sct file and apply it to the active chart. The indicator section
        /// is parsed as in ApplyTemplateMtFnViewScrip. Drawings are looked up under the
        /// application's Res\Data\Draw folder by the template's file name.
        /// </summary>
        private void mnuApplyTemplate_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            // A cancelled dialog gives an empty name and nothing changes.
            _templateName = OpenDialog("Chart Template|*.sct","");
            if (string.IsNullOrEmpty(_templateName))
                return;


            List<string> lines = new List<string>();
            if (!System.IO.File.Exists(_templateName))
            {
                DefaultWorkspace = false;
                return;
            }
            System.IO.StreamReader file = new System.IO.StreamReader(_templateName);
            int write = -1;
            while (!file.EndOfStream)
            {
                string line = file.ReadLine();
                if (line == "AddedIndicatorInTemplate")
                    write = 1;
                else if (write == 1)
                {
                    line = line.Trim();
                    if (line.Length > 0 & lines.IndexOf(line) == -1)
                        lines.Add(line);
                }
            }
            file.Close();
            m_ActiveChart.addedIndicatorMap.Clear();
            for (int i = 1; i <= lines.Count; i++)
            {
                string result = System.Text.RegularExpressions.Regex.Match(lines[i - 1], @"\d+").Value;
                if (!m_ActiveChart.addedIndicatorMap.ContainsKey(lines[i - 1]))
                {
                    m_ActiveChart.addedIndicatorMap.Add(lines[i - 1], lines[i - 1].Substring(0, lines[i - 1].Length - result.Length).Trim());
                }

            }
            // Splits on both slash kinds and keeps the last segment. For example, C:\t\Mine.sct
            // maps to StartupPath\Res\Data\Draw\Mine.sct, and its lines file is Mine.sct.hrz.
            string[] temp = _templateName.Split('\\', '/');
            int templateLen=temp.Length-1;
            string filepath = System.Windows.Forms.Application.StartupPath + "\\Res\\Data\\Draw\\"+(temp[templateLen]);
            if (lines.Count > 0)
            {
                m_ActiveChart.StockChartX1.LoadGeneralTemplate(_templateName);
                if (!System.IO.File.Exists(filepath))
                {
                    m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
                }
            }
            // With no Draw folder the method returns without UpdateStyle. With a folder but no
            // matching drawing file, it still refreshes the style before returning.
            if (!System.IO.Directory.Exists(System.Windows.Forms.Application.StartupPath + "\\Res\\Data\\Draw\\"))
            {
                return;
            }
            if (!System.IO.File.Exists(filepath))
            {
                UpdateStyle(true);
                return;
            }
            m_ActiveChart.StockChartX1.Update();
            m_ActiveChart.HorzvertlinesRead(filepath + ".hrz");
            if (string.IsNullOrEmpty(filepath))
            {
                return;
            }
            System.Threading.Thread.Sleep(400);
            m_ActiveChart.StockChartX1.LoadObjectTemplate(filepath);
            m_ActiveChart.ChangePriceStyle(m_ActiveChart.mnuPriceStyleChart.Properties.Text);
            UpdateStyle(true);
        }

        #endregion
  
#region Chart Menus

        private void cmdZoomIn_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            m_ActiveChart.ZoomIn();
        }

        private void cmdZoomOut_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            m_ActiveChart.ZoomOut();
        }

        /// <summary>
        /// Menu items forward to the toolbar commands, so the null-chart check lives only in the
        /// cmd handlers.
        /// </summary>
        private void mnuZoomIn_Click(object sender, CommandEventArgs e)
        {
            cmdZoomIn.PerformClick();
        }


        private void mnuZoomOut_Click(object sender, CommandEventArgs e)
        {
            cmdZoomOut.PerformClick();
        }

        private void mnuScrollLeft_Click(object sender, CommandEventArgs e)
        {
            cmdScrollLeft.PerformClick();
        }

        private void mnuScrollRight_Click(object sender, CommandEventArgs e)
        {
            cmdScrollRight.PerformClick();
        }

        private void cmdScrollLeft_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            m_ActiveChart.ScrollLeft();
        }

        private void cmdScrollRight_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            m_ActiveChart.ScrollRight();
        }

        #endregion

        private void mnuPatternRecognition_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            m_ActiveChart.RunPatternRecognition();
        }


        #region File Menu Controls

        private void cmdDelete_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
                return;
            // Passes true to DeleteDrawings on the active chart; the meaning of the flag is
            // defined in ctlChart.
            m_ActiveChart.DeleteDrawings(true);
        }

        #endregion

        #region Form Menu controls
        private void mnuFileSymbol_Click(object sender, CommandEventArgs e)
        {
            // GetInstance may return null, in which case no window is shown.
            FrmFindSymbol frm = FrmFindSymbol.GetInstance(m_ctlData, this);
            if (frm == null)
                return;
            // Restores the window's last saved position only when one has been stored, so the
            // default placement applies on first use.
            if (!Properties.Settings.Default.LastLocationFindSymbol.IsEmpty)
                frm.Location = Properties.Settings.Default.LastLocationFindSymbol;
            frm.Show();
        }

        private void mnuFileChangePassword_Click(object sender, CommandEventArgs e)
        {
            ResetPasswordLogin changepassword = new ResetPasswordLogin(true);
            changepassword.ShowDialog();
        }

        private void mnuContents_Click(object sender, CommandEventArgs e)
        {
            DisplayHelp();
        }
        #endregion

        private void cmdHelp_Click(object sender, CommandEventArgs e)
        {
            DisplayHelp();
        }

        /// <summary>
        /// Opens help as a docked web document titled with the application name. The address is
        /// built from Global.winser, and any failure is shown as a message instead of being thrown.
        /// </summary>
        private void DisplayHelp()
        {
            Process helpshow = new Process();
            try
            {
                OpenURL("http://" + Global.winser + "/upload/AlphaTrader", Global.AppName + " Help");
            }
            catch (Exception ee)
            {
                System.Windows.Forms.MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void mnuAbout_Click(object sender, CommandEventArgs e)
        {
            using (frmHelp newhelp = new frmHelp())
            {
                newhelp.ShowDialog();
            }
        }

        /// <summary>
        /// Each theme command stores a style name in the user settings and calls UpdateStyle(true)
        /// so the window is restyled with it at once.
        /// </summary>
        private void mnuAppOffice2007_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Style = "Office2007Blue";
            UpdateStyle(true);
        }

        private void mnuAppOfficeSilver_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Style = "Office2007Silver";
            UpdateStyle(true);
        }

        private void mnuCustomTheme_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Style = "DarkTheme";
            UpdateStyle(true);
        }

        private void mnuVista_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Style = "WindowsVista";
            UpdateStyle(true);
        }

        private void mnuAppStandard_Click(object sender, CommandEventArgs e)
        {
            Properties.Settings.Default.Style = "WindowsDefault";
            UpdateStyle(true);
        }

        /// <summary>
        /// The toolbar button and menu item share the same path. They pass the exchange and symbol
        /// selected in the market-watch grid.
        /// </summary>
        private void cmdNewChart_Click(object sender, CommandEventArgs e)
        {
            CreateNewChart(m_ctlData.GetSelectedExchangeFromGrid(), m_ctlData.GetSelectedTrdSymbolFromGrid());
        }

        private void mnuCreateChart_Click(object sender, CommandEventArgs e)
        {
            CreateNewChart(m_ctlData.GetSelectedExchangeFromGrid(), m_ctlData.GetSelectedTrdSymbolFromGrid());
        }

        private void cmdAlert_Click(object sender, CommandEventArgs e)
        {
            CreateAlert();
        }

        private void mnuAlert_Click(object sender, CommandEventArgs e)
        {
            CreateAlert();
        }

        /// <summary>
        /// Each call creates a new alert control, replaces the alert field and docks the control as
        /// a new document. The tab title switches to "Alert: &lt;name&gt;" only when the control
        /// already has a non-blank alertName after construction.
        /// </summary>
        private void CreateAlert()
        {
            alert = new ctlAlert(this, m_ctlData);
            alert.Dock = DockStyle.Fill;
            NUIDocument doc = new NUIDocument("New Alert", -1, alert);
            m_DockManager.DocumentManager.AddDocument(doc);
            if (alert.alertName.Trim() != "")
                doc.Text = @"Alert: " + alert.alertName;
        }

        private void mnuBackTest_Click(object sender, CommandEventArgs e)
        {
            RunBacktest();
        }

        /// <summary>
        /// Each call opens a new backtest tab and replaces the backtest field with the new control.
        /// RunScanner works the same way but keeps no reference to its control.
        /// </summary>
        public void RunBacktest()
        {
            backtest = new ctlBacktest(this, m_ctlData);
            backtest.Dock = DockStyle.Fill;
            Nevron.UI.WinForm.Controls.NUIDocument doc = new Nevron.UI.WinForm.Controls.NUIDocument("Back Test", -1, backtest);
            m_DockManager.DocumentManager.AddDocument(doc);
        }

        private void mnuScanner_Click(object sender, CommandEventArgs e)
        {
            RunScanner();
        }

        public void RunScanner()
        {
            ctlScanner scanner = new ctlScanner(this, m_ctlData);
            scanner.Dock = DockStyle.Fill;
            Nevron.UI.WinForm.Controls.NUIDocument doc = new Nevron.UI.WinForm.Controls.NUIDocument("New Scanner", -1, scanner);
            m_DockManager.DocumentManager.AddDocument(doc);
        }

        /// <summary>
        /// Builds a ChartSelection and forwards it to the main overload. Without ColumnClickChart,
        /// the user picks the chart through a dialog bound to the active market watch. With
        /// ColumnClickChart, the given exchange and symbol are used at the intraday interval.
        /// </summary>
        public void CreateNewChart(string exchange, string symbol)
        {
            // Counts the open documents whose client control is named ctlChart.
            m_ctlData.chartCount = m_DockManager.DocumentManager.Documents.Where(x => x.Client.Name == "ctlChart").Count();
            // A chartInitiated value of 0 means a fetch is still running. The request is refused,
            // and ColumnClickChart is cleared so the next attempt starts from the dialog path.
            if (m_ctlData.chartInitiated == 0)
            {
                if (ColumnClickChart)
                    ColumnClickChart = false;
                
                m_ctlData.OutputWindow1.DisplayOrdersAndAlerts("Please wait,previous fetch request of chart is in progress.", OutputWindow.OutputIcon.Chart);
                ShowStatus("Please wait,previous fetch request of " + m_ctlData.displaystatus + " is still in progress.", Color.Crimson);
                return;
            }

            ChartSelection Selection = new ChartSelection();
            if (!ColumnClickChart)
            {
                ctlData ddfmarketWatch = null;
                foreach (var item in _ddfUserMktWtchDictionary)
                {
                    // Market-watch tabs are titled with the dictionary key plus " MW". For
                    // example, key "Main" matches a tab titled "Main MW". If the active tab is not
                    // a market watch, nothing is opened.
                    if (item.Key.Trim() + " MW" == m_ActiveDocument.Text)
                    {
                        ddfmarketWatch = item.Value;
                        break;
                    }
                }
                if (ddfmarketWatch == null)
                {
                    return;
                }
                frmSelectChart chartExch = new frmSelectChart(ddfmarketWatch);
                Selection = chartExch.GetChartSelection();
            }
            else
            {
                Selection.Symbol = symbol;
                Selection.Exchange = exchange;
                Selection.Periodicity = DataManager.Periodicity.Minutely;
                Selection.Interval = AppSettings.FontSettings.IntraDayinterval;
                // A column click opens a minutely chart with Days 0, using the interval from the
                // application settings.
                Selection.Days = 0;
            }

            CreateNewChart(Selection);
            if (m_ActiveChart == null)
                return;
            // Re-applies styles after creation when a default template is in use, either globally
            // or for the new chart.
            if (Global.DefaultTemplateFlag || m_ActiveChart.EnableDefTemp)
                UpdateStyle(true);
        }

        /// <summary>
        /// Main entry for opening a chart. It can be called from any thread, because calls off the
        /// UI thread are re-posted with BeginInvoke and return at once. It returns quietly when
        /// there is no data control, a fetch is busy, the symbol is empty or no contract matches
        /// the exchange and symbol.
        /// </summary>
        public void CreateNewChart(ChartSelection Selection)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    CreateNewChart(Selection);
                }));
                return;
            }
            if (m_ctlData == null)
                return;
            if (m_ctlData.chartInitiated == 0)
            {
                m_ctlData.OutputWindow1.DisplayOrdersAndAlerts("Please wait,previous fetch request of chart is in progress.", OutputWindow.OutputIcon.Chart);
                ShowStatus("Please wait,previous fetch request of " + m_ctlData.displaystatus + " is still in progress.", Color.Crimson);
                return;
            }

            if (!string.IsNullOrEmpty(Selection.Symbol))
            {
                Contract cnt = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(Selection.Exchange, Selection.Symbol);
                if (cnt == null)
                    return;

                // Selections over 10,000 bars show a slow-load notice and bring the data tab
                // forward while loading.
                if (Selection.Bars > 10000)
                {
                    m_ctlData.OutputWindow1.DisplayOrdersAndAlerts("Loading extremely large selection for " + Selection.Symbol +
                        " - this may take awhile...", OutputWindow.OutputIcon.Chart);
                    foreach (NUIDocument doc in m_DocMan.Documents)
                    {
                        if (doc.Client.Name == "ctlData")
                        {
                            m_DockManager.DocumentManager.ActiveDocument = doc;
                            break;
                        }
                    }
                }
                else
                {
                    m_ctlData.OutputWindow1.DisplayOrdersAndAlerts("Loading " + Selection.Symbol + "...", OutputWindow.OutputIcon.Chart);
                }
                // Marks a fetch as in progress before starting the asynchronous load, so both
                // overloads refuse new chart requests while it stays 0.
                m_ctlData.chartInitiated = 0;
                // When restoring a logged-out or saved chart, the requested day range is stored in
                // the settings before the load starts.
                if (Logoutsavedchart || loadfromChart)
                    Settings.Default.Days = Selection.Days;
                m_ctlData.LoadRealTimeChartAsync(Selection, new Action<ctlChart>((chart) =>
                {
                }));
                if (Logoutsavedchart || loadfromChart)
                {
                    // The toolbar range control is synced to the periodicity: days for minute and
                    // hour charts, and a month/year range for daily charts. Other periodicities
                    // leave it unchanged.
                    switch (Selection.Periodicity)
                    {
                        case DataManager.Periodicity.Minutely:
                        case DataManager.Periodicity.Hourly:
                            DisplayToolbarDaysMenu(Selection.Days);
                            break;
                        case DataManager.Periodicity.Daily:
                            ChangeMonthtoyear(Selection.Days); break;
                    }
                }

                if (loadfromChart)
                {
                 // Saved-chart templates and drawings are applied right after the asynchronous
                 // load is started, to whatever m_ActiveChart is at that moment.
                 this.ApplyTemplateMtFnViewScrip(cnt);
                }
            }
        }

        /// <summary>
        /// Shows a web page in a docked browser tab. An existing tab with the same title is reused
        /// and navigated to its own stored URL instead of the one passed in. Otherwise, browser
        /// emulation is set and a new tab is added. Any failure shows a generic error message.
        /// </summary>
        public void OpenURL(string URL, string Title)
        {
            try
            {
                foreach (NUIDocument ui in m_DocMan.Documents)
                {
                    if (ui.Client.Name == "ctlWeb")
                    {
                        ctlWeb client = (ctlWeb)ui.Client;
                        if (client.Title == Title)
                        {
                            client.WebBrowser1.Navigate(client.URL);
                            m_DocMan.ActiveDocument = ui;
                            return;
                        }
                    }
                }
                int BrowserVer, RegVal;
                // Uses the major part of the WebBrowser control's version. For example,
                // "11.0.9600.0" gives 11, which becomes the emulation value 11000 written to the
                // FEATURE_BROWSER_EMULATION key.
                BrowserVer = Convert.ToInt32(new System.Windows.Forms.WebBrowser().Version.ToString().Split('.').First());
                RegVal = BrowserVer * 1000;
                FixBrowserVersion(Global.AppName, RegVal);

                ctlWeb web = new ctlWeb(URL, Title, this);
                web.Dock = System.Windows.Forms.DockStyle.Fill;
                NUIDocument doc = new NUIDocument(Title, -1, web);
                m_DockManager.DocumentManager.AddDocument(doc);
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Unable to proccess the request,please try again", Global.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }
        /// <summary>
        /// Writes the emulation value for the application's executable under both the machine and
        /// user hives, and for the .vshost.exe name under the user hive.
        /// </summary>
        private static void FixBrowserVersion(string appName, int lvl)
        {
            FixBrowserVersion2("HKEY_LOCAL_MACHINE", appName + ".exe", lvl);
            FixBrowserVersion2("HKEY_CURRENT_USER", appName + ".exe", lvl);
            FixBrowserVersion2("HKEY_CURRENT_USER", appName + ".vshost.exe", lvl);
            FixBrowserVersion2("HKEY_CURRENT_USER", appName + ".vshost.exe", lvl);
        }
        /// <summary>
        /// Each registry write is tried on its own. A failed write, such as the machine hive
        /// without rights, is ignored so the remaining hives are still tried.
        /// </summary>
        private static void FixBrowserVersion2(String root, String appName, int lvl)
        {
            try
            {
                Microsoft.Win32.Registry.SetValue(root + @"\Software\Microsoft\Internet Explorer\Main\FeatureControl\" +
                  @"FEATURE_BROWSER_EMULATION",
                  appName, lvl,
                  Microsoft.Win32.RegistryValueKind.DWord);
            }
            catch (Exception ex)
            {
                // some config will hit UnauthorizedAccess 
            }
        }
        /// <summary>
        /// Sets DefaultWorkspace before loading the workspace. Saved charts are restored afterwards
        /// only when SaveCharts is enabled in the application settings.
        /// </summary>
        private void cmdLoadWorkspace_Click(object sender, CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadWorkspace();
            if (AppSettings.FontSettings.SaveCharts)
               Loadworkspacechart();
        }

        private void cmdSaveWorkspace_Click(object sender, CommandEventArgs e)
        {
            SaveWorkspaceDialog();
        }
    }
}
