/*
 * Holds one price bar as settable properties. A bar can be filled field by field or through one of
 * two constructors that differ only in whether open interest is given. Bars built without open
 * interest keep OpenInterest at 0, and neither constructor sets jDate.
 */
using System;

namespace GALNOTIA
{
    public class BarData
    {
        public DateTime TradeDateTime { get; set; }

        public double OpenPrice { get; set; }

        public double HighPrice { get; set; }

        public double LowPrice { get; set; }

        public double ClosePrice { get; set; }

        public Int64 OpenInterest { get; set; }

        public Int64 Volume { get; set; }

        /// <summary>
        /// Stays 0 unless assigned directly, since no constructor writes it.
        /// </summary>
        public double jDate { get; set; }

        public BarData()
        {
        }

        public BarData(DateTime barDateTime, double openPrice, double highPrice, double lowPrice, double closePrice, Int64 volume, Int64 openInterest)
        {
            this.TradeDateTime = barDateTime;
            this.OpenPrice = openPrice;
            this.HighPrice = highPrice;
            this.LowPrice = lowPrice;
            this.ClosePrice = closePrice;
            this.Volume = volume;
            this.OpenInterest = openInterest;
        }

        public BarData(DateTime barDateTime, double openPrice, double highPrice, double lowPrice, double closePrice, Int64 volume)
        {
            this.TradeDateTime = barDateTime;
            this.OpenPrice = openPrice;
            this.HighPrice = highPrice;
            this.LowPrice = lowPrice;
            this.ClosePrice = closePrice;
            this.Volume = volume;
        }

        /// <summary>
        /// Reports time, prices and volume only. OpenInterest and jDate are left out, and values
        /// are formatted with the current culture.
        /// </summary>
        public override String ToString()
        {
            return String.Format("BarDateTime: {0}, OpenPrice: {1}, HighPrice: {2}, LowPrice: {3}, ClosePrice: {4}, Volume: {5}",
                this.TradeDateTime,
                this.OpenPrice,
                this.HighPrice,
                this.LowPrice,
                this.ClosePrice,
                this.Volume);
        }
    }
}
