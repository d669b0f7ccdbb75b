/*
 * Turns order-status pushes from the trading API into rows in two grids, one for pending orders
 * and one for completed orders, and handles the buttons that modify, cancel, exit and refresh
 * those orders. DataApi_OrdUpdtEvent is the entry point for each update. It moves the call onto
 * the UI thread and filters out transitional statuses. It builds a DataFeed.Order through
 * NewOrder, then keeps the PendingOrders and _completeOrders dictionaries in step with the grid
 * rows, which are matched by OMS order id. After every accepted update it recomputes the footer
 * totals from the pending grid and refreshes both header counts.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using GALNOTIA.ExpandableDataGridView;
namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {
        /// <summary>
        /// Creates the single shared instance on the first call. Later calls return that same
        /// instance and ignore the main and ctlData they are given.
        /// </summary>
        public static OrderBook GetInstance(frmMain main, ctlData ctlData)
        {
            return _instance ?? (_instance = new OrderBook(main, ctlData));
        }

        private void DataApi_OrdUpdtEvent(Ray.StOrderUpdate orderDetailObj)
        {
            // The update can arrive off the UI thread. BeginInvoke queues the same call onto the
            // control's thread and returns at once, so all grid and dictionary work below runs on
            // the UI thread.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => { DataApi_OrdUpdtEvent(orderDetailObj); }));
                return;
            }
            var orderStatus = orderDetailObj.OrdStatusStr;
            // Statuses containing any of these phrases are dropped before anything is shown or
            // stored. Because "open pending" is dropped here, the "open" mapping below only sees
            // the remaining open statuses.
            if (orderStatus.Contains("req received") || orderStatus.Contains("validation pending") || orderStatus.Contains("cancel pending") || orderStatus.Contains("modify pending") || orderStatus.Contains("open pending"))
            {
                return;
            }

            var messageColour = Color.Blue;
            // The side sets the colour: SELL is red and anything else stays blue. A rejected or
            // cancelled status then overrides either with black, unless the status contained
            // "open".
            if (orderDetailObj.OrdSide == "SELL")
            {
                messageColour = Color.Red;
            }
            // An open status is renamed to "pending" so that it takes the pending-grid branch
            // below. All of the status comparisons that follow are case-sensitive; ToUpper is
            // applied only to the message text.
            if (orderStatus.Contains("open"))
            {
                orderStatus = "pending";
            }
            else if (orderStatus.Contains("rejected") || orderStatus.Contains("cancelled"))
            {
                messageColour = Color.Black;
            }
            var msg = "";

            msg = orderStatus.ToUpper() + ": " + orderDetailObj.OrdSide + " order for " + orderDetailObj.TrdSymbol + ", quantity: " + orderDetailObj.InitQuantity + ", at price: " + orderDetailObj.LimitPrice + ", ordertype: " + orderDetailObj.OrderType + ", product: " + orderDetailObj.ProdTypeStr + ",oms orderid: " + orderDetailObj.OmsOrderId;
            // The rejection reason is appended only when it is not an empty string.
            if (orderDetailObj.OrdRejReason != "")
            {
                msg += ", rejection reason: " + orderDetailObj.OrdRejReason;
            }

            _ctlData.OutputWindow1.DisplayOrdersAndAlerts(msg + ".", OutputWindow.OutputIcon.Info);

            _main.ShowStatus(msg, messageColour);
            var newOrder = NewOrder(orderDetailObj);
            // rowIndex stays 0 for a newly seen order, so new rows are inserted at the top of
            // their grid.
            var rowIndex = 0;
            // Only the exact statuses "pending" (including a renamed open status) and "trigger
            // pending" go to the pending grid. Any other status that reaches this point is still
            // reported in the message and status bar, and still triggers the footer and header
            // refresh, but it changes neither grid.
            if (orderStatus == "pending" || orderStatus == "trigger pending")
            {
                var row = new DataGridViewRow();
                // For an order id not seen before, a blank row is inserted and then filled by the
                // cell assignments below. For a known id, the dictionary entry is replaced and the
                // grid row holding the same id is located by a case-insensitive match.
                if (!PendingOrders.ContainsKey(orderDetailObj.OmsOrderId))
                {
                    PendingOrders.Add(orderDetailObj.OmsOrderId, newOrder);
                    dgvPending.Rows.Insert(rowIndex, row);
                }
                else
                {
                    PendingOrders[orderDetailObj.OmsOrderId] = newOrder;
                    for (var i = 0; i < dgvPending.Rows.Count; i++)
                    {
                        if (String.Compare(dgvPending.Rows[i].Cells["POmsOrderID"].Value.ToString(), newOrder.OmsOrderId, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            rowIndex = i;
                            break;
                        }
                    }
                    row = dgvPending.Rows[rowIndex];
                }
                // The same block of assignments fills either the newly inserted row or the located
                // existing row, so every pending row shows the latest snapshot of its order.
                row.Cells["PExchange"].Value = newOrder.Exchange;
                row.Cells["PTradingSymbol"].Value = newOrder.TrdSymbol;
                row.Cells["PBuySell"].Value = newOrder.OrderSide;
                row.Cells["PProductType"].Value = newOrder.ProdTypeStr;
                row.Cells["POrderType"].Value = newOrder.OrdTypeStr;
                row.Cells["PPrice"].Value = newOrder.LimitPrice;
                row.Cells["PTriggerPrice"].Value = newOrder.TriggerPrice;
                row.Cells["PTotalQuantity"].Value = newOrder.InitQuantity;
                row.Cells["PDisclosedQuantity"].Value = newOrder.DiscQuantity;
                row.Cells["PPendingQuantity"].Value = newOrder.RemQuantity;
                row.Cells["POmsOrderID"].Value = newOrder.OmsOrderId;
                row.Cells["PExchangeOrderID"].Value = newOrder.ExgOrderId;
                row.Cells["PUpdateTime"].Value = newOrder.ExecTime;
                row.Cells["PRejectionReason"].Value = newOrder.OrdRejReason;
                row.Cells["PValidity"].Value = newOrder.Validity;
                row.Cells["PStatus"].Value = newOrder.OrdStatusStr;
                row.Cells["PUserID"].Value = newOrder.UserId;
                row.Cells["PClientId"].Value = newOrder.AccountId;
                row.Cells["PAveragePrice"].Value = newOrder.AvgTradePrice;
            }
            else if (orderStatus == "complete" || orderStatus.Contains("cancelled") || orderStatus == "rejected")
            {
                var row = new DataGridViewRow();
                //remove the order from _pending order and insert it into _completed_orders if Complete or Cancelled
                for (var i = 0; i < dgvPending.Rows.Count; i++)
                {
                    if (String.Compare(dgvPending.Rows[i].Cells["POmsOrderID"].Value.ToString(), newOrder.OmsOrderId, StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        dgvPending.Rows.RemoveAt(i);
                        if (PendingOrders.ContainsKey(newOrder.OmsOrderId))
                        {
                            PendingOrders.Remove(newOrder.OmsOrderId);
                        }
                        break;
                    }
                }

                // Works like the pending branch, but against _completeOrders and dgvCompleted,
                // whose id column is named OmsOrderID without the P prefix.
                if (!_completeOrders.ContainsKey(orderDetailObj.OmsOrderId))
                {
                    _completeOrders.Add(orderDetailObj.OmsOrderId, newOrder);
                    dgvCompleted.Rows.Insert(rowIndex, row);
                }
                else
                {
                    _completeOrders[orderDetailObj.OmsOrderId] = newOrder;
                    for (var i = 0; i < dgvCompleted.Rows.Count; i++)
                    {
                        if (String.Compare(dgvCompleted.Rows[i].Cells["OmsOrderID"].Value.ToString(), newOrder.OmsOrderId, StringComparison.OrdinalIgnoreCase) == 0)
                        {
                            rowIndex = i;
                            break;
                        }
                    }
                    row = dgvCompleted.Rows[rowIndex];
                }

                row.Cells["Exchange"].Value = newOrder.Exchange;
                row.Cells["TradingSymbol"].Value = newOrder.TrdSymbol;
                row.Cells["BuySell"].Value = newOrder.OrdSide;
                row.Cells["ProductType"].Value = newOrder.ProdTypeStr;
                row.Cells["OrderType"].Value = newOrder.OrdTypeStr;
                row.Cells["Price"].Value = newOrder.LimitPrice;
                row.Cells["TriggerPrice"].Value = newOrder.TriggerPrice;
                row.Cells["InitialQuantity"].Value = newOrder.InitQuantity;
                row.Cells["TradedQuantity"].Value = newOrder.TradedQuantity;
                row.Cells["OmsOrderID"].Value = newOrder.OmsOrderId;
                row.Cells["ExchangeOrderID"].Value = newOrder.ExgOrderId;
                row.Cells["UpdateTime"].Value = newOrder.ExecTime;
                row.Cells["RejectionReason"].Value = newOrder.OrdRejReason;
                row.Cells["Validity"].Value = newOrder.Validity;
                row.Cells["Status"].Value = newOrder.OrdStatusStr;
                row.Cells["UserID"].Value = newOrder.UserId;
                row.Cells["ClientId"].Value = newOrder.AccountId;
                row.Cells["AveragePrice"].Value = newOrder.AvgTradePrice;
                row.Cells["DisclosedQuantity"].Value = newOrder.DiscQuantity;
                // TotalQuantity and InitialQuantity both receive InitQuantity.
                row.Cells["TotalQuantity"].Value = newOrder.InitQuantity;
                // The spoken announcement is made only for a complete fill, not for cancellations
                // or rejections, and the quantity it speaks is the initial quantity.
                if (orderStatus == "complete")
                {
                    _main.Speak("an order has been updated to, filled ,[" + newOrder.InitQuantity + "],shares of,symbol,[" + newOrder.TrdSymbol + "]");
                }
            }
            // Footer totals and header counts are refreshed after every update that passed the
            // filter at the top, whichever branch ran.
            UpdateFooterValues();
            gboxPendingOrders.HeaderItem.Text = "Pending Orders [" + PendingOrders.Count + "]";
            gboxCompleteOrders.HeaderItem.Text = "Completed Orders [" + _completeOrders.Count + "]";
        }

        /// <summary>The order an update from the push channel describes, as the order book keeps it (PiBridge too).</summary>
        internal static DataFeed.Order NewOrder(Ray.StOrderUpdate orderDetailObj)
        {
            // Copies the push-update fields one for one onto a new DataFeed.Order.
            var newOrder = new DataFeed.Order();
            newOrder.AccountId = orderDetailObj.AccountId;
            newOrder.TrdSymbol = orderDetailObj.TrdSymbol;
            newOrder.ProdTypeStr = orderDetailObj.ProdTypeStr;
            newOrder.Exchange = orderDetailObj.Exchange;
            // The raw side text is kept in OrderSide. The OrdSide enum defaults to BUY and becomes
            // SELL only when the text is exactly "SELL", so any other side text is treated as BUY.
            newOrder.OrderSide = orderDetailObj.OrdSide;
            newOrder.OrdSide = DataFeed.Order.Side.BUY;
            if (newOrder.OrderSide == "SELL")
            {
                newOrder.OrdSide = DataFeed.Order.Side.SELL;
            }
            newOrder.OrdTypeStr = orderDetailObj.OrderType;
            newOrder.LimitPrice = orderDetailObj.LimitPrice;
            newOrder.TriggerPrice = orderDetailObj.TriggerPrice;
            newOrder.InitQuantity = orderDetailObj.InitQuantity;
            newOrder.DiscQuantity = orderDetailObj.DiscQuantity;
            newOrder.RemQuantity = orderDetailObj.RemQuantity;
            newOrder.TradedQuantity = orderDetailObj.TradedQuantity;
            newOrder.OmsOrderId = orderDetailObj.OmsOrderId;
            // ExchangeTime is taken as seconds added to Global.UnixBaseTime and then converted to
            // local time. When it is zero or negative, ExecTime is not assigned and keeps the
            // value the new Order gives it.
            if (orderDetailObj.ExchangeTime > 0)
            {
                newOrder.ExecTime = Global.UnixBaseTime.AddSeconds(orderDetailObj.ExchangeTime).ToLocalTime();
            }
            newOrder.OrdRejReason = orderDetailObj.OrdRejReason;
            newOrder.Validity = orderDetailObj.Validity;
            newOrder.OrdStatusStr = orderDetailObj.OrdStatusStr;
            // The status text is kept as received, and its parsed form comes from
            // DataFeed.Order.StatusFromString.
            newOrder.OrdStatus = DataFeed.Order.StatusFromString(newOrder.OrdStatusStr);
            newOrder.UserId = orderDetailObj.UserId;
            newOrder.AccountId = orderDetailObj.AccountId;
            newOrder.AvgTradePrice = orderDetailObj.AvgTradePrice;
            newOrder.ExgOrderId = orderDetailObj.ExgOrderId;
            return newOrder;
        }

        private void btnModify_Click(object sender, EventArgs e)
        {
            // Returns early with a message when the pending grid is empty. Each selected pending
            // row is then handled on its own.
            if (dgvPending.Rows.Count <= 0)
            {
                MessageBox.Show(@"No pending order to modify", @"OrderBook");
                return;
            }
            foreach (DataGridViewRow dataGridrow in dgvPending.SelectedRows)
            {
                try
                {
                    // For an order type containing "SL", the trigger price is shown in the
                    // confirmation; otherwise the limit price is shown. Either way, the value is
                    // only used for the prompt text.
                    var price = dataGridrow.Cells["POrderType"].Value.ToString().Contains("SL") ? dataGridrow.Cells["PTriggerPrice"].Value : dataGridrow.Cells["PPrice"].Value;
                    var omsOrderId = dataGridrow.Cells["POmsOrderID"].Value.ToString();
                    // The order is looked up in PendingOrders by the row's id, so the row and the
                    // dictionary must agree.
                    var dOrder = PendingOrders[omsOrderId];
                    BOLegOrderFind(dOrder.OmsOrderId);
                    // When confirmation is enabled, answering No skips this row and moves on to
                    // the next selected one.
                    if (_main.AppSettings.OrderSettings.ConfirmOrder)
                    {
                        if (MessageBox.Show(@"Do you want to Modify Order id: " + dataGridrow.Cells["POmsOrderID"].Value + "\n" + dataGridrow.Cells["PBuySell"].Value + @" " + dataGridrow.Cells["PTradingSymbol"].Value + " Qty " + dataGridrow.Cells["PTotalQuantity"].Value + " OrderType " + dataGridrow.Cells["POrderType"].Value + " at " + price + " ?", @"OrderBook", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            continue;
                        }
                    }
                    // The order is handed to the shared order form's modify path; this handler
                    // places no order itself.
                    Forms.frmOrder.GetInstance(_ctlData, _main).FrmModify(dOrder);
                }
                catch (Exception)
                {
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (dgvPending.Rows.Count <= 0)
            {
                MessageBox.Show(@"No pending order to cancel", @"OrderBook");
                return;
            }
            foreach (DataGridViewRow dataGridrow in dgvPending.SelectedRows)
            {
                // These locals start empty so that they have a value outside the try block. A row
                // whose cells cannot be read is skipped by the catch.
                var omsOrderId = "";
                var orderType = "";
                var status = "";
                try
                {
                    if (_main.AppSettings.OrderSettings.ConfirmOrder)
                    {
                        if (MessageBox.Show(@"Do you want to Cancel Order id: " + dataGridrow.Cells["POmsOrderID"].Value + "\n" + dataGridrow.Cells["PBuySell"].Value + @" " + dataGridrow.Cells["PTradingSymbol"].Value + " Qty " + dataGridrow.Cells["PTotalQuantity"].Value + " OrderType " + dataGridrow.Cells["POrderType"].Value + " at " + dataGridrow.Cells["PPrice"].Value + "?", @"OrderBook", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            continue;
                        }
                    }
                    omsOrderId = dataGridrow.Cells["POmsOrderID"].Value.ToString();
                    orderType = dataGridrow.Cells["POrderType"].Value.ToString();
                    // orderType and status are read here, but the cancel request below takes its
                    // values from the PendingOrders entry instead.
                    status = dataGridrow.Cells["PStatus"].Value.ToString();
                }
                catch (Exception)
                {
                    continue;
                }
                var dOrder = PendingOrders[omsOrderId];

                // Cover (CO) and bracket (BO) orders are refused here with a message and are left
                // to the Exit button. Only other product types reach the cancel call.
                if (dOrder.ProdTypeStr == "CO" || dOrder.ProdTypeStr == "BO")
                {
                    if (dOrder.ProdTypeStr == "BO")
                    {
                        MessageBox.Show(@"Cannot cancel Bracket order ,use exit button", Global.AppName);
                    }
                    else
                    {
                        MessageBox.Show(@"CO can't be cancelled. Use Exit button.", Global.AppName);

                    }
                    continue;
                }

                // The cancel request is asynchronous and is not awaited. The grid changes only
                // when a later push update reports the cancelled status.
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).CancelOrderAsync(dOrder.OmsOrderId, dOrder.OrdStatusStr.ToUpper());
            }


        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            buttonrefresh();
        }

        /// <summary>
        /// Disables the refresh button and starts timer1 before fetching, so that repeated clicks
        /// cannot trigger another fetch until the timer ticks.
        /// </summary>
        public void buttonrefresh()
        {
            timer1.Start();
            btnRefresh.Enabled = false;
            
            FetchOrders();

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot: it stops itself on its first tick and re-enables the refresh
            // button.
            timer1.Stop();
            btnRefresh.Enabled = true;
            
        }

        /// <summary>
        /// Rebuilds the buy and sell totals from scratch over the pending grid, using each order's
        /// remaining quantity times its limit price. For example, a BUY with 10 remaining at 100
        /// and a SELL with 4 remaining at 50 give BQ 10, BV 1000.00, SQ 4, SV 200.00, NQ 6 and NV
        /// -800.00.
        /// </summary>
        private void UpdateFooterValues()
        {
            _buyQty = 0;

            _buyVal = 0;

            _sellQty = 0;

            _sellVal = 0;

            foreach (DataGridViewRow r in dgvPending.Rows)
            {
                // Rows with a DBNull id are skipped. Every other row's id is expected to be a key
                // in PendingOrders, because the indexer lookup needs it.
                if (Convert.IsDBNull(r.Cells["POmsOrderID"].Value))
                    continue;
                var omsOrderId = r.Cells["POmsOrderID"].Value.ToString();
                var order = PendingOrders[omsOrderId];
                if (order != null)
                {
                    var contract = _ctlData.ReturnContractGivenExcgAndTrdSymbol(order.Exchange, order.TrdSymbol);
                    // Orders whose exchange and symbol do not resolve to a contract are left out
                    // of the totals.
                    if (contract == null)
                        continue;

                    switch (order.OrdSide.ToString())
                    {
                        case "BUY":
                            {
                                _buyQty += order.RemQuantity;

                                _buyVal += order.RemQuantity * order.LimitPrice;
                                break;
                            }
                        case "SELL":
                            {
                                _sellQty += order.RemQuantity;

                                _sellVal += order.RemQuantity * order.LimitPrice;
                                break;
                            }
                        default:
                            break;
                    }


                }

            }

            txtBuyQty.Text = "BQ : " + _buyQty;

            txtBuyVal.Text = "BV : " + _buyVal.ToString("0.00");

            txtSellVal.Text = "SV : " + _sellVal.ToString("0.00");

            txtSellQty.Text = "SQ : " + _sellQty;

            // Net quantity is buy minus sell, while net value is sell minus buy.
            txtNetQty.Text = "NQ : " + (_buyQty - _sellQty);

            txtNetVal.Text = "NV : " + (_sellVal - _buyVal).ToString("0.00");
        }

        private void ExitButton_Click(object sender, EventArgs e)
        {
            // The button stays disabled while the selected rows are processed and is re-enabled on
            // both exit paths.
            ExitButton.Enabled = false;
            foreach (DataGridViewRow r in dgvPending.SelectedRows)
            {
                var omsOrderId = "";
                var orderType = "";
                var userId = "";
                // Unlike the cancel handler, the id is read outside the try, and BOLegOrderFind
                // runs before the confirmation prompt.
                omsOrderId = r.Cells["POmsOrderId"].Value.ToString();
                BOLegOrderFind(omsOrderId);
                try
                {
                    if (_main.AppSettings.OrderSettings.ConfirmOrder)
                    {
                        if (MessageBox.Show(@"Do you want to Exit Order id: " + r.Cells["POmsOrderId"].Value + " " + r.Cells["PBuySell"].Value + " " + r.Cells["PTradingSymbol"].Value + " Qty " + r.Cells["PTotalQuantity"].Value + " OrderType " + r.Cells["POrderType"].Value + " at " + r.Cells["PPrice"].Value + "?", @"OrderBook", MessageBoxButtons.YesNo) != DialogResult.Yes)
                        {
                            continue;
                        }
                    }
                    orderType = r.Cells["POrderType"].Value.ToString();
                    // userId comes from the saved application settings, not from the grid row.
                    userId = Properties.Settings.Default.Username;

                }
                catch (Exception)
                {
                    continue;
                }
                var dOrder = PendingOrders[omsOrderId];
                orderType = dOrder.ProdTypeStr;
                // The first selected row whose product type is neither CO nor BO shows a message
                // and ends the whole loop, so later selected rows are not processed.
                if (orderType != "CO" && orderType != "BO")
                {
                    MessageBox.Show("Exit Order is only applicable for Bracket and Cover orders");

                    ExitButton.Enabled = true;
                    return;
                }

                if (orderType == "CO")
                {


                    // A cover order is skipped only when both the id and the user name are empty.
                    if ((omsOrderId == "" || omsOrderId == null) && (userId == "" || userId == null))
                    {
                        continue;
                    }
                    // Cover orders are exited by their OMS order id alone; the second argument is
                    // passed as an empty string.
                    Ray.RayApi.Instance(Global.data_server, Global.feed_server).ExitCoverOrderAsync(dOrder.OmsOrderId, "");
                }
                if (orderType == "BO")
                {
                    // Bracket orders are exited with their OMS order id, the order's LegOrder, and
                    // its current status text.
                    Ray.RayApi.Instance(Global.data_server, Global.feed_server).ExitBracketOrderAsync(dOrder.OmsOrderId, dOrder.LegOrder, dOrder.OrdStatusStr);
                }
            }
            ExitButton.Enabled = true;
        }
    }
}
