using System;
using System.Runtime.InteropServices;

namespace Ray
{
    /// <summary>
    /// Common BBO Structure for Marketdata and Compactdata mode
    /// </summary>
    [Serializable]
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct SnapQuote
    {
        /// <summary>
        /// 1 - NSE Exchange<br/>
        /// 2 - BSE Exchange<br/>
        /// 3 - MCX Exchange<br/>
        /// 4 - EUREX Exchange<br/>
        /// 5 - NSE_FO Exchange<br/>
        /// 6 - BSE_FO Exchange<br/>
        /// 7 - MCX_FO Exchange<br/>
        /// 8 - BSE_CM Exchange<br/>
        /// 9 - NCO Exchange<br/>
        /// 10 - BCO Exchange<br/>
        /// 11 - NSE_CM Exchange<br/>
        /// 12 - MF Exchange<br/>
        /// 13 - CDE_FO Exchange<br/>
        /// 14 - ICEX_FO Exchange<br/>
        /// 15 - NSE_COM Exchange<br/>
        /// 16 - BSE_COM Exchange<br/>
        /// 18 - MCX_SX Exchange<br/>
        /// 20 - CDE_COM Exchange<br/>
        /// 21 - NCDEX Exchange
        /// </summary>
        public byte Exchange;
        /// <summary>
        /// Instrument Token of the token streamed - Can be retreived from ScripMaster/Client.ScripFile.
        /// </summary>
        public int InstrumentToken;
        /// <summary>
        /// Total no of buyers in 1-5 levels - Can be retreived from ScripMaster/Client.ScripFile.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] Buyers;
        /// <summary>
        /// Top 5 Bid quotes in market.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] BidPrice;
        /// <summary>
        /// Top 5 Bid Qty's in market.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] BidQty;
        /// <summary>
        /// Total no of sellers in 1-5 levels - Can be retreived from ScripMaster/Client.ScripFile.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] Sellers;
        /// <summary>
        /// Top 5 Ask Price in market.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] AskPrice;
        /// <summary>
        /// Top 5 Ask Qty's in market.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 5)]
        public Int32[] AskQty;
        /// <summary>
        /// Update timestamp in Linux format.
        /// </summary>
        public int ExchangeTimestamp;
    }
}
