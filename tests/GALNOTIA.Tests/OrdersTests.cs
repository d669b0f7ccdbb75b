/*
 * Orders and portfolio: order entry and its validation, charges, order book, trade book, positions and
 * their conversion, holdings, cash position, pay in and pay out. Each test trades its own scrips.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Windows.Forms;
using ClosedXML.Excel;
using GALNOTIA;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using GALNOTIA.User_Controls;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json.Linq;
using Ray;
using Xunit;

[Collection("Main")]
public class OrdersTests
{
    private readonly MainSession _s;

    public OrdersTests(MainSession session)
    {
        _s = session;
    }

    private static string Tick(double price) => (Math.Round(price / 0.05) * 0.05).ToString("F2", CultureInfo.InvariantCulture);
    private static RayApi Api => RayApi.Instance(Global.data_server, Global.feed_server);
    private ctlData Data => _s.Main._ddfUserMktWtchDictionary["Default"];
    /// <summary>The order book the main window opened at load (F3), so GetInstance only returns it.</summary>
    private OrderBook Book => OrderBook.GetInstance(_s.Main, Data);

    /// <summary>Adds a scrip to the default market watch, selects its row, makes the watch the active document and
    /// waits for its first price; returns the last price.</summary>
    private double Select(string exchange, string symbol)
    {
        var data = _s.SelectInDefaultWatch(exchange, symbol);
        var contract = _s.OnUi(() => data.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol));
        MainSession.WaitFor(() => _s.OnUi(() => Data.GetLastPriceAndVolume(contract).Price > 0));
        return _s.OnUi(() => Data.GetLastPriceAndVolume(contract).Price / 100.0);
    }

    /// <summary>Runs a main window command (a menu item's handler); the book and portfolio ones show their document.</summary>
    private void Command(string handler) => _s.OnUi(() => MainSession.Call(_s.Main, handler, null, null));

    /// <summary>Runs a main window command that opens the order window and returns the window once the scrip's
    /// tick size (v2/scripinfo, asked as the window opens) has come.</summary>
    private frmOrder Open(string command)
    {
        Command(command);
        var form = _s.WaitForForm<frmOrder>();
        MainSession.WaitFor(() => _s.OnUi(() => _s.Main.ContractDictionary[frmOrder.ContractObj.Exchange][frmOrder.ContractObj.Token].LTickSize > 0));
        return form;
    }

    /// <summary>Sets the named text boxes (name=text) and combo selections (name:item) of a form.</summary>
    private void Set(Form form, params string[] fields) => _s.OnUi(() =>
    {
        foreach (var f in fields)
        {
            var i = f.IndexOfAny(new[] { '=', ':' });
            var control = MainSession.Get<Control>(form, f.Substring(0, i));
            if (f[i] == ':')
                ((ComboBox)control).SelectedItem = f.Substring(i + 1);
            else
                control.Text = f.Substring(i + 1);
        }
    });

    /// <summary>Clicks a button of a form and returns the message boxes it showed.</summary>
    private string[] Click(object owner, string button)
    {
        var from = _s.MessageCount;
        _s.Post(() => MainSession.Get<Button>(owner, button).PerformClick());
        System.Threading.Thread.Sleep(1500);
        return _s.MessagesFrom(from, false);
    }

    /// <summary>Clicks a link label's link as the mouse does: pressed and released on its text.</summary>
    private void ClickLink(Form form, string name) => _s.OnUi(() =>
    {
        var link = MainSession.Get<LinkLabel>(form, name);
        var at = new MouseEventArgs(MouseButtons.Left, 1, 3, link.Height / 2, 0);
        MainSession.Call(link, "OnMouseDown", at);
        MainSession.Call(link, "OnMouseUp", at);
    });

    private Order WaitForOrder(Func<Order, bool> match, bool pending, int seconds = 20)
    {
        Order order = null;
        MainSession.WaitFor(() => (order = _s.OnUi(() => (pending ? Book.PendingOrders : Book._completeOrders).Values.FirstOrDefault(match))) != null, seconds);
        return order;
    }

    private void SelectRow(DataGridView grid, string column, string value) => _s.OnUi(() =>
    {
        grid.ClearSelection();
        grid.Rows.Cast<DataGridViewRow>().First(r => Convert.ToString(r.Cells[column].Value) == value).Selected = true;
    });

    /// <summary>Every order of the user at the server, as it lists them.</summary>
    internal static JObject[] ServerOrders() =>
        ((JObject)JObject.Parse(Api.OrdersAsync().Result)["data"]).Properties().SelectMany(p => p.Value.Cast<JObject>()).ToArray();

    private string[] Cells(DataGridView grid, string key, string value, params string[] columns) => _s.OnUi(() =>
    {
        var row = grid.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Convert.ToString(r.Cells[key].Value) == value);
        return row == null ? null : columns.Select(c => Convert.ToString(row.Cells[c].Value, CultureInfo.InvariantCulture)).ToArray();
    });

    [Fact]
    public void LimitBuyRestsPendingThenFillsWhenModifiedAcrossThePriceAndReachesTheTradeBook()
    {
        var ltp = Select("NSE", "LT-EQ");
        var form = Open("mnuBuyorder_Click");
        Assert.Equal(new[] { "NSE", "EQ", "LT", "LIMIT", "1" }, _s.OnUi(() => new[] { "cboExng", "cboInstName", "cboSymbol", "cboOrderType", "txtQty" }.Select(n => MainSession.Get<Control>(form, n).Text).ToArray()));
        var low = Tick(ltp * 0.97);
        Set(form, "txtQty=3", "txtPrice=" + low);
        Assert.Empty(Click(form, "btnSubmit"));
        var order = WaitForOrder(o => o.TrdSymbol == "LT-EQ" && o.LimitPrice.ToString("F2", CultureInfo.InvariantCulture) == low, true);
        Assert.Equal(new[] { "BUY", "3", "3", "open" }, Cells(Book.dgvPending, "POmsOrderId", order.OmsOrderId, "PBuySell", "PTotalQuantity", "PPendingQuantity", "PStatus"));

        SelectRow(Book.dgvPending, "POmsOrderId", order.OmsOrderId);
        Command("mnuOrderbook_Click");
        Click(Book, "btnModify");
        form = _s.WaitForForm<frmOrder>(f => MainSession.Get<Button>(f, "btnModify").Visible);
        Assert.Equal(double.Parse(low, CultureInfo.InvariantCulture), _s.OnUi(() => double.Parse(form.txtPrice.Text, CultureInfo.InvariantCulture)));
        Set(form, "txtPrice=" + Tick(ltp * 1.03));
        Assert.Empty(Click(form, "btnModify"));
        WaitForOrder(o => o.OmsOrderId == order.OmsOrderId && o.OrdStatusStr == "complete", false);
        Assert.Null(Cells(Book.dgvPending, "POmsOrderId", order.OmsOrderId, "PStatus"));
        var filled = Cells(Book.dgvCompleted, "OmsOrderId", order.OmsOrderId, "Status", "AveragePrice", "TradedQuantity");
        Assert.Equal(("complete", "3"), (filled[0], filled[2]));
        // The push channel brings the final update again: the completed grid keeps one row for the order.
        var again = new JObject { ["topic"] = "h", ["event"] = "n:order", ["payload"] = ServerOrders().Single(o => (string)o["oms_order_id"] == order.OmsOrderId) };
        _s.OnUi(() => MainSession.Call(Api.ComOrder.Orders, "onMessageCallback", again.ToString()));
        Assert.Equal(1, _s.OnUi(() => Book.dgvCompleted.Rows.Cast<DataGridViewRow>().Count(r => Convert.ToString(r.Cells["OmsOrderId"].Value) == order.OmsOrderId)));

        Command("mnuTradebook_Click");
        var trades = _s.OnUi(() => TradeBook.GetInstance(_s.Main, Data));
        MainSession.WaitFor(() => Cells(trades.tradeBookDataGrid, "tb_omsOrderId", order.OmsOrderId, "tb_trdPrice") != null);
        Assert.Equal(new[] { "LT-EQ", "BUY", "3", filled[1] }, Cells(trades.tradeBookDataGrid, "tb_omsOrderId", order.OmsOrderId, "tb_trdSymbol", "tb_txnType", "tb_tradedQty", "tb_trdPrice"));
        var buys = _s.OnUi(() => trades.tradeBookDataGrid.Rows.Cast<DataGridViewRow>().Where(r => Convert.ToString(r.Cells["tb_txnType"].Value) == "BUY").Sum(r => Convert.ToInt32(r.Cells["tb_tradedQty"].Value)));
        Assert.Equal("BQ : " + buys, _s.OnUi(() => MainSession.Get<NStatusBarPanel>(trades, "txtBuyQty").Text));
    }

    [Fact]
    public void OrderBookCancelsCancelsAllShowsHistoryChoosesColumnsAndExports()
    {
        var ltp = Select("NSE", "ICICIBANK-EQ");
        var prices = new[] { 0.95, 0.96, 0.97 }.Select(k => Tick(ltp * k)).ToArray();
        foreach (var price in prices)
        {
            var form = Open("mnuBuyorder_Click");
            Set(form, "txtPrice=" + price);
            Assert.Empty(Click(form, "btnSubmit"));
        }
        var orders = prices.Select(p => WaitForOrder(o => o.TrdSymbol == "ICICIBANK-EQ" && o.LimitPrice.ToString("F2", CultureInfo.InvariantCulture) == p, true)).ToArray();
        Command("mnuOrderbook_Click");

        // F1 on a pending order opens a buy order for its scrip on key-down only (a key-up used to act as well).
        SelectRow(Book.dgvPending, "POmsOrderId", orders[0].OmsOrderId);
        void Key(int message) => _s.OnUi(() => MainSession.Call(Book, "ProcessKeyPreview", Message.Create(Book.Handle, message, (IntPtr)Keys.F1, IntPtr.Zero)));
        Key(0x101);
        Assert.False(_s.OnUi(() => Application.OpenForms.OfType<frmOrder>().Any(f => f.Visible)));
        Key(0x100);
        var f1 = _s.WaitForForm<frmOrder>();
        Assert.Equal("ICICIBANK", _s.OnUi(() => MainSession.Get<ComboBox>(f1, "cboSymbol").Text));
        _s.CloseForms(f => f is frmOrder);
        Click(Book, "btnCancel");
        WaitForOrder(o => o.OmsOrderId == orders[0].OmsOrderId && o.OrdStatusStr == "cancelled", false);
        Assert.Equal(2, _s.OnUi(() => Book.PendingOrders.Values.Count(o => o.TrdSymbol == "ICICIBANK-EQ")));
        Click(Book, "CancelAllButton");
        foreach (var o in orders.Skip(1))
            WaitForOrder(k => k.OmsOrderId == o.OmsOrderId && k.OrdStatusStr == "cancelled", false);
        Assert.All(ServerOrders().Where(o => (string)o["trading_symbol"] == "ICICIBANK-EQ"), o => Assert.Equal("cancelled", (string)o["order_status"]));

        SelectRow(Book.dgvCompleted, "OmsOrderId", orders[0].OmsOrderId);
        _s.Post(() => MainSession.Call(Book, "compOrderCtmHistoryDetail_Click", null, EventArgs.Empty));
        var history = _s.WaitForForm<frmOrderHistoryForm>();
        Assert.Equal(new[] { "open", "cancelled" }, _s.OnUi(() => MainSession.Get<DataGridView>(history, "orderHistoryGridView").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Status"].Value).ToArray()));
        _s.CloseForms(f => f is frmOrderHistoryForm);

        _s.OnUi(() => MainSession.Call(Book, "dgvCompleted_ColumnHeaderMouseClick", Book.dgvCompleted, new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0))));
        _s.Post(() => MainSession.Call(Book, "chooseColumns_ItemClicked", null, EventArgs.Empty));
        var chooser = _s.WaitForForm<frmColumnProfile>();
        _s.OnUi(() =>
        {
            var list = chooser.Controls.OfType<CheckedListBox>().Single();
            list.SetItemChecked(list.Items.IndexOf("Validity"), false);
            ((Button)chooser.AcceptButton).PerformClick();
        });
        Assert.False(_s.OnUi(() => Book.dgvCompleted.Columns["Validity"].Visible));

        var xlsx = Path.Combine(Path.GetTempPath(), "galnotia-orders.xlsx");
        File.Delete(xlsx);
        _s.Post(() => MainSession.Call(Book, "compOrderCtmWriteToExcel_Click", null, EventArgs.Empty));
        _s.AnswerFileDialog(xlsx);
        List<List<string>> cells = null;
        MainSession.WaitFor(() =>
        {
            try
            {
                using (var book = new XLWorkbook(xlsx))
                    cells = book.Worksheet(1).RowsUsed().Select(r => r.Cells().Select(c => c.GetString()).ToList()).ToList();
                return true;
            }
            catch (IOException)
            {
                return false; // not written yet
            }
        });
        Assert.Contains("Status", cells[0]);
        Assert.Contains(cells, r => r.Contains(orders[0].OmsOrderId) && r.Contains("cancelled"));
    }

    [Fact]
    public void AfterMarketCoverAndBracketOrdersReachTheServerWithTheirFieldsAndExit()
    {
        var ltp = Select("NSE", "KOTAKBANK-EQ");
        var form = Open("mnuAfterMarketOrderBuy_Click");
        Assert.True(_s.OnUi(() => MainSession.Get<RadioButton>(form, "rboAfterMarketOrder").Checked));
        var amoPrice = Tick(ltp * 0.9);
        Set(form, "txtQty=2", "txtPrice=" + amoPrice);
        Assert.Empty(Click(form, "btnSubmit"));
        var amo = WaitForOrder(o => o.TrdSymbol == "KOTAKBANK-EQ" && o.OrdStatusStr == "after market order req received", true);
        Assert.Equal((2, amoPrice), (amo.InitQuantity, amo.LimitPrice.ToString("F2", CultureInfo.InvariantCulture)));

        // The cover order on a scrip near 1150, where a trigger at x.10 is a tick multiple that double arithmetic
        // (x.10 * 100 % 5) finds a remainder on.
        Select("NSE", "AXISBANK-EQ");
        form = Open("mnuCoverOrderBuy_Click");
        MainSession.WaitFor(() => _s.OnUi(() => MainSession.Get<Label>(form, "txtTriggerPriceRange").Text != ""));
        var range = _s.OnUi(() => MainSession.Get<Label>(form, "txtTriggerPriceRange").Text.Split('-').Select(p => double.Parse(p, CultureInfo.InvariantCulture)).ToArray());
        Assert.Equal(("CO", range[0]), _s.OnUi(() => (form.cboProduct.Text, double.Parse(form.txtCoTriggerPrice.Text, CultureInfo.InvariantCulture))));
        var coPrice = Tick(range[0] + 2);
        var trigger = Math.Ceiling(range[0]) + ".10";
        Set(form, "cboOrderType:LIMIT", "txtQty=4", "txtPrice=" + coPrice, "txtCoTriggerPrice=" + trigger);
        Assert.Empty(Click(form, "btnSubmit"));
        var co = WaitForOrder(o => o.TrdSymbol == "AXISBANK-EQ" && o.ProdTypeStr == "CO", true);
        var sent = ServerOrders().Single(o => (string)o["oms_order_id"] == co.OmsOrderId);
        Assert.Equal(("BUY", "LIMIT", 4, coPrice, trigger), ((string)sent["transaction_type"], (string)sent["order_type"], (int)sent["quantity"],
            ((decimal)sent["price"]).ToString("F2", CultureInfo.InvariantCulture), ((decimal)sent["trigger_price"]).ToString("F2", CultureInfo.InvariantCulture)));
        SelectRow(Book.dgvPending, "POmsOrderId", co.OmsOrderId);
        Command("mnuOrderbook_Click");
        Click(Book, "ExitButton");
        WaitForOrder(o => o.OmsOrderId == co.OmsOrderId && o.OrdStatusStr == "cancelled", false);

        Select("NSE", "KOTAKBANK-EQ");
        Command("mnuBracketOrderBuy_Click");
        form = _s.WaitForForm<frmOrder>(f => MainSession.Get<RadioButton>(f, "rboBracketOrder").Checked);
        Set(form, "txtQty=5", "txtPrice=" + Tick(ltp * 1.02), "SquareOffTextBox=20", "StopLossTextBox=10");
        Assert.Empty(Click(form, "btnSubmit"));
        var bo = WaitForOrder(o => o.TrdSymbol == "KOTAKBANK-EQ" && o.ProdTypeStr == "BO" && o.OrdStatusStr == "complete", false);
        var legs = ServerOrders().Where(o => (string)o["leg_order_indicator"] == bo.OmsOrderId).ToDictionary(o => (string)o["order_type"]);
        var avg = (decimal)ServerOrders().Single(o => (string)o["oms_order_id"] == bo.OmsOrderId)["average_price"];
        Assert.Equal((avg + 20, avg - 10), ((decimal)legs["LIMIT"]["price"], (decimal)legs["SL-M"]["trigger_price"]));
        var stop = WaitForOrder(o => o.OmsOrderId == (string)legs["SL-M"]["oms_order_id"], true);
        SelectRow(Book.dgvPending, "POmsOrderId", stop.OmsOrderId);
        Command("mnuOrderbook_Click");
        Click(Book, "ExitButton");
        WaitForOrder(o => o.OmsOrderId == stop.OmsOrderId && o.OrdStatusStr == "complete", false);
        WaitForOrder(o => o.OmsOrderId == (string)legs["LIMIT"]["oms_order_id"] && o.OrdStatusStr == "cancelled", false);
    }

    [Fact]
    public void OrderFormRefusesWrongInputWithItsMessages()
    {
        var ltp = Select("NSE", "TATAMOTORS-EQ");
        var form = Open("mnuBuyorder_Click");
        var price = Tick(ltp * 0.9);
        string[] Refusal(params string[] fields)
        {
            Set(form, new[] { "cboOrderType:LIMIT", "txtQty=100", "txtPrice=" + price, "txtTriggerPrice=0", "txtDiscQty=0" }.Concat(fields).ToArray());
            return Click(form, "btnSubmit");
        }
        Assert.Equal(new[] { "Quantity cannot be zero." }, Refusal("txtQty=0"));
        Assert.Equal(new[] { "Enter Price as multiple of tick size of 0.05" }, Refusal("txtPrice=" + price + "3"));
        Assert.Equal(new[] { "Price cannot be zero." }, Refusal("txtPrice=0"));
        Assert.Equal(new[] { "Trigger Price cannot be zero." }, Refusal("cboOrderType:SL", "txtPrice=" + price));
        Assert.Equal(new[] { "Trigger Price cannot be greater than Limit Price." }, Refusal("cboOrderType:SL", "txtPrice=" + price, "txtTriggerPrice=" + Tick(ltp)));
        Assert.Equal(new[] { "Disclosed quantity cannot be greater than quantity" }, Refusal("txtDiscQty=101"));
        Assert.Equal(new[] { "Disclosed quantity should be atleast 10 % of quantity" }, Refusal("txtDiscQty=9"));
        _s.OnUi(() => MainSession.Get<RadioButton>(form, "rboSell").Checked = true);
        Assert.Equal(new[] { "Trigger Price cannot be less than Limit Price." }, Refusal("cboOrderType:SL", "txtPrice=" + Tick(ltp), "txtTriggerPrice=" + price));
        Assert.DoesNotContain(ServerOrders(), o => (string)o["trading_symbol"] == "TATAMOTORS-EQ");

        // The server's own refusal (funds) comes back on the status bar and the output window.
        _s.OnUi(() => MainSession.Get<RadioButton>(form, "rboBuy").Checked = true);
        Assert.Empty(Refusal("txtQty=100000"));
        MainSession.WaitFor(() => _s.OnUi(() => MainSession.Get<NStatusBar>(_s.Main, "nStatusBar1").Panels[0].Text).Contains("rejection reason: Insufficient funds"));
        _s.CloseForms(f => f is frmOrder);

        // A sell limit order is not held to the cover order's stop-loss box, which starts empty.
        form = Open("mnuSellOrder_Click");
        Set(form, "cboProduct:MIS", "txtPrice=" + Tick(ltp * 1.03));
        Assert.Empty(Click(form, "btnSubmit"));
        WaitForOrder(o => o.TrdSymbol == "TATAMOTORS-EQ" && o.OrderSide == "SELL", true);

        var lot = _s.OnUi(() => _s.Main.ContractDictionary["NFO"]["35001"]);
        Select("NFO", lot.StrTrdSymbol);
        Command("mnuBuyorder_Click"); // the lot rule goes before the price rules, so no need to wait for the tick size
        form = _s.WaitForForm<frmOrder>();
        Set(form, "txtQty=" + (lot.LLotSize + 1), "txtPrice=" + Tick(ltp));
        Assert.Equal(new[] { "Quantity must be a multiple of Lot size, Lot size = " + lot.LLotSize }, Click(form, "btnSubmit"));
        _s.CloseForms(f => f is frmOrder);

        Select("NSE", "TATAMOTORS-EQ");
        _s.OnUi(() => MainSession.Call(Data, "ctm3LegOrderBuy_Click", null, EventArgs.Empty));
        form = _s.WaitForForm<frmOrder>(f => MainSession.Get<RadioButton>(f, "rbo3lOrder").Checked);
        Assert.Equal(new[] { "Contract of 'Leg 2' is not valid." }, Click(form, "btnSubmit"));
        _s.CloseForms(f => f is frmOrder);

        form = Open("mnuCoverOrderBuy_Click");
        MainSession.WaitFor(() => _s.OnUi(() => MainSession.Get<Label>(form, "txtTriggerPriceRange").Text != ""));
        Set(form, "cboOrderType:MARKET", "txtCoTriggerPrice=" + Tick(ltp * 1.1));
        Assert.Equal(new[] { "Trigger Price must be between range." }, Click(form, "btnSubmit"));
        _s.CloseForms(f => f is frmOrder);
    }

    [Fact]
    public void AnOptionsOrderFormShowsItsTypeAndStrikeAndItsHistoryTheStrike()
    {
        var option = _s.OnUi(() => _s.Main.ContractDictionary["NFO"]["40002"]);
        var ltp = Select("NFO", option.StrTrdSymbol);
        _s.OnUi(() => MainSession.Call(_s.Main, "ProcessCmdKey", Message.Create(_s.Main.Handle, 0x0100, (IntPtr)Keys.F1, IntPtr.Zero), Keys.F1)); // F1 on its row
        var form = _s.WaitForForm<frmOrder>();
        MainSession.WaitFor(() => _s.OnUi(() => option.LTickSize > 0));
        Assert.Equal("PE 24500", _s.OnUi(() => MainSession.Get<ComboBox>(form, "cboType").Text + " " + MainSession.Get<ComboBox>(form, "cboStrike").Text));
        Set(form, "cboProduct:NRML", "txtQty=" + option.LLotSize, "txtPrice=" + Tick(ltp * 0.9));
        Assert.Empty(Click(form, "btnSubmit"));
        var order = WaitForOrder(o => o.Exchange == "NFO" && o.LimitPrice.ToString("F2", CultureInfo.InvariantCulture) == Tick(ltp * 0.9), true);
        Command("mnuOrderbook_Click");
        SelectRow(Book.dgvPending, "POmsOrderId", order.OmsOrderId);
        _s.Post(() =>
        {
            var cell = Book.dgvPending.GetRowDisplayRectangle(Book.dgvPending.SelectedRows[0].Index, false);
            MainSession.Call(Book.dgvPending, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, cell.X + 5, cell.Y + 5, 0));
        });
        var history = _s.WaitForForm<frmOrderHistoryForm>();
        Assert.Equal((24500).ToString("N2"), _s.OnUi(() => MainSession.Get<Control>(history, "orderHistoryStrPrNTBX").Text));
        _s.CloseForms(f => f is frmOrderHistoryForm);
        Click(Book, "btnCancel");
    }

    [Fact]
    public void StickerFromTheRowMenuPicksAContractThroughItsListsAndBuysOnYes()
    {
        Select("NSE", "INFY-EQ");
        _s.OnUi(() => ((ToolStripItem)MainSession.Get(Data, "ctmSticker")).PerformClick());
        var sticker = _s.WaitForForm<frmSticker>();
        string[] Texts() => _s.OnUi(() => new[] { "cboExng", "cboInstName", "cboSymbol", "cboExpiry", "cboType", "cboStrike", "cboTrdSymbol" }.Select(n => MainSession.Get<ComboBox>(sticker, n).Text).ToArray());
        object[] Items(string box) => _s.OnUi(() => MainSession.Get<ComboBox>(sticker, box).Items.Cast<object>().ToArray());
        Assert.Equal(new[] { "NSE", "EQ", "", "", "X", "", "" }, Texts());
        Assert.Contains("INFY", Items("cboSymbol"));
        Set(sticker, "cboSymbol:INFY");
        Assert.Equal(new object[] { "INFY-EQ" }, Items("cboTrdSymbol"));
        Assert.Equal("INFY-EQ", Texts()[6]);

        // The buttons show the contract's last ask and bid.
        void ShowsPricesOf(Contract c) => MainSession.WaitFor(() => _s.OnUi(() =>
        {
            var p = Data.GetLastPriceAndVolume(c);
            return p.Ask > 0 && MainSession.Get<Button>(sticker, "buyButton").Text == (p.Ask / 100).ToString("0.00") && MainSession.Get<Button>(sticker, "sellButton").Text == (p.Bid / 100).ToString("0.00");
        }));
        ShowsPricesOf(_s.OnUi(() => Data.ReturnContractGivenExcgAndTrdSymbol("NSE", "INFY-EQ")));

        var option = _s.OnUi(() => _s.Main.ContractDictionary["NFO"]["40001"]);
        int Sent(string symbol) => ServerOrders().Count(o => (string)o["trading_symbol"] == symbol);
        var (infyOrders, optionOrders) = (Sent("INFY-EQ"), Sent(option.StrTrdSymbol));
        Set(sticker, "quantityTb=2");
        try
        {
            _s.Answer = DialogResult.No;
            Assert.Equal(new[] { "Place Limit order with quantity = 2" }, Click(sticker, "buyButton"));
            _s.Answer = DialogResult.Yes;
            Assert.Equal(new[] { "Place Limit order with quantity = 2" }, Click(sticker, "buyButton"));
        }
        finally
        {
            _s.Answer = DialogResult.OK;
        }
        MainSession.WaitFor(() => Sent("INFY-EQ") > infyOrders);
        Assert.Equal(infyOrders + 1, Sent("INFY-EQ"));
        var sent = ServerOrders().Last(o => (string)o["trading_symbol"] == "INFY-EQ");
        Assert.Equal(new[] { "BUY", "2", "LIMIT", "DAY" }, new[] { "transaction_type", "quantity", "order_type", "validity" }.Select(f => (string)sent[f]));
        MainSession.WaitFor(() => _s.OnUi(() => Book.PendingOrders.Values.Concat(Book._completeOrders.Values).Any(o => o.OmsOrderId == (string)sent["oms_order_id"])));

        // An option through expiry, type and strike; a quantity off its lot size is refused.
        Set(sticker, "cboExng:NFO", "cboInstName:" + option.StrSeries, "cboSymbol:NIFTY");
        Assert.Equal(option.StrExpiryDate, Texts()[3]);
        Set(sticker, "cboType:C", "cboStrike:" + option.StrikePrice);
        Assert.Equal(new object[] { option.StrTrdSymbol }, Items("cboTrdSymbol"));
        ShowsPricesOf(option); // the sticker asks the feed for it, in a market watch or not
        Set(sticker, "quantityTb=" + (option.LLotSize + 1));
        Assert.Equal(new[] { "Quantity must be a multiple of Lot size, Lot size = " + option.LLotSize }, Click(sticker, "buyButton"));
        Assert.Equal((infyOrders + 1, optionOrders), (Sent("INFY-EQ"), Sent(option.StrTrdSymbol)));
        _s.CloseForms(f => f is frmSticker);
    }

    [Fact]
    public void ChargesLinkShowsTheServersCharges()
    {
        var ltp = Select("NSE", "BHARTIARTL-EQ");
        var form = Open("mnuBuyorder_Click");
        var price = Tick(ltp);
        Set(form, "cboProduct:MIS", "txtQty=10", "txtPrice=" + price);
        ClickLink(form, "Charges_link");
        var charges = _s.WaitForForm<frmChargesorder>();
        MainSession.WaitFor(() => _s.OnUi(() => MainSession.Get<Label>(charges, "val_totalcharges").Text) != "");
        var turnover = 10 * decimal.Parse(price, CultureInfo.InvariantCulture);
        Assert.Equal(Math.Min(20, turnover * 0.0003m).ToString("F2", CultureInfo.InvariantCulture), _s.OnUi(() => MainSession.Get<Label>(charges, "val_brokerage").Text));
        Assert.Equal("0.00", _s.OnUi(() => MainSession.Get<Label>(charges, "val_cttstt").Text));
        Assert.Equal("Charges : " + _s.OnUi(() => MainSession.Get<Label>(charges, "val_totalcharges").Text), _s.OnUi(() => MainSession.Get<LinkLabel>(form, "Charges_link").Text));
        _s.CloseForms(f => f is frmChargesorder || f is frmOrder);

        // A market order's charges are asked at the last price in rupees, which CDS sends in 10^7ths, not 100ths.
        var usd = _s.OnUi(() => _s.Main.ContractDictionary["CDS"]["1001"]);
        Select("CDS", usd.StrTrdSymbol);
        form = Open("mnuBuyorder_Click");
        Set(form, "cboOrderType:MARKET", "txtQty=" + usd.LLotSize);
        var rupees = _s.OnUi(() => (decimal)Data.GetLastPriceAndVolume(usd).Price / 10000000m);
        ClickLink(form, "Charges_link");
        charges = _s.WaitForForm<frmChargesorder>();
        MainSession.WaitFor(() => _s.OnUi(() => MainSession.Get<Label>(charges, "val_totalcharges").Text) != "");
        var stamp = 0.00002m * usd.LLotSize * rupees; // the stamp duty on a buy: 0.002 % of its turnover
        Assert.InRange(decimal.Parse(_s.OnUi(() => MainSession.Get<Label>(charges, "val_stampcharges").Text), CultureInfo.InvariantCulture), stamp * 0.99m - 0.005m, stamp * 1.01m + 0.005m);
        _s.CloseForms(f => f is frmChargesorder || f is frmOrder);
    }

    [Fact]
    public void PositionsShowTheDaysBuyAndConvertIt()
    {
        var ltp = Select("NSE", "MARUTI-EQ");
        var form = Open("mnuBuyorder_Click");
        Set(form, "cboProduct:MIS", "cboOrderType:MARKET", "txtQty=5");
        Assert.Empty(Click(form, "btnSubmit"));
        WaitForOrder(o => o.TrdSymbol == "MARUTI-EQ" && o.OrdStatusStr == "complete", false);

        Command("mnuRmsHoldings_Click");
        var positions = _s.OnUi(() => ctlHoldings.GetInstance(_s.Main, Data));
        var grid = positions.AdminPositionDataGridView;
        Position Held(string product) => _s.OnUi(() => ctlHoldings.PositionsMap.TryGetValue("NSE_10999_" + product, out var p) ? p : null);
        MainSession.WaitFor(() => Held("MIS")?.NetQty == 5);
        var mis = Held("MIS");
        Assert.Equal(new[] { "MARUTI-EQ", "MIS", "5", "5" }, _s.OnUi(() =>
        {
            var row = grid.Rows.Cast<DataGridViewRow>().First(r => r.Tag == mis);
            grid.ClearSelection();
            row.Selected = true;
            return new[] { "tradingSymbol", "productType", "NetBuyQty", "NetQty" }.Select(c => Convert.ToString(row.Cells[c].Value)).ToArray();
        }));
        Assert.Equal("B", _s.OnUi(() => positions._openPositionsList["MARUTI-EQ"].TradeType));

        // In lots (the settings' General tab; MARUTI's lot is 1 share), more lots than held are refused, not sent.
        void InLots(bool on)
        {
            _s.Post(() => MainSession.Call(_s.Main, "mnuUserSettings_Click", null, null));
            var settings = _s.WaitForForm<frmSettings>();
            _s.OnUi(() =>
            {
                MainSession.Get<RadioButton>(settings, "nInLotsRBtn").Checked = on;
                MainSession.Get<Button>(settings, "btnSave").PerformClick();
            });
            MainSession.WaitFor(() => _s.OnUi(() => settings.IsDisposed));
        }
        InLots(true);
        _s.Post(() => MainSession.Call(positions, "btnConvert_Click", null, EventArgs.Empty));
        var inLots = _s.WaitForForm<ConvertPosition>();
        _s.OnUi(() =>
        {
            MainSession.Get<NComboBox>(inLots, "cboNewProductType").SelectedItem = "CNC";
            MainSession.Get<NTextBox>(inLots, "txtQuantity").Text = "6";
        });
        var refused = Click(inLots, "btnConvertPosition");
        _s.CloseForms(f => f is ConvertPosition);
        InLots(false);
        Assert.Equal(new[] { "Quantity cannot be greater than available carry forward quantity." }, refused);

        _s.Post(() => MainSession.Call(positions, "btnConvert_Click", null, EventArgs.Empty));
        var convert = _s.WaitForForm<ConvertPosition>();
        _s.OnUi(() =>
        {
            MainSession.Get<NComboBox>(convert, "cboNewProductType").SelectedItem = "CNC";
            MainSession.Get<NTextBox>(convert, "txtQuantity").Text = "5";
        });
        Click(convert, "btnConvertPosition");
        MainSession.WaitFor(() => Held("CNC")?.NetQty == 5 && Held("MIS") == null);
        Assert.Equal(5, Held("CNC").TotBuyQty);
    }

    [Fact]
    public void HoldingsAndCashPositionShowWhatTheServerHoldsAndPayInOpensItsPage()
    {
        Command("mnuT1Holdings_Click");
        var holdings = _s.OnUi(() => ctlDematHoldings.GetInstance(_s.Main, Data, false)).DematHoldingDataGridView;
        MainSession.WaitFor(() => Cells(holdings, "ob_symbol", "ITC-EQ", "ob_Qty") != null);
        var itc = Cells(holdings, "ob_symbol", "ITC-EQ", "ob_Qty", "ob_price", "ob_LastTradedPrice", "ob_nsevaluation");
        Assert.Equal(new[] { "200", "380" }, itc.Take(2));
        Assert.Equal(Math.Round(200 * double.Parse(itc[2], CultureInfo.InvariantCulture), 2), double.Parse(itc[3], CultureInfo.InvariantCulture));
        Assert.Equal("100", Cells(holdings, "ob_symbol", "SBIN-EQ", "ob_Qty")[0]);

        var page = (string)JObject.Parse(Api.PayinAsync().Result)["data"]["payin_url"];
        var from = _s.MessageCount;
        Command("mnuPayIn_Click");
        Command("mnuStartPage_Click");
        using (var http = new HttpClient())
        {
            Assert.Contains("Pay in: NUSER", http.GetStringAsync(page).Result);
            http.PostAsync(page, new FormUrlEncodedContent(new Dictionary<string, string> { ["amount"] = "2500" })).Result.EnsureSuccessStatusCode();
        }
        // Mono has no program that opens a web address, so each page's Process.Start fails, and the
        // program says so; any other message would mean the server's reply was not read.
        MainSession.WaitFor(() => _s.MessageCount >= from + 2);
        Assert.Equal(Enumerable.Repeat("Error occurred: Cannot find the specified file", 2), _s.MessagesFrom(from));

        Command("mnuAccounts_Click");
        var cash = _s.OnUi(() => CashPosition.GetInstance(_s.Main, Data)).dataGridView1;
        MainSession.WaitFor(() => _s.OnUi(() => cash.Rows.Count) == 1);
        var funds = (JObject)JObject.Parse(Api.CashAsync().Result)["data"];
        var row = Cells(cash, "fv_LedgerBal", "1000000.00", "fv_LedgerBal", "fv_Payin", "fv_CollVal");
        Assert.Equal(new[] { "1000000.00", (string)funds["payin_amt"] }, row.Take(2));
        var valuation = double.Parse((string)funds["stk_valuation"], CultureInfo.InvariantCulture); // prices move on
        Assert.InRange(double.Parse(row[2], CultureInfo.InvariantCulture), valuation * 0.97, valuation * 1.03);
        Assert.True(decimal.Parse((string)funds["payin_amt"], CultureInfo.InvariantCulture) >= 2500);
    }
}
