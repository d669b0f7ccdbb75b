using System;
using System.Runtime.InteropServices;

namespace Ray
{
    /// <summary>
    /// Open Interest data - Requires OpenInterest Add-on subscription.
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct OpenInterest
    {
        /// <summary>
        /// 1 - NSE_FO Exchange<br/>
        /// 2 - NSE_CM Exchange
        /// </summary>
        public byte Exchange;
        /// <summary>
        /// Instrument token of each contract - Can be retreived from ScripMaster/Client.ScripFile
        /// </summary>
        public int InstrumentToken;
        /// <summary>
        /// Open Interest value for each instrument token.
        /// </summary>
        public int CurrentOpenInterest;
        /// <summary>
        /// Initial Open Interest when the day started.
        /// </summary>
        public int InitialOpenInterest;
        /// <summary>
        /// Exchange Timestamp (Linux Timestamp format) --> 1745391360
        /// </summary>
        public int ExchangeTimeStamp;
    }
}
