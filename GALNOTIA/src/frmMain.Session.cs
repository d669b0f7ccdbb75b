/*
 * Keeps the main form's session state current and routes its menu and toolbar commands. ChartTime
 * reads a whitespace-separated list of '#'-delimited records from the updater host. It applies
 * them to exchange session times, market fetch dates, cache flushes, the chart server address and
 * a stock workspace refresh. The update timer advances Global.LatestCurrentTime from a server time
 * snapshot plus a stopwatch, and opens the inactivity re-login dialog. Each tick,
 * UserLogOutWrongPassword and ExitParent read the shared Status string to close the form. The
 * remaining handlers open bracket order windows from a chart or a market watch, pick chart
 * colours, and open the alerts document, Pi lock, QA link or update check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AxPiCHARTLib;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using M4.Properties;
using GALNOTIA.User_Controls;
using Microsoft.CSharp.RuntimeBinder;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Newtonsoft.Json;
using PiCHARTLib;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        private void ChartTime()
        {
            // The configuration list is a plain text file fetched over HTTP from the host held in
            // Global.winser.
            string url = "http://" + Global.winser + "/updater/chart1.txt";

            string[] lines;            
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(url);
                // The request times out after 5000 ms. A timeout or any other error is swallowed
                // by the outer catch, so fields set before the failure keep their new values and
                // the rest keep their old ones.
                request.Timeout = 5000;
                using var response = (HttpWebResponse)request.GetResponse();

                string data = new StreamReader(response.GetResponseStream()).ReadToEnd();
                // A null separator array splits on every whitespace character, so each record must
                // contain no spaces. Runs of whitespace produce empty tokens, which the loop
                // skips.
                lines = data.Split((char[])null);
                for (int i = 0; i < lines.Length; i++)
                {
                    if (string.IsNullOrEmpty(lines[i]))
                        continue;

                    // Field 0 holds the key and fields 1 and 2 the values. For example, "NSE#A#B"
                    // sets the NSE/BSE start time to "A" and the end time to "B". A record with
                    // too few fields throws IndexOutOfRangeException, which aborts all later
                    // records.
                    string[] records = lines[i].Split(new char[] { Convert.ToChar("#") });
                    // Keys are matched with Contains on the whole record, not just field 0. The
                    // first test in this chain that matches wins, so the order of the tests
                    // decides how a record is classified.
                    if (lines[i].Contains("NSE"))
                    {
                        DataApi._nsebseStartTime = records[1];
                        DataApi._nsebseEndTime = records[2];
                    }
                    else if (lines[i].Contains("CDS"))
                    {
                        DataApi._cdsStartTime = records[1];
                        DataApi._cdsEndTime = records[2];
                    }
                    else if (lines[i].Contains("MCX"))
                    {
                        DataApi._mcxStartTime = records[1];
                        DataApi._mcxEndTime = records[2];
                    }
                    else if (lines[i].Contains("td"))
                    {
                        // The date must be in M/d/yyyy form under the invariant culture, so
                        // single-digit months and days are accepted. Any other form throws
                        // FormatException and stops all further parsing.
                        _lastdumpdate = records[1];
                        ChartCurrentMarketFetchDate = DateTime.ParseExact(_lastdumpdate, "M/d/yyyy",
                                                                          System.Globalization.CultureInfo.
                                                                              InvariantCulture);
                    }
                    else if (lines[i].Contains("pd"))
                    {
                        _prevdumpdate = records[1];
                        ChartPreviousMarketFetchDate = DateTime.ParseExact(_prevdumpdate, "M/d/yyyy",
                                                                           System.Globalization.CultureInfo.
                                                                               InvariantCulture);
                    }
                    else if (lines[i].Contains("flush"))
                    {
                        // Flush level 1 removes the local database file. Level 2 also clears the
                        // layout and deletes startup-folder files ending in "default.workspace".
                        // Level 3 also deletes the per-exchange contract files. Any other number
                        // does nothing, and a non-numeric value throws into the outer catch.
                        if (Convert.ToInt16(records[1]) == 1)
                        {
                            if (File.Exists(Application.StartupPath + @"\Res\Data\local.sdf"))
                            {
                                File.Delete(Application.StartupPath + @"\Res\Data\local.sdf");
                            }
                        }
                        else if (Convert.ToInt16(records[1]) == 2)
                        {
                            if (File.Exists(Application.StartupPath + @"\Res\Data\local.sdf"))
                            {
                                File.Delete(Application.StartupPath + @"\Res\Data\local.sdf");
                            }
                            // "Layout" is resolved against the current working directory, unlike
                            // the StartupPath-based paths around it.
                            if (File.Exists("Layout"))
                            {
                                Clearlayout();
                            }
                            foreach (string file in Directory.GetFiles(Application.StartupPath, "*default.workspace"))
                                File.Delete(file);
                        }
                        else if (Convert.ToInt16(records[1]) == 3)
                        {
                            if (File.Exists(Application.StartupPath + @"\Res\Data\local.sdf"))
                            {
                                File.Delete(Application.StartupPath + @"\Res\Data\local.sdf");
                            }
                            // Each exchange key in Global.ExchangeMap names a "<key>_contract.bin"
                            // file. These files are also resolved against the current working
                            // directory.
                            var keys = Global.ExchangeMap.Keys;

                            foreach (string k in keys)
                            {
                                if (File.Exists(k + "_contract.bin"))
                                {
                                    File.Delete(k + "_contract.bin");
                                }
                            }
                        }
                    }
                    else if (lines[i].Contains("chsrv"))
                    {
                        // Replaces the chart server address for later connections.
                        Global.ServerIp = records[1];
                    }
                    else if (lines[i].Contains("stocks"))
                    {
                        // A stocks record with flag 1 carries the package date in field 2.
                        if (Convert.ToInt16(records[1]) == 1)
                        {
                            // This inner try swallows download and extraction failures, so only
                            // this record is skipped and the loop moves on to the next one.
                            try
                            {
                                DateTime stockdate =
                                    DateTime.ParseExact(records[2], "M/d/yyyy",
                                                        System.Globalization.CultureInfo.InvariantCulture);
                                string dirToCheck = Application.StartupPath + @"\Res\Data\Stocks\";
                                string dwnPath = dirToCheck + @"Stocks.zip";

                                // The last write time of Nifty50.workspace serves as the date of
                                // the installed stock data. If the file is missing, FileInfo
                                // reports the earliest file time, so any parsed date is later and
                                // a download follows.
                                var savedDir = new FileInfo(dirToCheck + @"NSE\Nifty50.workspace");

                                // The parsed date carries midnight as its time. The package is
                                // fetched only when that moment is later than the installed file's
                                // write time.
                                if (stockdate > savedDir.LastWriteTime)
                                {
                                    using (var myWebClient = new WebClient())
                                    {
                                        myWebClient.DownloadFile("http://" + Global.winser + "/updater/new-3/Stocks.zip",
                                                                 dwnPath);
                                    }

                                    // The NSE, BSE and older Res\Stocks folders are removed before
                                    // extraction. ZipFile.ExtractToDirectory without an overwrite
                                    // flag throws when a target file already exists.
                                    System.IO.DirectoryInfo di = new DirectoryInfo(dirToCheck + @"NSE");
                                    System.IO.DirectoryInfo diBse = new DirectoryInfo(dirToCheck + @"BSE");
                                    System.IO.DirectoryInfo diOld = new DirectoryInfo(Application.StartupPath + @"\Res\Stocks");

                                    if (di.Exists) di.Delete(true);
                                    if (diBse.Exists) diBse.Delete(true);
                                    if (diOld.Exists) diOld.Delete(true);

                                    System.IO.Compression.ZipFile.ExtractToDirectory(dwnPath, Application.StartupPath + @"\Res\Data\Stocks");

                                    // The archive is deleted only after a successful extraction.
                                    // If extraction fails, Stocks.zip is left in the Stocks
                                    // folder.
                                    FileInfo fi = new FileInfo(dwnPath);
                                    fi.Delete();
                                }
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any failure ends parsing silently, and no error reaches the caller.
                return;
            }
        }

        /// <summary>
        /// The displayed time is the server snapshot plus the stopwatch's elapsed time. For
        /// example, a 10:00:00 snapshot with 90,500 ms elapsed gives 10:01:30.5. Without a
        /// stopwatch, the local clock is used.
        /// </summary>
        private void frmMainUpdateTimetimer_Tick(object sender, EventArgs e)
        {

            if (_currentTimeStopwatch != null)
                Global.LatestCurrentTime = _serverTimefetched.AddMilliseconds(_currentTimeStopwatch.ElapsedMilliseconds);
            else
                Global.LatestCurrentTime = DateTime.Now;


            // && binds tighter than ||, so this reads as (idle time above Global.Timeout and no
            // dialog) or (time shows "3:00 AM" and no dialog). The text match depends on the
            // current culture's short time format and holds for that whole minute.
            if (GetIdleTime() > Global.Timeout && reLogin == null|| Global.LatestCurrentTime.ToShortTimeString().Contains("3:00 AM") && reLogin == null)
            {

                uint IdleTime = GetIdleTime();
                // The field and the using variable refer to the same dialog, and the using
                // disposes it once it closes. The timer stops so that no tick fires while the
                // modal dialog is open.
                using (Forms.frmUserInactiveReLogin reLoginLocal = reLogin = new Forms.frmUserInactiveReLogin(this, IdleTime))
                {
                   frmMainUpdateTimetimer.Stop();
                    // With DeActivatePiLock set, the dialog is still created and assigned to
                    // reLogin but never shown.
                    if (!AppSettings.GeneralSettings.DeActivatePiLock)
                    {
                        reLogin.ShowDialog();
                    }
                }
                frmMainUpdateTimetimer.Start();
                
            }
            // These run on every tick. They act only when a dialog instance exists and Status
            // holds "Logged-Out" or "Exit".
            UserLogOutWrongPassword(reLogin);

            ExitParent(reLogin);
            _timeDisplayed = Global.LatestCurrentTime.ToLongTimeString();
            // Produces a day-month-year string such as "05-03-2024".
            _dateDisplayed = String.Format("{0:dd-MM-yyyy}", Global.LatestCurrentTime);

            // The title bar shows login, broker, exchanges, date and time, and is refreshed only
            // once login and registration data are present.
            if (!string.IsNullOrEmpty(UserProfile.LoginId) && Global._registrationDetail != null && Global._brokerId != null)
                Text = Global.AppName + " [Version : " + Global.AboutText + "] " + UserProfile.LoginId + ", " + Global.BrokerName.ToUpper() + ' ' + _exchangeAll + " : " + _dateDisplayed + ' ' + _timeDisplayed;


        }

        /// <summary>
        /// On Status "Exit", the status is cleared first so it is handled once, then the form is
        /// asked to close. If exitConfirmed is still false afterwards, a fresh modal re-login
        /// dialog is shown and both status checks run again. This recursion repeats for as long as
        /// the dialog keeps reporting "Exit" without a confirmed exit.
        /// </summary>
        private void ExitParent(Forms.frmUserInactiveReLogin reloginInstance)
        {
            if ((Status != null) && Status.Equals("Exit") && reloginInstance != null)
            {
                Status = null;
                Close();
                if (!exitConfirmed)
                {
                    frmMainUpdateTimetimer.Stop();
                    // This replaces the reLogin field, so later ticks and the Activated handler
                    // see the newest dialog.
                    reLogin = reloginInstance = new Forms.frmUserInactiveReLogin(this, GetIdleTime());
                    reloginInstance.ShowDialog();
                    UserLogOutWrongPassword(reloginInstance);
                    ExitParent(reloginInstance);
                    frmMainUpdateTimetimer.Start();
                }
            }

        }

        /// <summary>
        /// On Status "Logged-Out" with a dialog present, the status is cleared, a message is shown,
        /// and the main form is asked to close.
        /// </summary>
        private void UserLogOutWrongPassword(Forms.frmUserInactiveReLogin reloginInstance)
        {
            if (reloginInstance != null && (Status != null && Status.Equals("Logged-Out")))
            {
                Status = null;
                ShowStatus("User logged out.Please re-login to continue");
                Close();

            }
        }

        /// <summary>
        /// Whenever the main form is activated, a pending re-login window is raised and focused
        /// above it.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            if (reLogin != null)
            {
                reLogin.BringToFront();
                reLogin.Focus();
            }
        }

        /// <summary>
        /// Handles the Click event of the mnuVelviviaRegDetails control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CommandEventArgs"/> instance containing the event data.</param>
        private void mnuVelviviaRegDetails_Click(object sender, CommandEventArgs e)
        {
            // GetInstance can return null, and the window is shown only when an instance is
            // returned.
            Forms.frmVelviviaRegAtSEBI regDetails = Forms.frmVelviviaRegAtSEBI.GetInstance();
            if (regDetails != null)
                regDetails.Show();
        }

        /// <summary>
        /// The toolbar commands forward to their menu items through PerformClick, so each action's
        /// logic lives only in the menu handler.
        /// </summary>
        private void cmdOrderBook_Click(object sender, CommandEventArgs e)
        {
            mnuOrderbook.PerformClick();
        }

        private void cmdTradeBook_Click(object sender, CommandEventArgs e)
        {
            mnuTradebook.PerformClick();
        }

        private void cmdPositions_Click(object sender, CommandEventArgs e)
        {
            mnuRmsHoldings.PerformClick();
        }

        private void cmdCashPosition_Click(object sender, CommandEventArgs e)
        {
            mnuAccounts.PerformClick();
        }

        private void cmdDematHoldings_Click(object sender, CommandEventArgs e)
        {
            mnuT1Holdings.PerformClick();
        }

        private void frmMain_MouseUp(object sender, MouseEventArgs e)
        {
            // The active document is assumed to exist. The client's Name is checked before the
            // cast, and a chart is redrawn after mouse release.
            if (m_DockManager.DocumentManager.ActiveDocument.Client.Name == "ctlChart")
            {
                ctlChart activeChart = (ctlChart)m_DockManager.DocumentManager.ActiveDocument.Client;

                if (activeChart != null)
                {
                    if (activeChart.StockChartX1 != null)
                        activeChart.StockChartX1.Update();
                }

            }
        }




        /// <summary>
        /// Gets the pi bridge status. 
        /// </summary>
        /// <returns></returns>
        private PiBridgeAccessType getPiBridgeStatus()
        {
            // NONE is the fallback result. A service error or an unrecognised reply (Enum.Parse
            // here is case-sensitive) leaves it unchanged.
            PiBridgeAccessType enumPiStatus = PiBridgeAccessType.NONE;
            var uservalidation = new GALNOTIA.modulusfe.platform.Service();
            try
            {
                string username = Settings.Default.Username;

                // The service is queried with the "PiBridge Access: " label followed by the saved
                // username.
                string result = uservalidation.GetUserData(ClientID, ClientPassword, AdminLicenseKey, "PiBridge Access: " + username);
                enumPiStatus = (PiBridgeAccessType)Enum.Parse(typeof(PiBridgeAccessType), result);
            }
            catch (Exception ex)
            {

            }
            return enumPiStatus;
        }

        public void AlreadyOpenGenerateAlert()
        {
            bool bIsdocOpen = false;
            // The loop stops at the first document titled "Generated Alerts". The menu click runs
            // only when no such document is found.
            foreach (var useDoc in m_DocMan.Documents.Where(doc => doc.Text == "Generated Alerts"))
            {
                bIsdocOpen = true;
                break;
            }


            if (!bIsdocOpen)
                mnuGeneratedAlerts.PerformClick();
        }

        private void mnuGeneratedAlerts_Click(object sender, CommandEventArgs e)
        {
            // The menu item is disabled while this runs and is re-enabled on both exit paths.
            mnuGeneratedAlerts.Enabled = false;
            ctlAlertsLog alertsObj = ctlAlertsLog.GetInstance(this, m_ctlData);
            alertsObj.Dock = DockStyle.Fill;
            var bIsdocOpen = false;

            NUIDocument doc = null;
            // The document title is the only key used to find an existing alerts view. An existing
            // view is activated instead of being duplicated.
            foreach (var useDoc in m_DocMan.Documents.Where(document => document.Text == "Generated Alerts"))
            {
                doc = useDoc;
                bIsdocOpen = true;
                break;
            }
            if (bIsdocOpen)
            {
                m_DocMan.ActiveDocument = doc;
                mnuGeneratedAlerts.Enabled = true;
                return;
            }

            var nUIDocument = new NUIDocument("Generated Alerts", -1, alertsObj);
            m_DockManager.DocumentManager.AddDocument(nUIDocument);

            mnuGeneratedAlerts.Enabled = true;
        }

        private void mnuFilePiLock_Click(object sender, CommandEventArgs e)
        {
            uint IdleTime = GetIdleTime();
            // A new lock dialog is created on every click, and the current window state is saved
            // to settings before the form is locked.
            reLogin = new Forms.frmUserInactiveReLogin(this, IdleTime);

            if (reLogin != null)
            {
                Settings.Default.WindowState = this.WindowState;
            }

            frmMainUpdateTimetimer.Stop();
            if(!AppSettings.GeneralSettings.DeActivatePiLock)
            {
                // The main form is disabled while the lock window shows modelessly. Because Show
                // returns at once, the timer restarts straight away, unlike the tick handler's
                // modal path.
                Enabled = false;
                reLogin.Show();
            }
            frmMainUpdateTimetimer.Start();
        }

        /// <summary>
        /// Handles the Click event of the mnuTradeQA control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="CommandEventArgs"/> instance containing the event data.</param>
        private void mnuTradeQA_Click(object sender, CommandEventArgs e)
        {
            Process launchQALink = new Process();
            try
            {
                // Shell execution lets the stored link open in its registered handler. Any failure
                // shows a warning instead of throwing.
                launchQALink.StartInfo.UseShellExecute = true;
                launchQALink.StartInfo.FileName = Global._piQALink;
                launchQALink.Start();
            }
            catch(Exception ex)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuCheckUpdates_Click(object sender, CommandEventArgs e)
        {
            Global.UpdateApp(true);
        }

        private void mnuBracketOrderBuy_Click(object sender, CommandEventArgs e)
        {

            // Nothing happens unless the bracketorder flag is set.
            if (!bracketorder) return;

            NUIDocument nUIDocument = m_DockManager.DocumentManager.ActiveDocument;
            // The contract comes from the active chart when a chart document is active, and
            // otherwise from the selected row of the matching market watch grid.
            if (nUIDocument.Client.Name == "ctlChart")
            {
                ctlChart activeChart = (ctlChart)nUIDocument.Client;
                if (string.IsNullOrEmpty(activeChart.StockChartX1.Symbol)) return;

                DataFeed.Contract contract = activeChart._contract;

                if (contract == null) return;

                if (!checkExchange(contract.Exchange)) return;

                if (contract.MarketType == "SPREAD") return;
                // Index, FUTIRT and any "UND" series are refused, as are spread contracts above.
                // The market watch path below checks only FUTIRT and "UND".
                if (contract.StrSeries == "INDEX" || contract.StrSeries == "FUTIRT" || contract.StrSeries.Contains("UND") )
                    return;

                frmOrder fOrder = activeChart.m_ctlData.CreateOrderWindow(contract, "BUY");
                if (fOrder == null) return;

                // When the chart is popped out, the order window is made topmost so it stays above
                // the floating chart.
                if (activeChart.PoppedOut)
                {
                    fOrder.TopMost = true;
                }
                fOrder.FrmBracketOrder(contract, "BUY", 1);
                fOrder.Activate();
            }
            else
            {
                m_ctlData = null;
                foreach (KeyValuePair<string, ctlData> item in _ddfUserMktWtchDictionary)
                {

                    // A market watch is found by its trimmed key plus " MW". For example, the key
                    // "Main " matches a document titled "Main MW".
                    if (item.Key.Trim() + " MW" == m_ActiveDocument.Text)
                    {
                        m_ctlData = item.Value;
                        break;
                    }
                }

                if (m_ctlData == null) return;
                string symbExchange = m_ctlData.GetSelectedExchangeFromGrid();

                // checkExchange returns true for null, so a missing exchange reaches the
                // empty-string check and returns there without a message.
                if (!checkExchange(symbExchange)) return;

                if (String.IsNullOrEmpty(symbExchange)) return;

                string trdSymbol = m_ctlData.GetSelectedTrdSymbolFromGrid();

                Contract contract1 = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(symbExchange, trdSymbol);

                if (contract1.StrSeries == "FUTIRT" || contract1.StrSeries.Contains("UND"))
                    return;
                frmOrder fOrder = m_ctlData.CreateOrderWindow("BUY");
                if (fOrder == null) return;
                fOrder.FrmBracketOrder(frmOrder.ContractObj, "BUY", 1);//must be called AFTER window is instantiated     
                fOrder.Activate();
            }
        }

        /// <summary>
        /// Any exchange name containing "BSE" in any letter case is refused, with a message. Null
        /// and all other names pass.
        /// </summary>
        private bool checkExchange(string exchange)
        {
            if(exchange != null && exchange.ToUpper().Contains("BSE"))
            {
                MessageBox.Show("Bracket Order not enabled for BSE", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            return true;
        }

        private void mnuBracketOrderSell_Click(object sender, CommandEventArgs e)
        {
            if (!bracketorder) return;

            // The sell handler mirrors the buy handler, with the side set to "SELL".
            NUIDocument nUIDocument = m_DockManager.DocumentManager.ActiveDocument;

            if (nUIDocument.Client.Name == "ctlChart")
            {
                ctlChart activeChart = (ctlChart)nUIDocument.Client;
                if (string.IsNullOrEmpty(activeChart.StockChartX1.Symbol)) return;

                DataFeed.Contract contract = activeChart._contract;
                if (contract == null) return;
                if(!checkExchange(contract.Exchange)) return;

                if (contract.MarketType == "SPREAD") return;

                if (contract.StrSeries == "INDEX" || contract.StrSeries == "FUTIRT" || contract.StrSeries.Contains("UND"))
                    return;

                frmOrder fOrder = activeChart.m_ctlData.CreateOrderWindow(contract, "SELL");
                if (fOrder == null) return;
                if (activeChart.PoppedOut)
                {
                    fOrder.TopMost = true;
                }
                fOrder.FrmBracketOrder(contract, "SELL", 1);
                fOrder.Activate();
            }
            else
            {
                m_ctlData = null;
                foreach (KeyValuePair<string, ctlData> item in _ddfUserMktWtchDictionary)
                {

                    if (item.Key.Trim() + " MW" == m_ActiveDocument.Text)
                    {
                        m_ctlData = item.Value;
                        break;
                    }
                }

                if (m_ctlData == null)
                    return;

                string symbExchange = m_ctlData.GetSelectedExchangeFromGrid();
                if (!checkExchange(symbExchange)) return;
                if (symbExchange == "") return;

                string trdSymbol = m_ctlData.GetSelectedTrdSymbolFromGrid();

                Contract contract1 = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(symbExchange, trdSymbol);

                if (contract1.StrSeries == "FUTIRT" || contract1.StrSeries.Contains("UND"))
                    return;

                frmOrder fOrder = m_ctlData.CreateOrderWindow("Sell");
                if (fOrder == null) return;

                fOrder.FrmBracketOrder(frmOrder.ContractObj, "SELL", 1);
                fOrder.Activate();
            }
        }

        private void mnuForeColor_Click(object sender, CommandEventArgs e)
        {
            // Each colour handler does nothing without an active chart. Otherwise it opens the
            // colour picker seeded with the current colour and assigns the result back.
            if (m_ActiveChart == null) return;

            m_ActiveChart.StockChartX1.ChartForeColor = new frmColor().GetColor(m_ActiveChart.StockChartX1.ChartForeColor);
        }

        private void mnuBackColor_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null) return;

            m_ActiveChart.StockChartX1.ChartBackColor = new frmColor().GetColor(m_ActiveChart.StockChartX1.ChartBackColor);
        }

        private void mnuGridColor_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null) return;

            m_ActiveChart.StockChartX1.Gridcolor = new frmColor().GetColor(m_ActiveChart.StockChartX1.Gridcolor);
        }

        private void mnuGradientTop_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null) return;

            m_ActiveChart.StockChartX1.BackGradientTop = new frmColor().GetColor(m_ActiveChart.StockChartX1.BackGradientTop);
            // The gradient colours are followed by an explicit Update call so the chart redraws
            // with the new background.
            m_ActiveChart.StockChartX1.Update();
        }

        private void mnuGradientBottom_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null) return;

            // The same pattern applies to the lower gradient colour, again followed by an explicit
            // redraw.
            m_ActiveChart.StockChartX1.BackGradientBottom = new frmColor().GetColor(m_ActiveChart.StockChartX1.BackGradientBottom);
            m_ActiveChart.StockChartX1.Update();
        }
    }

}
