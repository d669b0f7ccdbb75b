// Stand-in for the exchanges behind the broker: the contracts of data/contracts.json with their prices, moved by a
// small random walk every second and by each fill, held within the circuit band, 5-level depth around the price,
// the index members the screeners filter on, and the contract routes v2/contracts.json, v2/scripinfo and v1/contract.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Newtonsoft.Json.Linq;
using Ray;

sealed class Contract
{
    public string Segment, Exchange, Code, Symbol, TradingSymbol, Series, Company, Kind, Isin;
    public bool Index;
    public int Lot;
    public double Tick, Strike, Band, YearHigh, YearLow;
    public DateTime? Expiry;
    // Market state.
    public double Price, Close, Open, High, Low, Turnover;
    public long Volume, BuyQty, SellQty, Oi, Oi0;
    public int Ltq, Buyers, Sellers;
    public long TradeTime;
    public readonly int[] BidPrice = new int[5], BidQty = new int[5], AskPrice = new int[5], AskQty = new int[5], BidOrders = new int[5], AskOrders = new int[5];

    public byte ExchangeCode => (byte)Enum.Parse<Ray.Exchange>(Exchange);
    /// <summary>Prices go on the wire as integers times 100, times 10^7 for CDS.</summary>
    public int Scale => Exchange == "CDS" ? 10_000_000 : 100;
    public int Wire(double p) => (int)Math.Round(p * Scale);
    public double Round(double p) => Math.Max(Tick, Math.Round(Math.Round(p / Tick) * Tick, 4));
    public bool Tradable => !Index;
    public double UpperCircuit => Index ? 0 : Round(Close * (1 + Band / 100));
    public double LowerCircuit => Index ? 0 : Round(Close * (1 - Band / 100));
}

static class Market
{
    public static readonly object Lock = new();
    public static readonly List<Contract> All = new();
    public static readonly Dictionary<string, (TimeSpan Open, TimeSpan Close)> Sessions = new();
    /// <summary>Trading symbols of the NSE equities in each index the screeners name (nifty_50 ...).</summary>
    public static Dictionary<string, string[]> Members;
    /// <summary>Raised under Lock after every price step.</summary>
    public static event Action Stepped;
    static Timer _timer;
    static readonly Random Rng = new();

    public static void Load(string path)
    {
        var j = JObject.Parse(File.ReadAllText(path));
        foreach (var s in (JObject)j["sessions"]) Sessions[s.Key] = (TimeSpan.Parse((string)s.Value[0]), TimeSpan.Parse((string)s.Value[1]));
        foreach (var e in j["contracts"])
        {
            var c = new Contract
            {
                Segment = (string)e["segment"], Exchange = (string)e["exchange"], Code = (string)e["code"], Company = (string)e["company"] ?? "",
                Symbol = (string)e["symbol"], TradingSymbol = (string)e["trading_symbol"], Series = (string)e["series"] ?? "", Kind = (string)e["kind"],
                Index = (bool?)e["index"] ?? false, Lot = (int?)e["lot"] ?? 1, Tick = (double)e["tick"], Strike = (double?)e["strike"] ?? 0,
                Isin = (string)e["isin"] ?? "", Band = (double?)e["band"] ?? 20,
            };
            if (c.Kind != null) Derivative(c, (string)e["name"], (int?)e["expiry"] ?? 0);
            c.Price = c.Close = c.Open = c.High = c.Low = c.Round((double)e["price"]);
            // The year's range is that of the history server's daily bars before today.
            var year = History.Past(c);
            c.YearHigh = year.Count == 0 ? c.Price : year.Max(b => b[2]) / (double)c.Scale;
            c.YearLow = year.Count == 0 ? c.Price : year.Min(b => b[3]) / (double)c.Scale;
            c.Oi = c.Oi0 = c.Kind != null ? c.Lot * 1000L : 0;
            Depth(c);
            All.Add(c);
        }
        Members = j["index_members"].ToObject<Dictionary<string, string[]>>();
    }

    /// <summary>Names a future or option after its expiry, the last Thursday of a month counted from the nearest one ahead.</summary>
    static void Derivative(Contract c, string name, int months)
    {
        var today = DateTime.Today;
        DateTime LastThursday(DateTime m)
        {
            var d = new DateTime(m.Year, m.Month, DateTime.DaysInMonth(m.Year, m.Month));
            while (d.DayOfWeek != DayOfWeek.Thursday) d = d.AddDays(-1);
            return d;
        }
        var month = new DateTime(today.Year, today.Month, 1);
        if (LastThursday(month) < today) month = month.AddMonths(1);
        var exp = LastThursday(month.AddMonths(months));
        c.Expiry = exp;
        string strike = c.Kind == "FUT" ? "" : c.Strike.ToString(CultureInfo.InvariantCulture) + " ";
        string Date(string format) => exp.ToString(format, CultureInfo.InvariantCulture).ToUpperInvariant();
        // The contract file's names: "NIFTY 26 DEC 25 FUT", "NIFTY 26 DEC25 24500 CE", "USDINR 26 DEC25 FUT", "CRUDEOIL DEC 6500 CE".
        c.Symbol = c.Exchange == "MCX" ? $"{name} {Date("MMM")} {strike}{c.Kind}"
            : c.Exchange == "NFO" && c.Kind == "FUT" ? $"{name} {Date("dd MMM yy")} FUT" : $"{name} {Date("dd MMMyy")} {strike}{c.Kind}";
        // The trading symbol is the one the program builds from the name (DDFDataManager.Contracts.cs): MCX takes it as sent, the others drop the spaces.
        c.TradingSymbol = c.Exchange == "MCX" ? name + Date("yyMMM") + strike.Trim() + c.Kind : c.Symbol.Replace(" ", "");
        c.Series = c.Kind == "FUT" ? "FUT" : "OPT";
    }

    public static Contract Find(string exchange, string token)
    {
        if (token != null && token.Contains('|')) (exchange, token) = (token.Split('|')[0], token.Split('|')[1]);
        return All.FirstOrDefault(c => string.Equals(c.Exchange, exchange, StringComparison.OrdinalIgnoreCase) && c.Code == token);
    }

    public static Contract Find(int exchange, int token) => Find(((Ray.Exchange)exchange).ToString(), token.ToString());

    /// <summary>The session of the exchange's market: NSE's for NSE, NFO and BSE.</summary>
    public static (TimeSpan Open, TimeSpan Close) SessionOf(Contract c) => Sessions.GetValueOrDefault(c.Exchange is "CDS" or "MCX" ? c.Exchange : "NSE");

    public static void Start() => _timer = new Timer(_ => Step(), null, 1000, 1000);

    static void Step()
    {
        if (!Monitor.TryEnter(Lock)) return;
        try
        {
            foreach (var c in All)
            {
                Move(c, c.Price * (1 + 0.0004 * Gauss(Rng)), c.Index ? 0 : c.Lot * Rng.Next(1, 20));
                if (c.Kind != null) c.Oi = Math.Max(0, c.Oi + c.Lot * Rng.Next(-5, 6));
            }
            Stepped?.Invoke();
        }
        catch (Exception e) { Console.WriteLine("step: " + e); }
        finally { Monitor.Exit(Lock); }
    }

    /// <summary>A trade of qty at price, held within the circuit band.</summary>
    static void Move(Contract c, double price, int qty)
    {
        c.Price = c.Index ? c.Round(price) : Math.Clamp(c.Round(price), c.LowerCircuit, c.UpperCircuit);
        c.High = Math.Max(c.High, c.Price);
        c.Low = Math.Min(c.Low, c.Price);
        c.TradeTime = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        if (qty > 0)
        {
            c.Ltq = qty;
            c.Volume += qty;
            c.Turnover += qty * c.Price;
        }
        Depth(c);
    }

    /// <summary>A client's fill: it trades a tick through the price, up for a buy, down for a sell.</summary>
    public static void Fill(Contract c, int qty, bool buy) => Move(c, c.Price + (buy ? c.Tick : -c.Tick), qty);

    public static double Gauss(Random r) => Math.Sqrt(-2 * Math.Log(1 - r.NextDouble())) * Math.Cos(2 * Math.PI * r.NextDouble());

    /// <summary>Five bids below and five asks above the price, one tick apart; indices have no depth.</summary>
    static void Depth(Contract c)
    {
        if (c.Index) return;
        c.BuyQty = c.SellQty = 0;
        for (int i = 0; i < 5; i++)
        {
            c.BidPrice[i] = c.Wire(c.Round(c.Price - c.Tick * (i + 1)));
            c.AskPrice[i] = c.Wire(c.Round(c.Price + c.Tick * (i + 1)));
            c.BidQty[i] = c.Lot * Rng.Next(1, 50);
            c.AskQty[i] = c.Lot * Rng.Next(1, 50);
            c.BidOrders[i] = Rng.Next(1, 20);
            c.AskOrders[i] = Rng.Next(1, 20);
            c.BuyQty += c.BidQty[i] * 10;
            c.SellQty += c.AskQty[i] * 10;
        }
    }

    public static FullMarketTick Tick(Contract c) => new()
    {
        Type = MarketDataType.MarketData, Exchange = c.ExchangeCode, InstrumentToken = int.Parse(c.Code),
        LastTradedPrice = c.Wire(c.Price), LastTradeQty = c.Ltq, LastTradeTime = (int)c.TradeTime,
        AverageTradePrice = c.Volume > 0 ? c.Wire(c.Turnover / c.Volume) : c.Wire(c.Price), Volume = c.Volume,
        TotalBuyQty = c.BuyQty, TotalSellQty = c.SellQty, OpenPrice = c.Wire(c.Open), HighPrice = c.Wire(c.High),
        LowPrice = c.Wire(c.Low), ClosePrice = c.Wire(c.Close), YearlyHigh = c.Wire(Math.Max(c.High, c.YearHigh)),
        YearlyLow = c.Wire(Math.Min(c.Low, c.YearLow)), BestBidPrice = c.BidPrice[0], BestBidQty = c.BidQty[0],
        BestAskPrice = c.AskPrice[0], BestAskQty = c.AskQty[0], ExchangeTimeStamp = (int)c.TradeTime,
        HighCircuitLimit = c.Wire(c.UpperCircuit), LowCircuitLimit = c.Wire(c.LowerCircuit),
        CurrentOpenInterest = (int)c.Oi, InitialOpenInterest = (int)c.Oi0,
    };

    public static SnapQuote Quote(Contract c) => new()
    {
        Exchange = c.ExchangeCode, InstrumentToken = int.Parse(c.Code), Buyers = (int[])c.BidOrders.Clone(),
        BidPrice = (int[])c.BidPrice.Clone(), BidQty = (int[])c.BidQty.Clone(), Sellers = (int[])c.AskOrders.Clone(),
        AskPrice = (int[])c.AskPrice.Clone(), AskQty = (int[])c.AskQty.Clone(), ExchangeTimestamp = (int)c.TradeTime,
    };

    /// <summary>A feed frame: the mode byte, then the Pack=1 bytes of the structure.</summary>
    public static byte[] Frame(Mode mode, object value)
    {
        int n = Marshal.SizeOf(value);
        var bytes = new byte[n + 1];
        bytes[0] = (byte)mode;
        var p = Marshal.AllocHGlobal(n);
        try
        {
            Marshal.StructureToPtr(value, p, false);
            Marshal.Copy(p, bytes, 1, n);
        }
        finally { Marshal.FreeHGlobal(p); }
        return bytes;
    }

    public static void Map(WebApplication app)
    {
        Rest.Api(app, "GET", "v2/contracts.json", true, (c, b, s) =>
        {
            var wanted = Rest.Query(c, "exchanges").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            var result = new JObject();
            lock (Lock)
                foreach (var g in All.Where(k => wanted.Contains(k.Exchange, StringComparer.OrdinalIgnoreCase)).GroupBy(k => k.Segment))
                    result[g.Key] = new JArray(g.Select(k => new JObject
                    {
                        ["code"] = k.Code, ["symbol"] = k.Symbol, ["trading_symbol"] = k.TradingSymbol, ["exchange"] = k.Exchange,
                        ["exchange_code"] = k.ExchangeCode, ["index"] = k.Index, ["lotSize"] = k.Lot, ["company"] = k.Company,
                        ["series"] = k.Series, ["tradable"] = k.Tradable,
                    }));
            return Rest.Json(result);
        });
        Rest.Api(app, "GET", "v2/scripinfo", true, (c, b, s) =>
        {
            lock (Lock)
            {
                var k = Find(Rest.Query(c, "exchange"), Rest.Query(c, "instrument_token"));
                if (k == null) return Rest.Error("Invalid exchange or instrument token");
                string expiry = k.Expiry?.ToString("dd-MMM-yyyy", CultureInfo.InvariantCulture).ToUpperInvariant() ?? "";
                return Rest.Ok("", new JObject
                {
                    ["exchange"] = k.Exchange, ["symbol"] = k.TradingSymbol, ["series"] = k.Series, ["board_lot_quantity"] = k.Lot.ToString(),
                    ["instrument_type"] = k.Index ? "INDEX" : k.Kind == null ? "EQUITY" : k.Kind == "FUT" ? "FUTURES" : "OPTIONS",
                    ["tick_size"] = k.Tick, ["higher_circuit_limit"] = k.UpperCircuit, ["lower_circuit_limit"] = k.LowerCircuit,
                    ["issue_maturity_date"] = expiry, ["expiry_date"] = expiry, ["last_trading_date"] = expiry, ["market_type"] = "NORMAL",
                    ["open_interest"] = (int)k.Oi, ["tradable"] = k.Tradable ? "TRUE" : "FALSE", ["comments"] = k.Company,
                });
            }
        });
        // The exchange comes as a name or a code and goes back as its code (frmMain.NewScripInfoReply.cs).
        Rest.Api(app, "GET", "v1/contract/{exchange}", true, (c, b, s) =>
        {
            string ex = Rest.Route(c, "exchange");
            if (int.TryParse(ex, out int code)) ex = ((Ray.Exchange)code).ToString();
            lock (Lock)
            {
                var k = Find(ex, Rest.Query(c, "token"));
                if (k == null || Rest.Query(c, "info") != "scrip") return Rest.Error("Invalid exchange, token or info");
                return Rest.Json(new JObject
                {
                    ["status"] = "success", ["result"] = new JObject
                    {
                        ["exchange"] = k.ExchangeCode, ["token"] = k.Code, ["trading_symbol"] = k.TradingSymbol, ["symbol"] = k.Symbol,
                        ["short_code"] = k.Series, ["surveillance_indicator"] = "0", ["isin"] = k.Isin,
                    },
                });
            }
        });
    }
}
