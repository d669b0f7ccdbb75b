/*
 * Prepares the order form to modify an existing order and shows brokerage charges from a JSON
 * reply. FrmModify looks up the order's contract, copies the contract and order into the form, and
 * fills the fields from the order. It locks the fields that cannot change and limits the
 * order-type choices by exchange and product. openorderwindow stays true while the fields are
 * filled and is cleared just before Show. Api_BrokerageReply parses a reply and either writes the
 * total charges into Charges_link or reports the failure in a message box.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Ray;
using Newtonsoft.Json;
using Nevron.UI.WinForm.Controls;
using Nevron.UI;
using Nevron.UI.WinForm.Docking;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {
        /// <summary>
        /// An "errors" key is checked before "success", so a reply with both is handled as an
        /// error. An unauthorised reply ends the whole process instead of returning.
        /// </summary>
        private void Api_BrokerageReply(string message)
        {
            GALNOTIA.DataFeed.BrokData data = new GALNOTIA.DataFeed.BrokData();
            Dictionary<string, dynamic> parsedObject = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(message);
            if (parsedObject.ContainsKey("errors"))
            {
                string msgerr = "Error occurred: ";
                // The errors value is turned back into text and parsed again as a dictionary, so
                // "detail" can be looked up as a key; if it is absent, only the fixed prefix is
                // shown.
                dynamic errors = JsonConvert.DeserializeObject<Dictionary<string, object>>(parsedObject["errors"].ToString());
                if (errors.ContainsKey("detail"))
                    msgerr += errors["detail"];
                MessageBox.Show(msgerr, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else if (parsedObject["success"])
            {
                // Serializing the dynamic "data" value and parsing it again converts the loose
                // JSON subtree into a typed BrokData.
                dynamic sss = JsonConvert.SerializeObject(parsedObject["data"]);
                data = Global.JsonDeserialize<GALNOTIA.DataFeed.BrokData>(sss);
                Charges_link.Text = "Charges : " + data.total_charges;
            }
            else if (!parsedObject["success"])
            {
                // Serializing the message wraps it in JSON quotes, and ToLower makes the match
                // case-insensitive, so "Unauthorised" also matches.
                if (((string)Convert.ToString(JsonConvert.SerializeObject(parsedObject["message"]))).ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    System.Environment.Exit(0);
                }
                String msgerr = " Brokerage not fetched. Error reason : +  {0}.";
                MessageBox.Show(String.Format(msgerr, JsonConvert.SerializeObject(parsedObject["message"])));
            }
        }

        public void FrmModify(GALNOTIA.DataFeed.Order ord)
        {
            Charges_link.Text = "Charges ";
            btnSubmit.Hide(); btnModify.Show();
            openorderwindow = true;
            // The contract is found by exchange plus trading symbol; if none is found, the method
            // returns before any order field is filled or the form is shown.
            GALNOTIA.DataFeed.Contract ctr = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(ord.Exchange, ord.TrdSymbol);
            if (ctr == null)
            {
                MessageBox.Show("Contract missing. Contact " + Global.BrokerName, "Order");
                return;
            }
            // A zero price band or tick size triggers an asynchronous scrip-info request, which is
            // not awaited here.
            if (ctr.Hpr == 0 || ctr.Lpr == 0 || ctr.LTickSize == 0)
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(ctr.Exchange, ctr.Token);
            }
            // Option contracts on NFO are requested again even when their band and tick values are
            // already set.
            if (ctr.Exchange == "NFO" && ctr.StrSeries.Contains("OPT"))
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(ctr.Exchange, ctr.Token);
            }
            TransType = ord.OrdSide == GALNOTIA.DataFeed.Order.Side.BUY ? "BUY" : "SELL";
            rboNormalOrder.Checked = true;
            ContractObj = new GALNOTIA.DataFeed.Contract(ctr);
            CompleteVisibleEvents();
            SetContractToOrderForm(ctr);
            OrderObjModifyOnly = new GALNOTIA.DataFeed.Order(ord);
            pnlOrderType.Visible = false;
            cboProduct.Enabled = false;
            cboOrderType.Enabled = true;
            cboClientCode.Enabled = false;
            cboValidity.Enabled = true;
            symPanel.Enabled = false;
            buysellPanel.Enabled = false;
            // On MCX, LIMIT, L and MKT orders get only LIMIT and MARKET, and types containing "SL"
            // get all four; any other MCX type adds no items.
            if (ord.Exchange.Equals("MCX"))
            {
                if (ord.OrdTypeStr == "LIMIT" || ord.OrdTypeStr == "L" || ord.OrdTypeStr == "MKT")
                {
                    cboOrderType.Items.Add("LIMIT");
                    cboOrderType.Items.Add("MARKET");
                }
                else if (ord.OrdTypeStr.Contains("SL"))
                {
                    cboOrderType.Items.Add("LIMIT");
                    cboOrderType.Items.Add("MARKET");
                    cboOrderType.Items.Add("SL");
                    cboOrderType.Items.Add("SL-M");
                }
            }
            else
            {
                cboOrderType.Items.Add("LIMIT");
                cboOrderType.Items.Add("MARKET");
                cboOrderType.Items.Add("SL");
                cboOrderType.Items.Add("SL-M");
            }
            // The saved default index is used only if it is within range. For example, a setting
            // of 3 with two items gives 0. The next lines can override it.
            cboOrderType.SelectedIndex = main.AppSettings.OrderSettings.Ordertype < cboOrderType.Items.Count ? main.AppSettings.OrderSettings.Ordertype : 0;
            cboProduct.SelectedItem = ord.ProdTypeStr;
            // Short codes are rewritten to the list's item text so SelectedItem can match. This
            // changes the passed order object itself.
            if (ord.OrdTypeStr == "L")
                ord.OrdTypeStr = "LIMIT";
            else if (ord.OrdTypeStr == "MKT")
                ord.OrdTypeStr = "MARKET";
            cboOrderType.SelectedItem = ord.OrdTypeStr;
            cboClientCode.SelectedItem = ord.AccountId;
            cboValidity.SelectedItem = ord.Validity;
            txtQty.Text = ord.InitQuantity.ToString(CultureInfo.InvariantCulture);
            // The disclosed quantity is filled only while its box is enabled.
            if (txtDiscQty.Enabled)
                txtDiscQty.Text = ord.DiscQuantity.ToString(CultureInfo.InvariantCulture);
            txtTriggerPrice.Text = ord.TriggerPrice.ToString(CultureInfo.InvariantCulture);
            txtPrice.Text = ord.LimitPrice.ToString(CultureInfo.InvariantCulture);
            // NFO and BFO orders always get a disclosed quantity of 0, and the box is locked.
            if (ContractObj.Exchange == "NFO" || ContractObj.Exchange == "BFO")
            {
                txtDiscQty.Text = "0"; txtDiscQty.Enabled = false;
            }
            // For BO orders, most fields are locked, and the current order type decides which
            // price fields stay editable.
            if (ord.ProdTypeStr == "BO")
            {
                buysellGrpBox.Enabled = false;
                cboProduct.Items.Add("BO");
                cboProduct.SelectedItem = "BO";
                symPanel.Enabled = false;
                cboProduct.Enabled = false;
                cboValidity.Enabled = false;
                txtQty.Enabled = false;
                cboClientCode.Enabled = false;
                txtDiscQty.Enabled = false;
                if (cboOrderType.Text == "LIMIT")
                {
                    txtTriggerPrice.Enabled = false;
                }
                else if (cboOrderType.Text == "SL")
                {
                    // The price stays editable only when the pending order found under this
                    // OmsOrderId has an empty LegOrder.
                    if (String.IsNullOrEmpty(GALNOTIA.User_Controls.OrderBook.GetInstance(main, m_ctlData).PendingOrders[ord.OmsOrderId].LegOrder))
                    {
                        txtPrice.Enabled = true;
                    }
                    else
                    {
                        txtPrice.Enabled = false;
                    }
                }
                else
                {
                    txtPrice.Enabled = false;
                }
                cboOrderType.Enabled = false;
            }
            // For a CO limit order, the list is rebuilt with MARKET first, so index 1 selects
            // LIMIT; validity is forced to its first entry and locked.
            if (ord.ProdTypeStr == "CO" && ord.OrdTypeStr == "LIMIT")
            {
                cboOrderType.Items.Clear();
                cboOrderType.Items.Add("MARKET");
                cboOrderType.Items.Add("LIMIT");
                cboOrderType.SelectedIndex = 1;
                cboOrderType.Enabled = true;
                txtPrice.Text = ord.LimitPrice.ToString(CultureInfo.InvariantCulture);
                txtTriggerPrice.Enabled = false;
                txtPrice.Enabled = true;
                txtQty.Enabled = false;
                txtDiscQty.Enabled = false;
                rboBuy.Checked = ord.OrdSide == GALNOTIA.DataFeed.Order.Side.BUY;
                rboSell.Checked = !rboBuy.Checked;
                cboValidity.SelectedIndex = 0;
                cboValidity.Enabled = false;
            }
            else if (ord.ProdTypeStr == "CO" && ord.OrdTypeStr == "SL-M")
            {
                // For a CO SL-M order, the list holds only SL-M, and only the cover-order trigger
                // box stays editable.
                cboOrderType.Items.Clear();
                cboOrderType.Items.Add("SL-M");
                cboOrderType.SelectedIndex = 0;
                cboOrderType.Enabled = false;
                txtTriggerPrice.Enabled = false;
                txtPrice.Enabled = false;
                txtQty.Enabled = false;
                txtDiscQty.Enabled = false;
                txtCoTriggerPrice.Enabled = true;
                rboBuy.Checked = ord.OrdSide == GALNOTIA.DataFeed.Order.Side.BUY;
                rboSell.Checked = !rboBuy.Checked;
                cboValidity.SelectedIndex = 0;
                cboValidity.Enabled = false;
                // The order's current trigger price is kept in ModifyTriggerPrice before the
                // trigger range is computed.
                ModifyTriggerPrice = ord.TriggerPrice.ToString(CultureInfo.InvariantCulture);
                // The direction passed to triggerRange is the opposite side: a BUY order gives
                // "SELL", and a SELL order gives "BUY".
                String Direction = "BUY";
                if (TransType == "BUY")
                {
                    Direction = "SELL";
                }
                triggerRange(ContractObj, Direction);
                pnlCoverOrder.Show();
                // The height is set to the sum of the three panels plus 35, so the cover-order
                // panel that was just shown fits.
                this.Size = new Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + pnlCoverOrder.Size.Height + 35);
            }
            openorderwindow = false;
            this.Show();
        }
    }
}
