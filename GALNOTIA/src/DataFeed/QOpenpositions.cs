/*
 * Holds one open position as auto-properties with no logic. Quantities and amounts are double,
 * SettlementPrice and TradeDate are text, and the Cf values plus the CfUpdated flag are set by
 * whatever code fills the object.
 */
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Quantities here are double, while Position uses int, so copying values between the two needs
    /// a cast or rounding.
    /// </summary>
    public class QOpenpositions
    {
        /// <summary>
        /// AvgPrice
        /// </summary>
        public double AvgPrice{ get; set; }
        /// <summary>
        /// AvgPriceQty
        /// </summary>
        public double AvgPriceQty{ get; set; }
        /// <summary>
        /// ClosingPrice
        /// </summary>
        public double ClosingPrice{ get; set; }
        /// <summary>
        /// Plain text, not the Exchange enum declared in the same namespace, so comparing against
        /// that enum needs a conversion.
        /// </summary>
        public string Exchange{ get; set; }
        /// <summary>
        /// OptionType
        /// </summary>
        public string OptionType{ get; set; }
        /// <summary>
        /// Quantity
        /// </summary>
        public double Quantity{ get; set; }
        /// <summary>
        /// SettlementPrice
        /// </summary>
        public string SettlementPrice{ get; set; }
        /// <summary>
        /// TradeDate
        /// </summary>
        public string TradeDate{ get; set; }
        /// <summary>
        /// TradingSymbol
        /// </summary>
        public string Symbol{ get; set; }
        /// <summary>
        /// TradeType
        /// </summary>
        public string TradeType{ get; set; }
        /// <summary>
        /// UnrealizedProfit
        /// </summary>
        public double UnrealizedProfit{ get; set; }
        
        //CF Values
        /// <summary>
        /// CfBuyQty
        /// </summary>
        public double CfBuyQty { get; set; }
        /// <summary>
        /// CfSellQty
        /// </summary>
        public double CfSellQty { get; set; }
        /// <summary>
        /// CfBuyAmount
        /// </summary>
        public double CfBuyAmount { get; set; }
        /// <summary>
        /// CfSellAmount
        /// </summary>
        public double CfSellAmount { get; set; }

        /// <summary>
        /// Starts false, and nothing in this class sets it; the code that assigns the Cf values
        /// must also set this flag.
        /// </summary>
        public bool CfUpdated { get; set; }
    }
}
