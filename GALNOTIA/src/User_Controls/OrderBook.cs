/*
 * Shows pending and completed orders in two tree grids, restores each grid's column layout, maps
 * keyboard shortcuts to order actions and plays sound sequences on a background worker. The
 * private constructor wires the data API's order-update event and the context menu handlers,
 * styles both grids, then calls FetchOrders. The Load handler later applies the saved column
 * settings and creates the BackgroundWorker that Speak depends on. Keystrokes reach TrappedKeyDown
 * through ProcessKeyPreview, which discards queued character messages when a shortcut suppresses
 * the key press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.Data;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using GALNOTIA.ExpandableDataGridView;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {
        #region _Global_Varaibles_

        internal BackgroundWorker BackgroundWorker1;
        /// <summary>
        /// String-keyed pending orders, paired with _pendingDataGridViewRows, a string-keyed map to
        /// tree grid nodes; the two completed-order dictionaries below form the matching pair.
        /// </summary>
        public readonly Dictionary<string, Order> PendingOrders = new Dictionary<string, Order>();
        private readonly Dictionary<string, TreeGridNode> _pendingDataGridViewRows = new Dictionary<string, TreeGridNode>();

        public readonly Dictionary<string, Order> _completeOrders = new Dictionary<string, Order>();
        private readonly Dictionary<string, TreeGridNode> _completeDataGridViewRows = new Dictionary<string, TreeGridNode>();

        private DataTable _completeOrderDataTable = new DataTable();
        private DataTable _pendingOrderDataTable = new DataTable();
        private Dictionary<string, bool> _columnVisibility = new Dictionary<string, bool>();

        private ctlData _ctlData;
        /// <summary>
        /// Running buy and sell quantity and value totals, which the constructor starts at zero.
        /// </summary>
        private int _buyQty;
        private int _sellQty;
        private double _buyVal;
        private double _sellVal;
        private DataGridView dataGrid;
        private readonly frmMain _main;
        /// <summary>
        /// Saved layout strings from the main form, one comma-separated entry per column, read in
        /// ctlOrderBook_Load.
        /// </summary>
        private string[] _pendingColumnVisible;
        private string[] _completedColumnVisible;

        #endregion

        #region _Controls_

        private IContainer components;
        private Timer timer1;
        public TreeGridView dgvPending;
        private NUIPanel footerPanel;
        private NButton btnCancel;
        private NButton btnModify;
        private SplitContainer splitContainer1;
        public TreeGridView dgvCompleted;
        internal NButton btnRefresh;
        private NGrouper gboxPendingOrders;
        private NGrouper gboxCompleteOrders;
        private NButton CancelAllButton;
        private NButton ExitButton;
        private NContextMenu ctmChooseColumn;
        private NCommand chooseColumnsToolStripMenuItem;
        public NStatusBar nStatusBar1;
        public NStatusBarPanel txtBuyQty;
        public NStatusBarPanel txtBuyVal;
        public NStatusBarPanel txtSellVal;
        public NStatusBarPanel txtSellQty;
        public NStatusBarPanel txtNetVal;
        public NStatusBarPanel txtNetQty;
        private NContextMenu pendOrderCTMS;
        private NCommand ctmOrderBookWriteToExcel;
        private NContextMenu orderBookCompOrdersCTMS;
        private NCommand compOrderCtmWriteToExcel;
        private NCommand ctmOrderBookHistoryDetail;
        private NCommand compOrderCtmHistoryDetail;
        private ToolTip ToolTipButtonText;
        private DataGridViewTextBoxColumn PExchange;
        private DataGridViewTextBoxColumn PProductType;
        private DataGridViewTextBoxColumn PTradingSymbol;
        private DataGridViewTextBoxColumn POrderType;
        private DataGridViewTextBoxColumn PBuySell;
        private DataGridViewTextBoxColumn PTotalQuantity;
        private DataGridViewTextBoxColumn PPendingQuantity;
        private DataGridViewTextBoxColumn PDisclosedQuantity;
        private DataGridViewTextBoxColumn PPrice;
        private DataGridViewTextBoxColumn PTriggerPrice;
        private DataGridViewTextBoxColumn PValidity;
        private DataGridViewTextBoxColumn PStatus;
        private DataGridViewTextBoxColumn PRejectionReason;
        private DataGridViewTextBoxColumn PAveragePrice;
        private DataGridViewTextBoxColumn PUpdateTime;
        private DataGridViewTextBoxColumn POmsOrderId;
        private DataGridViewTextBoxColumn PExchangeOrderId;
        private DataGridViewTextBoxColumn PUserID;
        private DataGridViewTextBoxColumn PClientId;
        private DataGridViewTextBoxColumn Exchange;
        private DataGridViewTextBoxColumn ProductType;
        private DataGridViewTextBoxColumn TradingSymbol;
        private DataGridViewTextBoxColumn OrderType;
        private DataGridViewTextBoxColumn BuySell;
        private DataGridViewTextBoxColumn InitialQuantity;
        private DataGridViewTextBoxColumn TotalQuantity;
        private DataGridViewTextBoxColumn TradedQuantity;
        private DataGridViewTextBoxColumn DisclosedQuantity;
        private DataGridViewTextBoxColumn Price;
        private DataGridViewTextBoxColumn TriggerPrice;
        private DataGridViewTextBoxColumn Status;
        private DataGridViewTextBoxColumn Validity;
        private DataGridViewTextBoxColumn RejectionReason;
        private DataGridViewTextBoxColumn AveragePrice;
        private DataGridViewTextBoxColumn UpdateTime;
        private DataGridViewTextBoxColumn OmsOrderId;
        private DataGridViewTextBoxColumn ExchangeOrderId;
        private DataGridViewTextBoxColumn UserId;
        private DataGridViewTextBoxColumn ClientId;

        #endregion

        #region _Instance_

        /// <summary>
        /// Static reference to one OrderBook; the constructor is private, so instances can only be
        /// created inside this class.
        /// </summary>
        private static OrderBook _instance;

        private OrderBook(frmMain main, ctlData ctlData)
        {
            _ctlData = ctlData;
            _main = main;
            _buyQty = 0;
            _buyVal = 0;
            _sellQty = 0;
            _sellVal = 0;
            // Copied before InitializeComponent but applied only in the Load handler, once the
            // designer columns exist.
            _pendingColumnVisible = main.OrderBookPendingVisible;
            _completedColumnVisible = main.OrderBookCompletedVisible;
            InitializeComponent();
            // Subscribed after InitializeComponent, so the grids exist before any order update
            // arrives.
            _main.DataApi.OrdUpdtEvent += DataApi_OrdUpdtEvent;
            chooseColumnsToolStripMenuItem.Click += chooseColumns_ItemClicked;
            ctmOrderBookWriteToExcel.Click += ctmWriteToExcelToolStripMenuItem_Click;
            ctmOrderBookHistoryDetail.Click += ctmOrderBookHistoryDetail_Click;
            compOrderCtmHistoryDetail.Click += compOrderCtmHistoryDetail_Click;
            compOrderCtmWriteToExcel.Click += compOrderCtmWriteToExcel_Click;
            dgvPending.DoubleBuffered(true);
            dgvCompleted.DoubleBuffered(true);
            // Colours are applied here only for a non-blank style; the Load handler applies them
            // again without this check.
            if (_main.m_Style != null && _main.m_Style.Trim() != "")
            {
                dgvPending.UpdateTreeGridViewColors(_main.m_Style);
                dgvCompleted.UpdateTreeGridViewColors(_main.m_Style);
            }

            // Right-aligns the header of every pending column whose trimmed caption is not one of
            // the listed captions, and listed columns keep their default alignment. The test is by
            // caption text, so renaming a header in the designer changes its alignment.
            foreach (DataGridViewColumn x in this.dgvPending.Columns)
            {
                if (x.HeaderText.Trim() != "Segment" && x.HeaderText.Trim() != "Userid" && x.HeaderText.Trim() != "Accountid" && x.HeaderText.Trim() != "Product type" && x.HeaderText.Trim() != "Trading symbol" && x.HeaderText.Trim() != "Order type" && x.HeaderText.Trim() != "Buy/Sell" && x.HeaderText.Trim() != "Status" && x.HeaderText.Trim() != "Rejection reason" && x.HeaderText.Trim() != "Update time")
                {
                    x.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }

            // Same caption rule for the completed grid.
            foreach (DataGridViewColumn x in this.dgvCompleted.Columns)
            {
                if (x.HeaderText.Trim() != "Segment" && x.HeaderText.Trim() != "Userid" && x.HeaderText.Trim() != "Accountid" && x.HeaderText.Trim() != "Product type" && x.HeaderText.Trim() != "Trading symbol" && x.HeaderText.Trim() != "Order type" && x.HeaderText.Trim() != "Buy/Sell" && x.HeaderText.Trim() != "Status" && x.HeaderText.Trim() != "Rejection reason" && x.HeaderText.Trim() != "Update time")
                {
                    x.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
            }

            // Orders are loaded last, after event wiring and styling are done.
            FetchOrders();
        }




        #region _Init_

        private void ctlOrderBook_Load(object sender, EventArgs e)
        {
            var pendingColCount = 0; var completedColCount = 0;
            // Settings are applied only when the saved array has exactly one more entry than the
            // column name list; any other length leaves the designer layout untouched. Entries
            // match names by position, e.g. the third name in Global.OrderBookPendingColumnList
            // uses the third entry.
            if (_pendingColumnVisible != null && Global.OrderBookPendingColumnList.Count == _pendingColumnVisible.Length - 1)
            {
                foreach (var col in Global.OrderBookPendingColumnList)
                {
                    var head = dgvPending.Columns[col];
                    // Each entry holds a visible flag, a display index and an optional width, e.g.
                    // "1,3,80" shows the column at display index 3 with width 80, while "0,3"
                    // hides it and keeps its width.
                    var values = _pendingColumnVisible[pendingColCount].Split(',');
                    if (head != null)
                    {
                        // Any flag other than "0" after trimming shows the column.
                        head.Visible = values[0].Trim() != "0";
                        short number;
                        // An unparsable index is skipped, but the width goes through
                        // Convert.ToInt16, which throws on non-numeric text.
                        if (short.TryParse(values[1].Trim(), out number)) head.DisplayIndex = number;
                        if (values.Count() > 2) head.Width = Convert.ToInt16(values[2]);
                    }
                    // The counter advances even when the column name is not found, so later
                    // entries stay aligned with their names.
                    pendingColCount++;
                }
            }

            // Same layout rules for the completed grid.
            if (_completedColumnVisible != null && Global.OrderBookCompletedColumnList.Count == _completedColumnVisible.Length - 1)
            {
                foreach (var col in Global.OrderBookCompletedColumnList)
                {
                    var head = dgvCompleted.Columns[col];
                    var values = _completedColumnVisible[completedColCount].Split(',');
                    if (head != null)
                    {
                        head.Visible = values[0].Trim() != "0";
                        short number;
                        if (short.TryParse(values[1].Trim(), out number)) head.DisplayIndex = number;
                        if (values.Count() > 2) head.Width = Convert.ToInt16(values[2]);
                    }
                    completedColCount++;
                }
            }

            splitContainer1.Dock = DockStyle.Fill;
            // Speak needs this worker, and until Load runs BackgroundWorker1 is null.
            BackgroundWorker1 = new BackgroundWorker();
            BackgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            dgvPending.UpdateTreeGridViewColors(_main.m_Style);
            dgvCompleted.UpdateTreeGridViewColors(_main.m_Style);

        }

        #endregion

        #region _ProcessKeyPreview_

        /// <summary>
        /// Standard Win32 key and character message ids, used to filter and purge the message
        /// queue.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_IME_CHAR = 0x0286;

        protected override bool ProcessKeyPreview(ref Message m)
        {
            // Only key-down messages are translated. The key code comes from wParam, combined with
            // the modifier keys held at that moment, e.g. Shift+K yields Keys.K | Keys.Shift.
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
            {
                var keyevent = new KeyEventArgs((Keys)(int)m.WParam | ModifierKeys);
                TrappedKeyDown(keyevent);
                // When a shortcut suppresses the key press, the queued WM_CHAR, WM_SYSCHAR and
                // WM_IME_CHAR messages are removed so the key does not also type into a focused
                // cell or control.
                if (keyevent.SuppressKeyPress)
                {
                    RemovePendingMessages(WM_CHAR, WM_CHAR);
                    RemovePendingMessages(WM_SYSCHAR, WM_SYSCHAR);
                    RemovePendingMessages(WM_IME_CHAR, WM_IME_CHAR);
                }
                // Setting SuppressKeyPress also sets Handled, so each shortcut that suppresses
                // returns true and skips the base preview; F1 and F2 set neither and fall through.
                if (keyevent.Handled) return keyevent.Handled;

            }


            return base.ProcessKeyPreview(ref m);
        }

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        extern static bool PeekMessage([System.Runtime.InteropServices.In, System.Runtime.InteropServices.Out] ref MSG msg, System.Runtime.InteropServices.HandleRef hwnd, int msgMin, int msgMax, int remove);

        /// <summary>
        /// Drains queued messages in the given range from this control's window. PeekMessage with
        /// remove flag 1 (PM_REMOVE) takes one message per call, and the loop ends when none
        /// remain. Nothing happens once the control is disposed.
        /// </summary>
        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            if (!IsDisposed)
            {
                MSG msg = new MSG();
                IntPtr hWnd = this.Handle; // The window handle
                while (PeekMessage(ref msg, new System.Runtime.InteropServices.HandleRef(this, hWnd), msgMin, msgMax, 1)) ;
            }
        }
        /// <summary>
        /// Maps shortcut keys to actions on the first selected pending row or to the footer
        /// buttons.
        /// </summary>
        private void TrappedKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1 || e.KeyCode == Keys.F2)
            {
                // F1 opens a buy order and F2 a sell order.
                String transactionType = "BUY";

                if (e.KeyCode == Keys.F2)
                    transactionType = "SELL";

                // The order form instance is fetched before the selection check, so it is obtained
                // even when no row is selected.
                frmOrder frmorder = frmOrder.GetInstance(_ctlData, _main);
                var rows = dgvPending.SelectedRows;
                if (rows == null || rows.Count <= 0) return;
                
                var row = rows[0];
                var instrument = (String)row.Cells["PTradingSymbol"].Value;
                var exchange = (String)row.Cells["PExchange"].Value;
                // Rows without an exchange value open nothing.
                if (string.IsNullOrEmpty(exchange))
                {
                    return;
                }
                Contract scrip = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, instrument);

                // Spread contracts and unknown symbols open no form. The form opens with price 1
                // and CNC, and null is passed instead of the contract when its StrTrdSymbol is
                // null.
                if (scrip != null && scrip.MarketType != "SPREAD")
                {
                    var price = 1;
                    frmorder.FrmNewOrder(scrip.StrTrdSymbol == null ? null : scrip, transactionType, price, "CNC", false);
                }
            }
            // Modifiers are compared for equality, so Ctrl+Shift+K does not cancel, while Delete
            // matches with any modifiers.
            if ((e.KeyCode == Keys.K && e.Modifiers == Keys.Shift ) || e.KeyCode == Keys.Delete)
            {
                // PerformClick runs the button's own click handler, so the shortcut behaves
                // exactly like the button.
                btnCancel.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.M && e.Modifiers == Keys.Shift )
            {
                btnModify.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.A && e.Modifiers == Keys.Shift)
            {
                CancelAllButton.PerformClick();
                e.SuppressKeyPress = true;
            }
            if (e.KeyCode == Keys.E && e.Modifiers == Keys.Shift)
            {
                ExitButton.PerformClick();
                e.SuppressKeyPress = true;
            }
        }

        #endregion

        #endregion

        #region _PlaySound_Methods_

        /// <summary>
        /// Plays a comma-separated sound script in order. A token containing a bracket loses its
        /// first and last characters. If the remainder has more than one character and the previous
        /// token was not symbol, news alert or trade alert, one multiple.wav plays; otherwise one
        /// file plays per character. Any other token plays the file of that name from Res.
        /// </summary>
        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            var splitArgument = e.Argument.ToString().Split(',');
            var preString = "";
            foreach (var str in splitArgument)
            {
                var sound = str;
                if (sound.IndexOf("[") != -1)
                {
                    sound = sound.Substring(1, sound.Length - 2);
                    // E.g. "symbol,[ABC]" plays symbol.wav, then A.wav, B.wav and C.wav, while
                    // "buy,[25]" plays buy.wav, then multiple.wav; "[5]" alone plays 5.wav.
                    if (sound.Length > 1 && preString != "symbol" && preString != "news alert" && preString != "trade alert")
                    {
                        UnmanagedMethods.PlaySound(Application.StartupPath + "\\Res\\multiple.wav", 0,
                                                   UnmanagedMethods.SND_FILENAME);
                    }
                    else
                    {
                        for (var i = 0; i < sound.Length; i++)
                        {
                            // PlaySound with only SND_FILENAME is synchronous, so each character's
                            // clip finishes before the next starts.
                            UnmanagedMethods.PlaySound(Application.StartupPath + "\\Res\\" + sound[i] + ".wav", 0,
                                                       UnmanagedMethods.SND_FILENAME);
                        }
                    }
                }
                else
                {
                    UnmanagedMethods.PlaySound(Application.StartupPath + "\\Res\\" + sound + ".wav", 0, UnmanagedMethods.SND_FILENAME);
                }
                // For bracketed tokens the stripped text is stored, and that is what the next
                // token's check compares.
                preString = sound;
            }
        }

        /// <summary>
        /// Queues text for BackgroundWorker1_DoWork. It waits for the previous script to finish,
        /// pumping UI messages with Application.DoEvents to keep the window responsive, because
        /// RunWorkerAsync throws while the worker is busy.
        /// </summary>
        public void Speak(String text)
        {
            // Any exception, including a null worker before Load, is swallowed, and the call then
            // plays nothing.
            try
            {
                while (BackgroundWorker1.IsBusy)
                {
                    Application.DoEvents();
                }
                BackgroundWorker1.RunWorkerAsync(text);
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
