/*
 * Holds one position row as public fields with no logic, so nothing here keeps NetQty, the buy and
 * sell quantities, the amounts and P&L consistent with each other; the code that fills the object
 * owns those rules. Fields ending in Mtm sit beside plain ones as separate values, e.g.
 * AvgBuyPrice and AvgBuyPriceMtm.
 */
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Position
    /// </summary>
    public class Position
    {
        public double ClosePrice;
        public string Product;
        public int TotSellQty;

        public double CfAvgBuyPriceMtm;
        public double AvgBuyPriceMtm;
        public double CfAvgSellPriceMtm;

        public int NetQty;
        public double Ltp;
        public double NetAmt;
        public double NetAmtMtm;
        public double Mtm;
        public string OmsOrdId;
        public double UnrealisedPnl;
        public string Token;
        public int BuyQty;
        /// <summary>
        /// StrikePrice and Bep are text, unlike the numeric prices around them, so they need
        /// parsing before any arithmetic.
        /// </summary>
        public string StrikePrice;
        public string Bep;
        public double BuyAmt;
        public double AvgSellPriceMtm;
        public bool Enabled;
        public double BuyAmtMtm;
        public double AvgBuyPrice;
        public int TotBuyQty;
        public double SellAmt;
        public double ClsPriceMtm;
        public string FillId;
        public int Multiplier;
        public string Exchange;
        public string TrdSymbol;
        public string ClientId;
        public double AvgSellPrice;
        public int SellQty;
        public int CfBuyQty;
        public double RealisedPnl;
        public double SellAmtMtm;
        public int CfSellQty;
    }
}
