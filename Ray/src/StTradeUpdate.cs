using System;

namespace Ray
{
    [Serializable]
    public struct StTradeUpdate
    {
        /// <summary>User order id reference during order placement</summary>
        public string userOrdId;
        /// <summary>Transaction Type - 'BUY' or 'SELL'</summary>
        public string txnType;
        /// <summary>Trading Symbol</summary>
        public string trdSymbol;
        /// <summary>Trade price in Exchange</summary>
        public double trdPrice;
        /// <summary>Trade Id returned by the Exchange</summary>
        public string trdId;
        /// <summary>Product type string.</summary>
        public string Product;
        /// <summary>Order number assigned for the transaction by the OMS</summary>
        public string omsOrdId;
        /// <summary>Instrument Token - can be retrived from ScripMaster/Client.ScripFile.</summary>
        public string instruToken;
        /// <summary>Quantity which is received by the broker post execution.</summary>
        public int filledQty;
        /// <summary>Time taken for order to reach Exchange (EPOCH time)</summary>
        public long excgTime;
        /// <summary> Order number assigned for the transaction by the Exchange</summary>
        public string excgOrdId;
        /// <summary>Exchange Value</summary>
        public string exchange;
        /// <summary>Client code of the customer</summary>
        public string clientId;
    }
}
