// Stand-in for the broker's market feed: a websocket at /feed taking {"a":"subscribe"|"unsubscribe","v":[[exchange,
// token],...],"m":"marketdata"|"snapquote"} and sending binary frames, the mode byte then the Pack=1 bytes of
// Ray.FullMarketTick or Ray.SnapQuote: at once on subscribe, then on every price step.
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

    static byte[] Frame(Contract c, Mode mode) => mode == Mode.snapquote ? Market.Frame(mode, Market.Quote(c)) : Market.Frame(mode, Market.Tick(c));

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
                    s.Ws.Send(Frame(c, mode.Value), false);
                }
                else if (action == "unsubscribe") s.Keys.Remove((c, mode.Value));
            }
    }

    static void Step()
    {
        foreach (var s in Subscribers)
            foreach (var (c, mode) in s.Keys) s.Ws.Send(Frame(c, mode), false);
    }
}
