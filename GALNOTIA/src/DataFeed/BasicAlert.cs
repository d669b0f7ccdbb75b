/*
 * Holds one price alert's settings and identity as public fields; the constructor only sizes the
 * UserSetValues array.
 */
namespace GALNOTIA.DataFeed
{
    public class BasicAlert
    {
        public string Exchange;
        public string Condition;
        public int Expiry;
        public string Frequency;
        public string InstrumentToken;
        public string StateAfterExpiry;
        public string UserMessage;
        public decimal[] UserSetValues;
        public string WaitTime;

        public string ClientId;
        public string AlertId;
        public string Status;
        public string TradingSymbol;

        /// <summary>
        /// Creates orderBookSize zero-valued entries; 0 gives an empty array and a negative size
        /// throws OverflowException.
        /// </summary>
        public BasicAlert(int orderBookSize)
        {
            this.UserSetValues = new decimal[orderBookSize];
        }
    }
}
