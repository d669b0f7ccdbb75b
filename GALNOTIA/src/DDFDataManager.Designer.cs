using M4.Properties;
using Nevron.UI.WinForm.Controls;
using Ray;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GALNOTIA
{
    public partial class ctlData : DataManager
    {
        void MarketDataSource_ContractStartEndEvent(string exchange, string action)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => MarketDataSource_ContractStartEndEvent(exchange, action)));
                return;
            }
            String Message = "";
            if (action == "start")
            {
                Message = "Contract Download for exchange " + exchange + " has started.";

            }
            else
            {
                Message = "Contract Download for exchange " + exchange + " has ended.";
                // Once we receive the completion event for the exchange, unsubscribe from those events.
                _exchangesDownloadedComplete = _exchangesDownloadedComplete + 1;
                WebsocketMap[exchange].ContractStartEndEvent -= MarketDataSource_ContractStartEndEvent;
                WebsocketMap[exchange].ContractNewScripEvent -= MarketDataSource_ContractNewScripEvent;
                WebsocketMap[exchange].ContractRemoveScripEvent -= MarketDataSource_ContractRemoveScripEvent;
                WebsocketMap.Remove(exchange);
                Global.ContractDownloadFlag[exchange] = 1;
                GC.Collect();
            }
            OutputWindow1.DisplayOrdersAndAlerts(Message, OutputWindow.OutputIcon.Info);

            if (_exchangesDownloadedComplete == UserProfile.Exchanges.Count)
            {
                // All enabled exchanges have been downloaded, run code to run at completion.
                foreach (string exch in UserProfile.Exchanges)
                {
                    // Add the exchanges to the exchange combo box only if it doesn't exist already
                    if (!cboExng.Items.Contains(exch)) cboExng.Items.Add(exch);
                }
                PerformTasksOnLoadComplete();
            }
        }

        public void StartPopulatingContract()
        {

            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => StartPopulatingContract()));
                return;
            }

            foreach (string exchange in UserProfile.Exchanges)
            {
                // Remove the backup file, to avoid filling up disks with backup serialized files
                if (System.IO.File.Exists(exchange + "_contract.bin.bk"))
                    System.IO.File.Delete(exchange + "_contract.bin.bk");
                PopulateDictionariesForExchange(exchange);
                if (Global.ContractDownloadFlag[exchange] > 0)
                {
                    String contfile = exchange + "_contract.bin";
                    System.IO.FileInfo info = new System.IO.FileInfo(contfile);
                    using (System.IO.Stream stream = System.IO.File.Open(System.IO.Path.Combine(System.IO.Directory.GetCurrentDirectory(), contfile), System.IO.FileMode.Create))
                    {
                        System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf1 = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                        bf1.Serialize(stream, m_frmMain.ContractDictionary[exchange]);
                    }
                }
            }
        }
        private void PopulateDictionariesForExchange(string exchange)
        {
            if (!m_frmMain.ContractDictionary.ContainsKey(exchange))
                return;
            if (m_frmMain.ContractDictionary[exchange].Count <= 0)
            {
                m_frmMain.ContractDictionary.Remove(exchange);
                cboExng.Items.Remove(Global.ExchangeMap[exchange]);
                UserProfile.Exchanges.Remove(exchange);
                return;
            }
            foreach (KeyValuePair<string, DataFeed.Contract> entry in m_frmMain.ContractDictionary[exchange])
            {
                string strSymbol;
                string strSeries;
                string strTrdSymbol;
                string strExpiryDate;
                string strikePrice;

                strSymbol = entry.Value.StrSymbolName;
                strSeries = entry.Value.StrSeries;
                strTrdSymbol = entry.Value.StrTrdSymbol;
                strExpiryDate = entry.Value.StrExpiryDate;
                strikePrice = entry.Value.StrikePrice;

                if (strTrdSymbol != null)
                {
                    String normalOrSpread = "NORMAL";
                    //for handling spread contracts
                    if (!NormOrSpread.ContainsKey(exchange.ToString()))
                    {
                        NormOrSpread[exchange.ToString()] = new List<string>() { "NORMAL" };
                        normalOrSpread = "NORMAL";
                    }

                    if (!InstName.ContainsKey(exchange + '_' + normalOrSpread) && strSeries.Trim() != "")
                    {
                        InstName[exchange + '_' + normalOrSpread] = new List<string> { strSeries };
                    }
                    else
                    {
                        if (strSeries == "") continue;
                        if (!InstName[exchange + '_' + normalOrSpread].Contains(strSeries) && strSeries.Trim() != "")
                        {
                            InstName[exchange + '_' + normalOrSpread].Add(strSeries);
                        }
                    }

                    // add symbol for the given exchange and series
                    if (!Symbols.ContainsKey(exchange + '_' + normalOrSpread + '_' + strSeries))
                    {
                        Symbols[exchange + '_' + normalOrSpread + '_' + strSeries] = new List<string>() { entry.Value.StrSymbolName };
                    }
                    else if (!Symbols[exchange + '_' + normalOrSpread + '_' + strSeries].Contains(strSymbol))
                    {
                        Symbols[exchange + '_' + normalOrSpread + '_' + strSeries].Add(strSymbol);
                    }

                    // add Trd Symbol for the given series and symbol
                    if (!TrdSymbols.ContainsKey(exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol))
                    {
                        TrdSymbols[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol] = new List<string>() { strTrdSymbol };
                    }
                    else
                    {
                        if (!TrdSymbols[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol].Contains(strTrdSymbol))
                        {
                            TrdSymbols[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol].Add(strTrdSymbol);
                        }
                    }

                    //add Expiry for the given series , symbol and trd symbol
                    if (strSeries.StartsWith("FUT") || strSeries.StartsWith("OPT"))
                    {
                        if (normalOrSpread != "SPREAD")
                        {
                            if (!Expiry.ContainsKey(exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol))
                            {
                                Expiry[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol] = new List<string>() { strExpiryDate };
                            }
                            else
                            {
                                if (!Expiry[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol].Contains(strExpiryDate))
                                {
                                    Expiry[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol].Add(strExpiryDate);
                                }
                            }
                        }
                    }
                    //add strike prices for the given series ,symbol , trdsymbol and expirydate
                    if (strSeries.StartsWith("OPT"))
                    {
                        if (normalOrSpread != "SPREAD")
                        {
                            if (!Strike.ContainsKey(exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol + '_' + strExpiryDate))
                            {
                                Strike[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol + '_' + strExpiryDate] = new List<string>() { strikePrice };
                            }
                            else
                            {
                                if (!Strike[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol + '_' + strExpiryDate].Contains(strikePrice))
                                {
                                    Strike[exchange + '_' + normalOrSpread + '_' + strSeries + '_' + strSymbol + '_' + strExpiryDate].Add(strikePrice);
                                }
                            }
                        }
                    }

                }
            }

            foreach (KeyValuePair<string, List<string>> kvp in InstName)
            {
                kvp.Value.Sort();
            }
            foreach (KeyValuePair<string, List<string>> kvp in Symbols)
            {
                kvp.Value.Sort();
            }
            foreach (KeyValuePair<string, List<string>> kvp in TrdSymbols)
            {
                kvp.Value.Sort();
            }
            foreach (KeyValuePair<string, List<string>> kvp in Expiry)
            {
                if (!kvp.Key.Contains("SPREAD"))
                {
                    try
                    {
                        if (kvp.Key.Contains("OPT"))
                        {
                            List<double> dd = new List<double>();
                            Dictionary<double, string> ed = new Dictionary<double, string>();
                            foreach (string k in kvp.Value)
                            {
                                DateTime a = DateTime.MinValue;
                                try
                                {
                                    a = DateTime.ParseExact(k, "dMMMyy", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    a = DateTime.ParseExact(k, "MMMyy", System.Globalization.CultureInfo.InvariantCulture);
                                    int daysInMonth = DateTime.DaysInMonth(a.Year, a.Month);
                                    DateTime mydate = new DateTime(a.Year, a.Month, daysInMonth);
                                    a = mydate.AddMinutes(1);
                                }
                                dd.Add((a.Subtract(new DateTime(1970, 1, 1))).TotalSeconds);
                                ed[(a.Subtract(new DateTime(1970, 1, 1))).TotalSeconds] = k;
                            }
                            dd.Sort();
                            kvp.Value.Clear();
                            foreach (double d in dd)
                            {
                                kvp.Value.Add(ed[d]);
                            }
                        }
                        else
                        {
                            List<double> dd = new List<double>();
                            Dictionary<double, string> ed = new Dictionary<double, string>();
                            foreach (string k in kvp.Value)
                            {
                                DateTime t = DateTime.MinValue;
                                try
                                {
                                    t = DateTime.ParseExact(k, "dMMMyy", System.Globalization.CultureInfo.InvariantCulture);
                                }
                                catch
                                {
                                    t = DateTime.ParseExact(k, "MMMyy", System.Globalization.CultureInfo.InvariantCulture);
                                    int daysInMonth = DateTime.DaysInMonth(t.Year, t.Month);
                                    DateTime mydate = new DateTime(t.Year, t.Month, daysInMonth);
                                    t = mydate.AddMinutes(1);
                                }
                                dd.Add((t.Subtract(new DateTime(1970, 1, 1))).TotalSeconds);
                                ed[(t.Subtract(new DateTime(1970, 1, 1))).TotalSeconds] = k;
                            }
                            dd.Sort();
                            kvp.Value.Clear();
                            foreach (double d in dd)
                            {
                                kvp.Value.Add(ed[d]);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        //doNothing
                    }
                }
            }
            foreach (KeyValuePair<string, List<string>> kvp in Strike)
            {
                try
                {
                    kvp.Value.Sort((a, b) => Convert.ToDouble(a).CompareTo(Convert.ToDouble(b)));
                }
                catch (Exception)
                {
                    //doNothing
                }
            }

        }

        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            //if user typed something then search symbol and select it
            if (!(sender is System.Windows.Forms.ComboBox))
            {
                return;
            }
            AutoSearch(sender as System.Windows.Forms.ComboBox, e, false);
        }

        public void AutoSearch(System.Windows.Forms.ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            // Handles the auto complete functionality auto as the user types
            string str = "";
            //if pressed backspace then simply return
            if ((e.KeyChar == 8))
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                    return;
                }
                else
                {
                    return;
                }
            }

            if (xcb.Text.Length < xcb.SelectionStart | xcb.SelectionStart < 0)
                return;
            if (xcb.SelectionLength == 0)
                str = xcb.Text + e.KeyChar;
            else
            {
                str = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
            }

            int intIndex = -1;

            intIndex = xcb.FindString(str);
            if (intIndex != -1)
            {
                xcb.SelectedText = "";
                xcb.SelectedIndex = intIndex;
                xcb.SelectionStart = str.Length;
                xcb.SelectionLength = xcb.Text.Length;
                e.Handled = true;
            }
            else
            {
                e.Handled = true;
            }
        }

        private void dgvPrices_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // compare price columns by their numeric value

            if (e.Column == ChangePercentage || e.Column == Last || e.Column == Bid || e.Column == Ask || e.Column == Open || e.Column == High || e.Column == Low
                || e.Column == PrevClose || e.Column == UpperCktPrice || e.Column == LowerCktPrice || e.Column == AverageTradePrice || e.Column == netChange)
            {
                e.Handled = true;
                e.SortResult = Compare(e.CellValue1, e.CellValue2);
            }
        }

        private int Compare(object o1, object o2)
        {
            if (o1 == null || o2 == null)
            {
                return 0;
            }

            double d1;
            bool p = double.TryParse(o1.ToString(), out d1);

            double d2;
            bool p2 = double.TryParse(o2.ToString(), out d2);

            if (p && p2)
            {
                return d1.CompareTo(d2);
            }
            else
                return 0;

        }

        private void dgvPrices_CellClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        public void AddToGridViewFromFindSymbol(string exchange, string normalOrSpread, string series, string symbol, string expiry, string callOrPutType, string strikePrice, string tradingSymbol, string instrType)
        {
            string exch = exchange;
            cboExng.SelectedItem = exch;
            if (cboNormOrSpread.Enabled)
            {
                cboNormOrSpread.SelectedItem = normalOrSpread;
            }

            if (cboInstName.Enabled)
            {
                if (series == "XX" | series == "")

                {

                    cboInstName.SelectedItem = instrType;
                }
                else
                {

                    cboInstName.SelectedItem = series;
                }
            }


            if (cboSymbol.Enabled)
            {
                cboSymbol.SelectedItem = symbol;
            }

            if (cboExpiry.Enabled)
            {
                cboExpiry.SelectedItem = expiry;
            }

            if (cboType.Enabled)
            {
                cboType.SelectedItem = callOrPutType;
            }

            if (cboStrike.Enabled)
            {
                cboStrike.SelectedItem = strikePrice;
            }

            if (cboTrdSymbol.Enabled)
            {
                cboTrdSymbol.SelectedItem = tradingSymbol;
            }

            cmdAdd_Click(cmdAdd, EventArgs.Empty);
        }


        public void DisposeEx()
        {
            Dispose(true);
            GC.Collect();
        }

        public void DisposePopedUp()
        {
        }

        private void ctmLinktoexcel_Click(object sender, CommandEventArgs e)
        {
            try
            {
                string xlPath = Application.StartupPath + @"\LinkExcel";
                if (!System.IO.Directory.Exists(xlPath))
                {
                    System.IO.Directory.CreateDirectory(xlPath);
                }
                List<String> filedsString = new List<String> { "Exchange", "TradingSymbol", "Last", "LTQ", "Ask", "AskSize", "Bid", "BidSize", "Open", "High", "Low", "PrevClose", "Volume", "AverageTradePrice", "UpperCktPrice", "LowerCktPrice", "OpenInterest", "lastTradeTime", "lastUpdateTime", "TotalBidQty", "TotalAskQty" };
                int excelV = Convert.ToInt16(excelVersion());
                if (excelV == 0)
                {
                    MessageBox.Show("Excel application not found,please install Excel and try again!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
                else if (Global.os_version.Major <= 5)
                {
                    MessageBox.Show("This version of Windows OS is old,link to excel may not work!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                string fileToOpen = xlPath + @"\" + m_frmMain.activeMarketWatch + ".xlsx";
                if (excelV <= 11)
                {
                    fileToOpen = xlPath + @"\" + m_frmMain.activeMarketWatch + ".xls";
                }

                if (System.IO.File.Exists(fileToOpen))
                {
                    if (MessageBox.Show(new Form { TopMost = true }, fileToOpen + " already exists, do you want to replace it ?", Global.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        Microsoft.Office.Interop.Excel.Application objApp2 = new Microsoft.Office.Interop.Excel.Application();
                        objApp2.Visible = true;

                        try
                        {
                            System.IO.File.Open(fileToOpen, System.IO.FileMode.Open, System.IO.FileAccess.Read).Close();
                            objApp2.Workbooks.Open(fileToOpen, 0, false, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                        }
                        catch
                        {
                            objApp2.Workbooks.Open(fileToOpen, 0, true, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                        }
                        return;
                    }
                    else
                    {
                        closeExcel();
                        System.Threading.Thread.Sleep(100);
                        System.IO.File.Delete(fileToOpen);
                    }
                }
                Microsoft.Office.Interop.Excel.Application objApp = new Microsoft.Office.Interop.Excel.Application();
                objApp.Visible = true;
                System.Threading.Thread.Sleep(500);
                Microsoft.Office.Interop.Excel.Workbook wb = objApp.Workbooks.Add(1);
                Microsoft.Office.Interop.Excel.Worksheet ws = (Microsoft.Office.Interop.Excel.Worksheet) wb.Worksheets[1];

                if (excelV >= 12)
                {
                    ws.SaveAs(fileToOpen, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing, Type.Missing);
                }

                ws.Name = m_frmMain.activeMarketWatch;
                ws.Rows.HorizontalAlignment = System.Windows.Forms.HorizontalAlignment.Center;
                int col = 0;
                int colCount = dgvPrices.Columns.Count + 1;
                for (int i = 1; i < colCount; i++)
                {
                    if (filedsString.Contains(dgvPrices.Columns[i - 1].Name))
                    {
                        ws.Cells[1, col + 1] = dgvPrices.Columns[i - 1].HeaderText;
                        col = col + 1;
                    }
                }

                ws.Cells.EntireColumn.AutoFit();
                for (int r = 0; r < dgvPrices.Rows.Count; r++)
                {
                    col = 0;
                    string temp = dgvPrices.Rows[r].Cells["Exchange"].Value?.ToString() + "_" + dgvPrices.Rows[r].Cells["TradingSymbol"].Value?.ToString();
                    if (temp == "")
                    {
                        continue;
                    }
                    for (int c = 0; c < colCount - 1; c++)
                    {
                        string d = dgvPrices.Columns[c].Name;
                        if (filedsString.Contains(d))
                        {
                            string dString = "=RTD(\"Pi.RtdServer\", ,\"" + temp + "\", \"" + d + "\")";
                            ws.Cells[r + 2, col + 1] = dString;
                            col = col + 1;
                        }
                    }
                }
                if (excelV <= 11)  //excel verison 12 is for 2007
                {
                    wb.Saved = true;
                    wb.SaveCopyAs(fileToOpen);
                    System.Threading.Thread.Sleep(100);
                    closeExcel();
                    Microsoft.Office.Interop.Excel.Application objApp1 = new Microsoft.Office.Interop.Excel.Application();
                    objApp1.Visible = true;
                    objApp1.Workbooks.Open(fileToOpen, 0, false, 5, "", "", true, Microsoft.Office.Interop.Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                }
            }
            catch (Exception ex)
            {
                closeExcel();
                if (ex.Message.Contains("Cannot access"))
                    MessageBox.Show("Old instances of excel are closed,please try Link to excel again!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                else
                    MessageBox.Show(ex.Message + " ,please try again", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private string excelVersion()
        {
            string subKeyName = @"Excel.Application\CurVer";
            Microsoft.Win32.RegistryKey subKey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subKeyName, false);
            if (subKey != null)
            {
                string val = (string)subKey.GetValue(string.Empty);
                return val.Substring(val.LastIndexOf(".") + 1);
            }
            else
            {
                return null;
            }
        }

        private void closeExcel()
        {
            System.Diagnostics.Process[] process = System.Diagnostics.Process.GetProcessesByName("Excel");
            foreach (System.Diagnostics.Process p in process)
            {
                if (!string.IsNullOrEmpty(p.ProcessName))
                {
                    try
                    {
                        p.Kill();
                    }
                    catch
                    {
                        continue;
                    }
                }
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            FrmFindSymbol frmFindSymbol = FrmFindSymbol.GetInstance(this, m_frmMain);
            if (frmFindSymbol == null)
            {
                return;
            }

            if (!Settings.Default.LastLocationFindSymbol.IsEmpty)
                frmFindSymbol.Location = Settings.Default.LastPositionSnapQuote;
            frmFindSymbol.Show();
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
