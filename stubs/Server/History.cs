// Stand-in for the broker's history server (DataClient's TCP protocol): frames FF 00 | int16 length | int16 code |
// zlib payload. One request (ClientRequestNew, 102 bytes) per connection; the answer is code 7, then frames of the
// request's code holding ClientResponseNew (up to 100 candles each), then 8; the client confirms with 9 and the
// connection is closed. Bars are a deterministic random walk back in time from the contract's current price.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

static class History
{
    const short Begin = 7, End = 8, NoData = 4, Minute = 0, Day = 1, Week = 2, Hour = 6;

    public static void Start(int port)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (true)
            {
                var client = await listener.AcceptTcpClientAsync();
                _ = Task.Run(() => Serve(client));
            }
        });
    }

    static async Task Serve(TcpClient client)
    {
        using (client)
            try
            {
                var s = client.GetStream();
                using var timeout = new CancellationTokenSource(TimeSpan.FromSeconds(30));
                var (code, payload) = await Read(s, timeout.Token);
                if (code is not (Minute or Day or Week or Hour)) return;
                var r = new BinaryReader(new MemoryStream(Inflate(payload)));
                int start = r.ReadInt32(), end = r.ReadInt32();
                string name = Text(r.ReadBytes(30)), exchange = Text(r.ReadBytes(20));
                int barSize = r.ReadInt32();
                await Write(s, Begin, null);
                Contract c;
                List<long[]> bars;
                lock (Market.Lock)
                {
                    c = Find(name, exchange);
                    bars = c == null ? null : Bars(c, code, barSize, start, end);
                }
                if (bars == null || bars.Count == 0) await Write(s, NoData, null);
                else
                    foreach (var part in bars.Chunk(100))
                        await Write(s, code, Deflate(Response(name, exchange, barSize, part)));
                await Write(s, End, null);
                await Read(s, timeout.Token);
            }
            catch (Exception e) when (e is IOException or OperationCanceledException or EndOfStreamException or InvalidDataException) { }
    }

    /// <summary>A char field as C reads it: up to the first NUL.</summary>
    static string Text(byte[] b) => Encoding.ASCII.GetString(b).Split('\0')[0].Trim().ToLowerInvariant();

    static async Task<(short Code, byte[] Payload)> Read(Stream s, CancellationToken ct)
    {
        var head = new byte[6];
        await s.ReadExactlyAsync(head, ct);
        if (head[0] != 0xff || head[1] != 0) throw new InvalidDataException("bad frame");
        var payload = new byte[BitConverter.ToInt16(head, 2) - 6];
        await s.ReadExactlyAsync(payload, ct);
        return (BitConverter.ToInt16(head, 4), payload);
    }

    static async Task Write(Stream s, short code, byte[] payload)
    {
        payload ??= Array.Empty<byte>();
        var frame = new byte[payload.Length + 6];
        frame[0] = 0xff;
        BitConverter.GetBytes((short)frame.Length).CopyTo(frame, 2);
        BitConverter.GetBytes(code).CopyTo(frame, 4);
        payload.CopyTo(frame, 6);
        await s.WriteAsync(frame);
    }

    static byte[] Inflate(byte[] data)
    {
        using var z = new ZLibStream(new MemoryStream(data), CompressionMode.Decompress);
        var o = new MemoryStream();
        z.CopyTo(o);
        return o.ToArray();
    }

    static byte[] Deflate(byte[] data)
    {
        var o = new MemoryStream();
        using (var z = new ZLibStream(o, CompressionLevel.Optimal)) z.Write(data);
        return o.ToArray();
    }

    /// <summary>The contract a request names: by token, or by symbol for the index exchanges.</summary>
    static Contract Find(string name, string exchange)
    {
        string ex = exchange switch
        {
            "nse_cm" or "nse_indices" or "nse" => "NSE", "nse_fo" or "nfo" => "NFO", "mcx_fo" or "mcx" => "MCX",
            "cde_fo" or "cde_indices" or "cds" => "CDS", "bse_cm" or "bse" => "BSE", _ => exchange.ToUpperInvariant(),
        };
        return Market.All.FirstOrDefault(c => c.Exchange == ex && (c.Code == name || c.Symbol.ToLowerInvariant() == name || c.TradingSymbol.ToLowerInvariant() == name));
    }

    /// <summary>The daily bars before today (IST), for the year's range and the screeners.</summary>
    public static List<long[]> Past(Contract c)
    {
        var ist = new DateTime(1970, 1, 1).AddSeconds(19800);
        long today = (long)(DateTime.UtcNow.AddSeconds(19800).Date - ist).TotalSeconds;
        return Bars(c, Day, 1, 0, 0).Where(b => b[0] < today).ToList();
    }

    /// <summary>Bars {time, open, high, low, close, volume} (wire prices) in the exchange's sessions between start and end.</summary>
    static List<long[]> Bars(Contract c, short code, int barSize, long start, long end)
    {
        long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        int step = code switch { Minute => Math.Max(1, barSize) * 60, Hour => Math.Max(1, barSize) * 3600, Day => 86400, _ => 7 * 86400 };
        if (end <= 0 || end > now) end = now;
        if (start <= 0 || start >= end) start = end - (code == Minute || code == Hour ? 5 : code == Day ? 365 : 3 * 365) * 86400L;
        var (open, close) = Market.SessionOf(c);
        var ist = new DateTime(1970, 1, 1).AddSeconds(19800);
        var times = new List<long>();
        for (var day = ist.AddSeconds(start).Date; day <= ist.AddSeconds(end).Date; day = day.AddDays(1))
        {
            if (day.DayOfWeek is DayOfWeek.Saturday or DayOfWeek.Sunday || (code == Week && day.DayOfWeek != DayOfWeek.Monday)) continue;
            long first = (long)(day + open - ist).TotalSeconds, last = (long)(day + close - ist).TotalSeconds;
            for (long t = first; t < last; t += code is Minute or Hour ? step : last)
                if (t >= start && t <= end) times.Add(t);
        }
        times = times.TakeLast(10000).ToList();
        var bars = new List<long[]>();
        double sigma = Math.Min(0.03, 0.0008 * Math.Sqrt(step / 60.0 * (code is Minute or Hour ? 1 : 0.05))), price = c.Price;
        uint seed = 2166136261;
        foreach (char ch in c.Exchange + c.Code + step) seed = (seed ^ ch) * 16777619;
        for (int i = times.Count - 1; i >= 0; i--)
        {
            var rng = new Random((int)(seed ^ (uint)times[i]));
            double o = c.Round(price / (1 + sigma * Market.Gauss(rng)));
            double hi = c.Round(Math.Max(o, price) * (1 + Math.Abs(Market.Gauss(rng)) * sigma / 2));
            double lo = c.Round(Math.Min(o, price) * (1 - Math.Abs(Market.Gauss(rng)) * sigma / 2));
            bars.Add(new long[] { times[i], c.Wire(o), c.Wire(hi), c.Wire(lo), c.Wire(price), (long)c.Lot * rng.Next(10, 1000) * (code is Minute ? 1 : step / 60) });
            price = o;
        }
        bars.Reverse();
        return bars;
    }

    /// <summary>ClientResponseNew, Pack=1: name[30], exchange[20], BarSize, CandleCount, 100 × {O, H, L, C, Volume (long), BarTime}.</summary>
    static byte[] Response(string name, string exchange, int barSize, long[][] bars)
    {
        var o = new MemoryStream();
        var w = new BinaryWriter(o);
        w.Write(Encoding.ASCII.GetBytes(name.PadRight(30, '\0')[..30]));
        w.Write(Encoding.ASCII.GetBytes(exchange.PadRight(20, '\0')[..20]));
        w.Write(barSize);
        w.Write(bars.Length);
        for (int i = 0; i < 100; i++)
        {
            var b = i < bars.Length ? bars[i] : new long[6];
            for (int k = 1; k <= 4; k++) w.Write((int)b[k]);
            w.Write(b[5]);
            w.Write((int)b[0]);
        }
        return o.ToArray();
    }
}
