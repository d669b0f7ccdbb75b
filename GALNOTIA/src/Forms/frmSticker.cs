/*
 * Runs a single-instance order ticket whose combo boxes narrow the choice in steps: exchange, then
 * instrument, then symbol, then expiry and strike for derivatives. Each combo's
 * SelectedIndexChanged handler clears and refills the boxes below it. Instrument and symbol lists
 * are cached per exchange and per exchange-instrument pair, so each list is built once for the
 * form's lifetime. The lists come from ctlData's (InstName, Symbols, Expiry, Strike, TrdSymbols,
 * keyed by exchange, "NORMAL", instrument, symbol and expiry). Choosing a trading symbol keeps its
 * contract and asks the feed for its prices. A 500 ms timer polls ctlData for that contract and
 * writes scaled ask and bid prices onto the buy and sell buttons. PlaceOrder uses the same contract
 * and last price to check the quantity against the lot size, asks for confirmation and on Yes
 * places a regular order.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using GALNOTIA.DataFeed;
using Ray;
using PriceUpdate = GALNOTIA.ctlData.PriceUpdate;

namespace GALNOTIA.Forms
{
    public partial class frmSticker : Nevron.UI.WinForm.Controls.NForm
    {
        #region BBDemo2.0 Methods

        readonly ctlData _mCtlData;
        /// <summary>
        /// Records which lists are already built, keyed "INST_" plus exchange or "SYM_" plus
        /// exchange, "_" and instrument; the handlers test only whether a key is present, never its
        /// bool value.
        /// </summary>
        readonly Dictionary<string, bool> _enabled = new Dictionary<string, bool>();
        /// <summary>
        /// Instrument arrays keyed by exchange text, added the first time that exchange is chosen.
        /// </summary>
        readonly Dictionary<string, object[]> _instName = new Dictionary<string, object[]>();
        /// <summary>
        /// Symbol arrays keyed by exchange and instrument joined with "_", the same key that
        /// follows "SYM_" in _enabled.
        /// </summary>
        readonly Dictionary<string, object[]> _symbols = new Dictionary<string, object[]>();
        /// <summary>
        /// Backing field for Instance, so at most one undisposed sticker exists.
        /// </summary>
        static frmSticker _instance;
        private frmMain _main;
        private Contract _contract;
        private PriceUpdate _priceUpdate;

        /// <summary>
        /// Private so that callers go through Instance. The timer starts here, but its ticks do
        /// nothing until a contract and a trading symbol are set. Closing gives up the feed of the
        /// chosen contract.
        /// </summary>
        private frmSticker(ctlData ctlData, frmMain main)
        {
            InitializeComponent();
            _mCtlData = ctlData;
            _main = main;
            // Makes "Limit", the first designer item, the default order type.
            cboProduct.SelectedIndex = 0;
            timer1.Start();
            FormClosed += (s, e) => _mCtlData.UnsubscribeScrip(_contract);

            // Copies the exchanges from ctlData's own exchange combo and skips duplicates, so each
            // exchange appears once.
            foreach (string exg in _mCtlData.cboExng.Items)
            {
                if (!cboExng.Items.Contains(exg))
                {
                    cboExng.Items.Add(exg);
                }
            }
        }

        /// <summary>
        /// Builds a new sticker only when none exists or the last one was closed and disposed;
        /// otherwise ctlData and main are ignored and the first instance's values stay.
        /// </summary>
        public static frmSticker Instance(ctlData ctlData, frmMain main)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new frmSticker(ctlData, main);
            }
            return _instance;
        }

        /// <summary>
        /// Only the exchange is taken from the contract; setting it raises
        /// cboExng_SelectedIndexChanged, which rebuilds the instrument list.
        /// </summary>
        public void SetContract(Contract contract)
        {
            cboExng.SelectedItem = contract.Exchange;
        }
        
        private void PopulateStrikePrice()
        {
            // With no symbol chosen, returns before anything is cleared, so the strike list keeps
            // its old entries.
            if (cboSymbol.Text == "")
                return;
            var isCommodityExg = cboExng.Text == "cde_fo";
            cboStrike.SelectedIndex = -1;
            cboStrike.Items.Clear();
            
            var i = 0;
            List<double> strikePrice = new List<double>();
            object[] items = new object[100000];
            List<string> strikes;
            if (ctlData.Strike.TryGetValue(cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text, out strikes))
                foreach (var strike in strikes) items[i++] = strike;
            
            Array.Resize(ref items, i);
            cboStrike.Items.AddRange(items);
            if (cboStrike.Items.Count > 0) cboStrike.SelectedIndex = 0;
        }

        private void PopulateExpiry()
        {
            if (cboSymbol.Text == "") return;
            cboExpiry.SelectedIndex = -1;
            cboExpiry.Items.Clear();
            
            var univdate = new List<string>();
            object[] items = new object[100];
            int i = 0;

            var month = DateTime.Now.ToString("MMMyyyy");
            string nearestExp = "";
            // ctlData keeps each expiry list in date order, so the first is the nearest.
            if (ctlData.Expiry.TryGetValue(cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text, out univdate))
                foreach (var expiry in univdate) items[i++] = expiry;
            if (i > 0) nearestExp = univdate[0];

            Array.Resize(ref items, i);
            cboExpiry.Items.AddRange(items);
            if (cboExpiry.Items.Count > 0)
                cboExpiry.SelectedItem = nearestExp;

        }

        /// <summary>
        /// Resets every field below the exchange: instrument and symbol are enabled and deselected,
        /// type goes back to index 0 ("X"), and strike and expiry are disabled until an instrument
        /// enables them again.
        /// </summary>
        private void PopulateInstrumentComboboxBasedOnExchange()
        {
            cboInstName.Enabled = true;
            cboInstName.SelectedIndex = -1;
            cboSymbol.Enabled = true;
            cboSymbol.SelectedIndex = -1;
            cboType.Enabled = false;
            cboType.SelectedIndex = 0;
            cboStrike.Enabled = false;
            cboStrike.SelectedIndex = -1;
            cboExpiry.Enabled = false;
            cboExpiry.SelectedIndex = -1;

            // Builds the list only on the first visit to this exchange; later visits reuse
            // _instName, so the list is not rebuilt while the form lives.
            if (!_enabled.ContainsKey("INST_" + cboExng.Text))
            {
                _enabled.Add("INST_" + cboExng.Text, true);
                var instruments = new List<string>();
                object[] items = new object[100];

                var i = 0;
                var isCommodity = cboExng.Text.Contains("cm");
                if (ctlData.InstName.TryGetValue(cboExng.Text + "_NORMAL", out instruments))
                    foreach (var instrument in instruments) items[i++] = instrument;

                Array.Resize(ref items, i);
                _instName.Add(cboExng.Text, items);
            }

            // Dependent lists are emptied so that no entry from the previous exchange survives.
            cboInstName.Items.Clear();
            cboSymbol.Items.Clear();
            cboStrike.Items.Clear();
            cboExpiry.Items.Clear();
            
            
            cboInstName.Items.AddRange(_instName[cboExng.Text]);
            
            // Selecting an instrument fires cboInstName_SelectedIndexChanged, which loads the
            // symbols. On the cash exchanges, NSE and BSE, "EQ" is then chosen over the first
            // sorted item.
            if (cboInstName.Items.Count > 0) cboInstName.SelectedIndex = 0;
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
            {
                cboInstName.SelectedItem = "EQ";
            }
        }


        #endregion

        #region Event Handlers

        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateInstrumentComboboxBasedOnExchange();
        }

        /// <summary>
        /// Names that start with OPT or contain IO or SO enable strike, type and expiry. Names that
        /// start with FUT or contain IF or SF enable expiry only. Any other name keeps the state
        /// set by the exchange reset. Options are tested first, so a name matching both patterns is
        /// treated as an option.
        /// </summary>
        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!_enabled.ContainsKey("SYM_" + cboExng.Text + "_" + cboInstName.Text))
            {
                _enabled.Add("SYM_" + cboExng.Text + "_" + cboInstName.Text, true);
                var symbols = new List<string>();
                object[] items = new object[100000];

                var i = 0;
                if (ctlData.Symbols.TryGetValue(cboExng.Text + "_NORMAL_" + cboInstName.Text, out symbols))
                    foreach (var symbol in symbols) items[i++] = symbol;

                Array.Resize(ref items, i);
                _symbols.Add(cboExng.Text + "_" + cboInstName.Text, items);
            }
            cboSymbol.Items.Clear();
            cboSymbol.Items.AddRange(_symbols[cboExng.Text + "_" + cboInstName.Text]);

            if (cboInstName.Text.StartsWith("OPT") || cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                cboStrike.Enabled = true;
                cboType.Enabled = true;
                cboExpiry.Enabled = true;
            }
            else if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = true;
            }
            
            
        }

        /// <summary>
        /// Lists the instrument's and symbol's trading symbols whose contracts also have the chosen
        /// expiry, strike and type where those boxes are enabled ("X" takes calls and puts).
        /// </summary>
        private void FillTrdSymbolComboBox()
        {
            cboTrdSymbol.Items.Clear();
            List<string> trdSymbols;
            Dictionary<string, Contract> contracts;
            if (ctlData.TrdSymbols.TryGetValue(cboExng.Text + "_NORMAL_" + cboInstName.Text + "_" + cboSymbol.Text, out trdSymbols)
                && _main.ContractDictionary.TryGetValue(cboExng.Text, out contracts))
            {
                // One pass over the exchange's contracts, not a look-up per trading symbol.
                var chosen = new HashSet<string>(contracts.Values.Where(c => (!cboExpiry.Enabled || c.StrExpiryDate == cboExpiry.Text) && (!cboStrike.Enabled || c.StrikePrice == cboStrike.Text)
                    && (!cboType.Enabled || cboType.Text == "X" || (c.StrOptionType ?? "").StartsWith(cboType.Text))).Select(c => c.StrTrdSymbol));
                cboTrdSymbol.Items.AddRange(trdSymbols.Where(chosen.Contains).ToArray<object>());
            }
            if (cboTrdSymbol.Items.Count > 0) cboTrdSymbol.SelectedIndex = 0;
        }

        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            
            // Every futures or options instrument loads expiries, only options also load strikes,
            // and the cash exchanges, NSE and BSE, go straight to the trading-symbol list.
            if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.StartsWith("OPT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF")||cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                PopulateExpiry();
                
            }
            if (cboInstName.Text.StartsWith("OPT") || cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                PopulateStrikePrice();
            }
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
            {
                FillTrdSymbolComboBox();
            }
        }

        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // Tests for an exact "IF" or "SF", unlike the Contains tests elsewhere, so only those
            // names or FUT-prefixed ones refresh trading symbols when the expiry changes; for the
            // others the strikes of that expiry are listed, and choosing one lists the trading symbols.
            if (cboInstName.Text == "IF" || cboInstName.Text == "SF" || cboInstName.Text.StartsWith("FUT"))
            {
                FillTrdSymbolComboBox();
            }
            else PopulateStrikePrice();
        }

        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboTrdSymbol.Items.Clear();
            try
            {
                var strike = Convert.ToDouble(cboStrike.Text);
                FillTrdSymbolComboBox();
            }
            catch
            {
            }
            if (cboTrdSymbol.Items.Count > 0) cboTrdSymbol.SelectedIndex = 0;
            cboType.SelectedItem = cboType.Text;
        }

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboTrdSymbol.Items.Clear();
            try
            {
                // Same conversion as in the strike handler, with the same swallowed failure on a
                // blank strike.
                var strike = Convert.ToDouble(cboStrike.Text);
                FillTrdSymbolComboBox();
            }
            catch
            {
            }
            if (cboTrdSymbol.Items.Count > 0) cboTrdSymbol.SelectedIndex = 0;
            cboType.SelectedItem = cboType.Text;
        }

        #endregion

        /// <summary>
        /// buysell is "B" or "S", passed in by the button handlers. The quantity must parse as an
        /// int and be a whole number of lots: with a lot size of 50, 120 gives multilot 2 and a
        /// remainder of 20 and is rejected, while 100 leaves 0 and passes. Any exception in the try
        /// (such as no contract chosen) shows the integer message and refocuses the quantity box. On
        /// Yes the order goes out as the order window's Submit sends a regular order: validity DAY and
        /// the product the order window defaults to.
        /// </summary>
        private void PlaceOrder(string buysell)
        {
            string orderType = "L";
            int qty = 0;
            string uid = UserProfile.LoginId;
            
            try
            {
                qty = Convert.ToInt32(quantityTb.Text);
                var multilot = qty / _contract.LLotSize;
                if (qty - (multilot * _contract.LLotSize) > 0)
                {
                    MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " + _contract.LLotSize, "Order Sticker");
                    quantityTb.SelectAll();
                    quantityTb.Focus();
                    return;
                }
            }
            catch (Exception )
            {
                MessageBox.Show("Quantity should be a valid integer");
                quantityTb.SelectAll();
                quantityTb.Focus();
                return;
            }
            // Product text other than "Limit" or "Market" keeps the "L" default.
            switch (cboProduct.Text)
            {
                case "Limit": orderType = "L";
                    break;
                case "Market": orderType = "MKT";
                    break;

            }

            double lmt = 0;
            if (orderType == "L")
            {
                // A limit buy takes the ask and a limit sell takes the bid, from the last timer
                // tick.
                lmt = Math.Round((buysell == "B" ? _priceUpdate.Ask : _priceUpdate.Bid) / _priceUpdate.Divisor, _priceUpdate.Precision);
            }
            if (MessageBox.Show("Place " + cboProduct.Text + " order with quantity = " + qty
                                , "Order Sticket", MessageBoxButtons.YesNo) != DialogResult.Yes)
                return;
            var product = _contract.Exchange == "NSE" || _contract.Exchange == "BSE"
                ? new[] { "CNC", "MIS", "NRML" }[_main.AppSettings.OrderSettings.ProducttypeCM]
                : new[] { "NRML", "MIS" }[_main.AppSettings.OrderSettings.ProducttypeFO];
            RayApi.Instance(Global.data_server, Global.feed_server).PlaceOrder(_contract.Exchange, "DAY", buysell == "B" ? "BUY" : "SELL",
                orderType == "L" ? "LIMIT" : "MARKET", qty, 0, Convert.ToInt32(_contract.Token), 0m, product, Convert.ToDecimal(lmt), "web");
        }
        private void buyButton_Click(object sender, EventArgs e)
        {
            PlaceOrder("B");
        }

        private void sellButton_Click(object sender, EventArgs e)
        {
            PlaceOrder("S");
        }

        private void cboTrdSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // label1 echoes the chosen trading symbol; its contract is kept for prices and orders,
            // and its prices are asked of the feed (as the snap quote does) until another is chosen.
            label1.Text = cboTrdSymbol.Text;
            _mCtlData.UnsubscribeScrip(_contract);
            _contract = _mCtlData.ReturnContractGivenExcgAndTrdSymbol(cboExng.Text, cboTrdSymbol.Text);
            _mCtlData.SubscribeScrip(_contract);
            buyButton.Text = sellButton.Text = "";

        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Polls only while a contract is set, the form is visible and a trading symbol is
            // chosen, so a hidden sticker makes no feed calls.
            if (_contract==null || !Visible || cboTrdSymbol.Text == "")
                return;
            _priceUpdate = _mCtlData.GetLastPriceAndVolume(_contract);
            // Prices are scaled before display: an ask of 12345 with divisor 100 and precision 2
            // becomes 123.45 and is then formatted by DivFormat. Without a format, the button
            // texts stay as they were.
            if (_priceUpdate.DivFormat != null)
            {
                buyButton.Text = string.Format(_priceUpdate.DivFormat, Math.Round((_priceUpdate.Ask / _priceUpdate.Divisor), _priceUpdate.Precision));
                sellButton.Text = string.Format(_priceUpdate.DivFormat, Math.Round((_priceUpdate.Bid / _priceUpdate.Divisor), _priceUpdate.Precision));
            }
        }
    }
}
