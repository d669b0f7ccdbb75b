/*
 * Market data: the default market watch (contracts, the symbol cascade, live prices, right-click menu,
 * remove), named and index market watches, find symbol, snap quote, market indices, script properties, screeners.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using GALNOTIA.User_Controls;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using Xunit;

[Collection("Main")]
public class MarketDataTests
{
    private readonly MainSession _s;

    public MarketDataTests(MainSession session)
    {
        _s = session;
    }

    private ctlData Default => _s.Main._ddfUserMktWtchDictionary["Default"];

    private static ComboBox Combo(object form, string name) => (ComboBox)MainSession.Get(form, name);

    private static string Text(object form, string name) => ((Control)MainSession.Get(form, name)).Text;

    private static DataGridViewRow Row(ctlData data, string token) =>
        data.dgvPrices.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => (string)r.Cells["Token"].Value == token);

    private static string[] Column(DataGridView grid, string column) =>
        grid.Rows.Cast<DataGridViewRow>().Select(r => Convert.ToString(r.Cells[column].Value)).ToArray();

    /// <summary>Picks exchange, instrument, symbol (and strike, type) in the watch's cascade, clicks Add and selects the row.</summary>
    private DataGridViewRow Add(string exchange, string instrument, string symbol, string token, string strike = null, string type = null) => _s.OnUi(() =>
    {
        var data = Default;
        data.cboExng.SelectedItem = exchange;
        Combo(data, "cboInstName").SelectedItem = instrument;
        Combo(data, "cboSymbol").SelectedItem = symbol;
        if (strike != null)
        {
            Combo(data, "cboStrike").SelectedItem = strike;
            Combo(data, "cboType").SelectedItem = type;
        }
        MainSession.Call(data, "cmdAdd_Click", null, EventArgs.Empty);
        var row = Row(data, token);
        data.dgvPrices.CurrentCell = row.Cells["TradingSymbol"];
        return row;
    });

    /// <summary>Presses a key in the main window, as its shortcuts see it (posted: some open a modal dialog).</summary>
    private void Press(Keys keys) => _s.Post(() =>
        MainSession.Call(_s.Main, "ProcessCmdKey", Message.Create(_s.Main.Handle, 0x0100, (IntPtr)(keys & Keys.KeyCode), IntPtr.Zero), keys));

    private void RightClick(ctlData data, DataGridViewRow row) => _s.OnUi(() =>
    {
        var r = data.dgvPrices.GetRowDisplayRectangle(row.Index, false);
        MainSession.Call(data, "dgvPrices_MouseUp", null, new MouseEventArgs(MouseButtons.Right, 1, r.X + 5, r.Y + 5, 0));
        ((ContextMenuStrip)MainSession.Get(data, "m_ContextMenuStrip")).Close();
    });

    [Fact]
    public void DefaultWatchAddsThroughCascadeShowsLivePricesAndRemoves()
    {
        Assert.All(UserProfile.Exchanges, x => Assert.True(File.Exists(x + "_contract.bin"), x));
        var row = Add("NFO", "OPT", "NIFTY", "40004", "24800", "PE");
        Assert.EndsWith("24800PE", _s.OnUi(() => (string)row.Cells["TradingSymbol"].Value));
        // The price, its colour and circuit limits are read at one moment, on the UI thread, as the price changes.
        string first = "";
        string[] now = null;
        bool Changed() => _s.OnUi(() => (now = new[] { "Last", "LowerCktPrice", "UpperCktPrice", "OpenInterest" }.Select(c => Convert.ToString(row.Cells[c].Value))
            .Append(row.Cells["Last"].Style.ForeColor.Name).ToArray())[0] != first);
        MainSession.WaitFor(Changed);
        first = now[0];
        MainSession.WaitFor(Changed);
        Assert.InRange(double.Parse(now[0]), double.Parse(now[1]), double.Parse(now[2]));
        Assert.True(double.Parse(now[3]) > 0);
        Assert.Equal(double.Parse(now[0]) > double.Parse(first) ? "Green" : "Red", now[4]);

        RightClick(Default, row);
        _s.OnUi(() =>
        {
            Assert.True(((ToolStripItem)MainSession.Get(Default, "ctmSnapQuote")).Enabled);
            Assert.True(((ToolStripItem)MainSession.Get(Default, "ctmSpread3LegOrder")).Enabled);
            MainSession.Call(Default, "ctmRemove_Click", null, EventArgs.Empty);
            Assert.Null(Row(Default, "40004"));
            Assert.DoesNotContain("NFO_40004", Default.m_symbols);
        });
    }

    [Fact]
    public void ContractFileRowsAreParsedAndPastExpiriesSkipped()
    {
        int past = (DateTime.Today.Year - 1) % 100, next = (DateTime.Today.Year + 1) % 100;
        var reply = JsonConvert.DeserializeObject<Dictionary<string, List<RayContract>>>(($@"{{
            ""NSE-FUT"": [{{ ""code"": ""990001"", ""symbol"": ""NIFTY 30 JAN {past} FUT"", ""trading_symbol"": ""NIFTY{past}JANFUT"", ""exchange"": ""NFO"", ""lotSize"": 75 }},
                          {{ ""code"": ""990002"", ""symbol"": ""NIFTY 31 JAN {next} FUT"", ""trading_symbol"": ""NIFTY{next}JANFUT"", ""exchange"": ""NFO"", ""lotSize"": 75 }}],
            ""NSE-OPT"": [{{ ""code"": ""990003"", ""symbol"": ""NIFTY 5 JAN{next} 24500 CE"", ""trading_symbol"": ""NIFTY{next}JAN24500CE"", ""exchange"": ""NFO"" }},
                          {{ ""code"": ""990004"", ""symbol"": ""NIFTY 5 JAN{past} 24500 CE"", ""trading_symbol"": ""NIFTY{past}JAN24500CE"", ""exchange"": ""NFO"" }}],
            ""NSE"": [{{ ""code"": ""990005"", ""symbol"": ""NIFTY 31JAN{next} FUT"", ""trading_symbol"": ""NIFTY{next}JANFUT"", ""exchange"": ""NFO"" }}] }}"));
        var nfo = _s.Main.ContractDictionary["NFO"];
        try
        {
            _s.OnUi(() => MainSession.Call(Default, "processContract", reply));
            Assert.False(nfo.ContainsKey("990001"));
            Assert.False(nfo.ContainsKey("990004"));
            var future = nfo["990002"];
            Assert.Equal(("FUT", $"31JAN{next}", $"NIFTY31JAN{next}FUT", $"NIFTY{next}JANFUT", 75, "NORMAL"),
                (future.StrSeries, future.StrExpiryDate, future.StrTrdSymbol, future.AlternateTrdSymbol, future.LLotSize, future.MarketType));
            var option = nfo["990003"];
            Assert.Equal(("OPT", $"05JAN{next}", "24500", "CE", $"NIFTY05JAN{next}24500CE", 1),
                (option.StrSeries, option.StrExpiryDate, option.StrikePrice, option.StrOptionType, option.StrTrdSymbol, option.LLotSize));
            var nseFuture = nfo["990005"];
            Assert.Equal(("FUT", $"31JAN{next}", $"NIFTY{next}JANFUT"), (nseFuture.StrSeries, nseFuture.StrExpiryDate, nseFuture.StrTrdSymbol));
        }
        finally
        {
            _s.OnUi(() =>
            {
                foreach (var token in new[] { "990002", "990003", "990005" })
                    nfo.Remove(token);
            });
        }
    }

    [Fact]
    public void NamedAndIndexWatchesOpenUpToFive()
    {
        var opened = new List<string>();
        string NameWatch(string name)
        {
            var from = _s.MessageCount;
            var dialog = _s.WaitForForm<FrmNameYourMktWatch>();
            _s.OnUi(() =>
            {
                ((Control)MainSession.Get(dialog, "nameYourMWTextBox")).Text = name;
                MainSession.Call(dialog, "openButton_Click", null, EventArgs.Empty);
            });
            return dialog.IsDisposed || !_s.OnUi(() => dialog.Visible) ? null : _s.MessagesFrom(from)[0];
        }
        try
        {
            Press(Keys.Control | Keys.W);
            Assert.StartsWith("Please provide a name", NameWatch(" "));
            Assert.StartsWith("Invalid name", NameWatch("ab-1"));
            NameWatch("Mine 1");
            MainSession.WaitFor(() => _s.OnUi(() => _s.Main.m_DocMan.GetDocumentByText("Mine 1 MW") != null));
            opened.Add("Mine 1 MW");

            _s.OnUi(() => MainSession.Call(_s.Main, "mnuNiftyIT_Click", null, null));
            opened.Add("NiftyIT MW");
            Assert.Equal(new[] { "TCS-EQ", "INFY-EQ", "WIPRO-EQ", "HCLTECH-EQ" }, _s.OnUi(() => Column(_s.Main._ddfUserMktWtchDictionary["NiftyIT"].dgvPrices, "TradingSymbol")));

            foreach (var index in new[] { "BSEIT", "BSEAuto", "NiftyAuto", "NiftyBank" })
            {
                if (_s.OnUi(() => _s.Main.mktcount) >= 5)
                    break;
                _s.OnUi(() => MainSession.Call(_s.Main, "LoadStocksWorkSpace", index, false));
                opened.Add(index + " MW");
            }
            var before = _s.MessageCount;
            _s.OnUi(() => MainSession.Call(_s.Main, "mnuNiftyPharma_Click", null, null));
            Assert.Equal("Maximum of 5 market watches can be added at a time.", _s.MessagesFrom(before)[0]);
            Assert.Null(_s.OnUi(() => _s.Main.m_DocMan.GetDocumentByText("NiftyPharma MW")));
        }
        finally
        {
            _s.OnUi(() =>
            {
                foreach (var title in opened)
                {
                    var document = _s.Main.m_DocMan.GetDocumentByText(title);
                    if (document != null)
                        _s.Main.m_DocMan.RemoveDocument(document);
                }
            });
        }
    }

    [Fact]
    public void FindSymbolSearchesByNameAndCodeAndAddsTickedRows()
    {
        Press(Keys.Control | Keys.F);
        var find = _s.WaitForForm<FrmFindSymbol>();
        var grid = (DataGridView)MainSession.Get(find, "dgvSymbols");
        string[] Find(string exchange, int by, string text) => _s.OnUi(() =>
        {
            ((NComboBox)MainSession.Get(find, "cboSearchType")).SelectedIndex = by;
            MainSession.Call(find, exchange + "RBT_Click", null, EventArgs.Empty);
            ((Control)MainSession.Get(find, "searchtxt")).Text = text;
            MainSession.Call(find, "cmdOK_Click", null, EventArgs.Empty);
            return Column(grid, "tradingSymbol");
        });
        var before = _s.OnUi(() => Column(Default.dgvPrices, "Token"));
        try
        {
            var from = _s.MessageCount;
            Assert.Empty(Find("nse", 0, "TC"));
            Assert.StartsWith("Please enter atleast 3 letters", _s.MessagesFrom(from)[0]);
            Assert.Equal(new[] { "TCS-EQ" }, Find("nse", 0, "TCS"));
            Find("bse", 1, "532540");
            Assert.Equal(new[] { "532540" }, _s.OnUi(() => Column(grid, "symbolCode")));

            var all = Find("nfo", 0, "NIFTY");
            Assert.Contains(all, t => t.EndsWith("FUT"));
            Assert.Contains(all, t => t.EndsWith("CE"));
            Assert.Equal(new[] { "24500", "" }, _s.OnUi(() => new[] { "40001", "35001" }.Select(code => Convert.ToString(grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["symbolCode"].Value == code).Cells["strike"].Value)).ToArray()));
            _s.OnUi(() => ((CheckBox)MainSession.Get(find, "checkBoxCE")).Checked = false);
            var noCalls = _s.OnUi(() => Column(grid, "tradingSymbol"));
            Assert.Equal(all.Where(t => !t.EndsWith("CE")), noCalls);

            var future = noCalls.First(t => t.StartsWith("NIFTY") && t.EndsWith("FUT"));
            var put = noCalls.First(t => t.StartsWith("NIFTY") && t.EndsWith("PE"));
            _s.OnUi(() =>
            {
                foreach (DataGridViewRow r in grid.Rows)
                    r.Cells[" "].Value = (string)r.Cells["tradingSymbol"].Value == future || (string)r.Cells["tradingSymbol"].Value == put ? 1 : 0;
                ((NComboBox)MainSession.Get(find, "cboAddMW")).SelectedItem = "Default MW";
                MainSession.Call(find, "BtnAdd_Click", null, EventArgs.Empty);
            });
            var added = _s.OnUi(() => Column(Default.dgvPrices, "TradingSymbol"));
            Assert.Contains(future, added);
            Assert.Contains(put, added);
        }
        finally
        {
            _s.OnUi(() =>
            {
                find.Close();
                foreach (var r in Default.dgvPrices.Rows.Cast<DataGridViewRow>().Where(r => !before.Contains((string)r.Cells["Token"].Value)).ToList())
                    Default.ZenberixRemove(r.Cells["Exchange"].Value + "_" + r.Cells["Token"].Value, (string)r.Cells["Exchange"].Value);
            });
        }
    }

    [Fact]
    public void SnapQuoteShowsDepthChangesScripAndOrdersFromADepthCell()
    {
        var row = Add("NFO", "FUT", "NIFTY", "35001");
        RightClick(Default, row);
        _s.OnUi(() => MainSession.Call(Default, "ctmSnapQuote_Click", null, EventArgs.Empty));
        var quote = _s.WaitForForm<frmSnapQuote>();
        try
        {
            var bids = (DataGridView)MainSession.Get(quote, "BuySideOrderBookGridView");
            var asks = (DataGridView)MainSession.Get(quote, "SellSideOrderBookGridView");
            void Depth(double tick)
            {
                MainSession.WaitFor(() => _s.OnUi(() => bids.Rows.Count == 5 && Column(asks, "BestSellPrice").All(p => p != "")));
                _s.OnUi(() =>
                {
                    var b = Column(bids, "BestBuyPrice").Select(double.Parse).ToArray();
                    var a = Column(asks, "BestSellPrice").Select(double.Parse).ToArray();
                    for (int i = 0; i < 4; i++)
                    {
                        Assert.Equal(tick, Math.Round(b[i] - b[i + 1], 4));
                        Assert.Equal(tick, Math.Round(a[i + 1] - a[i], 4));
                    }
                    Assert.Equal(2 * tick, Math.Round(a[0] - b[0], 4));
                    Assert.All(Column(bids, "BestBuyQty").Concat(Column(asks, "BestSellQty")), q => Assert.True(int.Parse(q) > 0));
                });
            }
            Depth(0.05);
            MainSession.WaitFor(() => Text(quote, "OpnInterestLabel") != "Open Interest: 0" && Text(quote, "ltpValueLabel") != "");
            Assert.All(new[] { "openValueLabel", "highValueLabel", "lowValueLabel", "closeValueLabel" }, l => double.Parse(Text(quote, l)));

            _s.OnUi(() =>
            {
                Combo(quote, "cboExng").SelectedItem = "NSE";
                quote.cboSymbol.SelectedItem = "TCS";
                MainSession.Call(quote, "ShowBtn_Click", null, EventArgs.Empty);
            });
            Assert.Equal("SnapQuote: NSE, TCS-EQ", _s.OnUi(() => quote.Text));
            MainSession.WaitFor(() => _s.OnUi(() => Column(bids, "BestBuyPrice").All(p => p != "" && double.Parse(p) < 10000)));
            Depth(0.05);

            var price = _s.OnUi(() => (string)asks.Rows[0].Cells["BestSellPrice"].Value);
            _s.OnUi(() => MainSession.Call(asks, "OnCellClick", new DataGridViewCellEventArgs(1, 0)));
            var order = _s.WaitForForm<frmOrder>();
            Assert.Equal((price, "CNC", "LIMIT"), _s.OnUi(() => (order.txtPrice.Text, order.cboProduct.Text, order.cboOrderType.Text)));
            _s.Post(() => MainSession.Get<Button>(order, "btnSubmit").PerformClick());
            MainSession.WaitFor(() => OrdersTests.ServerOrders().Any(o => (string)o["trading_symbol"] == "TCS-EQ" && (string)o["product"] == "CNC"));
            _s.CloseForms(f => f is frmOrder);
        }
        finally
        {
            _s.OnUi(() =>
            {
                quote.Close();
                Default.ZenberixRemove("NFO_35001", "NFO");
            });
        }
    }

    [Fact]
    public void MarketIndicesShowAndUpdateTheIndexRows()
    {
        var indices = _s.OnUi(() => frmMarketIndices.Instance(_s.Main, Default));
        for (int i = 0; i < 2 && !_s.OnUi(() => indices.Visible); i++)
        {
            Press(Keys.Control | Keys.M);
            System.Threading.Thread.Sleep(1000);
        }
        string Value(string index) => _s.OnUi(() => Convert.ToString(indices.nDataGridView1.Rows.Cast<DataGridViewRow>()
            .FirstOrDefault(r => (string)r.Cells["dgv_sensexs"].Value == index)?.Cells["dgv_indexValue"].Value));
        MainSession.WaitFor(() => Value("Nifty 50") != "" && Value("SENSEX") != "");
        var first = Value("Nifty 50");
        MainSession.WaitFor(() => Value("Nifty 50") != first);
        Assert.InRange(double.Parse(Value("SENSEX")), 60000, 100000);

        // Indices the server does not tick, shown too, with feed ticks of their own: India VIX without a previous
        // close, twice; Nifty Bank's first tick below its previous close.
        var nse = frmMarketIndices.MIndex["NSE"];
        var feed = Ray.RayApi.Instance(Global.data_server, Global.feed_server).Broadcaster.MarketDataSource;
        void Tick(int token, int price, int close) => _s.OnUi(() => ((Delegate)MainSession.Get(feed, "PriceUpdateEvent")).DynamicInvoke(new Ray.FullMarketTick
            { Type = Ray.MarketDataType.MarketData, Exchange = (byte)Ray.Exchange.NSE, InstrumentToken = token, LastTradedPrice = price, ClosePrice = close }));
        try
        {
            _s.OnUi(() => nse.AddRange(new[] { "India VIX", "Nifty Bank" }));
            Tick(26017, 1450, 0);
            Tick(26017, 1480, 0);
            Assert.Equal("14.80", Value("India VIX"));
            Tick(26009, 5200000, 5250000);
            Assert.Equal(System.Drawing.Color.Tomato, _s.OnUi(() => frmMarketIndices._indices["Nifty Bank"].Cells["dgv_change"].Style.BackColor));
        }
        finally
        {
            _s.OnUi(() =>
            {
                foreach (var index in new[] { "India VIX", "Nifty Bank" })
                {
                    nse.Remove(index);
                    if (frmMarketIndices._indices.TryGetValue(index, out var row))
                        indices.nDataGridView1.Rows.Remove(row);
                    frmMarketIndices._indices.Remove(index);
                    Global.MIndexL.Remove(index);
                }
            });
        }
    }

    [Fact]
    public void ScriptPropertiesShowTheServersScripInfo()
    {
        var row = Add("NSE", "EQ", "RELIANCE", "2885");
        try
        {
            _s.OnUi(() => MainSession.Call(Default, "ctmScripProperty_Click", null, EventArgs.Empty));
            var form = _s.WaitForForm<frmScriptProperties>();
            var grid = (DataGridView)MainSession.Get(form, "scriptPropertynGridView");
            MainSession.WaitFor(() => _s.OnUi(() => grid.Rows.Count > 0));
            var values = _s.OnUi(() => grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["scriptProperty"].Value, r => Convert.ToString(r.Cells["propertyValue"].Value)));
            Assert.Equal(("RELIANCE-EQ", "EQUITY", "1", 0.05m, 2360m, 3540m), (values["Symbol"], values["Instrument"], values["Board lot qty"],
                decimal.Parse(values["Tick size"]), decimal.Parse(values["Lower circuit limit"]), decimal.Parse(values["Higher circuit limit"])));
            _s.OnUi(() => form.Close());
        }
        finally
        {
            _s.OnUi(() => Default.ZenberixRemove("NSE_2885", "NSE"));
        }
    }

    [Fact]
    public void ScreenersListWhatTheServerRanksAndActOnKeyDownOnly()
    {
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuScreeners_Click", null, null));
        var screeners = _s.OnUi(() => ctlScreeners.GetInstance(_s.Main, Default));
        var grid = screeners.ScreenersDataGridView;
        string[] Rows(string column) => _s.OnUi(() => Column(grid, column));
        MainSession.WaitFor(() => Rows("dgvSymbol").Length > 0);
        var change = Rows("dgvDaysPerChange").Select(double.Parse).ToArray();
        Assert.All(change, c => Assert.True(c >= 0)); // a gain below 0.005% shows as 0
        Assert.Equal(change.OrderByDescending(c => c), change);

        var it = new[] { "TCS-EQ", "INFY-EQ", "WIPRO-EQ", "HCLTECH-EQ" };
        _s.OnUi(() => ((NComboBox)MainSession.Get(screeners, "cboPredefinedIndex")).SelectedItem = "NIFTY_IT");
        MainSession.WaitFor(() => Rows("dgvSymbol").All(it.Contains));
        _s.OnUi(() => ((NComboBox)MainSession.Get(screeners, "cboGainerLoser")).SelectedItem = "Volume Shockers");
        MainSession.WaitFor(() => _s.OnUi(() => ((DataGridViewColumn)MainSession.Get(screeners, "dgvDaysChange")).HeaderText) == "3 Days Change");
        Assert.Equal(it.OrderBy(x => x), Rows("dgvSymbol").OrderBy(x => x));

        int Quotes() => _s.OnUi(() => Application.OpenForms.OfType<frmSnapQuote>().Count());
        var before = Quotes();
        _s.OnUi(() =>
        {
            grid.Rows[0].Selected = true;
            foreach (var message in new[] { 0x0101, 0x0100 }) // WM_KEYUP, then WM_KEYDOWN
            {
                var m = Message.Create(screeners.Handle, message, (IntPtr)Keys.F6, IntPtr.Zero);
                MainSession.Call(screeners, "ProcessKeyPreview", m);
                Assert.Equal(message == 0x0100 ? before + 1 : before, Application.OpenForms.OfType<frmSnapQuote>().Count());
            }
            foreach (var form in Application.OpenForms.OfType<frmSnapQuote>().ToList())
                form.Close();
        });
    }
}
