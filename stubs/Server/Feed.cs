// Stand-in for the broker's market feed: a websocket at /feed taking {"a":"subscribe"|"unsubscribe","v":[[exchange,
// token],...],"m":"marketdata"|"snapquote"} and sending binary frames, the mode byte then the Pack=1 bytes of
// Ray.FullMarketTick (market data, circuit limits, open interest) or Ray.SnapQuote: at once on subscribe, then on every price step.
using System.Collections.Generic;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json.Linq;
using Ray;

static class Feed
{
    sealed class Subscriber
    {
        public WsConn Ws;
        public readonly HashSet<(Contract C, Mode Mode)> Keys = new();
    }

    static readonly List<Subscriber> Subscribers = new();

    public static void Map(WebApplication app)
    {
        Market.Stepped += Step;
        app.Map("/feed", async (HttpContext c) =>
        {
            if (!c.WebSockets.IsWebSocketRequest)
            {
                c.Response.StatusCode = 400;
                return;
            }
            var s = new Subscriber { Ws = new WsConn(await c.WebSockets.AcceptWebSocketAsync()) };
            lock (Market.Lock) Subscribers.Add(s);
            await s.Ws.Serve(text => Receive(s, text));
            lock (Market.Lock) Subscribers.Remove(s);
        });
    }

    /// <summary>A snap quote; or a tick, then the circuit limits of a tradable scrip and the open interest of a derivative, each a tick of its own type.</summary>
    static void Send(Subscriber s, Contract c, Mode mode)
    {
        if (mode == Mode.snapquote)
        {
            s.Ws.Send(Market.Frame(mode, Market.Quote(c)), false);
            return;
        }
        var tick = Market.Tick(c);
        s.Ws.Send(Market.Frame(mode, tick), false);
        tick.Type = MarketDataType.CircuitLimitMarketData;
        if (c.Tradable) s.Ws.Send(Market.Frame(mode, tick), false);
        tick.Type = MarketDataType.OpenInterestMarketData;
        if (c.Kind != null) s.Ws.Send(Market.Frame(mode, tick), false);
    }

    static void Receive(Subscriber s, string text)
    {
        var m = JObject.Parse(text);
        string action = (string)m["a"];
        var mode = (string)m["m"] switch { "marketdata" => Mode.marketdata, "snapquote" => Mode.snapquote, _ => (Mode?)null };
        if (mode == null) return;
        lock (Market.Lock)
            foreach (var v in m["v"] as JArray ?? new JArray())
            {
                var c = Market.Find((int)v[0], (int)v[1]);
                if (c == null) continue;
                if (action == "subscribe")
                {
                    s.Keys.Add((c, mode.Value));
                    Send(s, c, mode.Value);
                }
                else if (action == "unsubscribe") s.Keys.Remove((c, mode.Value));
            }
    }

    static void Step()
    {
        foreach (var s in Subscribers)
            foreach (var (c, mode) in s.Keys) Send(s, c, mode);
    }
}
