using System;
using System.Runtime.InteropServices;

namespace Ray
{
    /// <summary>
    /// One market-feed tick as it comes off the wire (Pack=1, little endian). Prices are integers
    /// scaled by 100 (by 10^7 for CDS); times are epoch seconds.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class FullMarketTick
    {
        public MarketDataType Type;
        public byte Exchange;
        public int InstrumentToken;
        public int LastTradedPrice;
        public int LastTradeQty;
        public int LastTradeTime;
        public int AverageTradePrice;
        public long Volume;
        public long TotalBuyQty;
        public long TotalSellQty;
        public int OpenPrice;
        public int HighPrice;
        public int LowPrice;
        public int ClosePrice;
        public int YearlyHigh;
        public int YearlyLow;
        public int BestBidPrice;
        public int BestBidQty;
        public int BestAskPrice;
        public int BestAskQty;
        public int ExchangeTimeStamp;
        public int HighCircuitLimit;
        public int LowCircuitLimit;
        public int CurrentOpenInterest;
        public int InitialOpenInterest;
    }

    /// <summary>What a FullMarketTick carries.</summary>
    public enum MarketDataType : byte
    {
        MarketData,
        CircuitLimitMarketData,
        OpenInterestMarketData,
    }

    /// <summary>Exchange codes of the feed, as in Global.ExchangeCodeMap.</summary>
    public enum Exchange : byte
    {
        NSE = 1,
        NFO = 2,
        CDS = 3,
        MCX = 4,
        MCXSX = 5,
        BSE = 6,
        BFO = 7
    }
}
