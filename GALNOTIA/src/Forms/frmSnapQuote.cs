/*
 * Shows a snap-quote window for one contract. The constructor attaches three data-feed events,
 * replays the latest cached market data and order-book snapshot through the same handlers, and
 * subscribes the contract to the snap-quote feed. Feed callbacks are re-posted to the UI thread
 * before they touch controls. Order-book updates are folded into a per-symbol PriceUpdate cache,
 * trade fills update buy and sell averages held by the main form, and position values combine fill
 * totals with the latest price to give quantity, average-price and P&L labels. A chain of combo
 * boxes narrows the choice to one trading symbol through underscore-joined keys into
 * DDFDataManager lookup tables.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Controls;
using PriceUpdate = GALNOTIA.ctlData.PriceUpdate;

namespace GALNOTIA.Forms
{

    public partial class frmSnapQuote :  NForm
    {
        /// <summary>
        /// Set once by the constructor. The handlers return early when it is null. Price lookups,
        /// scrip subscription, the exchange list and MCX lot ratios all come from here.
        /// </summary>
        private readonly ctlData _mCtlData;
        /// <summary>
        /// Static, so each newly constructed form overwrites it; it holds the most recent instance
        /// only.
        /// </summary>
        private static frmSnapQuote _instance;
        public double LastOpenInterest = 0d;
        /// <summary>
        /// Static and shared by every instance; each constructor replaces it with the main form
        /// passed in. The contract dictionary, the data API and the shared average-price list are
        /// all reached through it.
        /// </summary>
        private static frmMain _main;
        /// <summary>
        /// Fill totals read by ShowSnapQuotePositionValue, which zeroes all four before use.
        /// Amounts are divided there by Divisor and the lot multiplier to turn them into prices.
        /// </summary>
        private double _totalFillBuyQty;
        private double _totalFillSellQty;
        private double _totalFillBuyAmt;
        private double _totalFillSellAmt;
        private string lasttime;
        private string lastupdtime;
        private string lastchange;

        private IContainer components;
        private NButton ShowBtn;
        private DataGridViewButtonColumn dataGridViewButtonColumn1;
        private DataGridViewButtonColumn dataGridViewButtonColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private NUIPanel nuiPanel1;
        internal NRichTextLabel percChangeOpnIntLabel;
        internal NRichTextLabel OpnInterestLabel;
        internal NRichTextLabel yearLowlbl;
        internal NRichTextLabel yearHighlbl;
        internal NRichTextLabel lastUpdatedTimelbl;
        internal NRichTextLabel lastTradeTimelbl;
        internal NRichTextLabel TotalBidQtyLabel;
        internal NRichTextLabel LastTradedPriceLabel;
        internal NRichTextLabel LastTradedQtyLabel;
        internal NRichTextLabel PercentageChangeLabel;
        internal NRichTextLabel UpperCktLimitLabel;
        internal NRichTextLabel LowerCktLimitLabel;
        internal NRichTextLabel VolumeLabel;
        internal NRichTextLabel CloseLabel;
        internal NRichTextLabel LowLabel;
        internal NRichTextLabel HighLabel;
        internal NRichTextLabel OpenLabel;
        public NRichTextLabel TotalAskQtyLabel;
        internal NRichTextLabel highValueLabel;
        internal NRichTextLabel openValueLabel;
        internal NRichTextLabel closeValueLabel;
        internal NRichTextLabel lowValueLabel;
        internal NRichTextLabel yrlyLowValueLabel;
        internal NRichTextLabel yrlyHighValueLabel;
        internal NRichTextLabel ltqValueLabel;
        internal NRichTextLabel ltpValueLabel;
        internal NRichTextLabel upperCktValueLabel;
        internal NRichTextLabel lowCktLimitValueLabel;
        internal NRichTextLabel percChangeValueLabel;
        internal NRichTextLabel volValueLabel;
        private System.Windows.Forms.Timer timer1;
        private Label MtmLabel;
        private Label AvgSellPriceLabel;
        private Label AvgBuyPriceLabel;
        private Label QtyLabel;
        private ComboBox cboExng;
        private ComboBox cboInstName;
        public ComboBox cboSymbol;
        private ComboBox cboType;
        private ComboBox cboStrike;
        private ComboBox cboNormOrSpread;
        private ComboBox cboExpiry;
        private Panel symPanel;
        internal NDataGridView SellSideOrderBookGridView;
        internal NDataGridView BuySideOrderBookGridView;
        private ComboBox cboTrdSymbol;
        internal NRichTextLabel AtpValuetxt;
        internal NRichTextLabel AvgTradePriceLabel;
        internal Label Vollbl;
        internal Label Lowlbl;
        internal Label Openlbl;
        internal Label Qtylbl;
        internal Label YrLlbl;
        internal Label YrHlbl;
        internal Label LCktlbl;
        internal Label UCktlbl;
        internal Label Atplbl;
        internal Label Ltqlbl;
        internal Label Ltplbl;
        internal Label PerChangelbl;
        internal Label Closelbl;
        internal Label Highlbl;
        internal Label PerChngOpnIntlbl;
        internal Label OpnIntlbl;
        internal Label LUTlbl;
        internal Label LTTlbl;
        internal Label AvgSellPricelbl;
        internal Label AvgBuyPricelbl;
        internal Label MTMlbl;
        private DataGridViewTextBoxColumn BestSellPrice;
        private DataGridViewButtonColumn BestSellQty;
        private DataGridViewTextBoxColumn BestSellSize;
        private DataGridViewTextBoxColumn BestBuySize;
        private DataGridViewButtonColumn BestBuyQty;
        private DataGridViewTextBoxColumn BestBuyPrice;

        /// <summary>
        /// Feed client obtained from RayApi.Instance with the global data and feed server settings;
        /// in this form it is used only to subscribe the snap-quote feed.
        /// </summary>
        private Ray.RayApi api = Ray.RayApi.Instance(Global.data_server, Global.feed_server);
        /// <summary>
        /// One quote state per instrument, keyed by the order-book quote's StrSymbol. The
        /// order-book handler creates an entry the first time a symbol appears and updates that
        /// same entry on later snapshots.
        /// </summary>
        public readonly Dictionary<string, DDFDataManager.PriceUpdate> SnapQuoteDictionary = new Dictionary<string, PriceUpdate>();
        private string _prevSymbol = "";
        private string _prevExchange = "";

        /// <summary>
        /// The order matters: fields, key handling and owner first, then controls, then feed
        /// handlers, then a replay of cached data, and subscription last. If the token does not
        /// parse as an integer, the form still shows the replayed data but no new subscription is
        /// made.
        /// </summary>
        public frmSnapQuote(ctlData ctlData, Contract contract, frmMain main)
        {
            _instance = this;
            
            this._mCtlData = ctlData;
            _main = main;
            ContractData = contract;
            // KeyPreview routes key presses to the form's KeyDown handler before the focused child
            // control gets them.
            KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(frmOrder_KeyDown);
            base.Owner = main;

            _totalFillBuyQty = 0;
            _totalFillSellQty = 0;
            _totalFillBuyAmt = 0;
            _totalFillSellAmt = 0;
            // Creates the controls, so it must come before the palette, the handlers and the
            // combo-box filling below, which all touch controls.
            InitializeComponent();
            if (new FileInfo(Global.IconPath).Exists)

            {
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            if (frmMain.NevronPalette != null)
            {
                ApplyPalette(frmMain.NevronPalette);
            }

            // Handlers are attached before the cached values are replayed, so a live update
            // arriving during construction is also handled.
            _main.DataApi.MarketDataUpdate += CallBackObj_MarketDataUpdate;
            _main.DataApi.OrderBookSnapUpdate += CallBackObj_OrderBookSnapUpdate;
            _main.DataApi.TrdUpdtEvent += DataApi_TrdUpdtEvent;
            


            // Pushes any cached last market data through the normal handler, so the labels fill at
            // once instead of waiting for the next tick. A null result means nothing is cached yet
            // and is skipped.
            var contractData = _main.DataApi.GetLatestMarketData(contract.Exchange, contract.Token);
            if (contractData != null)
            {
                CallBackObj_MarketDataUpdate(contractData);
            }

            // Same replay for the last order-book snapshot. It goes through the handler so that
            // the SnapQuoteDictionary entry is created exactly as for a live update.
            var orderBookSnapData = _main.DataApi.GetLatestSnapQuote(contract.Exchange, contract.Token);
            if (orderBookSnapData != null)
            {
                CallBackObj_OrderBookSnapUpdate(orderBookSnapData);
            }

            int token;
            // A non-integer token ends construction here. The snap-quote subscription,
            // SubscribeScrip and the exchange list copy are all skipped.
            if (!int.TryParse(ContractData.Token, out token)) return;

            List<Tuple<int, int>> markets = new List<Tuple<int, int>>();
            // The feed takes pairs of numeric exchange code and numeric token. ExchangeCodeMap
            // turns the contract's exchange name into that code.
            markets.Add(Tuple.Create(Global.ExchangeCodeMap[contract.Exchange], Convert.ToInt32(contract.Token)));

            api.Broadcaster.MarketDataSource.SubscribeSnapQuoteFeed(markets);
            _mCtlData.SubscribeScrip(contract);

            // Copies the data control's exchange list into this form's exchange box. The Contains
            // check skips entries already present, so no exchange is listed twice.
            foreach (var obj in _mCtlData.cboExng.Items)
            {
                if (!cboExng.Items.Contains(obj))
                    cboExng.Items.Add(obj);
            }


        }

        /// <summary>
        /// Applies one trade fill to the shared average-price entries in the main form's list, then
        /// refreshes the average labels for the fill's trading symbol. Fills for exchanges or
        /// tokens missing from ContractDictionary are ignored.
        /// </summary>
        void DataApi_TrdUpdtEvent(Ray.StTradeUpdate tradeObj)
        {
            // Feed events can arrive off the UI thread. BeginInvoke re-posts the call without
            // blocking the feed, and the re-entered call then passes this check.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DataApi_TrdUpdtEvent(tradeObj)));
                return;
            }
            if (_mCtlData == null) { return; }

            if (!_main.ContractDictionary.ContainsKey(tradeObj.exchange)) return;
            if (!_main.ContractDictionary[tradeObj.exchange].ContainsKey(tradeObj.instruToken)) return;


            Contract contractData = _main.ContractDictionary[tradeObj.exchange][tradeObj.instruToken];
            // The list lives on the main form, so every open snap-quote window reads and updates
            // the same entries.
            for (int i = 0; i < _main._SnapQuoteAvgPriceList.Count; i++)
            {
                SnapQuoteAvgPrice obj = _main._SnapQuoteAvgPriceList[i];
                 
                if (_main._SnapQuoteAvgPriceList.Contains(obj))
                {
               
                    // An entry matches only when both its trading symbol and its product code
                    // equal the fill's. Each matching entry is updated.
                    if (obj.TradingSymbol == contractData.StrTrdSymbol && obj.ProductCode == tradeObj.Product)
                    {
                        // Any txnType other than the exact string "BUY" is booked on the sell
                        // side.
                        if (tradeObj.txnType == "BUY")
                        {
                            if (tradeObj.filledQty.ToString() != null)
                                obj.BuyAvgQty += tradeObj.filledQty;

                            // The quantity is raised first, so (BuyAvgQty - filledQty) recovers
                            // the old quantity for the weighted average. Example: 10 held at 100,
                            // then 5 filled at 110, gives BuyAvgQty 15 and price (100*10 + 110*5)
                            // / 15 = 103.33. A zero fill skips this step, which avoids dividing by
                            // a zero total.
                            if (tradeObj.trdPrice.ToString() != null && tradeObj.filledQty.ToString()!=null && tradeObj.filledQty > 0) 
                                obj.BuyAvgPrice = (obj.BuyAvgPrice * (obj.BuyAvgQty - tradeObj.filledQty) + Convert.ToDouble(tradeObj.trdPrice) * tradeObj.filledQty) / obj.BuyAvgQty;
                        }
                        else
                        {
                            if (tradeObj.filledQty.ToString() != null)
                                obj.SellAvgQty += tradeObj.filledQty;

                            // Sell-side twin of the weighted average above: old average times old
                            // quantity plus fill value, divided by the new total.
                            if (tradeObj.trdPrice.ToString() != null && tradeObj.filledQty >0 ) 
                                obj.SellAvgPrice = (obj.SellAvgPrice * (obj.SellAvgQty - tradeObj.filledQty) + Convert.ToDouble(tradeObj.trdPrice) * tradeObj.filledQty) / obj.SellAvgQty;
                        }

                        // Net position is bought minus sold quantity. Example: 15 bought and 5
                        // sold gives 10.
                        if (tradeObj.filledQty.ToString() != null)
                            obj.NetQty = obj.BuyAvgQty - obj.SellAvgQty;

                    }



                 
                }

                
                else
                {
                    _main._SnapQuoteAvgPriceList.Add(obj);
                    break;
                }

                 
            }
            // Runs even when no entry matched, so the labels always reflect the list's current
            // state for this symbol.
            UpdateAvgValues(contractData.StrTrdSymbol);
        }

        public Contract ContractData { get; set; }

        ~frmSnapQuote()
        {
            Dispose(false);
        }

        /// <summary>
        /// Handles a market-data tick. It pairs the tick with the latest order-book snapshot for
        /// the same exchange and symbol and passes both to UpdateSnapQuote, then refreshes the
        /// averages for the trading symbol currently chosen in the box.
        /// </summary>
        private void CallBackObj_MarketDataUpdate(DDFDataManager.PriceUpdate quote)
        {
            
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => CallBackObj_MarketDataUpdate(quote)));
                return;
            }
            var contractObj = _main.DataApi.GetLatestSnapQuote(quote.Exchange, quote.StrSymbol); 

            UpdateSnapQuote(contractObj, quote);

            // Averages are refreshed only when the trading-symbol box has items and non-empty
            // text.
            if (cboTrdSymbol.Items.Count > 0 && !string.IsNullOrEmpty(cboTrdSymbol.Text))
                UpdateAvgValues(cboTrdSymbol.SelectedItem.ToString());
        }

        /// <summary>
        /// Turns an order-book snapshot into the cached PriceUpdate for its symbol, keeping the
        /// best bid and ask, with sizes, at level zero, and then passes both to UpdateSnapQuote.
        /// Snapshots for contracts unknown to the main form are dropped.
        /// </summary>
        private void CallBackObj_OrderBookSnapUpdate(SnapQuote quote)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => CallBackObj_OrderBookSnapUpdate(quote)));
                return;
            }
            if (_mCtlData == null) { return; }

            if (!_main.ContractDictionary.ContainsKey(quote.StrExchange)) return;
            if (!_main.ContractDictionary[quote.StrExchange].ContainsKey(quote.StrSymbol)) return;


            Contract contractData = _main.ContractDictionary[quote.StrExchange][quote.StrSymbol];
            string symbol = contractData.StrTrdSymbol;

            // The first snapshot for a symbol creates its entry. The bar date is stamped with the
            // local clock, and the divisor and display format are fixed here by exchange.
            if (!SnapQuoteDictionary.ContainsKey(quote.StrSymbol))
            {
                var obj = new PriceUpdate { OhlcBarData = new DataManager.BarData(), Key = quote.StrSymbol, TradingSymbol = symbol };
                obj.OhlcBarData.TradeDate = DateTime.Now;
                obj.MarketType = contractData.MarketType;
                // The exchange is compared ignoring case. CDS entries get four decimals; every
                // other exchange gets two.
                if (string.Compare(quote.StrExchange, "CDS", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    obj.Divisor = 10000000;
                    obj.Precision = 4;
                    obj.DivFormat = "{0:0.0000}";
                }
                else
                {
                    obj.Divisor = 100;
                    obj.Precision = 2;
                    obj.DivFormat = "{0:0.00}";
                }

                SnapQuoteDictionary.Add(quote.StrSymbol, obj);
            }

            PriceUpdate updt = SnapQuoteDictionary[quote.StrSymbol];

            updt.TradingSymbol = symbol;

            // The exchange timestamp string is parsed with Convert.ToDateTime under the current
            // culture. A text it cannot parse raises FormatException out of this handler.
            updt.TradeDateTime =Convert.ToDateTime( quote.StrExchTimeStamp);

            int lmultiplier = contractData.LMultiplier;
            // A multiplier of zero or below is treated as 1, so the divisions below never divide
            // by zero.
            lmultiplier = lmultiplier > 0 ? lmultiplier : 1;
            // Only a positive price replaces the cached bid. A zero or negative level-zero price
            // keeps the previous value. The same rule applies to the sizes and the ask.
            if (quote.BestBuyPrice[0] > 0)
            {
                // Rounding to two places happens before the division by the multiplier. Example:
                // 250.456 becomes 250.46, and with a multiplier of 10 the bid is 25.046.
                updt.Bid = (float)Math.Round(quote.BestBuyPrice[0], 2);

                if (lmultiplier > 0)
                {
                    updt.Bid = updt.Bid / lmultiplier;
                }
            }

            if (quote.BestBuySize[0] > 0)
                updt.BidSize = quote.BestBuySize[0];

            if (quote.BestSellPrice[0] > 0)
            {
                updt.Ask = (float)Math.Round(quote.BestSellPrice[0], 2);

                if (lmultiplier > 0)
                {
                    updt.Ask = updt.Ask / lmultiplier;
                }
            }
                

            if (quote.BestSellSize[0] > 0)
                updt.AskSize = quote.BestSellSize[0];
            UpdateSnapQuote(quote, updt);
        }

        /// <summary>
        /// Rebuilds the net quantity, average buy and sell prices and P&amp;L labels from the fill
        /// totals and the contract's last price. When Global.SnapQuoteResizeFlag is true, it also
        /// writes the same values into the compact label set.
        /// </summary>
        public void ShowSnapQuotePositionValue()
        {

            int lmultiplier = ContractData.LMultiplier > 0 ? ContractData.LMultiplier : 1;
            string symbol = ContractData.StrTrdSymbol;

            DDFDataManager.PriceUpdate ltpObj = _mCtlData.GetLastPriceAndVolume(ContractData);

            // All four totals start at zero on each call, so results from an earlier call are
            // never added twice.
            _totalFillBuyQty = 0; _totalFillSellQty = 0; _totalFillBuyAmt = 0; _totalFillSellAmt = 0;

            // The divisor and format are chosen from the contract's LPrecision here, not from the
            // exchange name, and they overwrite whatever the returned price object carried.
            if (ContractData.LPrecision == 4)
            {
                ltpObj.Divisor = 10000;
                ltpObj.Precision = 4;
                ltpObj.DivFormat = "{0:0.0000}";
            }
            else
            {
                ltpObj.Divisor = 100;
                ltpObj.Precision = 2;
                ltpObj.DivFormat = "{0:0.00}";
            }


            if (_positionDictionary.ContainsKey(symbol))
            {
                foreach (var positionObj in _positionDictionary[symbol].Values)
                {
                }
            }
            // Last price in display units. Example: a raw Price of 12345 with Divisor 100 and
            // Precision 2 gives 123.45.
            double ltp = Math.Round((ltpObj.Price / ltpObj.Divisor), ltpObj.Precision);
            double pl = 0;
            // On MCX the net quantity is expressed in lots. Example: 20 bought and 5 sold with
            // LLotSize 5 gives 3. Elsewhere it stays in units (15).
            double _totalFillNetQty = (ContractData.Exchange == "MCX" ? ((_totalFillBuyQty - _totalFillSellQty) / ContractData.LLotSize) : (_totalFillBuyQty - _totalFillSellQty));
            // A flat position of zero is shown in green; only a negative net shows in Tomato.
            QtyLabel.ForeColor = _totalFillNetQty >= 0 ? Color.LimeGreen : Color.Tomato;
            QtyLabel.Text = "Qty:  " + _totalFillNetQty.ToString(CultureInfo.InvariantCulture);
            //FIND AVG BUY PRICE...
            if (_totalFillBuyQty > 0)
            {
                // Average equals amount divided by (Divisor × multiplier × quantity). Example:
                // amount 1,000,000, quantity 10, Divisor 100 and multiplier 1 give 1000.00. The
                // label is left unchanged when nothing was bought.
                AvgBuyPriceLabel.Text = "Avg Buy Price:  " + string.Format(ltpObj.DivFormat, Math.Round(_totalFillBuyAmt / (ltpObj.Divisor * lmultiplier * (double)_totalFillBuyQty), ltpObj.Precision));
            }

            //FIND AVG SELL PRICE....
            if (_totalFillSellQty > 0)
            {
                AvgSellPriceLabel.Text = "Avg Sell Price:  " + string.Format(ltpObj.DivFormat, Math.Round(_totalFillSellAmt / ((double)_totalFillSellQty * ltpObj.Divisor * lmultiplier), ltpObj.Precision));
            }

            // An MCX contract whose symbol name is missing from mcxRatios keeps a P&L of 0.
            if (ContractData.Exchange.Contains("MCX"))
            {
                if (_mCtlData.mcxRatios.ContainsKey(ContractData.StrSymbolName))
                {
                    // P&L is the realised cash difference (sells minus buys, in display units)
                    // plus the open quantity valued at the last price. On MCX that open value is
                    // also scaled by the symbol's LotSizeRatio.
                    pl = Math.Round((_totalFillSellAmt - _totalFillBuyAmt) / ltpObj.Divisor, ltpObj.Precision)
                         + ((_totalFillBuyQty - _totalFillSellQty) * ContractData.LMultiplier *
                            ltp * _mCtlData.mcxRatios[ContractData.StrSymbolName].LotSizeRatio);
                }
            }
            else
            {
                pl = Math.Round((_totalFillSellAmt - _totalFillBuyAmt) / ltpObj.Divisor, ltpObj.Precision)
                     + ((_totalFillBuyQty - _totalFillSellQty) * ContractData.LMultiplier * ltp);
            }

            // Shown with four decimals. A P&L of exactly zero is coloured Tomato, because only a
            // positive value is green.
            MtmLabel.Text = "P&L:  " + pl.ToString("N4");
            MtmLabel.ForeColor = pl > 0 ? Color.LimeGreen : Color.Tomato;


            // The compact labels also show a zero average when a side has no fills. The main
            // labels instead keep their previous text in that case.
            if (Global.SnapQuoteResizeFlag == true)
            {
                MTMlbl.Text = "P&L:  " + pl.ToString("N4");
                MTMlbl.ForeColor = pl > 0 ? Color.LimeGreen : Color.Tomato;

                Qtylbl.ForeColor = _totalFillNetQty >= 0 ? Color.LimeGreen : Color.Tomato;
                Qtylbl.Text = "Qty:  " + _totalFillNetQty.ToString(CultureInfo.InvariantCulture);

                if (_totalFillBuyQty > 0)
                {
                    AvgBuyPricelbl.Text = "Avg(B)Price:  " + string.Format(ltpObj.DivFormat, Math.Round(_totalFillBuyAmt / (ltpObj.Divisor * lmultiplier * (double)_totalFillBuyQty), ltpObj.Precision));
                }
                else if (_totalFillBuyQty.Equals(0))
                {
                    // Formats the zero quantity itself with DivFormat, so the label reads 0.00 or
                    // 0.0000.
                    AvgBuyPricelbl.Text = "Avg(B)Price:  " + string.Format(ltpObj.DivFormat, _totalFillBuyQty );
                }

                //FIND AVG SELL PRICE....
                if (_totalFillSellQty > 0)
                {
                    AvgSellPricelbl.Text = "Avg(S)Price:  " + string.Format(ltpObj.DivFormat, Math.Round(_totalFillSellAmt / ((double)_totalFillSellQty * ltpObj.Divisor * lmultiplier), ltpObj.Precision));
                }
                else if (_totalFillSellQty.Equals(0))
                {
                    AvgSellPricelbl.Text = "Avg(S)Price:  " + string.Format(ltpObj.DivFormat, _totalFillSellQty);
                }

            }

        }

        /// <summary>
        /// Refills the strike box from the Strike table, keyed by exchange, NormOrSpread,
        /// instrument, symbol and expiry joined with "_". It then selects the first strike, which
        /// raises the strike box's SelectedIndexChanged. Nothing happens while the symbol text is
        /// empty.
        /// </summary>
        private void PopulateStrikePrice()
        {
            if (cboSymbol.Text == "")
            {
                return;
            }

            cboStrike.Items.Clear();
           
            if (DDFDataManager.Strike.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text))
            {

                cboStrike.Items.AddRange(DDFDataManager.Strike[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text].ToArray());

            }

            // The text is cleared first, so a key with no strikes leaves the box blank instead of
            // showing a stale value.
            cboStrike.ResetText();
            if (cboStrike.Items.Count > 0)
            {
                cboStrike.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Refills the expiry box from the Expiry table, keyed by exchange, NormOrSpread,
        /// instrument and symbol, and selects the first expiry if there is one. The selection
        /// raises SelectedIndexChanged for the expiry box.
        /// </summary>
        private void PopulateExpiry()
        {
            if (cboSymbol.Text == "")
            {
                return;
            }

            cboExpiry.Items.Clear();
            string expkey = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (DDFDataManager.Expiry.ContainsKey(expkey))
            {
                cboExpiry.Items.AddRange(DDFDataManager.Expiry[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());

            }

            cboExpiry.ResetText();
            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resets the instrument and symbol boxes for a new exchange and NormOrSpread pair. Strike,
        /// type and expiry are disabled, and the type text is set to "CE", until an instrument
        /// choice enables them again.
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
            if (DDFDataManager.InstName.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text))
            {
                cboInstName.Items.AddRange(DDFDataManager.InstName[cboExng.Text + "_" + cboNormOrSpread.Text].ToArray());
            }
            // NSE and BSE default to the "EQ" instrument. Other exchanges take the first listed
            // instrument, if any.
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
            {
                cboInstName.SelectedItem = "EQ";
            }
            else
            {
                if (cboInstName.Items.Count > 0) { cboInstName.SelectedIndex = 0; }
            }

        }

        /// <summary>
        /// Fills the NormOrSpread box from the table keyed by exchange text alone, then selects the
        /// first entry. That selection raises SelectedIndexChanged, which rebuilds the instrument
        /// list.
        /// </summary>
        private void PopulateNormOrSpreadCombobox()
        {
            cboNormOrSpread.Items.Clear();
            if (DDFDataManager.NormOrSpread.ContainsKey(cboExng.Text))
            {
                cboNormOrSpread.Items.AddRange(DDFDataManager.NormOrSpread[cboExng.Text].ToArray());
            }
            if (cboNormOrSpread.Items.Count > 0)
            {
                cboNormOrSpread.SelectedIndex = 0;
            }
        }

        

        /// <summary>
        /// Lists the trading symbols for the current exchange, NormOrSpread, instrument and symbol,
        /// and preselects the first one. A blank symbol is ignored.
        /// </summary>
        private void FillTrdSymbolComboBox()
        {

            if (cboSymbol.Text == null)
            {
                return;
            }
            if (cboSymbol.Text.Trim() == "")
            {
                return;
            }

            cboTrdSymbol.Items.Clear();
            string trdkey = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;

            if (DDFDataManager.TrdSymbols.ContainsKey(trdkey))
            {

                cboTrdSymbol.Items.AddRange(DDFDataManager.TrdSymbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
            }

            if (cboTrdSymbol.Items.Count > 0)
            {
                cboTrdSymbol.SelectedIndex = 0;
            }
             
            // Only instruments whose names start with FUT or OPT load expiries. Other instruments
            // keep whatever the expiry box already holds.
            if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.StartsWith("OPT")) 
            {
                PopulateExpiry();
            }
        }

        /// <summary>
        /// A blank exchange text is ignored. Otherwise the NormOrSpread level is rebuilt, and the
        /// lower levels follow from its selection.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExng.Text == null)
            {
                return;
            }

            if (cboExng.Text.Trim() == "")
            {
                return;
            }

            if (cboNormOrSpread.Items.Count > 0) { cboNormOrSpread.Items.Clear(); }

            PopulateNormOrSpreadCombobox();
            
        }

        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down is widened for BSE (250) and NFO (100); every other exchange uses 91.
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
            if (cboInstName.Text == null)
            {
                return;
            }

            if (cboInstName.Text.Trim() == "")
            {
                return;
            }



            cboSymbol.Items.Clear();
            // The symbol key joins exchange, NormOrSpread and instrument. Selecting the first
            // symbol then fills the trading symbols.
            if (DDFDataManager.Symbols.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text))
            {
                cboSymbol.Items.AddRange(DDFDataManager.Symbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text].ToArray());
            }

            if (cboSymbol.Items.Count > 0)
            {
                cboSymbol.SelectedIndex = 0;
            }

            // Tests run in this order, so a name matching both the option and the future patterns
            // is treated as an option. A name matching none of the four tests leaves the enabled
            // states unchanged.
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
            else if (cboInstName.Text.Contains("INDEX"))
            {
                cboStrike.Enabled = false;
                cboExpiry.Enabled = false;
                cboType.Enabled = false;
            }
            else if (cboInstName.Text.Contains("UND"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = false;
            }

        }


        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {

            // Each symbol change rebuilds the trading-symbol list, and for FUT and OPT instruments
            // the expiry list as well.
            FillTrdSymbolComboBox();

            // Clears the highlight that selection leaves in the edit part, so the next keystroke
            // does not replace the whole text.
            cboSymbol.SelectionLength = 0;

        }

        /// <summary>
        /// Picks the first trading symbol whose text carries the chosen expiry, then reloads the
        /// strikes for that expiry.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            string expiry_month = "";
            string expiry_year = "";
            string t_expiry = cboExpiry.Text.Trim();
            // Five characters are read as a three-letter month followed by a two-digit year and
            // rebuilt as year then month. Example: "XYZ07" becomes "07XYZ". A three-character text
            // is used as the month alone, and longer text is used whole. Any other length matches
            // on an empty string.
            if (t_expiry.Length == 5)
            {
                expiry_month = t_expiry.Substring(0, 3);
                expiry_year = t_expiry.Substring(t_expiry.Length - 2);
            }

            else if (t_expiry.Length == 3)
            {
                expiry_month = t_expiry;
            }
            else if (t_expiry.Length > 5)
            {
                expiry_month = t_expiry;

            }

            foreach (string str in cboTrdSymbol.Items)
            {
                string expiry = expiry_year + expiry_month;

                if (cboInstName.SelectedItem.ToString() == "FUT")
                {
                    // Futures must end with the expiry followed by "FUT". Other instruments only
                    // need to contain the expiry somewhere.
                    if (str.EndsWith(expiry.ToUpper() + "FUT"))
                    {
                        cboTrdSymbol.SelectedItem = str;
                        break;
                    }

                }
                else
                {
                    if (str.Contains(expiry.ToUpper()))
                    {
                        cboTrdSymbol.SelectedItem = str;
                        break;
                    }

                }
            }

            PopulateStrikePrice();
        }

        /// <summary>
        /// Selects the trading symbol that matches the chosen expiry, strike and option type. Any
        /// exception during matching is caught, and the selection then stays as it was.
        /// </summary>
        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string expiry_month = "";
                string expiry_year;
                // Longer texts are used whole; three-character texts serve as both month and year
                // part. Otherwise the last two characters come before the first three, as in
                // "XYZ07" becoming "07XYZ". A text shorter than three characters throws in
                // Substring, and the catch absorbs it.
                if (cboExpiry.Text.Length > 5)
                {
                    expiry_year = cboExpiry.Text;
                }
                else if (cboExpiry.Text.Length == 3)
                {
                    expiry_month = cboExpiry.Text;
                    expiry_year = cboExpiry.Text;
                }
                else
                {
                    expiry_month = cboExpiry.Text.Substring(0, 3);
                    expiry_year = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + expiry_month;
                }
                foreach (string str in cboTrdSymbol.Items)
                {
                    // BFO options are matched by a compact code. The last three characters of the
                    // symbol text are dropped to get the prefix. What follows that prefix in the
                    // trading symbol, minus the strike digits, must be exactly three characters.
                    if (cboExng.Text == "BFO" && cboInstName.Text.StartsWith("OPT"))
                    {
                        if (str.Contains(cboStrike.Text) && cboSymbol.Text.Trim() != "")
                        {
                            string t_symbol = cboSymbol.Text;
                            t_symbol = t_symbol.Substring(0, t_symbol.Length - 3);

                            if (str.Contains(t_symbol))
                            {
                                string t_expiry = str.Substring(t_symbol.Length, str.Length - t_symbol.Length);
                                string t_strike = cboStrike.Text;

                                if (t_strike.Trim() != "")
                                {
                                    t_expiry = t_expiry.Substring(0, t_expiry.Length - t_strike.Length);
                                    if (t_expiry.Length == 3)
                                    {
                                        char[] expiry_array = t_expiry.ToCharArray();
                                        if (cboExpiry.Text.Length > 5)
                                        {
                                            expiry_month = Convert.ToDateTime(cboExpiry.Text).ToString("MMM", System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        // In that three-character code, the middle character must
                                        // equal BfoMonthMapping for the month, and the last must
                                        // equal the first letter of the option type. There is no
                                        // break here, so the last matching item wins.
                                        if (expiry_array[1] == Global.BfoMonthMapping[expiry_month.ToUpper()] && cboType.Text[0] == expiry_array[2])
                                        {
                                            cboTrdSymbol.SelectedItem = str;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {

                        // Elsewhere the trading symbol must contain the year-month part followed
                        // by the strike, upper-cased, and end with the two-character option type.
                        if (str.Contains((expiry_year + cboStrike.Text).ToUpper()) && str.Substring(str.Length - 2).Equals(cboType.Text.ToUpper()))
                        {

                            // For CDS options, a strike with a decimal point selects a dotted
                            // trading symbol. Otherwise only a symbol without a dot is taken, so a
                            // dotted symbol is skipped when the strike is whole.
                            if (cboExng.Text == "CDS" && cboInstName.Text.StartsWith("OPT"))
                            {
                                if (cboStrike.Text.Contains(".") && str.Contains("."))
                                {
                                    cboTrdSymbol.SelectedItem = str;
                                    break;
                                }
                                else if (!str.Contains("."))
                                {
                                    cboTrdSymbol.SelectedItem = str;
                                    break;
                                }
                            }
                            else
                            {
                                cboTrdSymbol.SelectedItem = str;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {


            }
        }

        /// <summary>
        /// Reselects the trading symbol after the option type changes. It needs the symbol text,
        /// followed by the expiry part, the strike and the type at the end of the name. Exceptions
        /// are caught, and the selection is then left unchanged.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string expiry_month = "";
                string t_expiry = cboExpiry.Text.Trim();
                switch (t_expiry.Length)
                {
                    case 3:
                        expiry_month = t_expiry;
                        break;
                    case 5:
                        // For a five-character expiry, this yields the last two characters
                        // followed by the first three, the same year-month order used by the
                        // strike handler.
                        string temp_month = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
                        expiry_month = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + temp_month;
                        break;
                    default:
                        if (t_expiry.Length > 5)
                            expiry_month = t_expiry;
                        break;
                }

                string t_optionType = cboType.Text.Trim();
                foreach (string str in cboTrdSymbol.Items)
                {
                    if (str.Contains(cboSymbol.Text.Trim()) && str.EndsWith(expiry_month.ToUpper() + cboStrike.Text + t_optionType))
                    {
                        cboTrdSymbol.SelectedItem = str;
                        break;
                    }

                }
            }
            catch (Exception)
            {
            }
        }

        private void cboNormOrSpread_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A new NormOrSpread value rebuilds the instrument and symbol boxes from scratch.
            PopulateInstrumentComboboxBasedOnExchange();
        }

        /// <summary>
        /// Same expiry, strike and type match as the strike handler, except that trading symbols
        /// longer than 21 characters are skipped. The expiry text must be at least five characters,
        /// or Substring throws ArgumentOutOfRangeException, and nothing here catches it.
        /// </summary>
        private void BankniftyWeeklynMonthlyContractFix()
        {
            string temp_month = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
            string expiry_month = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + temp_month;

            foreach (string str in cboTrdSymbol.Items)
            {
                if (str.Length <= 21 && str.Contains((expiry_month + cboStrike.Text).ToUpper()) && str.Substring(str.Length - 2).Equals(cboType.Text.ToUpper()))
                {
                    cboTrdSymbol.SelectedItem = str;
                    break;

                }
            }
        }

        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only ComboBox senders are passed on to AutoSearch, with false as its third argument.
            if (!(sender is ComboBox)) return;

            AutoSearch(sender as ComboBox, e, false);
        }

    }

}
