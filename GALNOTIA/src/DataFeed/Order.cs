/*
 * Models one order as a set of public fields and converts its enums to and from display text.
 * Several attributes exist twice, once as an enum and once as a string (OrdTypeEnum and
 * OrdTypeStr, OrdStatus and OrdStatusStr, OrdSide and OrderSide), and the class never keeps the
 * two in step. The static To/From helpers translate between the forms. They are pure functions
 * with no shared state, so they can be called in any order. The copy constructor duplicates an
 * order field by field.
 */
using System;

namespace GALNOTIA.DataFeed
{
    /// <summary>
    /// Order
    /// </summary>
    public class Order
    {
        public string Exchange;
        public Expiration Expires;
        public double LimitPrice;
        /// <summary>
        /// Nothing in this class updates OrdTypeStr when this changes; converting between the two
        /// always goes through OrderTypeToString or OrderTypeFromString.
        /// </summary>
        public OrderType OrdTypeEnum;
        public string OrdRejReason;
        public string OrdTypeStr;
        public string ProdTypeStr;
        public string OrderId;
        public string Component;
        public string TradeId;
        public string OmsOrderId;
        public string ExgOrderId; //Exchange Order Number
        public string Password;
        public int InitQuantity;
        public int DiscQuantity;
        public int RemQuantity;
        public double TotTradedValue;
        public double LastTradePrice;
        public double AvgTradePrice;
        public int TradedQuantity;
        /// <summary>
        /// OrdSide is the enum side and OrderSide a separate string, so setting one never changes
        /// the other.
        /// </summary>
        public Side OrdSide;
        public string TrdSymbol;
        public string Symbol;
        public string AccountId;
        public string UserId;
        public string Remarks;
        public string Validity;
        public string OrderSide;
        /// <summary>
        /// OrderEntryTime and ExchangeTime are raw long values, independent of the DateTime fields
        /// EntryTime and ExecTime; this class has no conversion between them.
        /// </summary>
        public long OrderEntryTime;
        public long ExchangeTime;
        public string LegOrder;
        public string LtpOrAtp; //LTP or ATP
        public string SqrAbsoluteOrTicks;
        public string TrailingSl;
        public string StopLossAbsOrTicks;
        public double SqrOffValue;
        public double StopLossValue;
        public double TrailingStopLossTicks;
        public string SymbolLeg2;
        public Side OrdSideLeg2;
        public int InitQtyLeg2;
        public int TrdQtyLeg2;
        public int DiscQtyLeg2;
        public double PriceLeg2;
        public string SymbolLeg3;
        public Side OrdSideLeg3;
        public int InitQtyLeg3;
        public int TrdQtyLeg3;
        public int DiscQtyLeg3;
        public double PriceLeg3;
        public double TriggerPrice;
        public double MarketProtectionPerc;
        public string TriggerPriceRange;
        public DateTime EntryTime;
        public DateTime ExecTime;
        /// <summary>
        /// OrdStatus and OrdStatusStr are assigned independently. StatusToString and
        /// StatusFromString convert between them: PartialFill becomes "Partial Fill" and reads back
        /// as PartialFill.
        /// </summary>
        public Status OrdStatus;
        public string OrdStatusStr;

        /// <summary>
        /// SideFromString only ever yields BUY or SELL, so UNKNOWN never comes from it; an unset
        /// Side is 0, which matches no member.
        /// </summary>
        public enum Side
        {
            BUY = 1,
            SELL = 2,
            UNKNOWN = 3
        }

        /// <summary>
        /// Members start at 1, so an unset Expires field holds 0, which matches no member;
        /// ExpirationToString renders it as "Unknown".
        /// </summary>
        public enum Expiration
        {
            GoodTillCanceled = 1,
            GoodTillCanceledPlusAfterHours = 2,
            DayOrder = 3,
            DayOrderPlusAfterHours = 4,
            GoodTillDate = 5,
            ImmediateOrCancel = 6,
            Unknown = 7
        }

        /// <summary>
        /// OrderTypeToString and OrderTypeFromString map these to display text and back, e.g.
        /// TwoLegOrd to "2L Order".
        /// </summary>
        public enum OrderType
        {
            Limit = 1,
            Market = 2,
            StopLimit = 3,
            StopMarket = 4,
            SpreadOrd = 5,
            TwoLegOrd = 6,
            ThreeLegOrd = 7,
            Unknown = 8
        }

        /// <summary>
        /// Nested is 0, so a newly constructed Order reports OrdStatus as Nested until something
        /// assigns it.
        /// </summary>
        public enum Status
        {
            Nested = 0,
            New = 1,
            Sent = 2,
            Confirmed = 3,
            CancelRequested = 4,
            CancelConfirmed = 5,
            CancelRejected = 6,
            ModifyRequested = 7,
            ModifyConfirmed = 8,
            ModifyRejected = 9,
            Filled = 10,
            PartialFill = 11,
            Expired = 12,
            Rejected = 13,
            Unknown = 14,
            Invalid = 15
        }

        /// <summary>
        /// Copies obj field by field, so obj must not be null. Every copied member is a string,
        /// number, enum or DateTime, so the new order shares no mutable state with obj. A field
        /// added to the class stays at its default in copies unless it is also assigned here.
        /// </summary>
        public Order(Order obj)
        {
            this.Exchange = obj.Exchange;
            this.Expires = obj.Expires;
            this.LimitPrice = obj.LimitPrice;
            this.OrdTypeEnum = obj.OrdTypeEnum;
            this.OrdRejReason = obj.OrdRejReason;
            this.OrdTypeStr = obj.OrdTypeStr;
            this.ProdTypeStr = obj.ProdTypeStr;
            this.OrderId = obj.OrderId;
            this.Component = obj.Component;
            this.TradeId = obj.TradeId;
            this.OmsOrderId = obj.OmsOrderId;
            this.ExgOrderId = obj.ExgOrderId;
            this.Password = obj.Password;
            this.InitQuantity = obj.InitQuantity;
            this.DiscQuantity = obj.DiscQuantity;
            this.RemQuantity = obj.RemQuantity;
            this.TotTradedValue = obj.TotTradedValue;
            this.LastTradePrice = obj.LastTradePrice;
            this.AvgTradePrice = obj.AvgTradePrice;
            this.TradedQuantity = obj.TradedQuantity;
            this.OrdSide = obj.OrdSide;
            this.TrdSymbol = obj.TrdSymbol;
            this.Symbol = obj.Symbol;
            this.AccountId = obj.AccountId;
            this.UserId = obj.UserId;
            this.Remarks = obj.Remarks;
            this.Validity = obj.Validity;
            this.LtpOrAtp = obj.LtpOrAtp;
            this.SqrAbsoluteOrTicks = obj.SqrAbsoluteOrTicks;
            this.TrailingSl = obj.TrailingSl;
            this.StopLossAbsOrTicks = obj.StopLossAbsOrTicks;
            this.SqrOffValue = obj.SqrOffValue;
            this.StopLossValue = obj.StopLossValue;
            this.TrailingStopLossTicks = obj.TrailingStopLossTicks;
            this.SymbolLeg2 = obj.SymbolLeg2;
            this.OrdSideLeg2 = obj.OrdSideLeg2;
            this.InitQtyLeg2 = obj.InitQtyLeg2;
            this.TrdQtyLeg2 = obj.TrdQtyLeg2;
            this.DiscQtyLeg2 = obj.DiscQtyLeg2;
            this.PriceLeg2 = obj.PriceLeg2;
            this.OrderSide = obj.OrderSide;
            this.OrderEntryTime = obj.OrderEntryTime;
            this.ExchangeTime = obj.ExchangeTime;
            this.LegOrder = obj.LegOrder;
            this.SymbolLeg3 = obj.SymbolLeg3;
            this.OrdSideLeg3 = obj.OrdSideLeg3;
            this.InitQtyLeg3 = obj.InitQtyLeg3;
            this.TrdQtyLeg3 = obj.TrdQtyLeg3;
            this.DiscQtyLeg3 = obj.DiscQtyLeg3;
            this.PriceLeg3 = obj.PriceLeg3;
            this.TriggerPrice = obj.TriggerPrice;
            this.MarketProtectionPerc = obj.MarketProtectionPerc;
            this.TriggerPriceRange = obj.TriggerPriceRange;
            this.EntryTime = obj.EntryTime;
            this.ExecTime = obj.ExecTime;
            this.OrdStatus = obj.OrdStatus;
            this.OrdStatusStr = obj.OrdStatusStr;
            
        }

        /// <summary>
        /// Leaves every field at its default: strings are null, numbers 0 and OrdStatus Nested.
        /// Expires and OrdTypeEnum are 0, which ExpirationToString and OrderTypeToString render as
        /// "Unknown", and OrdSide is 0, which matches no Side member.
        /// </summary>
        public Order()
        {
        }

        /// <summary>
        /// Only the exact, case-sensitive text "Long" maps to BUY; every other value falls to SELL,
        /// including "long" and null, which switch sends to default without throwing.
        /// </summary>
        public static Side SideFromString(string value)
        {
            switch (value)
            {
                case "Long":
                    return Side.BUY;
                default:
                    return Side.SELL;
            }
        }

        /// <summary>
        /// Named members get spaced display text, e.g. CancelRequested becomes "Cancel Requested";
        /// any value without a case falls to the default branch.
        /// </summary>
        public static string StatusToString(Status value)
        {
            switch (value)
            {
                case Status.Nested:
                    return "Nested";
                case Status.New:
                    return "New";
                case Status.Sent:
                    return "Sent";
                case Status.Confirmed:
                    return "Confirmed";
                case Status.CancelRequested:
                    return "Cancel Requested";
                case Status.CancelConfirmed:
                    return "Cancel Confirmed";
                case Status.CancelRejected:
                    return "Cancel Rejected";
                case Status.ModifyRequested:
                    return "Modify Requested";
                case Status.ModifyConfirmed:
                    return "Modify Confirmed";
                case Status.ModifyRejected:
                    return "Modify Rejected";
                case Status.Filled:
                    return "Filled";
                case Status.PartialFill:
                    return "Partial Fill";
                case Status.Expired:
                    return "Expired";
                case Status.Rejected:
                    return "Rejected";
                case Status.Unknown:
                    return "Unknown";
                // Falls back to the enum's own name, or to the number for a value outside the
                // enum, e.g. (Status)99 gives "99".
                default:
                    return value.ToString();
            }
        }

        /// <summary>
        /// Matches text regardless of case and surrounding spaces; value must not be null, because
        /// ToUpper is called on it directly.
        /// </summary>
        public static Status StatusFromString(string value)
        {
            // Normalises before matching, so " partial fill" and "Partial Fill" both become
            // "PARTIAL FILL" and map to PartialFill; unmatched text falls to Unknown.
            switch (value.ToUpper().Trim())
            {
                case "NESTED":
                    return Status.Nested;
                case "NEW":
                    return Status.New;
                case "SENT":
                    return Status.Sent;
                case "CONFIRMED":
                case "OPEN":
                case "TRIGGER PENDING":
                    return Status.Confirmed;
                case "CANCEL REQUESTED":
                    return Status.CancelRequested;
                case "CANCEL CONFIRMED":
                case "CANCELLED":
                    return Status.CancelConfirmed;
                case "CANCEL REJECTED":
                    return Status.CancelRejected;
                case "MODIFY REQUESTED":
                    return Status.ModifyRequested;
                case "MODIFY CONFIRMED":
                    return Status.ModifyConfirmed;
                case "MODIFY REJECTED":
                    return Status.ModifyRejected;
                case "FILLED":
                case "COMPLETE":
                    return Status.Filled;
                case "PARTIAL FILL":
                    return Status.PartialFill;
                case "EXPIRED":
                    return Status.Expired;
                case "REJECTED":
                    return Status.Rejected;
                case "UNKNOWN":
                    return Status.Unknown;
                default:
                    return Status.Unknown;
            }
        }

        /// <summary>
        /// Renders each listed type as its display text; any other numeric value, including an
        /// unset 0, gives "Unknown".
        /// </summary>
        public static string OrderTypeToString(OrderType value)
        {
            switch (value)
            {
                case OrderType.Limit:
                    return "Limit";

                case OrderType.Market:
                    return "Market";

                case OrderType.StopLimit:
                    return "Stop Limit";

                case OrderType.StopMarket:
                    return "Stop Market";

                case OrderType.SpreadOrd:
                    return "Spread Ord";

                case OrderType.TwoLegOrd:
                    return "2L Order";
                 case OrderType.ThreeLegOrd:
                    return "3L Order";
                   
                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Case-sensitive counterpart of OrderTypeToString for the seven listed texts: "Stop Limit"
        /// gives StopLimit, while "stop limit" matches nothing.
        /// </summary>
        public static OrderType OrderTypeFromString(string value)
        {
            switch (value)
            {
                case "Limit":
                    return OrderType.Limit;

                case "Market":
                    return OrderType.Market;

                case "Stop Limit":
                    return OrderType.StopLimit;

                case "Stop Market":
                    return OrderType.StopMarket;

                case "Spread Ord":
                    return OrderType.SpreadOrd;
                case "2L Order":
                    return OrderType.TwoLegOrd;
                case "3L Order":
                    return OrderType.ThreeLegOrd;

                // Unmatched text, null included, yields Unknown rather than an exception.
                default:
                    return OrderType.Unknown;
            }
        }

        /// <summary>
        /// Gives the short code for each expiry, e.g. DayOrderPlusAfterHours becomes "Day+EXT";
        /// Unknown and any unnamed value such as 0 give "Unknown".
        /// </summary>
        public static string ExpirationToString(Expiration value)
        {
            switch (value)
            {
                case Expiration.GoodTillCanceled:
                    return "GTC";

                case Expiration.GoodTillCanceledPlusAfterHours:
                    return "GTC+EXT";

                case Expiration.DayOrder:
                    return "Day";

                case Expiration.DayOrderPlusAfterHours:
                    return "Day+EXT";

                case Expiration.GoodTillDate:
                    return "GTD";

                case Expiration.ImmediateOrCancel:
                    return "IOC";

                default:
                    return "Unknown";
            }
        }

        /// <summary>
        /// Case-sensitive inverse of ExpirationToString: each of the six codes maps back to its
        /// member, so a round trip through both methods keeps the value.
        /// </summary>
        public static Expiration ExpirationFromString(string value)
        {
            switch (value)
            {
                case "Day":
                    return Expiration.DayOrder;

                case "Day+EXT":
                    return Expiration.DayOrderPlusAfterHours;

                case "GTC":
                    return Expiration.GoodTillCanceled;

                case "GTC+EXT":
                    return Expiration.GoodTillCanceledPlusAfterHours;

                case "GTD":
                    return Expiration.GoodTillDate;

                case "IOC":
                    return Expiration.ImmediateOrCancel;
            }
            // Reached for any unmatched text, null and "Unknown" included, so Unknown also
            // survives a round trip through ExpirationToString.
            return Expiration.Unknown;
        }
    }
}
