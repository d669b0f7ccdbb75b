/*
 * Handles the input events of the order-entry form. Choosing an exchange rebuilds the product list
 * and reloads instruments. Choosing an instrument loads its symbols and turns the strike, type and
 * expiry fields on or off. Choosing a symbol fills the expiries and resolves the trading symbol
 * into ContractObj, the contract shared by the price, quantity, strike-lookup and charges code.
 * Key handlers step price and quantity, map shortcut keys per order kind, and Leave handlers move
 * focus. The openorderwindow flag stops automatic reloading and selection so that values already
 * in the form are kept.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Newtonsoft.Json;
using GALNOTIA.DataFeed;
namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {
        #region Form Events

        /// <summary>
        /// The product list depends on the exchange, and the default product index comes from the
        /// saved order settings. Clearing the items first means each call starts from an empty
        /// list.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This is a substring test, so any exchange text containing NSE, CDS or BSE takes this
            // branch.
            if (cboExng.Text.Contains("NSE") || cboExng.Text.Contains("CDS") || cboExng.Text.Contains("BSE"))
            {
                cboProduct.Items.Clear();
                cboProduct.Items.Add("CNC");
                cboProduct.Items.Add("MIS");
                cboProduct.Items.Add("NRML");
                // The saved index points into the three items just added, so it must be 0 to 2: 0
                // is CNC, 1 is MIS, 2 is NRML.
                cboProduct.SelectedIndex = main.AppSettings.OrderSettings.ProducttypeCM;
                // Disclosed quantity is reset and then re-enabled only for non-IOC validity, the
                // same rule cboValidity_SelectedIndexChanged applies. A validity item must already
                // be selected for Equals to be called.
                txtDiscQty.Text = "0";
                txtDiscQty.Enabled = false;
                if (!cboValidity.SelectedItem.Equals("IOC"))
                {
                    txtDiscQty.Enabled = true;
                }
            }
            else
            {
                cboProduct.Items.Clear();
                cboProduct.Items.Add("NRML");
                cboProduct.Items.Add("MIS");
                cboProduct.Items.Add("SPL");
                // The index order here is 0 NRML, 1 MIS, 2 SPL, so ProducttypeFO must also be 0 to
                // 2.
                cboProduct.SelectedIndex = main.AppSettings.OrderSettings.ProducttypeFO;
                txtDiscQty.Enabled = false;
            }
            // While openorderwindow is set, the instrument list is left as it is so the current
            // selections are not replaced.
            if (!openorderwindow)
            {
                PopulateInstrumentComboboxBasedOnExchange();
            }

        }


        /// <summary>
        /// Symbols are keyed "&lt;exchange&gt;_NORMAL_&lt;instrument&gt;". For example, exchange
        /// "NFO" and instrument "OPTIDX" give "NFO_NORMAL_OPTIDX". The width is set before the
        /// empty-instrument check, so it applies even when no instrument is chosen.
        /// </summary>
        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {

            if (cboExng.Text == "BSE")
            {
                cboSymbol.DropDownWidth = 250;
            }
            else if (cboExng.Text == "NFO")
            {
                cboSymbol.DropDownWidth = 100;
            }
            else
            {
                cboSymbol.DropDownWidth = 91;
            }
            // With no instrument, the previous symbol list stays as it is.
            if (cboInstName.Text == null || cboInstName.Text.Trim() == "") return;

            // The list is cleared even when the key is missing, so an unknown instrument shows no
            // symbols.
            cboSymbol.Items.Clear();
            if (DDFDataManager.Symbols.ContainsKey(cboExng.Text + "_NORMAL_" + cboInstName.Text))
            {
                cboSymbol.Items.AddRange(DDFDataManager.Symbols[cboExng.Text + "_NORMAL_" + cboInstName.Text].ToArray());
            }

            // Setting index 0 raises cboSymbol_SelectedIndexChanged, which goes on to fill the
            // expiries and the trading symbol.
            if (!openorderwindow && cboSymbol.Items.Count > 0)
            {
                cboSymbol.SelectedIndex = 0;
            }

            // The tests run in order and the first match returns. "OPTIDX" enables strike, type
            // and expiry; "FUTIDX" enables only expiry. If no test matches, the enabled state
            // stays as it was.
            if (cboInstName.Text.StartsWith("OPT") || cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                cboStrike.Enabled = true;
                cboType.Enabled = true;
                cboExpiry.Enabled = true;
                return;
            }
            if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = true;
                return;
            }
            if (cboInstName.Text.Contains("INDEX"))
            {
                cboStrike.Enabled = false;
                cboExpiry.Enabled = false;
                cboType.Enabled = false;
                return;
            }
            if (cboInstName.Text.Contains("UND"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = false;
            }
        }

        /// <summary>
        /// Clears the highlight left by AutoSearch, then refreshes the expiries before the trading
        /// symbol is resolved.
        /// </summary>
        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboSymbol.SelectionLength = 0;
            PopulateExpiry();
            FillTradingSymbol();
        }

        /// <summary>
        /// A new expiry refreshes the strike list through PopulateStrikePrice.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            var curExpiryDate = cboExpiry.Text.Trim();
            if (curExpiryDate.Length == 5)
            {
                curExpiryDate = curExpiryDate.Substring(0, 3);
            }
            PopulateStrikePrice();
        }

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                var day = "";
                if (cboExpiry.Text.Length > 5)
                {
                }
                else
                {
                    day = cboExpiry.Text.Substring(0, 3);
                    var year = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2);
                    var expString = year + day;
                }

            }
            catch (Exception)
            {
            }
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string curExpiryDate = cboExpiry.Text.Trim();
                var len = curExpiryDate.Length;
                string day;

                if (len != 3)
                {
                    if (len == 5)
                    {
                        day = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
                        var year = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2);
                        var expString = year + day;
                    }
                }

                var curOptType = cboType.Text.Trim();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Switching between normal and spread reloads the instrument list for the current
        /// exchange.
        /// </summary>
        private void cboNormOrSpread_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateInstrumentComboboxBasedOnExchange();
        }

        /// <summary>
        /// A null contract leaves ContractObj as it was. When Hpr, Lpr or LTickSize is zero, scrip
        /// info is requested from RayApi. That call is not awaited, so ContractObj keeps the zero
        /// fields for the rest of this call.
        /// </summary>
        private void SetContractObj(Contract contract)
        {

            if (contract == null) return;

            ContractObj = new Contract(contract);
            if (contract.Hpr == 0 || contract.Lpr == 0 || contract.LTickSize == 0)
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(contract.Exchange, contract.Token);
            }
        }

        /// <summary>
        /// Trading symbols are keyed "&lt;exchange&gt;_NORMAL_&lt;instrument&gt;_&lt;symbol&gt;". A
        /// contract is resolved only when exactly one trading symbol matches. With several matches,
        /// ContractObj is not changed by this method.
        /// </summary>
        private void FillTradingSymbol()
        {
            if (cboSymbol.Text == null || cboSymbol.Text.Trim() == "") return;
            _tradingSymbolList.Clear();
            if (DDFDataManager.TrdSymbols.ContainsKey(cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text))
            {
                _tradingSymbolList.AddRange(DDFDataManager.TrdSymbols[cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
            }

            if (_tradingSymbolList.Count == 1)
            {
                Contract contractObj = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(cboExng.Text, _tradingSymbolList.LastOrDefault());
                SetContractObj(contractObj);
                if (contractObj != null)
                {
                    // The quantity defaults to one lot, for example "50" for a lot size of 50,
                    // formatted with the invariant culture.
                    txtQty.Text = (ContractObj.LLotSize).ToString(CultureInfo.InvariantCulture);
                }
            }
            // MARKET and SL-M orders carry no limit price, so the price is forced to 0 and locked.
            if (cboOrderType.Text == "MARKET" || cboOrderType.Text == "SL-M")
            {
                txtPrice.Text = "0";
                txtPrice.Enabled = false;
            }
            else
            {
                txtPrice.Enabled = true;
                // SelectedText is the highlighted part of the combo's edit text, not the selected
                // item.
                if (cboOrderType.SelectedText != "MARKET")
                {
                    SetPrice();
                }
            }

        }

        /// <summary>
        /// Returns the nearest strike above ContractObj with the same symbol name, an OPT series,
        /// the same expiry and a matching option type. The option type comparison ignores case.
        /// diff starts very large, so the first qualifying contract is always taken and closer ones
        /// replace it. For a current strike of 18000 with candidates 18100 and 18050, the result is
        /// 18050. It returns null for a null contract, an exchange without "_fo", or when no higher
        /// strike exists. The exchange must be a key of _contractDictionary.
        /// </summary>
        private Contract GetHigherStrikeContract(string optype)
        {
            if (ContractObj == null) return null;

            if (!ContractObj.Exchange.Contains("_fo")) return null;
            Contract temp = null;
            double diff = 10000000000;

            foreach (var item in _contractDictionary[ContractObj.Exchange])
            {
                if (item.Value.StrSymbolName == ContractObj.StrSymbolName &&
                    item.Value.StrSeries.StartsWith("OPT") &&
                    item.Value.StrExpiryDate.Contains(ContractObj.StrExpiryDate) &&
                    item.Value.StrOptionType.ToUpper().Contains(optype.ToUpper()) &&
                    item.Value.DStrikePrice > ContractObj.DStrikePrice &&
                    diff > item.Value.DStrikePrice - ContractObj.DStrikePrice)
                {
                    diff = item.Value.DStrikePrice - ContractObj.DStrikePrice;
                    temp = item.Value;

                }
            }
            return temp;
        }

        /// <summary>
        /// This is the mirror of GetHigherStrikeContract: the nearest strike below. For a current
        /// strike of 18000 with candidates 17900 and 17950, the result is 17950. It returns null
        /// under the same conditions.
        /// </summary>
        private Contract GetLowerStrikeContract(string optype)
        {
            if (ContractObj == null) return null;

            if (!ContractObj.Exchange.Contains("_fo")) return null;

            Contract temp = null;
            double diff = 10000000000;

            foreach (var item in _contractDictionary[ContractObj.Exchange])
            {
                if (item.Value.StrSymbolName == ContractObj.StrSymbolName &&
                    item.Value.StrSeries.StartsWith("OPT") &&
                    item.Value.StrExpiryDate.Contains(ContractObj.StrExpiryDate) &&
                    item.Value.StrOptionType.ToUpper().Contains(optype.ToUpper()) &&
                    item.Value.DStrikePrice < ContractObj.DStrikePrice &&
                    diff > ContractObj.DStrikePrice - item.Value.DStrikePrice)
                {
                    diff = ContractObj.DStrikePrice - item.Value.DStrikePrice;
                    temp = item.Value;
                }
            }
            return temp;
        }
        /// <summary>
        /// Finds the opposite option type at the same strike. "C" maps to "P", and any other input
        /// maps to "C". Strikes count as equal within 0.001 to absorb floating-point error. The
        /// loop does not break, so the last match in enumeration order is returned.
        /// </summary>
        private Contract GetCounterCallPutOfSameStrike(string optype)
        {
            if (ContractObj == null) return null;

            if (!ContractObj.Exchange.Contains("_fo")) return null;

            Contract temp = null;
            string counter_optype = optype == "C" ? "P" : "C";
            foreach (var item in _contractDictionary[ContractObj.Exchange])
            {
                if (item.Value.StrSymbolName == ContractObj.StrSymbolName &&
                    item.Value.StrSeries.StartsWith("OPT") &&
                    item.Value.StrExpiryDate.Contains(ContractObj.StrExpiryDate) &&
                    item.Value.StrOptionType.ToUpper().Contains(counter_optype) &&
                    Math.Abs(item.Value.DStrikePrice - ContractObj.DStrikePrice) < 0.001)
                {
                    temp = item.Value;

                }
            }
            return temp;
        }

        /// <summary>
        /// Futures only. It returns the first FUT contract in enumeration order with the same
        /// symbol name whose trading symbol contains mnth and whose Token has no space.
        /// </summary>
        private Contract GetSpreadContract()
        {
            if (ContractObj == null) return null;
            if (!ContractObj.Exchange.Contains("_fo")) return null;
            if (!ContractObj.StrSeries.StartsWith("FUT")) return null;

            Contract temp = null;
            // Takes three characters starting six from the end; "ABCDEFGHIJ" gives "EFG". A
            // trading symbol shorter than six characters throws.
            string mnth = ContractObj.StrTrdSymbol.Substring(ContractObj.StrTrdSymbol.Length - 6, 3);
            foreach (var item in _contractDictionary[ContractObj.Exchange])
            {
                if (item.Value.StrSymbolName == ContractObj.StrSymbolName &&
                    item.Value.StrSeries.StartsWith("FUT") &&
                    item.Value.StrTrdSymbol.Contains(mnth) &&
                    item.Value.Token.Split(' ').Length == 1)
                {
                    temp = item.Value;
                    break;
                }
            }
            return temp;
        }

        /// <summary>
        /// Parses "start-end", rounds both ends to PriceObj.Precision, then moves the lower end up
        /// and the upper end down to a tick multiple. The step is LTickSize × 10^-Precision ÷
        /// multiplier. With LTickSize 5, precision 2 and multiplier 1, the step is 0.05, and
        /// "100.02-100.18" becomes "100.05-100.15" (ceil 2000.4 = 2001, floor 2003.6 = 2003).
        /// </summary>
        private void FormatCoPriceRange(string readerValue)
        {

            string[] pricerange = readerValue.Split('-');

            double start = Math.Round(Convert.ToDouble(pricerange[0]), PriceObj.Precision);
            double end = Math.Round(Convert.ToDouble(pricerange[1]), PriceObj.Precision);
            // A multiplier of zero or less is treated as 1 so the step never divides by zero
            // through it.
            int temp_multiplier = ContractObj.LMultiplier > 0 ? ContractObj.LMultiplier : 1;

            if (start < end)
            {
                var sign = Math.Ceiling(start / ((ContractObj.LTickSize * Math.Pow(10, (0 - PriceObj.Precision))) / temp_multiplier)) * ((ContractObj.LTickSize * Math.Pow(10, (0 - ContractObj.LPrecision))) / temp_multiplier);
                var sign1 = Math.Floor(end / ((ContractObj.LTickSize * Math.Pow(10, (0 - PriceObj.Precision))) / temp_multiplier)) * ((ContractObj.LTickSize * Math.Pow(10, (0 - ContractObj.LPrecision))) / temp_multiplier);
                txtTriggerPriceRange.Text = sign.ToString() + '-' + sign1.ToString();
            }
            else
            {
                var sign = Math.Ceiling(end / ((ContractObj.LTickSize * Math.Pow(10, (0 - PriceObj.Precision))) / temp_multiplier)) * ((ContractObj.LTickSize * Math.Pow(10, (0 - ContractObj.LPrecision))) / temp_multiplier);
                var sign1 = Math.Floor(start / ((ContractObj.LTickSize * Math.Pow(10, (0 - PriceObj.Precision))) / temp_multiplier)) * ((ContractObj.LTickSize * Math.Pow(10, (0 - ContractObj.LPrecision))) / temp_multiplier);
                txtTriggerPriceRange.Text = sign.ToString() + '-' + sign1.ToString();
            }
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (rboCoverOrder.Checked)
            {
                if (ContractObj == null) return;

            }

        }

        /// <summary>
        /// For normal orders whose product is not BO or CO, the ?/ key picks order type index 1 and
        /// the |\ key picks index 2. After that, shortcuts depend on the order kind. Cover and
        /// normal orders use F1 or numpad + for buy and F2 or numpad - for sell. Bracket orders use
        /// F3 for buy and F4 for sell. After-market orders have only Enter and Escape.
        /// </summary>
        private void frmOrder_KeyDown(object sender, KeyEventArgs e)
        {

            // cboProduct must have a selected item, because ToString is called on it.
            if (rboNormalOrder.Checked && cboProduct.SelectedItem.ToString() != "BO" && cboProduct.SelectedItem.ToString() != "CO")
            {
                if (e.KeyCode == Keys.OemQuestion)
                {
                    cboOrderType.Refresh();
                    cboOrderType.SelectedIndex = 1;
                }

                else if (e.KeyCode == Keys.OemPipe)
                {
                    cboOrderType.Refresh();
                    cboOrderType.SelectedIndex = 2;
                }

            }

            // Cover and normal are checked first, so the bracket and after-market branches run
            // only when neither is checked.
            if (rboCoverOrder.Checked || rboNormalOrder.Checked)
            {
                switch (e.KeyCode)
                {

                    case Keys.F1:
                    case Keys.Add:

                        // The side changes only while the buy/sell panel is enabled.
                        if (buysellPanel.Enabled)
                        {
                            rboBuy.Checked = true;
                        }
                        if (rboCoverOrder.Checked)
                        {
                            // For cover orders, changing side also resets the price to 0.
                            txtPrice.Text = "0";
                        }
                        break;
                    case Keys.F2:
                    case Keys.Subtract:
                        if (buysellPanel.Enabled)
                        {
                            rboSell.Checked = true;
                        }
                        if (rboCoverOrder.Checked)
                        {
                            txtPrice.Text = "0";
                        }
                        break;
                    // If both buttons are visible, Submit is clicked first and then Modify.
                    case Keys.Return:
                        if (btnSubmit.Visible)
                        {
                            btnSubmit.PerformClick();
                        }
                        if (btnModify.Visible)
                        {
                            btnModify.PerformClick();
                            break;
                        }
                        break;

                    case Keys.Escape:
                        Close();
                        break;

                }
            }
            else if (rboBracketOrder.Checked)
            {
                switch (e.KeyCode)
                {


                    case Keys.F3:
                        if (buysellPanel.Enabled)
                        {
                            rboBuy.Checked = true;
                        }
                        break;
                    case Keys.F4:
                        if (buysellPanel.Enabled)
                        {
                            rboSell.Checked = true;
                        }
                        break;
                    case Keys.Return:
                        if (btnSubmit.Visible)
                        {
                            btnSubmit.PerformClick();
                        }
                        if (btnModify.Visible)
                        {
                            btnModify.PerformClick();
                            break;
                        }
                        break;


                    case Keys.Escape:
                        Close();
                        break;
                }
            }
            else if (rboAfterMarketOrder.Checked)
            {
                switch (e.KeyCode)
                {


                   
                    case Keys.Return:
                        if (btnSubmit.Visible)
                        {
                            btnSubmit.PerformClick();
                        }
                        if (btnModify.Visible)
                        {
                            btnModify.PerformClick();
                            break;
                        }
                        break;


                    case Keys.Escape:
                        Close();
                        break;
                }
            }
        }

        /// <summary>
        /// Filters keys by toggling ReadOnly instead of setting Handled. Any key other than a
        /// digit, backspace (8) or '.' (46) makes the box read-only, so that character is not
        /// inserted. The box stays read-only until the next key press, which clears the flag first.
        /// </summary>
        private void txtBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            var v = sender as TextBox;
            if (v == null) return;
            v.ReadOnly = false;
            if (!(char.IsDigit(e.KeyChar) || e.KeyChar == 8 || e.KeyChar == 46))
                v.ReadOnly = true;
        }

        /// <summary>
        /// Combo boxes share this handler; entries are not limited to the list.
        /// </summary>
        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(sender is ComboBox)) return;

            AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Type-ahead for combo boxes. The typed prefix is the whole text when nothing is
        /// highlighted, otherwise the text before the highlight, plus the new character. For
        /// example, with items "ACC" and "ADANI", text "A" and key 'D', the prefix is "AD". That
        /// selects "ADANI" with "ANI" highlighted, so the next key overwrites it. Every
        /// non-backspace key is marked handled, so a character with no matching item is dropped.
        /// </summary>
        public void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            string str;
            if (e.KeyChar == 8)
            {
                // Backspace at or before the second position clears the whole text. Otherwise
                // backspace is left to default handling.
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                    return;
                }
            }
            else
            {
                // If the caret lies outside the text, the key is left unhandled.
                if (xcb.Text.Length < xcb.SelectionStart | xcb.SelectionStart < 0)
                {
                    return;
                }
                if (xcb.SelectionLength == 0)
                {
                    str = xcb.Text + e.KeyChar;
                }
                else
                {
                    str = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar;
                }
                int index = -1;
                index = xcb.FindString(str);
                if (index != -1)
                {
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = index;
                    // Placing the caret after the prefix and highlighting the rest lets the next
                    // typed key extend the prefix.
                    xcb.SelectionStart = str.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                    return;
                }
                else
                {
                    e.Handled = true;
                    ;
                }
            }
        }

        /// <summary>
        /// Unchecking clears the trailing ticks; the box is editable only while the check box is
        /// ticked.
        /// </summary>
        private void TrailingStopLossChkBox_CheckedChanged(object sender, EventArgs e)
        {
            if (!TrailingStopLossChkBox.Checked)
            {
                trailingTicksTextBox.Text = "";
            }
            trailingTicksTextBox.Enabled = TrailingStopLossChkBox.Checked;
        }

        /// <summary>
        /// Disclosed quantity is allowed only for exactly NSE, BSE, CDS or MCX with a non-IOC
        /// validity. In every other case it is reset to 0 and disabled. This test uses exact names,
        /// unlike the substring test in cboExng_SelectedIndexChanged.
        /// </summary>
        private void cboValidity_SelectedIndexChanged(object sender, EventArgs e)
        {

            string currentValue = cboExng.Text;
            if (currentValue == "NSE" || currentValue == "BSE" || currentValue == "CDS" || currentValue == "MCX")
            {
                if (!cboValidity.SelectedItem.Equals("IOC"))
                {
                    txtDiscQty.Enabled = true;
                }
                else
                {
                    txtDiscQty.Text = "0";
                    txtDiscQty.Enabled = false;
                }
            }
            else
            {
                txtDiscQty.Text = "0";
                txtDiscQty.Enabled = false;
            }
        }

        /// <summary>
        /// Up and Down step the price by one tick, LTickSize ÷ (Divisor × LMultiplier). With tick
        /// 5, divisor 100 and multiplier 1, the step is 0.05, so 100.00 goes to 100.05. ContractObj
        /// is first replaced by the entry in main.ContractDictionary, so the multiplier default
        /// below is written to that shared entry. Any exception, such as a null contract, a missing
        /// key or unparsable text, is swallowed and leaves the text unchanged.
        /// </summary>
        private void txtPrice_KeyDown(object sender, KeyEventArgs e)
        {
            var v = sender as TextBox;
            if (v == null) return;
            try
            {
                ContractObj = main.ContractDictionary[ContractObj.Exchange][ContractObj.Token];

                ContractObj.LMultiplier = ContractObj.LMultiplier > 0 ? ContractObj.LMultiplier : 1; //To work for market-depth cs.
                double val = Convert.ToDouble(v.Text.Trim());
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        val = val + (ContractObj.LTickSize / (ContractObj.Divisor * ContractObj.LMultiplier));
                        v.Text = val.ToString();
                        break;
                    case Keys.Down:
                        // Down stops once the price is no longer above zero.
                        if (val > 0)
                        {
                            val = val - (ContractObj.LTickSize / (ContractObj.Divisor * ContractObj.LMultiplier));
                        }
                        v.Text = val.ToString();
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Outside MCX, quantity snaps to lot multiples. With lot 50, Up turns 130 into 100 and
        /// then 150; Down turns 130 into 100 and 100 into 50. MCX steps by 1. Down does nothing
        /// once the quantity is 0. A zero lot size or non-numeric text throws inside the try, and
        /// the box is left unchanged.
        /// </summary>
        private void txtQty_KeyDown(object sender, KeyEventArgs e)
        {
            var v = sender as TextBox;
            if (v == null) return;
            try
            {
                int qty = Convert.ToInt32(v.Text);
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        if (!ContractObj.Exchange.Contains("MCX"))
                        {
                            if (qty % ContractObj.LLotSize  != 0)
                            {
                                qty = qty - (qty%ContractObj.LLotSize);
                            }
                            qty = qty + ContractObj.LLotSize;
                        }
                        else
                        {
                            qty = qty + 1;
                        }
                        break;
                    case Keys.Down:
                        if (!ContractObj.Exchange.Contains("MCX"))
                        {
                            if (qty > 0)
                            {
                                if (qty % ContractObj.LLotSize != 0)
                                {
                                    qty = qty - (qty % ContractObj.LLotSize);
                                }
                                else
                                {
                                    qty = qty - ContractObj.LLotSize;
                                }
                            }
                        }
                        else
                        {
                            if (qty > 0)
                            {
                                qty = qty - 1;
                            }
                        }
                        break;
                }
                v.Text = qty.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Mirrors the radio button into the in-memory user setting; nothing here calls Save.
        /// </summary>
        private void AbsoluteRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (AbsoluteSqOffRadioBtn.Checked)
            {
                Properties.Settings.Default.BOAbsSqOffRadioBtn = true;
            }
            else
            {
                Properties.Settings.Default.BOAbsSqOffRadioBtn = false;
            }

        }

        private void AbsoluteSLRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (AbsoluteSLRadioBtn.Checked)
            {
                Properties.Settings.Default.BOAbsSLRadioBtn = true;
            }
            else
            {
                Properties.Settings.Default.BOAbsSLRadioBtn = false;
            }

        }

        #endregion

        #region GenericLeave
        /// <summary>
        /// This tests Enabled, not Checked, so focus jumps to Submit whenever the bracket option is
        /// available.
        /// </summary>
        private void generic_leave(object sender, EventArgs e)
        {
            if (rboBracketOrder.Enabled)
                btnSubmit.Focus();
        }

        /// <summary>
        /// With disclosed quantity disabled, focus skips from price straight to the square-off box.
        /// </summary>
        private void txtPrice_Leave(object sender, EventArgs e)
        {
            if (rboBracketOrder.Enabled)
                if (txtDiscQty.Enabled == false)
                {
                    SquareOffTextBox.Focus();
                }
        }
        #endregion

        #region Bracket Order Radio Button
        /// <summary>
        /// Mirrors the radio state into the in-memory setting, like the absolute-price handlers.
        /// </summary>
        private void LTPSqOffRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (LTPSqOffRadioBtn.Checked)
            {
                Properties.Settings.Default.BOLTPSqOffRadioBtn = true;
            }
            else
            {
                Properties.Settings.Default.BOLTPSqOffRadioBtn = false;
            }
        }

        private void LTPSLRadioBtn_CheckedChanged(object sender, EventArgs e)
        {
            if (LTPSLRadioBtn.Checked)
            {
                Properties.Settings.Default.BOLTPSLRadioBtn = true;
            }
            else
            {
                Properties.Settings.Default.BOLTPSLRadioBtn = false;
            }
        }
        #endregion

        #region CO Specific Events

        private void txtCoTriggerPrice_Leave(object sender, EventArgs e)
        {
            btnSubmit.Focus();
        }

        /// <summary>
        /// Routes focus to the field that follows disclosed quantity for the checked order kind. If
        /// neither kind is checked, focus moves normally.
        /// </summary>
        private void txtDiscQty_Leave(object sender, EventArgs e)
        {
            if (rboCoverOrder.Checked)
                txtCoTriggerPrice.Focus();
            if (rboBracketOrder.Checked)
                SquareOffTextBox.Focus();
        }
        #endregion

        #region BO Specific Events
        /// <summary>
        /// Leaving order type always moves focus to quantity.
        /// </summary>
        private void cboOrderType_Leave(object sender, EventArgs e)
        {
            txtQty.Focus();
        }

        /// <summary>
        /// Only cover and bracket orders jump from validity to quantity.
        /// </summary>
        private void cboValidity_Leave(object sender, EventArgs e)
        {
            if (rboBracketOrder.Checked || rboCoverOrder.Checked)
                txtQty.Focus();
        }

        /// <summary>
        /// When trailing stop loss is checked, focus is left to move on to the trailing ticks box
        /// instead of Submit.
        /// </summary>
        private void StopLossTextBox_Leave(object sender, EventArgs e)
        {
            if (rboBracketOrder.Enabled)
                if (TrailingStopLossChkBox.Checked == false)
                {
                    btnSubmit.Focus();
                }
        }

        private void trailingTicksTextBox_Leave(object sender, EventArgs e)
        {
            if (rboBracketOrder.Enabled)
                btnSubmit.Focus();
        }

        /// <summary>
        /// Steps the trigger price exactly as txtPrice_KeyDown steps the price: one tick per key,
        /// the same reload of ContractObj, and swallowed errors.
        /// </summary>
        private void txtTriggerPrice_KeyDown(object sender, KeyEventArgs e)
        {
            var v = sender as TextBox;
            if (v == null) return;
            try
            {
                ContractObj = main.ContractDictionary[ContractObj.Exchange][ContractObj.Token];

                ContractObj.LMultiplier = ContractObj.LMultiplier > 0 ? ContractObj.LMultiplier : 1; //To work for market-depth cs.
                double val = Convert.ToDouble(v.Text.Trim());
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        val = val + (ContractObj.LTickSize / (ContractObj.Divisor * ContractObj.LMultiplier));
                        v.Text = val.ToString();
                        break;
                    case Keys.Down:
                        if (val > 0)
                        {
                            val = val - (ContractObj.LTickSize / (ContractObj.Divisor * ContractObj.LMultiplier));
                        }
                        v.Text = val.ToString();
                        break;
                }
            }
            catch
            {
            }
        }
        #endregion

        /// <summary>
        /// Shows charges for the current entry. A price of "0" or empty falls back to the last
        /// price divided by 10^LPrecision; for example, 1234500 with precision 2 gives 12345. The
        /// trading symbol is the alternate symbol when one is set. For BSE it is symbol-series
        /// instead. An empty product defaults to MIS. ContractObj must be set before this link is
        /// clicked.
        /// </summary>
        private void Charges_link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            string _price = txtPrice.Text;

            if (_price == "0" || string.IsNullOrEmpty(_price))
            {
                _price = Convert.ToString(m_ctlData.GetLastPriceAndVolume(ContractObj,true).Price / Math.Pow(10, ContractObj.LPrecision));
            }

            string tradingSymbol = ContractObj.StrTrdSymbol;
            if (!string.IsNullOrEmpty(ContractObj.AlternateTrdSymbol))
            {
                tradingSymbol = ContractObj.AlternateTrdSymbol;
            }
            
            string product = cboProduct.Text;
            if (string.IsNullOrEmpty(product))
            {
                product = "MIS";
            }   

            // This check reads ContractObj.Exchange, while the exchange passed to Brokerage is
            // read from cboExng.Text.
            if (ContractObj.Exchange == "BSE")
            {
                tradingSymbol = ContractObj.StrTrdSymbol + "-" + ContractObj.StrSeries;
            }
            api.Brokerage(UserProfile.LoginId, cboExng.Text, product, tradingSymbol,
                TransType, txtQty.Text, _price);
            frmChargesorder chargesorder = new frmChargesorder();
            chargesorder.Visible = true;
        }        
    }
}
