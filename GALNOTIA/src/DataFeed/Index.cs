// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Holds one index's values; every level, from current to yearly high and low, is an int, and
    /// ExchangeDateTime stays an unparsed string.
    /// </summary>
    public class Index
    {
        public string StrExchSeg;
        public string StrIndexName;
        public int LValue;
        public int LLowValue;
        public int LHighValue;
        public int LOpenValue;
        public int LCloseValue;
        public int LYearlyHigh;
        public int LYearlyLow;
        public string ExchangeDateTime;
    }
}
