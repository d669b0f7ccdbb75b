// Stand-in for the broker's push channel: the server side of Phoenix channels (serializer v1, JSON objects) at
// /socket/websocket. The token parameter names the session; topic "h" is joined, heartbeats and the s:n / s:am
// registrations are answered, and n:order, n:trade, n:alert and n:am are pushed to the user's sockets.
// POST /admin/message {"target":"all"|login_id,"message"} is the admin console; a message to all is also news.
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

static class PhoenixChannel
{
    sealed class Client
    {
        public WsConn Ws;
        public Session Session;
        public bool Joined;
    }

    static readonly List<Client> Clients = new();

    public static void Map(WebApplication app)
    {
        app.Map("/socket/websocket", async (HttpContext c) =>
        {
            var session = Accounts.SessionOf(c.Request.Query["token"].ToString());
            if (!c.WebSockets.IsWebSocketRequest || session == null)
            {
                c.Response.StatusCode = session == null ? 403 : 400;
                return;
            }
            var client = new Client { Ws = new WsConn(await c.WebSockets.AcceptWebSocketAsync()), Session = session };
            lock (Clients) Clients.Add(client);
            await client.Ws.Serve(text => Receive(client, text));
            lock (Clients) Clients.Remove(client);
        });
        app.MapPost("/admin/message", async (HttpContext c) =>
        {
            JObject b;
            try { b = JObject.Parse(await new System.IO.StreamReader(c.Request.Body).ReadToEndAsync()); }
            catch (JsonException e) { return Rest.Detail("invalid JSON body: " + e.Message); }
            string target = (string)b["target"] ?? "all", message = (string)b["message"];
            if (string.IsNullOrEmpty(message)) return Rest.Error("message is required");
            int n = Send(k => target == "all" || k.Session.User.login_id == target, "n:am", new JObject { ["raw_message"] = message });
            if (target == "all") News.Add("Message from the broker", message);
            return Rest.Ok($"Sent to {n} socket(s)", new { delivered = n });
        });
    }

    static void Receive(Client client, string text)
    {
        var m = JObject.Parse(text);
        string topic = (string)m["topic"], ev = (string)m["event"];
        bool ok = true;
        if (topic == "phoenix" && ev == "heartbeat") { }
        else if (ev == "phx_join") ok = topic == "h" && (client.Joined = true);
        else if (ev == "phx_leave") client.Joined = false;
        else ok = topic == "h" && client.Joined && ev is "s:n" or "s:am";
        var reply = new JObject
        {
            ["topic"] = topic, ["event"] = "phx_reply", ["ref"] = m["ref"],
            ["payload"] = new JObject { ["status"] = ok ? "ok" : "error", ["response"] = ok ? new JObject() : new JObject { ["reason"] = "unmatched topic or event" } },
        };
        if (m["join_ref"] != null) reply["join_ref"] = m["join_ref"];
        client.Ws.Send(reply.ToString(Formatting.None));
    }

    /// <summary>Pushes event on topic "h" to the joined sockets of login_id.</summary>
    public static void Push(string loginId, string ev, JObject payload) => Send(k => k.Session.User.login_id == loginId, ev, payload);

    static int Send(System.Func<Client, bool> to, string ev, JObject payload)
    {
        var text = new JObject { ["topic"] = "h", ["event"] = ev, ["payload"] = payload, ["ref"] = null }.ToString(Formatting.None);
        lock (Clients)
        {
            var targets = Clients.Where(k => k.Joined && to(k)).ToList();
            foreach (var k in targets) k.Ws.Send(text);
            return targets.Count;
        }
    }
}
