/*
 * Holds one holding row as auto-properties with no logic; quantities are decimal while prices are
 * double, so mixing them needs an explicit cast.
 */
namespace GALNOTIA.DataFeed
{
    public class QHoldings
    {
        public double BuyAvg{ get; set; }
        public double BuyValue{ get; set; }
        public double ClosingPrice{ get; set; }
        public string Date{ get; set; }
        public string HoldingType{ get; set; }
        public string Isin{ get; set; }
        public decimal OpenQuantity{ get; set; }
        public decimal Quantity{ get; set; }
        public string Symbol{ get; set; }
    }
}
