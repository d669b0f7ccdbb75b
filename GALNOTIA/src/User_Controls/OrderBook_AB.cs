/*
 * Cancels every pending order shown in the pending-orders grid. After an optional confirmation, it
 * reads each grid row, finds the matching order in PendingOrders by its OMS order id, and skips
 * rows that cannot be cancelled here. For each remaining order it sends an asynchronous cancel
 * request, pausing 100 ms between requests.
 */
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Collections.Generic;
using GALNOTIA.DataFeed;
using GALNOTIA.ExpandableDataGridView;

namespace GALNOTIA.User_Controls
{
    public partial class OrderBook : UserControl
    {
        #region Control Events

        private void CancelAllButton_Click(object sender, EventArgs e)
        {
            if (dgvPending.Rows.Count <= 0)
            {
                MessageBox.Show("No pending order to cancel", "OrderBook");
                return;
            }

            // The yes/no prompt appears only when order confirmation is enabled in the app
            // settings; otherwise cancelling starts at once.
            if (_main.AppSettings.OrderSettings.ConfirmOrder)
            {
                if(MessageBox.Show("Do you want to Cancel All Orders?", "OrderBook", MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            foreach (DataGridViewRow row in (dgvPending.Rows))
            {
                // Rows without an OMS id or an order type are passed over.
                if (Convert.IsDBNull(row.Cells["POmsOrderID"].Value) ||
                    Convert.IsDBNull(row.Cells["POrderType"].Value)) continue;

                string omsOrderId = row.Cells["POmsOrderID"].Value.ToString();
                string type = row.Cells["POrderType"].Value.ToString();
                string status = row.Cells["PStatus"].Value.ToString();

                if (!PendingOrders.ContainsKey(omsOrderId)) continue;
                Order order = PendingOrders[omsOrderId];

                // Shortens the stored order's id in place to its first 30 characters, so a
                // 35-character id keeps characters 0–29.
                if (order.OrderId != null && order.OrderId.Length > 30)
                {
                    order.OrderId = order.OrderId.Remove(30, order.OrderId.Length - 30);
                }
                // CO and BO orders are never cancelled here; each one shows its own message, then
                // the loop moves on.
                if (order.ProdTypeStr == "CO" || order.ProdTypeStr == "BO")
                {
                    if (order.ProdTypeStr == "BO")
                    {
                        MessageBox.Show("Cannot cancel Bracket order ,use exit button", Global.AppName);
                    }
                    else
                    {
                        MessageBox.Show("CO can't be cancelled. Use Exit button.", Global.AppName);
                    }
                    continue;
                }
                
                if (status.Contains("after market order req received")) continue;

                // Sends the OMS id together with the order status in upper case.
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).CancelOrderAsync(order.OmsOrderId, order.OrdStatusStr.ToUpper());
                Thread.Sleep(100);
            }
        }
        #endregion
    }
}
