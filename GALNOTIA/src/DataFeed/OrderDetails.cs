// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    public class OrderDetails
    {
        /// <summary>
        /// Time.
        /// </summary>
        public string DtTime;
        /// <summary>
        /// Order Price.
        /// </summary>
        public string Price;
        /// <summary>
        /// Total Qty.
        /// </summary>
        public string TotalQty;
        /// <summary>
        /// Pending Qty.
        /// </summary>
        public string PendingQty;
        /// <summary>
        /// Order Status.
        /// OPEN/REJECTED/COMPLETE/TRADED/CANCELED/PENDING/LIMIT ZONE
        /// </summary>
        public string Status;
        /// <summary>
        /// Modifier Either Client or System.
        /// </summary>
        public string ModifiedBy;
        /// <summary>
        /// Exchange Entry Time.
        /// </summary>
        public string ExchangeEntryTime;
        /// <summary>
        /// Exchange Modified Time.
        /// </summary>
        public string ExchangeUpdateTime;
        /// <summary>
        /// Order Type.
        /// L/MKT/SL/SL-M/LMT/STP LMT/RL/STP MKT/L + SL
        /// </summary>
        public string PriceType;
        /// <summary>
        /// Order Product Type.
        /// </summary>
        public string ProductCode;
        /// <summary>
        /// Exchange Order Id.
        /// </summary>
        public string ExchangeOrderId;
        /// <summary>
        /// Trigger Price (SL Order).
        /// </summary>
        public string TriggerPrice;
        /// <summary>
        /// Average Price.
        /// </summary>
        public string AveragePrice;
        public string PriceToFill;
        /// <summary>
        /// Order Type.
        /// Buy/Sell
        /// </summary>
        public string TransactionType;
        /// <summary>
        /// Trading Symbol.
        /// </summary>
        public string SymbolName;
        public string Exchange;
        public string ScriptName;
        /// <summary>
        /// Nest Uniqe Order Id.
        /// </summary>
        public string NestOrderNumber;
        /// <summary>
        /// Request Id. (Same as NestOrderNumber)
        /// </summary>
        public string NestRequestId;
        /// <summary>
        /// Validity Details.
        /// </summary>
        public string Validity;
        public string DisclosedQty;

        public OrderDetails() { }

        public OrderDetails(OrderDetails orderDetails)
        {
            DtTime = orderDetails.DtTime;
            Price = orderDetails.Price;
            TotalQty = orderDetails.TotalQty;
            PendingQty = orderDetails.PendingQty;
            Status = orderDetails.Status;
            ModifiedBy = orderDetails.ModifiedBy;
            ExchangeEntryTime = orderDetails.ExchangeEntryTime;
            ExchangeUpdateTime = orderDetails.ExchangeUpdateTime;
            PriceType = orderDetails.PriceType;
            ProductCode = orderDetails.ProductCode;
            ExchangeOrderId = orderDetails.ExchangeOrderId;
            TriggerPrice = orderDetails.TriggerPrice;
            AveragePrice = orderDetails.AveragePrice;
            PriceToFill = orderDetails.PriceToFill;
            TransactionType = orderDetails.TransactionType;
            SymbolName = orderDetails.SymbolName;
            Exchange = orderDetails.Exchange;
            ScriptName = orderDetails.ScriptName;
            NestOrderNumber = orderDetails.NestOrderNumber;
            NestRequestId = orderDetails.NestRequestId;
            Validity = orderDetails.Validity;
            DisclosedQty = orderDetails.DisclosedQty;
        }
    }
}
