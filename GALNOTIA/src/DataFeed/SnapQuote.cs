// ReSharper disable once CheckNamespace

namespace GALNOTIA.DataFeed
{
    public class SnapQuote
    {
        public string StrExchange;
        public string TrdSymbol;
        public string StrSymbol;
        public string StrExchTimeStamp;
        /// <summary>
        /// The six depth arrays are created together in the constructor with one shared length, so
        /// an index that is valid in one is valid in all the others.
        /// </summary>
        public double[] BestSellPrice;
        public double[] BestBuyPrice;
        public int[] BestSellSize;
        public int[] BestBuySize;
        public int[] BestSellQuan;
        public int[] BestBuyQuan;
        public double OpenPrice;
        public double HighPrice;
        public double LowPrice;
        public double ClosePrice;
        public double PrevClose;
        public double TradePrice;
        public string TradeTime;
        public double HighPriceRange;
        public double LowPriceRange;
        public double AvgPrice;
        public int TradeVolume;
        public int TotBuyQty;
        public int TotSellQty;
        public double OpnInterest;
        public int LastTradeQty;
        public int YearlyHigh;
        public int YearlyLow;
        public string LastTradeTime;

        /// <summary>
        /// Allocates each depth array with orderBookSize slots, all zero until filled; for example,
        /// 5 gives levels 0 to 4. Zero gives empty arrays, and a negative size throws
        /// OverflowException.
        /// </summary>
        public SnapQuote(int orderBookSize)
        {
            BestSellPrice = new double[orderBookSize];
            BestBuyPrice = new double[orderBookSize];
            BestSellSize = new int[orderBookSize];
            BestBuySize = new int[orderBookSize];
            BestSellQuan = new int[orderBookSize];
            BestBuyQuan = new int[orderBookSize];
        }
    }
}
