// Stand-in for the broker's portfolio and funds services: positions built from the user's fills (the day's, or net
// with those carried forward in data/users.json) and their conversion between products, demat holdings (the users
// file's plus the day's delivery trades), funds and limits (starting balance, pay-ins and pay-outs, the margins of open
// positions and orders), the pay-in and pay-out pages, and the charges of an order. Row keys are the fields of the
// program's models (DataFeed/Position.cs, DematHoldings.cs, FundViewData.cs) in snake_case, and payout_amt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

/// <summary>A holding, or a carried-forward position (quantity negative when short), in the users file.</summary>
sealed class Lot
{
    public string exchange, token, product;
    public int quantity;
    public decimal price;
}

/// <summary>One position: a contract and product with its carried-forward and day quantities and amounts.</summary>
sealed class Pos
{
    public Contract C;
    public string Product, TradeId = "", OrderId = "";
    public int CfBuy, CfSell, Buy, Sell;
    public decimal CfBuyAmt, CfSellAmt, BuyAmt, SellAmt;
    public int TotBuy => CfBuy + Buy;
    public int TotSell => CfSell + Sell;
    public int Net => TotBuy - TotSell;
    public decimal Ltp => Trading.Money(C.Price);
    public decimal AvgBuy => TotBuy == 0 ? 0 : (CfBuyAmt + BuyAmt) / TotBuy;
    public decimal AvgSell => TotSell == 0 ? 0 : (CfSellAmt + SellAmt) / TotSell;
    public decimal Realised => Math.Min(TotBuy, TotSell) * (AvgSell - AvgBuy);
    public decimal Unrealised => Net * (Ltp - (Net > 0 ? AvgBuy : AvgSell));
}

static class Portfolio
{
    static readonly string[] Convertible = { "CNC", "MIS", "NRML" };
    /// <summary>Charges by kind of trade: brokerage as a share of turnover capped at 20, or flat; STT on buys and on
    /// sells; exchange transaction charges; stamp duty on buys.</summary>
    static readonly Dictionary<string, (decimal Share, decimal Flat, decimal SttBuy, decimal SttSell, decimal Txn, decimal Stamp)> Rates = new()
    {
        ["delivery"] = (0, 0, 0.001m, 0.001m, 0.0000297m, 0.00015m),
        ["intraday"] = (0.0003m, 0, 0, 0.00025m, 0.0000297m, 0.00003m),
        ["futures"] = (0.0003m, 0, 0, 0.0002m, 0.0000173m, 0.00002m),
        ["options"] = (0, 20, 0, 0.001m, 0.0003503m, 0.00003m),
    };

    static decimal R(decimal x) => Math.Round(x, 4);
    static string F(decimal x) => x.ToString("F2", CultureInfo.InvariantCulture);
    static string Key(Contract k) => k.Isin == "" ? k.Exchange + k.Code : k.Isin;

    public static void Map(WebApplication app)
    {
        Rest.Api(app, "GET", "v2/positions", true, (c, b, s) => Trading.Locked(() =>
        {
            string type = Rest.Query(c, "type").ToLowerInvariant();
            if (type is not ("netwise" or "daywise")) return Rest.Error("type must be netwise or daywise");
            var rows = Positions(s.User, type == "daywise").Select(p => Row(p, s.User)).ToList();
            return Rest.Ok(rows.Count == 0 ? "No Positions" : "", new JArray(rows));
        }));
        Rest.Api(app, "PUT", "v2/positions", true, (c, b, s) => Trading.Locked(() => ConvertPosition(b, s.User)));
        Rest.Api(app, "GET", "v2/holdings", true, (c, b, s) => Trading.Locked(() =>
        {
            var rows = Rest.Query(c, "product_code").ToUpperInvariant() is "" or "CNC" ? Holdings(s.User) : new List<JObject>();
            return Rest.Ok(rows.Count == 0 ? "No Holdings" : "", new JArray(rows));
        }));
        Rest.Api(app, "GET", "v2/cashposition", true, (c, b, s) => Trading.Locked(() => Rest.Ok("", Funds(s.User, k => true).Row)));
        Rest.Api(app, "GET", "v2/rmslimits", true, (c, b, s) => Trading.Locked(() =>
        {
            string seg = Rest.Query(c, "segment").ToUpperInvariant();
            Func<Contract, bool> within = seg switch
            {
                "" or "ALL" => k => true,
                "EQUITY" => k => k.Exchange != "MCX",
                "COMMODITY" => k => k.Exchange == "MCX",
                _ => Market.All.Any(k => k.Exchange == seg) ? k => k.Exchange == seg : null,
            };
            return within == null ? Rest.Error("segment must be ALL, EQUITY, COMMODITY or an exchange") : Rest.Ok("", Funds(s.User, within).Row);
        }));
        foreach (var kind in new[] { "payin", "payout" })
        {
            Rest.Api(app, "GET", "v2/" + kind, true, (c, b, s) =>
                Rest.Ok("", new JObject { [kind + "_url"] = $"http://{c.Request.Host}/{kind}?client_id={Uri.EscapeDataString(s.User.client_id)}" }));
            app.MapMethods("/" + kind, new[] { "GET", "POST" }, (Func<HttpContext, Task<IResult>>)(c => Page(c, kind)));
        }
        Rest.Api(app, "GET", "v1/brokerage/calculate", true, (c, b, s) => Trading.Locked(() => Charges(c, s.User)));
    }

    static List<Pos> Positions(User u, bool day) =>
        Trading.BookOf(u).Fills.Where(f => !(day && f.Cf)).GroupBy(f => (f.C, f.Product)).Select(g =>
        {
            var p = new Pos { C = g.Key.C, Product = g.Key.Product };
            foreach (var f in g)
            {
                decimal amount = Math.Abs(f.Qty) * f.Price;
                if (f.Qty > 0 && f.Cf) (p.CfBuy, p.CfBuyAmt) = (p.CfBuy + f.Qty, p.CfBuyAmt + amount);
                else if (f.Qty > 0) (p.Buy, p.BuyAmt) = (p.Buy + f.Qty, p.BuyAmt + amount);
                else if (f.Cf) (p.CfSell, p.CfSellAmt) = (p.CfSell - f.Qty, p.CfSellAmt + amount);
                else (p.Sell, p.SellAmt) = (p.Sell - f.Qty, p.SellAmt + amount);
                if (f.TradeId != "") (p.TradeId, p.OrderId) = (f.TradeId, f.OrderId);
            }
            return p;
        }).OrderBy(p => p.C.Exchange).ThenBy(p => p.C.TradingSymbol).ThenBy(p => p.Product).ToList();

    /// <summary>A Position row; the Mtm values count carried-forward quantities at the previous close.</summary>
    static JObject Row(Pos p, User u)
    {
        decimal close = Trading.Money(p.C.Close), buy = p.CfBuyAmt + p.BuyAmt, sell = p.CfSellAmt + p.SellAmt;
        decimal buyMtm = p.CfBuy * close + p.BuyAmt, sellMtm = p.CfSell * close + p.SellAmt;
        return new JObject
        {
            ["exchange"] = p.C.Exchange, ["trd_symbol"] = p.C.TradingSymbol, ["token"] = p.C.Code, ["product"] = p.Product, ["client_id"] = u.client_id,
            ["buy_qty"] = p.Buy, ["sell_qty"] = p.Sell, ["cf_buy_qty"] = p.CfBuy, ["cf_sell_qty"] = p.CfSell, ["tot_buy_qty"] = p.TotBuy,
            ["tot_sell_qty"] = p.TotSell, ["net_qty"] = p.Net, ["buy_amt"] = R(buy), ["sell_amt"] = R(sell), ["net_amt"] = R(sell - buy),
            ["buy_amt_mtm"] = R(buyMtm), ["sell_amt_mtm"] = R(sellMtm), ["net_amt_mtm"] = R(sellMtm - buyMtm),
            ["avg_buy_price"] = R(p.AvgBuy), ["avg_sell_price"] = R(p.AvgSell),
            ["avg_buy_price_mtm"] = p.TotBuy == 0 ? 0 : R(buyMtm / p.TotBuy), ["avg_sell_price_mtm"] = p.TotSell == 0 ? 0 : R(sellMtm / p.TotSell),
            ["cf_avg_buy_price_mtm"] = p.CfBuy == 0 ? 0 : close, ["cf_avg_sell_price_mtm"] = p.CfSell == 0 ? 0 : close,
            ["close_price"] = close, ["cls_price_mtm"] = close, ["ltp"] = p.Ltp, ["realised_pnl"] = R(p.Realised), ["unrealised_pnl"] = R(p.Unrealised),
            ["mtm"] = R(sellMtm - buyMtm + p.Net * p.Ltp), ["bep"] = p.Net == 0 ? "0" : R((buy - sell) / p.Net).ToString(CultureInfo.InvariantCulture),
            ["strike_price"] = p.C.Strike.ToString(CultureInfo.InvariantCulture), ["multiplier"] = 1, ["enabled"] = p.Net != 0,
            ["fill_id"] = p.TradeId, ["oms_ord_id"] = p.OrderId,
        };
    }

    /// <summary>Moves quantity of the day's position (DAY) or of the net one (CF, as the program sends from its net-wise view)
    /// on one side from product to product_to_change.</summary>
    static IResult ConvertPosition(JObject b, User u)
    {
        var c = Market.Find((string)b["exchange"], (string)b["instrument_token"]);
        if (c == null) return Rest.Error($"Invalid instrument {b["exchange"]} {b["instrument_token"]}");
        string from = ((string)b["product"])?.ToUpperInvariant(), to = ((string)b["product_to_change"])?.ToUpperInvariant();
        string side = ((string)b["transaction_type"])?.ToUpperInvariant(), when = ((string)b["day_or_cf"])?.ToUpperInvariant();
        int qty = (int?)b["quantity"] ?? 0;
        if (side is not ("BUY" or "SELL")) return Rest.Error("transaction_type must be BUY or SELL");
        if (when is not ("DAY" or "CF")) return Rest.Error("day_or_cf must be DAY or CF");
        if (from == to || !Convertible.Contains(from) || !Convertible.Contains(to)) return Rest.Error($"A {from} position cannot be converted to {to}");
        if (to == "CNC" && c.Kind != null) return Rest.Error("CNC is for equity delivery only");
        if (qty <= 0 || qty % c.Lot != 0) return Rest.Error($"Quantity must be a positive multiple of the lot size {c.Lot}");
        int sign = side == "BUY" ? 1 : -1;
        var fills = Trading.BookOf(u).Fills;
        var mine = fills.Where(f => f.C == c && f.Product == from && (when == "CF" || !f.Cf)).ToList();
        int open = sign * mine.Sum(f => f.Qty);
        if (qty > open) return Rest.Error($"Only {Math.Max(0, open)} of the {from} {when} {side} position can be converted");
        foreach (var f in mine.Where(f => Math.Sign(f.Qty) == sign).Reverse())
        {
            int take = Math.Min(qty, Math.Abs(f.Qty));
            if (take == Math.Abs(f.Qty)) f.Product = to;
            else
            {
                f.Qty -= sign * take;
                fills.Add(new Fill { C = c, Product = to, Qty = sign * take, Price = f.Price, Cf = f.Cf, TradeId = f.TradeId, OrderId = f.OrderId });
            }
            if ((qty -= take) == 0) break;
        }
        var rows = Positions(u, false).Where(p => p.C == c && (p.Product == from || p.Product == to)).Select(p => Row(p, u));
        return Rest.Ok("Position converted successfully", new JObject { ["holdings"] = new JArray(rows) });
    }

    /// <summary>DematHoldings rows, one per ISIN: the users file's quantity, the day's delivery buys (T1) and sells (used).</summary>
    static List<JObject> Holdings(User u)
    {
        var day = Trading.BookOf(u).Fills.Where(f => f.Product == "CNC" && !f.Cf).ToList();
        var lots = u.holdings.Select(h => (C: Market.Find(h.exchange, h.token), Qty: h.quantity, Price: h.price)).Concat(day.Select(f => (f.C, Qty: 0, Price: 0m)));
        return lots.GroupBy(l => Key(l.C)).Select(g =>
        {
            var c = g.First().C;
            var fills = day.Where(f => Key(f.C) == g.Key).ToList();
            int qty = g.Sum(l => l.Qty), t1 = fills.Where(f => f.Qty > 0).Sum(f => f.Qty), used = -fills.Where(f => f.Qty < 0).Sum(f => f.Qty);
            decimal cost = g.Sum(l => l.Qty * l.Price) + fills.Where(f => f.Qty > 0).Sum(f => f.Qty * f.Price);
            decimal Ltp(string ex) => Market.All.FirstOrDefault(k => k.Exchange == ex && k.Kind == null && Key(k) == g.Key) is { } k ? Trading.Money(k.Price) : 0;
            return new JObject
            {
                ["exchange"] = c.Exchange, ["trd_symbol"] = c.TradingSymbol, ["instru_token"] = c.Code, ["isin"] = c.Isin, ["client_id"] = u.client_id,
                ["product"] = "CNC", ["target_product"] = "CNC", ["qty"] = qty, ["t1_qty"] = t1, ["used_qty"] = used, ["holding_update_qty"] = qty + t1 - used,
                ["withheld_qty"] = 0, ["collateral_qty"] = 0, ["collateral_update_qty"] = 0, ["collateral_type"] = "", ["haircut"] = 0,
                ["buy_avg"] = qty + t1 == 0 ? 0 : R(cost / (qty + t1)), ["price"] = Trading.Money(c.Price), ["nse_ltp"] = Ltp("NSE"), ["bse_ltp"] = Ltp("BSE"),
            };
        }).ToList();
    }

    /// <summary>Adds the margin qty at price blocks to its bucket: an option buy's premium, span on derivatives, exposure on
    /// intraday equity, a tenth for cover and bracket orders, delivery in full; delivery sells block nothing.</summary>
    static void Block(Dictionary<string, decimal> used, Contract c, string product, bool buy, int qty, decimal price)
    {
        if (product == "CNC" && !buy) return;
        var (bucket, rate) = c.Kind is "CE" or "PE" && buy ? ("premium", 1m)
            : product is "CO" or "BO" ? (product, 0.1m)
            : c.Kind != null ? ("span", product == "MIS" ? 0.075m : 0.15m)
            : product == "MIS" ? ("exposure", 0.2m) : ("cnc", 1m);
        used[bucket] = used.GetValueOrDefault(bucket) + rate * qty * price;
    }

    /// <summary>The part of a live order's quantity that opens a position rather than closing the one it has.</summary>
    static int Opening(IEnumerable<Pos> positions, Order o)
    {
        int net = positions.Where(p => p.C == o.C && p.Product == o.product).Sum(p => p.Net);
        return Math.Max(0, o.remaining_quantity - Math.Max(0, o.transaction_type == "BUY" ? -net : net));
    }

    /// <summary>A FundViewData row for the positions and live orders in the contracts within takes, and the funds left for new orders.</summary>
    static (JObject Row, decimal Available) Funds(User u, Func<Contract, bool> within)
    {
        var used = new Dictionary<string, decimal>();
        decimal realised = 0, unrealised = 0, cncRealised = 0, cncUnrealised = 0, credit = 0;
        var positions = Positions(u, false).Where(p => within(p.C)).ToList();
        foreach (var p in positions)
        {
            if (p.Product == "CNC") (cncRealised, cncUnrealised) = (cncRealised + p.Realised, cncUnrealised + p.Unrealised);
            else (realised, unrealised) = (realised + p.Realised, unrealised + p.Unrealised);
            if (p.Product == "CNC" && p.Net < 0) credit -= p.Net * p.Ltp;
            // An option bought holds the premium paid today; that of earlier days is out of the opening balance.
            bool paid = p.C.Kind is "CE" or "PE" && p.Net > 0;
            Block(used, p.C, p.Product, p.Net > 0, paid ? Math.Min(p.Net, p.Buy) : Math.Abs(p.Net), paid && p.Buy > 0 ? p.BuyAmt / p.Buy : p.Ltp);
        }
        foreach (var o in Trading.BookOf(u).Orders.Where(o => o.Live && o.leg_order_indicator == "" && within(o.C)))
            Block(used, o.C, o.product, o.transaction_type == "BUY", Opening(positions, o), o.price > 0 ? o.price : Trading.Money(o.C.Price));
        decimal utilised = used.Values.Sum();
        decimal available = u.cash + u.PaidIn - u.PaidOut + realised + cncRealised + Math.Min(0, unrealised) + credit - utilised;
        decimal stock = Holdings(u).Where(h => within(Market.Find((string)h["exchange"], (string)h["instru_token"])))
            .Sum(h => (int)h["holding_update_qty"] * (decimal)h["price"]);
        var row = new JObject
        {
            ["opening_bal"] = F(u.cash), ["payin_amt"] = F(u.PaidIn), ["payout_amt"] = F(u.PaidOut), ["notional_cash"] = F(available), ["utilized_amt"] = F(utilised),
            ["span_mrgn"] = F(used.GetValueOrDefault("span")), ["exposure_mrgn"] = F(used.GetValueOrDefault("exposure")),
            ["premium_prsnt"] = F(used.GetValueOrDefault("premium")), ["co_mrgn_req"] = F(used.GetValueOrDefault("CO")),
            ["bo_mrgn_req"] = F(used.GetValueOrDefault("BO")), ["cnc_mrgn_used"] = F(used.GetValueOrDefault("cnc")), ["cnc_sell_credit_prsnt"] = F(credit),
            ["booked_pnl"] = F(realised), ["unrealised_mtm"] = F(unrealised), ["cnc_realized_mtm"] = F(cncRealised),
            ["cnc_unrealized_mtm"] = F(cncUnrealised), ["stk_valuation"] = F(stock),
        };
        foreach (var k in new[] { "adhoc", "branch_adhoc", "direct_coll_val", "mfs_amt_used", "scrip_basket_mrgn", "nfo_spread_benefit", "cds_spread_benefit" })
            row[k] = F(0);
        return (row, available);
    }

    /// <summary>Why the user cannot afford a new order (the holdings for a delivery sell, else the funds), or null.</summary>
    public static string Shortfall(Order o, User u)
    {
        if (o.product == "CNC" && o.transaction_type == "SELL")
        {
            var book = Trading.BookOf(u);
            int free = u.holdings.Where(h => Key(Market.Find(h.exchange, h.token)) == Key(o.C)).Sum(h => h.quantity)
                + book.Fills.Where(f => f.Product == "CNC" && Key(f.C) == Key(o.C)).Sum(f => f.Qty)
                - book.Orders.Where(k => k.Live && k.product == "CNC" && k.transaction_type == "SELL" && Key(k.C) == Key(o.C)).Sum(k => k.remaining_quantity);
            return o.quantity <= free ? null : $"Insufficient holdings: {Math.Max(0, free)} {o.C.TradingSymbol} can be sold";
        }
        var need = new Dictionary<string, decimal>();
        Block(need, o.C, o.product, o.transaction_type == "BUY", Opening(Positions(u, false), o), o.price > 0 ? o.price : Trading.Money(o.C.Price));
        decimal required = need.Values.Sum(), available = Funds(u, k => true).Available;
        return required <= available ? null : $"Insufficient funds: required {F(required)}, available {F(available)}";
    }

    /// <summary>The page the pay-in and pay-out URLs open: the funds available and a form for the amount.</summary>
    static async Task<IResult> Page(HttpContext c, string kind)
    {
        var u = Accounts.UserOf(c.Request.Query["client_id"]);
        if (u == null) return Results.NotFound("Unknown client");
        string note = "";
        if (c.Request.Method == "POST")
        {
            string text = (await c.Request.ReadFormAsync())["amount"];
            note = Trading.Locked(() =>
            {
                if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var amount) || amount <= 0) return "Enter a positive amount.";
                if (kind == "payout" && amount > Funds(u, k => true).Available) return "The amount exceeds the funds available.";
                if (kind == "payin") u.PaidIn += amount;
                else u.PaidOut += amount;
                return $"{F(amount)} {(kind == "payin" ? "paid in" : "paid out")}.";
            });
        }
        decimal available = Trading.Locked(() => Funds(u, k => true).Available);
        return Results.Content($"<html><body><h3>{(kind == "payin" ? "Pay in" : "Pay out")}: {WebUtility.HtmlEncode(u.client_id)}</h3><p>{note}</p>" +
            $"<p>Available: {F(available)}</p><form method=\"post\"><input name=\"amount\"/> <input type=\"submit\" value=\"{kind}\"/></form></body></html>", "text/html");
    }

    /// <summary>The charges of an order as the order form's charges link asks for them.</summary>
    static IResult Charges(HttpContext h, User u)
    {
        string Q(string name) => Rest.Query(h, name);
        IResult Fail(string message) => Rest.Json(new { success = false, message });
        if (!Q("client-id").Equals(u.login_id, StringComparison.OrdinalIgnoreCase) && !Q("client-id").Equals(u.client_id, StringComparison.OrdinalIgnoreCase))
            return Fail("client-id does not match the session");
        string ex = Q("exchange").ToUpperInvariant(), sym = Q("trading-symbol"), side = Q("buy-sell");
        var c = Market.All.FirstOrDefault(k => k.Exchange == ex && (k.TradingSymbol == sym || k.Symbol == sym || $"{k.TradingSymbol}-{k.Series}" == sym));
        if (c == null) return Fail($"Unknown trading symbol {sym} on {ex}");
        if (!int.TryParse(Q("quantity"), out int qty) || qty <= 0) return Fail("quantity must be a positive whole number");
        if (!decimal.TryParse(Q("price"), NumberStyles.Number, CultureInfo.InvariantCulture, out var price) || price <= 0) return Fail("price must be a positive number");
        if (side is not ("B" or "S")) return Fail("buy-sell must be B or S");
        var r = Rates[c.Kind is "CE" or "PE" ? "options" : c.Kind == "FUT" ? "futures" : Q("product").ToUpperInvariant() == "CNC" ? "delivery" : "intraday"];
        decimal turnover = qty * price;
        decimal brokerage = r.Flat > 0 ? r.Flat : Math.Min(20, turnover * r.Share);
        decimal stt = c.Exchange == "CDS" ? 0 : turnover * (side == "B" ? r.SttBuy : r.SttSell);
        decimal txn = turnover * r.Txn, sebi = turnover * 10 / 10_000_000, stamp = side == "B" ? turnover * r.Stamp : 0, gst = 0.18m * (brokerage + txn + sebi);
        return Rest.Json(new
        {
            success = true, message = "", data = new
            {
                brokerage = F(brokerage), stt = F(stt), gst = F(gst), stamp_charges = F(stamp), transaction_charges = F(txn),
                sebi_chrges_per_crore = F(sebi), total_charges = F(brokerage + stt + gst + stamp + txn + sebi),
            },
        });
    }
}
