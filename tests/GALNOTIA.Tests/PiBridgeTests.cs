/*
 * PiBridge: a program on this machine trades through the bridge's TCP port (frames FF 00, length, header,
 * PiBrdgOrder) against the stand-in server; the tests play that program. Orders are modified (201) and cancelled (301) by Oms id.
 */
using System;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using GALNOTIA;
using GALNOTIA.User_Controls;
using Newtonsoft.Json.Linq;
using Xunit;

[Collection("Main")]
public class PiBridgeTests
{
    private readonly MainSession _s;

    public PiBridgeTests(MainSession session)
    {
        _s = session;
        MainSession.Set(MainSession.Get(_s.Main.AppSettings, "PiBridgeSetting"), "Mode", PiBridgeAccessType.FULLYAUTO); // Settings, Bridge: live automated
    }

    /// <summary>A PiBrdgOrder frame (243 bytes), or only its 14-byte header when exchange is null.</summary>
    private static byte[] Frame(short type, string exchange = null, string symbol = "RELIANCE-EQ", int qty = 1, double price = 2900,
        string orderType = "LIMIT", string product = "MIS", string validity = "DAY", string omsId = "")
    {
        var f = new byte[exchange == null ? 14 : 243];
        f[0] = 0xFF;
        BitConverter.GetBytes((short)f.Length).CopyTo(f, 2);
        BitConverter.GetBytes(type).CopyTo(f, 4);
        if (exchange == null) return f;
        void Text(string s, int at) => Encoding.ASCII.GetBytes(s).CopyTo(f, at);
        Text(exchange, 14);
        Text(symbol, 24);
        Text(omsId, 88);
        Text("T1", 108);
        Text("S1", 118);
        BitConverter.GetBytes((short)1).CopyTo(f, 128);
        BitConverter.GetBytes(qty).CopyTo(f, 130);
        BitConverter.GetBytes(qty).CopyTo(f, 138);
        BitConverter.GetBytes(price).CopyTo(f, 142);
        Text(orderType, 190);
        Text(product, 202);
        Text(validity, 226);
        return f;
    }

    private static byte[] Read(NetworkStream n)
    {
        var f = new byte[4];
        for (int got = 0, r; got < f.Length; got += r)
        {
            try
            {
                if ((r = n.Read(f, got, f.Length - got)) == 0) return null;
            }
            catch (IOException e) when ((e.InnerException as SocketException)?.SocketErrorCode == SocketError.ConnectionReset)
            {
                return null; // closed with our frame unread
            }
            if (got + r == 4) Array.Resize(ref f, BitConverter.ToInt16(f, 2));
        }
        return f;
    }

    private static short Type(byte[] frame) => BitConverter.ToInt16(frame, 4);

    private static string Log(string category)
    {
        var path = Path.Combine("Logs", category + "_" + DateTime.Now.ToString("yyyyMMdd") + ".log");
        return File.Exists(path) ? File.ReadAllText(path) : "";
    }

    /// <summary>Sends frames on a new connection and reads the frames that come back until one of type last or the close.</summary>
    private static byte[][] Exchange(short last, params byte[][] frames)
    {
        using (var c = new TcpClient("127.0.0.1", Global.PiBridgePort))
        {
            var n = c.GetStream();
            n.ReadTimeout = 15000;
            foreach (var f in frames) n.Write(f, 0, f.Length);
            var got = new System.Collections.Generic.List<byte[]>();
            byte[] frame;
            while (last != 0 && (frame = Read(n)) != null)
            {
                got.Add(frame);
                if (Type(frame) == last) break;
            }
            return got.ToArray();
        }
    }

    /// <summary>Opens the order book (F3), which keeps the orders the bridge lists.</summary>
    private OrderBook Book() => _s.OnUi(() => { MainSession.Call(_s.Main, "mnuOrderbook_Click", null, null); return OrderBook.GetInstance(_s.Main, null); });

    /// <summary>Whether a PiBrdgOrder frame is of type and names symbol and the initial quantity (in lots). Text fields
    /// are compared by their start: Mono's marshalling leaves the bytes after the text unset.</summary>
    private static bool Is(byte[] r, short type, string symbol, int qty) =>
        Type(r) == type && Encoding.ASCII.GetString(r, 24, 64).StartsWith(symbol) && BitConverter.ToInt32(r, 130) == qty;

    [Fact]
    public void FullyAutoOrderReachesBrokerAndIsListedAsPending()
    {
        Assert.Equal(PiBridgeAccessType.FULLYAUTO, _s.Main.AccessType);
        Assert.Same(_s.Main.nStatusBarPanel2, _s.OnUi(() => ((Nevron.UI.WinForm.Controls.NStatusBar)MainSession.Get(_s.Main, "nStatusBar1")).Panels[1]));
        var book = Book();
        // Far under the price, so it rests pending; the server's confirmation comes back on the connection.
        Assert.True(Is(Exchange(102, Frame(101, "NSE", price: 2500.5, qty: 3)).Last(), 102, "RELIANCE-EQ", 3));
        MainSession.WaitFor(() => _s.OnUi(() => book.PendingOrders.Values.Any(o => o.TrdSymbol == "RELIANCE-EQ" && o.InitQuantity == 3)), 20);
        // An NFO option (lot 75) and MCX crude (lot 100), both in lots as they were sent.
        var (option, crude) = _s.OnUi(() => (_s.Main.ContractDictionary["NFO"]["40001"].StrTrdSymbol, _s.Main.ContractDictionary["MCX"]["430001"].StrTrdSymbol));
        Exchange(102, Frame(101, "NFO", option, 2, 310));
        Exchange(102, Frame(101, "MCX", crude, 1, 6000));
        MainSession.WaitFor(() => _s.OnUi(() => book.PendingOrders.Values.Count(o => o.TrdSymbol == option && o.InitQuantity == 150 || o.TrdSymbol == crude && o.InitQuantity == 100) >= 2), 20);

        var replies = Exchange(704, Frame(701));
        Assert.Equal(new short[] { 702, 704 }, new[] { replies.First(), replies.Last() }.Select(Type));
        Assert.All(replies.Skip(1).Take(replies.Length - 2), r => Assert.Equal(703, Type(r)));
        var listed = replies.Single(r => Is(r, 703, "RELIANCE-EQ", 3));
        Assert.Equal(2500.5, BitConverter.ToDouble(listed, 142));
        Assert.StartsWith("NSE", Encoding.ASCII.GetString(listed, 14, 10));
        Assert.Contains(replies, r => Is(r, 703, option, 2));
        Assert.Contains(replies, r => Is(r, 703, crude, 1));
    }

    [Fact]
    public void FullyAutoOrderIsConfirmedThenFilledAndTradesListOnlyTradedOrders()
    {
        var book = Book();
        // Over the price, so it fills at once: the confirmation, then the fill in the trades. Under the circuit limit, refused.
        Assert.True(Is(Exchange(102, Frame(101, "NSE", "INFY-EQ", 7, 1700)).Last(), 102, "INFY-EQ", 7));
        Assert.True(Is(Exchange(103, Frame(101, "NSE", "INFY-EQ", 9, 100)).Last(), 103, "INFY-EQ", 9));
        var option = _s.OnUi(() => _s.Main.ContractDictionary["NFO"]["40005"].StrTrdSymbol);
        Exchange(102, Frame(101, "NFO", option, 1, 100));
        MainSession.WaitFor(() => _s.OnUi(() => book._completeOrders.Values.Count(o => o.TrdSymbol == "INFY-EQ") == 2
            && book._completeOrders.Values.Any(o => o.TrdSymbol == "INFY-EQ" && o.TradedQuantity == 7)
            && book._completeOrders.Values.Any(o => o.TrdSymbol == option && o.TradedQuantity == 75)));

        var replies = Exchange(604, Frame(601));
        Assert.Equal(new short[] { 602, 604 }, new[] { replies.First(), replies.Last() }.Select(Type));
        var trades = replies.Skip(1).Take(replies.Length - 2).ToArray();
        Assert.Equal(7, BitConverter.ToInt32(trades.Single(r => Is(r, 603, "INFY-EQ", 7)), 182)); // its traded quantity
        Assert.Equal(1, BitConverter.ToInt32(trades.Single(r => Is(r, 603, option, 1)), 182)); // an NFO option in lots, as it was sent
        Assert.All(trades, r => Assert.Equal("complete", _s.OnUi(() =>
            book._completeOrders.Values.Single(o => Encoding.ASCII.GetString(r, 88, 20).StartsWith(o.OmsOrderId)).OrdStatusStr)));
    }

    [Fact]
    public void OpenOrderIsModifiedThenCancelledByItsOmsId()
    {
        var book = Book();
        Exchange(102, Frame(101, "NSE", qty: 4, price: 2450)); // rests open
        string id = null;
        MainSession.WaitFor(() => (id = _s.OnUi(() => book.PendingOrders.Values.FirstOrDefault(o => o.TrdSymbol == "RELIANCE-EQ" && o.InitQuantity == 4)?.OmsOrderId)) != null, 20);
        JObject Sent() => OrdersTests.ServerOrders().Single(o => (string)o["oms_order_id"] == id);

        // An unknown id: the modify is dropped, the cancel answered with an error; then the order's own modify.
        var replies = Exchange(102, Frame(201, "NSE", qty: 9, price: 2460, omsId: "1"), Frame(301, "NSE", omsId: "1"), Frame(201, "NSE", qty: 6, price: 2455.5, omsId: id));
        Assert.Equal(999, Type(replies.First()));
        Assert.True(Is(replies.Last(), 102, "RELIANCE-EQ", 6));
        Assert.Equal(new object[] { 6, 2455.5m, "open" }, new object[] { (int)Sent()["quantity"], (decimal)Sent()["price"], (string)Sent()["order_status"] });
        MainSession.WaitFor(() => _s.OnUi(() => book.PendingOrders.TryGetValue(id, out var o) && o.InitQuantity == 6 && o.LimitPrice == 2455.5));

        Assert.True(Is(Exchange(303, Frame(301, "NSE", omsId: id)).Last(), 303, "RELIANCE-EQ", 6));
        Assert.Equal("cancelled", (string)Sent()["order_status"]);
        MainSession.WaitFor(() => _s.OnUi(() => !book.PendingOrders.ContainsKey(id) && book._completeOrders.ContainsKey(id)));

        // An NFO option (lot 75): a modify with quantity 0 keeps the order's own quantity and takes the new price.
        var option = _s.OnUi(() => _s.Main.ContractDictionary["NFO"]["40001"].StrTrdSymbol);
        Exchange(102, Frame(101, "NFO", symbol: option, qty: 1, price: 320));
        MainSession.WaitFor(() => (id = _s.OnUi(() => book.PendingOrders.Values.FirstOrDefault(o => o.TrdSymbol == option && o.LimitPrice == 320)?.OmsOrderId)) != null, 20);
        Assert.True(Is(Exchange(102, Frame(201, "NFO", symbol: option, qty: 0, price: 335, omsId: id)).Last(), 102, option, 1));
        Assert.Equal(new object[] { 75, 335m }, new object[] { (int)Sent()["quantity"], (decimal)Sent()["price"] });
    }

    [Fact]
    public void PositionsAnswerTheNfoPositionInLots()
    {
        _s.OnUi(() =>
        {
            ctlHoldings.PositionsMap.Clear(); // so the key below comes from this refresh
            ctlHoldings.GetInstance(_s.Main, _s.Main._ddfUserMktWtchDictionary["Default"]).GetPositions();
        });
        MainSession.WaitFor(() => _s.OnUi(() => ctlHoldings.PositionsMap.ContainsKey("NFO_40001_NRML")));
        var option = _s.OnUi(() => _s.Main.ContractDictionary["NFO"]["40001"].StrTrdSymbol);

        var replies = Exchange(504, Frame(501));
        Assert.Equal(new short[] { 502, 504 }, new[] { replies.First(), replies.Last() }.Select(Type));
        var held = replies.Single(r => Type(r) == 503 && Encoding.ASCII.GetString(r, 54, 64).StartsWith(option) && Encoding.ASCII.GetString(r, 44, 10).StartsWith("NRML"));
        Assert.Equal(new[] { 2.0, 2.0 }, new[] { 118, 150 }.Select(at => BitConverter.ToDouble(held, at))); // 150 carried = 2 lots of 75, bought and carried
    }

    /// <summary>Gives NUSER another bridge access on the web service and restarts the bridge as the load does.</summary>
    private void Access(PiBridgeAccessType access)
    {
        new GALNOTIA.modulusfe.platform.Service().SetUserData(frmMain.ClientID, frmMain.ClientPassword, "", "PiBridge Access: NUSER", access.ToString());
        _s.OnUi(() => MainSession.Call(_s.Main, "GetPiBridgeStatus"));
        Assert.Equal(access, _s.Main.AccessType);
    }

    [Fact]
    public void SemiAutoOrderBecomesAnAlertAndQueriesCloseTheClient()
    {
        var log = _s.OnUi(() => { MainSession.Call(_s.Main, "mnuGeneratedAlerts_Click", null, null); return ctlAlertsLog.GetInstance(_s.Main, null); });
        var grid = (System.Windows.Forms.DataGridView)MainSession.Get(log, "nAlertsLogDgv");
        Access(PiBridgeAccessType.SEMIAUTO);
        try
        {
            MainSession.Set(MainSession.Get(_s.Main.AppSettings, "PiBridgeSetting"), "Mode", PiBridgeAccessType.SEMIAUTO);
            int Alerts() => _s.OnUi(() => grid.Rows.Cast<System.Windows.Forms.DataGridViewRow>().Count(r => (string)r.Cells["sourceComponent"].Value == "Bridge"));
            var before = Alerts();
            // An order of an invalid validity raises no alert; the query closes the client.
            Assert.Empty(Exchange(704, Frame(101, "NSE", symbol: "TCS-EQ", validity: "GTC"), Frame(101, "NSE", symbol: "TCS-EQ", price: 3700), Frame(701)));
            Assert.Equal(before + 1, Alerts());
            Assert.Equal(new object[] { "Bridge", "TCS-EQ", "BUY" }, _s.OnUi(() =>
                new[] { "sourceComponent", "Symbol", "Trade" }.Select(c => grid.Rows[0].Cells[c].Value).ToArray()));
            Assert.DoesNotContain(OrderBook.GetInstance(_s.Main, null).PendingOrders.Values, o => o.TrdSymbol == "TCS-EQ");
        }
        finally
        {
            Access(PiBridgeAccessType.FULLYAUTO);
        }
    }

    [Fact]
    public void BadFramesAndOrdersAreRefused()
    {
        var bad = Frame(701);
        bad[0] = 0xFE;
        Assert.Empty(Exchange(704, bad)); // wrong start bytes: the bridge drops the client
        foreach (short length in new short[] { 3, 1025 })
        {
            bad = Frame(701);
            BitConverter.GetBytes(length).CopyTo(bad, 2);
            Assert.Empty(Exchange(704, bad));
        }
        Assert.Equal(new short[] { 999 }, Exchange(704, Frame(123), Frame(701)).Take(1).Select(Type));

        int log = Log("Bridge").Length, orders = Log("OrderLogFile").Length;
        var replies = Exchange(704, Frame(101, "NSE", qty: 0), Frame(101, "NSE", validity: "GTC"), Frame(101, "NSE", product: "BO"),
            Frame(101, "NYSE"), Frame(701));
        Assert.Equal(702, Type(replies[0]));
        var text = Log("Bridge").Substring(log);
        Assert.Contains("invalid/remaining quantity", text);
        Assert.Contains("invalid validity", text);
        Assert.Contains("invalid product type", text);
        Assert.Contains("Please enter a valid exchange", text);
        Assert.Equal(orders, Log("OrderLogFile").Length); // none was placed
    }
}
