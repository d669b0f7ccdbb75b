/*
 * Handles the order entry window's mode switching, its price prefill and its input checks.
 * FrmAfterMarketOrder and SetContractToOrderForm fill the exchange, instrument, symbol, expiry,
 * option-type and strike combos from a Contract. SetPrice then puts the latest ask or bid into the
 * price box, depending on the chosen side. The buy/sell and order-mode radio handlers recolour the
 * form, show the matching panel and resize the window; the shared openorderwindow flag stops the
 * after-market handler from re-entering FrmAfterMarketOrder while that method is still setting
 * controls. ValidateCombination, ValidateBracketOrderParams and the leg validators each stop at
 * the first bad field, show a message, move focus to that box and return false. Dispose copies the
 * bracket fields and the window position into application settings.
 */
using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
namespace GALNOTIA.Forms
{    
    public partial class frmOrder : NForm
    {
        /// <summary>
        /// Opens the order window for an after market order on the given contract
        /// </summary>
        public void FrmAfterMarketOrder(Contract c,string buySellFlag ="BUY",int qty =1)
        {
            // The charges link caption is reset every time the window is opened for an
            // after-market order.
            Charges_link.Text = "Charges "; 
            // A null contract leaves the window untouched; nothing below runs.
            if (c == null) { return; }
            // A non-empty asset code is treated as a surveillance flag. The user must answer Yes
            // before any form state changes, and No returns with the window untouched.
            if(!string.IsNullOrEmpty(c.StrAssetCode))
            {
                if (MessageBox.Show("Security is under Surveillance Measure-" + c.StrAssetCode + ",would you like to continue?",
                    Global.AppName, MessageBoxButtons.YesNo) == DialogResult.No)
                {
                    //order not placed
                    return;
                }
            }
            // This flag is raised while controls are set. Checking rboAfterMarketOrder below fires
            // a handler that calls back into this method only when the flag is false, so the flag
            // prevents recursion. It is cleared again just before Show.
            openorderwindow = true;
           
            // If the high/low price range or the tick size is zero, the scrip details are
            // requested from the data server. The call is not awaited, so this method carries on
            // without its result.
            if(c.Hpr == 0 || c.Lpr == 0 || c.LTickSize == 0)
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }
            // NFO option contracts always get a scrip-info request, even when their ranges and
            // tick size are set, so such a contract can trigger two requests here.
            if(c.Exchange == "NFO" && c.StrSeries.Contains("OPT") )
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }
            // SetPrice and the validators read ContractObj, so it must be assigned before
            // SetContractToOrderForm and SetPrice run.
            ContractObj = new Contract(c);
            cboExng.SelectedItem = Global.ExchangeMap[c.Exchange];                       
            // The mode is locked to after-market. All five other mode buttons are disabled, and
            // the normal, cover and bracket buttons are also hidden. The after-market button is
            // moved to the top-left corner.
            rboNormalOrder.Enabled = false;
            rboBracketOrder.Enabled = false;
            rbo2lOrder.Enabled = false;
            rbo3lOrder.Enabled = false;
            rboAfterMarketOrder.Enabled = true;
            rboCoverOrder.Enabled = false;
            // If the button was not already checked, this fires
            // rboAfterMarketOrder_CheckedChanged, which resets the panels and size and records the
            // AMO mode. openorderwindow being true stops that handler from calling this method
            // again.
            rboAfterMarketOrder.Checked = true;
            rboNormalOrder.Visible = false;
            rboCoverOrder.Visible = false;
            rboBracketOrder.Visible = false;
            rboAfterMarketOrder.Location = new Point(3, 3);
            rboAfterMarketOrder.Visible = true;             
            SetContractToOrderForm(c);
            // Market orders carry no price, so only other order types get a prefilled price.
            // SetPrice runs before the side is set below. If checking the new side changes it, the
            // buy/sell handler calls SetPrice again with the right quote.
            if (cboOrderType.Text != "MARKET")
                SetPrice();
            // Any flag other than exactly "BUY", including "buy", selects sell.
            if (buySellFlag == "BUY")
                rboBuy.Checked = true;
            else
                rboSell.Checked = true;           
            // The flag is cleared before Show, so a later click on the after-market button runs
            // the full setup through FrmAfterMarketOrder again.
            openorderwindow = false;            
            Show();
            // For a flagged contract, a second confirmation dialog appears after the window is
            // shown. Any answer other than OK hides the window again.
            if (!string.IsNullOrEmpty(ContractObj.StrAssetCode))
            {
                NewMessageBox newmessage = new NewMessageBox(ContractObj);
                if (newmessage.ShowDialog() != DialogResult.OK)
                {
                    Hide();
                }
            }
        }      
        private void textBox_GotFocus(object sender, EventArgs e)
        {
            // The whole text is selected on focus, so typing replaces the value. The cast throws
            // if this handler is attached to anything but a TextBox.
            TextBox t = (TextBox)sender;
            t.SelectAll();
        }


        private void cboClientCode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The title combines the selected client code with UserProfile.LoginId, which is
            // labelled as the client name.
            this.Text = string.Format("Order Window [Client Code : {0} Client Name : {1}]", cboClientCode.Text, UserProfile.LoginId);
        }
      
        protected override void Dispose(bool disposing)
        {
            // These assignments change only the in-memory settings object; nothing in this method
            // writes them to disk.
            Properties.Settings.Default.BOTargetValue = SquareOffTextBox.Text.Trim();
            Properties.Settings.Default.BOStopLossValue = StopLossTextBox.Text.Trim();
            Properties.Settings.Default.BOTrailingSLValue = trailingTicksTextBox.Text.Trim();
            Properties.Settings.Default.BOTrailingSLCheck = TrailingStopLossChkBox.Checked ? true : false;

            if (LTPSqOffRadioBtn.Checked)
                Properties.Settings.Default.BOLTPSqOffRadioBtn = true;
            else
                Properties.Settings.Default.BOLTPSqOffRadioBtn = false;

            if (LTPSLRadioBtn.Checked)
                Properties.Settings.Default.BOLTPSLRadioBtn = true;
            else
                Properties.Settings.Default.BOLTPSLRadioBtn = false;

            if (LTPSqOffRadioBtn.Checked)
                Properties.Settings.Default.BOLTPSqOffRadioBtn = true;
            else
                Properties.Settings.Default.BOLTPSqOffRadioBtn = false;

            if (LTPSLRadioBtn.Checked)
                Properties.Settings.Default.BOLTPSLRadioBtn = true;
            else
                Properties.Settings.Default.BOLTPSLRadioBtn = false;

            if (AbsoluteSqOffRadioBtn.Checked)
                Properties.Settings.Default.BOAbsSqOffRadioBtn = true;
            else
                Properties.Settings.Default.BOAbsSqOffRadioBtn = false;

            if (AbsoluteSLRadioBtn.Checked)
                Properties.Settings.Default.BOAbsSLRadioBtn = true;
            else
                Properties.Settings.Default.BOAbsSLRadioBtn = false;

            Point p = this.Location;
            Properties.Settings.Default.LastPositionOrderForm = this.Location;
            // The shared _instance reference is cleared while this form is being disposed.
            _instance = null;
            // Unhooking Api_BrokerageReply stops the api object from keeping a reference to this
            // form and calling into it after disposal.
            api.BrokerageReply -= Api_BrokerageReply;
            Hide();
            // timer1 is started by the cover-order handler. Stopping it here keeps its Tick from
            // running during or after disposal.
            this.timer1.Stop();
            Owner.Focus();
            // Designer components are released only on an explicit Dispose, following the standard
            // dispose pattern.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }        

        internal void SetContractToOrderForm(Contract c)
        {
            // The combos are set in the order exchange, instrument, symbol, then expiry and option
            // fields. A null contract is ignored.
            if (c == null) return;
            
            // Global.ExchangeMap turns the contract's exchange code into the item shown in the
            // exchange combo.
            cboExng.SelectedItem=Global.ExchangeMap[c.Exchange];
            cboInstName.SelectedItem = c.StrSeries;
            cboSymbol.SelectedItem = c.StrSymbolName;
            //for FUT AND OPT-REFRESH ADD EXPIRES LIST
            if (c.StrSeries.StartsWith("FUT") || c.StrSeries.StartsWith("OPT"))
            {
                // Series are matched by prefix, so any series starting with FUT or OPT selects an
                // expiry.
                cboExpiry.SelectedItem = c.StrExpiryDate;
            }
            
            //For OPT -> Refresh Strike and Opt Type
            if (c.StrSeries.StartsWith("OPT"))
            {
                // A missing option type falls back to the first entry of the type combo.
                if(c.StrOptionType!=null)
                  cboType.SelectedItem = c.StrOptionType;
                else
                    cboType.SelectedIndex = 0;
     
                // Invariant culture keeps '.' as the decimal separator whatever the user's locale.
                cboStrike.SelectedItem = c.StrikePrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }            
        }      

        public void SetOrder(GALNOTIA.DataFeed.Order order)
        {
            // The form is filled from an existing order.
            cboExng.Text = order.Exchange;
            
            // Order type strings are mapped by prefix or exact match. Anything starting with L
            // becomes LIMIT, exactly SL-M or SL keep their names, and anything starting with M
            // becomes MARKET. A string matching none of these leaves the combo unchanged.
            if (order.OrdTypeStr.StartsWith("L"))
                cboOrderType.SelectedItem = "LIMIT";
            else if (order.OrdTypeStr == "SL-M")
                cboOrderType.SelectedItem = "SL-M";
            else if (order.OrdTypeStr == "SL")
                cboOrderType.SelectedItem = "SL";
            else if (order.OrdTypeStr.StartsWith("M"))
                cboOrderType.SelectedItem = "MARKET";
            // Price, quantity and trigger are written with invariant culture, so a comma-decimal
            // locale still sees '.'.
            txtPrice.Text = order.LimitPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            txtQty.Text = order.InitQuantity.ToString(System.Globalization.CultureInfo.InvariantCulture);
            txtTriggerPrice.Text =order.TriggerPrice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            // The order id is stored in _strategyname.
            _strategyname = order.OrderId;
            cboValidity.Text = order.Validity;
        }
     
        private void SetPrice()
        {
            // The price box is prefilled with the quote for the chosen side: the ask for buy, the
            // bid for sell. A null contract leaves it untouched.
            if (ContractObj==null) return;

            // Quotes are divided by 10^LPrecision to get the shown price. For example, LPrecision
            // 2 and Ask 12345 give 123.45.
            double conversionIndex = Math.Pow(10, ContractObj.LPrecision);
            int beforePrecision = ContractObj.LPrecision;
            double actualprice = 0;
            // The fetched quote is kept in PriceObj, which ValidateCombination later reads and
            // updates.
            PriceObj = this.m_ctlData.GetLastPriceAndVolume(ContractObj, true);

            // CDS contracts round to 4 decimals and return early, in every order mode including
            // cover. For example, Bid 745125 with LPrecision 4 gives 74.5125.
            if (ContractObj.Exchange == "CDS" && rboSell.Checked)
            {
                actualprice = Math.Round(PriceObj.Bid / conversionIndex, 4);
                txtPrice.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
                return;
            }

            if (ContractObj.Exchange == "CDS" && rboBuy.Checked)
            {
                actualprice = Math.Round(PriceObj.Ask / conversionIndex, 4);
                txtPrice.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
                return;
            }
     
            // Other exchanges round to 2 decimals. In cover mode the box is left as it is, and if
            // neither side is checked nothing is written.
            if (rboBuy.Checked&& !rboCoverOrder.Checked)
            {

                actualprice = Math.Round(PriceObj.Ask / conversionIndex, 2);
                txtPrice.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (rboSell.Checked && !rboCoverOrder.Checked)
            {

                actualprice = Math.Round(PriceObj.Bid / conversionIndex, 2);
                txtPrice.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        private void SetPrice(Contract contract,TextBox txtbox)
        {
            // A leg's price box is filled from that leg's contract, with the side chosen by the
            // two-leg buy/sell buttons. With neither button checked, the box stays unchanged.
            if (contract == null) return;

            // The same scaling applies as in SetPrice(): the quote is divided by 10^LPrecision.
            double conversionIndex = Math.Pow(10, contract.LPrecision);
            double actualprice = 0;
            DDFDataManager.PriceUpdate dd = this.m_ctlData.GetLastPriceAndVolume(contract);

            // CDS contracts round to 4 decimals and return early. Other exchanges round to 2
            // decimals, with buy taking the ask and sell the bid.
            if (rboBuy2lOrder.Checked)
            {
                if (contract.Exchange == "CDS")
                {
                    actualprice = Math.Round(dd.Bid / conversionIndex, 4);
                    txtbox.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    return;
                }   
                    actualprice = Math.Round(dd.Ask / conversionIndex, 2);
                txtbox.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            else if (rboSell2lOrder.Checked)
            {
                if (contract.Exchange == "CDS")
                {
                    actualprice = Math.Round(dd.Ask / conversionIndex, 4);
                    txtbox.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    return;
                }          
                
                    actualprice = Math.Round(dd.Bid / conversionIndex, 2);
                txtbox.Text = actualprice.ToString(System.Globalization.CultureInfo.InvariantCulture);                
            }
        }

        private void CompleteVisibleEvents()
        {
            // The window is reset for a fresh order. The trigger price goes to 0, and disclosed
            // quantity is enabled only for NSE, BSE and MCX.
            txtTriggerPrice.Text = "0";
            if (ContractObj.Exchange == "NSE" || ContractObj.Exchange == "BSE" || ContractObj.Exchange == "MCX")
            {
                txtDiscQty.Enabled = true;
            }
            else
            {
                txtDiscQty.Enabled = false;
            }
  
            cboExng.SelectedItem = Global.ExchangeMap[ContractObj.Exchange];
            
            // The side comes from TransType; anything but "BUY" means sell.
            if (TransType == "BUY")
                rboBuy.Checked = true;
            else
                rboSell.Checked = true;
            // OrderObjModifyOnly is cleared and DialogResult goes back to None, so no earlier
            // result carries over.
            OrderObjModifyOnly = null;
            this.DialogResult = DialogResult.None;

            string exchange = ContractObj.Exchange;
            // The group box caption is always set to CASH here, whatever the contract's series.
            string series = "CASH";
            lbExchange.Text = exchange;
            buysellGrpBox.Text = series;
            // BeginUpdate stops the four combos repainting while
            // PopulateInstrumentComboboxBasedOnExchange refills them. The matching EndUpdate calls
            // run only if that call returns normally.
            cboExpiry.BeginUpdate();
            cboStrike.BeginUpdate();
            cboSymbol.BeginUpdate();
            cboInstName.BeginUpdate();

            PopulateInstrumentComboboxBasedOnExchange();            
    
            cboStrike.EndUpdate();
            cboExpiry.EndUpdate();
            cboSymbol.EndUpdate();
            cboInstName.EndUpdate();
        }

        private void rboBuy_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being checked and for the one being
            // unchecked. Returning early means only the newly chosen side does the work.
            if (!rboBuy.Checked)
            {
                return;
            }
            // Buy paints the form blue and the stop-loss group red; sell does the reverse.
            this.BackColor = Color.DarkBlue;
            brpBoxStopLoss.BackColor = Color.DarkRed;

            // For bracket orders, the square-off and stop-loss labels name the side opposite the
            // entry, so a buy shows sells.
            if(rboBracketOrder.Checked)
            {
                BracketOrderGrpBox.BackColor = Color.DarkRed;
                SquareOffLabel.Text = "SqrOff Sell";
                StopLossLabel.Text = "StopLoss Sell";
            }
            // Switching side changes which quote applies (ask or bid), so a non-market price is
            // refreshed.
            if (cboOrderType.Text != "MARKET")
                SetPrice();
        }

        private void rboSell_CheckedChanged(object sender, EventArgs e)
        {
            if (!rboSell.Checked)
            {
                return;
            }
            // This mirrors the buy handler: red form, blue stop-loss group, and bracket labels
            // showing buys.
            this.BackColor = Color.DarkRed;
            brpBoxStopLoss.BackColor = Color.DarkBlue;

            if (rboBracketOrder.Checked)
            {
                BracketOrderGrpBox.BackColor = Color.DarkBlue;
                SquareOffLabel.Text = "SqrOff Buy";
                StopLossLabel.Text = "StopLoss Buy";
            }
            if (cboOrderType.Text != "MARKET")
                SetPrice();
        }

        private void rboBuy2lOrder_CheckedChanged(object sender, EventArgs e)
        {
            // Only the 2-leg panel is recoloured; no price is refreshed here.
            if (!rboBuy2lOrder.Checked)
            {
                return;
            }
            pnl2lOrder.BackColor = Color.DarkBlue;
        }

        private void rboSell2lOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (!rboSell2lOrder.Checked)
            {
                return;
            }
            pnl2lOrder.BackColor = Color.DarkRed;
        }

        private void rboBuy3lOrder_CheckedChanged(object sender, EventArgs e)
        {
            // Only the 3-leg panel is recoloured, in the same way as the 2-leg handler.
            if (!rboBuy3lOrder.Checked)
            {
                return;
            }
            pnl3lOrder.BackColor = Color.DarkBlue;
        }

        private void rboSell3lOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (!rboSell3lOrder.Checked)
            {
                return;
            }
            pnl3lOrder.BackColor = Color.DarkRed;
        }

        private bool ValidateCombination()
        {
            // The form's contract is replaced by the entry stored under its exchange and token, so
            // the checks below read that entry's lot size, tick size and ranges. This lookup is
            // outside every try block.
            ContractObj = _contractDictionary[ContractObj.Exchange][ContractObj.Token];

            // qty is declared here so the disclosed-quantity check further down can use it.
            int qty = 1;
            
            try
            {
                // Empty or non-numeric text throws FormatException, and values outside int range
                // throw OverflowException; the catch below handles both. Zero is rejected
                // explicitly.
                qty = Convert.ToInt32(txtQty.Text);
                if (qty == 0)
                {
                    MessageBox.Show("Quantity cannot be zero.", "Order");
                    txtQty.Focus();
                    return false;
                }
                // The lot check uses integer division. For example, qty 75 with lot 50 gives
                // Multiples 1 and remainder 25, which is rejected; qty 100 leaves 0 and passes. A
                // lot size of 0 throws DivideByZeroException, which is reported as an invalid
                // quantity.
                int Multiples = qty / ContractObj.LLotSize;

                // MCX contracts skip the lot-multiple rule, although the division above still runs
                // for them.
                if (!ContractObj.Exchange.Trim().Contains("MCX")) // MCX Lot Size Validation 
                {
                    if (qty - (Multiples * ContractObj.LLotSize) > 0)
                    {
                        MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " + ContractObj.LLotSize, "Order");
                        txtQty.Focus();
                        return false;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Quantity.");
                txtQty.Focus();
                return false;
            }
            double price = 0;
            try
            {
                price = System.Convert.ToDouble(txtPrice.Text);
                // As a side effect of validation, the contract's high and low ranges are copied
                // onto PriceObj.
                PriceObj.HighPriceRange = ContractObj.Hpr;
                PriceObj.LowPriceRange  = ContractObj.Lpr;
                double tick = ContractObj.LTickSize;
                // The tick, limit-trigger and zero-price checks apply only while the price box is
                // enabled.
                if (txtPrice.Enabled)
                {
                    // A missing multiplier is stored as 1 on the contract, so the message below
                    // always divides by at least 1.
                    ContractObj.LMultiplier = ContractObj.LMultiplier > 0 ? ContractObj.LMultiplier : 1;
                    // The remainder is taken in decimal so that exact multiples such as 100.05
                    // with tick 0.05 give 0. For example, 100.07 with tick 0.05 leaves 0.02 and is
                    // rejected. A tick of 0 makes decimal % throw, which is reported as an invalid
                    // price.
                    if ((System.Convert.ToDecimal(price) % System.Convert.ToDecimal(tick)) > 0)
                    {
                        MessageBox.Show("Enter Price as multiple of tick size of " + tick / ContractObj.LMultiplier, "Order");
                        txtPrice.Focus();
                        return false;
                    }

                    if (cboOrderType.Text == "LIMIT")
                    {
                        // When the cover trigger box is enabled, a buy needs limit ≥ trigger and a
                        // sell needs limit ≤ trigger. For example, a buy at 100 with trigger 101
                        // is rejected. An empty trigger box skips both checks.
                        if (txtCoTriggerPrice.Enabled)
                        {
                            if ((rboBuy.Checked) && (!string.IsNullOrEmpty(txtCoTriggerPrice.Text)) && (price < System.Convert.ToDouble(txtCoTriggerPrice.Text.Trim())))
                            {
                                MessageBox.Show("Trigger Price " + txtCoTriggerPrice.Text.Trim() + " cannot be greater than Limit Price " + price.ToString() + ".", "Order");
                                txtPrice.Focus();
                                return false;
                            }
                            else if ((rboSell.Checked) && (!string.IsNullOrEmpty(txtCoTriggerPrice.Text)) && (price > System.Convert.ToDouble(txtCoTriggerPrice.Text.Trim())))
                            {
                                MessageBox.Show("Trigger Price " + txtCoTriggerPrice.Text.Trim() + " cannot be less than Limit Price " + price.ToString() + ".", "Order");
                                txtPrice.Focus();
                                return false;
                            }
                        }

                        
                        // A zero or negative price is rejected only for LIMIT orders, after the
                        // cover-trigger comparison.
                        if (price <= 0)
                        {
                            MessageBox.Show("Price cannot be zero.", "Order");
                            txtPrice.Focus();
                            return false;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid Price.");
                txtPrice.Focus();
                return false;
            }


            try
            {
                // The trigger box is always parsed, even for LIMIT or MARKET orders, so
                // non-numeric text there fails validation whatever the order type.
                double trgprice = Convert.ToDouble(txtTriggerPrice.Text);
                if (cboOrderType.Text == "SL" || cboOrderType.Text == "SL-M")
                {
                    // For SL and SL-M, a trigger of 0 or less is rejected, but only while the
                    // trigger box is enabled.
                    if (trgprice <= 0 && txtTriggerPrice.Enabled)
                    {
                        MessageBox.Show("Trigger Price cannot be zero.", "Order");
                        txtTriggerPrice.Focus();
                        return false;
                    }

                    // Only SL compares trigger with price: a buy needs trigger ≤ price and a sell
                    // needs trigger ≥ price. For example, a sell at 100 with trigger 99 is
                    // rejected. With the price box disabled, these comparisons are skipped.
                    if (cboOrderType.Text == "SL")
                    {
                        if (rboBuy.Checked == true)
                        {
                            if (trgprice > price)
                            {
                                if (txtPrice.Enabled == true)
                                {                         
                                    MessageBox.Show("Trigger Price cannot be greater than Limit Price.", "Order");
                                    txtTriggerPrice.Focus();
                                    return false;
                                }
                            }
                        }
                        if (rboSell.Checked == true)
                        {
                            if (trgprice < price)
                            {
                                if (txtPrice.Enabled == true)
                                {                                  
                                    MessageBox.Show("Trigger Price cannot be less than Limit Price.", "Order");
                                    txtTriggerPrice.Focus();
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid Trigger Price.");
                txtTriggerPrice.Focus();
                return false;
            }

            int discQty = 0;
            try
            {
                // The disclosed quantity must parse for every exchange. Range rules apply only to
                // codes containing NSE, CDS or BSE (10% floor) or MCX (25% floor). Zero means no
                // disclosure and passes.
                discQty = Convert.ToInt32(txtDiscQty.Text);
                if (ContractObj.Exchange.Contains("NSE") || ContractObj.Exchange.Contains("CDS")|| ContractObj.Exchange.Contains("BSE"))

                {
                    
                    if (discQty > qty)
                    {
                        MessageBox.Show("Disclosed quantity cannot be greater than quantity", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // Example with qty 1000: disclosed 50 is below 100 and rejected, while 100 or
                    // 0 passes.
                    if (discQty < qty * .1 && discQty > 0)
                    {
                        MessageBox.Show("Disclosed quantity should be atleast 10 % of quantity", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
                else if (ContractObj.Exchange.Contains("MCX"))
                {
                    if (discQty > qty)
                    {
                        MessageBox.Show("Disclosed quantity cannot be greater than quantity", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }

                    // Example with qty 400: disclosed 99 is below 100 and rejected, while 100
                    // passes.
                    if (discQty < qty * .25 && discQty > 0)
                    {
                        MessageBox.Show("Disclosed quantity should be atleast 25 % of quantity", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid Disclosed Quantity.");
                txtDiscQty.Focus();
                return false;
            }

            // Cover orders also check their trigger price against the range shown in
            // txtTriggerPriceRange.
            if (rboCoverOrder.Checked == true)
            {
                try
                {
                    PriceObj = m_ctlData.GetLastPriceAndVolume(ContractObj);
                    double coTriggerPrice = Convert.ToDouble(txtCoTriggerPrice.Text);

                    // The range text holds two numbers separated by '-', in either order. The
                    // larger becomes the high bound and the smaller the low; for example,
                    // "105.5-95.5" gives 95.5 to 105.5, both bounds inclusive. Text without a '-'
                    // leaves a single element, and the resulting index error is caught as an
                    // invalid trigger.
                    string[] lowHigh = txtTriggerPriceRange.Text.Split('-').ToArray();
                    double HighPriceRange = Convert.ToDouble(lowHigh[0]) > Convert.ToDouble(lowHigh[1]) ? Convert.ToDouble(lowHigh[0]) : Convert.ToDouble(lowHigh[1]);
                    double LowPriceRange =  Convert.ToDouble(lowHigh[0]) > Convert.ToDouble(lowHigh[1]) ? Convert.ToDouble(lowHigh[1]) : Convert.ToDouble(lowHigh[0]);
                    if ((coTriggerPrice > HighPriceRange) || (coTriggerPrice < LowPriceRange))
                    {
                        MessageBox.Show("Trigger Price must be between range.", "Order");
                        txtCoTriggerPrice.Focus();
                        return false;
                    }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Enter Valid Trigger Price for cover order.", "Order");
                    txtCoTriggerPrice.Focus();
                    return false;
                }
            }
            // Reaching this point means every check above passed.
            return true;
        }
      
        private bool ValidateBracketOrderParams()
        {
            // The square-off box, the stop-loss box and, if enabled, the trailing-ticks box are
            // parsed. The parsed values are only checked, not stored.
            double squareOffValue =0, stopLossValue=0, trailingStopLossValue =0;
            try
            {
                // determine B1
                string sqOffValue = SquareOffTextBox.Text;
                // AllowDecimalPoint with invariant culture accepts digits with an optional '.'
                // only. Signs, spaces, thousands separators and ',' decimals all fail, so negative
                // values cannot pass.
                if (!(double.TryParse(sqOffValue, System.Globalization.NumberStyles.AllowDecimalPoint,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out squareOffValue )))
                {
                    MessageBox.Show("Enter Valid Square Off Value.", "Bracket Order");
                    SquareOffTextBox.Focus();
                    return false;
                }

                // In ticks mode the value must be whole: 3 passes and 3.5 is rejected. Other modes
                // accept decimals.
                if (TicksSqOffRadioBtn.Checked && Math.Truncate(squareOffValue) != squareOffValue)
                {
                    MessageBox.Show("Enter non decimal Square Off Value ", "Bracket Order");
                    SquareOffTextBox.Focus();
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Square Off Value.");
                SquareOffTextBox.Focus();
                return false;
            }

            try
            {
                // determine B2
                string stopLossText = StopLossTextBox.Text;
                if (!(double.TryParse(stopLossText, System.Globalization.NumberStyles.AllowDecimalPoint,
                    System.Globalization.CultureInfo.InvariantCulture,
                    out stopLossValue)))
                {
                    MessageBox.Show("Enter Valid Stop Loss Value.", "Bracket Order");
                    StopLossTextBox.Focus();
                    return false;
                }

                // The stop loss follows the same whole-number rule when it is expressed in ticks.
                if (TicksSLRadioBtn.Checked && Math.Truncate(stopLossValue) != stopLossValue)
                {
                    MessageBox.Show("Enter non decimal Stop Loss Value ", "Bracket Order");
                    StopLossTextBox.Focus();
                    return false;
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Stop Loss Value.");
                StopLossTextBox.Focus();
                return false;
            }

            //determine B3
            if (TrailingStopLossChkBox.Checked)
            {
                // Trailing ticks are checked only when the trailing checkbox is ticked, and unlike
                // the other two values they may be fractional.
                try
                {
                    string str = trailingTicksTextBox.Text;
                if (!(double.TryParse(str, System.Globalization.NumberStyles.AllowDecimalPoint,
                      System.Globalization.CultureInfo.InvariantCulture,
                      out trailingStopLossValue)))
                {
                    MessageBox.Show("Enter Valid Trailing Ticks Value.", "Bracket Order");
                    trailingTicksTextBox.Focus();
                    return false;
                }

                }
                catch (Exception ex)
                {
                    MessageBox.Show("Enter Valid Trailing Ticks Value.");
                    trailingTicksTextBox.Focus();
                    return false;
                }
            }
            return true;
        }

        private bool Validate2LegParams()
        {
            // Leg 2 is checked against its own contract for quantity, lot size and price, and
            // against leg 1 (ContractObj) for exchange.
            if (ctlContract2Leg.ContractObj == null)
            {
                MessageBox.Show("Contract of 'Leg 2' is not valid.", "Order");
                return false;
            }

            int qty = 1;
            try
            {
                qty = Convert.ToInt32(txtQty2Leg.Text);
                if (qty == 0)
                {
                    MessageBox.Show("Quantity cannot be zero.", "Order");
                    txtQty2Leg.Focus();                    
                    return false;
                }
                int Multiples = qty / ctlContract2Leg.ContractObj.LLotSize;
                // The MCX exemption is decided by leg 1's exchange. Because a later check requires
                // both legs to share an exchange, an order that passes gets the same answer for
                // both legs.
                if (!ContractObj.Exchange.Trim().Contains("MCX")) // MCX Lot Size Validation
                {
                    if (qty - (Multiples * ctlContract2Leg.ContractObj.LLotSize) > 0)
                    {
                        MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " + ctlContract2Leg.ContractObj.LLotSize, "Order");
                        txtQty2Leg.Focus();                      
                        return false;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Quantity.");
                txtQty2Leg.Focus();                              
                return false;
            }

            double price = 0;
            try
            {
                // The price must parse. Only LIMIT orders, going by the shared order-type combo,
                // require it to be above zero.
                price = Convert.ToDouble(txtPrice2Leg.Text);

                if (cboOrderType.Text == "LIMIT" && price <= 0)
                {
                    MessageBox.Show("Price cannot be zero.", "Order");
                    txtPrice2Leg.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid Price.");
                txtPrice2Leg.Focus();
                return false;
            }

            // The two legs' exchange codes must match exactly.
            if (ContractObj.Exchange != ctlContract2Leg.ContractObj.Exchange)
            {
                MessageBox.Show("Exchange for 'Leg 2' does not match with 'Leg 1'.");
                return false;
            }

            int discQty = 0;
            try
            {
                // For exchange codes containing FO, a disclosed quantity of 0 is replaced by the
                // full quantity; for example, qty 50 writes "50" into the box. A value larger than
                // qty is rejected. Other exchanges only require the box to parse.
                discQty = Convert.ToInt32(txtDiscQty2lOrder.Text);
                if (ContractObj.Exchange.Contains("FO"))
                {
                    if (discQty == 0)
                        txtDiscQty2lOrder.Text = qty.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    else if (discQty > qty)
                    {
                        MessageBox.Show("Disclosed quantity 'Leg 2' cannot be greater than quantity", "Order");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid 'Leg 2' Disclosed Quantity.");
                txtDiscQty2lOrder.Focus();
                return false;
            }

            return true;
        }

        private bool Validate3LegParams()
        {
            // The same rules as Validate2LegParams apply here, to leg 3's contract and boxes,
            // still compared with leg 1.
            if (ctlContract3Leg.ContractObj == null)
            {
                MessageBox.Show("Contract of 'Leg 3' is not valid.", "Order");
                return false;
            }

            int qty = 1;
            try
            {
                qty = Convert.ToInt32(txtQty3Leg.Text);
                if (qty == 0)
                {
                    MessageBox.Show("Quantity cannot be zero.", "Order");
                    txtQty3Leg.Focus();  
                    return false;
                }
                int Multiples = qty / ctlContract3Leg.ContractObj.LLotSize;
                if (!ContractObj.Exchange.Trim().Contains("MCX")) // MCX Lot Size Validation
                {
                    if (qty - (Multiples * ctlContract3Leg.ContractObj.LLotSize) > 0)
                    {
                        MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " + ctlContract3Leg.ContractObj.LLotSize, "Order");
                        txtQty3Leg.Focus();                       
                        return false;
                    }
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Quantity.");
                txtQty3Leg.Focus();                              
                return false;
            }

            double price = 0;
            try
            {
                price = Convert.ToDouble(txtPrice3Leg.Text);

                if (cboOrderType.Text == "LIMIT" && price <= 0)
                {
                    MessageBox.Show("Price cannot be zero.", "Order");
                    txtPrice3Leg.Focus();
                    return false;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid Price.");
                txtPrice3Leg.Focus();
                return false;
            }

            if (ContractObj.Exchange != ctlContract3Leg.ContractObj.Exchange)
            {
                MessageBox.Show("Exchange for 'Leg 3' does not match with 'Leg 1'.");
                return false;
            }

            int discQty = 0;
            try
            {
                discQty = Convert.ToInt32(txtDiscQty3lOrder.Text);
                if (ContractObj.Exchange.Contains("FO"))
                {
                    if (discQty == 0)
                        txtDiscQty3lOrder.Text = qty.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    else if (discQty > qty)
                    {
                        MessageBox.Show("Disclosed quantity 'Leg 3' cannot be greater than quantity", "Order");
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Enter Valid 'Leg 3' Disclosed Quantity.");
                txtDiscQty3lOrder.Focus();
                return false;
            }

            return true;
        }

        private void RadioButtonCommonTasks()
        {
            // This is the shared reset for the mode buttons. It hides every mode panel, clears and
            // disables both leg combos, and shrinks the form to the order-type panel plus the
            // normal panel plus 35 pixels. Each handler then shows its own panel and grows the
            // form by that panel's height.
            pnlBracket.Hide();
            pnlCoverOrder.Hide();
            pnl2lOrder.Hide();
            pnl3lOrder.Hide();
            cbo2lOrder.SelectedIndex = -1;
            cbo2lOrder.Enabled = false;
            cbo3lOrder.SelectedIndex = -1;
            cbo3lOrder.Enabled = false;            
            this.Size = new System.Drawing.Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + 35);
        }

      
        private void rboNormalOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (!rboNormalOrder.Checked)
            {
                return;
            }
            RadioButtonCommonTasks();
            this.Size = new System.Drawing.Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + 35);            
            cboOrderType.Enabled = true;
            cboProduct.Enabled = true;
            
            // Validity returns to its first entry when normal mode is chosen.
            cboValidity.SelectedIndex = 0;
            cboValidity.Enabled = true;
            // _brodOrderType records the mode. rboCoverOrder_CheckedChanged reads it to decide
            // whether to call FrmCoverOrder.
            _brodOrderType = BrodOrderType.NormalOrder;
      
        }

        private void rboAfterMarketOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (!rboAfterMarketOrder.Checked)
            {
                return;
            }
            RadioButtonCommonTasks();
            this.Size = new System.Drawing.Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + 35);
            cboOrderType.Enabled = true; 
            cboProduct.Enabled = true;
            _brodOrderType = BrodOrderType.AmoOrder;
            // When the user picks this mode, the window is rebuilt as an after-market order with
            // quantity 1. During FrmAfterMarketOrder's own setup, openorderwindow is true and this
            // call is skipped.
            if (!openorderwindow)
                FrmAfterMarketOrder(ContractObj, TransType, 1);
        }
      
        private void rboCoverOrder_CheckedChanged(object sender, EventArgs e)
        {
            // timer1 runs only while cover mode is selected; unchecking the button stops it before
            // anything else happens.
            if (!rboCoverOrder.Checked)
            {
                timer1.Stop();
                return;
            }

            timer1.Start();
            RadioButtonCommonTasks();

            // Cover orders default to LIMIT and force the CO product, with the product combo
            // locked.
            cboOrderType.SelectedItem = "LIMIT"; //Limit order type is enabled in NSE Exchange
            cboOrderType.Enabled = true;
            cboProduct.Text = "CO";
            cboProduct.Enabled = false;

            // Without a contract, the cover panel stays hidden and the form keeps the reset
            // height.
            if (ContractObj == null ) return;

            pnlCoverOrder.Show();
            this.Size = new System.Drawing.Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + pnlCoverOrder.Size.Height + 35);
            txtQty.Text = "1";
            // This handler does not set _brodOrderType, so it still holds the previous mode here.
            // FrmCoverOrder runs only when switching from normal mode.
            if (_brodOrderType == BrodOrderType.NormalOrder)
            {
                FrmCoverOrder(ContractObj, TransType, Convert.ToInt32(txtQty.Text));
            }
            FocusOrderForm();

        }

        private void rboBracketOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (!rboBracketOrder.Checked)
            {
                return;
            }

            // Bracket mode shows its panel, selects the first product and grows the form by the
            // bracket panel's height.
            RadioButtonCommonTasks();
            pnlBracket.Show();
            cboProduct.SelectedIndex = 0;
            cboOrderType.Enabled = true; 
            cboProduct.Enabled = true;
            this.Size = new System.Drawing.Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + pnlBracket.Size.Height + 35);
            // As in the buy/sell handlers, the labels name the side opposite the entry.
            if (rboBuy.Checked)
            {
                BracketOrderGrpBox.BackColor = Color.DarkRed;
                SquareOffLabel.Text = "SqrOff Sell";
                StopLossLabel.Text = "StopLoss Sell";
            }

            else
            {
                BracketOrderGrpBox.BackColor = Color.DarkBlue;
                SquareOffLabel.Text = "SqrOff Buy";
                StopLossLabel.Text = "StopLoss Buy";
            }

            // The mode is recorded before FrmBracketOrder runs, and the quantity, reset to 1, is
            // passed in.
            _brodOrderType = BrodOrderType.BracketOrder;
            txtQty.Text = "1";
            FrmBracketOrder(ContractObj, TransType, Convert.ToInt32(txtQty.Text));
            FocusOrderForm();

        }

        internal void FocusOrderForm()
        {
            // A setting decides whether the quantity box or the price box has its text selected.
            // Only the selection changes; focus is not moved.
            if (main.AppSettings.OrderSettings.OrderQty)
                txtQty.SelectAll();
            else
                txtPrice.SelectAll();
        }

        private void rbo2lOrder_CheckedChanged(object sender, EventArgs e)
        {
            if (!rbo2lOrder.Checked)
            {
                return;
            }
            // Two-leg mode shows its panel and re-enables the leg 2 combo that the reset disabled.
            RadioButtonCommonTasks();
            pnl2lOrder.Show();
            cbo2lOrder.Enabled = true;
            cboProduct.SelectedIndex = 0;           
            this.Size = new System.Drawing.Size(this.Size.Width, pnlOrderType.Size.Height + pnlNormalOrder.Size.Height + pnl2lOrder.Size.Height + 35);
            cboOrderType.Enabled = true;
            cboProduct.Enabled = true;
            _brodOrderType = BrodOrderType.TwoLegOrder;
            // Frm2LOrder is skipped while the order type reads SP.
            if (cboOrderType.Text != "SP") { Frm2LOrder(); } 

        }
    }
}
