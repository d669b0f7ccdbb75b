/*
 * Shows the history of one order in a dialog: a grid with one row per entry in the order's update
 * list, and a detail panel of order and contract fields. Callers get the form through the static
 * Instance method, which replaces any open copy. On load the grid and panel are filled, with the
 * panel taken from the first list entry. A left click on a grid row clears the panel and fills it
 * again, taking the trigger and average prices from the clicked row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Globalization;

namespace GALNOTIA.Forms
{
    public partial class frmOrderHistoryForm : Nevron.UI.WinForm.Controls.NForm
    {
        #region Private Variables

        /// <summary>
        /// Read from the main form's static instance when the field is initialised, before the
        /// constructor body runs, and used as the dialog's owner.
        /// </summary>
        private frmMain main = frmMain.GInstance;
        public List<GALNOTIA.DataFeed.OrderDetails> orderDetailList;
        private DataGridViewRow _row;
        /// <summary>
        /// Holds the single live dialog so that Instance can dispose it before opening a new one.
        /// </summary>
        private static frmOrderHistoryForm _instance;
        public string OrderNum;
        public Contract Contract;
        public string RejectedReason;
        #endregion

        #region Constructor
        private frmOrderHistoryForm(string orderNumber, List<GALNOTIA.DataFeed.OrderDetails> orderDetail, Contract contract, string rejectedReason) {
            // Owner is set before InitializeComponent, so the dialog stays above the main form and
            // closes with it.
            Owner = main;
            InitializeComponent();
            // Icon.ExtractAssociatedIcon throws if the file is missing, so the icon is only set
            // when the path exists.
            if (new FileInfo(Global.IconPath).Exists) {
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            OrderNum = orderNumber;
            orderDetailList = orderDetail;
            // A new Contract is built here, so the later LMultiplier change alters this object and
            // not the caller's argument object.
            Contract = new Contract(contract);
            RejectedReason = rejectedReason;
            // KeyPreview lets the form see Escape even when the grid or a text box has focus.
            this.KeyPreview = true;
            this.KeyDown += frmOrder_KeyDown;
        }
        #region frmOrder_KeyDown

        /// <summary>
        /// Any existing dialog that is not disposed is disposed and replaced, so each call returns
        /// a new form for the given order; the caller still has to show it.
        /// </summary>
        public static frmOrderHistoryForm Instance(string orderNumber, List<GALNOTIA.DataFeed.OrderDetails> orderDetail, Contract contract , string rejectedReason)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmOrderHistoryForm(orderNumber, orderDetail, contract, rejectedReason);
            }
            else
            {
                _instance.Dispose();
                _instance = new frmOrderHistoryForm(orderNumber, orderDetail, contract, rejectedReason);
            }
            return _instance;
        }
        private void frmOrder_KeyDown(Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }
        #endregion
        #endregion

        #region Form Load

        /// <summary>
        /// With a null or empty list the method returns at once, leaving the grid, the panel and
        /// the title as designed.
        /// </summary>
        private void frmOrderHistoryForm_Load(object sender, EventArgs e)
        {
            if (orderDetailList == null || orderDetailList.Count == 0)
            {
                return;
            }

            this.Text = "Order History for Order No. :" + OrderNum;
            int item = 0;
            foreach (OrderDetails order in orderDetailList)
            {
                // The row index comes from the item counter, so this assumes the grid has no rows
                // yet.
                orderHistoryGridView.Rows.Add(new DataGridViewRow());
                DataGridViewRow gridRow = orderHistoryGridView.Rows[item];
                gridRow.Cells["DateTime"].Value = order.ExchangeUpdateTime;
                gridRow.Cells["Price"].Value = order.Price;
                gridRow.Cells["AvgPrice"].Value = order.AveragePrice;
                gridRow.Cells["TriggerPrice"].Value = order.TriggerPrice;
                gridRow.Cells["PriceType"].Value = order.PriceType;
                gridRow.Cells["ExchangeOrderNumber"].Value = order.ExchangeOrderId;
                gridRow.Cells["TotalQty"].Value = order.TotalQty;
                // Contains is case-sensitive, so only statuses holding lowercase "rejected" or
                // "complete" show a pending quantity of 0.
                if (order.Status.Contains("rejected") || order.Status.Contains("complete"))
                {
                    gridRow.Cells["PendingQty"].Value = 0;
                }
                else
                {
                    gridRow.Cells["PendingQty"].Value = order.PendingQty;
                }
                if (order.Status.Contains("rejected"))
                {
                    gridRow.Cells["FilledShares"].Value = 0;
                }
                else
                {
                    // Filled shares are total minus pending; for example, TotalQty 100 and
                    // PendingQty 40 give 60. Both values must convert to Int32.
                    int tq = Convert.ToInt32(order.TotalQty) - Convert.ToInt32(order.PendingQty);
                    gridRow.Cells["FilledShares"].Value = tq;
                }
                gridRow.Cells["Status"].Value = order.Status;
                gridRow.Cells["ModifiedByUser"].Value = "NA";
                gridRow.Cells["ExchangeEntryTime"].Value = order.ExchangeEntryTime;
                gridRow.Cells["ExchangeUpdateTime"].Value = order.ExchangeUpdateTime;

                item++;
            }
            // The panel's order fields are taken from the first list entry only.
            orderHistoryExhgNTBX.Text = orderDetailList[0].Exchange;
            orderHistorySymbolNTBX.Text = orderDetailList[0].SymbolName;
            // NSE and BSE contracts show no option type, strike or expiry. Other contracts are
            // sorted by the series prefix, and a series that starts with neither FUT nor OPT
            // leaves these four boxes unchanged.
            if (Contract.Exchange == "NSE" || Contract.Exchange == "BSE")
            {
                orderHistoryInstrNTBX.Text = Contract.StrSeries;
                orderHistoryOptTyNTBX.Text = "NA";
                orderHistoryStrPrNTBX.Text = "NA";
                orderHistoryExpDtNTBX.Text = "NA";
            }
            else if (Contract.StrSeries.StartsWith("FUT"))
            {
                orderHistoryInstrNTBX.Text = Contract.StrSeries;
                orderHistoryOptTyNTBX.Text = "NA";
                orderHistoryStrPrNTBX.Text = "NA";
                orderHistoryExpDtNTBX.Text = Contract.StrExpiryDate;
            }

            else if (Contract.StrSeries.StartsWith("OPT"))
            {
                // A multiplier of zero or less is replaced by 1 so that the strike divisor below
                // is never zero.
                Contract.LMultiplier = (Contract.LMultiplier > 0 ? Contract.LMultiplier : 1);
                orderHistoryInstrNTBX.Text = Contract.StrSeries;
                orderHistoryOptTyNTBX.Text = Contract.StrOptionType;
                // The stored strike is scaled down by 10^LPrecision times LMultiplier; for
                // example, 1850000 with precision 2 and multiplier 100 gives 185.00. "N2" uses the
                // current culture's grouping and decimal marks.
                orderHistoryStrPrNTBX.Text = (Contract.DStrikePrice / (Math.Pow(10, Contract.LPrecision) * Contract.LMultiplier)).ToString("N2");
                orderHistoryExpDtNTBX.Text = Contract.StrExpiryDate;
            }
            orderHistoryBuySellNTBX.Text = orderDetailList[0].TransactionType;
            orderHistoryRemarksNTBX.Text = "NA";
            orderHistoryTggrPrNTBX.Text = orderDetailList[0].TriggerPrice;
            orderHistoryAvgPrNTBX.Text = orderDetailList[0].AveragePrice;
            orderHistoryPrdTyNTBX.Text = orderDetailList[0].ProductCode;
            orderHistoryOrdTyNTBX.Text = orderDetailList[0].PriceType;
            orderHistoryValidityNTBX.Text = orderDetailList[0].Validity;
            orderHistoryNestOrderNoNTBX.Text = orderDetailList[0].NestOrderNumber;
            orderHistoryExhgOrderNoNTBX.Text = orderDetailList[0].ExchangeOrderId;
            orderHistoryRequestIdNTBX.Text = orderDetailList[0].NestRequestId;
            orderHistoryDiscQtyNTBX.Text = orderDetailList[0].DisclosedQty;
            // An empty or null reason is shown as "NA".
            orderHistoryRejectionReasonNLBL.Text = !string.IsNullOrEmpty(RejectedReason) ? "Rejected Reason: " + RejectedReason : "Rejected Reason: NA";
        }

        #endregion

        /// <summary>
        /// The panel is refreshed only on a left click, and only when the grid has rows and at
        /// least one row is selected; the first selected row is used.
        /// </summary>
        private void orderHistoryGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left && orderHistoryGridView.RowCount > 0)
            {
                DataGridViewSelectedRowCollection selectedRow = orderHistoryGridView.SelectedRows;
                if ( selectedRow.Count > 0)
                {
                    DataGridViewRow orderDetail = selectedRow[0];

                    if (orderDetail != null)
                        {
                            PopulateOrderStatus(orderDetail);
                        }
                    
                }
            }
         }

        /// <summary>
        /// Resets every panel box, including several that PopulateOrderStatus never fills again, so
        /// those stay empty after a row click.
        /// </summary>
        private void ClearControls()
        {
            orderHistoryExhgNTBX.Text = "";
            orderHistorySymbolNTBX.Text = "";
            orderHistoryInstrNTBX.Text = "";
            orderHistoryOptTyNTBX.Text = "";
            orderHistoryStrPrNTBX.Text = "";
            orderHistoryExpDtNTBX.Text = "";
            orderHistoryProCliNTBX.Text = "";
            orderHistoryBuySellNTBX.Text = "";
            orderHistoryRemarksNTBX.Text = "";
            orderHistoryAcctIdNTBX.Text = "";
            orderHistoryTggrPrNTBX.Text = "";
            orderHistoryAvgPrNTBX.Text = "";
            orderHistoryPrdTyNTBX.Text = "";
            orderHistoryOrdTyNTBX.Text = "";
            orderHistoryValidityNTBX.Text = "";
            orderHistoryvalidityDtNTBX.Text = "";
            orderHistoryBWLNTBX.Text = "";
            orderHistoryNestOrderNoNTBX.Text = "";
            orderHistoryExhgOrderNoNTBX.Text = "";
            orderHistoryRequestIdNTBX.Text = "";
            orderHistoryFillIdNTBX.Text = "";
            orderHistoryFillTimeNTBX.Text = "";
            orderHistoryDiscQtyNTBX.Text = "";
            orderHistoryUserIdNTBX.Text = "";
            orderHistoryRejectionReasonNLBL.Text = "";
        }
        private static string FormatPrice(object value, int decimalPoints)
        {
            decimal price;
            // The value is parsed with the invariant culture, so "12.5" is read as twelve and a
            // half whatever the user's locale is; the output then uses the current culture.
            if (decimal.TryParse(Convert.ToString(value), NumberStyles.Number, CultureInfo.InvariantCulture, out price))
            {
                // For example, "12.5" with 4 decimal points uses format "0.0000" and gives
                // "12.5000".
                return price.ToString("0." + new string('0', decimalPoints));
            }
            // Values that do not parse, including null (which Convert.ToString turns into an empty
            // string), are returned as text without change.
            return Convert.ToString(value);
        }

        /// <summary>
        /// Does the same work as the load handler's panel section, except that the trigger and
        /// average prices come from the clicked row and are formatted.
        /// </summary>
        private void PopulateOrderStatus(DataGridViewRow orderDetail)
        {
            ClearControls();
            int decimalPoints = 2;
            // CDS orders show prices with four decimals; all other exchanges show two.
            if (orderDetailList[0].Exchange == "CDS")
            {
                decimalPoints = 4;
            }
            orderHistoryExhgNTBX.Text = orderDetailList[0].Exchange;
            orderHistorySymbolNTBX.Text = orderDetailList[0].SymbolName;
            if (Contract.Exchange == "NSE" || Contract.Exchange == "BSE")
            {
                orderHistoryInstrNTBX.Text = Contract.StrSeries;
                orderHistoryOptTyNTBX.Text = "NA";
                orderHistoryStrPrNTBX.Text = "NA";
                orderHistoryExpDtNTBX.Text = "NA";
            }
            else if (Contract.StrSeries.StartsWith("FUT"))
            {
                orderHistoryInstrNTBX.Text = Contract.StrSeries;
                orderHistoryOptTyNTBX.Text = "NA";
                orderHistoryStrPrNTBX.Text = "NA";
                orderHistoryExpDtNTBX.Text = Contract.StrExpiryDate;
            }

            else if (Contract.StrSeries.StartsWith("OPT"))
            {
                Contract.LMultiplier = (Contract.LMultiplier > 0 ? Contract.LMultiplier : 1);
                orderHistoryInstrNTBX.Text = Contract.StrSeries;
                orderHistoryOptTyNTBX.Text = Contract.StrOptionType;
                orderHistoryStrPrNTBX.Text = (Contract.DStrikePrice / (Math.Pow(10, Contract.LPrecision) * Contract.LMultiplier)).ToString("N2");
                orderHistoryExpDtNTBX.Text = Contract.StrExpiryDate;
            }
            orderHistoryBuySellNTBX.Text = orderDetailList[0].TransactionType;
            orderHistoryRemarksNTBX.Text = "NA";
            // Reads the grid cells that the load handler filled from this row's list entry.
            orderHistoryTggrPrNTBX.Text = FormatPrice(orderDetail.Cells["TriggerPrice"].Value, decimalPoints);
            orderHistoryAvgPrNTBX.Text = FormatPrice(orderDetail.Cells["AvgPrice"].Value, decimalPoints);
            // The remaining order fields still come from the first list entry, whichever row was
            // clicked.
            orderHistoryPrdTyNTBX.Text = orderDetailList[0].ProductCode;
            orderHistoryOrdTyNTBX.Text = orderDetailList[0].PriceType;
            orderHistoryValidityNTBX.Text = orderDetailList[0].Validity;
            orderHistoryNestOrderNoNTBX.Text = orderDetailList[0].NestOrderNumber;
            orderHistoryExhgOrderNoNTBX.Text = orderDetailList[0].ExchangeOrderId;
            orderHistoryRequestIdNTBX.Text = orderDetailList[0].NestRequestId;
            orderHistoryDiscQtyNTBX.Text = orderDetailList[0].DisclosedQty;
            orderHistoryRejectionReasonNLBL.Text = !string.IsNullOrEmpty(RejectedReason) ? "Rejected Reason: " + RejectedReason : "Rejected Reason: NA";

          

        }
    }
}
