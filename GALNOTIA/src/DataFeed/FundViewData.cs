/*
 * Holds one user's fund and margin limits as a struct of text fields with no logic. Every amount,
 * including balances, margins and P&L, is a string, so callers must parse before adding or
 * comparing. The struct itself checks nothing.
 */
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// As a struct, assigning or passing it copies all fields, so changing a copy leaves the
    /// original untouched. In default(FundViewData) every field is null, even those the summaries
    /// call mandatory, because nothing here enforces them.
    /// </summary>
    public struct FundViewData
    {
        /// <summary>
        /// The mandatory field contains the Adhoc
        /// </summary>
        public string Adhoc;

        /// <summary>
        /// The mandatory field contains the available balance in the RMS limits for that particular user ID
        /// </summary>
        public string UtilizedAmt;

        /// <summary>
        /// The mandatory field contains the unrealised MTM with the required broker additional / reduced credit limit
        /// </summary>
        public string UnrealisedMtm;

        /// <summary>
        /// The mandatory field contains the stock valuation
        /// </summary>
        public string StkValuation;

        /// <summary>
        /// The mandatory field contains the span margin
        /// </summary>
        public string SpanMrgn;

        /// <summary>
        /// The mandatory field contains the scripbasket margin
        /// </summary>
        public string ScripBasketMrgn;

        /// <summary>
        /// The mandatory field contains the account premium
        /// </summary>
        public string PremiumPrsnt;

        /// <summary>
        /// The mandatory field contains the payin amount
        /// </summary>
        public string PayinAmt;

        /// <summary>
        /// The mandatory field contains the account opening balance
        /// </summary>
        public string OpeningBal;

        /// <summary>
        /// The mandatory field contains the notional cash
        /// </summary>
        public string NotionalCash;

        /// <summary>
        /// The mandatory field contains nfo spread benefit
        /// </summary>
        public string NfoSpreadBenefit;

        /// <summary>
        /// The mandatory field contains the MFS amount utilized by the user
        /// </summary>
        public string MfsAmtUsed;

        /// <summary>
        /// The mandatory field contains the exposure margin
        /// </summary>
        public string ExposureMrgn;

        /// <summary>
        /// The mandatory fields contain the value of the Direct deposited collaterals
        /// </summary>
        public string DirectCollVal;

        /// <summary>
        /// The mandatory field contains CO margin required
        /// </summary>
        public string CoMrgnReq;

        /// <summary>
        /// The mandatory field contains the CNC sell credit
        /// </summary>
        public string CncSellCreditPrsnt;

        /// <summary>
        /// The mandatory field contains the CNC margin utilized
        /// </summary>
        public string CncMrgnUsed;

        /// <summary>
        /// The mandatory field contains the CDS spread benefit
        /// </summary>
        public string CdsSpreadBenefit;

        /// <summary>
        /// The mandatory field contains the branch Adhoc
        /// </summary>
        public string BranchAdhoc;

        /// <summary>
        /// The mandatory field contains the booked pnl
        /// </summary>
        public string BookedPnl;

        /// <summary>
        /// The mandatory field contains BO margin required
        /// </summary>
        public string BoMrgnReq;
        
        /// <summary>
        /// Also text and null by default; like every other field, the struct neither parses nor
        /// checks it.
        /// </summary>
        public string CncUnrealizedMtm;
        /// <summary>
        /// Assigned independently of CncUnrealizedMtm; nothing here relates the two values.
        /// </summary>
        public string CncRealizedMtm;

    }
}
