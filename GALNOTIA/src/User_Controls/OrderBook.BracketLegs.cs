/*
 * Fetches the account's order list from the Ray API and copies the leg_order_indicator of the
 * pending order matching OmsOrderId onto that order's entry in PendingOrders.
 */
using GALNOTIA.DataFeed;
using Modulus;
using Newtonsoft.Json;
using Ray;
using System;
using System.Collections.Generic;
using System.Resources;
using System.Windows.Forms;

namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {
        /// <summary>
        /// Being async void, callers cannot await this or observe its completion, so every
        /// exception must be handled inside it.
        /// </summary>
        private async void BOLegOrderFind(string OmsOrderId)
        {
            try
            {
            Dictionary<string, dynamic> GetOrders = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(await RayApi.Instance(Global.data_server, Global.feed_server).OrdersAsync());
            dynamic obj = null;
            if (GetOrders.ContainsKey("errors"))
            {
                return;
            }
            else
            {
                if (GetOrders["status"] == "success" && GetOrders["message"].Trim() == "No Orders")
                {
                    return;
                }
                if (GetOrders["status"] == "success" && GetOrders["message"].Trim() != "No Orders")
                {
                    obj = Global.JsonDeserialize<dynamic>((string)JsonConvert.SerializeObject(GetOrders["data"]["pending_orders"]));
                }
                else if (GetOrders["status"] == "error")
                {
                    return;
                }
                // obj stays null when status is neither success nor error, and then no order is
                // touched.
                if (obj != null)
                {
                    foreach (var pendingOrder in obj)
                    {
                        try
                        {
                            // The Count check only skips empty collections, and any failure while
                            // looking up or updating one order is swallowed by the inner catch so
                            // the remaining orders are still scanned.
                            if (pendingOrder["oms_order_id"] == OmsOrderId && this.PendingOrders.Count > 0)
                            {
                                Order Leg_Order = this.PendingOrders[OmsOrderId];
                                Leg_Order.LegOrder = pendingOrder["leg_order_indicator"];
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            }
            catch (Exception ex)
            {
                // Failures of the API call or of parsing its response end here and are shown to
                // the user.
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
