/*
 * Decodes the raw frames of the push channel (Phoenix v1 JSON objects) into the order, trade, alert
 * and admin-message events of ComOrder.
 */
using Newtonsoft.Json.Linq;

namespace Ray
{
    public partial class ComOrder
    {
        private void onMessageCallback(string raw)
        {
            var message = JObject.Parse(raw);
            var p = message["payload"];
            switch ((string)message["event"])
            {
                case "n:order":
                    OnOrderUpdateEvent(new StOrderUpdate
                    {
                        Exchange = V<string>(p, "exchange"),
                        InstrumentToken = V<string>(p, "instrument_token"),
                        TrdSymbol = V<string>(p, "trading_symbol"),
                        OrdSide = V<string>(p, "transaction_type"),
                        ProdTypeStr = V<string>(p, "product"),
                        OrderType = V<string>(p, "order_type"),
                        OrdTypeStr = V<string>(p, "order_type"),
                        LimitPrice = V<double>(p, "price"),
                        TriggerPrice = V<double>(p, "trigger_price"),
                        InitQuantity = V<int>(p, "quantity"),
                        DiscQuantity = V<int>(p, "disclosed_quantity"),
                        RemQuantity = V<int>(p, "remaining_quantity"),
                        TradedQuantity = V<int>(p, "filled_quantity"),
                        AvgTradePrice = V<double>(p, "average_price"),
                        LastTradePrice = V<double>(p, "last_price"),
                        OmsOrderId = V<string>(p, "oms_order_id"),
                        ExgOrderId = V<string>(p, "exchange_order_id"),
                        OrderEntryTime = V<long>(p, "order_entry_time"),
                        ExchangeTime = V<long>(p, "exchange_time"),
                        OrdRejReason = V<string>(p, "rejection_reason") ?? "",
                        Validity = V<string>(p, "validity"),
                        OrdStatusStr = V<string>(p, "order_status"),
                        UserId = V<string>(p, "login_id"),
                        AccountId = V<string>(p, "client_id"),
                        TradeId = V<string>(p, "trade_id"),
                        TriggerPriceRange = V<string>(p, "trigger_price_range"),
                    });
                    break;
                case "n:trade":
                    OnTradeUpdateEvent(new StTradeUpdate
                    {
                        exchange = V<string>(p, "exchange"),
                        instruToken = V<string>(p, "instrument_token"),
                        trdSymbol = V<string>(p, "trading_symbol"),
                        txnType = V<string>(p, "transaction_type"),
                        filledQty = V<int>(p, "filled_quantity"),
                        trdPrice = V<double>(p, "trade_price"),
                        trdId = V<string>(p, "trade_id"),
                        omsOrdId = V<string>(p, "oms_order_id"),
                        excgOrdId = V<string>(p, "exchange_order_id"),
                        Product = V<string>(p, "product"),
                        excgTime = V<long>(p, "exchange_time"),
                        clientId = V<string>(p, "client_id"),
                        userOrdId = V<string>(p, "user_order_id"),
                    });
                    break;
                case "n:alert":
                    OnAlertUpdateEvent(new StBasicAlert
                    {
                        AlertId = V<string>(p, "id"),
                        ClientId = V<string>(p, "client_id"),
                        Condition = V<string>(p, "condition_type"),
                        Exchange = V<string>(p, "exchange"),
                        Expiry = V<int>(p, "expiry"),
                        Frequency = V<string>(p, "frequency"),
                        InstrumentToken = V<string>(p, "token"),
                        StateAfterExpiry = V<string>(p, "state_after_expiry"),
                        Status = V<string>(p, "status"),
                        TradingSymbol = V<string>(p, "trading_symbol"),
                        UserMessage = V<string>(p, "user_message"),
                        UserSetValues = V<decimal[]>(p, "user_set_values"),
                        WaitTime = V<string>(p, "wait_time"),
                    });
                    break;
                case "n:am":
                    AdminMsg(raw);
                    break;
            }
        }

        /// <summary>The payload field as T; default when it is missing or null.</summary>
        private static T V<T>(JToken payload, string key)
        {
            var value = payload?[key];
            return value == null || value.Type == JTokenType.Null ? default(T) : value.ToObject<T>();
        }
    }
}
