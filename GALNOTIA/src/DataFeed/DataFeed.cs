/*
 * Connects the Ray API's broadcast and order feeds to the rest of the application through a single
 * shared instance. The constructor authenticates the broadcaster and hooks the connection, price,
 * snap-quote, order, trade and alert events. Each incoming item is converted or passed through,
 * then re-raised as one of this class's own events. Price ticks and snap quotes are cached per
 * "exchange_token" key in static, lock-guarded dictionaries so the latest value can be read back
 * later. RealTimeUpdate separately folds ticks into per-subscriber bar lists registered with
 * AddWatch and then pushes price and bar updates to those subscribers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Timers;
using Ray;
using Timer = System.Timers.Timer;

namespace GALNOTIA.DataFeed
{
    internal class DataFeed : DataManager
    {

        // Handler for the new orderbooksnap update 
        public event OrderBookSnapEventHandler OrderBookSnapUpdate;
        protected virtual void OnSnapQuoteUpdate(SnapQuote data)
        {
            // The handler is copied to a local before the null check, so a subscriber removed on
            // another thread between the check and the call cannot cause a null invocation. The
            // other raisers below follow the same pattern.
            OrderBookSnapEventHandler handler = OrderBookSnapUpdate;
            handler?.Invoke(data);
        }

        public event MarketDataEventHandler MarketDataUpdate;
        protected virtual void OnMarketDataUpdate(DDFDataManager.PriceUpdate data)
        {
            MarketDataEventHandler handler = MarketDataUpdate;
            handler?.Invoke(data);
        }

        public event OrdUpdtEventHandler OrdUpdtEvent;
        protected virtual void OnOrdUpdtEvent(StOrderUpdate ordupdate)
        {
            OrdUpdtEventHandler handler = OrdUpdtEvent;
            handler?.Invoke(ordupdate);
        }

        public event TrdUpdtEventHandler TrdUpdtEvent;
        protected virtual void OnTrdUpdtEvent(StTradeUpdate trdupdate)
        {
            TrdUpdtEventHandler handler = TrdUpdtEvent;
            handler?.Invoke(trdupdate);
        }

        public event AlertUpdtEventHandler AlertUpdtEvent;
        /// <summary>
        /// This overload shares its name with the trade raiser. C# picks it by argument type, so
        /// passing a StBasicAlert raises AlertUpdtEvent, not TrdUpdtEvent.
        /// </summary>
        protected virtual void OnTrdUpdtEvent(StBasicAlert AlertUpdate)
        {
            AlertUpdtEventHandler handler = AlertUpdtEvent;
            handler?.Invoke(AlertUpdate);
        }

        private DataFeed(frmMain main, RayApi api)
        {
            _main = main;
            _api = api;
            // The authentication call comes first, ahead of every read of _api.Broadcaster on the
            // lines below.
            _api.SetAuthenticationTokenAndInitializeBroadcaster(Global.AuthToken, UserProfile.LoginId);
            _api.Broadcaster.MarketDataSource.PriceUpdateEvent += MarketDataSource_PriceUpdateEvent;
            _api.Broadcaster.MarketDataSource.ConnectionUpdateEvent += MarketDataSource_ConnectionUpdateEvent;
            _api.Broadcaster.MarketDataSource.SnapQuoteDataUpdateEvent += MarketDataSource_SnapQuoteDataUpdateEvent;
            _api.ComOrder.Orders.OrderUpdateEvent += Orders_OrderUpdateEvent;
            _api.ComOrder.Orders.TradeUpdateEvent += Orders_TradeUpdateEvent;
            _api.ComOrder.Orders.AlertUpdateEvent += Orders_AlertUpdateEvent;

        }

        private void MarketDataSource_ConnectionUpdateEvent(bool isConnected, string message)
        {
            // When called off the owning thread, the same call is re-posted through BeginInvoke
            // and this invocation ends. The re-posted call then takes the else branch.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(() => { MarketDataSource_ConnectionUpdateEvent(isConnected, message); }));
            }
            else
            {
                // Only the two substrings are recognised; any other message leaves the status
                // display unchanged.
                if (message.Contains("Socket Closed"))
                    _main.ShowBroadCastStatus($"Disconnected", 0);
                else if (message.Contains("Socket Connected"))
                    _main.ShowBroadCastStatus($"Broadcast", 1);
            }
        }

        private void Orders_AlertUpdateEvent(StBasicAlert Alert)
        {
            // Resolves to the StBasicAlert overload, so alerts reach AlertUpdtEvent.
            this.OnTrdUpdtEvent(Alert);

        }

        private void Orders_TradeUpdateEvent(StTradeUpdate trades)
        {
            this.OnTrdUpdtEvent(trades);

        }

        private void Orders_OrderUpdateEvent(StOrderUpdate orders)
        {

            this.OnOrdUpdtEvent(orders);

        }

        public static DataFeed GetInstance(frmMain main, RayApi api)
        {
            // Only the first call builds the object and hooks the API events. Later calls return
            // the existing instance and ignore their main and api arguments.
            DataFeed df = (_instance == null) ? new DataFeed(main, api) : _instance;
            _instance = df;
            return df;
        }

        private void MarketDataSource_ExchangeMessageUpdateEvent(Ray.ExchangeMessage me)
        {
        }

        private void MarketDataSource_IndexUpdateEvent(string data)
        {

        }

        private void MarketDataSource_MarketStatusUpdateEvent(Ray.MarketStatus status)
        {

        }

        // Handlers for new quote update 
        private void MarketDataSource_SnapQuoteDataUpdateEvent(Ray.SnapQuote quote)
        {
            // The copy loop below fills the five price levels of the new SnapQuote from the
            // matching arrays of the API quote.
            SnapQuote item = new SnapQuote(5);
            item.StrSymbol = quote.InstrumentToken.ToString();
            item.StrExchange = ((Ray.Exchange)quote.Exchange).ToString();

            string key = item.StrExchange + "_" + item.StrSymbol;

            for (int i = 0; i < 5; i++)
            {
                item.BestBuyPrice[i] = quote.BidPrice[i];
                item.BestSellPrice[i] = quote.AskPrice[i];
                item.BestBuyQuan[i] = quote.BidQty[i];
                item.BestSellQuan[i] = quote.AskQty[i];
                item.BestBuySize[i] = quote.Buyers[i];
                item.BestSellSize[i] = quote.Sellers[i];

            }

            SnapQuote qitem;
            lock (_snapQuoteDictionary)
            {
                // Each snap quote replaces the stored entry outright, so every update stores a new
                // object. qitem is that same object, read back under the lock.
                _snapQuoteDictionary[key] = item;
                qitem = _snapQuoteDictionary[key];
            }

            // now we need to map trading symbol for this script and subscription.

            qitem.TrdSymbol = _main.ReturnContractGivenExchangeAndToken(item.StrExchange, item.StrSymbol)?.StrTrdSymbol;


            double doublingtime = 0;
            // The timestamp is read as seconds after a base of 1970-01-01 05:30. For example, 3600
            // gives 06:30:00 as a long time string. If it does not parse, StrExchTimeStamp is left
            // unset.
            if (double.TryParse(quote.ExchangeTimestamp.ToString(), out doublingtime))
            {
                var basetime = new DateTime(1970, 1, 1, 5, 30, 0);
                qitem.StrExchTimeStamp = basetime.AddSeconds(doublingtime).ToLongTimeString();
            }

            // Applies the same base-time conversion to LastTradeTime, writing the long time into
            // LastTradeTime and the long date into TradeTime. Text that does not parse leaves both
            // unchanged.
            var dbexctrdtime = 0.0;
            if (double.TryParse(item.LastTradeTime, out dbexctrdtime))
            {
                var basetime = new DateTime(1970, 1, 1, 5, 30, 0);
                qitem.LastTradeTime = basetime.AddSeconds(dbexctrdtime).ToLongTimeString();
                qitem.TradeTime = basetime.AddSeconds(dbexctrdtime).ToLongDateString();
            }

            OnSnapQuoteUpdate(qitem);
        }

        /// <summary>
        /// Both caches are static and keyed "exchange_token". Every read and write of them in this
        /// class takes a lock on the dictionary itself.
        /// </summary>
        private static readonly Dictionary<string, DDFDataManager.PriceUpdate> _marketDataDictionary = new Dictionary<string, DDFDataManager.PriceUpdate>();
        private static readonly Dictionary<string, SnapQuote> _snapQuoteDictionary = new Dictionary<string, SnapQuote>();

        /// <summary>
        /// This function is called when new price update comes in.
        /// </summary>
        /// <param name="tick"></param>
        private void MarketDataSource_PriceUpdateEvent(Ray.FullMarketTick tick)
        {
            DDFDataManager.PriceUpdate priceUpdate = new DDFDataManager.PriceUpdate();

            // First find the key: 
            priceUpdate.Exchange = ((Exchange)tick.Exchange).ToString();
            priceUpdate.StrSymbol = tick.InstrumentToken.ToString();
            string key = priceUpdate.Exchange + "_" + priceUpdate.StrSymbol;

            // The feed's thread writes these dictionaries while the window's thread reads them.
            lock (_marketDataDictionary)
            {
                // Get-or-create: the first tick for a key stores a new PriceUpdate, and later
                // ticks mutate that same stored object in place. Callers holding a result from
                // GetLatestMarketData therefore see later changes.
                if (_marketDataDictionary.ContainsKey(key))
                    priceUpdate = _marketDataDictionary[key];
                else
                    _marketDataDictionary[key] = priceUpdate;
            }
            // Each tick type updates only its own fields. Any other type leaves the cached object
            // as it was, but still falls through to the contract mapping and event below.
            switch (tick.Type)
            {
                case MarketDataType.MarketData:
                    priceUpdate.YearlyLow = tick.YearlyLow;
                    priceUpdate.YearlyHigh = tick.YearlyHigh;
                    priceUpdate.LastTradeQty = tick.LastTradeQty;
                    priceUpdate.Price = tick.LastTradedPrice;
                    priceUpdate.PrevClose = tick.ClosePrice;
                    priceUpdate.OpenPrice = tick.OpenPrice;
                    priceUpdate.HighPrice = tick.HighPrice;
                    priceUpdate.LowPrice = tick.LowPrice;
                    priceUpdate.AvgPrice = tick.AverageTradePrice;
                    priceUpdate.Bid = (tick.BestBidPrice != 0 ? (tick.BestBidPrice) : 0);
                    priceUpdate.BidSize = (tick.BestBidQty != 0 ? tick.BestBidQty : 0);
                    priceUpdate.Ask = (tick.BestAskPrice != 0 ? (tick.BestAskPrice) : 0);
                    priceUpdate.AskSize = (tick.BestAskQty != 0 ? tick.BestAskQty : 0);
                    priceUpdate.TotBuyQuan = (int)tick.TotalBuyQty;
                    priceUpdate.TotSellQuan = (int)tick.TotalSellQty;
                    priceUpdate.Volume = tick.Volume;
                    // Both timestamps are seconds added to the per-exchange base time from
                    // Global.ExchangeBaseTime, looked up by the tick's exchange name.
                    priceUpdate.TradeDateTime = Global.ExchangeBaseTime[priceUpdate.Exchange].AddSeconds(tick.ExchangeTimeStamp);
                    priceUpdate.ExchangeTradeTime = Global.ExchangeBaseTime[priceUpdate.Exchange].AddSeconds(tick.LastTradeTime);

                    // For BSE, the same sums are shifted back by a further 5 hours 30 minutes.
                    if (priceUpdate.Exchange == "BSE")
                    {
                        priceUpdate.TradeDateTime = Global.ExchangeBaseTime[priceUpdate.Exchange].AddSeconds(tick.ExchangeTimeStamp).Subtract(new TimeSpan(5, 30, 0));
                        priceUpdate.ExchangeTradeTime = Global.ExchangeBaseTime[priceUpdate.Exchange].AddSeconds(tick.LastTradeTime).Subtract(new TimeSpan(5, 30, 0));

                    }
                    // Divisor and format tell consumers how to scale the raw integer price. For
                    // example, a Price of 123456 with divisor 100 shows as 1234.56, while CDS uses
                    // 10,000,000 and four decimals.
                    if (priceUpdate.Exchange == "CDS")
                    {
                        priceUpdate.Divisor = 10000000;
                        priceUpdate.Precision = 4;
                        priceUpdate.DivFormat = "{0:0.0000}";
                    }
                    else
                    {
                        priceUpdate.Divisor = 100;
                        priceUpdate.Precision = 2;
                        priceUpdate.DivFormat = "{0:0.00}";
                    }
                    break;
                case MarketDataType.CircuitLimitMarketData:
                    priceUpdate.HighPriceRange = tick.HighCircuitLimit;
                    priceUpdate.LowPriceRange = tick.LowCircuitLimit;
                    break;
                case MarketDataType.OpenInterestMarketData:
                    priceUpdate.CurrentOpenInterest = tick.CurrentOpenInterest;
                    priceUpdate.InitialOpenInterest = tick.InitialOpenInterest;
                    break;
            }
            //now we need to update the db values for the contracts 
            // first get the contract instance 
            var cont = _main.ReturnContractGivenExchangeAndToken(priceUpdate.Exchange, priceUpdate.StrSymbol);
            // Without a known contract, no event is raised. The cached entry has still been
            // updated above.
            if (cont == null)
                return;
            var curitem = priceUpdate;
            curitem.TradingSymbol = cont.StrTrdSymbol;
            curitem.Key = cont.Token;
            curitem.IsinCode = cont.StrIsin;
            // These assignments overwrite Exchange and StrSymbol on the cached object with the
            // contract's values, after the dictionary key was built from the tick's values.
            curitem.Exchange = cont.Exchange;
            // Strike and OptionType are only filled for series starting with "OPT". Other series
            // get "0" and an empty string, and a null series leaves both untouched.
            if (cont.StrSeries != null)
            {
                curitem.Strike = cont.StrSeries.StartsWith("OPT") ? cont.StrikePrice : "0";
                curitem.OptionType = cont.StrSeries.StartsWith("OPT") ? cont.StrOptionType : "";
            }
            curitem.LotQuantity = 1;
            curitem.InstrumentName = cont.StrSeries;
            // Equity rows show "EQ" in place of an expiry date.
            if (cont.StrSeries == "EQ")
                curitem.SeriesExpiry = "EQ";
            else
                curitem.SeriesExpiry = cont.StrExpiryDate;
            curitem.Symbol = cont.StrSymbolName;
            curitem.StrSymbol = cont.Token;

            this.OnMarketDataUpdate(curitem);
        }


        /// <summary>
        /// Folds one tick into the bar list of every watch entry whose symbol matches
        /// case-insensitively, either opening a new bar or extending the last one. It then notifies
        /// those subscribers. It returns the bars of the last matching entry, or null when nothing
        /// matched or the price is zero.
        /// </summary>
        public List<BarData> RealTimeUpdate(string Symbol, DateTime TradeDateTime, double LastPrice, long Volume, bool StandardHours, string exchange, int lotqty, bool Refresh = false)
        {
            List<BarData> dt = null;
            if (Math.Abs(LastPrice) < 0.0001)
                return null;
            // GetTickVolume converts the incoming volume before use. For MCX it is then divided by
            // the lot size using integer division.
            Volume = GetTickVolume(Symbol, Volume);
            if (exchange.Contains("MCX") && lotqty > 0)
                Volume /= lotqty;
            DateTime tBarTradeDateTime = DateTime.MaxValue;
            for (int i = 0; i < m_WatchList.Count; ++i)
            {
                if (i >= m_WatchList.Count)
                    break;
                if (m_WatchList[i].Symbol.ToUpper() != Symbol.ToUpper())
                    continue;
                DateTime dtBarTime = DateTime.MaxValue;
                List<BarData> l_barData = m_WatchList[i].Bars;
                // The session start time is chosen per exchange and anchors minute and hour bar
                // boundaries. Exchanges not listed keep midnight.
                TimeSpan startTime = new TimeSpan(0, 0, 0);
                switch (exchange)
                {

                    case "CDS":
                        startTime = new TimeSpan(9, 0, 0);
                        break;
                    case "BSE":
                    case "BFO":
                    case "NSE":
                    case "NFO":
                        startTime = new TimeSpan(9, 15, 0);
                        break;

                    case "MCX":
                        startTime = new TimeSpan(10, 0, 0);
                        break;

                }
                double dTimePeriod = 0.0;
                // With no bars yet, the reference time is one day before the tick, so most bar
                // types see a period of at least 1 and open a first bar.
                if (l_barData.Count <= 0)
                {
                    dTimePeriod = 0.0;
                    tBarTradeDateTime = TradeDateTime.AddDays(-1.0);
                }
                else
                {
                    // The last bar's seconds are zeroed in place so it sits on a whole minute
                    // before being used as the reference time.
                    l_barData[l_barData.Count - 1].TradeDate = l_barData[l_barData.Count - 1].TradeDate.AddSeconds(-l_barData[l_barData.Count - 1].TradeDate.Second);
                    tBarTradeDateTime = l_barData[l_barData.Count - 1].TradeDate;
                    double prevClosePrice = l_barData[l_barData.Count - 1].ClosePrice;
                    // A price outside 0.2 to 1.8 times the previous close is treated as a bad
                    // tick. For example, with a close of 100, both 181 and 19 make the method
                    // return at once, skipping later entries and all subscriber notifications.
                    if (LastPrice > (prevClosePrice * 1.8) || LastPrice < (prevClosePrice * 0.2))
                    {
                        return l_barData;
                    }
                }

                Periodicity BarType = m_WatchList[i].BarType;

                switch (BarType)
                {

                    case Periodicity.Secondly:
                        // The period counts whole bar sizes elapsed since the last bar. The new
                        // bar's time is the last bar's time advanced by that whole number of bar
                        // sizes.
                        dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalSeconds / m_WatchList[i].BarSize;
                        dtBarTime = tBarTradeDateTime.AddSeconds(((int)dTimePeriod) * (m_WatchList[i].BarSize));
                        break;


                    case Periodicity.Minutely:
                        // Minutes are measured from the session start so bars align to it. For
                        // example, with a 9:15 start, a 10:22:40 tick and a BarSize of 5, this
                        // gives 67 minutes, remainder 2, and a bar time of 10:20:00. Against a
                        // last bar at 10:15:00, 7.67 / 5 = 1.53 opens a new bar.
                        TimeSpan duration = new TimeSpan(TradeDateTime.Hour - startTime.Hours, TradeDateTime.Minute - startTime.Minutes, TradeDateTime.Second);
                        int tempTotalMintes = (int)duration.TotalMinutes;

                        if ((tempTotalMintes % m_WatchList[i].BarSize) == 0)
                        {
                            dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalMinutes / m_WatchList[i].BarSize;
                            dtBarTime = TradeDateTime;
                            dtBarTime = dtBarTime.AddSeconds(-dtBarTime.Second);
                        }
                        else
                        {
                            
                            int tempValue = tempTotalMintes % m_WatchList[i].BarSize;
                            DateTime tempTradeDateTime = TradeDateTime.AddMinutes(-tempValue).AddSeconds(-TradeDateTime.Second);
                            dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalMinutes / m_WatchList[i].BarSize;
                            dtBarTime = tempTradeDateTime;
                        }

                        break;


                    case Periodicity.Hourly:
                        // Hours are measured from the session start, and the minute and second
                        // parts of that offset are stripped. For example, with a 9:15 start, a
                        // tick at 11:40:10 gives 2h25m10s and, for a BarSize of 1, a bar time of
                        // 11:15:00.
                        TimeSpan temp = new TimeSpan(TradeDateTime.Hour - startTime.Hours, TradeDateTime.Minute - startTime.Minutes, TradeDateTime.Second);
                        int totalHours = (int)temp.TotalHours;

                        if (totalHours % m_WatchList[i].BarSize == 0)
                        {
                            dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalHours / m_WatchList[i].BarSize;
                            dtBarTime = TradeDateTime.AddMinutes(-temp.Minutes).AddSeconds(-temp.Seconds);
                        }
                        else
                        {
                            int tempValue = totalHours % m_WatchList[i].BarSize;
                            DateTime tempTradeDateTime = TradeDateTime.AddHours(-tempValue).AddMinutes(-temp.Minutes).AddSeconds(-temp.Seconds);
                            // Unlike the minute case, this period is measured from the aligned bar
                            // time rather than the raw tick time.
                            dTimePeriod = (tempTradeDateTime - tBarTradeDateTime).TotalHours / m_WatchList[i].BarSize;
                            dtBarTime = tempTradeDateTime;
                        }
                        break;
                    case Periodicity.Daily:
                        dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalDays / m_WatchList[i].BarSize;
                        dtBarTime = tBarTradeDateTime.AddDays(((int)dTimePeriod) * (m_WatchList[i].BarSize));
                        break;
                    case Periodicity.Weekly:
                        // Uses the same formula as the daily case, in days divided by BarSize.
                        dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalDays / (m_WatchList[i].BarSize);
                        dtBarTime = tBarTradeDateTime.AddDays(((int)dTimePeriod) * (m_WatchList[i].BarSize));
                        break;
                    case Periodicity.Monthly:
                        // Counts calendar months between the two dates. A new bar is stamped with
                        // the tick time itself.
                        dTimePeriod = (TradeDateTime.Year - tBarTradeDateTime.Year) * 12 + TradeDateTime.Month - tBarTradeDateTime.Month;
                        if (dTimePeriod >= 1)
                            dtBarTime = TradeDateTime;
                        else
                            dtBarTime = tBarTradeDateTime;
                        break;
                    case Periodicity.Yearly:
                        // Counts 252-day spans, and the bar time advances by that whole count
                        // times BarSize days.
                        dTimePeriod = ((TradeDateTime) - (tBarTradeDateTime)).TotalDays / 252;
                        dtBarTime = tBarTradeDateTime.AddDays(((int)(((TradeDateTime) - (tBarTradeDateTime)).TotalDays / 252)) * (m_WatchList[i].BarSize));
                        break;
                    default:
                        break;
                }


                // At least one whole period elapsed, so a new bar starts with all four prices
                // equal to the tick. Volume is added onto the new bar's initial value.
                if (dTimePeriod >= 1)
                {
                    l_barData.Add(new BarData());
                    l_barData[l_barData.Count - 1].TradeDate = dtBarTime;
                    l_barData[l_barData.Count - 1].OpenPrice = LastPrice;
                    l_barData[l_barData.Count - 1].HighPrice = LastPrice;
                    l_barData[l_barData.Count - 1].LowPrice = LastPrice;
                    l_barData[l_barData.Count - 1].ClosePrice = LastPrice;
                    l_barData[l_barData.Count - 1].Volume += Volume;
                    m_WatchList[i].IsNewBar = true;
                    m_WatchList[i].Bars = l_barData;
                    m_WatchList[i].RTLastTradeTime = dtBarTime;

                }
                else
                {
                    // Reachable when there are no bars and less than one period elapsed, for
                    // example a monthly watch whose one-day-back reference falls in the same
                    // month.
                    if (l_barData.Count <= 0)
                        return l_barData;
                    l_barData[l_barData.Count - 1].ClosePrice = LastPrice;

                    if (LastPrice > l_barData[l_barData.Count - 1].HighPrice)
                    {

                        l_barData[l_barData.Count - 1].HighPrice = LastPrice;
                    }

                    if (LastPrice < l_barData[l_barData.Count - 1].LowPrice)
                        l_barData[l_barData.Count - 1].LowPrice = LastPrice;

                    l_barData[l_barData.Count - 1].Volume += Volume;
                    m_WatchList[i].IsNewBar = false;
                    m_WatchList[i].Bars = l_barData;

                }

                dt = l_barData;
            }

            // Notification happens in a second pass under the watch-list lock, after all matching
            // entries have been updated.
            lock (m_WatchList)
            {
                for (int i = 0; i < m_WatchList.Count; ++i)
                {
                    if (m_WatchList[i].Symbol.ToUpper() != Symbol.ToUpper())
                        continue;
                    // Subscribers whose handle is zero are dropped. The i-- makes the loop
                    // re-examine the entry that shifts into the freed slot.
                    if (m_WatchList[i].Subscriber.GetHandle() == IntPtr.Zero)
                    {
                        m_WatchList.RemoveAt(i--);
                        continue;
                    }
                    m_WatchList[i].Subscriber.PriceUpdate(Symbol,  TradeDateTime, LastPrice, Volume);
                    // Sends the last bar together with the new-bar flag set in the first pass.
                    m_WatchList[i].Subscriber.BarUpdate(Symbol, m_WatchList[i].BarType, m_WatchList[i].BarSize, m_WatchList[i].Bars[m_WatchList[i].Bars.Count - 1], m_WatchList[i].IsNewBar);
                }
            }

            return dt;
        }

        // This code added for updating 1 mimute ohlc data, for showing the moving average dots to the left of the market 
        // watch window.

        public void UpdateOhlc(DDFDataManager.PriceUpdate priceUpdate)
        {
            // A zero open price marks a fresh bar, which is seeded with the scaled price and the
            // current volume. For example, a Price of 250050 with divisor 100 seeds 2500.50.
            if (Math.Abs(priceUpdate.OhlcBarData.OpenPrice) < 0.0001)
            {
                priceUpdate.OhlcBarData.OpenPrice = priceUpdate.Price / priceUpdate.Divisor;
                priceUpdate.OhlcBarData.HighPrice = priceUpdate.Price / priceUpdate.Divisor;
                priceUpdate.OhlcBarData.LowPrice = priceUpdate.Price / priceUpdate.Divisor;
                priceUpdate.OhlcBarData.ClosePrice = priceUpdate.Price / priceUpdate.Divisor;
                priceUpdate.OhlcBarData.Volume = priceUpdate.Volume;
            }
            if ((priceUpdate.Price / priceUpdate.Divisor) > priceUpdate.OhlcBarData.HighPrice)
                priceUpdate.OhlcBarData.HighPrice = priceUpdate.Price / priceUpdate.Divisor;
            if ((priceUpdate.Price / priceUpdate.Divisor) < priceUpdate.OhlcBarData.LowPrice)
                priceUpdate.OhlcBarData.LowPrice = priceUpdate.Price / priceUpdate.Divisor;
            priceUpdate.OhlcBarData.ClosePrice = priceUpdate.Price / priceUpdate.Divisor;

            // Once 60 seconds have passed since the bar's TradeDate, it is replaced by a zeroed
            // bar stamped now, so the next call reseeds it. The finished bar is not kept.
            if (DateTime.Now.Subtract(priceUpdate.OhlcBarData.TradeDate).TotalSeconds >= 60)
            {
                priceUpdate.OhlcBarData = new BarData()
                {
                    TradeDate = DateTime.Now,
                    ClosePrice = 0,
                    OpenPrice = 0,
                    HighPrice = 0,
                    LowPrice = 0,
                    Volume = 0
                };
            }
        }

        public readonly Dictionary<string, List<BarData>> _ohlcBarData = new Dictionary<string, List<BarData>>();
        // DataManager methods

        public SnapQuote GetLatestSnapQuote(string exchange, string token)
        {
            // The key format must match the one built by the snap-quote handler. An unknown key
            // returns null.
            string key = exchange + "_" + token;
            lock (_snapQuoteDictionary)
                return _snapQuoteDictionary.ContainsKey(key) ? _snapQuoteDictionary[key] : null;

        }

        /// <summary>
        /// Returns the live cached object, not a copy, or null when no tick has arrived for that
        /// key.
        /// </summary>
        public DDFDataManager.PriceUpdate GetLatestMarketData(string exchange, string token)
        {
            string key = exchange + "_" + token;
            lock (_marketDataDictionary)
                return _marketDataDictionary.ContainsKey(key) ? _marketDataDictionary[key] : null;
        }
        public string _nsebseStartTime = "09:15:00";
        public string _cdsStartTime = "09:00:00";
        public string _mcxStartTime = "10:00:00";
        public string _nsebseEndTime = "15:29:59";
        public string _cdsEndTime = "16:59:59";
        public string _mcxEndTime = "23:55:59";

        /// <summary>
        /// A null subscriber is ignored. Duplicate entries for the same symbol and subscriber are
        /// allowed and each one is updated separately.
        /// </summary>
        public void AddWatch(string Symbol, IDataSubscriber Subscriber, Periodicity BarType, int BarSize)
        {
            if (Subscriber == null)
                return;
            m_WatchList.Add(new WatchItem
            {
                Symbol = Symbol,
                BarType = BarType,
                BarSize = BarSize,
                Subscriber = Subscriber,
                Bars = new List<BarData>()
            });
        }
        /// <summary>
        /// The list is copied, so bars appended later do not reach the caller's list. The BarData
        /// objects themselves are shared, so in-place edits to the last bar are seen by both.
        /// </summary>
        public void AddWatch(string Symbol, IDataSubscriber Subscriber, Periodicity BarType, int BarSize, List<BarData> bars)
        {
            if (Subscriber == null)
                return;
            m_WatchList.Add(new WatchItem
            {
                Symbol = Symbol,
                BarType = BarType,
                BarSize = BarSize,
                Subscriber = Subscriber,
                Bars = new List<BarData>(bars)
            });
        }
        /// <summary>
        /// Removes every entry matching the symbol case-insensitively and the subscriber's handle,
        /// and reports whether any were removed.
        /// </summary>
        public bool RemoveWatch(string Symbol, IDataSubscriber Subscriber)
        {
            bool found = false;
            for (int i = 0; i < m_WatchList.Count; ++i)
            {
                if (i >= m_WatchList.Count)
                    break;
                if (m_WatchList[i].Symbol.ToUpper() == Symbol.ToUpper() && m_WatchList[i].Subscriber != null && m_WatchList[i].Subscriber.GetHandle() == Subscriber.GetHandle())
                {
                    // Decrementing i keeps the element that shifts into this index from being
                    // skipped.
                    m_WatchList.RemoveAt(i--);
                    found = true;
                }
            }
            return found;
        }


        private static DataFeed _instance;
        private frmMain _main;
        private Ray.RayApi _api;
        public static readonly Dictionary<string, Dictionary<SubscriptionTYpe, int>> SubscriptionMap = new Dictionary<string, Dictionary<SubscriptionTYpe, int>>();
    }
}
