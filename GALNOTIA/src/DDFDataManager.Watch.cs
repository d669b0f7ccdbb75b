/*
 * The market watch's fields, its constructor and the members that do its work:
 * adding and removing rows (exchange_token keys, "space" rows as separators), contract
 * look-ups in the main window's ContractDictionary, feed subscriptions counted per scrip in
 * DataFeed.SubscriptionMap so watches, charts and alerts share them, and grid price updates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using Ray;

namespace GALNOTIA
{
    public partial class ctlData : DataManager
    {
        private static bool _contractsRequested;

        internal frmMain m_frmMain;
        public bool isdefaultmw;
        private bool init;
        private int m_RowIndex;
        private int _rowIndexFromMouseDown;
        private int _rowIndexOfItemUnderMouseToDrop;
        private Rectangle _dragBoxFromMouseDown;
        private bool _mouseMovement;
        private int _exchangesDownloadedComplete;
        public readonly List<string> m_symbols = new List<string>();
        public int chartCount;
        public int chartInitiated = 1;
        public string displaystatus;
        public bool PoppedOut;
        public frmPopoutChart PopoutForm;
        internal readonly Dictionary<string, BarData> _ohlcBarData = new Dictionary<string, BarData>();
        public readonly Dictionary<string, McxLot> mcxRatios = new Dictionary<string, McxLot>();
        private readonly Dictionary<string, MarketTicker> WebsocketMap = new Dictionary<string, MarketTicker>();

        public ctlData(frmMain main)
        {
            m_frmMain = main;
            InitializeComponent();
            if (!_contractsRequested && m_frmMain.ContractDictionary.Count == 0 && UserProfile.Exchanges.Count > 0)
            {
                _contractsRequested = true;
                DownloadContracts();
            }
        }

        /// <summary>Contracts are in: if the main window has already loaded, the rest of its start runs now, otherwise frmMain_Load runs it.</summary>
        private void PerformTasksOnLoadComplete()
        {
            if (cboExng.SelectedIndex < 0 && cboExng.Items.Count > 0)
                cboExng.SelectedIndex = 0;
            if (m_frmMain.LoadComplete)
                m_frmMain.LoadCompleteTasks();
            else
                m_frmMain.LoadComplete = true;
        }

        public Contract ReturnContractGivenExcgAndTrdSymbol(string exchange, string trdSymbol)
        {
            Dictionary<string, Contract> contracts;
            if (exchange == null || !m_frmMain.ContractDictionary.TryGetValue(exchange, out contracts))
                return null;
            return contracts.Values.FirstOrDefault(c => c.StrTrdSymbol == trdSymbol);
        }

        public Contract ReturnContractGivenExchangeAndToken(string exchange, string token)
        {
            return m_frmMain.ReturnContractGivenExchangeAndToken(exchange, token);
        }

        private void cmdAdd_Click(object sender, EventArgs e)
        {
            AddContract(ReturnContractGivenExcgAndTrdSymbol(cboExng.Text, cboTrdSymbol.Text));
        }

        /// <summary>Adds saved entries: "space…" separators, exchange_token keys, or trading symbols of the given exchange.</summary>
        public void LoadSymbols(List<string> symbols, string exchange)
        {
            foreach (string symbol in symbols)
            {
                if (symbol.Contains("space"))
                {
                    int row = dgvPrices.Rows.Add();
                    dgvPrices.Rows[row].Cells["Token"].Value = symbol;
                    dgvPrices.Rows[row].Cells["Exchange"].Value = "";
                    dgvPrices.Rows[row].Cells["TradingSymbol"].Value = "";
                    continue;
                }
                string[] key = symbol.Split('_');
                AddContract(key.Length == 2 ? ReturnContractGivenExchangeAndToken(key[0], key[1]) : ReturnContractGivenExcgAndTrdSymbol(exchange, symbol));
            }
        }

        /// <summary>Adds an index list's scrips (Res\Data\Stocks lists hold tokens of one exchange, as the scanner reads them too).</summary>
        public void LoadPreDefMwSymbols(List<string> symbols, string exchange)
        {
            foreach (string token in symbols)
                AddContract(ReturnContractGivenExchangeAndToken(exchange, token));
        }

        private void AddContract(Contract contract)
        {
            if (contract == null || m_symbols.Contains(contract.Exchange + "_" + contract.Token))
                return;
            DataGridViewRow row = dgvPrices.Rows[dgvPrices.Rows.Add()];
            row.Cells["TradingSymbol"].Value = contract.StrTrdSymbol;
            row.Cells["Symbol"].Value = contract.StrSymbolName;
            row.Cells["SeriesExpiry"].Value = contract.StrSeries == "EQ" ? "EQ" : contract.StrExpiryDate;
            row.Cells["StrikePrice"].Value = contract.StrikePrice;
            row.Cells["ExpiryDate"].Value = contract.StrExpiryDate;
            row.Cells["InstrumentName"].Value = contract.StrSeries;
            row.Cells["Exchange"].Value = contract.Exchange;
            row.Cells["Token"].Value = contract.Token;
            row.Cells["Market"].Value = contract.MarketType;
            row.Cells["OptionType"].Value = contract.StrOptionType;
            row.Cells["LotQuantity"].Value = contract.LLotSize;
            row.Cells["Chart"].Value = 0L;
            m_symbols.Add(contract.Exchange + "_" + contract.Token);
            CountSymbols(1);
            SubscribeScrip(contract);
            PriceUpdate last = m_frmMain.DataApi?.GetLatestMarketData(contract.Exchange, contract.Token);
            if (last != null)
                UpdateGrid(last, contract.LMultiplier);
        }

        /// <summary>Removes the rows of an exchange_token key (a separator's key is "_space…") without touching the feed.</summary>
        private void cmdRemove_Click(string key)
        {
            for (int i = dgvPrices.Rows.Count - 1; i >= 0; i--)
                if (dgvPrices.Rows[i].Cells["Exchange"].Value + "_" + dgvPrices.Rows[i].Cells["Token"].Value == key)
                    dgvPrices.Rows.RemoveAt(i);
            if (m_symbols.Remove(key))
                CountSymbols(-1);
        }

        /// <summary>Keeps the main window's count of scrips in all watches (status bar) up to date.</summary>
        private void CountSymbols(int change)
        {
            int count = m_frmMain.SymbolCountAcrossAllMw += change;
            m_frmMain.nStatusBarPanel5.Text = count.ToString();
        }

        public void ZenberixRemove(string key, string exchange)
        {
            cmdRemove_Click(key);
            UnsubscribeScrip(ReturnContractGivenExchangeAndToken(exchange, key.Substring(key.IndexOf('_') + 1)));
        }

        public void SubscribeScrip(Contract contract)
        {
            if (contract != null && ChangeSubscription(contract, 1) == 1)
                RayApi.Instance(Global.data_server, Global.feed_server).Broadcaster.MarketDataSource.SubscribeMktPriceFeed(Feed(contract));
        }

        public void UnsubscribeScrip(Contract contract)
        {
            if (contract != null && ChangeSubscription(contract, -1) == 0)
                RayApi.Instance(Global.data_server, Global.feed_server).Broadcaster.MarketDataSource.UnSubMktPriceFeed(Feed(contract));
        }

        /// <summary>Counts one more (or one less) market data subscriber of the scrip; returns the new count, or -1 if there was none to remove.</summary>
        private static int ChangeSubscription(Contract contract, int change)
        {
            string key = contract.Exchange + "_" + contract.Token;
            Dictionary<SubscriptionTYpe, int> counts;
            if (!DataFeed.DataFeed.SubscriptionMap.TryGetValue(key, out counts))
                DataFeed.DataFeed.SubscriptionMap[key] = counts = new Dictionary<SubscriptionTYpe, int>();
            int count;
            counts.TryGetValue(SubscriptionTYpe.MARKETDATA, out count);
            if (count + change < 0)
                return -1;
            counts[SubscriptionTYpe.MARKETDATA] = count + change;
            return count + change;
        }

        private static List<Tuple<int, int>> Feed(Contract contract)
        {
            return new List<Tuple<int, int>> { Tuple.Create(Global.ExchangeCodeMap[contract.Exchange], Convert.ToInt32(contract.Token)) };
        }

        public void RemoveSymbolWatch(string key, ctlChart chart)
        {
            string[] parts = key.Split('_');
            Contract contract = ReturnContractGivenExchangeAndToken(parts[0], parts.Length > 1 ? parts[1] : "");
            if (contract != null)
                m_frmMain.DataApi?.RemoveWatch(contract.StrTrdSymbol, chart);
        }

        public void RemoveAllsubscriptionsChart(string key)
        {
            string[] parts = key.Split('_');
            UnsubscribeScrip(ReturnContractGivenExchangeAndToken(parts[0], parts.Length > 1 ? parts[1] : ""));
        }

        /// <summary>Ends this watch's feed subscriptions (at logout).</summary>
        public void StopData()
        {
            foreach (string key in m_symbols)
                RemoveAllsubscriptionsChart(key);
        }

        /// <summary>Shows a price update in the rows of its scrip; the last price is green when it rose, red when it fell.</summary>
        public void UpdateGrid(PriceUpdate quote, int multiplier)
        {
            double divisor = quote.Divisor == 0 ? 1 : quote.Divisor;
            foreach (DataGridViewRow row in dgvPrices.Rows)
            {
                if (row.Cells["Exchange"].Value as string != quote.Exchange || row.Cells["Token"].Value as string != quote.Token)
                    continue;
                double last = quote.Price / divisor;
                double previous;
                if (double.TryParse(Convert.ToString(row.Cells["Last"].Value), out previous) && previous != last)
                    row.Cells["Last"].Style.ForeColor = last > previous ? Color.Green : Color.Red;
                row.Cells["Last"].Value = Price(quote, quote.Price);
                row.Cells["Bid"].Value = Price(quote, quote.Bid);
                row.Cells["BidSize"].Value = quote.BidSize;
                row.Cells["Ask"].Value = Price(quote, quote.Ask);
                row.Cells["AskSize"].Value = quote.AskSize;
                row.Cells["LTQ"].Value = quote.LastTradeQty;
                row.Cells["Open"].Value = Price(quote, quote.OpenPrice);
                row.Cells["High"].Value = Price(quote, quote.HighPrice);
                row.Cells["Low"].Value = Price(quote, quote.LowPrice);
                row.Cells["PrevClose"].Value = Price(quote, quote.PrevClose);
                row.Cells["netChange"].Value = Price(quote, quote.PrevClose == 0 ? 0 : quote.Price - quote.PrevClose);
                row.Cells["ChangePercentage"].Value = quote.PrevClose == 0 ? "0.00" : ((quote.Price - quote.PrevClose) * 100 / quote.PrevClose).ToString("0.00");
                row.Cells["Volume"].Value = quote.Volume;
                row.Cells["OpenInterest"].Value = quote.CurrentOpenInterest;
                row.Cells["AverageTradePrice"].Value = Price(quote, quote.AvgPrice);
                row.Cells["TotalBidQty"].Value = quote.TotBuyQuan;
                row.Cells["TotalAskQty"].Value = quote.TotSellQuan;
                row.Cells["UpperCktPrice"].Value = Price(quote, quote.HighPriceRange);
                row.Cells["LowerCktPrice"].Value = Price(quote, quote.LowPriceRange);
                row.Cells["lastTradeDate"].Value = quote.ExchangeTradeTime.ToString("dd-MM-yyyy");
                row.Cells["lastTradeTime"].Value = quote.ExchangeTradeTime.ToString("HH:mm:ss");
                row.Cells["lastUpdateTime"].Value = quote.TradeDateTime.ToString("HH:mm:ss");
                row.Cells["Chart"].Value = (long)quote.Price;
            }
        }

        private static string Price(PriceUpdate quote, double value)
        {
            return string.Format(quote.DivFormat ?? "{0:0.00}", value / (quote.Divisor == 0 ? 1 : quote.Divisor));
        }
    }
}
