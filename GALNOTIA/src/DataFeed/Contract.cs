/*
 * Holds one tradable instrument's reference data as public fields and can be duplicated through a
 * field-by-field copy constructor. Strike and expiry appear both as numbers and as strings, and
 * the copy keeps each form exactly as the source has it, converting nothing.
 */
using System;

// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Marked serializable so instances can pass through .NET serializers that require this
    /// attribute.
    /// </summary>
    [Serializable]
    public class Contract
    {
        public string Exchange;
        public string Token;
        public string StrSeries;
        public string StrTrdSymbol;
        public string AlternateTrdSymbol;
        public string StrSymbolName;
        /// <summary>
        /// Defaults to an empty string rather than null, so a contract built with the empty
        /// constructor can be compared on option type without a null check; no other field has a
        /// default.
        /// </summary>
        public string StrOptionType = "";
        public string StrInstType;
        public double DStrikePrice;
        public string StrikePrice;
        public int LLotSize;
        public double LTickSize;
        public int LMultiplier;
        public int LPrecision;
        public int LExpiryDate;
        public string DtExpiryData;
        public string StrExpiryDate;
        public string StrScripRefKey;
        public string StrIsin;
        public string StrAssetCode;
        public string MarketType;
        public int Divisor;
        public double Hpr;
        public double Lpr;

        public Contract() { }

        /// <summary>
        /// Copies all 24 fields one by one from contractObj, so a new field needs a matching line
        /// here; a null argument throws NullReferenceException at the first read.
        /// </summary>
        public Contract(Contract contractObj)
        {
            Exchange = contractObj.Exchange;
            Token = contractObj.Token;
            StrSeries = contractObj.StrSeries;
            StrTrdSymbol = contractObj.StrTrdSymbol;
            StrSymbolName = contractObj.StrSymbolName;
            AlternateTrdSymbol = contractObj.AlternateTrdSymbol;
            StrOptionType = contractObj.StrOptionType;
            StrInstType = contractObj.StrInstType;
            DStrikePrice = contractObj.DStrikePrice;
            StrikePrice = contractObj.StrikePrice;
            LLotSize = contractObj.LLotSize;
            LTickSize = contractObj.LTickSize;
            LMultiplier = contractObj.LMultiplier;
            LPrecision = contractObj.LPrecision;
            LExpiryDate = contractObj.LExpiryDate;
            DtExpiryData = contractObj.DtExpiryData;
            StrExpiryDate = contractObj.StrExpiryDate;
            StrScripRefKey = contractObj.StrScripRefKey;
            StrIsin = contractObj.StrIsin;
            StrAssetCode = contractObj.StrAssetCode;
            MarketType = contractObj.MarketType;
            Divisor = contractObj.Divisor;
            Hpr = contractObj.Hpr;
            Lpr = contractObj.Lpr;
        }
    }
}
