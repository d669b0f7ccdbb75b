using System;

namespace Ray
{
    [Serializable]
    public struct StBasicAlert
    {
        /// <summary>NSE, BSE, MCX, NFO, BFO, CDS, MCX_COM, NCX, BCD, IDX, ICEX_FNO</summary>
        public string Exchange;
        /// <summary>ABOVE, BELOW, EQUALS, CROSSES_ABOVE, CROSSES_BELOW, COMES_INTO_EFFECT, GOES_OUT_OF_EFFECT, TO_ALERT_FUNDS</summary>
        public string Condition;
        /// <summary>Expiry Time in No. of Days</summary>
        public int Expiry;
        /// <summary>ONCE or MINUTE</summary>
        public string Frequency;
        /// <summary>Instrument Token (e.g. NSE|11839)</summary>
        public string InstrumentToken;
        /// <summary>DELETE or REVIVE</summary>
        public string StateAfterExpiry;
        /// <summary>Alert name (e.g. NIFTY BELOW 25500)</summary>
        public string UserMessage;
        /// <summary>Threshold values</summary>
        public decimal[] UserSetValues;
        /// <summary>Wait time in seconds</summary>
        public string WaitTime;

        // OUTPUT ONLY FIELDS
        /// <summary>Client ID (Output Only)</summary>
        public string ClientId;
        /// <summary>Unique Alert Id (Output Only)</summary>
        public string AlertId;
        /// <summary>Status of the alert (Output Only)</summary>
        public string Status;
        /// <summary>Trading Symbol (Input for Modify/Delete, Output for Create)</summary>
        public string TradingSymbol;
    }
}
