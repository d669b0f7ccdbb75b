// Stand-in for the broker's servers, all on loopback: the REST API (Accounts.cs, Trading.cs, Portfolio.cs, Market.cs,
// Screeners.cs), the push channel (Channel.cs), the market feed (Feed.cs), the updater files (here), the platform web
// service (Soap.cs), the history server (History.cs) and a news feed (News.cs). Args: --http PORT (18080) --history PORT (5021) --data DIR (data beside the dll).
using System;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.WebSockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Channels;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

static class Program
{
    static async Task Main(string[] args)
    {
        int http = 18080, history = 5021;
        string data = Path.Combine(AppContext.BaseDirectory, "data");
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--http") http = int.Parse(args[i + 1]);
            else if (args[i] == "--history") history = int.Parse(args[i + 1]);
            else if (args[i] == "--data") data = args[i + 1];
        }
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        Market.Load(Path.Combine(data, "contracts.json"));
        Accounts.Load(Path.Combine(data, "users.json"));
        Soap.Load(Path.Combine(data, "userdata.json"));

        var builder = WebApplication.CreateBuilder(new WebApplicationOptions { ContentRootPath = AppContext.BaseDirectory });
        builder.Logging.ClearProviders();
        builder.WebHost.ConfigureKestrel(o => o.Listen(IPAddress.Loopback, http));
        var app = builder.Build();
        // Some client routes come out as api//v2/...; one slash stands for many.
        app.Use((c, next) =>
        {
            if (c.Request.Path.Value.Contains("//")) c.Request.Path = Regex.Replace(c.Request.Path.Value, "/{2,}", "/");
            return next();
        });
        app.UseWebSockets();
        app.UseRouting();
        app.MapGet("/updater/{name}", (HttpContext c, string name) => Updater(c.Request.Host.ToString(), name, data));
        app.MapGet("/updater/new-3/{name}", (string name) => UpdaterZip(name));
        Accounts.Map(app);
        Market.Map(app);
        Trading.Map(app);
        Portfolio.Map(app);
        Screeners.Map(app);
        News.Map(app);
        PhoenixChannel.Map(app);
        Feed.Map(app);
        Soap.Map(app);
        await app.StartAsync();
        History.Start(history);
        Market.Start();
        Console.WriteLine("ready");
        await app.WaitForShutdownAsync();
    }

    /// <summary>The updater's text files, built from the host the request came in on.</summary>
    static IResult Updater(string host, string name, string data)
    {
        switch (name)
        {
            case "livenew.txt":
            case "charttest.txt":
                return Results.Text($"api#http://{host}/ feed#ws://{host}/feed\n");
            case "updatenew.txt":
                return Results.Text(File.ReadAllText(Path.Combine(data, "updatenew.txt")).Replace("{host}", host));
            case "chart1.txt":
                var sb = new StringBuilder();
                foreach (var s in Market.Sessions) sb.Append($"{s.Key}#{s.Value.Open:hh\\:mm\\:ss}#{s.Value.Close:hh\\:mm\\:ss}\n");
                var td = TradingDay(DateTime.Today);
                sb.Append($"td#{td.ToString("M/d/yyyy", CultureInfo.InvariantCulture)}\n");
                sb.Append($"pd#{TradingDay(td.AddDays(-1)).ToString("M/d/yyyy", CultureInfo.InvariantCulture)}\n");
                // stocks: the index lists in Stocks.zip date from 1/1/2024, so only a program whose lists are older takes them
                sb.Append($"flush#0\nchsrv#{host.Split(':')[0]}\nstocks#1#1/1/2024\n");
                return Results.Text(sb.ToString());
        }
        return Results.NotFound();
    }

    /// <summary>The updater's archives: Setup.zip (named in updatenew.txt) holds the patch script the updater starts;
    /// Stocks.zip two index lists (symbol tokens), to replace the program's NSE and BSE folders.</summary>
    static IResult UpdaterZip(string name)
    {
        var files = name == "Setup.zip" ? new[] { ("patch.vbs", "' stand-in: the real script copies the new version over the program\r\n") }
            : name == "Stocks.zip" ? new[] { ("NSE/Nifty50.workspace", "Symbols\r\n2885\r\n11536\r\n"), ("BSE/BSEIT.workspace", "Symbols\r\n532540\r\n") } : null;
        if (files == null) return Results.NotFound();
        var ms = new MemoryStream();
        using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
            foreach (var (path, text) in files)
                using (var w = new StreamWriter(zip.CreateEntry(path).Open())) w.Write(text);
        return Results.Bytes(ms.ToArray(), "application/zip");
    }

    /// <summary>The latest weekday on or before day.</summary>
    public static DateTime TradingDay(DateTime day)
    {
        while (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday) day = day.AddDays(-1);
        return day;
    }
}

/// <summary>One accepted websocket: sends are queued and go out in order; Serve hands over each text message.</summary>
sealed class WsConn
{
    readonly WebSocket _ws;
    readonly Channel<(byte[] Data, bool Text)> _out = Channel.CreateUnbounded<(byte[], bool)>();

    public WsConn(WebSocket ws)
    {
        _ws = ws;
        _ = Pump();
    }

    public void Send(byte[] data, bool text) => _out.Writer.TryWrite((data, text));
    public void Send(string text) => Send(Encoding.UTF8.GetBytes(text), true);

    async Task Pump()
    {
        try
        {
            await foreach (var (d, t) in _out.Reader.ReadAllAsync())
                await _ws.SendAsync(d, t ? WebSocketMessageType.Text : WebSocketMessageType.Binary, true, default);
        }
        catch (Exception) { }
    }

    public async Task Serve(Action<string> onText)
    {
        var buf = new byte[8192];
        var msg = new MemoryStream();
        try
        {
            while (_ws.State == WebSocketState.Open)
            {
                var r = await _ws.ReceiveAsync(buf, default);
                if (r.MessageType == WebSocketMessageType.Close) break;
                msg.Write(buf, 0, r.Count);
                if (!r.EndOfMessage) continue;
                if (r.MessageType == WebSocketMessageType.Text)
                    try { onText(Encoding.UTF8.GetString(msg.ToArray())); } catch (Exception e) { Console.WriteLine("bad message: " + e.Message); }
                msg.SetLength(0);
            }
            _out.Writer.TryComplete();
            if (_ws.State == WebSocketState.CloseReceived) await _ws.CloseAsync(WebSocketCloseStatus.NormalClosure, "", default);
        }
        catch (Exception) { }
        _out.Writer.TryComplete();
    }
}
