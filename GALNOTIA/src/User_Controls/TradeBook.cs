/*
 * Shows the account's trades in a grid with buy/sell totals in the footer. The grid is loaded from
 * the trades API when the control is built and on Refresh. Live trade events insert new rows at
 * the top. After each load or insert, UpdateFooterValues rescans every grid row and rebuilds all
 * totals from zero, so the footer is derived only from what the grid holds. The saved column
 * layout from frmMain is applied on Load. Right-click menus offer column choice on headers and
 * Excel export on cells.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using Newtonsoft.Json;
using Ray;

namespace GALNOTIA.User_Controls
{
    public partial class TradeBook : UserControl
    {
        /// <summary>
        /// Single shared instance; once created, later GetInstance calls return it and ignore their
        /// arguments.
        /// </summary>
        private static TradeBook _instance;
        private readonly frmMain _main;
        /// <summary>
        /// _buyQty and _sellQty sum the grid's quantity column, which holds lots for MCX rows. The
        /// _local fields sum quantity times lot size times multiplier, so they can serve as the
        /// divisor for average prices.
        /// </summary>
        private int _buyQty;
        private int _localBuyQty;
        private int _sellQty;
        private int _localSellQty;
        private double _buyVal;
        private double _sellVal;

        private readonly Dictionary<string, Order> _tradeOrders = new Dictionary<string, Order>();
        private readonly Dictionary<string, GALNOTIA.ExpandableDataGridView.TreeGridNode> _tradesDataGridViewRows = new Dictionary<string, GALNOTIA.ExpandableDataGridView.TreeGridNode>();

        /// <summary>
        /// Unix epoch shifted by 5 h 30 min, so added exchange seconds display at that offset; e.g.
        /// 3600 seconds shows as 06:30 on 1970-01-01.
        /// </summary>
        DateTime _baseTime = new DateTime(1970, 1, 1, 5, 30, 0);
        /// <summary>
        /// Header text mapped to visibility, rebuilt on every header click and handed to the column
        /// profile dialog.
        /// </summary>
        Dictionary<string, bool> _columnVisibility = new Dictionary<string, bool>();
        private ctlData _ctlData;
        /// <summary>
        /// Grid from the most recent header click; the column profile dialog edits this one.
        /// </summary>
        private DataGridView _dataGrid;
        /// <summary>
        /// Saved layout strings, one "visible,displayIndex[,width]" entry per name in
        /// Global.TradeBookColumnList, applied on Load.
        /// </summary>
        private string[] _columnVisible;

        /// <summary>
        /// Private so construction goes through GetInstance. The live-trade handler is subscribed
        /// before FetchTrades; FetchTrades is async void, so the constructor continues after its
        /// first await and rows arrive later.
        /// </summary>
        private TradeBook(frmMain main, ctlData ctlData)
        {
            _ctlData = ctlData;
            _main = main;
            _columnVisible = main.TradeBookColumnVisible;
            InitializeComponent();
            gboxTrades.Dock = DockStyle.Fill;
            _buyQty = 0;
            _buyVal = 0.0;
            _sellQty = 0;
            _sellVal = 0.0;

            _main.DataApi.TrdUpdtEvent += DataApi_TrdUpdtEvent;
            chooseColumnsToolStripMenuItem.Click += tradeBookCMS_ItemClicked;
            writeToExceToolStripMenuItem.Click += writeToExceToolStripMenuItem_Click;
            FetchTrades();
            tradeBookDataGrid.DoubleBuffered(true);
            // Colors are applied here only for a non-blank style; Load applies them again
            // unconditionally.
            if (_main.m_Style != null && _main.m_Style.Trim() != "")
            {
                tradeBookDataGrid.UpdateTreeGridViewColors(_main.m_Style);
            }
            foreach (DataGridViewColumn col in tradeBookDataGrid.Columns)
            {
                // Exact, case-sensitive comparison of trimmed header text against these five
                // strings.
                if (col.HeaderText.Trim() == "Traded qty" || col.HeaderText.Trim() == "Trade price" || col.HeaderText.Trim() == "Tradeid" || col.HeaderText.Trim() == "Oms orderid" || col.HeaderText.Trim() == "Exchange orderid")
                {
                    col.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }



        }
        /// <summary>
        /// Loads every trade from the API into the grid. Error replies are reported and leave the
        /// grid as it was. A "No Trades" success clears the grid and zeroes the footer. An
        /// unauthorised error ends the process. Any exception, including a missing JSON key, is
        /// caught and shown in a message box.
        /// </summary>
        async void FetchTrades()
        {
            try
            {
            var resultString = await RayApi.Instance(Global.data_server, Global.feed_server).TradesAsync();
            dynamic root = JsonConvert.DeserializeObject<Dictionary<String, Object>>(resultString);
            dynamic data = null;
            if (root.ContainsKey("errors"))
            {
                string errorStr = "Error occurred: ";
                dynamic errors = JsonConvert.DeserializeObject<Dictionary<String, Object>>(root["errors"].ToString());
                if (errors.ContainsKey("detail"))
                {
                    errorStr += errors["detail"];
                }
                MessageBox.Show(errorStr, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (root["status"] == "success" && root["message"].Trim() == "No Trades")
            {
                tradeBookDataGrid.Rows.Clear();
                UpdateFooterValues();
                return;
            }
            if (root["status"] == "success")
            {
                // Re-serializes the nested trades array and reads it back as a dynamic so each
                // trade can be indexed by key.
                data = Global.JsonDeserialize<object>(Convert.ToString(JsonConvert.SerializeObject(root["data"]["trades"])));
                // The grid is cleared only on a success reply, so failed fetches keep the old
                // rows.
                tradeBookDataGrid.Rows.Clear();
            }
            else if (root["status"] == "error")
            {
                if (Convert.ToString(JsonConvert.SerializeObject(root["message"])).ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    // Environment.Exit ends the process, so the message below is not reached in
                    // this case.
                    Environment.Exit(0);
                }
                MessageBox.Show(string.Format(" Trade book not fetched. Error reason : +  {0}.", (JsonConvert.SerializeObject(root["message"]))));
                return;
            }
            // Index of the next appended row; it advances only when a row is added, and the grid
            // was just cleared, so Rows[i] is always the row just added.
            int i = 0;
            if (data == null) return;
            foreach (var t in data)
            {
                string exchange = Convert.ToString(t["exchange"]);
                var contract = _ctlData.ReturnContractGivenExchangeAndToken(Convert.ToString(t["exchange"]), Convert.ToString(t["instrument_token"]));
                // Trades whose exchange and token resolve to no contract are skipped and never
                // shown or totalled.
                if (contract != null)
                {
                    tradeBookDataGrid.Rows.Add(new DataGridViewRow());
                    var trade = tradeBookDataGrid.Rows[i];
                    trade.Cells["tb_exchange"].Value = t["exchange"];
                    trade.Cells["tb_trdSymbol"].Value = t["trading_symbol"];
                    trade.Cells["tb_instruToken"].Value = t["instrument_token"];
                    trade.Cells["tb_txnType"].Value = t["transaction_type"];
                    if (exchange.Contains("MCX"))
                    {
                        // MCX quantity is shown in lots; e.g. filled_quantity 200 with LLotSize
                        // 100 shows 2.
                        trade.Cells["tb_tradedQty"].Value = (t["filled_quantity"] / contract.LLotSize);
                    }
                    else
                    {
                        trade.Cells["tb_tradedQty"].Value = t["filled_quantity"];
                    }
                    trade.Cells["tb_trdPrice"].Value = t["trade_price"];
                    trade.Cells["tb_trdId"].Value = t["trade_id"];
                    trade.Cells["tb_omsOrderId"].Value = t["oms_order_id"];
                    trade.Cells["tb_exchangeOrderId"].Value = t["exchange_order_id"];
                    trade.Cells["tb_productType"].Value = t["product"];
                    // exchange_time is read as seconds since the epoch.
                    trade.Cells["tb_updateTime"].Value = _baseTime.AddSeconds((long)t["exchange_time"]);
                    i++;
                }
            }
            UpdateFooterValues();
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(" Trade book not fetched. Error reason : {0}.", ex.Message), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        public static TradeBook GetInstance(frmMain main, ctlData ctlData)
        {
            return _instance ?? (_instance = new TradeBook(main, ctlData));
        }
        /// <summary>
        /// Recomputes the footer from the grid rows. Calls from other threads are re-posted to the
        /// UI thread. Totals and labels are first reset to zero, which is what an empty grid shows.
        /// Labels are rewritten after each counted row. Worked example: one MCX BUY row with qty 2,
        /// LotSize 10, multiplier 1 and price 50 gives BQ 2, local qty 20, BV 1000 and B-ATP
        /// 1000/20 = 50.
        /// </summary>
        void UpdateFooterValues()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateFooterValues));
                return;
            }
            _buyQty = 0;
            _localBuyQty = 0;
            _buyVal = 0.0;
            _sellQty = 0;
            _localSellQty = 0;
            _sellVal = 0.0;
            txtBuyQty.Text = "BQ : " + _buyQty;
            txtBuyVal.Text = "BV : " + _buyVal;
            txtSellVal.Text = "SV : " + _sellVal;
            txtSellQty.Text = "SQ : " + _sellQty;
            txtNetQty.Text = "NQ : " + (_buyQty - _sellQty);
            // Net value is sells minus buys, while net quantity is buys minus sells.
            txtNetVal.Text = "NV : " + (_sellVal - _buyVal);
            txtAvgBuyVal.Text = "B-ATP : " + 0;
            txtAvgSellVal.Text = "S-ATP : " + 0;
            foreach (DataGridViewRow t in tradeBookDataGrid.Rows)
            {
                string exchange = t.Cells["tb_exchange"].Value.ToString();
                string instruKey = t.Cells["tb_instruToken"].Value.ToString();
                // Rows with no matching contract are left out of every total.
                var contract = _ctlData.ReturnContractGivenExchangeAndToken(exchange, instruKey);
                if (contract != null)
                {
                    string txnType = t.Cells["tb_txnType"].Value.ToString();
                    int qty = Convert.ToInt32(t.Cells["tb_tradedQty"].Value.ToString());
                    double price = Convert.ToDouble(t.Cells["tb_trdPrice"].Value.ToString());
                    int lotSize = 1;
                    if (exchange.Contains("MCX"))
                    {
                        // MCX rows scale by the lot size looked up by symbol name in mcxRatios;
                        // other exchanges use 1.
                        lotSize = _ctlData.mcxRatios[contract.StrSymbolName].LotSize;
                    }
                    // Transaction types other than "BUY" and "SELL" add nothing.
                    switch (txnType)
                    {
                        case "BUY":
                            _buyQty += qty;
                            _localBuyQty += qty * lotSize * contract.LMultiplier;
                            _buyVal += qty * lotSize * price * contract.LMultiplier;

                            break;
                        case "SELL":
                            _sellQty += qty;
                            _localSellQty += qty * lotSize * contract.LMultiplier;
                            _sellVal += qty * lotSize * price * contract.LMultiplier;
                            break;
                    }
                    txtBuyQty.Text = "BQ : " + _buyQty;
                    txtBuyVal.Text = "BV : " + _buyVal;
                    txtSellVal.Text = "SV : " + _sellVal;
                    txtSellQty.Text = "SQ : " + _sellQty;
                    txtNetQty.Text = "NQ : " + (_buyQty - _sellQty);
                    txtNetVal.Text = "NV : " + (_sellVal - _buyVal);
                    // The averages are shown only once that side has quantity; otherwise they keep
                    // the 0 set by the reset. Values are rounded to two decimals.
                    if (_buyQty != 0)
                    {
                        txtAvgBuyVal.Text = "B-ATP : " + Math.Round((_buyVal / _localBuyQty), 2);
                    }
                    if (_sellQty != 0)
                    {
                        txtAvgSellVal.Text = "S-ATP : " + Math.Round((_sellVal / _localSellQty), 2);
                    }

                }
            }
        }

        /// <summary>
        /// Handles a live trade update from the DataApi. It re-posts itself to the UI thread with
        /// the same trade object. Updates for unknown contracts are dropped. The trade is inserted
        /// as the newest row and the footer is rebuilt.
        /// </summary>
        private void DataApi_TrdUpdtEvent(Ray.StTradeUpdate tradeObj)
        {

            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DataApi_TrdUpdtEvent(tradeObj)));
                return;
            }

            var contract = _ctlData.ReturnContractGivenExchangeAndToken(tradeObj.exchange, tradeObj.instruToken);
            if (contract == null) return;
            var trade = new DataGridViewRow();
            // Inserted at index 0 so the newest trade is listed first; its cells are then filled
            // by column name.
            tradeBookDataGrid.Rows.Insert(0, trade);
            trade.Cells["tb_exchange"].Value = tradeObj.exchange;
            trade.Cells["tb_trdSymbol"].Value = tradeObj.trdSymbol;
            trade.Cells["tb_instruToken"].Value = tradeObj.instruToken;
            trade.Cells["tb_txnType"].Value = tradeObj.txnType;
            if (tradeObj.exchange.Contains("MCX"))
            {
                // Same lot conversion as in FetchTrades, so live and fetched MCX rows use the same
                // units.
                trade.Cells["tb_tradedQty"].Value = (tradeObj.filledQty / contract.LLotSize); ;
            }
            else
            {
                trade.Cells["tb_tradedQty"].Value = tradeObj.filledQty;
            }
            trade.Cells["tb_trdPrice"].Value = tradeObj.trdPrice;
            trade.Cells["tb_trdId"].Value = tradeObj.trdId;
            trade.Cells["tb_omsOrderId"].Value = tradeObj.omsOrdId;
            trade.Cells["tb_exchangeOrderId"].Value = tradeObj.excgOrdId;
            trade.Cells["tb_productType"].Value = tradeObj.Product;
            trade.Cells["tb_updateTime"].Value = _baseTime.AddSeconds(tradeObj.excgTime);
            UpdateFooterValues();

        }

        /// <summary>
        /// Reloads everything; a successful reply replaces all current rows, including ones added
        /// from live updates.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            FetchTrades();
        }

        /// <summary>
        /// Takes a fresh snapshot of each column's visibility, keyed by header text and skipping
        /// "UserId". It remembers the clicked grid. On a right-click that lands on a column header,
        /// it opens the Choose Columns menu.
        /// </summary>
        private void tradeBookGRV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            DataGridView view = sender as DataGridView;
            if (view != null)
            {
                int columnCount = view.Columns.Count;
                _columnVisibility.Clear();

                for (int i = 0; i < columnCount; i++)
                {
                    string headerText = view.Columns[i].HeaderText;

                    // Skip 'UserId' column
                    if (headerText != "UserId")
                    {
                        _columnVisibility[headerText] = view.Columns[i].Visible;
                    }
                }
            }

            _dataGrid = view;
            if (e.Button == MouseButtons.Right)
            {
                if (tradeBookDataGrid.HitTest(e.X, e.Y).Type == DataGridViewHitTestType.ColumnHeader)
                {
                    tradeBookCMS.Show(Cursor.Position);
                }
            }
        }


        /// <summary>
        /// Opens the column profile dialog modally on the last header-clicked grid and its
        /// visibility snapshot. The menu opens only from a header right-click, so both are set by
        /// then.
        /// </summary>
        private void tradeBookCMS_ItemClicked(object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            using (Forms.frmColumnProfile frmColumnProfile = new Forms.frmColumnProfile(_dataGrid, _columnVisibility))
            {
                frmColumnProfile.TopMost = true;
                frmColumnProfile.ShowDialog();
            }
        }

        private void writeToExceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tradeBookDataGrid.WriteToExcel();
        }

        /// <summary>
        /// A right-click on a data cell selects that cell and row and shows the Write to Excel
        /// menu. It does nothing on an empty grid or on a header click, where the row or column
        /// index is -1.
        /// </summary>
        private void tradeBookGRV_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (tradeBookDataGrid.RowCount <= 0 || e.RowIndex == -1 || e.ColumnIndex == -1) return;
                tradeBookDataGrid.CurrentCell =
                    tradeBookDataGrid.Rows[e.RowIndex].Cells[e.ColumnIndex]; //Select the clicked cell, for instance.
                tradeBookDataGrid.Rows[e.RowIndex].Selected = true;
                tradeBookDataGrid.Focus();
                writeToExceToolStripMenuItem.Enabled = true;
                TradeBookCtms.Show(tradeBookDataGrid, Cursor.Position);

            }
        }

        private void ctlTradeBook_Load(object sender, EventArgs e)
        {
            int count = 0;
            // The saved layout is used only when it has exactly one entry more than the column
            // list; any other count keeps the designer layout.
            if (_columnVisible != null && Global.TradeBookColumnList.Count == _columnVisible.Length - 1)
            {
                foreach (string s in Global.TradeBookColumnList)
                {
                    DataGridViewColumn col = tradeBookDataGrid.Columns[s];
                    // Each entry is split like "1,3,80": visible unless the first field is "0",
                    // display index 3 if it parses as a short, and width 80 when a third field
                    // exists.
                    string[] colParameters = (_columnVisible[count]).Split(',');
                    if (col != null)
                    {

                        col.Visible = colParameters[0].Trim() != "0";
                        short position;

                        if (short.TryParse(colParameters[1].Trim(), out position))
                        {
                            col.DisplayIndex = position;
                        }
                        if (colParameters.Count() > 2)
                        {
                            col.Width = Convert.ToInt16(colParameters[2]);
                        }

                    }

                    // The index advances even for names missing from the grid, keeping entries
                    // aligned with list positions.
                    count = count + 1;
                }

            }
            tradeBookDataGrid.UpdateTreeGridViewColors(_main.m_Style);
        }

        /// <summary>
        /// Detaches from the DataApi trade event before disposing, so later trade updates no longer
        /// reach this control's handler.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            //need to unsubscribe events explicitly from non-usercontrols
            _main.DataApi.TrdUpdtEvent -= DataApi_TrdUpdtEvent;

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
