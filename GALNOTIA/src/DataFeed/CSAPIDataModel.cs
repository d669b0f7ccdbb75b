/*
 * Declares the enums, small value structs and callback signatures the data feed uses for market
 * data, order, trade and alert updates and for login steps. No type here has behaviour; the
 * structs only carry values.
 */
using System.Collections.Generic;

namespace GALNOTIA.DataFeed
{
    #region Struct & Enums

    #region TradeUpdates

    /// <summary>
    /// UNKNOWN is 0, so an unset SubscriptionTYpe reads as UNKNOWN.
    /// </summary>
    public enum SubscriptionTYpe
    {
        UNKNOWN = 0,
        MARKETDATA = 1,
        SNAPQUOTE = 2
    };

    public delegate void OrderBookSnapEventHandler(SnapQuote quote);

    public delegate void MarketDataEventHandler(DDFDataManager.PriceUpdate quote);

    public delegate void TrdUpdtEventHandler(Ray.StTradeUpdate TrdUpdate);

    public delegate void OrdUpdtEventHandler(Ray.StOrderUpdate ordUpdate);

    public delegate void AlertUpdtEventHandler(Ray.StBasicAlert AlertUpdate);

    public delegate void BackendDataReceived(
        List<DataManager.BarData> cfvLogicset,
        string key
        );

    public delegate void DataFetchComplete();
    #endregion

    /// <summary>
    /// Starts at 1, so a default Exchange value is 0, which matches no member.
    /// </summary>
    public enum Exchange
    {
        NSE = 1,
        NFO = 2,
        CDS = 3,
        MCX = 4,
        MCXSX = 5,
        BSE = 6,
        BFO = 7
    }


    public delegate void LoginSuccess();

    public delegate void Login2FA(LoginResponse res);

    /// <summary>
    /// Plain value bundle; PNL is stored as given, not derived from the averages and quantities
    /// beside it.
    /// </summary>
    public struct SnapQuoteAvgPrice
    {
        public string TradingSymbol;
        public string ProductCode;

        public int NetQty;
        public int BuyAvgQty;
        public int SellAvgQty;

        public double BuyAvgPrice;
        public double SellAvgPrice;

        public double PNL;
    }
    #endregion

    public struct TwoFaResponseSuccess
    {
        public string auth_token;

        public bool reset_password;
        public bool reset_two_fa;
    }

    #region Structs

    public struct TriggerRangeData
    {
        public string trigger_range;
        public string trigger_percent;
    }

    /// <summary>
    /// exchange_code is an int and exchange a string, carried side by side with nothing here tying
    /// one to the other.
    /// </summary>
    public struct RayContract
    {
        public string trading_symbol;
        public bool tradable;
        public string symbol;
        public bool index;
        public int exchange_code;
        public string exchange;
        public string company;
        public string code;
        public int lotSize;
        public string series;
    }

    #endregion
}
