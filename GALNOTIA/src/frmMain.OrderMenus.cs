/*
 * Wires the main window's menu and toolbar commands to their actions: enabling chart controls,
 * file dialogs, order entry, the account and book documents, chart file load/save/print, and the
 * text drawing tool. Order commands take their contract from one of two places: the active chart
 * document's _contract, or the grid selection of the market watch whose key matches the active
 * document's title. Each account or book command reuses an open document whose title matches, or
 * wraps the control returned by GetInstance in a new NUIDocument. The m_ctlData and m_ActiveChart
 * fields are read by many handlers, and several handlers overwrite m_ctlData with the market watch
 * they find.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Resources;
using System.Timers;
using Nevron.UI.WinForm;
using Nevron.UI.WinForm.Docking;
using Nevron.UI.WinForm.Controls;
using System.Linq;
using GALNOTIA.Forms;
using GALNOTIA.DataFeed;
using System.Diagnostics.Eventing.Reader;
using System.Runtime.Versioning;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        /// <summary>
        /// Sets the Enabled state of the chart-related menus and toolbar commands together, so they
        /// are all on when a chart is available and all off when none is. docChanged lets a caller
        /// skip the message pump at the end when the call comes from a document switch.
        /// </summary>
        internal void EnableControls(bool Enable, bool docChanged = false)
        {
            mnuNN.Enabled = Enable;
            mnuConsensusReport.Enabled = Enable;
            mnuChart.Enabled = Enable;
            mnuApplyExpertAdvisor.Enabled = Enable;
            mnuFileSaveChart.Enabled = Enable;
            cmdZoomIn.Enabled = Enable;
            cmdZoomOut.Enabled = Enable;
            cmdScrollLeft.Enabled = Enable;
            cmdTemplate.Enabled = Enable;
            cmdScrollRight.Enabled = Enable;
            cmdDelete.Enabled = Enable;
            mnuExcel.Enabled = Enable;
            mnuFileSaveImage.Enabled = Enable;
            mnuFileSaveTemplate.Enabled = Enable;
            mnuFileExport.Enabled = Enable;
            mnuColors.Enabled = Enable;
            mnuTools.Enabled = Enable;
            mnuZoomIn.Enabled = Enable;
            mnuZoomOut.Enabled = Enable;
            mnuApplyTemplate.Enabled = Enable;
            mnuScrollLeft.Enabled = Enable;
            mnuScrollRight.Enabled = Enable;
            mnuPatternRecognition.Enabled = Enable;
            cmdTrendLine.Enabled = Enable;
            cmdEllipse.Enabled = Enable;
            cmdSpeedLines.Enabled = Enable;
            cmdFibonacciArcs.Enabled = Enable;
            cmdGannFan.Enabled = Enable;
            cmdFibRetracements.Enabled = Enable;
            cmdFibFan.Enabled = Enable;
            cmdFibTimeZones.Enabled = Enable;
            cmdFibonacciArcs.Enabled = Enable;
            cmdTironeLevels.Enabled = Enable;
            cmdQuadLines.Enabled = Enable;
            cmdRaffRegression.Enabled = Enable;
            cmdErrorChannel.Enabled = Enable;
            cmdRectangle.Enabled = Enable;
            cmdFreeHandDrawing.Enabled = Enable;
            cmdDayFixed.Enabled = Enable;
            cmdMTFCFixed.Enabled = Enable;
            cmdSellSymbolFixed.Enabled = Enable;
            cmdSearchScripFixed.Enabled = Enable;
            cmdBuySymbolFixed.Enabled = Enable;
            cmdChartTypeFixed.Enabled = Enable;
            cmdStudyFixed.Enabled = Enable;
            cmdHorzLineFixed.Enabled = Enable;
            cmdVertLineFixed.Enabled = Enable;
            cmdExitSymbolFixed.Enabled = Enable;
            cmdTextFixed.Enabled = Enable;
            // While the splash screen is loading, Application.DoEvents pumps pending window
            // messages so the UI can repaint between loading steps; a call with docChanged true
            // skips this.
            if (SplashscreenLoad && !docChanged)
            {
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Shorthand for the chart-file dialog: the empty filter and directory fall to the default
        /// branch, which uses the "Chart Files|*.icx" filter and the Charts folder under the
        /// startup path.
        /// </summary>
        private static string OpenDialog()
        {
            return OpenDialog("", "");
        }
        /// <summary>
        /// Shows an open-file dialog and returns the chosen path. The exact Filter string picks the
        /// default folder: Workspace, Chart Template, or Charts for anything else. The ShowDialog
        /// result is ignored, so a cancelled dialog returns FileName as it was, which is empty, and
        /// callers must check the path themselves.
        /// </summary>
        private static string OpenDialog(string Filter, string Directory)
        {
            OpenFileDialog openFileDialog1;
            // The match is on the whole filter string, so a caller passing
            // "Workspaces|*.workspace" gets the Workspace folder, while any other text, including
            // an empty string, takes the default branch.
            switch (Filter)
            {
                case "Workspaces|*.workspace":
                    openFileDialog1 = new OpenFileDialog
                    {
                        Filter = string.IsNullOrEmpty(Filter) ? "Stock Chart Files|*.icx" : Filter,
                        InitialDirectory = Directory == "" ? (Application.StartupPath + @"\Workspace") : Directory,
                        Title = "Open",
                        CheckFileExists = true
                    };
                    // When InitialDirectory does not exist, the default folder under the startup
                    // path is created before the dialog is shown. If the caller passed its own
                    // missing Directory, the created folder is the default one, not the folder the
                    // caller passed.
                    if (System.IO.Directory.Exists(openFileDialog1.InitialDirectory))
                    {
                        openFileDialog1.ShowDialog();
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Workspace");
                        openFileDialog1.ShowDialog();
                    }
                    return openFileDialog1.FileName;
                case "Chart Template|*.sct":
                    openFileDialog1 = new OpenFileDialog
                    {
                        Filter = string.IsNullOrEmpty(Filter) ? "Stock Chart Files|*.icx" : Filter,
                        InitialDirectory = Directory == "" ? (Application.StartupPath + @"\Chart Template") : Directory,
                        Title = "Open",
                        CheckFileExists = true
                    };
                    if (System.IO.Directory.Exists(openFileDialog1.InitialDirectory))
                    {
                        openFileDialog1.ShowDialog();
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Chart Template");
                        openFileDialog1.ShowDialog();
                    }
                    return openFileDialog1.FileName;
                // Handles the parameterless overload and any unrecognised filter, using "Chart
                // Files|*.icx" when Filter is empty and the Charts folder when Directory is empty.
                default:
                    openFileDialog1 = new OpenFileDialog
                    {
                        Filter = string.IsNullOrEmpty(Filter) ? "Chart Files|*.icx" : Filter,
                        InitialDirectory = Directory == "" ? (Application.StartupPath + @"\Charts") : Directory,
                        Title = "Open",
                        CheckFileExists = true
                    };
                    if (System.IO.Directory.Exists(openFileDialog1.InitialDirectory))
                    {
                        openFileDialog1.ShowDialog();
                    }
                    else
                    {
                        System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Charts");
                        openFileDialog1.ShowDialog();
                    }
                    return openFileDialog1.FileName;
            }
        }
        /// <summary>
        /// Shows a save dialog and returns the chosen path. It also stores that path in
        /// templateFileName, which is static since this method is. Only the exact workspace filter
        /// uses the Workspace folder; every other filter, template or not, starts in Chart
        /// Template. A cancelled dialog returns an empty FileName and stores it as well.
        /// </summary>
        private static string SaveDialog(string Filter, string Directory)
        {
            if (Filter == "Workspaces|*.workspace")
            {
                SaveFileDialog saveFileDialog1 = new SaveFileDialog
                {
                    Filter = string.IsNullOrEmpty(Filter) ? "Chart Files|*.icx" : Filter,
                    Title = "Save",
                    CheckFileExists = false,
                    InitialDirectory = Directory == "" ? (Application.StartupPath + @"\Workspace") : Directory
                };
                if (System.IO.Directory.Exists(saveFileDialog1.InitialDirectory))
                {
                    saveFileDialog1.ShowDialog();
                }
                else
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Workspace");
                    saveFileDialog1.ShowDialog();
                }
                // templateFileName is overwritten on every call, including a cancelled one, so
                // code that reads it afterwards sees the result of the latest dialog.
                templateFileName = saveFileDialog1.FileName;
                return saveFileDialog1.FileName;
            }
            else
            {
                // All non-workspace saves land here. With an empty Filter the dialog falls back to
                // "Stock Chart Files|*.icx", and with an empty Directory it starts in Chart
                // Template.
                SaveFileDialog saveFileDialog1 = new SaveFileDialog
                {
                    Filter = string.IsNullOrEmpty(Filter) ? "Stock Chart Files|*.icx" : Filter,
                    Title = "Save",
                    CheckFileExists = false,
                    InitialDirectory = Directory == "" ? (Application.StartupPath + @"\Chart Template") : Directory
                };
                if (System.IO.Directory.Exists(saveFileDialog1.InitialDirectory))
                {
                    saveFileDialog1.ShowDialog();
                }
                else
                {
                    System.IO.Directory.CreateDirectory(Application.StartupPath + @"\Chart Template");
                    saveFileDialog1.ShowDialog();
                }
                templateFileName = saveFileDialog1.FileName;
                return saveFileDialog1.FileName;
            }
            
        }

        /// <summary>
        /// Works out a default quantity for the contract and writes it into the order window's
        /// quantity box; nothing is returned. A qty that is a whole number of lots is multiplied by
        /// the configured setting. Otherwise one lot times the setting is used, except that an MCX
        /// contract gets the FnO setting alone. An LLotSize of 0 makes the % operator throw
        /// DivideByZeroException.
        /// </summary>
        internal void OrderQty(Contract c, int qty = 1)
        {
            if (c == null)
                return;

            // The order window comes from frmOrder.GetInstance with the current m_ctlData; only
            // its txtQty box is changed here.
            frmOrder order = frmOrder.GetInstance(m_ctlData, this);

            // An exchange name without "NSE" uses the FnO quantity setting, and one containing
            // "NSE" uses the Cm setting. The test is a substring match on Exchange.
            if (!c.Exchange.Contains("NSE"))
            {
                // Example: lot size 25, qty 50 and OrderQtyFnO 3 gives 50 % 25 == 0, so qty
                // becomes 50 * 3 = 150.
                if (qty % c.LLotSize == 0)
                {
                    qty = Convert.ToInt32(string.IsNullOrEmpty(AppSettings.OrderSettings.OrderQtyFnO.ToString()) ? qty.ToString(CultureInfo.InvariantCulture) : (qty * AppSettings.OrderSettings.OrderQtyFnO).ToString(CultureInfo.InvariantCulture));
                }
                else if (!c.Exchange.Contains("MCX"))
                {
                    // Example for a non-NSE, non-MCX contract: lot size 25, qty 10 and OrderQtyFnO
                    // 3 gives 10 % 25 != 0, so qty becomes one lot times the setting, 25 * 3 = 75.
                    qty = Convert.ToInt32(string.IsNullOrEmpty(AppSettings.OrderSettings.OrderQtyFnO.ToString()) ? c.LLotSize.ToString(CultureInfo.InvariantCulture) : (c.LLotSize * AppSettings.OrderSettings.OrderQtyFnO).ToString(CultureInfo.InvariantCulture));
                }
                else
                {
                    // For MCX a quantity that is not a whole number of lots is replaced by the
                    // OrderQtyFnO value itself, with no lot-size factor.
                    qty = Convert.ToInt32(AppSettings.OrderSettings.OrderQtyFnO.ToString(CultureInfo.InvariantCulture));
                }
            }
            else
            {
                // NSE branch, example: lot size 1, qty 1 and OrderQtyCm 10 gives 10; with lot size
                // 50 and qty 30, 30 % 50 != 0, so qty becomes 50 * 10 = 500.
                if (qty % c.LLotSize == 0)
                    qty = Convert.ToInt32(string.IsNullOrEmpty(AppSettings.OrderSettings.OrderQtyCm.ToString()) ? qty.ToString(CultureInfo.InvariantCulture) : (qty * AppSettings.OrderSettings.OrderQtyCm).ToString(CultureInfo.InvariantCulture));
                else
                    qty = Convert.ToInt32(string.IsNullOrEmpty(AppSettings.OrderSettings.OrderQtyCm.ToString()) ? c.LLotSize.ToString(CultureInfo.InvariantCulture) : (c.LLotSize * AppSettings.OrderSettings.OrderQtyCm).ToString(CultureInfo.InvariantCulture));
            }

            // The quantity reaches the order window only as text in txtQty.
            order.txtQty.Text = Convert.ToString(qty);
        }

        /// <summary>
        /// Opens a BUY order. When the active document hosts a chart, the chart's own contract is
        /// used. Otherwise the market watch whose title matches the active document supplies the
        /// contract for the selected grid row.
        /// </summary>
        private void mnuBuyorder_Click(object sender, CommandEventArgs e)
        {
            NUIDocument doc = m_DockManager.DocumentManager.ActiveDocument;

            // The client control's Name identifies a chart document; the cast on the next line
            // relies on this check.
            if (doc.Client.Name == "ctlChart")
            {
                ctlChart frm = (ctlChart)doc.Client;

                frmOrder order = frmOrder.GetInstance(frm.m_ctlData, this);
                // A popped-out chart is its own window, so the order window is made TopMost to
                // stay in front of it.
                if (frm.PoppedOut)
                {
                    order.TopMost = true;
                }

                if (!string.IsNullOrEmpty(frm.StockChartX1.Symbol))
                {
                    Contract c = frm._contract;
                    if (c == null)
                        return;

                    // Spread contracts get no order window from this command, and the method
                    // returns silently.
                    if (c.MarketType == "SPREAD")
                    {
                        return;
                    }

                    order.FrmNewOrder(c, "BUY");
                    order.Activate();
                }

                return;
            }

            // m_ctlData is cleared and then reassigned from the matching market watch, so after
            // this handler it points at that watch, or stays null when none matches.
            m_ctlData = null;
            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                // Market watch documents are found by title: the dictionary key, trimmed, with "
                // MW" appended. Renaming those documents would stop the match.
                if (kvp.Key.Trim() + " MW" == m_ActiveDocument.Text)
                {
                    m_ctlData = kvp.Value;
                    break;
                }
            }

            if (m_ctlData == null)
            {
                return;
            }

            // Symbol and exchange come from the grid's selected row and are passed as a pair to
            // the contract lookup below.
            string symbol = m_ctlData.GetSelectedTrdSymbolFromGrid();
            string exchange = m_ctlData.GetSelectedExchangeFromGrid();
            if (!string.IsNullOrEmpty(exchange))
            {
                exchange = m_ctlData.GetSelectedExchangeFromGrid();
            }
            frmOrder frmorder = frmOrder.GetInstance(m_ctlData, this);
            // An exception from the contract lookup or from FrmNewOrder is shown to the user in a
            // message box instead of escaping the menu handler.
            try
            {
                frmorder.FrmNewOrder(m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol), "BUY");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Same flow as the BUY handler, with "SELL" passed to FrmNewOrder on both the chart path
        /// and the market watch path.
        /// </summary>
        private void mnuSellOrder_Click(object sender, CommandEventArgs e)
        {
            NUIDocument doc = m_DockManager.DocumentManager.ActiveDocument;

            if (doc.Client.Name == "ctlChart")
            {
                ctlChart frm = (ctlChart)doc.Client;

                frmOrder order = frmOrder.GetInstance(frm.m_ctlData, this);
                if (frm.PoppedOut)
                {
                    order.TopMost = true;
                }

                if (!string.IsNullOrEmpty(frm.StockChartX1.Symbol))
                {
                    Contract c = frm._contract;
                    if (c == null)
                        return;

                    if (c.MarketType == "SPREAD")
                    {
                        return;
                    }

                    order.FrmNewOrder(c, "SELL");
                    order.Activate();
                }

                return;
            }

            m_ctlData = null;
            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                if (kvp.Key.Trim() + " MW" == m_ActiveDocument.Text)
                {
                    m_ctlData = kvp.Value;
                    break;
                }
            }

            if (m_ctlData == null)
            {
                return;
            }

            string symbol = m_ctlData.GetSelectedTrdSymbolFromGrid();
            string exchange = m_ctlData.GetSelectedExchangeFromGrid();
            if (!string.IsNullOrEmpty(exchange))
            {
                exchange = m_ctlData.GetSelectedExchangeFromGrid();
            }
            frmOrder frmorder = frmOrder.GetInstance(m_ctlData, this);
            try
            {
                frmorder.FrmNewOrder(m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol), "SELL");
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens a BUY cover order. On the chart path it uses CreateOrderWindow(c, "BUY") and stops
        /// when that returns null. On the market watch path it needs a selected exchange and calls
        /// the single-argument CreateOrderWindow.
        /// </summary>
        private void mnuCoverOrderBuy_Click(object sender, CommandEventArgs e)
        {
            NUIDocument doc = m_DockManager.DocumentManager.ActiveDocument;

            if (doc.Client.Name == "ctlChart")
            {
                ctlChart frm = (ctlChart)doc.Client;

                if (!string.IsNullOrEmpty(frm.StockChartX1.Symbol))
                {
                    Contract c = frm._contract;
                    if (c == null)
                        return;

                    if (c.MarketType == "SPREAD")
                    {
                        return;
                    }

                    // Chart contracts whose series is "INDEX" or "FUTIRT", or contains "UND", are
                    // skipped. StrSeries must not be null here, or Contains throws.
                    if (c.StrSeries == "INDEX" || c.StrSeries == "FUTIRT" || c.StrSeries.Contains("UND"))
                    {
                        return;
                    }

                    // CreateOrderWindow returning null ends the command without showing anything.
                    frmOrder order = frm.m_ctlData.CreateOrderWindow(c, "BUY");
                    if (order == null)
                    {
                        return;
                    }
                    if (frm.PoppedOut)
                    {
                        order.TopMost = true;
                    }

                    order.FrmCoverOrder(c, "BUY");
                    order.Activate();
                }

                return;
            }
            m_ctlData = null;

            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                if (kvp.Key.Trim() + " MW" == m_ActiveDocument.Text)
                {
                    m_ctlData = kvp.Value;
                    break;
                }
            }

            if (m_ctlData == null)
            {
                return;
            }

            // An empty exchange means no usable grid selection, so the command ends.
            string exchange = m_ctlData.GetSelectedExchangeFromGrid();
            if (exchange == "")
            {
                return;
            }
            string symbol = m_ctlData.GetSelectedTrdSymbolFromGrid();
            Contract c1 = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol);
            // The market watch path skips "FUTIRT" and series containing "UND"; unlike the chart
            // path it has no "INDEX" check. A null c1 would throw on this line.
            if (c1.StrSeries == "FUTIRT" || c1.StrSeries.Contains("UND"))
            {
                return;
            }
            frmOrder frmorder = m_ctlData.CreateOrderWindow("BUY");
            if (frmorder == null)
            {
                return;
            }
            // The contract handed on is the static frmOrder.ContractObj; c1 is used only for the
            // series check above.
            frmorder.FrmCoverOrder(frmOrder.ContractObj, "BUY");
            frmorder.Activate();
        }

        /// <summary>
        /// Mirror of the BUY cover handler with "SELL". The market watch path here tests the
        /// exchange with string.IsNullOrEmpty, so a null exchange also ends the command.
        /// </summary>
        private void mnuCoverOrderSell_Click(object sender, CommandEventArgs e)
        {
            NUIDocument doc = m_DockManager.DocumentManager.ActiveDocument;

            if (doc.Client.Name == "ctlChart")
            {
                ctlChart frm = (ctlChart)doc.Client;

                if (!string.IsNullOrEmpty(frm.StockChartX1.Symbol))
                {
                    Contract c = frm._contract;
                    if (c == null)
                        return;

                    if (c.MarketType == "SPREAD")
                    {
                        return;
                    }

                    if (c.StrSeries == "INDEX" || c.StrSeries == "FUTIRT" || c.StrSeries.Contains("UND"))
                    {
                        return;
                    }

                    frmOrder order = frm.m_ctlData.CreateOrderWindow(c, "SELL");
                    if (order == null)
                    {
                        return;
                    }

                    if (frm.PoppedOut)
                    {
                        order.TopMost = true;
                    }

                    order.FrmCoverOrder(c, "SELL");
                    order.Activate();
                }

                return;
            }

            m_ctlData = null;

            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                if (kvp.Key.Trim() + " MW" == m_ActiveDocument.Text)
                {
                    m_ctlData = kvp.Value;
                    break;
                }
            }

            if (m_ctlData == null)
            {
                return;
            }

            string exchange = m_ctlData.GetSelectedExchangeFromGrid();
            if (string.IsNullOrEmpty(exchange))
            {
                return;
            }
            string symbol = m_ctlData.GetSelectedTrdSymbolFromGrid();
            Contract c1 = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol);
            if (c1.StrSeries == "FUTIRT" || c1.StrSeries.Contains("UND"))
            {
                return;
            }
            frmOrder frmorder = m_ctlData.CreateOrderWindow("SELL");
            if (frmorder == null)
            {
                return;
            }
            frmorder.FrmCoverOrder(frmOrder.ContractObj, "SELL");
            frmorder.Activate();
        }

        /// <summary>
        /// Opens a BUY after-market order, from the market watch only; no chart path is tried. It
        /// needs both a selected exchange and a selected symbol, skips "FUTIRT" and "UND" series,
        /// and passes frmOrder.ContractObj to FrmAfterMarketOrder.
        /// </summary>
        private void mnuAfterMarketOrderBuy_Click(object sender, CommandEventArgs e)
        {
            m_ctlData = null;
            // This loop has no break, so when more than one key matches the active title, the last
            // one enumerated is kept.
            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                if (kvp.Key.Trim() + " MW" == m_ActiveDocument.Text)
                {
                    m_ctlData = kvp.Value;
                }
            }
            if (m_ctlData == null)
            {
                return;
            }
            string exchange = m_ctlData.GetSelectedExchangeFromGrid();
            if (string.IsNullOrEmpty(exchange))
            {
                return;
            }
            string symbol = m_ctlData.GetSelectedTrdSymbolFromGrid();
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }
            Contract c1 = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol);
            // c1 is used only to filter by series; a null result from the lookup throws here.
            if (c1.StrSeries == "FUTIRT" || c1.StrSeries.Contains("UND"))
            {
                return;
            }
            frmOrder frmorder = m_ctlData.CreateOrderWindow("BUY");
            if (frmorder == null)
            {
                return;
            }
            frmorder.FrmAfterMarketOrder(frmOrder.ContractObj, "BUY");
            frmorder.Activate();
        }

        /// <summary>
        /// SELL counterpart of the after-market BUY handler. It stops at the first matching market
        /// watch and checks the grid exchange again after the order window has been created.
        /// </summary>
        private void mnuAfterMarketOrderSell_Click(object sender, CommandEventArgs e)
        {
            m_ctlData = null;
            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                if (kvp.Key.Trim() + " MW" == m_ActiveDocument.Text)
                {
                    m_ctlData = kvp.Value;
                    break;
                }
            }
            if (m_ctlData == null)
            {
                return;
            }
            string exchange = m_ctlData.GetSelectedExchangeFromGrid();
            if (string.IsNullOrEmpty(exchange))
            {
                return;
            }
            string symbol = m_ctlData.GetSelectedTrdSymbolFromGrid();
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }
            Contract c1 = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol);
            if (c1.StrSeries == "FUTIRT" || c1.StrSeries.Contains("UND"))
            {
                return;
            }
            frmOrder frmorder = m_ctlData.CreateOrderWindow("SELL");
            if (frmorder == null)
            {
                return;
            }
            // The grid selection is read a second time after CreateOrderWindow; an empty exchange
            // at this point ends the command before the order form is filled.
            if (m_ctlData.GetSelectedExchangeFromGrid() == "")
            {
                return;
            }
            frmorder.FrmAfterMarketOrder(frmOrder.ContractObj, "SELL");
            frmorder.Activate();
        }
        /// <summary>
        /// Shows the settings form modally, passing the current data control, active chart and
        /// colour. The using block disposes the form once the dialog closes, and the main window is
        /// then brought to the front.
        /// </summary>
        private void mnuUserSettings_Click(object sender, CommandEventArgs e)
        {
            // A null frm skips the dialog, but BringToFront still runs.
            using (frmSettings frm = frmSettings.GetInstance(this, m_ctlData, m_ActiveChart, m_Color))
            {
                if (frm != null)
                {
                    frm.ShowDialog();
                }
                BringToFront();
            }
        }

        /// <summary>
        /// Shows the "Admin Positions" document. The menu is disabled while the handler runs and
        /// re-enabled on both exit paths.
        /// </summary>
        private void mnuRmsHoldings_Click(object sender, CommandEventArgs e)
        {
            mnuRmsHoldings.Enabled = false;

            ctlHoldings = GALNOTIA.User_Controls.ctlHoldings.GetInstance(this, m_ctlData);
            ctlHoldings.Dock = DockStyle.Fill;

            // The document title is the only key for finding an open instance; the first document
            // titled "Admin Positions" is the one reused.
            bool bIsOpen = false;
            NUIDocument document = null;
            NUIDocument intDoc;
            foreach (NUIDocument doc in m_DocMan.Documents.Where(doc => doc.Text == "Admin Positions"))
            {
                document = doc;
                bIsOpen = true;
                break;
            }

            // When the document is already open it is just activated. The control from GetInstance
            // above is left unused on this path.
            if (bIsOpen)
            {
                m_DocMan.ActiveDocument = document;
                mnuRmsHoldings.Enabled = true;
                return;
            }

            // The -1 argument is passed to the NUIDocument constructor as it stands; the new
            // document wraps ctlHoldings.
            intDoc = new NUIDocument("Admin Positions", -1, ctlHoldings);
            m_DockManager.DocumentManager.AddDocument(intDoc);
            mnuRmsHoldings.Enabled = true;
        }

        /// <summary>
        /// Same find-or-create pattern for the "Holdings" document, built from
        /// ctlDematHoldings.GetInstance and stored in t1Holdings.
        /// </summary>
        private void mnuT1Holdings_Click(object sender, CommandEventArgs e)
        {
            mnuT1Holdings.Enabled = false;
            t1Holdings = GALNOTIA.User_Controls.ctlDematHoldings.GetInstance(this, m_ctlData);
            t1Holdings.Dock = DockStyle.Fill;

            bool bIsOpen = false;
            NUIDocument document = null;
            NUIDocument intDoc;
            foreach (NUIDocument doc in m_DocMan.Documents.Where(doc => doc.Text == "Holdings"))
            {
                document = doc;
                bIsOpen = true;
                break;
            }

            if (bIsOpen)
            {
                m_DocMan.ActiveDocument = document;
                mnuT1Holdings.Enabled = true;
                return;
            }

            intDoc = new NUIDocument("Holdings", -1, t1Holdings);
            m_DockManager.DocumentManager.AddDocument(intDoc);
            mnuT1Holdings.Enabled = true;
        }

        /// <summary>
        /// Same find-or-create pattern for the "Order Book" document; m_ctlOrderBook is assigned
        /// from GetInstance before the existing-document check.
        /// </summary>
        private void mnuOrderbook_Click(object sender, CommandEventArgs e)
        {
            mnuOrderbook.Enabled = false;
            m_ctlOrderBook = GALNOTIA.User_Controls.OrderBook.GetInstance(this, m_ctlData);
            m_ctlOrderBook.Dock = DockStyle.Fill;
            bool bIsOpen = false;
            NUIDocument document = null;
            NUIDocument intDoc;
            foreach (NUIDocument doc in m_DocMan.Documents.Where(doc => doc.Text == "Order Book"))
            {
                document = doc;
                bIsOpen = true;
                break;
            }

            if (bIsOpen)
            {
                m_DocMan.ActiveDocument = document;
                mnuOrderbook.Enabled = true;
                return;
            }
            intDoc = new NUIDocument("Order Book", -1, m_ctlOrderBook);
            m_DockManager.DocumentManager.AddDocument(intDoc);
            mnuOrderbook.Enabled = true;
        }
        /// <summary>
        /// Same find-or-create pattern for the "Trade Book" document, kept in m_ctlTradeBook.
        /// </summary>
        private void mnuTradebook_Click(object sender, CommandEventArgs e)
        {
            mnuTradebook.Enabled = false;
            m_ctlTradeBook = GALNOTIA.User_Controls.TradeBook.GetInstance(this, m_ctlData);
            m_ctlTradeBook.Dock = DockStyle.Fill;
            bool bIsOpen = false;
            NUIDocument document = null;
            NUIDocument intDoc;
            foreach (NUIDocument doc in m_DocMan.Documents.Where(doc => doc.Text == "Trade Book"))
            {
                document = doc;
                bIsOpen = true;
                break;
            }

            if (bIsOpen)
            {
                m_DocMan.ActiveDocument = document;
                mnuTradebook.Enabled = true;
                return;
            }
            intDoc = new NUIDocument("Trade Book", -1, m_ctlTradeBook);
            m_DockManager.DocumentManager.AddDocument(intDoc);
            mnuTradebook.Enabled = true;
        }

        /// <summary>
        /// Same find-or-create pattern for the "Cash Position" document, built from
        /// CashPosition.GetInstance and stored in ctlAccounts.
        /// </summary>
        private void mnuAccounts_Click(object sender, CommandEventArgs e)
        {
            mnuAccounts.Enabled = false;
            ctlAccounts = GALNOTIA.User_Controls.CashPosition.GetInstance(this, m_ctlData);
            ctlAccounts.Dock = DockStyle.Fill;

            bool bIsOpen = false;
            NUIDocument document = null;
            NUIDocument intDoc;
            foreach (NUIDocument doc in m_DocMan.Documents.Where(doc => doc.Text == "Cash Position"))
            {
                document = doc;
                bIsOpen = true;
                break;
            }

            if (bIsOpen)
            {
                m_DocMan.ActiveDocument = document;
                mnuAccounts.Enabled = true;
                return;
            }

            intDoc = new NUIDocument("Cash Position", -1, ctlAccounts);
            m_DockManager.DocumentManager.AddDocument(intDoc);
            mnuAccounts.Enabled = true;
        }
        private void mnuFileExit_Click(object sender, CommandEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Prints the active chart through the chart control; with no active chart it does nothing.
        /// </summary>
        private void mnuFilePrint_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
            {
                return;
            }

            m_ActiveChart.StockChartX1.PrintChart();
        }
        /// <summary>
        /// Hands image saving to the active chart's SaveChartImage; with no active chart it does
        /// nothing.
        /// </summary>
        private void mnuFileSaveImage_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
            {
                return;
            }

            m_ActiveChart.SaveChartImage();
        }

        private void mnuFileLoadChart_Click(object sender, CommandEventArgs e)
        {
            LoadChartFileFromDisk();

        }

        /// <summary>
        /// Loads a chart whose settings are encoded in its file name, split on underscores. The
        /// last five parts are periodicity, interval, days, symbol and exchange plus a
        /// four-character extension, and they are turned into a ChartSelection for CreateNewChart.
        /// </summary>
        private void LoadChartFileFromDisk()
        {
            // A chartInitiated of 0 on the data control means no chart can be created yet, so the
            // command ends before any dialog opens.
            if (m_ctlData.chartInitiated == 0)
            {
                return;
            }
            // OpenDialog() uses the Charts folder and the .icx filter.
            string tempFileName = OpenDialog();

            // A cancelled dialog yields an empty name, which File.Exists rejects, so cancelling
            // ends the method here.
            if (!System.IO.File.Exists(tempFileName))
                return;
            // Underscores in folder names also split the path, but only the last five parts are
            // read, so a directory such as "My_Charts" does not shift them.
            char[] arr1 = { Convert.ToChar("_") };
            string[] arr2 = tempFileName.Split(arr1);

            // loadfromChart is set before the checks below; it is reset to false only after
            // CreateNewChart returns, so the early return and the catch leave it true.
            loadfromChart = true;

            int i = arr2.Length - 1;
            // Fewer than six parts means the name cannot hold the five fields plus a leading part,
            // so the user is told the file is old or improper.
            if (arr2.Length < 6)
            {
                MessageBox.Show("Version of the saved chart is old/improper, please save a new chart and load it from disk.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            try
            {
                ChartSelection chartSelect = new ChartSelection();
                // Example: "...\\Charts\\X_Daily_1_365_ABC_NSE.icx" splits into six parts with i =
                // 5, giving Days 365, Interval 1, Symbol "ABC" and, after the ".icx" is removed,
                // Exchange "NSE".
                chartSelect.Days = Convert.ToInt32(arr2[i - 2]);
                chartSelect.Interval = Convert.ToInt16(arr2[i - 3]);
                chartSelect.Symbol = arr2[i - 1];
                // Remove(Length - 4) drops the last four characters, which is exactly ".icx"; an
                // exchange part shorter than four characters throws and is caught below.
                chartSelect.Exchange = arr2[i].Remove(arr2[i].Length - 4);

                // A periodicity text that matches none of the cases leaves Periodicity at whatever
                // ChartSelection sets by default, and no error is raised.
                switch (arr2[i - 4])
                {
                    case "Minutely":
                        chartSelect.Periodicity = DataManager.Periodicity.Minutely;
                        break;
                    case "Hourly":
                        chartSelect.Periodicity = DataManager.Periodicity.Hourly;
                        break;
                    case "Daily":
                        chartSelect.Periodicity = DataManager.Periodicity.Daily;
                        break;
                    case "Weekly":
                        chartSelect.Periodicity = DataManager.Periodicity.Weekly;
                        break;
                    case "Monthly":
                        chartSelect.Periodicity = DataManager.Periodicity.Monthly;
                        break;
                }
                // Any exception, including a failed number conversion above or one thrown by
                // CreateNewChart, goes to the catch and shows the same version message.
                CreateNewChart(chartSelect);
                loadfromChart = false;
            }
            catch
            {
                // Every failure in the try block is reported as an old or improper chart file,
                // whatever its real cause.
                MessageBox.Show("Version of the saved chart is old/improper, please save a new chart and load it from disk.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }
        /// <summary>
        /// Saves the active chart to disk. savecharttodisk is true only while SaveChart runs, and
        /// the scrip-change and multiframe flags are cleared first so the save is done as a plain
        /// chart save.
        /// </summary>
        private void mnuFileSaveChart_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
            {
                return;
            }

            savecharttodisk = true;
            m_ActiveChart.ChangeScripFlag = false;
            m_ActiveChart.MultiframeFlag = false;
            // string.Empty is passed as the name argument, leaving the choice of file to
            // SaveChart.
            m_ActiveChart.SaveChart(string.Empty);

            // If SaveChart throws, this reset is skipped and savecharttodisk stays true.
            savecharttodisk = false;
        }

        private void cmdPrintChart_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
            {
                return;
            }

            m_ActiveChart.StockChartX1.PrintChart();
        }

        /// <summary>
        /// Prepares the active chart for a drawing tool. An active crosshair is switched off
        /// through its own menu item, with crosshairDrawing marking that the click came from a
        /// drawing; then m_UserEditing is set.
        /// </summary>
        internal void HandleDrawingsCrosshair()
        {
            if (m_ActiveChart == null)
            {
                return;
            }
            // PerformClick runs the crosshair item's click handler, so crosshairDrawing must be
            // set before it for that handler to see it.
            if (m_ActiveChart.menuCrossHair.Checked)
            {
                m_ActiveChart.crosshairDrawing = true;
                m_ActiveChart.menuCrossHair.PerformClick();
            }
            m_ActiveChart.m_UserEditing = true;
        }

        /// <summary>
        /// Starts the text drawing tool on the active chart after the crosshair has been handled,
        /// then returns focus to the chart so the next click goes to the drawing.
        /// </summary>
        private void mnuText_Click(object sender, CommandEventArgs e)
        {
            if (m_ActiveChart == null)
            {
                return;
            }

            HandleDrawingsCrosshair();
            // The drawing id is "Text" plus the current tick count, which gives each new text
            // object its own id.
            string drawingID = "Text" + DateTime.Now.Ticks.ToString();
            m_ActiveChart.DrawobjectTool(drawingID, 18);
            m_ActiveChart.StockChartX1.Focus();
        }
    }

}
