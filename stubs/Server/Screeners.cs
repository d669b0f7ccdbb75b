// Stand-in for the broker's screeners, GET v1/screeners/{name}[?index=][&days=]: the NSE equities (or an index's
// members) ranked or filtered from the server's prices, volumes and the history server's daily bars. Row keys are the
// fields of the program's model (DataFeed/Screeners.cs) in snake_case; days_change is against the previous close, or
// against the close days ago for volume_shockers and roi.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;

static class Screeners
{
    const int Top = 20;
    const double Near = 0.02;

    public static void Map(WebApplication app) => Rest.Api(app, "GET", "v1/screeners/{name}", true, (c, b, s) =>
        Trading.Locked(() => Screen(Rest.Route(c, "name"), Rest.Query(c, "index"), Rest.Query(c, "days"))));

    static IResult Screen(string name, string index, string daysText)
    {
        var pool = index == "" ? Market.All.Where(k => k.Exchange == "NSE" && k.Kind == null && !k.Index).ToList()
            : Market.Members.TryGetValue(index, out var names) ? Market.All.Where(k => k.Exchange == "NSE" && names.Contains(k.TradingSymbol)).ToList() : null;
        if (pool == null) return Rest.Error($"Unknown index {index}");
        int days = 0;
        if (name is "volume_shockers" or "roi" && (!int.TryParse(daysText, out days) || days < 1 || days > 365))
            return Rest.Error("days must be a number of days from 1 to 365");
        JArray Rows(IEnumerable<Contract> list, Func<Contract, double> basis = null) =>
            new(list.Take(Top).Select(k => Row(k, basis?.Invoke(k) ?? k.Close)));
        double Change(Contract k) => k.Price / k.Close - 1;
        double Ago(Contract k) => History.Past(k) is { Count: > 0 } bars ? bars[^Math.Min(days, bars.Count)][4] / (double)k.Scale : k.Close;
        double Usual(Contract k) => History.Past(k).TakeLast(days).Select(b => (double)b[5]).DefaultIfEmpty(1).Average();
        JToken data = name switch
        {
            "gainerslosers" => new JObject
            {
                ["gainers"] = Rows(pool.Where(k => Change(k) > 0).OrderByDescending(Change)),
                ["losers"] = Rows(pool.Where(k => Change(k) < 0).OrderBy(Change)),
            },
            "mostactivestocks" => new JObject { ["most_active_volume"] = Rows(pool.OrderByDescending(k => k.Volume)) },
            "volume_shockers" => new JObject { ["volume_shockers"] = Rows(pool.OrderByDescending(k => k.Volume / Usual(k)), Ago) },
            "roi" => new JObject { ["roi"] = Rows(pool.OrderByDescending(k => k.Price / Ago(k)), Ago) },
            "upper_circuit_breakers" => Rows(pool.Where(k => k.Price >= k.UpperCircuit)),
            "lower_circuit_breakers" => Rows(pool.Where(k => k.Price <= k.LowerCircuit)),
            "near_upper_circuit_breakers" => Rows(pool.Where(k => k.Price < k.UpperCircuit && k.Price >= k.UpperCircuit * (1 - Near))),
            "near_lower_circuit_breakers" => Rows(pool.Where(k => k.Price > k.LowerCircuit && k.Price <= k.LowerCircuit * (1 + Near))),
            "near_yearly_high" => Rows(pool.Where(k => k.Price >= Math.Max(k.High, k.YearHigh) * (1 - Near))),
            "near_yearly_low" => Rows(pool.Where(k => k.Price <= Math.Min(k.Low, k.YearLow) * (1 + Near))),
            _ => null,
        };
        return data == null ? Rest.Error($"Unknown screener {name}", 404) : Rest.Ok("", data);
    }

    static JObject Row(Contract k, double basis) => new()
    {
        ["exchange"] = k.Exchange, ["trading_symbol"] = k.TradingSymbol, ["token"] = k.Code, ["ltp"] = Trading.Money(k.Price),
        ["days_change"] = Trading.Money(k.Price - basis), ["days_per_change"] = Math.Round((k.Price / basis - 1) * 100, 2),
        ["volume"] = k.Volume, ["turnover_value"] = Math.Round(k.Turnover, 2), ["prev_close"] = Trading.Money(k.Close),
    };
}
