/*
 * Updates the main form's status bar, copies an order-update struct into a DataFeed.Order, and
 * opens a payout page fetched from the Ray API. The text panel is set directly. The broadcast and
 * interactive panels show a component name with a red or green icon chosen from an integer status
 * code. The broadcast update and the payout flow re-post themselves through BeginInvoke when
 * called off the UI thread. The payout flow launches the returned URL in the shell only after
 * checking that it is an absolute http or https address.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using M4.Properties;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using Ray;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        private void mnuDataLogin_Click(object sender, CommandEventArgs e)
        {

        }

        /// <summary>
        /// Writes into the first status panel with no InvokeRequired check, so callers on other
        /// threads must marshal the call themselves.
        /// </summary>
        public void ShowStatus(string status)
        {
            nStatusBar1.Panels[0].Text = status;
        }

        public void ShowStatus(string status, Color color)
        {
            // The color stays on the panel for later ShowStatus(string) calls, which never reset
            // it.
            nStatusBar1.Panels[0].ForeColor = color;
            nStatusBar1.Panels[0].Text = status;
        }
        public DataFeed.Order ConvertStructToClassForOrderUpdate(StOrderUpdate stOrderDetail)
        {
            // Each field is copied by plain assignment, so the result holds whatever the struct
            // holds.
            var order = new DataFeed.Order();
            order.Validity = stOrderDetail.Validity;
            order.OmsOrderId = stOrderDetail.OmsOrderId;
            order.TriggerPrice = stOrderDetail.TriggerPrice;
            order.Symbol = stOrderDetail.Symbol;
            order.AvgTradePrice = stOrderDetail.AvgTradePrice;
            order.RemQuantity = stOrderDetail.RemQuantity;
            order.OrdRejReason = stOrderDetail.OrdRejReason;
            order.InitQuantity = stOrderDetail.InitQuantity;
            order.ProdTypeStr = stOrderDetail.ProdTypeStr;
            order.LimitPrice = stOrderDetail.LimitPrice;
            order.OrdTypeStr = stOrderDetail.OrderType;
            order.OrdStatusStr = stOrderDetail.OrdStatusStr;
            order.OrderSide = stOrderDetail.OrdSide;
            order.AccountId = stOrderDetail.AccountId;

            // Symbol, set earlier from the struct's Symbol, is overwritten here with
            // InstrumentToken, so the returned order carries the token.
            order.Symbol        = stOrderDetail.InstrumentToken;
            order.TrdSymbol     = stOrderDetail.TrdSymbol;
            order.ExchangeTime  = stOrderDetail.ExchangeTime;
            order.ExgOrderId    = stOrderDetail.ExgOrderId;
            order.Exchange      = stOrderDetail.Exchange;
            order.DiscQuantity  = stOrderDetail.DiscQuantity;
            order.UserId        = stOrderDetail.UserId;
            order.OrderEntryTime= stOrderDetail.OrderEntryTime;
            order.AvgTradePrice = stOrderDetail.AvgTradePrice;
            order.TradeId       = stOrderDetail.TradeId;

            return order;
        }

        public void ShowInteractiveStatus(string component, int status)
        {
            nStatusBarPanel4.Text = component;
            // Only status 4 shows red and any other value, for example 0, shows green; in
            // ShowBroadCastStatus it is 0 that shows red.
            nStatusBarPanel4.Icon = status == 4 ? Resources.Red : Resources.green1;
        }

        public void ShowBroadCastStatus(string component, int status)
        {
            if (InvokeRequired)
            {
                // Re-queues the same call on the UI thread and returns at once, so the panel is
                // only touched from the form's thread.
                BeginInvoke(new MethodInvoker(() => { ShowBroadCastStatus(component, status); }));
                return;
            }
            nStatusBarPanel3.Text = component;
            nStatusBarPanel3.Icon.Dispose();
            // Status 0 shows red; any other value, such as 1 or 4, shows green.
            if (status == 0)
            {
                nStatusBarPanel3.Icon = Resources.Red;
                return;
            }
            nStatusBarPanel3.Icon = Resources.green1;
        }

        private void mnuStartPage_Click(object sender, CommandEventArgs e)
        {
            OpenPayout();
        }

        private async void OpenPayout()
        {
            if (InvokeRequired)
            {
                // Re-posts the whole flow to the UI thread so the message boxes and process launch
                // run there.
                BeginInvoke(new MethodInvoker(OpenPayout));
                return;
            }

            try
            {
                // The dictionary indexer throws on a missing key, so a response without "status"
                // or "data" ends up in the catch block.
                var returnData = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(await RayApi.Instance(Global.data_server, Global.feed_server).PayOutAsync());
                // An "errors" key is checked before status; its "detail" entry, if present, is
                // appended to the message.
                if (returnData.ContainsKey("errors"))
                {
                    var message = "Error occurred: ";
                    var errors = JsonConvert.DeserializeObject<Dictionary<string, object>>(returnData["errors"].ToString());
                    if (errors.ContainsKey("detail"))
                        message += errors["detail"];
                    MessageBox.Show(message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                if (returnData["status"] == "success")
                {
                    // payout_url is serialized back to JSON text and then passed to
                    // Global.JsonDeserialize to obtain the plain string.
                    var url = JsonConvert.SerializeObject(returnData["data"]["payout_url"]);
                    string strUrl = Global.JsonDeserialize<object>(url);
                    Uri payoutUri;
                    // A URL that is empty, relative or not http/https is skipped without any
                    // message, and the method returns.
                    if (!String.IsNullOrEmpty(strUrl)
                        && Uri.TryCreate(strUrl.Trim(), UriKind.Absolute, out payoutUri)
                        && (payoutUri.Scheme == Uri.UriSchemeHttp || payoutUri.Scheme == Uri.UriSchemeHttps))
                    {
                        Process p1 = new Process();
                        // UseShellExecute lets the shell open the URL with the system's default
                        // handler.
                        p1.StartInfo.UseShellExecute = true;
                        p1.StartInfo.FileName = strUrl.Trim();
                        p1.Start();
                    }
                    return;
                }
                else
                {
                    if (returnData["status"] == "error")
                    {
                        // The serialized message is lowercased first, so "Unauthorised" in any
                        // letter case triggers the logout path.
                        if (Convert.ToString(JsonConvert.SerializeObject(returnData["message"])).ToLower()
                         .Contains("unauthorised"))
                        {
                            MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                            // Exit(0) ends the whole application, so the error box below is never
                            // reached in that case.
                            Environment.Exit(0);
                        }

                        MessageBox.Show(
                            string.Format("Error reason : +  {0}.", JsonConvert.SerializeObject(returnData["message"])));
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // Network, parsing and missing-key failures all end up in this single error box.
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
