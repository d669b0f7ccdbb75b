// Stand-in for the broker's order management and alert service: a book per user whose orders fill against the
// market model (MARKET at once, LIMIT when the price crosses, SL/SL-M after the trigger), after-market orders that
// wait until cancelled, cover orders (a stop leg at the trigger) and bracket orders (target and stop legs, one
// cancelling the other, the stop trailing if asked) with their exits, trades, the fills positions are built from,
// and price alerts checked on every price step. Each change is pushed on the channel as n:order, n:trade or n:alert.
using System;
using System.Collections.Generic;
using System.Globalization;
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
    /// <summary>Bracket orders: the target and stop distances from the fill, and the trailing step of the stop.</summary>
    [JsonIgnore] public decimal Target, Stop, Trail;
    [JsonIgnore] public bool Live => order_status is "open" or "trigger pending" or Trading.Amo;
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

/// <summary>A quantity (negative when sold) at a price in a product; Cf when carried forward from an earlier day.</summary>
sealed class Fill
{
    public Contract C;
    public string Product, TradeId = "", OrderId = "";
    public int Qty;
    public decimal Price;
    public bool Cf;
}

sealed class Book
{
    public readonly List<Order> Orders = new();
    public readonly List<Trade> Trades = new();
    public readonly List<Alert> Alerts = new();
    public readonly List<Fill> Fills = new();
}

static class Trading
{
    public const string Amo = "after market order req received";
    /// <summary>A cover order's stop lies within TriggerPercent of the price; its order may take Grace more, as the price
    /// moves between the range asked and the order.</summary>
    const decimal TriggerPercent = 3, Grace = 0.5m;
    static readonly Dictionary<string, Book> Books = new();
    static readonly string[] Conditions = { "ABOVE", "BELOW", "EQUALS", "CROSSES_ABOVE", "CROSSES_BELOW", "COMES_INTO_EFFECT", "GOES_OUT_OF_EFFECT" };
    static long _orders, _trades, _alerts;

    static long Now => DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    public static decimal Money(double p) => (decimal)Math.Round(p, 4);

    /// <summary>The user's book, opened with the positions carried forward in the users file.</summary>
    public static Book BookOf(User u)
    {
        if (Books.TryGetValue(u.login_id, out var b)) return b;
        b = Books[u.login_id] = new Book();
        foreach (var p in u.positions)
            b.Fills.Add(new Fill { C = Market.Find(p.exchange, p.token), Product = p.product, Qty = p.quantity, Price = p.price, Cf = true });
        return b;
    }

    public static void Map(WebApplication app)
    {
        Market.Stepped += Step;
        Rest.Api(app, "POST", "v2/order", true, (c, b, s) => Locked(() => Place(b, s.User, "")));
        Rest.Api(app, "POST", "v2/amo", true, (c, b, s) => Locked(() => Place(b, s.User, "amo")));
        Rest.Api(app, "POST", "v2/bracketorder", true, (c, b, s) => Locked(() => Place(b, s.User, "bo")));
        Rest.Api(app, "DELETE", "v2/bracketorder", true, (c, b, s) => Locked(() => Exit(Rest.Query(c, "oms_order_id"), s.User, "BO")));
        Rest.Api(app, "DELETE", "v2/coverorder", true, (c, b, s) => Locked(() => Exit(Rest.Query(c, "oms_order_id"), s.User, "CO")));
        Rest.Api(app, "GET", "v2/cotriggerrange", true, (c, b, s) => Locked(() =>
        {
            var k = Market.Find(Rest.Query(c, "exchange"), Rest.Query(c, "token"));
            string side = Rest.Query(c, "transaction_type").ToUpperInvariant();
            if (k == null || !k.Tradable) return Rest.Error($"Invalid instrument {Rest.Query(c, "exchange")} {Rest.Query(c, "token")}");
            if (side is not ("BUY" or "SELL")) return Rest.Error("transaction_type must be BUY or SELL");
            var (low, high) = TriggerRange(k, side == "BUY", TriggerPercent);
            return Rest.Ok("", new { trigger_range = FormattableString.Invariant($"{low} - {high}"), trigger_percent = TriggerPercent.ToString(CultureInfo.InvariantCulture) });
        }));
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

    public static T Locked<T>(Func<T> f)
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
        if (o.product == "CNC" && c.Kind != null) return "CNC is for equity delivery only";
        return null;
    }

    /// <summary>Where a cover order's stop may lie: up to percent below the price for a buy, above it for a sell.</summary>
    static (decimal Low, decimal High) TriggerRange(Contract c, bool buy, decimal percent)
    {
        double p = c.Price, d = p * (double)percent / 100;
        return buy ? (Money(c.Round(p - d)), Money(c.Round(p - c.Tick))) : (Money(c.Round(p + c.Tick)), Money(c.Round(p + d)));
    }

    /// <summary>The product's own fields: a bracket order's distances, a cover order's type and stop; null when well formed.</summary>
    static string Special(Order o, JObject b, string kind)
    {
        if (kind == "bo")
        {
            o.Target = (decimal?)b["square_off_value"] ?? 0;
            o.Stop = (decimal?)b["stop_loss_value"] ?? 0;
            o.Trail = ((decimal?)b["trailing_stop_loss"] ?? 0) * (decimal)o.C.Tick;
            return o.Target > 0 && o.Stop > 0 ? null : "square_off_value and stop_loss_value must be positive";
        }
        if (o.product is not ("CNC" or "MIS" or "NRML" or "SPL" or "CO")) return $"Unknown product {o.product}";
        if (o.product != "CO") return null;
        if (o.order_type is not ("MARKET" or "LIMIT")) return "A cover order must be MARKET or LIMIT";
        var (low, high) = TriggerRange(o.C, o.transaction_type == "BUY", TriggerPercent + Grace);
        return o.trigger_price >= low && o.trigger_price <= high ? null : $"Trigger price {o.trigger_price} is outside the range {low} - {high}";
    }

    static Order New(Contract c, string login, string client, string product, string source) => new()
    {
        C = c, exchange = c.Exchange, instrument_token = int.Parse(c.Code), trading_symbol = c.TradingSymbol, product = product,
        source = source, login_id = login, client_id = client, order_entry_time = Now,
    };

    /// <summary>kind: "" a regular or cover order, "amo" an after-market order, "bo" a bracket order.</summary>
    static IResult Place(JObject b, User u, string kind)
    {
        var c = Market.Find((string)b["exchange"], (string)b["instrument_token"]);
        if (c == null) return Rest.Error($"Invalid instrument {b["exchange"]} {b["instrument_token"]}");
        var o = New(c, u.login_id, u.client_id, kind == "bo" ? "BO" : ((string)b["product"] ?? "MIS").ToUpperInvariant(), (string)b["source"]);
        var wrong = Fields(o, b) ?? Special(o, b, kind);
        if (wrong != null) return Rest.Error(wrong);
        Submit(o, BookOf(u), u, kind == "amo" ? Amo : null);
        return Rest.Ok(kind == "amo" ? "After market order placed successfully" : "Order placed successfully", new { oms_order_id = o.oms_order_id });
    }

    /// <summary>Books a new order: refused for the exchange's or the funds' reasons (a leg, with no user, is not checked),
    /// else live in status or as its type makes it, and worked at once unless work is false.</summary>
    static void Submit(Order o, Book book, User u, string status = null, bool work = true)
    {
        o.remaining_quantity = o.quantity;
        o.nest_request_id = o.oms_order_id = $"{DateTime.Now:yyMMdd}{++_orders:D6}";
        o.rejection_reason = u == null ? "" : Refusal(o, u) ?? Portfolio.Shortfall(o, u) ?? "";
        book.Orders.Add(o);
        if (o.rejection_reason != "") o.order_status = "rejected";
        else
        {
            o.exchange_order_id = $"{1100000000000000 + _orders}";
            o.order_status = status ?? (o.order_type is "SL" or "SL-M" ? "trigger pending" : "open");
        }
        Push(o);
        if (work) Work(o);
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
        if (!stop && o.order_type is "SL" or "SL-M" && o.order_status == "open") o.order_status = "trigger pending";
        Push(o);
        Work(o);
        return Rest.Ok("Order modified successfully", new { oms_order_id = o.oms_order_id });
    }

    static IResult Cancel(string id, User u)
    {
        var o = BookOf(u).Orders.FirstOrDefault(k => k.oms_order_id == id);
        if (o == null) return Rest.Error("Order not found");
        if (!o.Live) return Rest.Error($"Order {id} is {o.order_status} and cannot be cancelled");
        if (o.leg_order_indicator != "") return Rest.Error("The legs of cover and bracket orders end through their exit");
        End(o, "cancelled");
        return Rest.Ok("Order cancelled successfully", new { oms_order_id = id });
    }

    /// <summary>Exits a cover or bracket order named by any of its orders: an unfilled main order is cancelled; after
    /// the fill the other legs are cancelled and the stop leg squares the position off at market.</summary>
    static IResult Exit(string id, User u, string product)
    {
        var book = BookOf(u);
        var o = book.Orders.FirstOrDefault(k => k.oms_order_id == id);
        var main = o == null || o.leg_order_indicator == "" ? o : book.Orders.First(k => k.oms_order_id == o.leg_order_indicator);
        if (main == null || main.product != product) return Rest.Error($"No {(product == "CO" ? "cover" : "bracket")} order {id}");
        if (!main.Live)
        {
            var legs = book.Orders.Where(k => k.Live && k.leg_order_indicator == main.oms_order_id).ToList();
            if (legs.Count == 0) return Rest.Error($"Order {main.oms_order_id} has no open legs to exit");
            var exit = legs.FirstOrDefault(k => k.order_type == "SL-M") ?? legs[0];
            foreach (var k in legs.Where(k => k != exit)) End(k, "cancelled");
            (exit.order_type, exit.order_status) = ("MARKET", "open");
            Work(exit);
        }
        else End(main, "cancelled");
        return Rest.Ok("Order exited successfully", new { oms_order_id = main.oms_order_id });
    }

    static void End(Order o, string status)
    {
        o.order_status = status;
        o.exchange_time = Now;
        Push(o);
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
        var book = Books[o.login_id];
        book.Trades.Add(t);
        book.Fills.Add(new Fill { C = o.C, Product = o.product, Qty = buy ? t.filled_quantity : -t.filled_quantity, Price = t.trade_price, TradeId = t.trade_id, OrderId = o.oms_order_id });
        PhoenixChannel.Push(o.login_id, "n:trade", JObject.FromObject(t));
        Market.Fill(o.C, t.filled_quantity, buy);
        if (o.leg_order_indicator != "")
            foreach (var k in book.Orders.Where(k => k.Live && k.leg_order_indicator == o.leg_order_indicator).ToList()) End(k, "cancelled");
        else if (o.product is "CO" or "BO") Legs(o, book);
    }

    /// <summary>The exit legs of a filled cover order (a stop at its trigger) or bracket order (a target and a stop at
    /// their distances from the fill); they carry the main order's id as leg_order_indicator.</summary>
    static void Legs(Order o, Book book)
    {
        decimal dir = o.transaction_type == "BUY" ? 1 : -1;
        decimal Tick(decimal p) => p == 0 ? 0 : Money(o.C.Round((double)p));
        Order Leg(string type, decimal price, decimal trigger)
        {
            var k = New(o.C, o.login_id, o.client_id, o.product, o.source);
            (k.transaction_type, k.order_type, k.price, k.trigger_price, k.quantity, k.validity, k.leg_order_indicator) =
                (dir > 0 ? "SELL" : "BUY", type, Tick(price), Tick(trigger), o.quantity, o.validity, o.oms_order_id);
            return k;
        }
        var legs = o.product == "CO"
            ? new[] { Leg("SL-M", 0, o.trigger_price) }
            : new[] { Leg("LIMIT", o.average_price + dir * o.Target, 0), Leg("SL-M", 0, o.average_price - dir * o.Stop) };
        (legs[^1].Stop, legs[^1].Trail) = (o.Stop, o.Trail);
        foreach (var k in legs) Submit(k, book, null, work: false);
        foreach (var k in legs.Where(k => k.Live)) Work(k);
    }

    /// <summary>A trailing stop follows the price in steps of Trail, Stop behind it.</summary>
    static void Trail(Order o)
    {
        if (o.Trail <= 0 || o.order_status != "trigger pending") return;
        decimal dir = o.transaction_type == "SELL" ? 1 : -1, ltp = Money(o.C.Price), was = o.trigger_price;
        while (dir * (ltp - dir * o.Stop - o.trigger_price) >= o.Trail) o.trigger_price += dir * o.Trail;
        if (o.trigger_price != was) Push(o);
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
            foreach (var o in book.Orders.Where(o => o.Live).ToList())
            {
                Trail(o);
                Work(o);
            }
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
                // Fired: a ONCE alert takes its state after expiry (DELETE ends it, else paused); others keep
                // running, quiet for wait_time seconds.
                if (a.frequency != "ONCE") a.Quiet = now + (long.TryParse(a.wait_time, out var w) ? w : 60);
                else if (a.state_after_expiry == "DELETE") book.Alerts.Remove(a);
                else a.status = "paused";
            }
        }
    }
}
