/*
 * Downloads the order book from the Ray API and rebuilds the pending and completed order grids
 * from it, keeping the PendingOrders and _completeOrders collections in step with the rows shown.
 * FetchOrders deserializes the response into a dictionary and looks at it in order: an "errors"
 * key, then a success status with "No Orders", then success with data, then error status. Each
 * path that reaches the grids clears both grids and both collections before anything is added, so
 * a fetch replaces the previous contents rather than merging with them. Both group box headers are
 * finally rewritten with the collection counts.
 */
using GALNOTIA.DataFeed;
using Nevron.UI;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {

    /// <summary>
    /// Declared async void, so callers cannot await it; everything it does after the network call
    /// runs as a continuation, and the fetch and top-level deserialization failures are handled
    /// here with a message box rather than passed back.
    /// </summary>
    private async void FetchOrders()
    {

            Dictionary<string, dynamic> orderBook;
            try
            {
                // The raw response text is parsed into a loose key-to-dynamic map so that later
                // checks can test for keys such as "errors", "status", "message" and "data"
                // without a fixed type.
                orderBook = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(await Ray.RayApi.Instance(Global.data_server, Global.feed_server).OrdersAsync());
            }
            catch (Exception ex)
            {
                MessageBox.Show(string.Format(" Order book not fetched. Error reason : {0}.", ex.Message), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            dynamic data = null;
            dynamic completeData = null;
            string rejectMessage;
            // Base for the epoch-second timestamps: the Unix epoch moved forward by 5 h 30 min, so
            // an order_entry_time of 3600 becomes 1970-01-01 06:30:00 rather than 01:00 UTC.
            DateTime marketTime = new DateTime(1970, 1, 1, 5, 30, 00);
            // Tracks the grid position of the next row to fill; it only advances when a row is
            // fully built, and it is reset before the completed grid is filled.
            int index = 0;
            // An "errors" object takes priority over the status field and ends the fetch, leaving
            // the current grids untouched.
            if (orderBook.ContainsKey("errors"))
            {
                rejectMessage = "Error occurred: ";
                // The errors value is turned back into text and parsed again so that its "detail"
                // entry can be looked up by key; without "detail" the message is just the prefix.
                dynamic errors = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(orderBook["errors"].ToString());
                if (errors.ContainsKey("detail"))
                {
                    rejectMessage += errors["detail"];
                }
                MessageBox.Show(rejectMessage, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

                return;
            }

            // An empty order book is reported as success with the message "No Orders"; everything
            // is cleared and the footer and headers are refreshed so that they read zero.
            if (orderBook["status"] == "success" && orderBook["message"].Trim() == "No Orders")
            {
                dgvPending.Rows.Clear();
                PendingOrders.Clear();
                _completeOrders.Clear();
                dgvCompleted.Rows.Clear();
                UpdateFooterValues();
                gboxPendingOrders.HeaderItem.Text = "Pending Orders [" + PendingOrders.Count + "]";
                gboxCompleteOrders.HeaderItem.Text = "Completed Orders [" + _completeOrders.Count + "]";
                return;
            }

            // Old rows and orders are dropped only once a successful response with data has
            // arrived, so an error response keeps the previous view on screen.
            if (orderBook["status"] == "success" && orderBook["message"].Trim() != "No Orders")
            {
                // The pending and completed arrays are pulled out of "data" and round-tripped
                // through JSON so that each can be enumerated row by row below.
                string pendingJson = JsonConvert.SerializeObject(orderBook["data"]["pending_orders"]);
                string completedJson = JsonConvert.SerializeObject(orderBook["data"]["completed_orders"]);
                data = Global.JsonDeserialize<dynamic>(pendingJson);
                completeData = Global.JsonDeserialize<dynamic>(completedJson);
                dgvPending.Rows.Clear();
                PendingOrders.Clear();
                _completeOrders.Clear();
                dgvCompleted.Rows.Clear();
            }
            else if (orderBook["status"] == "error")
            {
                // The message is JSON-serialized before the check, so a string keeps its quotes;
                // the match on "unauthorised" is case-insensitive because of ToLower.
                dynamic errorMessage = Convert.ToString(JsonConvert.SerializeObject(orderBook["message"]));
                if (errorMessage.ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    // The process exits right after the notice, so the general error message below
                    // is shown only for other errors.
                    Environment.Exit(0);
                }
                MessageBox.Show(string.Format(" Order book not fetched. Error reason : +  {0}.", JsonConvert.SerializeObject(orderBook["message"])));
                return;
            }

            if (data != null)
            {
                foreach (dynamic row in data)
                {
                    try
                    {
                        // A blank row is appended, and Rows[index] then reaches it because every
                        // failed row is removed again, keeping index equal to the count of rows
                        // that succeeded.
                        dgvPending.Rows.Add(new DataGridViewRow());
                        DataGridViewRow dataGridViewRow = dgvPending.Rows[index];
                        Order order = new Order();

                        DataGridViewCell cellExch = dataGridViewRow.Cells["PExchange"];
                        cellExch.Value = order.Exchange = row["exchange"].ToString();
                        DataGridViewCell cellTrdSym = dataGridViewRow.Cells["PTradingSymbol"];
                        cellTrdSym.Value = order.TrdSymbol = row["trading_symbol"].ToString();
                        DataGridViewCell cellOrdSide = dataGridViewRow.Cells["PBuySell"];

                        cellOrdSide.Value = row["transaction_type"].ToString();
                        // Enum.Parse throws when the text does not name an Order.Side member, and
                        // that sends the whole row to the catch below.
                        order.OrdSide = (Order.Side)Enum.Parse(typeof(Order.Side), row["transaction_type"].ToString());

                        DataGridViewCell cellProductType = dataGridViewRow.Cells["PProductType"];
                        cellProductType.Value = order.ProdTypeStr = row["product"];

                        DataGridViewCell cellordType = dataGridViewRow.Cells["POrderType"];
                        cellordType.Value = order.OrdTypeStr = row["order_type"];

                        DataGridViewCell cellPrice = dataGridViewRow.Cells["PPrice"];
                        cellPrice.Value = order.LimitPrice = row["price"];

                        DataGridViewCell cellTriggerPrice = dataGridViewRow.Cells["PTriggerPrice"];
                        cellTriggerPrice.Value = order.TriggerPrice = row["trigger_price"];

                        DataGridViewCell cellTotQty = dataGridViewRow.Cells["PTotalQuantity"];
                        cellTotQty.Value = order.InitQuantity = row["quantity"];

                        DataGridViewCell cellDisclosedQty = dataGridViewRow.Cells["PDisclosedQuantity"];
                        cellDisclosedQty.Value = row["disclosed_quantity"];
                        order.DiscQuantity = row["disclosed_quantity"];

                        DataGridViewCell cellPendingQty = dataGridViewRow.Cells["PPendingQuantity"];
                        cellPendingQty.Value = row["remaining_quantity"];
                        order.RemQuantity = row["remaining_quantity"];

                        DataGridViewCell cellOmsOrderId = dataGridViewRow.Cells["POmsOrderID"];
                        cellOmsOrderId.Value = order.OmsOrderId = row["oms_order_id"];
                        DataGridViewCell cellExchOrderId = dataGridViewRow.Cells["PExchangeOrderID"];
                        cellExchOrderId.Value = order.ExgOrderId = row["exchange_order_id"];

                        DataGridViewCell cellUpdateTime = dataGridViewRow.Cells["PUpdateTime"];
                        // The timestamp is cast to long before it is added as seconds to
                        // marketTime; a value that cannot be converted throws and drops the row.
                        cellUpdateTime.Value = marketTime.AddSeconds((long)row["order_entry_time"]);

                        order.ExecTime = marketTime.AddSeconds((long)row["order_entry_time"]);


                        DataGridViewCell cellOrdRejReason = dataGridViewRow.Cells["PRejectionReason"];
                        cellOrdRejReason.Value = order.OrdRejReason = row["rejection_reason"];

                        DataGridViewCell cellValidity = dataGridViewRow.Cells["PValidity"];
                        cellValidity.Value = order.Validity = row["validity"];

                        DataGridViewCell cellStatus = dataGridViewRow.Cells["PStatus"];
                        cellStatus.Value = row["order_status"];

                        order.OrdStatusStr = row["order_status"];
                        // The numeric status is derived from the same text shown in the grid, so
                        // the two cannot disagree for one order.
                        order.OrdStatus = Order.StatusFromString(order.OrdStatusStr);

                        DataGridViewCell cellUserID = dataGridViewRow.Cells["PUserID"];
                        cellUserID.Value = order.UserId = row["login_id"];

                        DataGridViewCell cellClientID = dataGridViewRow.Cells["PClientId"];
                        cellClientID.Value = order.AccountId = row["client_id"];
                        DataGridViewCell cellAvgPrice = dataGridViewRow.Cells["PAveragePrice"];
                        cellAvgPrice.Value = row["average_price"];
                        order.AvgTradePrice = row["average_price"];

                        order.LegOrder = row["leg_order_indicator"];


                        // The order is stored only after every cell has been set, so a failure
                        // midway never leaves an order in PendingOrders without its row; an
                        // exception raised by this Add also reaches the catch.
                        PendingOrders.Add(order.OmsOrderId, order);
                        index += 1;
                    }
                    catch (Exception)
                    {
                        // Removes the partly filled row at the failed position without advancing
                        // index. For example, if the third of five rows throws, slot 2 is removed
                        // and the fourth row is then built in slot 2.
                        if (dgvPending.Rows.Count > index)
                        {
                            dgvPending.Rows.RemoveAt(index);
                        }
                    }

                }
                // Footer totals are recalculated once, after all pending rows have been loaded.
                UpdateFooterValues();

            }

            if (completeData != null)
            {
                // The completed grid has its own row positions, so the counter starts again from
                // zero.
                index = 0;
                foreach (dynamic row in completeData)
                {
                    try
                    {
                        dgvCompleted.Rows.Add(new DataGridViewRow());
                        DataGridViewRow dataGridViewRow = dgvCompleted.Rows[index];
                        Order order = new Order();
                        DataGridViewCell cellExch = dataGridViewRow.Cells["Exchange"];
                        // The completed grid uses column names without the "P" prefix, but the
                        // fields are filled in the same way; values here are assigned as they
                        // arrive, without the ToString calls used for pending rows.
                        cellExch.Value = order.Exchange = row["exchange"];
                        DataGridViewCell cellTrdSym = dataGridViewRow.Cells["TradingSymbol"];
                        cellTrdSym.Value = order.TrdSymbol = row["trading_symbol"];
                        DataGridViewCell cellOrdSide = dataGridViewRow.Cells["BuySell"];
                        cellOrdSide.Value = order.OrdSide = row["transaction_type"];

                        DataGridViewCell cellProductType = dataGridViewRow.Cells["ProductType"];
                        cellProductType.Value = order.ProdTypeStr = row["product"];

                        DataGridViewCell cellordType = dataGridViewRow.Cells["OrderType"];
                        cellordType.Value = order.OrdTypeStr = row["order_type"];

                        DataGridViewCell cellPrice = dataGridViewRow.Cells["Price"];
                        cellPrice.Value = order.LimitPrice = row["price"];

                        DataGridViewCell cellTriggerPrice = dataGridViewRow.Cells["TriggerPrice"];
                        cellTriggerPrice.Value = order.TriggerPrice = row["trigger_price"];

                        DataGridViewCell cellTotQty = dataGridViewRow.Cells["TotalQuantity"];
                        cellTotQty.Value = row["quantity"];

                        // TotalQuantity and InitialQuantity both show the same "quantity" field;
                        // only the second assignment is stored on the order.
                        DataGridViewCell cellAppliedQty = dataGridViewRow.Cells["InitialQuantity"];
                        cellAppliedQty.Value = order.InitQuantity = row["quantity"];

                        DataGridViewCell cellTrdQty = dataGridViewRow.Cells["TradedQuantity"];
                        cellTrdQty.Value = order.TradedQuantity = row["filled_quantity"];

                        DataGridViewCell cellOmsOrderId = dataGridViewRow.Cells["OmsOrderID"];
                        cellOmsOrderId.Value = order.OmsOrderId = row["oms_order_id"];
                        DataGridViewCell cellExchOrderId = dataGridViewRow.Cells["ExchangeOrderID"];
                        cellExchOrderId.Value = order.ExgOrderId = row["exchange_order_id"];

                        DataGridViewCell cellUpdateTime = dataGridViewRow.Cells["UpdateTime"];
                        // One timestamp conversion feeds both the cell and ExecTime here, while
                        // the pending loop converts it twice.
                        cellUpdateTime.Value = order.ExecTime = marketTime.AddSeconds((long)row["order_entry_time"]);

                        DataGridViewCell cellOrdRejReason = dataGridViewRow.Cells["RejectionReason"];
                        cellOrdRejReason.Value = order.OrdRejReason = row["rejection_reason"];

                        DataGridViewCell cellValidity = dataGridViewRow.Cells["Validity"];
                        cellValidity.Value = order.Validity = row["validity"];

                        DataGridViewCell cellStatus = dataGridViewRow.Cells["Status"];
                        cellStatus.Value = order.OrdStatusStr = row["order_status"];
                        order.OrdStatus = Order.StatusFromString(order.OrdStatusStr);

                        DataGridViewCell cellUserID = dataGridViewRow.Cells["UserID"];
                        cellUserID.Value = order.UserId = row["login_id"];

                        DataGridViewCell cellClientID = dataGridViewRow.Cells["ClientId"];
                        cellClientID.Value = order.AccountId = row["client_id"];
                        DataGridViewCell cellAvgPrice = dataGridViewRow.Cells["AveragePrice"];
                        cellAvgPrice.Value = order.AvgTradePrice = row["average_price"];


                        // Disclosed quantity is shown in the completed grid but is not copied onto
                        // the order object.
                        DataGridViewCell discQty = dataGridViewRow.Cells["DisclosedQuantity"];
                        discQty.Value = row["disclosed_quantity"];
                        // As with pending orders, the entry is added last, so rows that fail are
                        // left out of both the grid and _completeOrders.
                        _completeOrders.Add(order.OmsOrderId, order);
                        index += 1;
                    }
                    catch (Exception)
                    {
                        if (dgvCompleted.Rows.Count > index)
                        {
                            dgvCompleted.Rows.RemoveAt(index);
                        }
                    }
                }
            }

            // Headers count the stored orders, not the rows received: five pending rows with one
            // failure reads "Pending Orders [4]".
            gboxPendingOrders.HeaderItem.Text = "Pending Orders [" + PendingOrders.Count + "]";
            gboxCompleteOrders.HeaderItem.Text = "Completed Orders [" + _completeOrders.Count + "]";

        }

    }

}
