/*
 * Holds one screener row with no logic; prices, volume and turnover are decimal, but Days,
 * DaysChange and DaysPerChange are text and need parsing before sorting.
 */
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Screeners
    /// </summary>
    public class Screeners
    {
        public string GainerLoser;
        public string PredefinedIndex;
        public string Days;
        public string Exchange;
        public string TradingSymbol;
        public string Token;
        public decimal LTP;
        public string DaysChange;
        public string DaysPerChange;
        public decimal Volume;
        public decimal TurnoverValue;
        public decimal PrevClose;
    }
}
