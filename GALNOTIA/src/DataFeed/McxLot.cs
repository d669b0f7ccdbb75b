// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    public class McxLot
    {
        public int TradingUnit;
        public int LotSize;
        public double LotSizeRatio;
    }
}
