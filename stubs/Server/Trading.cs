// Stand-in for the broker's order management and alert service: a book per user whose orders fill against the
// market model (MARKET at once, LIMIT when the price crosses, SL/SL-M after the trigger), trades, and price alerts
// checked on every price step. Each change is pushed on the channel as n:order, n:trade or n:alert.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

sealed class Order
{
    public string exchange, trading_symbol, transaction_type, product, order_type, validity, order_status, oms_order_id,
        exchange_order_id = "", rejection_reason = "", login_id, client_id, trade_id = "", trigger_price_range = "",
        leg_order_indicator = "", nest_request_id = "", source, user_order_id = "";
    public int instrument_token, quantity, disclosed_quantity, remaining_quantity, filled_quantity;
    public decimal price, trigger_price, average_price, last_price, price_to_fill;
    public long order_entry_time, exchange_time;
    [JsonIgnore] public Contract C;
    [JsonIgnore] public List<JObject> History = new();
    [JsonIgnore] public bool Live => order_status is "open" or "trigger pending";
}

sealed class Trade
{
    public string exchange, trading_symbol, transaction_type, trade_id, oms_order_id, exchange_order_id, product, client_id, user_order_id;
    public int instrument_token, filled_quantity;
    public decimal trade_price;
    public long exchange_time;
}

sealed class Alert
{
    public string id, client_id, condition_type, exchange, frequency, token, state_after_expiry, status, trading_symbol, user_message, wait_time;
    public long expiry;
    public decimal[] user_set_values;
    [JsonIgnore] public Contract C;
    [JsonIgnore] public double Last;
    [JsonIgnore] public long Quiet;
}

sealed class Book
{
    public readonly List<Order> Orders = new();
    public readonly List<Trade> Trades = new();
    public readonly List<Alert> Alerts = new();
}

static class Trading
{
    static readonly Dictionary<string, Book> Books = new();
    static readonly string[] Conditions = { "ABOVE", "BELOW", "EQUALS", "CROSSES_ABOVE", "CROSSES_BELOW", "COMES_INTO_EFFECT", "GOES_OUT_OF_EFFECT" };
    static long _orders, _trades, _alerts;

    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    static Book BookOf(User u) => Books.TryGetValue(u.login_id, out var b) ? b : Books[u.login_id] = new Book();
    static decimal Money(double p) => (decimal)Math.Round(p, 4);

    public static void Map(WebApplication app)
    {
        Market.Stepped += Step;
        Rest.Api(app, "POST", "v2/order", true, (c, b, s) => Locked(() => Place(b, s.User)));
        Rest.Api(app, "PUT", "v2/order", true, (c, b, s) => Locked(() => Modify(b, s.User)));
        Rest.Api(app, "DELETE", "v2/order", true, (c, b, s) => Locked(() => Cancel(Rest.Query(c, "oms_order_id"), s.User)));
        Rest.Api(app, "GET", "v2/order", true, (c, b, s) => Locked(() =>
        {
            var orders = BookOf(s.User).Orders;
            return Rest.Ok(orders.Count == 0 ? "No Orders" : "", new JObject
            {
                ["pending_orders"] = JArray.FromObject(orders.Where(o => o.Live)),
                ["completed_orders"] = JArray.FromObject(orders.Where(o => !o.Live)),
            });
        }));
        Rest.Api(app, "GET", "v2/order/{id}", true, (c, b, s) => Locked(() =>
        {
            var o = BookOf(s.User).Orders.FirstOrDefault(k => k.oms_order_id == Rest.Route(c, "id"));
            return o == null ? Rest.Error("Order not found") : Rest.Ok("", new JArray(o.History));
        }));
        Rest.Api(app, "GET", "v2/trade", true, (c, b, s) => Locked(() =>
        {
            var trades = BookOf(s.User).Trades;
            return Rest.Ok(trades.Count == 0 ? "No Trades" : "", new JObject { ["trades"] = JArray.FromObject(trades) });
        }));
        Rest.Api(app, "GET", "v1/alerts", true, (c, b, s) => Locked(() => Rest.Ok("", JArray.FromObject(BookOf(s.User).Alerts))));
        Rest.Api(app, "POST", "v1/alerts", true, (c, b, s) => Locked(() => SetAlert(b, s.User, null)));
        Rest.Api(app, "PUT", "v1/alerts/{id}", true, (c, b, s) => Locked(() => SetAlert(b, s.User, Rest.Route(c, "id"))));
        Rest.Api(app, "DELETE", "v1/alerts/{id}", true, (c, b, s) => Locked(() =>
        {
            string id = Rest.Route(c, "id");
            return BookOf(s.User).Alerts.RemoveAll(a => a.id == id) > 0
                ? Rest.Ok("Alert deleted", new { alert_id = id })
                : Rest.Error("Alert not found", 404, new { alert_id = id });
        }));
        Rest.Api(app, "DELETE", "v1/alerts", true, (c, b, s) => Locked(() =>
        {
            int n = BookOf(s.User).Alerts.Count;
            BookOf(s.User).Alerts.Clear();
            return Rest.Ok($"{n} alert(s) deleted", new { alert_id = "" });
        }));
    }

    static T Locked<T>(Func<T> f)
    {
        lock (Market.Lock) return f();
    }

    /// <summary>The order fields of a place or modify body; null when they are all well formed, else what is wrong.</summary>
    static string Fields(Order o, JObject b)
    {
        o.transaction_type = ((string)b["transaction_type"] ?? o.transaction_type)?.ToUpperInvariant();
        o.order_type = ((string)b["order_type"] ?? o.order_type)?.ToUpperInvariant();
        o.validity = (string)b["validity"] ?? o.validity ?? "DAY";
        o.quantity = (int?)b["quantity"] ?? o.quantity;
        o.disclosed_quantity = (int?)b["disclosed_quantity"] ?? o.disclosed_quantity;
        o.price = (decimal?)b["price"] ?? o.price;
        o.trigger_price = (decimal?)b["trigger_price"] ?? o.trigger_price;
        if (o.transaction_type is not ("BUY" or "SELL")) return "transaction_type must be BUY or SELL";
        if (o.order_type is not ("MARKET" or "LIMIT" or "SL" or "SL-M")) return "order_type must be MARKET, LIMIT, SL or SL-M";
        if (o.quantity <= 0) return "quantity must be positive";
        return null;
    }

    /// <summary>Why the exchange would refuse the order, or null.</summary>
    static string Refusal(Order o, User u)
    {
        var c = o.C;
        if (!u.exchanges.Contains(o.exchange)) return $"Exchange {o.exchange} is not enabled for {u.login_id}";
        if (!c.Tradable) return $"{c.TradingSymbol} is not tradable";
        if (o.quantity % c.Lot != 0) return $"Quantity must be a multiple of the lot size {c.Lot}";
        if (o.order_type is "LIMIT" or "SL" && (o.price < Money(c.LowerCircuit) || o.price > Money(c.UpperCircuit)))
            return $"Price {o.price} is outside the circuit limits {c.LowerCircuit} - {c.UpperCircuit}";
        if (o.order_type is "SL" or "SL-M" && o.trigger_price <= 0) return "A stop-loss order needs a trigger price";
        return null;
    }

    static IResult Place(JObject b, User u)
    {
        var c = Market.Find((string)b["exchange"], (string)b["instrument_token"]);
        if (c == null) return Rest.Error($"Invalid instrument {b["exchange"]} {b["instrument_token"]}");
        var o = new Order
        {
            C = c, exchange = c.Exchange, instrument_token = int.Parse(c.Code), trading_symbol = c.TradingSymbol, product = (string)b["product"] ?? "MIS",
            source = (string)b["source"], login_id = u.login_id, client_id = u.client_id, order_entry_time = Now,
        };
        var wrong = Fields(o, b);
        if (wrong != null) return Rest.Error(wrong);
        o.remaining_quantity = o.quantity;
        o.nest_request_id = o.oms_order_id = $"{DateTime.Now:yyMMdd}{++_orders:D6}";
        BookOf(u).Orders.Add(o);
        o.rejection_reason = Refusal(o, u) ?? "";
        if (o.rejection_reason != "") o.order_status = "rejected";
        else
        {
            o.exchange_order_id = $"{1100000000000000 + _orders}";
            o.order_status = o.order_type is "SL" or "SL-M" ? "trigger pending" : "open";
        }
        Push(o);
        Work(o);
        return Rest.Ok("Order placed successfully", new { oms_order_id = o.oms_order_id });
    }

    static IResult Modify(JObject b, User u)
    {
        var o = BookOf(u).Orders.FirstOrDefault(k => k.oms_order_id == (string)b["oms_order_id"]);
        if (o == null) return Rest.Error("Order not found");
        if (!o.Live) return Rest.Error($"Order {o.oms_order_id} is {o.order_status} and cannot be modified");
        var copy = JObject.FromObject(o).ToObject<Order>();
        copy.C = o.C;
        var wrong = Fields(copy, b) ?? Refusal(copy, u);
        if (wrong != null) return Rest.Error(wrong);
        bool stop = o.order_type is "SL" or "SL-M";
        Fields(o, b);
        o.remaining_quantity = o.quantity - o.filled_quantity;
        if (!stop && o.order_type is "SL" or "SL-M") o.order_status = "trigger pending";
        Push(o);
        Work(o);
        return Rest.Ok("Order modified successfully", new { oms_order_id = o.oms_order_id });
    }

    static IResult Cancel(string id, User u)
    {
        var o = BookOf(u).Orders.FirstOrDefault(k => k.oms_order_id == id);
        if (o == null) return Rest.Error("Order not found");
        if (!o.Live) return Rest.Error($"Order {id} is {o.order_status} and cannot be cancelled");
        o.order_status = "cancelled";
        o.exchange_time = Now;
        Push(o);
        return Rest.Ok("Order cancelled successfully", new { oms_order_id = id });
    }

    static void Push(Order o)
    {
        o.last_price = Money(o.C.Price);
        var row = JObject.FromObject(o);
        o.History.Add(row);
        PhoenixChannel.Push(o.login_id, "n:order", row);
    }

    /// <summary>Moves a live order on at the current price: a hit trigger opens it, a marketable one fills in full.</summary>
    static void Work(Order o)
    {
        double ltp = o.C.Price;
        bool buy = o.transaction_type == "BUY";
        if (o.order_status == "trigger pending")
        {
            if (buy ? ltp < (double)o.trigger_price : ltp > (double)o.trigger_price) return;
            o.order_status = "open";
            o.exchange_time = Now;
            Push(o);
        }
        if (o.order_status != "open") return;
        if (o.order_type is "LIMIT" or "SL" && (buy ? ltp > (double)o.price : ltp < (double)o.price)) return;
        var t = new Trade
        {
            exchange = o.exchange, instrument_token = o.instrument_token, trading_symbol = o.trading_symbol, transaction_type = o.transaction_type,
            filled_quantity = o.remaining_quantity, trade_price = Money(ltp), trade_id = $"{++_trades:D8}", oms_order_id = o.oms_order_id,
            exchange_order_id = o.exchange_order_id, product = o.product, exchange_time = Now, client_id = o.client_id, user_order_id = o.user_order_id,
        };
        o.average_price = (o.average_price * o.filled_quantity + t.trade_price * t.filled_quantity) / (o.filled_quantity + t.filled_quantity);
        o.filled_quantity += t.filled_quantity;
        o.remaining_quantity = 0;
        o.price_to_fill = t.trade_price;
        o.trade_id = t.trade_id;
        o.exchange_time = t.exchange_time;
        o.order_status = "complete";
        Push(o);
        Books[o.login_id].Trades.Add(t);
        PhoenixChannel.Push(o.login_id, "n:trade", JObject.FromObject(t));
    }

    static IResult SetAlert(JObject b, User u, string id)
    {
        var alerts = BookOf(u).Alerts;
        var a = id == null ? new Alert { client_id = u.client_id, status = "running" } : alerts.FirstOrDefault(k => k.id == id);
        if (a == null) return Rest.Error("Alert not found", 404, new { alert_id = id });
        if (id != null && b.Count == 1 && b["status"] != null)
        {
            string status = ((string)b["status"]).ToLowerInvariant();
            if (status is not ("running" or "paused")) return Rest.Error("status must be running or paused", 400, new { alert_id = id });
            a.status = status;
            return Rest.Ok($"Alert {status}", new { alert_id = id });
        }
        var c = Market.Find((string)b["exchange"], (string)b["instrument_token"]);
        if (c == null) return Rest.Error("Invalid instrument", 400, new { alert_id = id ?? "" });
        string condition = ((string)b["condition"])?.ToUpperInvariant();
        var values = (b["user_set_values"] as JArray)?.Select(v => (decimal)v).ToArray() ?? Array.Empty<decimal>();
        if (!Conditions.Contains(condition)) return Rest.Error("Unknown condition " + condition, 400, new { alert_id = id ?? "" });
        if (values.Length < (condition.Contains("EFFECT") ? 2 : 1)) return Rest.Error("user_set_values misses a value", 400, new { alert_id = id ?? "" });
        // Expiry comes as a number of days, or as the epoch second the alert edit sends back.
        long expiry = (long?)b["expiry"] ?? 1;
        a.expiry = expiry > 100000 ? expiry : Now + Math.Max(1, expiry) * 86400;
        a.C = c;
        a.Last = c.Price;
        a.exchange = c.Exchange;
        a.token = c.Code;
        a.trading_symbol = c.TradingSymbol;
        a.condition_type = condition;
        a.user_set_values = values;
        a.frequency = (string)b["frequency"] ?? "ONCE";
        a.state_after_expiry = ((string)b["state_after_expiry"] ?? "DELETE").ToUpperInvariant();
        a.user_message = (string)b["user_message"] ?? $"{c.TradingSymbol} {condition} {values[0]}";
        a.wait_time = (string)b["wait_time"] ?? "60";
        if (id == null)
        {
            a.id = $"{++_alerts}";
            alerts.Add(a);
        }
        return Rest.Ok(id == null ? "" : "Alert modified", new { alert_id = a.id });
    }

    static bool Holds(Alert a, double last, double now)
    {
        double v = (double)a.user_set_values[0], w = (double)a.user_set_values[^1];
        bool In(double p) => p >= Math.Min(v, w) && p <= Math.Max(v, w);
        return a.condition_type switch
        {
            "ABOVE" => now > v,
            "BELOW" => now < v,
            "EQUALS" => Math.Abs(now - v) < a.C.Tick / 2,
            "CROSSES_ABOVE" => last <= v && now > v,
            "CROSSES_BELOW" => last >= v && now < v,
            "COMES_INTO_EFFECT" => !In(last) && In(now),
            "GOES_OUT_OF_EFFECT" => In(last) && !In(now),
            _ => false,
        };
    }

    /// <summary>On every price step: live orders are worked, running alerts checked and expired ones ended.</summary>
    static void Step()
    {
        long now = Now;
        foreach (var (login, book) in Books)
        {
            foreach (var o in book.Orders.Where(o => o.Live).ToList()) Work(o);
            foreach (var a in book.Alerts.ToList())
            {
                double last = a.Last;
                a.Last = a.C.Price;
                if (a.status != "running") continue;
                if (now > a.expiry)
                {
                    if (a.state_after_expiry == "DELETE") book.Alerts.Remove(a);
                    else a.status = "paused";
                    continue;
                }
                if (now < a.Quiet || !Holds(a, last, a.C.Price)) continue;
                PhoenixChannel.Push(login, "n:alert", JObject.FromObject(a));
                // Fired: DELETE ends the alert; otherwise it keeps running, quiet for wait_time seconds.
                if (a.state_after_expiry == "DELETE") book.Alerts.Remove(a);
                else a.Quiet = now + (long.TryParse(a.wait_time, out var w) ? w : 60);
            }
        }
    }
}
