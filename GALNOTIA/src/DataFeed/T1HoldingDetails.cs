// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Holds one holding or collateral record with every field, including quantities, prices and
    /// haircut, stored as a string, so any arithmetic needs parsing first.
    /// </summary>
    public class T1HoldingDetails
    {
        /// <summary>
        /// Exchange, series, symbol name, symbol code and ISIN each come paired with an Other
        /// field; nothing here links or checks the two values.
        /// </summary>
        public string Exchange;
        public string ExchangeOther;
        public string Series;
        public string SeriesOther;
        public string SymbolName;
        public string SymbolNameOther;
        public string SymbolCode;
        public string SymbolCodeOther;
        public string Isin;
        public string IsinOther;
        public string ClientId;
        public string ProductCode;
        public string CollateralType;
        public string Qty;
        public string UsedQty;
        public string T1HoldingQty;
        public string Price;
        public string HairCut;
        public string TargetProduct;
        public string Nseltp;
        public string CollateralQty;
        public string CollateralUpdateQty;
        public string HoldingUpdateQty;
        public string Bseltp;
        public string ScriptCode;
    }
}
