// Stand-in for a market news source: an RSS 2.0 feed at /news/rss.xml whose items are made from the server's market
// state (a contract moving a further half percent from its previous close than it had today) and from the admin
// console's messages; each item's link is a page at /news/{id}.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

static class News
{
    const double Step = 0.5;
    sealed record Item(int Id, string Title, string Text, DateTimeOffset Time);
    static readonly List<Item> Items = new();
    /// <summary>The furthest half-percent steps up and down each contract has reached today.</summary>
    static readonly Dictionary<Contract, (int Up, int Down)> Reached = new();
    static int _ids;

    public static void Map(WebApplication app)
    {
        Market.Stepped += Movers;
        app.MapGet("/news/rss.xml", (HttpContext c) => Results.Content(Rss(c.Request.Host.ToString()), "application/rss+xml; charset=utf-8"));
        app.MapGet("/news/{id:int}", (int id) =>
        {
            Item i;
            lock (Items) i = Items.FirstOrDefault(k => k.Id == id);
            return i == null ? Results.NotFound() : Results.Content(
                $"<html><body><h3>{WebUtility.HtmlEncode(i.Title)}</h3><p>{i.Time:u}</p><p>{WebUtility.HtmlEncode(i.Text)}</p></body></html>", "text/html");
        });
    }

    public static void Add(string title, string text)
    {
        lock (Items)
        {
            Items.Add(new Item(++_ids, title, text, DateTimeOffset.Now));
            if (Items.Count > 100) Items.RemoveAt(0);
        }
    }

    /// <summary>Runs under Market.Lock after every price step.</summary>
    static void Movers()
    {
        foreach (var c in Market.All)
        {
            double change = (c.Price / c.Close - 1) * 100;
            int step = (int)(change / Step);
            var (up, down) = Reached.GetValueOrDefault(c);
            if (step <= up && step >= down) continue;
            Reached[c] = (Math.Max(up, step), Math.Min(down, step));
            Add($"{c.TradingSymbol} {(step > 0 ? "up" : "down")} {Math.Abs(step) * Step}% at {c.Price}",
                $"{(c.Company == "" ? c.Symbol : c.Company)} ({c.Exchange}) trades at {c.Price}, {change:+0.00;-0.00}% from the previous close of {c.Close}; " +
                $"day range {c.Low} - {c.High}, volume {c.Volume}.");
        }
    }

    static string Rss(string host)
    {
        List<Item> items;
        lock (Items) items = Items.AsEnumerable().Reverse().ToList();
        return new XDocument(new XElement("rss", new XAttribute("version", "2.0"), new XElement("channel",
            new XElement("title", "Market news"), new XElement("link", $"http://{host}/news/rss.xml"),
            new XElement("description", "Market movers and broker messages from the stand-in server"),
            new XElement("lastBuildDate", DateTimeOffset.UtcNow.ToString("R")),
            items.Select(i => new XElement("item", new XElement("title", i.Title), new XElement("link", $"http://{host}/news/{i.Id}"),
                new XElement("guid", $"http://{host}/news/{i.Id}"), new XElement("description", i.Text), new XElement("pubDate", i.Time.ToUniversalTime().ToString("R"))))))).ToString();
    }
}
