/*
 * Manages a grid of watched prices and the actions launched from it. The grid is themed, laid out
 * inside a split container and reordered by dragging rows. A right-click menu turns order items on
 * and off by the kind of contract on the clicked row, and starts order, quote, alert, property and
 * chart windows. MouseDown stores the pressed row index and a drag box, which MouseMove and
 * DragDrop then read. MouseUp selects the clicked row, and every menu handler reads the row back
 * through the GetSelected…FromGrid helpers, so the menu works only after that selection. Charts
 * are reused when a matching one is already open; otherwise a new one is built, with a cap of 12
 * open charts.
 */
global using DDFDataManager = GALNOTIA.ctlData;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using TradeScriptLib;

namespace GALNOTIA
{
    public partial class ctlData : DataManager
    {
        /// <summary>
        /// Applies a named visual style. The grid's colours and borders are set the same way for
        /// every style. The style string picks only the toolbar image list and the control's back
        /// colour. A string that matches none of the five names leaves the previous image list and
        /// back colour in place. Every row's tick chart cell is then switched to the dark display
        /// for "DarkTheme" and to the white display for any other value.
        /// </summary>
        public void UpdateGridColorsAndIcons(string style)
        {
            dgvPrices.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            dgvPrices.DefaultCellStyle.BackColor = Color.White;
            dgvPrices.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
            dgvPrices.DefaultCellStyle.SelectionForeColor = Color.Black;
            dgvPrices.GridColor = Color.FromArgb(65, 65, 65);
            // Drawing only the right and bottom edges of each cell means neighbouring cells share
            // one line instead of drawing a double border.
            dgvPrices.AdvancedCellBorderStyle.Right = DataGridViewAdvancedCellBorderStyle.Single;
            dgvPrices.AdvancedCellBorderStyle.Left = DataGridViewAdvancedCellBorderStyle.None;
            dgvPrices.AdvancedCellBorderStyle.Top = DataGridViewAdvancedCellBorderStyle.None;
            dgvPrices.AdvancedCellBorderStyle.Bottom = DataGridViewAdvancedCellBorderStyle.Single;

            // The comparisons are exact and case-sensitive, so "darktheme" matches nothing here.
            // It still gets the white chart display in the loop below.
            if (style == "Office2007Blue")
            {
                m_MenuToolbar.ImageList = blueImageList;
                this.BackColor = Color.FromArgb(183, 215, 255);
            }
            else if (style == "Office2007Silver")
            {
                m_MenuToolbar.ImageList = silverImageList;
                this.BackColor = Color.FromArgb(149, 147, 177);
            }
            else if (style == "WindowsDefault")
            {
                m_MenuToolbar.ImageList = defaultImageList;
                this.BackColor = Color.FromArgb(208, 208, 208);
            }
            else if (style == "WindowsVista")
            {
                // "WindowsVista" and "DarkTheme" share this image list and differ only in back
                // colour.
                m_MenuToolbar.ImageList = velviviaThemeImageList;
                this.BackColor = Color.FromArgb(158, 158, 158);
            }
            else if (style == "DarkTheme")
            {
                m_MenuToolbar.ImageList = velviviaThemeImageList;
                this.BackColor = Color.FromArgb(34, 34, 34);
            }

            // The cast requires each row's "Chart" cell to be a DataGridViewTickChartCell; any
            // other cell type throws InvalidCastException.
            for (int i = 0; i <= dgvPrices.RowCount - 1; i++)
            {
                ((DataGridViewTickChartCell)dgvPrices.Rows[i].Cells["Chart"]).DisplayStyle = style != "DarkTheme" ? DataGridViewTickChartCell.DisplayStyles.WhiteTheme : DataGridViewTickChartCell.DisplayStyles.DarkTheme;
            }
        }

        /// <summary>
        /// Does its work only when isdefaultmw is false. It hides the output pane, fills the
        /// exchange combo from the user profile and enables the toolbar, grid and symbol panel.
        /// When the flag is true, nothing here runs.
        /// </summary>
        private void DDFDataManager_Load(object sender, EventArgs e)
        {
            if (!isdefaultmw)
            {
                // Shrinking Panel2, removing the output window and collapsing the panel leaves
                // Panel1, and with it the grid, filling the whole split container.
                SplitContainer1.Panel2.Size = new Size(0, 0);
                OutputWindow1.Size = new Size(0, 0);
                SplitContainer1.Panel2.Controls.Remove(OutputWindow1);
                SplitContainer1.Panel2Collapsed = true;
                foreach (string exng in UserProfile.Exchanges)
                {
                    // The Contains check keeps the combo free of duplicates if the profile lists
                    // an exchange twice or Load runs again.
                    if (!cboExng.Items.Contains(exng))
                        cboExng.Items.Add(exng);
                }
                m_MenuToolbar.Enabled = true;
                dgvPrices.Enabled = true;
                this.symPanel.Enabled = true;

            }

        }

        /// <summary>
        /// Re-lays out the controls on every resize. The init flag makes the splitter placement
        /// happen only on the first resize, so later splitter moves by the user are not
        /// overwritten. Example: Height 600 and output height 150 give a splitter distance of 435.
        /// </summary>
        private void DDFDataManager_Resize(object sender, EventArgs e)
        {
            ResizeMe();
            if (!init)
            {
                init = true;
                // The guard skips the assignment when the result would be zero or negative. For
                // example, Height 100 with an output height of 120 gives -35, and the splitter is
                // left alone.
                if (this.Height - OutputWindow1.Height - 15 > 0)
                    SplitContainer1.SplitterDistance = this.Height - OutputWindow1.Height - 15;
            }
        }

        private void SplitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
            ResizeMe();
        }

        /// <summary>
        /// Pins the toolbar to the top and places the grid under it, spanning the full width and
        /// filling the rest of Panel1. Example: Panel1 height 400 and toolbar height 25 give a grid
        /// 375 high. The output window is made 120 pixels narrower than the control.
        /// </summary>
        internal void ResizeMe()
        {
            m_MenuToolbar.Top = 0;
            dgvPrices.Top = m_MenuToolbar.Height;
            dgvPrices.Width = this.Width;
            dgvPrices.Height = SplitContainer1.Panel1.Height - m_MenuToolbar.Height;
            OutputWindow1.Left = 0;
            OutputWindow1.Width = this.Width - 120;
            OutputWindow1.Top = 0;
        }

        private void cmdSave_Click(object sender, CommandEventArgs e)
        {
            m_frmMain.SaveWorkspace();
        }

        /// <summary>
        /// The main form's DefaultWorkspace flag is set before the workspace is loaded.
        /// </summary>
        private void cmdOpen_Click(object sender, CommandEventArgs e)
        {
            m_frmMain.DefaultWorkspace = true;
            m_frmMain.LoadWorkspace();
        }


        /// <summary>
        /// Records which row was pressed and builds a box of the system drag size centred on the
        /// press point. Example: a 4×4 drag size and a press at (100,50) give a box at (98,48) that
        /// is 4×4. A press outside any row (index -1) empties the box, so MouseMove never starts a
        /// drag.
        /// </summary>
        private void dgvPrices_MouseDown(object sender, MouseEventArgs e)
        {

            _rowIndexFromMouseDown = dgvPrices.HitTest(e.X, e.Y).RowIndex;
            if (_rowIndexFromMouseDown != -1)
            {
                Size dragSize = SystemInformation.DragSize;
                _dragBoxFromMouseDown = new Rectangle(new Point(e.X - (dragSize.Width / 2), e.Y - (dragSize.Height / 2)), dragSize);

            }
            else
                _dragBoxFromMouseDown = Rectangle.Empty;
        }


        private void dgvPrices_MouseMove(object sender, MouseEventArgs e)
        {
            // A drag starts only while the left button is held and the pointer has left the box
            // from MouseDown, so small jitters during a click do not start one.
            if ((e.Button & MouseButtons.Left) == MouseButtons.Left)
            {
                if (_dragBoxFromMouseDown != Rectangle.Empty && !_dragBoxFromMouseDown.Contains(e.X, e.Y))
                {
                    try
                    {
                        // The row object itself is the drag data, and DragDrop reads it back by
                        // type. Any exception thrown by the drag is caught and ignored, leaving
                        // the rows as they were.
                        dgvPrices.DoDragDrop(dgvPrices.Rows[_rowIndexFromMouseDown], DragDropEffects.Move);
                    }
                    catch (Exception)
                    {
                    }

                }
            }
        }


        /// <summary>
        /// Every drag over the grid is reported as a move, which is the only effect DragDrop acts
        /// on.
        /// </summary>
        private void dgvPrices_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Move;
        }

        /// <summary>
        /// Moves the dragged row to the row under the drop point, or to the end when dropped below
        /// the last row. Example: rows A B C D E, dragging B (index 1) onto D (index 3). B is
        /// removed, giving A C D E, and then inserted at 3, giving A C D B E.
        /// </summary>
        private void dgvPrices_DragDrop(object sender, DragEventArgs e)
        {
            // The mouse locations are relative to the screen, so they must be 
            // converted to client coordinates.

            Point clientPoint = dgvPrices.PointToClient(new Point(e.X, e.Y));

            // Get the row index of the item the mouse is below. 

            _rowIndexOfItemUnderMouseToDrop = dgvPrices.HitTest(clientPoint.X, clientPoint.Y).RowIndex;

            // If the drag operation was a move then remove and insert the row.

            if (e.Effect == DragDropEffects.Move)
            {
                // The "as" cast yields null when the drag data is not a grid row; the insert is
                // then skipped.
                DataGridViewRow rowToMove = e.Data.GetData(typeof(DataGridViewRow)) as DataGridViewRow;
                if (_rowIndexOfItemUnderMouseToDrop != -1)
                {
                    // The row has to leave the grid before it is inserted again, because a
                    // DataGridViewRow that already belongs to a grid cannot be inserted a second
                    // time.
                    dgvPrices.Rows.RemoveAt(_rowIndexFromMouseDown);

                    if (rowToMove != null)
                        dgvPrices.Rows.Insert(_rowIndexOfItemUnderMouseToDrop, rowToMove);
                }
                else
                {
                    dgvPrices.Rows.RemoveAt(_rowIndexFromMouseDown);
                    if (rowToMove != null)
                        dgvPrices.Rows.Insert(dgvPrices.Rows.Count, rowToMove);
                }

            }
        }

        /// <summary>
        /// Shows the context menu on a right-click over a row with a non-empty trading symbol. A
        /// base set of items is enabled first, then narrowed by the contract's exchange, market
        /// type and series. Later checks override earlier ones. Example: a contract whose exchange
        /// contains "NSE" first has spread orders disabled, but if its series starts with "FUT" and
        /// its token has two parts, spread orders are turned back on. Clicks on headers or blank
        /// space return with no menu.
        /// </summary>
        private void dgvPrices_MouseUp(object sender, MouseEventArgs e)
        {
            _mouseMovement = true;
            if (e.Button == MouseButtons.Right)
            {
                if (dgvPrices.RowCount > 0)
                {
                    string TradingSymbol;
                    string Exchange = "";
                    DataGridView.HitTestInfo Hit = dgvPrices.HitTest(e.X, e.Y);
                    // A RowIndex of -1 excludes the column header and the empty area.
                    // Convert.ToString turns a null cell into "", so rows without a symbol also
                    // return early.
                    if (Hit.RowIndex >= 0 && Convert.ToString(dgvPrices.Rows[Hit.RowIndex].Cells["TradingSymbol"].Value) != "")
                    {
                        this.ctmBuy.Enabled = true;
                        this.ctmSell.Enabled = true;
                        this.ctmOrderBook.Enabled = true;
                        this.ctmTradeBook.Enabled = true;
                        this.ctmCoverOrder.Enabled = true;
                        this.ctmBracketOrder.Enabled = true;
                        this.ctmSpreadOrder.Enabled = true;
                        this.ctmSnapQuote.Enabled = true;
                        this.ctmScripProperty.Enabled = true;
                        this.ctmPosition.Enabled = true;
                        this.ctmAfterMarketOrder.Enabled = true;

                        // On a cell hit, the symbol and exchange come from the clicked row. On any
                        // other hit type, such as a row header, the symbol comes from the first
                        // selected row and Exchange stays "".
                        if (Hit.Type == DataGridViewHitTestType.Cell)
                        {
                            TradingSymbol = dgvPrices.Rows[Hit.RowIndex].Cells["TradingSymbol"].Value.ToString();
                            Exchange = dgvPrices.Rows[Hit.RowIndex].Cells["Exchange"].Value.ToString();
                            m_RowIndex = Hit.RowIndex;
                            // Selecting the clicked row matters because every menu handler reads
                            // the target through SelectedRows, not through m_RowIndex alone.
                            dgvPrices.Rows[m_RowIndex].Selected = true;
                        }

                        else
                            TradingSymbol = dgvPrices.SelectedRows[0].Cells["TradingSymbol"].Value.ToString();


                        if (TradingSymbol.Trim() != "")
                        {
                            // A missing contract returns before the menu is shown, even though the
                            // items above were already enabled.
                            Contract con = ReturnContractGivenExcgAndTrdSymbol(Exchange, TradingSymbol);
                            if (con == null)
                                return;
                            if (con.Exchange.Contains("NSE"))
                            {
                                this.ctmSpreadOrder.Enabled = false;
                            }
                            if (con.MarketType == "SPREAD")
                            {

                                this.ctmBuy.Enabled = false;
                                this.ctmSell.Enabled = false;
                                this.ctmCoverOrder.Enabled = false;
                                this.ctmBracketOrder.Enabled = false;
                                this.ctmSpreadOrder.Enabled = false;
                                this.ctmAfterMarketOrder.Enabled = false;
                            }
                            if (con.StrSeries.StartsWith("FUT"))
                            {
                                // Split() with no arguments splits on whitespace. Example: a token
                                // "111 222" gives two parts, which enables the 2-leg spread item
                                // and disables the 3-leg one.
                                if (con.Token.Split().Count() > 1)
                                {
                                    this.ctmSpreadOrder.Enabled = true;
                                    this.ctmSpread3LegOrder.Enabled = false;
                                    this.ctmSpread2LegOrder.Enabled = true;
                                }
                                else
                                    this.ctmSpreadOrder.Enabled = false;
                            }
                            if (con.StrSeries.StartsWith("OPT"))
                            {
                                this.ctmSpreadOrder.Enabled = true;
                                this.ctmSpread2LegOrder.Enabled = false;
                                this.ctmSpread3LegOrder.Enabled = true;
                            }
                            // This check runs after the FUT and OPT checks. Series containing
                            // "INDEX" or "UND", or equal to "FUTIRT", therefore lose spread orders
                            // and trading items even if an earlier check enabled them.
                            if (con.StrSeries.Contains("INDEX") || con.StrSeries == "FUTIRT" || con.StrSeries.Contains("UND"))
                            {
                                this.ctmBuy.Enabled = false;
                                this.ctmSell.Enabled = false;
                                this.ctmCoverOrder.Enabled = false;
                                this.ctmBracketOrder.Enabled = false;
                                this.ctmSpreadOrder.Enabled = false;
                                this.ctmSnapQuote.Enabled = false;
                                this.ctmAfterMarketOrder.Enabled = false;
                                this.ctmCharts.Enabled = true;
                            }
                        }
                        else
                        {
                            // Reached when the symbol is only whitespace; the trading items,
                            // charts and properties are disabled.
                            this.ctmBuy.Enabled = false;
                            this.ctmSell.Enabled = false;
                            this.ctmCoverOrder.Enabled = false;
                            this.ctmBracketOrder.Enabled = false;
                            this.ctmSpreadOrder.Enabled = false;
                            this.ctmSnapQuote.Enabled = false;
                            this.ctmAfterMarketOrder.Enabled = false;
                            this.ctmCharts.Enabled = false;
                            this.ctmScripProperty.Enabled = false;
                        }
                    }
                    else
                        return;
                    // ContextMenuStrip.Show returns without waiting for a choice, so the Remove
                    // and Charts items below are updated before the user can pick one.
                    m_ContextMenuStrip.Show(Cursor.Position);
                    ctmRemove.Enabled = true;
                    if (!string.IsNullOrEmpty(TradingSymbol))
                    {
                        ctmCharts.Enabled = true;
                    }
                    else
                    {
                        ctmCharts.Enabled = false;
                    }
                    // The clicked symbol is kept in application settings. ctmRemove_Click and
                    // ctmCharts_Click write to the same setting.
                    Properties.Settings.Default.Symbol = TradingSymbol;
                }
            }
        }

        private void ctmBuy_Click(object sender, EventArgs e)
        {
            // CreateOrderWindow returns null when a row is selected with an exchange but no
            // symbol; activation is skipped in that case.
            frmOrder objfrmOrderNSEFuture = this.CreateOrderWindow("BUY");
            if (objfrmOrderNSEFuture != null)
                objfrmOrderNSEFuture.Activate();
        }

        private void ctmSell_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrderNSEFuture = this.CreateOrderWindow("SELL");
            if (objfrmOrderNSEFuture != null)
                objfrmOrderNSEFuture.Activate();
        }

        private void ctmOrderBook_Click(object sender, EventArgs e)
        {
            // Delegates to the main form's menu item, so the same code runs as from the main menu;
            // nothing happens when no main form is set.
            if (m_frmMain != null)
                m_frmMain.mnuOrderbook.PerformClick();
        }

        private void ctmTradeBook_Click(object sender, EventArgs e)
        {
            if (m_frmMain != null)
                m_frmMain.mnuTradebook.PerformClick();
        }

        /// <summary>
        /// Opens the order window prefilled for the side, then switches it to a cover order. The
        /// switch uses frmOrder.ContractObj, which is reached through the type, not the local
        /// contract, with a quantity of 1.
        /// </summary>
        private void ctmCoverOrderBuy_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrder = this.CreateOrderWindow("BUY");
            if (objfrmOrder != null)
            {
                objfrmOrder.FrmCoverOrder(frmOrder.ContractObj, "BUY", 1);
                objfrmOrder.Activate();
            }
        }

        private void ctmCoverOrderSell_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrderSell = this.CreateOrderWindow("SELL");
            if (objfrmOrderSell != null)
            {
                objfrmOrderSell.FrmCoverOrder(frmOrder.ContractObj, "SELL", 1);
                objfrmOrderSell.Activate();
            }
        }

        /// <summary>
        /// Refuses bracket orders when the selected exchange is exactly "BFO" or "BSE", before any
        /// window is created. With no selected row the exchange is null and the order window opens
        /// as usual.
        /// </summary>
        private void ctmBracketOrderBuy_Click(object sender, EventArgs e)
        {
            string exchange = GetSelectedExchangeFromGrid();
            if (exchange != null)
            {
                if (exchange == "BFO")
                {
                    MessageBox.Show("Bracket Order not enabled for BFO", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (exchange == "BSE")
                {
                    MessageBox.Show("Bracket Order not enabled for BSE", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            frmOrder objfrmOrder = this.CreateOrderWindow("BUY");
            if (objfrmOrder != null)
            {
                objfrmOrder.FrmBracketOrder(frmOrder.ContractObj, "BUY", 1);
                objfrmOrder.Activate();
            }
        }

        private void ctmBracketOrderSell_Click(object sender, EventArgs e)
        {
            string exchange = GetSelectedExchangeFromGrid();
            if (exchange != null)
            {
                if (exchange == "BFO")
                {
                    MessageBox.Show("Bracket Order not enabled for BFO", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (exchange == "BSE")
                {
                    MessageBox.Show("Bracket Order not enabled for BSE", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }
            frmOrder objfrmOrder = this.CreateOrderWindow("Sell");
            if (objfrmOrder != null)
            {
                objfrmOrder.FrmBracketOrder(frmOrder.ContractObj, "SELL", 1);
                objfrmOrder.Activate();
            }
        }

        /// <summary>
        /// The 2-leg handlers only open the order window prefilled for the chosen side and make no
        /// leg-specific call.
        /// </summary>
        private void ctm2LegOrderBuy_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrder = this.CreateOrderWindow("BUY");
            if (objfrmOrder != null)
                objfrmOrder.Activate();
        }

        private void ctm2LegOrderSell_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrder = this.CreateOrderWindow("SELL");
            if (objfrmOrder != null)
                objfrmOrder.Activate();
        }

        /// <summary>
        /// Prefills the order window, then calls Frm3LOrder to switch it to the 3-leg form before
        /// activating it.
        /// </summary>
        private void ctm3LegOrderBuy_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrder = this.CreateOrderWindow("BUY");
            if (objfrmOrder != null)
            {
                objfrmOrder.Frm3LOrder();
                objfrmOrder.Activate();
            }
        }

        private void ctm3LegOrderSell_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrder = this.CreateOrderWindow("SELL");
            if (objfrmOrder != null)
            {
                objfrmOrder.Frm3LOrder();
                objfrmOrder.Activate();
            }
        }


        /// <summary>
        /// Opens the order window prefilled for the side, then calls FrmAfterMarketOrder with
        /// frmOrder.ContractObj and a quantity of 1.
        /// </summary>
        private void ctmAfterMarketOrderBuy_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrder = this.CreateOrderWindow("BUY");
            if (objfrmOrder != null)
            {
                objfrmOrder.FrmAfterMarketOrder(frmOrder.ContractObj, "BUY", 1);
                objfrmOrder.Activate();
            }
        }

        private void ctmAfterMarketOrderSell_Click(object sender, EventArgs e)
        {
            frmOrder objfrmOrderSell = this.CreateOrderWindow("SELL");
            if (objfrmOrderSell != null)
            {
                objfrmOrderSell.FrmAfterMarketOrder(frmOrder.ContractObj, "SELL", 1);
                objfrmOrderSell.Activate();
            }
        }

        private void ctmPosition_Click(object sender, EventArgs e)
        {
            if (m_frmMain != null)
                m_frmMain.mnuRmsHoldings.PerformClick();
        }

        private void ctmDemat_Click(object sender, EventArgs e)
        {
            if (m_frmMain != null)
                m_frmMain.mnuT1Holdings.PerformClick();
        }

        private void ctmAccounts_Click(object sender, EventArgs e)
        {
            if (m_frmMain != null)
                m_frmMain.mnuAccounts.PerformClick();
        }

        /// <summary>
        /// Builds a quote window for the contract of the selected row. If a last position was
        /// saved, the window opens there; otherwise it uses its default start position. Focus moves
        /// to its symbol box once it is shown.
        /// </summary>
        private void ctmSnapQuote_Click(object sender, EventArgs e)
        {

            string tsymbol = GetSelectedTrdSymbolFromGrid();
            string exchg = GetSelectedExchangeFromGrid();
            Contract contract = ReturnContractGivenExcgAndTrdSymbol(exchg, tsymbol);

            frmSnapQuote objfrmSnapQuote = new frmSnapQuote(this, contract, m_frmMain);
            objfrmSnapQuote.Text = "SnapQuote: " + Global.ExchangeMap[contract.Exchange] + ", " + tsymbol;
            objfrmSnapQuote.ContractData = contract;
            // Point.IsEmpty is true only for (0,0), so a position saved exactly at the screen
            // origin is treated as no saved position.
            if (!Properties.Settings.Default.LastPositionSnapQuote.IsEmpty)
            {
                objfrmSnapQuote.StartPosition = FormStartPosition.Manual;
                objfrmSnapQuote.Location = Properties.Settings.Default.LastPositionSnapQuote;
            }
            objfrmSnapQuote.Show();

            objfrmSnapQuote.cboSymbol.Focus();
        }

        private void ctmSticker_Click(object sender, EventArgs e)
        {
            // The sticker form is fetched through Instance and gets the selected row's contract
            // set afresh on every click before it is shown.
            frmSticker sticker = frmSticker.Instance(this, m_frmMain);
            sticker.SetContract(ReturnContractGivenExcgAndTrdSymbol(GetSelectedExchangeFromGrid(), GetSelectedTrdSymbolFromGrid()));
            sticker.Show();
        }


        private void ctmScripProperty_Click(object sender, EventArgs e)
        {
            string tsymbol = GetSelectedTrdSymbolFromGrid();
            string exchg = GetSelectedExchangeFromGrid();
            Contract contract = ReturnContractGivenExcgAndTrdSymbol(exchg, tsymbol);

            // GetInstance may return null, in which case no window is shown.
            frmScriptProperties objfrmScriptProperties = frmScriptProperties.GetInstance(contract, m_frmMain);
            if (objfrmScriptProperties != null)
                objfrmScriptProperties.Show();
        }

        /// <summary>
        /// Stores the selected row's exchange and token joined by "_" in the Symbol setting, for
        /// example exchange "X" and token "42" give "X_42". Exchanges missing from
        /// UserProfile.Exchanges go to cmdRemove_Click; those present go to ZenberixRemove with the
        /// exchange.
        /// </summary>
        private void ctmRemove_Click(object sender, EventArgs e)
        {

            Properties.Settings.Default.Symbol = GetSelectedExchangeAppendedTokenFromGrid();
            string exchg = GetSelectedExchangeFromGrid();
            if (!UserProfile.Exchanges.Contains(exchg))
                cmdRemove_Click(Properties.Settings.Default.Symbol);
            else
            {
                ZenberixRemove(Properties.Settings.Default.Symbol, exchg);
            }
        }

        /// <summary>
        /// Returns early when the menu item is disabled, so a call from outside the menu respects
        /// the state MouseUp left. Otherwise it stores the symbol and opens a chart for the
        /// selected exchange and symbol.
        /// </summary>
        internal void ctmCharts_Click(object sender, EventArgs e)
        {
            if (!ctmCharts.Enabled)
                return;
            Properties.Settings.Default.Symbol = GetSelectedTrdSymbolFromGrid();
            m_frmMain.CreateNewChart(GetSelectedExchangeFromGrid(), GetSelectedTrdSymbolFromGrid());
            dgvPrices.Cursor = Cursors.Arrow;
        }

        /// <summary>
        /// Reads the first entry of SelectedRows. With no selected row, FirstOrDefault yields null;
        /// a null cell yields "" through Convert.ToString.
        /// </summary>
        public string GetSelectedTrdSymbolFromGrid()
        {
            return dgvPrices.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Convert.ToString(row.Cells["TradingSymbol"].Value)).FirstOrDefault();
        }

        public string GetSelectedExchangeFromGrid()
        {
            return dgvPrices.SelectedRows.Cast<DataGridViewRow>()
               .Select(row => Convert.ToString(row.Cells["Exchange"].Value)).FirstOrDefault();
        }

        public string GetSelectedExchangeAppendedTokenFromGrid()
        {
            // Unlike the other helpers, this one calls Value.ToString() on both cells, so both
            // need a value.
            return dgvPrices.SelectedRows.Cast<DataGridViewRow>()
               .Select(row => Convert.ToString(row.Cells["Exchange"].Value.ToString() + "_" + row.Cells["Token"].Value.ToString())).FirstOrDefault();
        }

        /// <summary>
        /// Returns the shared order form from GetInstance, prefilled when possible. With no
        /// selected exchange the form comes back unfilled. With an exchange but no symbol the
        /// result is null. Otherwise, if the contract is found and its market type is not "SPREAD",
        /// the form is filled with the side, a quantity of 1, the product "CNC" and false.
        /// </summary>
        public frmOrder CreateOrderWindow(string buyOrSell = "BUY")
        {
            frmOrder objfrmOrderNSEFuture = frmOrder.GetInstance(this, m_frmMain);
            string TradingSymbol = this.GetSelectedTrdSymbolFromGrid();
            string exchg = this.GetSelectedExchangeFromGrid();
            if (string.IsNullOrEmpty(exchg))
                return objfrmOrderNSEFuture;
            exchg = GetSelectedExchangeFromGrid();
            if (string.IsNullOrEmpty(TradingSymbol))
                return null;
            Contract contract = ReturnContractGivenExcgAndTrdSymbol(exchg, TradingSymbol);
            if (contract != null && contract.MarketType != "SPREAD")
            {
                int orderQty = 1;
                objfrmOrderNSEFuture.FrmNewOrder(TradingSymbol == null ? null : contract,
                                                buyOrSell, orderQty, "CNC", false);
            }
            return objfrmOrderNSEFuture;
        }

        /// <summary>
        /// Does the same as the grid-based overload, but with a given contract whose StrSymbolName
        /// acts as the symbol. An empty exchange returns the unfilled form, and an empty symbol
        /// returns null.
        /// </summary>
        public frmOrder CreateOrderWindow(Contract contract, string buyOrSell = "BUY")
        {
            frmOrder objfrmOrderNSEFuture = frmOrder.GetInstance(this, m_frmMain);
            string TradingSymbol = contract.StrSymbolName;
            if (string.IsNullOrEmpty(contract.Exchange))
                return objfrmOrderNSEFuture;
            if (string.IsNullOrEmpty(TradingSymbol))
                return null;
            if (contract != null && contract.MarketType != "SPREAD")
            {
                int orderQty = 1;
                objfrmOrderNSEFuture.FrmNewOrder(TradingSymbol == null ? null : contract,
                                                buyOrSell, orderQty, "CNC", false);
            }
            return objfrmOrderNSEFuture;
        }

        /// <summary>
        /// Opens a basic alert window for the selected contract, passing the row's "Last" cell text
        /// as the price. It returns without a window when no contract matches.
        /// </summary>
        internal void ctmBasicAlert_Click(object sender, EventArgs e)
        {
            string tsymbol = GetSelectedTrdSymbolFromGrid();
            string exchg = GetSelectedExchangeFromGrid();
            Contract contract = ReturnContractGivenExcgAndTrdSymbol(exchg, tsymbol);
            if (contract == null)
                return;
            string LTP = GetSelectedLTPFromGrid();

            frmBasicAlert objfrmBasicAlert = new frmBasicAlert(contract, m_frmMain, LTP);
            objfrmBasicAlert.ContractData = contract;
            objfrmBasicAlert.Show();
        }

        public string GetSelectedLTPFromGrid()
        {
            // Returns the "Last" column as text, exactly as shown in the grid, with no numeric
            // parsing.
            return dgvPrices.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Convert.ToString(row.Cells["Last"].Value)).FirstOrDefault();
        }

        /// <summary>
        /// Opens a chart for the selected row, like the Charts menu item, but without its enabled
        /// check or the settings write.
        /// </summary>
        private void cmdChart_Click(object sender, CommandEventArgs e)
        {
            m_frmMain.CreateNewChart(GetSelectedExchangeFromGrid(), GetSelectedTrdSymbolFromGrid());
        }



        /// <summary>
        /// Always searches open charts for one to reuse before creating a new one.
        /// </summary>
        public ctlChart GetChart(ChartSelection Selection)
        {
            return GetChart(Selection, false);
        }

        /// <summary>
        /// With CreateNew false, the first open chart with the same symbol, at least the requested
        /// bar count and the same periodicity and interval is returned. Example: a request for 500
        /// bars of 5 Min reuses a 1000-bar 5 Min chart, but not a 300-bar one. Otherwise a new
        /// chart is built, subject to the 12-chart cap, and kept only if it loaded more than three
        /// records.
        /// </summary>
        public ctlChart GetChart(ChartSelection Selection, bool CreateNew, bool tempApply = true, bool adToolmenu = true)
        {
            ctlChart objChart = null;


            if (CreateNew == false)
            {
                foreach (NUIDocument objDocument in m_frmMain.m_DockManager.DocumentManager.Documents)
                {
                    // Only documents whose client control is named "ctlChart" are considered, and
                    // the cast relies on such clients being ctlChart instances.
                    if (objDocument.Client.Name == "ctlChart")
                    {
                        objChart = (ctlChart)objDocument.Client;
                        if (((ctlChart)objChart).m_Symbol == Selection.Symbol)
                        {
                            if (objChart.m_Bars >= Selection.Bars)
                            {
                                if (objChart.m_Periodicity == Selection.Periodicity && objChart.m_BarSize == Selection.Interval)
                                {
                                    return objChart;
                                }
                            }
                        }
                    }
                }
            }
            string title = GetChartTitle(Selection.Exchange, Selection.Symbol, Selection.Periodicity, Selection.Interval);

            chartCount = m_frmMain.m_DockManager.DocumentManager.Documents
                           .Count(document => document.Client.Name == "ctlChart");
            // With 12 or more chart documents open, no chart is created; chartInitiated is set to
            // 1 and null is returned.
            if (chartCount >= 12)
            {
                chartInitiated = 1;
                MessageBox.Show("Maximum limit of opening charts has reached. Please close an opened chart to create a new chart.", Global.AppName);
                return null;
            }
            m_frmMain.ShowStatus("Requesting " + title + ".", System.Drawing.Color.Black);

            objChart = new ctlChart(m_frmMain, this, Selection.Symbol, Selection.Exchange, Selection.Periodicity, Selection.Interval, Selection.Bars, false, tempApply);
            // A chart with three or fewer records counts as a failed load: it is disposed, and the
            // failure is reported with a "Timeout" caption.
            if (objChart.StockChartX1.RecordCount > 3)
            {
                objChart.Dock = DockStyle.Fill;
                NUIDocument objDocument = new NUIDocument(title, -1, objChart);
                m_frmMain.m_DockManager.DocumentManager.AddDocument(objDocument);
                // The chart keeps a reference to its hosting document, set once the document has
                // been added.
                objChart.document = objDocument;
                m_frmMain.ShowStatus("");
                return objChart;
            }
            else
            {
                objChart.DisposeEx();
                MessageBox.Show("Failed to load " + title, "Timeout", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                m_frmMain.ShowStatus("Failed to load " + title, System.Drawing.Color.Black);
                return null;

            }
        }


        /// <summary>
        /// Applies the same 12-chart cap and title as GetChart and keeps the title in
        /// displaystatus. It then creates and docks the new chart directly, with tempApply true.
        /// There is no reuse search and no record-count check.
        /// </summary>
        public void LoadRealTimeChartAsync(ChartSelection selection, Action<ctlChart> onCompleted)
        {
            string title = GetChartTitle(selection.Exchange, selection.Symbol, selection.Periodicity, selection.Interval);
            chartCount = m_frmMain.m_DockManager.DocumentManager.Documents
                           .Count(document => document.Client.Name == "ctlChart");
            if (chartCount >= 12)
            {
                chartInitiated = 1;
                MessageBox.Show("Maximum limit of opening charts has reached. Please close an opened chart to create a new chart.", Global.AppName);
                return;
            }
            displaystatus = title;
            m_frmMain.ShowStatus("Requesting " + displaystatus + ".", System.Drawing.Color.Black);

            ctlChart objChart = new ctlChart(m_frmMain, this, selection.Symbol, selection.Exchange, selection.Periodicity, selection.Interval, selection.Bars, false, true);
            objChart.Dock = DockStyle.Fill;
            NUIDocument objDocument = new NUIDocument(title, -1, objChart);
            m_frmMain.m_DockManager.DocumentManager.AddDocument(objDocument);
            objChart.document = objDocument;
            m_frmMain.ShowStatus("");
        }

        /// <summary>
        /// Builds a title from the symbol plus a periodicity suffix. Examples: "ABC" Minutely 5
        /// gives "ABC 5 Min"; Daily 1 gives "ABC Daily"; Daily 2 gives "ABC 2 Day"; Weekly 3 gives
        /// "ABC 3 Wk". Seconds, minutes and hours always show the size, so size 1 gives "ABC 1
        /// Min". A periodicity not listed leaves the bare symbol.
        /// </summary>
        public string GetChartTitle(string exchange, string symbol, Periodicity BarPeriodicity, int BarSize)
        {
            Contract contract = ReturnContractGivenExcgAndTrdSymbol(exchange, symbol);
            // The contract is looked up only to decide on whitespace stripping. An unmatched
            // symbol keeps its spaces, and an INDEX series loses every whitespace character, so
            // "AB CD" becomes "ABCD".
            if (contract != null && contract.StrSeries == "INDEX")
                symbol = System.Text.RegularExpressions.Regex.Replace(symbol, @"\s", "");
            string title = symbol;

            switch (BarPeriodicity)
            {
                case Periodicity.Secondly:
                    title = title + " " + BarSize.ToString() + " Sec";
                    break;
                case Periodicity.Minutely:
                    title = title + " " + BarSize.ToString() + " Min";
                    break;
                case Periodicity.Hourly:
                    title = title + " " + BarSize.ToString() + " Hour";
                    break;
                case Periodicity.Daily:
                    if (BarSize > 1)
                        title = title + " " + BarSize.ToString() + " Day";
                    else
                        title = title + " Daily";
                    break;
                case Periodicity.Weekly:
                    if (BarSize > 1)
                        title = title + " " + BarSize.ToString() + " Wk";
                    else
                        title = title + " Weekly";
                    break;
                case Periodicity.Monthly:
                    if (BarSize > 1)
                        title = title + " " + BarSize.ToString() + " Mon";
                    else
                        title = title + " Monthly";
                    break;
            }

            return title;
        }

        /// <summary>
        /// Forwards to the two-argument overload with false as the second argument.
        /// </summary>
        public PriceUpdate GetLastPriceAndVolume(Contract contract)
        {
            return GetLastPriceAndVolume(contract, false);
        }

        public PriceUpdate GetLastPriceAndVolume(string symbol)
        {
            return null;
        }
    }
}
