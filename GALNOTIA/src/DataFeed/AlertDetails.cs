/*
 * Carries one alert's order parameters, such as side, prices, quantity, symbol, exchange and
 * validity, as public fields; Timestamp is the only field that needs System.
 */
using System;

// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    public class AlertDetails
    {
        public DateTime Timestamp;
        public string SourceComponent;
        public string OrderSide;
        public double Price;
        public double TriggerPrice;
        public int Quantity;
        public string TradingSymbol;
        public string Exchange;
        public string OrderType;
        public string ProductType;
        public string AlertName;
        public string Validity;
    }
}
