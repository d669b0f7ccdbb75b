/*
 * Copies one live quote update into a flat record whose marshalled byte layout is fixed by field
 * order and type. The constructor reads every value from the update and renames some of them: the
 * previous close becomes ClosePrice, and the price range bounds become LowDpr and HighDpr. It also
 * maps the exchange code through Global.ExchangeMap and turns both timestamps into whole Unix
 * seconds.
 */
using System;
using System.Runtime.InteropServices;

namespace GALNOTIA
{
    /// <summary>
    /// Pack = 1 removes padding, so each field follows the previous one byte for byte. Reordering
    /// or retyping any field changes the record every reader sees.
    /// </summary>
    [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class MarketDataToExcel
    {
        public Int32 Divisor;

        public Int32 Precision;

        public double BidPrice;

        public Int64 BidQty;

        public double AskPrice;

        public Int64 AskQty;

        /// <summary>
        /// Marshals in place as a fixed run of three elements rather than as a pointer.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 3)]
        public Char[] Exchange;

        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 30)]
        public Char[] TradingSymbol;

        public double LastTradePrice;

        public Int64 LastTradeQuantity;

        public UInt32 ExchangeTimestamp;

        public UInt32 LastTradeTime;

        public double LowDpr;

        public double HighDpr;

        public double OpenPrice;

        public double ClosePrice;

        public double HighPrice;

        public double LowPrice;

        public Int64 TotalBuyQty;

        public Int64 TotalSellQty;

        public double YearlyHigh;

        public double YearlyLow;

        public double AvgTradePrice;

        public double OpenInterest;

        public Int64 TradeVolume;

        public MarketDataToExcel(DDFDataManager.PriceUpdate data)
        {
            this.Divisor          = data.Divisor;
            this.Precision        = data.Precision;

            this.BidPrice         = data.Bid;
            this.BidQty           = data.BidSize;
            this.AskPrice         = data.Ask;
            this.AskQty           = data.AskSize;

            this.Exchange         = Global.ExchangeMap[data.Exchange].ToCharArray();
            this.TradingSymbol    = data.TradingSymbol.ToCharArray();
            
            this.LastTradePrice   = data.Price;
            this.LastTradeQuantity= data.LastTradeQty;
            // Seconds since 1970-01-01, with the fraction dropped by the cast; for example,
            // 1970-01-02 00:00:30.9 gives 86430. DateTime.Kind is ignored, so no time zone shift
            // is applied.
            this.ExchangeTimestamp= (uint)(data.TradeDateTime - new DateTime(1970, 1, 1)).TotalSeconds;
            this.LastTradeTime    = (uint)(data.ExchangeTradeTime - new DateTime(1970, 1, 1)).TotalSeconds;

            this.LowDpr           = data.LowPriceRange;
            this.HighDpr          = data.HighPriceRange;
            this.OpenPrice        = data.OpenPrice;
            this.HighPrice        = data.HighPrice;
            this.LowPrice         = data.LowPrice;
            this.ClosePrice       = data.PrevClose;
            this.TotalBuyQty      = data.TotBuyQuan;
            this.TotalSellQty     = data.TotSellQuan;
            this.YearlyHigh       = data.YearlyHigh;
            this.YearlyLow        = data.YearlyLow;
            this.AvgTradePrice    = data.AvgPrice;
            this.OpenInterest     = data.CurrentOpenInterest;
            this.TradeVolume      = data.Volume;
        }
    }
}
