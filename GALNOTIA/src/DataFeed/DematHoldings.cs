/*
 * Holds one demat holding row as a struct with no logic; every value is text except BuyAvg.
 */
namespace GALNOTIA.DataFeed
{
    public struct DematHoldings
    {
        public string WithheldQty;
        public string UsedQty;
        public string TrdSymbol;
        public string TargetProduct;
        public string T1Qty;
        public string Qty;
        public string Product;
        public string Price;
        public string NseLtp;
        public string Isin;
        public string InstruToken;
        public string HoldingUpdateQty;
        public string Haircut;
        public string Exchange;
        public string CollateralUpdateQty;
        public string CollateralType;
        public string CollateralQty;
        public string ClientId;
        /// <summary>
        /// The only numeric field, so it defaults to 0 while the rest default to null.
        /// </summary>
        public double BuyAvg;
        public string BseLtp;
    }
}
