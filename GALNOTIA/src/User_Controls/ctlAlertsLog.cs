/*
 * Keeps a newest-first grid of trade alerts. Alerts from the main form's AlertGenerated event are
 * moved onto the UI thread, written into a new top row, and stored in a dictionary under a running
 * count that is also kept in a hidden column. Clicking a row's trade button reads that count back,
 * finds the row, resolves the contract through ctlData and opens the shared order form filled from
 * the row's cells. A context menu deletes selected rows or exports the grid, and a key preview
 * hook turns the Delete key into that delete command.
 */
using Nevron.UI.WinForm.Controls;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GALNOTIA.User_Controls
{
    /// <summary>
    /// User control for displaying the alerts
    /// </summary>
    public class ctlAlertsLog : UserControl
    {
        /// <summary>
        /// These are the Win32 message ids that ProcessKeyPreview checks. Key-down messages fire
        /// TrappedKeyDown. Character messages are skipped, and they are purged from the queue when
        /// a key press is suppressed.
        /// </summary>
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_CHAR = 0x0102;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_IME_CHAR = 0x0286;
        /// <summary>
        /// This flag makes PeekMessage take each message it finds off the queue instead of only
        /// looking at it.
        /// </summary>
        private const int PM_REMOVE = 0x0001;

        /// <summary>
        /// Imported from user32. It returns true while a message in the given id range is waiting
        /// for the handle, and RemovePendingMessages loops on that result.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern bool PeekMessage(ref MSG msg, HandleRef hwnd, int msgMin, int msgMax, int remove);

        /// <summary>
        /// The sequential layout mirrors the Win32 MSG record so PeekMessage can fill it. The POINT
        /// member is split into pt_x and pt_y.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }

        /// <summary>
        /// instance of User control for displaying the alerts
        /// </summary>
        private static ctlAlertsLog _instance;

        /// <summary>
        /// Instance of frmMain
        /// </summary>
        private frmMain _main;

        /// <summary>
        /// Instance of ctlData for getting Managed Programs data on request
        /// </summary>
        private ctlData _ctlData;

        /// <summary>
        /// Dictionary for storing rows for each alert
        /// </summary>
        private readonly Dictionary<Int32, DataGridViewRow> _alertsDataGridRowMap = new Dictionary<Int32, DataGridViewRow>();

        /// <summary>
        /// Increments when alert is created, stored in datagridview it is ranking as order
        /// </summary>
        private int _index;

        /// <summary>
        /// Initializes a new instance of the alerts user control class
        /// </summary>
        /// <param name="main">Instance of frmMain</param>
        /// <param name="ctlData">Instance of ctlData</param>
        private ctlAlertsLog(frmMain main, ctlData ctlData)
        {
            _main = main;
            _ctlData = ctlData;
            this.InitializeComponent();
            // Double buffering can only be switched on here because nAlertsLogDgv is created
            // inside InitializeComponent.
            nAlertsLogDgv.DoubleBuffered(true);
            // From this point, every alert the main form raises is routed to
            // AddAlertsToDataGridView for as long as this single instance exists.
            _main.AlertGenerated += AddAlertsToDataGridView;
            nCmdDelete.Click += NCmdDeleteOnClick;
            nCmdWriteToExcel.Click += NCmdWriteToExcelOnClick;
        }

        /// <summary>
        /// Add new alert to the Datagridview 
        /// </summary>
        /// <param name="alertDetail">
        /// Alert class for storing all details related to a alert 
        /// </param>
        internal void AddAlertsToDataGridView(GALNOTIA.DataFeed.AlertDetails alertDetail)
        {
            // Alerts may be raised off the UI thread. BeginInvoke re-posts the call so grid
            // changes happen on the control's thread, keeps the posting order, and does not block
            // the raiser.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.AddAlertsToDataGridView(alertDetail);
                }));
                return;
            }

            // Null alerts are dropped after the thread switch, so they never advance _index.
            if (alertDetail == null)
            {
                return;
            }

            // Keys in the map run from 1 to _index, so this guard returns only when a row is
            // already stored under the next count.
            if (_alertsDataGridRowMap.ContainsKey(_index + 1))
            {
                return;
            }
            else
            {
                // The trigger price uses 2 decimals by default and 4 for the CDS exchange. For
                // example, 101.5 is shown as 101.50, while on CDS the built format {0:0.0000}
                // shows 74.1 as 74.1000.
                var triggerPriceLen = 2;
                if (alertDetail.Exchange == "CDS") triggerPriceLen = 4;
                var row = new DataGridViewRow();
                // Inserting at index 0 keeps the newest alert on top, which is why every write
                // below goes through Rows[0].
                nAlertsLogDgv.Rows.Insert(0, row);
                nAlertsLogDgv.Rows[0].Cells["timeStamp"].Value = DateTime.Now.ToString();
                nAlertsLogDgv.Rows[0].Cells["sourceComponent"].Value = alertDetail.SourceComponent;
                // The Strategy column shows the part of AlertName before the first underscore, so
                // MACross_NIFTY gives MACross and a name without an underscore is shown whole. The
                // full name goes into the hidden AlertName column.
                var strArray = alertDetail.AlertName.Split('_');
                nAlertsLogDgv.Rows[0].Cells["strategyName"].Value = strArray[0];
                nAlertsLogDgv.Rows[0].Cells["Symbol"].Value = alertDetail.TradingSymbol;
                nAlertsLogDgv.Rows[0].Cells["Exchange"].Value = alertDetail.Exchange;
                nAlertsLogDgv.Rows[0].Cells["TriggerPrice"].Value =
                    string.Format("{0:0." + new string('0', triggerPriceLen) + "}", alertDetail.TriggerPrice);
                nAlertsLogDgv.Rows[0].Cells["ProductType"].Value = alertDetail.ProductType;
                if (alertDetail.OrderType != null) nAlertsLogDgv.Rows[0].Cells["OrderType"].Value = alertDetail.OrderType;
                nAlertsLogDgv.Rows[0].Cells["Trade"].Value = alertDetail.OrderSide;
                // Only the exact strings BUY and SELL get a colour; any other side keeps the trade
                // column's default button style.
                if (alertDetail.OrderSide == "BUY")
                {
                    nAlertsLogDgv.Rows[0].Cells["Trade"].Style.BackColor = Color.LimeGreen;
                    nAlertsLogDgv.Rows[0].Cells["Trade"].Style.ForeColor = Color.WhiteSmoke;
                }
                if (alertDetail.OrderSide == "SELL")
                {
                    nAlertsLogDgv.Rows[0].Cells["Trade"].Style.BackColor = Color.Tomato;
                    nAlertsLogDgv.Rows[0].Cells["Trade"].Style.ForeColor = Color.WhiteSmoke;
                }


                nAlertsLogDgv.Rows[0].Cells["price"].Value = alertDetail.Price;
                nAlertsLogDgv.Rows[0].Cells["quantity"].Value = alertDetail.Quantity;
                // _index is incremented before it is written, so the first alert gets count 1. The
                // hidden alertCount cell and the map key always hold the same number, which is how
                // CellClick finds the row again.
                _index++;
                nAlertsLogDgv.Rows[0].Cells["alertCount"].Value = _index;
                nAlertsLogDgv.Rows[0].Cells["Validity"].Value = alertDetail.Validity;
                nAlertsLogDgv.Rows[0].Cells["AlertName"].Value = alertDetail.AlertName;

                // The map holds the row object itself, so the entry follows the row when later
                // inserts push it down.
                _alertsDataGridRowMap[_index] = nAlertsLogDgv.Rows[0];
            }
        }
        /// <summary>
        /// Static method for getting instance of Alerts user control
        /// </summary>
        /// <param name="main">Instance of frmMain</param>
        /// <param name="ctlData">Instance of ctlData</param>
        /// <returns>
        /// New instance of ctlAlertsLog user control
        /// </returns>
        public static ctlAlertsLog GetInstance(frmMain main, ctlData ctlData)
        {
            // This is a lazy single instance: the first call builds the control, and later calls
            // return it and ignore their arguments.
            return _instance ?? (_instance = new ctlAlertsLog(main, ctlData));
        }

        /// <summary>
        /// Helps in OnClick of alerts Datagridview cells
        /// </summary>
        /// <param name="sender">Sender of the event invoking this method</param>
        /// <param name="e">Custom EventArgs created by Datagridview OnClick method</param>
        private void nAlertsLogDgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // This does the same thread hop as AddAlertsToDataGridView, so the lookups below
            // always run on the control's thread.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() =>
                {
                    this.nAlertsLogDgv_CellClick(sender, e);
                }));

                return;
            }
            // Row index -1 is the column header row, which holds no alert.
            if (e.RowIndex == -1) return;

            try
            {
                // The hidden count is parsed back into the dictionary key. For example, the third
                // alert ever added carries 3 and still maps to its own row after newer rows have
                // pushed it down.
                var alerID = int.Parse(nAlertsLogDgv.Rows[e.RowIndex].Cells["alertCount"].Value.ToString());
                var row = _alertsDataGridRowMap[alerID];

                var exchange = row.Cells["Exchange"].Value.ToString();
                var tSymbol = row.Cells["Symbol"].Value.ToString();
                
                var contract = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, tSymbol);

                // If no contract matches this exchange and symbol, the click does nothing, even on
                // the trade button.
                if (contract == null)
                {

                    return;
                }

                var trade = row.Cells["Trade"].Value.ToString();
                var price = row.Cells["price"].Value;
                var qty = row.Cells["quantity"].Value.ToString();

                var productType = "";
                // FormattedValue is tested first, so an empty or missing product type leaves
                // productType as an empty string instead of calling ToString on a null Value.
                if (!string.IsNullOrWhiteSpace((string)row.Cells["ProductType"].FormattedValue))
                {
                    productType = row.Cells["ProductType"].Value.ToString();
                }

                // Column 10 is the trade button column, based on its position in the
                // Columns.AddRange list in InitializeComponent. Clicks on other cells run only the
                // reads above, so changing that list moves this index.
                if (e.ColumnIndex == 10)
                {
                    var orderForm = frmOrder.GetInstance(_ctlData, _main);

                    var orderId = row.Cells["AlertName"].Value.ToString();

                    // Alerts whose source contains Expert Advisor or Scripted Alerts reach the
                    // form with an empty order id; all others carry the full alert name as their
                    // order id.
                    if (row.Cells["sourceComponent"].Value.ToString().Contains("Expert Advisor") || row.Cells["sourceComponent"].Value.ToString().Contains("Scripted Alerts"))
                    {
                        orderId = "";
                    }

                    // Lookups such as exchange match the designer column named Exchange because
                    // DataGridView ignores case when finding a column by name. The trigger price
                    // is converted back from its formatted text, so 101.50 becomes 101.5.
                    var newOrder = new Order
                    {
                        InitQuantity = Convert.ToInt32(row.Cells["quantity"].Value),
                        Exchange = row.Cells["exchange"].Value.ToString(),
                        TrdSymbol = tSymbol,
                        OrdTypeStr = Convert.ToString(row.Cells["OrderType"].Value),
                        LimitPrice = Convert.ToDouble(price),
                        TriggerPrice = Convert.ToDouble(row.Cells["TriggerPrice"].Value),
                        OrderId = orderId,
                        Validity = row.Cells["Validity"].Value.ToString(),
                    };
                    // The shared order form is first set up for the contract, side, quantity and
                    // product type, then given the full order, then brought to the front.
                    orderForm.FrmNewOrder(contract, trade, newOrder.InitQuantity, productType, true);
                    orderForm.SetOrder(newOrder);
                    orderForm.Activate();
                }
            }
            catch (Exception exception)
            {
                // Any failure while reading cells, converting values or opening the form is shown
                // to the user in a message box instead of being thrown to the grid.
                MessageBox.Show(exception.Message, "Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// OnClick event for export to excel command present in context menu of datagridview
        /// </summary>
        /// <param name="sender">
        /// Sender of the event invoking this method
        /// </param>
        /// <param name="commandEventArgs">
        /// Custom eventargs created by nContextMenu for click event of the selected command in Context Menu
        /// </param>
        private void NCmdWriteToExcelOnClick(object sender, CommandEventArgs commandEventArgs)
        {
            // The grid as a whole is handed to WriteToExcel; the current selection is not
            // consulted here.
            nAlertsLogDgv.WriteToExcel();
        }

        /// <summary>
        /// OnClick event for delete command in present in context menu of datagridview
        /// </summary>
        /// <param name="sender">
        /// Sender of the event invoking this method
        /// </param>
        /// <param name="commandEventArgs">
        /// Custom eventargs created by nContextMenu for click event of the selected command in Context Menu
        /// </param>
        private void NCmdDeleteOnClick(object sender, CommandEventArgs commandEventArgs)
        {
            // Only selected rows are removed, and the grid's FullRowSelect mode makes whole rows
            // the normal selection. Because AllowUserToDeleteRows is false, this command (or the
            // Delete key routed to it) is the only way rows leave the grid.
            foreach (DataGridViewRow row in nAlertsLogDgv.SelectedRows)
            {
                nAlertsLogDgv.Rows.Remove(row);
            }
        }

        /// <summary>
        /// CellMouseDown event of datagridview
        /// </summary>
        /// <param name="sender">
        /// Sender of the event invoking this method
        /// </param>
        /// <param name="e">
        /// Down command in present context menu  of datagridview
        /// </param>
        private void nAlertsLogDgv_CellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right || e.RowIndex == -1) return;
            nAlertsLogDgv.Rows[e.RowIndex].Selected = true;
            nContextMenu1.Show(nAlertsLogDgv, Cursor.Position);
        }

        /// <summary>
        /// This sees key messages bound for child controls, such as the grid, before those controls
        /// handle them.
        /// </summary>
        protected override bool ProcessKeyPreview(ref System.Windows.Forms.Message m)
        {
            KeyEventArgs kea = null;

            // Ignore character messages.
            if (m.Msg != WM_CHAR && m.Msg != WM_SYSCHAR &&
                m.Msg != WM_IME_CHAR)
            {
                // WParam carries the virtual key code, and OR-ing in ModifierKeys lets the handler
                // see Shift, Ctrl or Alt together with it.
                kea = new KeyEventArgs((Keys)(int)m.WParam | ModifierKeys);

                // Create and fire events only KeyDown and SystemKeyDown.
                if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                {
                    // Key-up messages also build kea but skip TrappedKeyDown, so they are never
                    // marked handled and fall through to the base method.
                    TrappedKeyDown(kea);
                }

                // Override the default WndProc() behavior.
                // In the base method, the Handled property
                // will always be set to false.
                if (kea.SuppressKeyPress)
                {
                    // ... remove the trapped message.
                    this.RemovePendingMessages(WM_CHAR, WM_CHAR);
                    // Each range covers exactly one message id, so WM_CHAR, WM_SYSCHAR and
                    // WM_IME_CHAR are purged by separate calls.
                    this.RemovePendingMessages(WM_SYSCHAR, WM_SYSCHAR);
                    this.RemovePendingMessages(WM_IME_CHAR, WM_IME_CHAR);
                }

                // Setting SuppressKeyPress also sets Handled, so a suppressed Delete returns true
                // here and the grid never receives the key.
                if (kea.Handled)
                {
                    return kea.Handled;
                }
            }

            return base.ProcessKeyPreview(ref m);
        }


        /// <summary>
        /// method to remove the trapped message
        /// </summary>
        /// <param name="msgMin">
        /// Minimum message ID of the messages to be removed from queue.
        /// </param>
        /// <param name="msgMax">
        /// Maximum message ID of the messages to be removed from queue.
        /// </param>
        private void RemovePendingMessages(int msgMin, int msgMax)
        {
            // Reading Handle on a disposed control would fail, so a disposed control skips the
            // purge entirely.
            if (this.IsDisposed)
                return;

            MSG msg = new MSG();
            IntPtr hWnd = this.Handle;
            // The empty loop body keeps calling PeekMessage with PM_REMOVE until no message in the
            // range is left for this handle. The MSG buffer is simply overwritten on each pass.
            do
            { }
            while (PeekMessage(ref msg,
                new System.Runtime.InteropServices.HandleRef(this, hWnd), msgMin,
                msgMax, PM_REMOVE));
        }

        /// <summary>
        /// Method for writing our key handling events. In this samples the KeyDown event.
        /// </summary>
        private void TrappedKeyDown(KeyEventArgs e)
        {
            // Delete runs the same command as the context menu, removing the selected rows, and
            // suppresses the key so no character message follows it.
            if (e.KeyCode == Keys.Delete)
            {
                this.nCmdDelete.PerformClick();
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Clean up any resources being used
        /// </summary>
        /// <param name="disposing">
        /// true if managed resources should be disposed; otherwise, false
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // With disposing false, only the base method runs, because managed objects may already
            // have been finalized.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes components
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlAlertsLog));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.nAlertsLogDgv = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.nContextMenu1 = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.nCmdDelete = new Nevron.UI.WinForm.Controls.NCommand();
            this.nCmdWriteToExcel = new Nevron.UI.WinForm.Controls.NCommand();
            this.timeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.sourceComponent = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strategyName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Exchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OrderType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ProductType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.quantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.price = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TriggerPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trade = new System.Windows.Forms.DataGridViewButtonColumn();
            this.alertCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Validity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.AlertName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.nAlertsLogDgv)).BeginInit();
            this.SuspendLayout();
            // 
            // nAlertsLogDgv
            // 
            this.nAlertsLogDgv.AllowDrop = true;
            this.nAlertsLogDgv.AllowUserToAddRows = false;
            this.nAlertsLogDgv.AllowUserToDeleteRows = false;
            this.nAlertsLogDgv.AllowUserToOrderColumns = true;
            this.nAlertsLogDgv.AllowUserToResizeRows = false;
            this.nAlertsLogDgv.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.nAlertsLogDgv.BackgroundColor = System.Drawing.Color.FromArgb(((int)(((byte)(34)))), ((int)(((byte)(34)))), ((int)(((byte)(34)))));
            this.nAlertsLogDgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.nAlertsLogDgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.timeStamp,
            this.sourceComponent,
            this.strategyName,
            this.Exchange,
            this.Symbol,
            this.OrderType,
            this.ProductType,
            this.quantity,
            this.price,
            this.TriggerPrice,
            this.trade,
            this.alertCount,
            this.Validity,
            this.AlertName});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.nAlertsLogDgv.DefaultCellStyle = dataGridViewCellStyle1;
            this.nAlertsLogDgv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nAlertsLogDgv.EnableHeadersVisualStyles = false;
            this.nAlertsLogDgv.GridColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(51)))), ((int)(((byte)(51)))));
            this.nAlertsLogDgv.Location = new System.Drawing.Point(0, 0);
            this.nAlertsLogDgv.Name = "nAlertsLogDgv";
            this.nAlertsLogDgv.Palette = ((Nevron.UI.WinForm.Controls.NPalette)(resources.GetObject("nAlertsLogDgv.Palette")));
            this.nAlertsLogDgv.ReadOnly = true;
            this.nAlertsLogDgv.RowHeadersVisible = false;
            this.nAlertsLogDgv.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.nAlertsLogDgv.ShowCellToolTips = false;
            this.nAlertsLogDgv.Size = new System.Drawing.Size(1208, 789);
            this.nAlertsLogDgv.TabIndex = 0;
            this.nAlertsLogDgv.UseCustomScrollbars = false;
            this.nAlertsLogDgv.CellClick += this.nAlertsLogDgv_CellClick;
            this.nAlertsLogDgv.CellMouseDown += this.nAlertsLogDgv_CellMouseDown;
            // 
            // nContextMenu1
            // 
            this.nContextMenu1.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.nCmdDelete,
            this.nCmdWriteToExcel});
            this.nContextMenu1.MenuOptions.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // nCmdDelete
            // 
            this.nCmdDelete.Properties.Text = "Delete alert";
            // 
            // nCmdWriteToExcel
            // 
            this.nCmdWriteToExcel.Properties.Text = "Export all alerts to excel";
            // 
            // timeStamp
            // 
            this.timeStamp.HeaderText = "Time";
            this.timeStamp.Name = "timeStamp";
            this.timeStamp.ReadOnly = true;
            // 
            // sourceComponent
            // 
            this.sourceComponent.HeaderText = "Source Component";
            this.sourceComponent.Name = "sourceComponent";
            this.sourceComponent.ReadOnly = true;
            // 
            // strategyName
            // 
            this.strategyName.HeaderText = "Strategy";
            this.strategyName.Name = "strategyName";
            this.strategyName.ReadOnly = true;
            // 
            // Exchange
            // 
            this.Exchange.HeaderText = "Exchange";
            this.Exchange.Name = "Exchange";
            this.Exchange.ReadOnly = true;
            // 
            // Symbol
            // 
            this.Symbol.HeaderText = "Trading Symbol";
            this.Symbol.Name = "Symbol";
            this.Symbol.ReadOnly = true;
            // 
            // OrderType
            // 
            this.OrderType.HeaderText = "Order Type";
            this.OrderType.Name = "OrderType";
            this.OrderType.ReadOnly = true;
            // 
            // ProductType
            // 
            this.ProductType.HeaderText = "Product Type";
            this.ProductType.Name = "ProductType";
            this.ProductType.ReadOnly = true;
            // 
            // quantity
            // 
            this.quantity.HeaderText = "Quantity";
            this.quantity.Name = "quantity";
            this.quantity.ReadOnly = true;
            // 
            // price
            // 
            this.price.HeaderText = "Price";
            this.price.Name = "price";
            this.price.ReadOnly = true;
            // 
            // TriggerPrice
            // 
            this.TriggerPrice.HeaderText = "Trigger Price";
            this.TriggerPrice.Name = "TriggerPrice";
            this.TriggerPrice.ReadOnly = true;
            // 
            // trade
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Transparent;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.Control;
            this.trade.DefaultCellStyle = dataGridViewCellStyle2;
            this.trade.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.trade.HeaderText = "Trade";
            this.trade.Name = "trade";
            this.trade.ReadOnly = true;
            // 
            // alertCount
            // 
            this.alertCount.HeaderText = "Count";
            this.alertCount.Name = "alertCount";
            this.alertCount.ReadOnly = true;
            this.alertCount.Visible = false;
            // 
            // Validity
            // 
            this.Validity.HeaderText = "Validity";
            this.Validity.Name = "Validity";
            this.Validity.ReadOnly = true;
            this.Validity.Visible = false;
            // 
            // AlertName
            // 
            this.AlertName.FillWeight = 1F;
            this.AlertName.Frozen = false;
            this.AlertName.HeaderText = "Alert Name";
            this.AlertName.Name = "AlertName";
            this.AlertName.ReadOnly = true;
            this.AlertName.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.AlertName.Visible = false;
            // 
            // ctlAlertsLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.nAlertsLogDgv);
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "ctlAlertsLog";
            this.Size = new System.Drawing.Size(1208, 789);
            ((System.ComponentModel.ISupportInitialize)(this.nAlertsLogDgv)).EndInit();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Datagridview instance present in our alerts user control class
        /// </summary>
        internal NDataGridView nAlertsLogDgv;

        /// <summary>
        /// Rightclick context menu for datagridview
        /// </summary>
        private NContextMenu nContextMenu1;

        /// <summary>
        /// commandevent for delete
        /// </summary>
        private NCommand nCmdDelete;

        /// <summary>
        /// commandevent for export to excel
        /// </summary>
        private NCommand nCmdWriteToExcel;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn timeStamp;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn sourceComponent;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn strategyName;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn Exchange;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn Symbol;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn OrderType;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn ProductType;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn quantity;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn price;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn TriggerPrice;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewButtonColumn trade;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn alertCount;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn Validity;

        /// <summary>
        /// coulumn definition for alerts datagridview
        /// </summary>
        private DataGridViewTextBoxColumn AlertName;

        /// <summary>
        /// elements not displayed / used
        /// </summary>
        private IContainer components;
    }
}
