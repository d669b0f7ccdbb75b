/*
 * Handles the order form's submit-time work: switching the form into three-leg mode, reacting to
 * order type, product and leg-strategy choices, building an order from the entered values and
 * sending a new or modified order through the RayApi instance. Combo and radio handlers change one
 * another's controls, so checking a radio or setting a combo's text can raise further handlers;
 * guards on the current checked state keep these chains from looping. btnSubmit_Click reads the
 * shared ContractObj, PriceObj and _brodOrderType fields, and sends the order through the API call
 * that matches the mode. btnModify_Click updates OrderObjModifyOnly in place, and the Populate
 * methods fill the exchange, instrument, expiry and strike combos from the DDFDataManager lookup
 * tables.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using GALNOTIA.DataFeed;
using GALNOTIA.User_Controls;
using GALNOTIA.Forms;
using Nevron.UI.WinForm.Controls;
using Ray;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {

        #region 3 Leg Order
        /// <summary>
        /// CheckedChanged fires both when the radio is checked and when it is unchecked, so the
        /// handler returns on uncheck and only sets up the form on the checked transition.
        /// </summary>
        private void rbo3lOrder_CheckedChanged(object sender, EventArgs e)
        {

            if (!rbo3lOrder.Checked) return;

            // Turns on the leg-strategy and product combos and resets both to their first entry,
            // so every entry into three-leg mode starts from the same defaults.
            cbo3lOrder.Enabled = true;
            cbo3lOrder.SelectedIndex = 0;
            cboProduct.SelectedIndex = 0;
            // The form is made tall enough for all four stacked panels plus 35 pixels. For
            // example, panels of 60, 150, 120 and 120 pixels give a height of 485. The width stays
            // as it is.
            this.Size = new System.Drawing.Size(Size.Width,
                pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + pnl2lOrder.Size.Height + pnl3lOrder.Size.Height + 35);

            pnl2lOrder.Show();
            pnl3lOrder.Show();

            cboOrderType.Enabled = true;
            cboProduct.Enabled = true;

            // The mode is stored before the order type text is set. Setting the text to "3L" can
            // raise cboOrderType_SelectedIndexChanged, and that handler leaves the radio alone
            // because it is already checked.
            _brodOrderType = BrodOrderType.ThreeLegOrder;
            cboOrderType.Text = "3L";
            Frm3LOrder();
        }
        /// <summary>
        /// Rebuilds the validity list and the enabled state of the price and trigger fields for the
        /// chosen order type. For the leg types it also checks the matching leg radio.
        /// </summary>
        private void cboOrderType_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The validity list is cleared and refilled on each change, so a choice made under an
            // earlier order type does not carry over. DAY is always selected first.
            cboValidity.Items.Clear();
            cboValidity.Items.Add("DAY");
            cboValidity.Items.Add("IOC");
            cboValidity.SelectedIndex = 0;

            // Market and stop-market orders carry no limit price, so the field is forced to "0"
            // and locked. btnSubmit_Click then sees a price of 0 and shows "market price" in its
            // confirmation.
            if (cboOrderType.Text == "MARKET" || cboOrderType.Text == "SL-M")
            {
                txtPrice.Text = "0";
                txtPrice.Enabled = false;
            }
            else
            {
                txtPrice.Enabled = true;
                if (cboOrderType.SelectedText != "MARKET") 
                { 
                    SetPrice(); 
                }
            }
            // Stop orders need a trigger price, and for them the validity list is cut back to DAY
            // only, which drops IOC.
            if (cboOrderType.Text == "SL" || cboOrderType.Text == "SL-M")
            {
                txtTriggerPrice.Enabled = true;
                cboValidity.Items.Clear();
                cboValidity.Items.Add("DAY");
                cboValidity.SelectedIndex = 0;
            }
            else
            {
                txtTriggerPrice.Enabled = false;
            }

            // Choosing a leg order type here checks the matching radio, and that radio's own
            // handler reshapes the form. The Checked test stops the handlers from calling each
            // other again once the radio is already set.
            if (cboOrderType.Text == "SP" || cboOrderType.Text == "2L")
            {
                if (!rbo2lOrder.Checked)
                {
                    rbo2lOrder.Checked = true;
                    cbo2lOrder.SelectedIndex = 0;
                }

            }
            else if (cboOrderType.Text == "3L")
            {
                if (!rbo3lOrder.Checked)
                {
                    rbo3lOrder.Checked = true;
                    cbo3lOrder.SelectedIndex = 0;
                }
            }
        }
        /// <summary>
        /// The tooltip is created on first use and then reused, so repeated product changes do not
        /// add new ToolTip objects.
        /// </summary>
        private System.Windows.Forms.ToolTip ttip_product;
        private void cboProduct_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 after the items are cleared or before anything is chosen, and
            // then there is no product text to act on.
            if (cboProduct.SelectedIndex < 0) return;
            string strTool = "";
            if (cboProduct.Text == "NRML")
            {
                strTool = "Carry forward order type for futrue and options stock.";
            }
            else if (cboProduct.Text == "MIS")
            {
                strTool = "Margin Order, It will be squared off till 3:30 pm today.";
            }
            else if (cboProduct.Text == "CNC")
            {
                strTool = "Delivery Order for equity stocks only.";
            }
            else if (cboProduct.Text == "CO")
            {
                // Choosing CO switches the form to cover-order mode through its radio. strTool
                // stays empty in this branch, so the product tooltip is cleared.
                if (!rboCoverOrder.Checked)
                {
                    rboCoverOrder.Checked = true;
                    cbo2lOrder.SelectedIndex = 0;
                }
            }
            if (ttip_product == null)
                ttip_product = new System.Windows.Forms.ToolTip();
            ttip_product.SetToolTip(cboProduct, strTool);
        }
        /// <summary>
        /// For a spread, the second leg takes the opposite side to the main leg. For example, a
        /// main BUY sets leg 2 to SELL. The leg-2 contract is then filled from GetSpreadContract
        /// when one is found.
        /// </summary>
        private void cbo2lOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cbo2lOrder.Text == "Spread")
            {

                if (rboBuy.Checked)
                    rboSell2lOrder.Checked = true;
                else
                    rboBuy2lOrder.Checked = true;


                var contractObj = GetSpreadContract();
                if (contractObj != null)
                {
                    ctlContract2Leg.SetContract(contractObj);
                }
            }
        }


        /// <summary>
        /// Fills legs 2 and 3 for the chosen three-leg strategy. Both strategies act only when the
        /// main contract is an option, meaning its series starts with "OPT".
        /// </summary>
        private void cbo3lOrder_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cbo3lOrder.Text)
            {
                case "Butterfly":

                    // A butterfly is built only around an option, and with no contract or a
                    // non-option series the legs are left unchanged.
                    if (ContractObj == null || !ContractObj.StrSeries.StartsWith("OPT"))
                        break;

                    // The outer legs take the side opposite to the main leg. A main SELL makes
                    // both outer legs BUY, and a main BUY makes both outer legs SELL.
                    if (!rboBuy.Checked)
                    {
                        rboBuy2lOrder.Checked = true;
                        rboBuy3lOrder.Checked = true;
                    }
                    else
                    {
                        rboSell2lOrder.Checked = true;
                        rboSell3lOrder.Checked = true;
                    }

                    // The option type is tested with Contains("C"), so a type such as "CE" picks
                    // calls and anything without a C picks puts. The lower strike goes to leg 2
                    // and the higher strike goes to leg 3.
                    if (ContractObj.StrOptionType.ToUpper().Contains("C"))
                    {
                        ctlContract2Leg.SetContract(GetLowerStrikeContract("C"));
                        ctlContract3Leg.SetContract(GetHigherStrikeContract("C"));
                    }
                    else
                    {
                        ctlContract2Leg.SetContract(GetLowerStrikeContract("P"));
                        ctlContract3Leg.SetContract(GetHigherStrikeContract("P"));
                    }

                    break;

                case "Conrev":

                    if (ContractObj != null && ContractObj.StrSeries.StartsWith("OPT"))
                    {
                        Contract counterCallPutOftheSameStrike = null;
                        // The leg sides depend on the main side and the option type. Buy call
                        // gives leg 2 SELL and leg 3 SELL. Sell call gives BUY and BUY. Buy put
                        // gives SELL and BUY. The last branch gives BUY and SELL, and it is also
                        // taken when neither main radio is checked.
                        if (rboBuy.Checked && ContractObj.StrOptionType.ToUpper().Contains("C"))
                        {
                            rboSell2lOrder.Checked = true;
                            rboSell3lOrder.Checked = true;
                            counterCallPutOftheSameStrike = GetCounterCallPutOfSameStrike("C");

                        }
                        else if (rboSell.Checked && ContractObj.StrOptionType.ToUpper().Contains("C"))
                        {
                            rboBuy2lOrder.Checked = true;
                            rboBuy3lOrder.Checked = true;
                            counterCallPutOftheSameStrike = GetCounterCallPutOfSameStrike("C");
                        }
                        else if (rboBuy.Checked && ContractObj.StrOptionType.ToUpper().Contains("P"))
                        {
                            rboSell2lOrder.Checked = true;
                            rboBuy3lOrder.Checked = true;
                            counterCallPutOftheSameStrike = GetCounterCallPutOfSameStrike("P");

                        }
                        else
                        {
                            rboBuy2lOrder.Checked = true;
                            rboSell3lOrder.Checked = true;
                            counterCallPutOftheSameStrike = GetCounterCallPutOfSameStrike("P");
                        }

                        // Leg 2 is the opposite option type at the same strike, and leg 3 is the
                        // future with the same expiry. Either lookup can return null, and that
                        // null goes straight to SetContract.
                        ctlContract2Leg.SetContract(counterCallPutOftheSameStrike);
                        ctlContract3Leg.SetContract(GetFutureWithSameExpiry());
                    }
                    break;
            }
        }

        /// <summary>
        /// Returns null unless a contract is loaded and its exchange key contains "_fo". Otherwise
        /// it scans that exchange's contracts for a future with the same symbol name whose expiry
        /// string contains the option's expiry.
        /// </summary>
        private Contract GetFutureWithSameExpiry()
        {
            if (ContractObj == null) return null;
            if (!ContractObj.Exchange.Contains("_fo")) return null;

            Contract objContract = null;
            // Every entry is checked with no early exit, so when several futures match, the one
            // found last in the dictionary's order is returned.
            foreach (var symbolMap in _contractDictionary[ContractObj.Exchange])
            {
                // The expiry test uses Contains, not equality. A future whose expiry text includes
                // the option's expiry text as a substring counts as a match.
                if (symbolMap.Value.StrSymbolName == ContractObj.StrSymbolName && symbolMap.Value.StrSeries.StartsWith("FUT") && symbolMap.Value.StrExpiryDate.Contains(ContractObj.StrExpiryDate))
                {
                    objContract = symbolMap.Value;
                }
            }
            return objContract;

        }
        #endregion

        /// <summary>
        /// Builds an Order from the form fields and sends it through the API call for the current
        /// _brodOrderType. Any validation failure or a No answer at a confirmation returns early
        /// and leaves the form open.
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            if (ContractObj == null)
            {
                MessageBox.Show("Choose a contract first", "Order");
                return;
            }
            if (!ValidateCombination()) return;

            bool transactionPassword = main.AppSettings.OrderSettings.TransactionPassword;

            int qty = 1;
            double price = 0.0;
            double trgPrice = 0.0;
            int displayQty = 0;

            qty = Convert.ToInt32(txtQty.Text);
            price = Convert.ToDouble(txtPrice.Text);
            trgPrice = Convert.ToDouble(txtTriggerPrice.Text);
            displayQty = Convert.ToInt32(txtDiscQty.Text);

            Order objOrder = new Order();

            // The strategy name is used as the order id when it is set. Otherwise ctlPortfolio
            // generates one, and either way the id is limited to 15 characters below.
            objOrder.OrderId = _strategyname;
            objOrder.Exchange = ContractObj.Exchange;
            objOrder.TrdSymbol = ContractObj.StrTrdSymbol;
            objOrder.Symbol = ContractObj.Token;
            objOrder.OrdSide = rboBuy.Checked ? Order.Side.BUY : Order.Side.SELL;
            // A quantity of 0 is sent as 1, so the API never receives a zero-quantity order.
            objOrder.InitQuantity = qty == 0 ? 1 : qty;
            objOrder.LimitPrice = price;
            objOrder.TriggerPrice = trgPrice;
            objOrder.ProdTypeStr = cboProduct.Text;
            objOrder.DiscQuantity = displayQty;

            if (string.IsNullOrEmpty(objOrder.OrderId))
            {
                objOrder.OrderId = ctlPortfolio.CreateOrderId();
            }
            // Longer ids are cut to their first 15 characters. For example, a 20-character id has
            // its last 5 characters removed.
            if (objOrder.OrderId.Length > 15)
            {
                objOrder.OrderId = objOrder.OrderId.Remove(15, objOrder.OrderId.Length - 15);
            }

            double _value = 0.0;

            if (ContractObj.LMultiplier > 0)
                _value = ContractObj.LMultiplier;

            // Maps the order-type text to the enum and the string the API expects. Text that
            // matches none of the four cases leaves both at their defaults, and the bracket branch
            // checks for that default.
            switch (this.cboOrderType.Text)
            {
                case "LIMIT":
                    objOrder.OrdTypeEnum = Order.OrderType.Limit;
                    objOrder.OrdTypeStr = ("LIMIT");
                    break;
                case "MARKET":
                    objOrder.OrdTypeEnum = Order.OrderType.Market;
                    objOrder.OrdTypeStr = ("MARKET");
                    // Market orders always send a limit price of 0, whatever the price box
                    // contains.
                    objOrder.LimitPrice = 0.0;

                    break;
                case "SL":
                    objOrder.OrdTypeEnum = Order.OrderType.StopLimit;
                    objOrder.OrdTypeStr = ("SL");
                    break;
                case "SL-M":
                    objOrder.OrdTypeEnum = Order.OrderType.StopMarket;
                    objOrder.OrdTypeStr = ("SL-M");
                    break;
            }

            // Each mode builds its own confirmation text and calls its own API method. For modes
            // that fall outside the listed cases, nothing is sent and the form closes.
            switch (_brodOrderType)
            {
                case BrodOrderType.NormalOrder:
                    {

                        if (ContractObj.Exchange.Contains("MCX"))
                        {
                            objOrder.InitQuantity = objOrder.InitQuantity;
                            objOrder.InitQtyLeg2 = objOrder.InitQtyLeg2;
                            objOrder.InitQtyLeg3 = objOrder.InitQtyLeg3;

                            objOrder.DiscQuantity = objOrder.DiscQuantity;
                            objOrder.DiscQtyLeg2 = objOrder.DiscQtyLeg2;
                            objOrder.DiscQtyLeg3 = objOrder.DiscQtyLeg3;

                            if (Global.BrokerName == "sas")
                            {
                            }
                        }

                        else if (ContractObj.Exchange.Contains("BSE"))
                        {

                            if (Global.BrokerName == "sas")
                            {

                            }
                        }

                        // The confirmation is shown only when ConfirmOrder is on in the settings.
                        // Answering No returns before anything is sent.
                        if (main.AppSettings.OrderSettings.ConfirmOrder)
                        {
                            // A price of exactly 0.0 is shown as "market price" and any other
                            // price as "INR" followed by the number. For example, 245.5 shows as
                            // "INR 245.5".
                            string strPrice = ("INR " + price);
                            if (price.Equals(0.0))
                                strPrice = "market price";
                            if (MessageBox.Show("Submit Order " + objOrder.TrdSymbol + " Qty " + qty + " product type " + objOrder.ProdTypeStr + " OrderType " + objOrder.OrdTypeStr + " at " + strPrice + " ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No) return;
                        }

                        // The validity is read from the combo just before sending, after the order
                        // type handler has limited its choices.
                        objOrder.Validity = cboValidity.Text;

                        // Side is sent as the literal "BUY" or "SELL", and the contract token
                        // stored in Symbol is parsed to int. Prices go to the API as decimal.
                        RayApi.Instance(Global.data_server, Global.feed_server).PlaceOrder(objOrder.Exchange, objOrder.Validity, objOrder.OrdSide == Order.Side.BUY ? "BUY" : "SELL", objOrder.OrdTypeStr
                      , objOrder.InitQuantity, objOrder.DiscQuantity, Convert.ToInt32(objOrder.Symbol), Convert.ToDecimal(objOrder.TriggerPrice), objOrder.ProdTypeStr, Convert.ToDecimal(objOrder.LimitPrice), "web");

                        // Each order writes one bracketed line to "OrderLogFile": time, exchange,
                        // trading symbol, client code, product, side, quantity, limit price,
                        // trigger price, disclosed quantity and order id.
                        DataManager.LogFile("[" + System.DateTime.Now.ToString() + "] " + "[" + objOrder.Exchange + " ] " + "[" + objOrder.TrdSymbol + "] " + "[" + cboClientCode.Text + "] " + "[" + objOrder.ProdTypeStr + "] " + "[" + objOrder.OrdSide + "] " + "[" + objOrder.InitQuantity.ToString() + "] " + "[" + objOrder.LimitPrice.ToString() + "] " + "[" + objOrder.TriggerPrice.ToString() + "] " + "[" + objOrder.DiscQuantity.ToString() + "] " + "[" + objOrder.OrderId + "]", "OrderLogFile");

                        break;
                    }


                case BrodOrderType.CoverOrder:
                    {


                            // Rejects a cover trigger price that is not a whole number of ticks.
                            // Both sides are scaled by the divisor and worked out in decimal, so
                            // the modulo is exact. For example, with divisor 100, multiplier 1 and
                            // tick 0.05, a trigger of 100.05 gives 10005 % 5 = 0 and passes, while
                            // 100.03 gives 10003 % 5 = 3 and is rejected. A zero tick size or
                            // divisor skips the test.
                            if (ContractObj.LTickSize * PriceObj.Divisor != 0 && (Convert.ToDecimal(txtCoTriggerPrice.Text) * Convert.ToDecimal(PriceObj.Divisor) * Convert.ToDecimal(ContractObj.LMultiplier)) % (Convert.ToDecimal(ContractObj.LTickSize) * Convert.ToDecimal(PriceObj.Divisor)) > 0)
                            {
                                MessageBox.Show("Enter Trigger Price as multiple of tick size of " + ContractObj.LTickSize, "Order");
                                txtCoTriggerPrice.Focus();
                                return;
                            }
                    

                        if (main.AppSettings.OrderSettings.ConfirmOrder)
                        {
                            string strPrice = ("INR " + price);
                            if (price.Equals(0.0))
                                strPrice = "market price";
                            if (MessageBox.Show("Submit Cover Order " + objOrder.TrdSymbol + " Qty " + qty + " at " + strPrice + " ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No) return;
                        }

                        // For cover orders, the trigger price comes from the cover-order box and
                        // replaces the value read from txtTriggerPrice. The market protection
                        // percentage is also taken here.
                        objOrder.TriggerPrice = Convert.ToDouble(txtCoTriggerPrice.Text);
                        objOrder.MarketProtectionPerc = Convert.ToDouble(txtPercMax.Text);


                        if (objOrder.OrdTypeStr == "SL-M")
                        {
                        }
                        else
                        {
                        }

                        if (ContractObj.Exchange.Contains("MCX"))
                        {
                            objOrder.InitQuantity = objOrder.InitQuantity;
                            objOrder.InitQtyLeg2 = objOrder.InitQtyLeg2;
                            objOrder.InitQtyLeg3 = objOrder.InitQtyLeg3;

                            objOrder.DiscQuantity = objOrder.DiscQuantity;
                            objOrder.DiscQtyLeg2 = objOrder.DiscQtyLeg2;
                            objOrder.DiscQtyLeg3 = objOrder.DiscQtyLeg3;

                            if (Global.BrokerName == "sas")
                            {
                            }
                        }
                        else if (ContractObj.Exchange.Contains("BSE"))
                        {

                            if (Global.BrokerName == "sas")
                            {

                            }

                        }

                        objOrder.Validity = cboValidity.Text;

                        // Cover orders always go out with product "CO", whatever the product combo
                        // shows.
                        RayApi.Instance(Global.data_server, Global.feed_server).PlaceCoverOrder(objOrder.Exchange, objOrder.OrdTypeStr, System.Convert.ToInt32(objOrder.Symbol)
                        , objOrder.InitQuantity, objOrder.DiscQuantity, objOrder.Validity, Convert.ToDecimal(objOrder.TriggerPrice), Convert.ToDecimal(objOrder.LimitPrice), "web",
                        objOrder.OrdSide == Order.Side.BUY ? "BUY" : "SELL", "CO");

                        DataManager.LogFile("[" + System.DateTime.Now.ToString() + "] " + "[" + objOrder.Exchange + "] " + "[" + objOrder.TrdSymbol + "] " + "[" + cboClientCode.Text + "] " + "[CO] " + "[" + objOrder.OrdSide.ToString() + "] " + "[" + objOrder.InitQuantity.ToString() + "] " + "[" + objOrder.LimitPrice.ToString() + "] " + "[" + objOrder.TriggerPrice.ToString() + "] " + "[" + objOrder.DiscQuantity.ToString() + "] ", "OrderLogFile");
                        break;
                    }
                case BrodOrderType.AmoOrder:
                    {
                        if (ContractObj.Exchange.Contains("MCX"))
                        {
                            objOrder.InitQuantity = objOrder.InitQuantity;
                            objOrder.InitQtyLeg2 = objOrder.InitQtyLeg2;
                            objOrder.InitQtyLeg3 = objOrder.InitQtyLeg3;

                            objOrder.DiscQuantity = objOrder.DiscQuantity;
                            objOrder.DiscQtyLeg2 = objOrder.DiscQtyLeg2;
                            objOrder.DiscQtyLeg3 = objOrder.DiscQtyLeg3;
                        }

                        // The after-market confirmation always shows "INR" followed by the price,
                        // even when the price is 0.
                        if (main.AppSettings.OrderSettings.ConfirmOrder)
                        {
                            if (MessageBox.Show("Submit After Market Order " + objOrder.TrdSymbol + " Qty " + qty + " product type " + objOrder.ProdTypeStr + " OrderType " + objOrder.OrdTypeStr + " at INR " + price + " ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No)
                                return;
                        }

                        if (objOrder.OrdTypeStr == "L")
                        {
                            objOrder.OrdTypeStr = "LIMIT";
                        }
                        else if (objOrder.OrdTypeStr == "MKT")
                        {
                            objOrder.OrdTypeStr = "MARKET";
                        }

                        objOrder.Validity = cboValidity.Text;

                        RayApi.Instance(Global.data_server, Global.feed_server).PlaceAmoOrder(objOrder.Exchange,objOrder.Validity,objOrder.OrdSide == Order.Side.BUY ? "BUY" : "SELL", objOrder.OrdTypeStr, 
                        objOrder.InitQuantity, objOrder.DiscQuantity, Convert.ToInt32(objOrder.Symbol), Convert.ToDecimal(objOrder.TriggerPrice), objOrder.ProdTypeStr, 
                        Convert.ToDecimal(objOrder.LimitPrice), "web");

                        // The log line marks the product as [AMO] and carries no order id.
                        DataManager.LogFile("[" + System.DateTime.Now.ToString() + "] " + "[" + objOrder.Exchange + "] " + "[" + objOrder.TrdSymbol + "] " + "[" + cboClientCode.Text + "] " + "[AMO] " + "[" + objOrder.OrdSide.ToString() + "] " + "[" + objOrder.InitQuantity.ToString() + "] " + "[" + objOrder.LimitPrice.ToString() + "] " + "[" + objOrder.TriggerPrice.ToString() + "] " + "[" + objOrder.DiscQuantity.ToString() + "] ", "OrderLogFile");

                        // After sending, the form reports the placement, pauses the UI thread for
                        // one second and then refreshes the shared order book instance. Both its
                        // refresh button click and buttonrefresh are run.
                        m_ctlData.OutputWindow1.DisplayOrdersAndAlerts("AMO Order placed", OutputWindow.OutputIcon.Info);
                        main.ShowStatus("AMO Order placed", Color.Black);
                        Thread.Sleep(1000);
                        OrderBook orderBook = OrderBook.GetInstance(main, m_ctlData);
                        orderBook.btnRefresh.PerformClick();
                        orderBook.buttonrefresh();
                        break;

                    }
                case BrodOrderType.BracketOrder:
                    {
                        // ValidateBracketOrderParams decides whether the bracket inputs may be
                        // sent, and any failure returns with the form left open.
                        if (!ValidateBracketOrderParams())
                            return;

                        // The contract is looked up again by the price object's exchange and
                        // trading symbol. If none is found, the handler returns without any
                        // message.
                        Contract objContract = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(PriceObj.Exchange, PriceObj.TradingSymbol);

                        if (objContract == null)
                            return;

                        // A negative tick size on the looked-up contract is set to 1, and this
                        // changes that contract object itself.
                        if (objContract.LTickSize < 0)
                        {
                            objContract.LTickSize = 1;
                        }

                        if (main.AppSettings.OrderSettings.ConfirmOrder)
                        {
                            if (MessageBox.Show("Submit Bracket Order " + objOrder.TrdSymbol + " Qty " + qty + " at INR " + price + " ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No) return;
                        }

                        // Each radio pair becomes a string flag the API reads: LTP or ATP for the
                        // reference price, and Absolute or Ticks for the square-off and stop-loss
                        // values.
                        if (LTPSqOffRadioBtn.Checked)
                            objOrder.LtpOrAtp = "LTP";
                        else
                            objOrder.LtpOrAtp = "ATP";

                        if (AbsoluteSqOffRadioBtn.Checked)
                            objOrder.SqrAbsoluteOrTicks = "Absolute";
                        else
                            objOrder.SqrAbsoluteOrTicks = "Ticks";

                        if (AbsoluteSLRadioBtn.Checked)
                            objOrder.StopLossAbsOrTicks = "Absolute";
                        else
                            objOrder.StopLossAbsOrTicks = "Ticks";

                        objOrder.SqrOffValue = Convert.ToDouble(SquareOffTextBox.Text);
                        objOrder.StopLossValue = Convert.ToDouble(StopLossTextBox.Text);


                        // The trailing stop is sent as "Y" with the entered tick count, or as "N"
                        // with 0 ticks.
                        if (TrailingStopLossChkBox.Checked)
                        {
                            objOrder.TrailingSl = "Y";
                            objOrder.TrailingStopLossTicks = Convert.ToDouble(trailingTicksTextBox.Text);
                        }
                        else
                        {
                            objOrder.TrailingSl = "N";
                            objOrder.TrailingStopLossTicks = 0;
                        }
                        // When the order type text matched none of the switch cases, the bracket
                        // order falls back to a limit order.
                        if (objOrder.OrdTypeStr == null)
                        {
                            objOrder.OrdTypeStr = "LIMIT";
                            objOrder.OrdTypeEnum = Order.OrderType.Limit;
                        }

                        if (ContractObj.Exchange.Contains("MCX"))
                        {
                            objOrder.InitQuantity = objOrder.InitQuantity;
                            objOrder.InitQtyLeg2 = objOrder.InitQtyLeg2;
                            objOrder.InitQtyLeg3 = objOrder.InitQtyLeg3;

                            objOrder.DiscQuantity = objOrder.DiscQuantity;
                            objOrder.DiscQtyLeg2 = objOrder.DiscQtyLeg2;
                            objOrder.DiscQtyLeg3 = objOrder.DiscQtyLeg3;

                            if (Global.BrokerName == "sas")
                            {
                            }
                        }
                        else if (ContractObj.Exchange.Contains("BSE"))
                        {

                            if (Global.BrokerName == "sas")
                            {

                            }

                        }
                        else if (ContractObj.Exchange.Contains("CDS"))
                        {
                            if (AbsoluteSqOffRadioBtn.Checked)
                            {
                                objOrder.SqrOffValue = Convert.ToDouble(SquareOffTextBox.Text);
                                objOrder.SqrAbsoluteOrTicks = "Ticks";
                            }

                            if (AbsoluteSLRadioBtn.Checked)
                            {
                                objOrder.StopLossValue = Convert.ToDouble(StopLossTextBox.Text);
                                objOrder.StopLossAbsOrTicks = "Ticks";
                            }
                        }


                        objOrder.Validity = cboValidity.Text;
                        // The bracket order passes its square-off, stop-loss and trailing values
                        // as decimals, along with the limit and trigger prices and the order type
                        // string.
                        RayApi.Instance(Global.data_server, Global.feed_server).PlaceBracketOrder(objOrder.Exchange, Convert.ToInt32(objOrder.Symbol), objOrder.OrdSide == Order.Side.BUY ? "BUY" : "SELL", objOrder.InitQuantity, objOrder.DiscQuantity, objOrder.Validity, Convert.ToDecimal(objOrder.SqrOffValue), Convert.ToDecimal(objOrder.StopLossValue), Convert.ToDecimal(objOrder.LimitPrice), "web", Convert.ToDecimal(objOrder.TrailingStopLossTicks), objOrder.OrdTypeStr, Convert.ToDecimal(objOrder.TriggerPrice));

                        DataManager.LogFile("[" + System.DateTime.Now.ToString() + "] " + "[" + objOrder.Exchange + "] " + "[" + objOrder.TrdSymbol + "] " + "[" + cboClientCode.Text + "] " + "[BO] " + "[" + objOrder.OrdSide.ToString() + "] " + "[" + objOrder.InitQuantity.ToString() + "] " + "[" + objOrder.LimitPrice.ToString() + "] " + "[" + objOrder.TriggerPrice.ToString() + "] " + "[" + objOrder.DiscQuantity.ToString() + "]", "OrderLogFile");
                        break;

                    } //of case BrodOrderType.BracketOrder
                // Asks for confirmation before Validate2LegParams runs. The leg-2 values are then
                // copied into the order and one log line is written with validity shown as [IOC].
                // Nothing is passed to RayApi in this branch.
                case BrodOrderType.TwoLegOrder:

                    if (main.AppSettings.OrderSettings.ConfirmOrder)
                    {
                        if (MessageBox.Show("Submit 2Leg Order ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No) return;
                    }

                    if (!Validate2LegParams())
                        return;

                    // Leg 2 takes its symbol from the second contract control and its quantity,
                    // disclosed quantity, price and side from the leg-2 fields. Validate2LegParams
                    // has already passed by this point.
                    objOrder.SymbolLeg2 = ctlContract2Leg.ContractObj.StrTrdSymbol;
                    objOrder.InitQtyLeg2 = System.Convert.ToInt32(txtQty2Leg.Text);
                    objOrder.DiscQtyLeg2 = System.Convert.ToInt32(txtDiscQty2lOrder.Text);
                    objOrder.PriceLeg2 = System.Convert.ToDouble(txtPrice2Leg.Text);
                    objOrder.OrdSideLeg2 = rboBuy2lOrder.Checked ? Order.Side.BUY : Order.Side.SELL;

                    DataManager.LogFile("[" + System.DateTime.Now.ToString() + "] " + "[" + objOrder.Exchange + "] " + "[" + objOrder.TrdSymbol + "] " + "[" + cboClientCode.Text + "] " + "[" + objOrder.ProdTypeStr + "] " + "[IOC] [" + cboOrderType.Text + "] " + "[" + objOrder.OrdSide.ToString() + "] " + "[" + objOrder.InitQuantity.ToString() + "] " + "[" + objOrder.LimitPrice.ToString() + "] " + "[" + objOrder.TriggerPrice.ToString() + "] " + "[" + objOrder.DiscQuantity.ToString() + "] " + "[" + objOrder.OrderId + "]", "OrderLogFile");
                    break;

                // Both leg validations must pass, and then legs 2 and 3 are copied from their own
                // controls. The log line has the same layout as a normal order's.
                case BrodOrderType.ThreeLegOrder:
                    {
                        if (main.AppSettings.OrderSettings.ConfirmOrder)
                        {
                            if (MessageBox.Show("Submit 3Leg Order ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No)
                                return;
                        }

                        if (!Validate2LegParams())
                            return;
                        if (!Validate3LegParams())
                            return;

                        objOrder.SymbolLeg2 = ctlContract2Leg.ContractObj.StrTrdSymbol;
                        objOrder.InitQtyLeg2 = System.Convert.ToInt32(txtQty2Leg.Text);
                        objOrder.DiscQtyLeg2 = System.Convert.ToInt32(txtDiscQty2lOrder.Text);
                        objOrder.PriceLeg2 = System.Convert.ToDouble(txtPrice2Leg.Text);
                        objOrder.OrdSideLeg2 = rboBuy2lOrder.Checked ? Order.Side.BUY : Order.Side.SELL;

                        objOrder.SymbolLeg3 = ctlContract3Leg.ContractObj.StrTrdSymbol;
                        objOrder.InitQtyLeg3 = System.Convert.ToInt32(txtQty3Leg.Text);
                        objOrder.DiscQtyLeg3 = System.Convert.ToInt32(txtDiscQty3lOrder.Text);
                        objOrder.PriceLeg3 = System.Convert.ToDouble(txtPrice3Leg.Text);
                        objOrder.OrdSideLeg3 = rboBuy3lOrder.Checked ? Order.Side.BUY : Order.Side.SELL;

                        DataManager.LogFile("[" + System.DateTime.Now.ToString() + "] " + "[" + objOrder.Exchange + "] " + "[" + objOrder.TrdSymbol + "] " + "[" + cboClientCode.Text + "] " + "[" + objOrder.ProdTypeStr + "] " + "[" + objOrder.OrdSide.ToString() + "] " + "[" + objOrder.InitQuantity.ToString() + "] " + "[" + objOrder.LimitPrice.ToString() + "] " + "[" + objOrder.TriggerPrice.ToString() + "] " + "[" + objOrder.DiscQuantity.ToString() + "] " + "[" + objOrder.OrderId + "]", "OrderLogFile");
                        break;
                    }
            }

            // This point is reached only when no branch returned early. The form then closes with
            // OK, and focus goes back to its owner.
            this.DialogResult = DialogResult.OK;
            Owner.Focus();
            Close();
        }

        /// <summary>
        /// Changes the existing order held in OrderObjModifyOnly in place and sends it with
        /// ModifyOrderAsync, using that order's OmsOrderId and its status in upper case.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            if (OrderObjModifyOnly == null) return;
            if (!ValidateCombination()) return;

            if (main.AppSettings.OrderSettings.ConfirmOrder)
            {
                if (MessageBox.Show("Modify Order ?", "Order", MessageBoxButtons.YesNo) == DialogResult.No) return;
            }

            // A multiplier of 0 or less is set to 1 on the shared ContractObj itself, so later
            // code that reads it sees the new value.
            ContractObj.LMultiplier = ContractObj.LMultiplier > 0 ? ContractObj.LMultiplier : 1;

            int qty = 0;
            double price = 0.0;
            double trgPrice = 0.0;
            int displayQty = 0;

            // MCX quantities are entered in lots and changed to units here. For example, 2 lots
            // with a lot size of 100 gives 200. The test is exact equality with "MCX", while
            // btnSubmit_Click uses Contains.
            if (ContractObj.Exchange == "MCX")
            {
                qty = Convert.ToInt32(txtQty.Text) * ContractObj.LLotSize;
            }
            else
            {
                qty = Convert.ToInt32(txtQty.Text);
            }

            price = Convert.ToDouble(txtPrice.Text);
            trgPrice = Convert.ToDouble(txtTriggerPrice.Text);

            if (ContractObj.Exchange == "MCX")
            {
                displayQty = Convert.ToInt32(txtDiscQty.Text) * ContractObj.LLotSize;
            }
            else
            {
                displayQty = Convert.ToInt32(txtDiscQty.Text);
            }

            double divisor = Math.Pow(10, ContractObj.LPrecision);

            // The order-type text is trimmed before matching. Text that matches none of the cases
            // leaves the existing order's type as it was.
            switch (cboOrderType.Text.Trim())
            {
                case "LIMIT":
                    OrderObjModifyOnly.OrdTypeEnum = Order.OrderType.Limit;
                    OrderObjModifyOnly.OrdTypeStr = ("LIMIT");
                    break;
                case "MARKET":
                    OrderObjModifyOnly.OrdTypeEnum = Order.OrderType.Market;

                    OrderObjModifyOnly.OrdTypeStr = ("MARKET");
                    OrderObjModifyOnly.LimitPrice = 0.0;

                    break;
                case "SL":
                    OrderObjModifyOnly.OrdTypeEnum = Order.OrderType.StopLimit;
                    OrderObjModifyOnly.OrdTypeStr = ("SL");
                    break;
                case "SL-M":
                    OrderObjModifyOnly.OrdTypeEnum = Order.OrderType.StopMarket;
                    OrderObjModifyOnly.OrdTypeStr = ("SL-M");
                    break;

            }
            
            // The entered price replaces the 0 set for MARKET above. The order type handler has
            // already forced the price box to "0" for MARKET and SL-M.
            OrderObjModifyOnly.LimitPrice = price;
            OrderObjModifyOnly.TriggerPrice = trgPrice;
            OrderObjModifyOnly.DiscQuantity = displayQty;
            // The new quantity goes into RemQuantity, and that is the quantity sent with the
            // modification.
            OrderObjModifyOnly.RemQuantity = qty;

            if (OrderObjModifyOnly.ProdTypeStr == "BO")
            {
                if (OrderObjModifyOnly.OrdTypeStr == "LIMIT" || OrderObjModifyOnly.OrdTypeStr == "L")
                    OrderObjModifyOnly.LimitPrice = price;
                else
                    OrderObjModifyOnly.TriggerPrice = trgPrice;
            }

            // A cover order whose type is SL-M takes its trigger from the cover trigger box,
            // replacing the one read from txtTriggerPrice.
            if (OrderObjModifyOnly.ProdTypeStr == "CO" && OrderObjModifyOnly.OrdTypeStr == "SL-M")
            {
                OrderObjModifyOnly.TriggerPrice = Convert.ToDouble(txtCoTriggerPrice.Text);
            }

            RayApi.Instance(Global.data_server, Global.feed_server).ModifyOrderAsync
            (OrderObjModifyOnly.Exchange,
             OrderObjModifyOnly.Validity,
             OrderObjModifyOnly.OrdSide == Order.Side.BUY ? "BUY" : "SELL",
             OrderObjModifyOnly.OrdTypeStr,
             OrderObjModifyOnly.RemQuantity,
             OrderObjModifyOnly.DiscQuantity,
             Convert.ToInt32(ContractObj.Token),
             Convert.ToDecimal(OrderObjModifyOnly.TriggerPrice),
             OrderObjModifyOnly.ProdTypeStr,
             Convert.ToDecimal(OrderObjModifyOnly.LimitPrice),
             "1",
             OrderObjModifyOnly.OmsOrderId,
             OrderObjModifyOnly.OrdStatusStr.ToUpper());


            // The status is matched in lower case, and only after-market orders get the extra
            // status message, the one-second pause and the order book refresh.
            if (OrderObjModifyOnly.OrdStatusStr.Contains("after market"))
            {
                main.ShowStatus("AMO Order modification request recieved", Color.Black);
                m_ctlData.OutputWindow1.DisplayOrdersAndAlerts("AMO Order modification request recieved", OutputWindow.OutputIcon.Info);
                Thread.Sleep(1000);
                OrderBook orderBook = OrderBook.GetInstance(main, m_ctlData);
                orderBook.btnRefresh.PerformClick();
            }

            this.DialogResult = DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Fills the strike combo from DDFDataManager.Strike under a key built as exchange +
        /// "_NORMAL_" + instrument + "_" + symbol + "_" + expiry, for example
        /// "EXG_NORMAL_INST_SYM_EXP". When the key is missing, the combo is left empty.
        /// </summary>
        private void PopulateStrikePrice()
        {
            // An empty symbol returns before anything is cleared, so the earlier strike list stays
            // in place.
            if (cboSymbol.Text == "") { return; }
            cboStrike.Items.Clear();

            if (DDFDataManager.Strike.ContainsKey(cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text))
            {
                cboStrike.Items.AddRange(DDFDataManager.Strike[cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text].ToArray());
            }

            // The text is reset after the refill, so no typed value from the earlier list stays.
            // The first strike is selected only when the list has at least one entry.
            cboStrike.ResetText();

            if (cboStrike.Items.Count > 0)
            {
                cboStrike.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the expiry combo in the same way as the strikes, but the key has no expiry part:
        /// exchange + "_NORMAL_" + instrument + "_" + symbol. The first expiry is selected when
        /// there is one.
        /// </summary>
        private void PopulateExpiry()
        {
            if (cboSymbol.Text == "") { return; }
            cboExpiry.Items.Clear();

            if (DDFDataManager.Expiry.ContainsKey(cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text))
            {
                cboExpiry.Items.AddRange(DDFDataManager.Expiry[cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
            }

            cboExpiry.ResetText();

            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resets the instrument and symbol combos for a new exchange. Type, strike and expiry stay
        /// disabled until later selections enable them.
        /// </summary>
        private void PopulateInstrumentComboboxBasedOnExchange()
        {
            cboInstName.Enabled = true;
            cboSymbol.Enabled = true;            
            cboType.Enabled = false;
            cboStrike.Enabled = false;
            cboExpiry.Enabled = false;
            cboType.ResetText();
            cboType.SelectedText = "CE";

            cboInstName.Items.Clear();
            cboSymbol.Items.Clear();

            // Instrument names are looked up under the exchange text plus "_NORMAL". When there is
            // no entry, the instrument list stays empty.
            if (DDFDataManager.InstName.ContainsKey(cboExng.Text + "_NORMAL"))
            {
                cboInstName.Items.AddRange(DDFDataManager.InstName[cboExng.Text + "_NORMAL"].ToArray());
            }

            // For NSE and BSE, "EQ" is chosen by value. For other exchanges, the first instrument
            // is chosen when the list has any entries.
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
            {
                cboInstName.SelectedItem = "EQ";
            }
            else
                if (cboInstName.Items.Count > 0)
                {
                    cboInstName.SelectedIndex = 0;
                }
        }
    }
}
