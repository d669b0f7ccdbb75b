/*
 * Handles the main form's File and Tools menu actions, and a few timer and worker handlers that
 * sit beside them. The workspace save writes the active market-watch grid to a text file: a
 * "Symbols" section with one instrument key per row, then per-column layout, then optional chart
 * data. Sound alerts go through a background worker, and alert clearing runs at most once per
 * successful day. Expert advisor actions share m_ExpertAdvisors and m_ActiveChart, reloading the
 * collection after dialogs report changes. Market-status updates are marshalled to the UI thread
 * and collected per exchange in ExchangeStatus, which then feeds two combo boxes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Newtonsoft.Json.Linq;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        /// <summary>
        /// Finds the market-watch control whose dictionary key plus " MW" equals the active
        /// document's title, and returns silently if there is none. It builds the whole workspace
        /// text in memory before asking for a file name. For example, a grid with rows NSE/22 and
        /// BSE/500 gives "Symbols\r\nNSE_22\r\nBSE_500\r\nColumnList\r\n…".
        /// </summary>
        public void SaveWorkspaceDialog()
        {
            ctlData marketWatch = null;
            // If several entries match the title, the loop overwrites marketWatch each time, so
            // the last match wins.
            foreach (var item in _ddfUserMktWtchDictionary.Select(item => new { item, name = item.Key + " MW" }).Where(a => a.name == m_ActiveDocument.Text).Select(a => a.item))
            {
                marketWatch = item.Value;
            }

            if (marketWatch == null)
            {
                return;
            }

            var symbolList = new List<string>();
            var key = "";
            for (var i = 0; i < marketWatch.dgvPrices.Rows.Count; i++)
            {
                // A token containing "space" is stored exactly as it is, with no exchange prefix.
                // Every other row is keyed as Exchange + "_" + Token.
                if (marketWatch.dgvPrices.Rows[i].Cells["Token"].Value.ToString().Contains("space"))
                {
                    key = marketWatch.dgvPrices.Rows[i].Cells["Token"].Value.ToString();
                }
                else
                {
                    key = marketWatch.dgvPrices.Rows[i].Cells["Exchange"].Value.ToString() + "_" +
                              marketWatch.dgvPrices.Rows[i].Cells["Token"].Value.ToString();
                }
                if (!string.IsNullOrEmpty(key))
                {
                    symbolList.Add(key);
                }
            }



            // Seeds the fold with the section header and appends each key plus CRLF. Keys A and B
            // give "Symbols\r\nA\r\nB\r\n".
            var symbolString = symbolList.Aggregate("Symbols\r\n", (current, t) => current + (t + "\r\n"));

            symbolString = symbolString + "ColumnList\r\n";
            // Columns are written in Global.ColumnList order, not grid order, and names missing
            // from the grid are skipped. Each column adds "visible,displayIndex,width;". A visible
            // column at display index 2 with width 80 adds "1,2,80;".
            foreach (var dataGridViewColumn in Global.ColumnList.Select(column => marketWatch.dgvPrices.Columns[column]).Where(dataGridViewColumn => dataGridViewColumn != null))
            {
                symbolString = symbolString + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                symbolString = symbolString + dataGridViewColumn.Width.ToString() + ";";
            }

            // Ends the column line, then writes the "Charts" header even when chart saving is off,
            // so the section is always present but may be empty.
            symbolString = symbolString + "\r\n";
            symbolString = symbolString + "Charts\r\n";
            if (this.AppSettings.FontSettings.SaveCharts)
            {
                symbolString = Savechartworkspace(symbolString);
            }

            // An empty string from the dialog means the user cancelled, and nothing is written.
            var fileName = SaveDialog("Workspaces|*.workspace", "");
            if (fileName == "")
            {
                return;
            }
            // Opening the writer on this path replaces any existing file's contents with the new
            // text.
            var sw = new StreamWriter(fileName);
            sw.Write(symbolString);
            sw.Close();
        }

        /// <summary>
        /// Appends layout sections for other open modules to the string passed by reference, using
        /// the same "visible,displayIndex,width;" triples as the workspace save. Each section
        /// starts with CRLF and a header line. A module whose control is null adds no section at
        /// all. The order book adds two sections, pending then completed. Column names not found in
        /// a grid are skipped.
        /// </summary>
        private void SaveOtherModulesDataGridViewColumnPositionSize(ref string value)
        {
            if (m_ctlOrderBook != null)
            {
                value += "\r\n";
                value += "OrderBookPendingColumnList\r\n";
                foreach (var s in Global.OrderBookPendingColumnList)
                {
                    var dataGridViewColumn = m_ctlOrderBook.dgvPending.Columns[s];
                    if (dataGridViewColumn != null)
                    {
                        value = value + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                        value = value + dataGridViewColumn.Width.ToString() + ";";
                    }
                }
                value += "\r\n";
                value += "OrderBookCompletedColumnList\r\n";
                foreach (var s in Global.OrderBookCompletedColumnList)
                {
                    var dataGridViewColumn = m_ctlOrderBook.dgvCompleted.Columns[s];
                    if (dataGridViewColumn != null)
                    {
                        value = value + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                        value = value + dataGridViewColumn.Width.ToString() + ";";
                    }
                }
            }
            if (ctlHoldings != null)
            {
                value += "\r\n";
                value += "AdminPosColumnList\r\n";
                foreach (var s in Global.AdminPosColumnList)
                {
                    var dataGridViewColumn = ctlHoldings.AdminPositionDataGridView.Columns[s];
                    if (dataGridViewColumn != null)
                    {
                        value = value + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                        value = value + dataGridViewColumn.Width.ToString() + ";";
                    }
                }
            }
            if (m_ctlTradeBook != null)
            {
                value += "\r\n";
                value += "TradeBookColumnList\r\n";
                foreach (var s in Global.TradeBookColumnList)
                {
                    var dataGridViewColumn = m_ctlTradeBook.tradeBookDataGrid.Columns[s];
                    if (dataGridViewColumn != null)
                    {
                        value = value + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                        value = value + dataGridViewColumn.Width.ToString() + ";";
                    }
                }
            }

            if (ctlAccounts != null)
            {
                value += "\r\n";
                value += "CashPositionColumnList\r\n";
                foreach (var s in Global.CashPositionColumnList)
                {
                    var dataGridViewColumn = ctlAccounts.dataGridView1.Columns[s];
                    if (dataGridViewColumn != null)
                    {
                        value = value + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                        value = value + dataGridViewColumn.Width.ToString() + ";";
                    }
                }
            }

            if (t1Holdings != null)
            {
                value += "\r\n";
                value += "StockHoldingColumnList\r\n";
                foreach (var s in Global.StockHoldingColumnList)
                {
                    var dataGridViewColumn = t1Holdings.DematHoldingDataGridView.Columns[s];
                    if (dataGridViewColumn != null)
                    {
                        value = value + (dataGridViewColumn.Visible ? "1" : "0") + "," + dataGridViewColumn.DisplayIndex.ToString() + ",";
                        value = value + dataGridViewColumn.Width.ToString() + ";";
                    }
                }
            }
        }

        private void mnuFileSaveWorkspace_Click(object sender, CommandEventArgs e)
        {
            SaveWorkspaceDialog();
        }

        /// <summary>
        /// Asks the remote service to clear alerts with the static client credentials and license
        /// key. Any exception is logged as a warning and reported as false, so the caller can
        /// retry. The service object is disposed on both paths.
        /// </summary>
        private static bool ClearAlerts()
        {
            using (var server = new modulusfe.platform.Service())
            {
                try
                {
                    server.ClearAlerts(ClientID, ClientPassword, LicenseKey);
                    return true;
                }
                catch (Exception ex)
                {
                    Trace.TraceWarning("Clearing alerts failed: " + ex.Message);
                    return false;
                }
            }
        }

        private void tmrClearAlerts_Tick(object sender, EventArgs e)
        {
            // Short-circuiting means ClearAlerts runs only while lastDate differs from today.
            // lastDate advances only on success, so a failed clear is retried on every tick until
            // one succeeds that day.
            if (lastDate != DateTime.Now.Date && ClearAlerts())
                lastDate = DateTime.Now.Date;
        }

        /// <summary>
        /// Pumps UI messages until the worker is free, then queues the text. The window stays
        /// responsive while an earlier phrase is still playing. Any exception is ignored and that
        /// text is not spoken, for example if a re-entrant call started the worker during DoEvents.
        /// </summary>
        public void Speak(String text)
        {
            try
            {

                while (BackgroundWorker1.IsBusy)
                    Application.DoEvents();
                BackgroundWorker1.RunWorkerAsync(text);

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Plays a comma-separated phrase as a sequence of wave files from the Res folder, one per
        /// token, on the worker thread. A bracketed token has its first and last characters
        /// removed. It then plays multiple.wav once if the inner text is longer than one character
        /// and the previous token was not "symbol", "news alert" or "trade alert". Otherwise it
        /// plays one file per character. Traces: "symbol,[AB]" plays symbol.wav, A.wav, B.wav;
        /// "price,[AB]" plays price.wav, multiple.wav; "[5]" plays 5.wav.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {

            var str = e.Argument.ToString().Split(',');
            var prevChar = "";
            foreach (var t in str)
            {
                var eachChar = t;

                // A "[" anywhere in the token selects the bracket path. The substring then always
                // drops the first and last character, whatever they are.
                if (eachChar.IndexOf("[") != -1)
                {
                    eachChar = eachChar.Substring(1, eachChar.Length - 2);

                    if ((eachChar.Length > 1) && (prevChar != "symbol") && (prevChar != "news alert") && (prevChar != "trade alert"))
                        UnmanagedMethods.PlaySound(Application.StartupPath + @"\Res\multiple.wav", 0, UnmanagedMethods.SND_FILENAME);
                    else
                        for (var j = 0; j < eachChar.Length; j++)
                            UnmanagedMethods.PlaySound(Application.StartupPath + @"\Res\" + eachChar[j].ToString() + ".wav", 0, UnmanagedMethods.SND_FILENAME);
                }
                else
                    UnmanagedMethods.PlaySound(Application.StartupPath + @"\Res\" + eachChar + ".wav", 0, UnmanagedMethods.SND_FILENAME);

                // Stores the token after bracket stripping, so the next token's check compares
                // against that inner text.
                prevChar = eachChar;
            }
        }

        /// <summary>
        /// Replaces m_ExpertAdvisors with a fresh load. On ExpertAdvisorIOException the previous
        /// collection stays in place, and the warning is shown over a topmost owner form so it is
        /// not hidden behind other windows. Other exception types are not caught here.
        /// </summary>
        public void LoadExpertAdvisors()
        {
            var eaIO = new ExpertAdvisorIO();
            try
            {
                m_ExpertAdvisors = eaIO.LoadExpertAdvisors();
            }
            catch (ExpertAdvisorIOException)
            {
                Form x = new Form { TopMost = true };

                MessageBox.Show(x, @"Not able to fetch EA data due to network disconnection, please try again!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Looks up the advisor by the menu item's text and toggles it on the active chart. The
        /// check state is flipped first, so afterwards Checked reflects whether the advisor is
        /// attached. If the lookup yields null, a message is shown and the check state is left
        /// unchanged.
        /// </summary>
        private void ExpertAdvisor_Click(Object sender, CommandEventArgs e)
        {
            // Lets pending UI messages run before the lookup and the chart change.
            Application.DoEvents();
            var str = e.Command.Properties.Text;
            var ea = m_ExpertAdvisors[str];

            if (ea == null)
            {
                MessageBox.Show("The '" + str + "' expert advisor could not be loaded", "Error:", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            e.Command.Checked = !e.Command.Checked;
            if (e.Command.Checked)
            {
                m_ActiveChart.AddExpertAdvisor(ea);
            }
            else
            {
                m_ActiveChart.RemoveExpertAdvisor(ea);
            }
        }

        private void ExpertAdvisor_Select(Object sender, CommandEventArgs e)
        {
            string str = e.Command.Properties.Text;
            ExpertAdvisor ea = m_ExpertAdvisors[str];
        }

        private void mnuApplyExpertAdvisor_Click(Object sender, CommandEventArgs e)
        {
            // Loads the advisor set through LoadEA only while _expertAdvisorLoaded is false,
            // before the dialog receives m_ExpertAdvisors. It passes false as the second argument,
            // where the create handler passes true.
            if (!_expertAdvisorLoaded) LoadEA();
            using (
                var objForm = new frmExpertAdvisors(m_ExpertAdvisors, false, m_ActiveChart))
                objForm.ShowDialog(this);
        }

        private void ExpertAdvisor_Deselect(Object sender, CommandEventArgs e)
        {
        }

        /// <summary>
        /// Reloads the advisors only when the edit dialog sets FormSaveFlag, so closing without
        /// saving keeps the current collection.
        /// </summary>
        private void mnuManageExpertAdvisors_Click(Object sender, CommandEventArgs e)
        {
            using (var objForm = new frmEditExpertAdvisor(m_ExpertAdvisors))
            {
                objForm.ShowDialog(this);

                if (objForm.FormSaveFlag)
                {
                    LoadExpertAdvisors();
                }
            }
        }

        /// <summary>
        /// Opens the same dialog as the apply handler, but with true and edit mode switched on
        /// before it is shown. The collection is reloaded only if the dialog reports Changed.
        /// </summary>
        private void mnuCreateExpertAdvisor_Click(Object sender, CommandEventArgs e)
        {
            if (!_expertAdvisorLoaded) LoadEA();
            using (
                var objForm = new frmExpertAdvisors(m_ExpertAdvisors, true, m_ActiveChart))
            {
                objForm.SetEditMode(true);
                objForm.ShowDialog(this);
                if (objForm.Changed)
                {
                    LoadExpertAdvisors();
                }
            }
        }

        private void mnuConsensusReport_Click(Object sender, CommandEventArgs e)
        {
            // Advisors are loaded even when no chart is active; the report itself needs
            // m_ActiveChart.
            if (!_expertAdvisorLoaded) LoadEA();
            if (m_ActiveChart == null) return;
            m_ActiveChart.RunConsensusReport();
        }

        private void mnuNN_Click(Object sender, CommandEventArgs e)
        {
            var frmNn = new frmNN();
            frmNn.ShowDialog();
        }


        /// <summary> Sends a given message to our twitter timeline </summary>
        /// <param name="message"> message to send </param>
        /// <returns> true if all went well </returns>
        public bool SendTweet(String message)
        {
            // Signs the request with the OAuth token and secret kept in application settings.
            var oauth = new oAuth.oAuthTwitter();
            oauth.Token = Properties.Settings.Default.oauth_token;
            oauth.TokenSecret = Properties.Settings.Default.oauth_secret;

            var url = "https://api.twitter.com/1.1/statuses/update.json";
            try
            {
                // The message is URL-encoded into a "status=" form body and posted. A false result
                // means only that this call threw; the response content is not examined.
                oauth.oAuthWebRequest(oAuth.oAuthTwitter.Method.POST, url, "status=" + oauth.UrlEncode(message));
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }

        // Menu Items
        private void mnuPopoutChart_Click(object sender, CommandEventArgs e)
        {
            // Moves the active chart control into a new floating window by reparenting it. The old
            // parent is kept in _myParent, and m_ActiveChart must be non-null here.
            var chartForm = new frmPopoutChart();
            chartForm._myParent = m_ActiveChart.Parent;
            m_ActiveChart.Parent = chartForm;
            // A multiframe chart gets a title built from exchange, trading symbol, periodicity and
            // bar size; any other chart keeps its own Title.
            chartForm.Text = m_ActiveChart.MultiframeFlag
                ? m_ctlData.GetChartTitle(
                  m_ActiveChart._contract.Exchange,
                  m_ActiveChart._contract.StrTrdSymbol,
                  m_ActiveChart.m_Periodicity, m_ActiveChart.MfBarSize)
                : m_ActiveChart.Title;

            chartForm.Show();
        }

        private void mnuPopoutActiveDoc_Click(object sender, CommandEventArgs e)
        {
            // Returns if the active document is already hosted in a popout window, so it is not
            // popped out twice.
            if (m_ActiveDocument.Client.Parent.GetType() == typeof(frmPopoutChart))
                return;

            var popupFrm = new frmPopoutChart();
            popupFrm._myParent = m_ActiveDocument.Client.Parent;
            popupFrm._client = m_ActiveDocument.Client;

            // The cases are tested in order. "Default MW" is checked before the general "MW" test
            // because both titles contain "MW". Default MW pops out and sets
            // Global.DefaultMwPopout, while any other market watch is refused.
            if (m_ActiveDocument.Client.Name == "ctlChart")
            {
                popupFrm.Text = m_ActiveChart.MultiframeFlag
                    ? m_ctlData.GetChartTitle(
                        m_ActiveChart._contract.Exchange,
                        m_ActiveChart._contract.StrTrdSymbol,
                        m_ActiveChart.m_Periodicity, m_ActiveChart.MfBarSize)
                    : m_ActiveDocument.Text;
            }
            else if (m_ActiveDocument.Client.Name == "ctlData" && m_ActiveDocument.Text.Contains("Default MW"))
            {
                popupFrm.Text = m_ActiveDocument.Text;
                Global.DefaultMwPopout = true;
            }
            else if (m_ActiveDocument.Client.Name == "ctlData" && m_ActiveDocument.Text.Contains("MW"))
            {
                MessageBox.Show(@"Only Default MW can be popped out.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            else
                popupFrm.Text = m_ActiveDocument.Text;

            // Reparenting happens only after the title is settled, so a refused market watch never
            // leaves its docked host.
            m_ActiveDocument.Client.Parent = popupFrm;
            popupFrm.Show();
        }

        private void mnuNewsReader_Click(object sender, CommandEventArgs e)
        {
            // Reuses an existing document whose client control is named "NewsReader" by activating
            // it. Only when none is found is a new filled reader docked.
            foreach (NUIDocument item in m_DocMan.Documents)
            {
                if (item.Client.Name == "NewsReader")
                {
                    m_DocMan.ActiveDocument = item;
                    return;
                }
            }
            var ctlNewsReader = new NewsReader { Dock = DockStyle.Fill };
            var doc = new NUIDocument("News Reader", -1, ctlNewsReader);
            m_DockManager.DocumentManager.AddDocument(doc);
        }

        private void mnuGeneticAlgorithm_Click(object sender, CommandEventArgs e)
        {
            // Single-instance check by client Name. A new control is also kept in
            // _geneticAlgorithm, and it is built with this form and m_ctlData.
            foreach (NUIDocument item in m_DocMan.Documents)
            {
                if (item.Client.Name == "ctlGeneticProgramming")
                {
                    m_DocMan.ActiveDocument = item;
                    return;
                }
            }

            _geneticAlgorithm = new ctlGeneticProgramming(this, m_ctlData) { Dock = DockStyle.Fill };
            var doc = new NUIDocument("Genetic Algorithm", -1, _geneticAlgorithm);
            m_DockManager.DocumentManager.AddDocument(doc);
        }
        /// <summary>
        /// To update the market status
        /// </summary>
        /// <param name="strexchseg">segment token(NC)</param>
        /// <param name="strmarketstatus"></param>
        public void UpdateMarketStatus(string strexchseg, string strmarketstatus)
        {
            // Status updates can arrive off the UI thread, so the call is re-posted through
            // BeginInvoke and the same checks run there.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => UpdateMarketStatus(strexchseg, strmarketstatus)));
                return;
            }
            {
                // Blank segment or status values, and segments missing from Global.ExchangeMap,
                // are ignored without changing any state.
                if (strexchseg == null || strexchseg.Trim() == "") return;
                if (strmarketstatus == null || strmarketstatus.Trim() == "") return;
                if (!Global.ExchangeMap.ContainsKey(strexchseg)) return;

                {
                    // The segment code is mapped to an exchange name. ExchangeStatus keeps each
                    // distinct status once per exchange, in arrival order. For example, "Open"
                    // then "Closed" then "Open" stores ["Open", "Closed"].
                    var exchanges = Global.ExchangeMap[strexchseg];

                    if (!ExchangeStatus.ContainsKey(exchanges))
                    {
                        ExchangeStatus.Add(exchanges, new List<string>());
                        ExchangeStatus[exchanges].Add(strmarketstatus);
                    }
                    else if (!ExchangeStatus[exchanges].Contains(strmarketstatus))
                        ExchangeStatus[exchanges].Add(strmarketstatus);


                    // Selects the exchange in the dropdown whose text equals the mapped name, so
                    // its selection-change handler can refresh the status list.
                    foreach (NListBoxItem item in nExchangeCb.Items)
                    {
                        if (item.Text == exchanges)
                        {
                            nExchangeCb.SelectedIndex = item.Index;
                            break;
                        }
                    }
                }
            }
        }
        // Exchange dropdown selection change
        private void nExchangeCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the stored statuses for the shown exchange, or an empty list when none are
            // known. With an empty list the status box is simply cleared.
            var TimerStatus = ExchangeStatus.TryGetValue(nExchangeCb.Text, out var statuses) ? statuses : new List<string>();
            nMarketStatusCb.Items.Clear();
            if (TimerStatus.Count > 0)
            {
                foreach (var s in TimerStatus)
                {
                    nMarketStatusCb.Items.Add(new NListBoxItem(s));
                    // Re-set on every pass, but the effect is that the first status is selected
                    // once the list is filled.
                    nMarketStatusCb.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Hands the configured link to the shell with UseShellExecute, so the system's default
        /// handler opens it. If start-up throws, the user gets a warning instead of an exception.
        /// The submenu handlers below follow the same pattern, each with its own link field.
        /// </summary>
        private void submnuIPO_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = _ipoLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuSEBI_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._sebiLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuBSE_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._bseLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuNSE_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._nseLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuMCX_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._mcxLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuFMC_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._fmcLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuCorporateActions_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();

            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._corporateActionLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuMasterLink_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();
            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._masterLink;
                browser.Start();
            }
            catch (Exception)
            {
                MessageBox.Show("Unable to proccess the request,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void submnuOptionCalculator_Click(object sender, CommandEventArgs e)
        {
            // Opens the option calculator without a modal loop, giving it the data control and
            // this form.
            new Forms.frmOptCalc(m_ctlData, this).Show();
        }

        private void submnuNewListings_Click(object sender, CommandEventArgs e)
        {
            var browser = new Process();
            try
            {
                browser.StartInfo.UseShellExecute = true;
                browser.StartInfo.FileName = Global._newListingLink;
                browser.Start();
            }
            catch (Exception ex)
            {
                // Unlike the other link handlers, this one shows the exception's own message.
                MessageBox.Show("Error: " + ex.Message);
            }
        }
        /// <summary>
        /// To start the PiBridge function
        /// </summary>
        /// <param name="piBridgeSts"></param>
        public void StartPiBridge(PiBridgeAccessType piBridgeSts)
        {
            // Only these four access modes start the bridge; any other value leaves the bridge and
            // the status bar untouched.
            if (piBridgeSts == PiBridgeAccessType.MOCK || piBridgeSts == PiBridgeAccessType.SEMIAUTO || piBridgeSts == PiBridgeAccessType.FULLYAUTO
                || piBridgeSts == PiBridgeAccessType.TWOWAYSEMI)
            {
                // Gets the bridge through GetInstance with this form and the data control. It then
                // subscribes to connection-status changes and shows the bridge panel at position 1
                // in the status bar.
                var pibrdg = PiBridge.GetInstance(this, m_ctlData);
                pibrdg.PiBridgeConnectionSts += pibrdg_PiBridgeConnectionSts;
                nStatusBarPanel2.Visible = true;
                nStatusBar1.Panels.Insert(1, nStatusBarPanel2);
            }
        }

        internal void ShowPopup()
        {
            // Builds an auto-hiding notification popup shaped by an embedded bitmap. If the
            // resource is missing, it returns without showing anything.
            var prePopupUpdate = new NPopupNotify();
            var prePopupUpdateOptionCommand = new NCommand();
            prePopupUpdate.OptionsCommands.Add(prePopupUpdateOptionCommand);

            var myStream = GetType().Assembly.GetManifestResourceStream("M4.Resources.updates.bmp");
            if (myStream == null)
                return;

            Bitmap img;
            // The bitmap is copied so the resource stream can be closed. A GDI+ bitmap built from
            // a stream needs that stream open for its whole lifetime, and the copy does not.
            using (var src = new Bitmap(myStream))
                img = new Bitmap(src);
            if (myStream != null)
                myStream.Close();
            prePopupUpdate.Shape = img;
            prePopupUpdate.PredefinedStyle = PredefinedPopupStyle.Office;
            // Magenta pixels in the bitmap become transparent, which gives the popup its outline.
            prePopupUpdate.ShapeTransparentColor = Color.Magenta;
            prePopupUpdate.Caption.ButtonSize = new NSize(17, 17);
            prePopupUpdate.Caption.ButtonsMargins = new NPadding(347, 2, 18, 363);
            prePopupUpdate.CaptionBounds = new Rectangle(0, 0, 366, 20);
            prePopupUpdate.MoveableBounds = new Rectangle(0, 0, 366, 20);
            prePopupUpdate.ContentBounds = new Rectangle(5, 24, 361, 150);
            // Clicking the popup's content starts the update check through OnContentClick.
            prePopupUpdate.Content.Click += OnContentClick;
            var imgSet = prePopupUpdate.CloseButtonImageSet;
            prePopupUpdate.Content.Image = imgSet.NormalImage;
            // The animation flags start empty and are OR-ed together, so the popup both slides and
            // fades.
            PopupAnimation ani = 0;
            ani |= PopupAnimation.Slide;
            ani |= PopupAnimation.Fade;
            prePopupUpdate.AutoHide = true;
            // The popup hides itself after the visible span, but it stays up and fully opaque
            // while the mouse is over it.
            prePopupUpdate.VisibleSpan = 10000;
            prePopupUpdate.Opacity = 255;
            prePopupUpdate.Animation = ani;
            prePopupUpdate.AnimationDirection = PopupAnimationDirection.Auto;
            prePopupUpdate.VisibleOnMouseOver = true;
            prePopupUpdate.FullOpacityOnMouseOver = true;
            prePopupUpdate.AnimationInterval = 10;
            prePopupUpdate.AnimationSteps = 20;


            // Copies the global UI palette so the popup matches the current application theme.
            prePopupUpdate.Palette.Copy(NUIManager.Palette);
            prePopupUpdate.Show();
        }

        /// <summary>
        /// Routes a click on the popup content to the update-check menu item, so both paths run the
        /// same handler.
        /// </summary>
        void OnContentClick(object sender, EventArgs e)
        {
            mnuCheckUpdates.PerformClick();
        }


    }
}
