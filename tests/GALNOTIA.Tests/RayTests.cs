/*
 * Ray against the stand-in server: RayApi login with each second factor, ComOrder's pushes and
 * MarketTicker's feed. RayApi, OrderUpdate and Broadcaster are process-wide, so all tests share one
 * server and one session (user NUSER, who has no second factor).
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Ray;
using Xunit;

[Collection("Main")]
public class RayTests
{
    private static readonly Dictionary<int, string> QuserAnswers = new Dictionary<int, string> { { 1, "blue" }, { 2, "pune" }, { 3, "tommy" }, { 4, "sharma" }, { 5, "cricket" } };
    private const string TuserSecret = "GEZDGNBVGY3TQOJQGEZDGNBVGY3TQOJQ";
    private static readonly object SessionLock = new object();
    private static bool _channelReady;
    private readonly StandInServer _server;
    private readonly RayApi _api;

    public RayTests(MainSession session)
    {
        _server = session.Server;
        _api = RayApi.Instance(_server.BaseUri, $"ws://127.0.0.1:{_server.HttpPort}/feed");
    }

    private async Task<JToken> Login(string id, string password) => JObject.Parse(await _api.LoginAsync(id, password, "exe"));

    private static Dictionary<int, string> Answers(JToken twofa, Func<int, string> answer) =>
        twofa["questions"].ToDictionary(q => (int)q["question_id"], q => answer((int)q["question_id"]));

    private static void Success(string reply)
    {
        var j = JObject.Parse(reply);
        Assert.Equal("success", (string)j["status"]);
        Assert.NotEmpty((string)j["data"]["auth_token"]);
    }

    private static void Refused(string reply) => Assert.Equal("error", (string)JObject.Parse(reply)["status"]);

    [Fact]
    public async Task LoginWithSecurityQuestions()
    {
        var twofa = (await Login("QUSER", "Quser@123"))["data"]["twofa"];
        Assert.Equal("question", (string)twofa["type"]);
        var reply = await _api.SubmitTwoFaAsync("QUSER", Answers(twofa, q => QuserAnswers[q]), (string)twofa["twofa_token"], "question");
        Success(reply);
        Assert.Equal("correct answers", (string)JObject.Parse(reply)["message"]);
    }

    [Fact]
    public async Task LoginWithTotp()
    {
        var twofa = (await Login("TUSER", "Tuser@123"))["data"]["twofa"];
        Assert.Equal("totp", (string)twofa["type"]);
        Success(await _api.ActivateTotp("TUSER", Totp(TuserSecret), (string)twofa["twofa_token"]));
    }

    [Fact]
    public async Task LoginWithEmailOtp()
    {
        var from = _server.LineCount;
        var twofa = (await Login("EUSER", "Euser@123"))["data"]["twofa"];
        Assert.Equal("email_otp", (string)twofa["type"]);
        var otp = _server.Line("e-mail OTP for EUSER: ", from).Split(' ').Last();
        Success(await _api.SubmitEmailAsync("EUSER", otp, (string)twofa["twofa_token"]));
    }

    [Fact]
    public async Task WrongPasswordAndSecondFactorsAreRefusedAndAskedAgain()
    {
        Assert.Equal("error", (string)(await Login("QUSER", "wrong"))["status"]);
        var twofa = (await Login("QUSER", "Quser@123"))["data"]["twofa"];
        var token = (string)twofa["twofa_token"];
        Refused(await _api.SubmitTwoFaAsync("QUSER", Answers(twofa, q => "wrong"), token, "question"));
        Success(await _api.SubmitTwoFaAsync("QUSER", Answers(twofa, q => QuserAnswers[q]), token, "question"));
        twofa = (await Login("TUSER", "Tuser@123"))["data"]["twofa"];
        Refused(await _api.ActivateTotp("TUSER", "000000", (string)twofa["twofa_token"]));
        Success(await _api.ActivateTotp("TUSER", Totp(TuserSecret), (string)twofa["twofa_token"]));
        twofa = (await Login("EUSER", "Euser@123"))["data"]["twofa"];
        Refused(await _api.SubmitEmailAsync("EUSER", "000000", (string)twofa["twofa_token"]));
    }

    [Fact]
    public async Task MarketOrderFillIsPushedAsOrderAndTrade()
    {
        var com = Session();
        var orders = new BlockingCollection<StOrderUpdate>();
        var trades = new BlockingCollection<StTradeUpdate>();
        OrderUpdateDelegate onOrder = orders.Add;
        TradeUpdateDelegate onTrade = trades.Add;
        com.OrderUpdateEvent += onOrder;
        com.TradeUpdateEvent += onTrade;
        try
        {
            var reply = JObject.Parse(await _api.PlaceOrder("NSE", "DAY", "SELL", "MARKET", 5, 0, 2885, 0, "MIS", 0, "exe"));
            var id = (string)reply["data"]["oms_order_id"];
            var order = Take(orders, o => o.OmsOrderId == id && o.OrdStatusStr == "complete");
            Assert.Equal(("SELL", "RELIANCE-EQ", "NSE", 5, 5, 0), (order.OrdSide, order.TrdSymbol, order.Exchange, order.InitQuantity, order.TradedQuantity, order.RemQuantity));
            var trade = Take(trades, t => t.omsOrdId == id);
            Assert.Equal(("SELL", "2885", 5, order.TradeId), (trade.txnType, trade.instruToken, trade.filledQty, trade.trdId));
            Assert.True(trade.trdPrice > 0);
        }
        finally
        {
            com.OrderUpdateEvent -= onOrder;
            com.TradeUpdateEvent -= onTrade;
        }
    }

    [Fact]
    public async Task AlertThatHoldsIsPushed()
    {
        var com = Session();
        var alerts = new BlockingCollection<StBasicAlert>();
        AlertUpdateDelegate onAlert = alerts.Add;
        com.AlertUpdateEvent += onAlert;
        try
        {
            var reply = JObject.Parse(await _api.CreateAlert("NSE", "ABOVE", 1, "ONCE", "1594", "DELETE", "INFY above 1", new[] { 1m }, "60", "NUSER", "", "", "", false));
            var id = (string)reply["data"]["alert_id"];
            var alert = Take(alerts, a => a.AlertId == id);
            Assert.Equal(("ABOVE", "INFY-EQ", "INFY above 1", 1m), (alert.Condition, alert.TradingSymbol, alert.UserMessage, alert.UserSetValues[0]));
        }
        finally
        {
            com.AlertUpdateEvent -= onAlert;
        }
    }

    [Fact]
    public void AdminMessageIsHandedOverWhole()
    {
        var com = Session();
        var messages = new BlockingCollection<string>();
        AdminMsgRcvDelegate onMessage = messages.Add;
        com.AdmMsgRcvEvent += onMessage;
        try
        {
            AdminMessage("NUSER", "Trading halts at 3 pm");
            var message = Take(messages, m => m.Contains("Trading halts"));
            Assert.Equal("Trading halts at 3 pm", (string)JObject.Parse(message)["payload"]["raw_message"]);
        }
        finally
        {
            com.AdmMsgRcvEvent -= onMessage;
        }
    }

    [Fact]
    public void FeedSendsTicksAndQuotesUntilUnsubscribed()
    {
        Session();
        var feed = _api.Broadcaster.MarketDataSource;
        var ticks = new BlockingCollection<FullMarketTick>();
        var quotes = new BlockingCollection<SnapQuote>();
        PriceUpdateDelegate onTick = ticks.Add;
        SnapQouteDataDelegate onQuote = quotes.Add;
        feed.PriceUpdateEvent += onTick;
        feed.SnapQuoteDataUpdateEvent += onQuote;
        var tokens = new List<Tuple<int, int>> { Tuple.Create(1, 11536) };
        try
        {
            feed.SubscribeMktPriceFeed(tokens);
            feed.SubscribeSnapQuoteFeed(tokens);
            var tick = Take(ticks, t => t.InstrumentToken == 11536);
            Assert.Equal((MarketDataType.MarketData, (byte)Exchange.NSE), (tick.Type, tick.Exchange));
            Assert.InRange(tick.LastTradedPrice, 300000, 500000);
            var quote = Take(quotes, q => q.InstrumentToken == 11536);
            Assert.True(quote.BidPrice[0] > 0 && quote.AskPrice[0] > 0);
            feed.UnSubMktPriceFeed(tokens);
            feed.UnSubSnapQuoteFeed(tokens);
            Thread.Sleep(1000);
            while (ticks.TryTake(out _) || quotes.TryTake(out _)) { }
            Thread.Sleep(2500);
            Assert.Equal(0, ticks.Count(t => t.InstrumentToken == 11536) + quotes.Count(q => q.InstrumentToken == 11536));
        }
        finally
        {
            feed.PriceUpdateEvent -= onTick;
            feed.SnapQuoteDataUpdateEvent -= onQuote;
        }
    }

    /// <summary>Logs NUSER in once, as the program does, and waits until the push channel delivers.</summary>
    private ComOrder Session()
    {
        lock (SessionLock)
        {
            if (_api.ComOrder == null)
            {
                var token = (string)Login("NUSER", "Nuser@123").Result["data"]["auth_token"];
                _api.SetAuthenticationTokenAndInitializeBroadcaster(token, "NUSER");
            }
            var com = _api.ComOrder.Orders;
            if (!_channelReady)
            {
                var got = new ManualResetEventSlim();
                AdminMsgRcvDelegate onMessage = m => got.Set();
                com.AdmMsgRcvEvent += onMessage;
                for (var i = 0; i < 40 && !got.IsSet; i++)
                {
                    AdminMessage("NUSER", "ping");
                    got.Wait(500);
                }
                com.AdmMsgRcvEvent -= onMessage;
                Assert.True(got.IsSet, "the push channel never delivered");
                _channelReady = true;
            }
            return com;
        }
    }

    private void AdminMessage(string target, string text)
    {
        using (var http = new HttpClient())
        {
            var body = new JObject { ["target"] = target, ["message"] = text }.ToString();
            http.PostAsync(new Uri(_server.BaseUri, "admin/message"), new StringContent(body, Encoding.UTF8, "application/json")).Result.EnsureSuccessStatusCode();
        }
    }

    private static T Take<T>(BlockingCollection<T> items, Func<T, bool> match)
    {
        var end = DateTime.UtcNow.AddSeconds(15);
        T item;
        while (items.TryTake(out item, TimeSpan.FromMilliseconds(Math.Max(0, (end - DateTime.UtcNow).TotalMilliseconds))))
            if (match(item)) return item;
        throw new TimeoutException("no matching " + typeof(T).Name);
    }

    /// <summary>The current RFC 6238 code (HMAC-SHA1, 30 s, 6 digits) of a base32 secret.</summary>
    internal static string Totp(string secret)
    {
        var key = new List<byte>();
        int buffer = 0, bits = 0;
        foreach (var ch in secret)
        {
            buffer = buffer << 5 | "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".IndexOf(ch);
            if ((bits += 5) >= 8) key.Add((byte)(buffer >> (bits -= 8)));
        }
        var step = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30);
        Array.Reverse(step);
        var h = new HMACSHA1(key.ToArray()).ComputeHash(step);
        var o = h[19] & 15;
        return ((((h[o] & 0x7f) << 24) | (h[o + 1] << 16) | (h[o + 2] << 8) | h[o + 3]) % 1000000).ToString("D6");
    }
}
