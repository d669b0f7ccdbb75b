using System;

namespace Ray
{
    [Serializable]
    public struct StOrderUpdate
    {
        /// <summary> Exchange</summary>
        public string Exchange;
        /// <summary>Order Limit price.</summary>
        public double LimitPrice;
        /// <summary>Order Type. Refer StOrderType</summary>
        public string OrderType;
        /// <summary>Order reject reason. Applicable only for Rejected Orders. [The tag shall not be available for other than Reject status]</summary>
        public string OrdRejReason; //Order Rej Reason
        /// <summary>Order Type String</summary>
        public string OrdTypeStr;
        /// <summary> Product type string.</summary>
        public string ProdTypeStr;
        /// <summary> A Component is an ID which is used to map the fills for a strategy for which OMS_ORDER_ID is assigned against a single transaction.</summary>
        public string Component;
        /// <summary>Order number assigned for the transaction by the OMS</summary>
        public string OmsOrderId;
        /// <summary>Order number assigned for the transaction by the Exchange</summary>
        public string ExgOrderId;
        /// <summary>Total requested quantity for the order</summary>
        public int InitQuantity;
        /// <summary>Qty for which market protection is applicable for Market/StopLoss Market orders</summary>
        public int DiscQuantity;
        /// <summary>Total quantity pending for execution in the market</summary>
        public int RemQuantity;
        /// <summary>Total quantity which is executed in the market</summary>
        public double TotTradedValue;
        /// <summary>Last traded price on the Exchange</summary>
        public double LastTradePrice;
        /// <summary> Average execution price received by the Broker</summary>
        public double AvgTradePrice;
        /// <summary>Quantity which is received by the broker post execution</summary>
        public int TradedQuantity;
        /// <summary>Order Side - 'Buy' or 'Sell'</summary>
        public string OrdSide;
        /// <summary> Trading symbol</summary>
        public string TrdSymbol;
        /// <summary> Operation carried out. Valid values are 'Order Confirmation or Order Modification or Cancelled or Trade Execution'</summary>
        public string Symbol; //status
        /// <summary>Trading Account Number</summary>
        public string AccountId;
        /// <summary>User ID</summary>
        public string UserId;
        /// <summary> Order Validty Period - Eg: 'FAK'</summary>
        public string Validity;
        /// <summary>Time taken for order to reach OMS (EPOCH Format)</summary>
        public long OrderEntryTime;
        /// <summary>Time taken for order to reach Exchange (EPOCH Format)</summary>
        public long ExchangeTime;
        /// <summary>The instrument token number for subscription.</summary>
        public string InstrumentToken;
        /// <summary>Trade ID for the order - Returned only during Traded status</summary>
        public string TradeId;
        /// <summary>Trigger price for the order.</summary>
        public double TriggerPrice;
        /// <summary>SL/Market Orders with Market Protection % value.</summary>
        public double MarketProtectionPerc;
        /// <summary>Trigger price Range</summary>
        public string TriggerPriceRange;
        /// <summary>Order status string.</summary>
        public string OrdStatusStr;
    }
}
