/*
 * Runs a snap-quote window for one contract. ShowSnapQuote looks up the contract from the exchange
 * and trading-symbol combos, moves the market-data subscription from the previous token to the new
 * one, resets the display through ClearSnapQuote and restarts timer1. Each tick of timer1_Tick
 * recomputes profit and loss from the fill totals and the latest price. Clicking a quantity cell
 * in either order-book grid opens the order form, prefilled for the opposite side at that price.
 * On load the form either uses the full layout and fills its combos from ContractData, or, when
 * Global.SnapQuoteResizeFlag is set, hides the original labels and shows a compact label set;
 * _prevSymbol and _prevExchange carry the last token between these steps.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using GALNOTIA.DataFeed;
using M4.Properties;
using GALNOTIA.Forms;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

using GALNOTIA;

namespace GALNOTIA.Forms
{
    public partial class frmSnapQuote : NForm
    {
        #region Functions

        /// <summary>
        /// Type-ahead for a combo box, called from a KeyPress handler. It predicts the text the key
        /// would produce, selects the first item that starts with it, and selects the rest of that
        /// item so the next key overwrites it. Handled is set on every path past the guards, so the
        /// combo never inserts the key itself, and a key that matches no item is simply swallowed.
        /// </summary>
        public void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            string comboString = "";
            int foundIndex;

            // Backspace (char 8) clears the whole text when the caret is at position 0 or 1.
            // Otherwise the key is left unhandled, so the combo deletes normally.
            if (e.KeyChar == 8)
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                    return;
                }
                return;
            }

            // Guards the Substring below against a caret position outside the current text.
            if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0)
            {
                return;
            }

            // With no selection the key is appended to the full text. With a selection, which is
            // usually the autocompleted tail, the text is cut at the caret first: text "RELIANCE"
            // with "IANCE" selected after typing "REL", plus key 'I', gives "RELI".
            if (xcb.SelectionLength == 0) comboString = xcb.Text + e.KeyChar.ToString();
            else comboString = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();

            foundIndex = -1;
            // ComboBox.FindString returns the first item that starts with the string, ignoring
            // case, or -1 when none does.
            foundIndex = xcb.FindString(comboString);

            if (foundIndex == -1)
            {
                e.Handled = true;
                return;
            }
            else
            {
                xcb.SelectedText = "";
                xcb.SelectedIndex = foundIndex;
                // The caret sits after the typed prefix and the rest of the matched item stays
                // selected, so further typing replaces the suggestion.
                xcb.SelectionStart = comboString.Length;
                xcb.SelectionLength = xcb.Text.Length;
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// A disposed instance counts as absent, so callers get null instead of a dead window.
        /// </summary>
        public static frmSnapQuote GetInstanceIfExisting()
        {
            if (_instance == null || _instance.IsDisposed)
            {
                return null;
            }
            return _instance;
        }

        /// <summary>
        /// Escape closes the window and hands focus back to _mCtlData. Return acts like pressing
        /// Show.
        /// </summary>
        private void frmOrder_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Escape:
                    Close(); _mCtlData.Focus();
                    break;

                case Keys.Return:
                    ShowBtn.PerformClick();
                    break;
            }
        }

        /// <summary>
        /// Stops the timer and empties _positionDictionary, which keeps timer1_Tick returning early
        /// until positions are added again. It then clears both book grids and restores the
        /// caption-only label texts.
        /// </summary>
        private void ClearSnapQuote()
        {
            timer1.Stop();
            _positionDictionary.Clear();
            BuySideOrderBookGridView.Rows.Clear();
            SellSideOrderBookGridView.Rows.Clear();
            OpenLabel.Text = "Open:";
            HighLabel.Text = "High";
            LowLabel.Text = "Low";
            CloseLabel.Text = "Close";
            LastTradedPriceLabel.Text = "LTP";
            LastTradedQtyLabel.Text = "LTQ";
            TotalAskQtyLabel.Text = "TSQ:";
            TotalBidQtyLabel.Text = "TBQ:";
            VolumeLabel.Text = "Volume:";
            PercentageChangeLabel.Text = "%Change:";
            UpperCktLimitLabel.Text = "Upper Ckt Limit:";
            LowerCktLimitLabel.Text = "Low Ckt limit";

            QtyLabel.Text = "Qty:";
            AvgBuyPriceLabel.Text = "Avg Buy Price";
            AvgSellPriceLabel.Text = "Avg Sell Price";
            MtmLabel.Text = "P&L:";

            LastOpenInterest = 0;
            lastTradeTimelbl.Text = "LTT";
            lastUpdatedTimelbl.Text = "LUT";
            OpnInterestLabel.Text = "OpenInterest: 0";
            percChangeOpnIntLabel.Text = "%Change Open Interest:  0";

            yrlyHighValueLabel.Text = "N.A.";
            yrlyLowValueLabel.Text = "N.A.";
        }


        private void ShowBtn_Click(object sender, EventArgs e)
        {
            ShowSnapQuote();
        }

        /// <summary>
        /// Resolves, subscribes and displays the contract named in the combos. The old feed is
        /// released before the new one is requested, and _prevSymbol/_prevExchange are then updated
        /// for the next call.
        /// </summary>
        private void ShowSnapQuote()
        {
            frmSnapQuote f = this;

            // With an empty symbol nothing is cleared or resubscribed, so the current quote stays
            // on screen.
            if (cboTrdSymbol.Text == null || cboTrdSymbol.Text.Trim() == "")
            {
                return;
            }

            ClearSnapQuote();
            string tradeSymbol = cboTrdSymbol.Text;
            string excg = cboExng.Text;


            Contract contractData = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(excg, tradeSymbol);
            Text = "SnapQuote: " + Global.ExchangeMap[contractData.Exchange] + ", " + tradeSymbol;
            f.ContractData = contractData;

            int oldToken;
            // The previous feed is released only when both values are recorded and the token
            // parses as an integer. A spread token with whitespace-separated parts fails to parse,
            // so spreads are neither released nor subscribed here.
            if (_prevSymbol != "" && _prevExchange != "" && Int32.TryParse(_prevSymbol, out oldToken))
            {
                List<Tuple<int, int>> technicalProviderInput = new List<Tuple<int, int>>();
                // The snap-quote feed is keyed by the pair of numeric exchange code and integer
                // token.
                technicalProviderInput.Add(new Tuple<int, int>(Global.ExchangeCodeMap[_prevExchange], Convert.ToInt32(oldToken)));
                api.Broadcaster.MarketDataSource.UnSubSnapQuoteFeed(technicalProviderInput);
                _mCtlData.UnsubscribeScrip(_mCtlData.ReturnContractGivenExchangeAndToken(_prevExchange, _prevSymbol));
            }
            int newToken;
            // subscribe for new token
            if (contractData.StrSeries != "INDEX" && Int32.TryParse(contractData.Token, out newToken))
            {
                List<Tuple<int, int>> technicalProviderInput = new List<Tuple<int, int>>();
                technicalProviderInput.Add(new Tuple<int, int>(Global.ExchangeCodeMap[contractData.Exchange], Convert.ToInt32(contractData.Token)));
                api.Broadcaster.MarketDataSource.SubscribeSnapQuoteFeed(technicalProviderInput);
                _mCtlData.SubscribeScrip(contractData);
            }
            // These are recorded whether or not a subscription was made, so the next call knows
            // which token to try to release.
            _prevSymbol = contractData.Token;
            _prevExchange = contractData.Exchange;
            // Ticks do nothing until _positionDictionary holds entries.
            timer1.Start();
        }

        #endregion

        /// <summary>
        /// Sell-side book: column 0 holds the price and column 1 the quantity. Clicking a quantity
        /// in an ask row opens a BUY order, RowIndex &gt;= 0 excludes the header row, and spread
        /// contracts are ignored.
        /// </summary>
        private void SellSideOrderBookGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >=0)
            {
                if (ContractData == null) return;
                int quantity = 1;
                var price = SellSideOrderBookGridView.Rows[e.RowIndex].Cells[0].Value;
                if (ContractData.MarketType != "SPREAD")
                {
                    frmOrder xfrmOrder = frmOrder.GetInstance(_mCtlData,_main);

                    // When DefaultQty is off, the form is first opened with the AskSize of the row
                    // currently selected in _mCtlData.dgvPrices. txtQty is then overwritten with
                    // the clicked book quantity, so the clicked quantity is what the user sees.
                    // When DefaultQty is on, the quantity is 1.
                    if (_main.AppSettings.OrderSettings.DefaultQty == false)
                    {
                        quantity = Convert.ToInt32(SellSideOrderBookGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        xfrmOrder.FrmNewOrder(ContractData, "BUY", Convert.ToInt32(_mCtlData.dgvPrices.Rows[_mCtlData.dgvPrices.CurrentCell.RowIndex].Cells["AskSize"].Value) ,"CNC", false);
                        xfrmOrder.txtQty.Text = Convert.ToString(quantity);
                    }
                    else
                    {
                        xfrmOrder.FrmNewOrder(ContractData, "BUY", quantity,"CNC", false);
                    }
                    // The price is written after FrmNewOrder so it replaces whatever that call put
                    // there. The type is then forced to LIMIT because a book price has been
                    // supplied.
                    xfrmOrder.txtPrice.Text = Convert.ToString(price);

                    xfrmOrder.FocusOrderForm();
                    xfrmOrder.cboOrderType.SelectedItem = "LIMIT";
                    xfrmOrder.Activate();
                }
            }
        }

        /// <summary>
        /// Buy-side book, mirrored: the price is in column 2 and the quantity in column 1. A click
        /// opens a SELL order, seeded from BidSize when DefaultQty is off.
        /// </summary>
        private void BuySideOrderBookGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                var price = BuySideOrderBookGridView.Rows[e.RowIndex].Cells[2].Value;
                if (ContractData.MarketType != "SPREAD")
                {
                    var xfrmOrder = frmOrder.GetInstance(_mCtlData, _main);
                    if (_main.AppSettings.OrderSettings.DefaultQty == false)
                    {
                        var quantity = Convert.ToInt32(BuySideOrderBookGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                        xfrmOrder.FrmNewOrder(ContractData, "SELL", Convert.ToInt32(_mCtlData.dgvPrices.Rows[_mCtlData.dgvPrices.CurrentCell.RowIndex].Cells["BidSize"].Value),"CNC", false);
                        xfrmOrder.txtQty.Text = Convert.ToString(quantity);
                    }
                    else
                    {
                        xfrmOrder.FrmNewOrder(ContractData, "SELL", 1,"CNC", false);
                    }
                    xfrmOrder.txtPrice.Text = Convert.ToString(price);
                    xfrmOrder.FocusOrderForm();
                    xfrmOrder.cboOrderType.SelectedItem = "LIMIT";
                    xfrmOrder.Activate();
                }
            }
        }


        /// <summary>
        /// Recomputes P&amp;L only while positions and a contract exist.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (_positionDictionary == null || _positionDictionary.Count < 1) return;
            if (ContractData == null) return;
            string token = ContractData.StrTrdSymbol;
            var priceUpdate = _mCtlData.GetLastPriceAndVolume(ContractData);
            // Price scaling: LPrecision 4 uses divisor 10000 and four decimals, and every other
            // contract uses divisor 100 and two.
            if (ContractData.LPrecision == 4)
            {
                priceUpdate.Divisor = 10000;
                priceUpdate.Precision = 4;
                priceUpdate.DivFormat = "{0:0.0000}";
            }
            else
            {
                priceUpdate.Divisor = 100;
                priceUpdate.Precision = 2;
                priceUpdate.DivFormat = "{0:0.00}";
            }

            // Checks for MCX Exchange
            var ltp = System.Math.Round(priceUpdate.Price / priceUpdate.Divisor, priceUpdate.Precision);
            // P&L is the scaled realised cash flow (sell amount minus buy amount) plus net open
            // quantity times multiplier times LTP. With buy 100000 and sell 44000 at divisor 100,
            // the cash part is -560. A net quantity of 6 at multiplier 1 and LTP 95 adds 570,
            // giving 10.
            double mtm = 0.0;
            if (ContractData.Exchange.Contains("MCX"))
            {
                // MCX contracts also scale the open part by the symbol's LotSizeRatio. If the
                // symbol has no entry in mcxRatios, mtm stays 0.0.
                if (_mCtlData.mcxRatios.ContainsKey(ContractData.StrSymbolName))
                {
                    mtm = System.Math.Round((_totalFillSellAmt - _totalFillBuyAmt) / priceUpdate.Divisor, priceUpdate.Precision) +
                      ((_totalFillBuyQty - _totalFillSellQty) * ContractData.LMultiplier * ltp * _mCtlData.mcxRatios[ContractData.StrSymbolName].LotSizeRatio);
                }
            }
            else
            {
                mtm = System.Math.Round((_totalFillSellAmt - _totalFillBuyAmt) / priceUpdate.Divisor, priceUpdate.Precision) +
                      ((_totalFillBuyQty - _totalFillSellQty) * ContractData.LMultiplier * ltp);
            }

            // Writes to the label set that load made visible: MTMlbl in the compact layout,
            // MtmLabel otherwise. "N4" shows four decimals with group separators, and zero shows
            // in Tomato like a loss.
            if (Global.SnapQuoteResizeFlag)
            {
                MTMlbl.Text = "P&L:  " + mtm.ToString("N4");
                MTMlbl.ForeColor = mtm > 0 ? Color.LimeGreen : Color.Tomato;
            }
            else
            {
                MtmLabel.Text = "P&L:  " + mtm.ToString("N4");
                MtmLabel.ForeColor = mtm > 0 ? Color.LimeGreen : Color.Tomato;
            }
        }
        private void frmSnapQuote_Load(object sender, EventArgs e)
        {
            // Full layout: a saved size wins, otherwise 905x250.
            if (Global.SnapQuoteResizeFlag == false)
            {
                if (Settings.Default.SnapQuoteSize.IsEmpty)
                {
                    Size = new Size(905, 250);
                }
                else
                {
                    Size = Settings.Default.SnapQuoteSize;
                }


                if (ContractData != null)
                {
                    cboExng.Text = Global.ExchangeMap[ContractData.Exchange];
                    // A token with whitespace-separated parts is treated as a spread.
                    cboNormOrSpread.Text = ContractData.Token.Split().Count() > 1 ? "SPREAD" : "NORMAL";
                    string instrument = ContractData.StrSeries.Trim() == "" ? ContractData.StrSeries : ContractData.StrSeries;
                    ContractData.StrSeries = instrument;
                    cboInstName.Text = ContractData.StrSeries;
                    cboSymbol.Text = ContractData.StrSymbolName;

                    // These defaults keep later arithmetic usable. An LMultiplier of 0 would make
                    // the open-position part of P&L always zero.
                    if (ContractData.Divisor <= 0)
                        ContractData.Divisor = 100;
                    if (ContractData.LMultiplier <= 0)
                        ContractData.LMultiplier = 1;

                    // Only futures and options fill the expiry combo.
                    if (ContractData.StrSeries.StartsWith("FUT") || ContractData.StrSeries.StartsWith("OPT"))
                    {
                        string expiry = ContractData.StrSeries == "EQ" ? "EQ" : ContractData.StrExpiryDate;
                        cboExpiry.Text = expiry;
                    }
                    // Options also fill strike and type. The strike is formatted with the
                    // invariant culture so the decimal separator is always '.'.
                    if (ContractData.StrSeries.StartsWith("OPT"))
                    {
                        var strike = ContractData.StrikePrice;
                        var strOptionType = ContractData.StrOptionType;
                        cboStrike.Text = strike.ToString(CultureInfo.InvariantCulture);
                        cboType.Text = strOptionType;
                    }
                    // Recorded so the first Show click releases this contract's feed before
                    // subscribing the next one.
                    _prevSymbol = ContractData.Token;
                    _prevExchange = ContractData.Exchange;
                }
            }
            else
            {
                // In the compact layout the combos are not filled and _prevSymbol is not set here.
                DisableOldControls();
                EnableNewControls();
            }
        }

        /// <summary>
        /// Compact layout. The limits are set before Size, so a saved size outside 380–400 by
        /// 275–330 is pulled into range. The two book grids sit side by side, and the symbol panel
        /// and Show button are hidden.
        /// </summary>
        private void DisableOldControls()
        {
            MaximumSize = new Size(400, 330);
            MinimumSize = new System.Drawing.Size(380, 275);
            if (Settings.Default.SnapQuoteSize.IsEmpty)
            {
                Size = new Size(380, 320);
            }
            else
            {
                Size = Settings.Default.SnapQuoteSize;
            }
            // The panel fills the form from its top-left corner, with the same limits as the form.
            nuiPanel1.Location = new Point(0, 0);
            nuiPanel1.MaximumSize = new Size(400, 330);
            nuiPanel1.MinimumSize = new Size(380, 275);
            nuiPanel1.Size = new Size(378, 282);

            // The buy grid takes the left half and the sell grid the right, each 187 wide and
            // starting at 0 and 186.
            BuySideOrderBookGridView.Location = new Point(0, 79);
            BuySideOrderBookGridView.Size = new Size(187, 148);

            SellSideOrderBookGridView.Location = new Point(186, 79);
            SellSideOrderBookGridView.Size = new Size(187, 148);

            // The total bid and ask quantity labels sit under their grids, the bid on the left and
            // the ask on the right.
            TotalBidQtyLabel.Location = new Point(38, 224);
            TotalAskQtyLabel.Location = new Point(225, 224);
            symPanel.Visible = false;
            ShowBtn.Visible = false;

            // Every label in the full layout, captions and values alike, is hidden. The compact
            // labels shown by EnableNewControls replace them.
            OpenLabel.Visible = false;
            openValueLabel.Visible = false;
            LastTradedPriceLabel.Visible = false;
            ltpValueLabel.Visible = false;
            VolumeLabel.Visible = false;
            volValueLabel.Visible = false;


            HighLabel.Visible = false;
            highValueLabel.Visible = false;
            LastTradedQtyLabel.Visible = false;
            ltqValueLabel.Visible = false;
            PercentageChangeLabel.Visible = false;
            percChangeValueLabel.Visible = false;


            LowLabel.Visible = false;
            lowValueLabel.Visible = false;
            AvgTradePriceLabel.Visible = false;
            AtpValuetxt.Visible = false;
            LowerCktLimitLabel.Visible = false;
            lowCktLimitValueLabel.Visible = false;

            CloseLabel.Visible = false;
            closeValueLabel.Visible = false;
            UpperCktLimitLabel.Visible = false;
            upperCktValueLabel.Visible = false;
            yearHighlbl.Visible = false;
            yrlyHighValueLabel.Visible = false;
            lastTradeTimelbl.Visible = false;

            QtyLabel.Visible = false;

            yearLowlbl.Visible = false;
            yrlyLowValueLabel.Visible = false;
            lastUpdatedTimelbl.Visible = false;
            MtmLabel.Visible = false;
            AvgBuyPriceLabel.Visible = false;
            AvgSellPriceLabel.Visible = false;

            OpnInterestLabel.Visible = false;
            percChangeOpnIntLabel.Visible = false;
        }

        /// <summary>
        /// Shows the compact label set and gives each label a short caption.
        /// </summary>
        private void EnableNewControls()
        {
            Vollbl.Visible = true;
            Lowlbl.Visible = true;
            Openlbl.Visible = true;
            Qtylbl.Visible = true;
            YrLlbl.Visible = true;
            YrHlbl.Visible = true;
            LCktlbl.Visible = true;
            UCktlbl.Visible = true;
            Atplbl.Visible = true;
            Ltqlbl.Visible = true;
            Ltplbl.Visible = true;
            PerChangelbl.Visible = true;
            Closelbl.Visible = true;
            Highlbl.Visible = true;
            PerChngOpnIntlbl.Visible = true;
            OpnIntlbl.Visible = true;
            LUTlbl.Visible = true;
            LTTlbl.Visible = true;
            AvgSellPricelbl.Visible = true;
            AvgBuyPricelbl.Visible = true;
            MTMlbl.Visible = true;

            // The P&L caption here is the one timer1_Tick overwrites with a value in the compact
            // layout.
            MTMlbl.Text = "P&L: ";
            Qtylbl.Text = "Qty: ";
            AvgSellPricelbl.Text = "Avg(S)Price: ";
            AvgBuyPricelbl.Text = "Avg(B)Price: ";

            OpnIntlbl.Text = "(O) Int";
            PerChngOpnIntlbl.Text = "% Ch(O)Int";
            LTTlbl.Text = "LTT: ";
            LUTlbl.Text = "LUT: ";
            Highlbl.Text = "High: ";
            Vollbl.Text = "Vol: ";

            Lowlbl.Text = "Low: ";
            Openlbl.Text = "Open: ";

            YrLlbl.Text = "Yr (H): ";

            YrHlbl.Text = "Yr (L): ";
            LCktlbl.Text = "LO CKT: ";

            UCktlbl.Text = "UP CKT: ";
            Atplbl.Text = "ATP: ";

            Ltqlbl.Text = "LTQ: ";
            Ltplbl.Text = "LTP: ";

            PerChangelbl.Text = "%Change: ";

            Closelbl.Text = "Close: ";
        }
    }
}
