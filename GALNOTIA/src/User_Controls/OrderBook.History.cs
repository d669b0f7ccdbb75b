/*
 * Fetches the history of one order from the Ray API, checks the reply for error shapes and turns
 * each history entry into an OrderDetails row shown in a modal history dialog. The reply is read
 * as a dictionary with either an "errors" key, or a "status" of "success" (rows under "data") or
 * "error" (text under "message"). An "unauthorised" message ends the whole process.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using Newtonsoft.Json;
using Ray;

namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {
        private async void PopulateOrderHistory(string orderNumber, Contract contractDetail, string rejectedReason, string ExchangeUpdateTime)
        {
            try
            {
            // The whole reply is parsed into a string-keyed dictionary of dynamic values, so later
            // key lookups fail at run time rather than compile time.
            Dictionary<string, dynamic> o = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(await RayApi.Instance(Global.data_server, Global.feed_server).OrderHistoryAsync(orderNumber));
            dynamic resp = null;
            if (o.ContainsKey("errors"))
            {
                string strErr = "Error occurred: ";
                // The "errors" value is parsed again as its own dictionary, and its "detail" text
                // is added to the message only when present.
                dynamic err = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(o["errors"].ToString());
                if (err.ContainsKey("detail"))
                    strErr += err["detail"];

                MessageBox.Show(strErr, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (o["status"] == "success")
                resp = Global.JsonDeserialize<dynamic>(JsonConvert.SerializeObject(o["data"]));
            else if (o["status"] == "error")
            {
                // The message is serialized back to JSON and lowercased, so the "unauthorised"
                // check matches any casing or nesting of that word.
                if (Convert.ToString(JsonConvert.SerializeObject(o["message"])).ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show($"User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    System.Environment.Exit(0);
                }
                MessageBox.Show(string.Format(" Orderhistory not fetched. Error reason : +  {0}.", JsonConvert.SerializeObject(o["message"])));
                return;
            }

            List<OrderDetails> list = new List<OrderDetails>();
            int count = 0;
            foreach (dynamic i in resp)
            {
                OrderDetails orderDetails = new OrderDetails
                {
                    Validity = i["validity"],
                    TriggerPrice = i["trigger_price"],
                    TransactionType = i["transaction_type"],
                    SymbolName = i["trading_symbol"],
                    ProductCode = i["product"],
                    TotalQty = i["quantity"],
                    DisclosedQty = i["disclosed_quantity"],
                    AveragePrice = i["average_price"],
                    Exchange = i["exchange"],
                    ExchangeUpdateTime = i["exchange_time"],
                    NestRequestId = i["nest_request_id"],
                    ExchangeOrderId = i["exchange_order_id"],
                    NestOrderNumber = i["oms_order_id"],
                    Status = i["order_status"],
                    Price = i["price_to_fill"]
                };
                // Only open orders get a computed pending quantity, e.g. quantity 100 with
                // filled_quantity 40 gives 60; rejected or complete entries get "0".
                if (!orderDetails.Status.Contains("rejected") && !orderDetails.Status.Contains("complete"))
                {
                    if (i["quantity"] != null && i["filled_quantity"] != null)
                        orderDetails.PendingQty = i["quantity"] - i["filled_quantity"];
                }
                else
                    orderDetails.PendingQty = "0";
                // When a rejection reason is given, only the first history entry takes the
                // caller's exchange update time, since count becomes 1 after it.
                if (count == 0 && rejectedReason != "--")
                {
                    orderDetails.ExchangeUpdateTime = ExchangeUpdateTime;
                    ++count;
                }
                list.Add(orderDetails);
            }
            // The using block disposes the dialog once ShowDialog returns.
            using (frmOrderHistoryForm frmOrderHistory = frmOrderHistoryForm.Instance(orderNumber, list, contractDetail, rejectedReason))
            {
                frmOrderHistory.ShowDialog();
            }
            }
            catch (Exception ex)
            {
                // Because this async void method has no awaiting caller, any failure in the fetch,
                // parsing or mapping is reported here in a message box.
                MessageBox.Show(string.Format(" Orderhistory not fetched. Error reason : {0}.", ex.Message), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
