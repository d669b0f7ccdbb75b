/*
 * Alerts and analysis: basic alerts and the alert manager, the generated alerts log, the alert and back
 * test panels, the scanner, expert advisors, the consensus report, pattern recognition, the neural network and the
 * genetic optimiser. The script-engine stand-in evaluates no script, so scripts raise no signals of their own.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ClosedXML.Excel;
using GALNOTIA;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using GALNOTIA.User_Controls;
using Newtonsoft.Json.Linq;
using Ray;
using Xunit;

[Collection("Main")]
public class AlertsTests
{
    private static ctlChart _chart;
    private readonly MainSession _s;
    private RayApi Api => RayApi.Instance(Global.data_server, Global.feed_server);

    public AlertsTests(MainSession session)
    {
        _s = session;
        Global.ServerPort = session.Server.HistoryPort;
    }

    /// <summary>Adds a scrip to the default market watch, selects its row and waits for its last price.</summary>
    private ctlData Select(string symbol)
    {
        var data = _s.SelectInDefaultWatch("NSE", symbol);
        MainSession.WaitFor(() => _s.OnUi(() => double.TryParse(data.GetSelectedLTPFromGrid(), out var p) && p > 0), 20);
        return data;
    }

    /// <summary>Basic Alert from the market watch's menu: condition (index), value, after expiry, then Create.</summary>
    private void CreateAlert(ctlData data, int condition, string value, string afterExpiry = "DELETE", string frequency = "ONCE")
    {
        _s.OnUi(() => data.ctmBasicAlert_Click(null, EventArgs.Empty));
        var symbol = _s.OnUi(() => data.GetSelectedTrdSymbolFromGrid());
        var form = _s.WaitForForm<frmBasicAlert>(f => f.Text == "Basic Alert" && f.ContractData.StrTrdSymbol == symbol);
        _s.OnUi(() =>
        {
            MainSession.Get<ComboBox>(form, "_condition").SelectedIndex = condition;
            MainSession.Get<TextBox>(form, "_value1").Text = value;
            MainSession.Get<ComboBox>(form, "_afterExpiry").SelectedItem = afterExpiry;
            MainSession.Get<ComboBox>(form, "_frequency").SelectedItem = frequency;
            form.btnCreate.PerformClick();
        });
    }

    private async Task<JArray> Alerts() => (JArray)JObject.Parse(await Api.AlertManagerAsync())["data"];

    private JToken WaitForAlert(Func<JToken, bool> match)
    {
        JToken a = null;
        MainSession.WaitFor(() => (a = Alerts().Result.FirstOrDefault(match)) != null, 20);
        return a;
    }

    private string[] Rows(DataGridView g, params string[] columns) => _s.OnUi(() =>
        g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", columns.Select(c => r.Cells[c].Value))).ToArray());

    /// <summary>Selects a row and clicks in one UI call: a refresh of the grid in between would reset the selection.</summary>
    private void SelectRow(DataGridView g, Func<DataGridViewRow, bool> match, object target = null, string click = null) => _s.OnUi(() =>
    {
        g.ClearSelection();
        g.Rows.Cast<DataGridViewRow>().First(match).Selected = true;
        if (click != null)
            MainSession.Call(target, click, null, EventArgs.Empty);
    });

    private T Panel<T>(string menu) where T : Control
    {
        _s.OnUi(() => MainSession.Call(_s.Main, menu, null, null));
        return _s.OnUi(() => _s.Main.m_DocMan.Documents.Select(d => d.Client).OfType<T>().Last());
    }

    /// <summary>A minute chart of INFY-EQ opened with New Chart, made the active chart (shared by the tests).</summary>
    private ctlChart Chart()
    {
        if (_chart != null)
        {
            _s.OnUi(() => _s.Main.m_ActiveChart = _chart);
            return _chart;
        }
        var chart = _s.NewChart("INFY-EQ");
        MainSession.WaitFor(() => _s.OnUi(() => chart.StockChartX1.RecordCount) > 50, 40);
        _s.OnUi(() => _s.Main.m_ActiveChart = chart);
        return _chart = chart;
    }

    [Fact]
    public async Task BasicAlertIsCreatedListedPausedEditedAndDeleted()
    {
        var data = Select("SBIN-EQ");
        CreateAlert(data, 0, "5000");
        var first = WaitForAlert(a => (string)a["trading_symbol"] == "SBIN-EQ");
        CreateAlert(data, 1, "100");
        var second = WaitForAlert(a => (string)a["trading_symbol"] == "SBIN-EQ" && (string)a["condition_type"] == "BELOW");
        Assert.Equal(new[] { 5000m }, first["user_set_values"].ToObject<decimal[]>());
        Assert.Equal("running", (string)first["status"]);

        _s.OnUi(() => MainSession.Call(_s.Main, "mnuAlertManager_Click", null, null));
        var manager = _s.Main.ctlAlertManager;
        var grid = MainSession.Get<DataGridView>(manager, "AlertDataGridView");
        string id = (string)first["id"], tomorrow = DateTime.Now.AddDays(1).ToString("dd/MM/yyyy");
        MainSession.WaitFor(() => Rows(grid, "dgvAlertID").Contains((string)second["id"]));
        Assert.Contains(Rows(grid, "dgvSymbol", "dgvAlert", "dgvFrequency", "dgvStatus", "dgvExchange", "dgvExpiry"),
            r => r.StartsWith($"SBIN-EQ|{id}:  LTP above 5000|1mn(s)|RUNNING|NSE|{tomorrow}"));

        SelectRow(grid, r => (string)r.Cells["dgvAlertID"].Value == id, manager, "btnPause_Click");
        MainSession.WaitFor(() => Rows(grid, "dgvAlertID", "dgvStatus").Contains(id + "|PAUSED"));
        Assert.Equal("paused", (string)(await Alerts()).First(a => (string)a["id"] == id)["status"]);

        SelectRow(grid, r => (string)r.Cells["dgvAlertID"].Value == id, manager, "btnEdit_Click");
        var edit = _s.WaitForForm<frmBasicAlert>(f => f.Text == "Modify Basic Alert");
        Assert.Equal("5000", _s.OnUi(() => MainSession.Get<TextBox>(edit, "_value1").Text));
        _s.OnUi(() => { MainSession.Get<TextBox>(edit, "_value1").Text = "5500"; edit.btnCreate.PerformClick(); });
        var edited = WaitForAlert(a => (string)a["id"] == id && (decimal)a["user_set_values"][0] == 5500);
        Assert.Equal("paused", (string)edited["status"]);

        SelectRow(grid, r => (string)r.Cells["dgvAlertID"].Value == (string)second["id"], manager, "btnDelete_Click");
        MainSession.WaitFor(() => !Rows(grid, "dgvAlertID").Contains((string)second["id"]));
        _s.OnUi(() => MainSession.Call(manager, "btnDeleteAll_Click", null, EventArgs.Empty));
        MainSession.WaitFor(() => Rows(grid, "dgvAlertID").Length == 0);
        Assert.Empty(await Alerts());
    }

    [Fact]
    public void FiredAlertIsLoggedAndItsTradeButtonOpensTheOrder()
    {
        var data = Select("TCS-EQ");
        var log = _s.OnUi(() => ctlAlertsLog.GetInstance(_s.Main, data));
        int before = _s.OnUi(() => log.nAlertsLogDgv.Rows.Count);
        CreateAlert(data, 0, "100");
        MainSession.WaitFor(() => _s.OnUi(() => log.nAlertsLogDgv.Rows.Count) > before, 20);
        Assert.Matches(@"^Basic Alert id:\d+\|TCS-EQ LTP above 100\|NSE\|TCS-EQ\|LIMIT\|MIS\|1\|100\|BUY$",
            Rows(log.nAlertsLogDgv, "sourceComponent", "strategyName", "Exchange", "Symbol", "OrderType", "ProductType", "quantity", "price", "Trade")[0]);
        Assert.DoesNotContain(Alerts().Result, a => (string)a["trading_symbol"] == "TCS-EQ");

        _s.OnUi(() => _s.Main.OnAlertGenerated(new AlertDetails
        {
            SourceComponent = "Expert Advisor", AlertName = "Momentum_TCS", TradingSymbol = "TCS-EQ", Exchange = "NSE", OrderSide = "SELL",
            OrderType = "LIMIT", Price = 3800, TriggerPrice = 3790.5, Quantity = 5, ProductType = "MIS", Validity = "DAY"
        }));
        // Other alerts of the session may fire meanwhile: rows are found by what they hold.
        MainSession.WaitFor(() => Rows(log.nAlertsLogDgv, "AlertName").Contains("Momentum_TCS"));
        Assert.Contains("Expert Advisor|Momentum|3790.50|SELL", Rows(log.nAlertsLogDgv, "sourceComponent", "strategyName", "TriggerPrice", "Trade"));

        int basic = Array.FindIndex(Rows(log.nAlertsLogDgv, "strategyName"), r => r == "TCS-EQ LTP above 100");
        _s.OnUi(() => MainSession.Call(log, "nAlertsLogDgv_CellClick", log.nAlertsLogDgv, new DataGridViewCellEventArgs(10, basic)));
        var order = _s.WaitForForm<frmOrder>();
        Assert.Equal("NSE TCS LIMIT MIS 1 100 True", _s.OnUi(() => string.Join(" ", new[] { "cboExng", "cboSymbol", "cboOrderType", "cboProduct", "txtQty", "txtPrice" }
            .Select(n => MainSession.Get<Control>(order, n).Text)) + " " + MainSession.Get<RadioButton>(order, "rboBuy").Checked));
        _s.OnUi(() => order.Close());

        var xlsx = Path.Combine(Path.GetTempPath(), "galnotia-alerts.xlsx");
        File.Delete(xlsx);
        _s.Post(() => MainSession.Get<Nevron.UI.WinForm.Controls.NCommand>(log, "nCmdWriteToExcel").PerformClick());
        _s.AnswerFileDialog(xlsx);
        MainSession.WaitFor(() => File.Exists(xlsx));
        MainSession.WaitFor(() => { try { using (new XLWorkbook(xlsx)) return true; } catch (IOException) { return false; } });
        using (var book = new XLWorkbook(xlsx))
        {
            Assert.Equal("Source Component", book.Worksheet(1).Cell(1, 2).GetString());
            Assert.Contains("Momentum_TCS", book.Worksheet(1).Column(14).CellsUsed().Select(c => c.GetString()));
        }

        SelectRow(log.nAlertsLogDgv, r => (string)r.Cells["AlertName"].Value == "Momentum_TCS");
        _s.OnUi(() => MainSession.Get<Nevron.UI.WinForm.Controls.NCommand>(log, "nCmdDelete").PerformClick());
        Assert.DoesNotContain("Momentum_TCS", Rows(log.nAlertsLogDgv, "AlertName"));
    }

    [Fact]
    public async Task AlertRulesAndReplies()
    {
        var data = Select("ITC-EQ");
        int boxes = _s.MessageCount;
        _s.OnUi(() => data.ctmBasicAlert_Click(null, EventArgs.Empty));
        var form = _s.WaitForForm<frmBasicAlert>(f => f.Text == "Basic Alert");
        // One at a time: while a message box is open the form is disabled and a click on it does nothing.
        _s.Post(() => { MainSession.Get<TextBox>(form, "_value1").Text = "0"; form.btnCreate.PerformClick(); });
        MainSession.WaitFor(() => _s.MessageCount > boxes && _s.OnUi(() => form.Enabled));
        _s.Post(() => { MainSession.Get<ComboBox>(form, "_condition").SelectedIndex = 5; MainSession.Get<TextBox>(form, "_value1").Text = "400"; MainSession.Get<TextBox>(form, "_value2").Text = "390"; form.btnCreate.PerformClick(); });
        MainSession.WaitFor(() => _s.MessageCount >= boxes + 2);
        Assert.Equal(new[] { "Enter a price above zero.", "Enter a price range: the upper value must be above the value." }, _s.MessagesFrom(boxes));
        // Cancel closes the form (shown modeless) and creates no alert.
        _s.OnUi(() => ((Button)form.CancelButton).PerformClick());
        Assert.True(_s.OnUi(() => form.IsDisposed));
        Assert.DoesNotContain(await Alerts(), a => (string)a["trading_symbol"] == "ITC-EQ");

        // One call at a time: each reply is shown in the status bar in turn.
        foreach (var (call, message) in new (Func<Task<string>>, string)[]
        {
            (() => Api.CreateAlert("NSE", "SIDEWAYS", 1, "ONCE", "1660", "DELETE", "m", new[] { 400m }, "60", "NUSER", null, null, "ITC-EQ", false), "Unknown condition SIDEWAYS"),
            (() => Api.CreateAlert("NSE", "COMES_INTO_EFFECT", 1, "ONCE", "1660", "DELETE", "m", new[] { 400m }, "60", "NUSER", null, null, "ITC-EQ", false), "user_set_values misses a value"),
            (() => Api.PauseAlert("999", "paused"), "Alert not found"),
            (() => Api.DeleteAlert("999"), "Alert not found"),
        })
        {
            var reply = JObject.Parse(await call());
            Assert.Equal("error", (string)reply["status"]);
            Assert.Equal(message, (string)reply["message"]);
            MainSession.WaitFor(() => _s.OnUi(() => _s.Main.nStatusBarPanel1.Text) == message);
        }

        // Fired: a ONCE alert kept after expiry is paused; an alert of another frequency keeps running.
        CreateAlert(data, 0, "100", "PAUSE");
        CreateAlert(data, 1, "100000", "PAUSE", "EVERY_TIME");
        var paused = WaitForAlert(a => (string)a["condition_type"] == "ABOVE" && (string)a["status"] == "paused");
        var running = (await Alerts()).Single(a => (string)a["condition_type"] == "BELOW");
        Assert.Equal("running", (string)running["status"]);
        var log = _s.OnUi(() => ctlAlertsLog.GetInstance(_s.Main, data));
        MainSession.WaitFor(() => Rows(log.nAlertsLogDgv, "sourceComponent").Contains("Basic Alert id:" + running["id"]));
        Assert.Contains("Basic Alert id:" + paused["id"], Rows(log.nAlertsLogDgv, "sourceComponent"));
        await Api.DeleteAlertALL();
    }

    [Fact]
    public void AlertAndBacktestPanelsUseTheSelectedSymbol()
    {
        void Pick(string exchange, string symbol)
        {
            var f = _s.WaitForForm<frmSymbolSelectionAlertsBacktest>();
            _s.OnUi(() =>
            {
                f.cboExng.SelectedItem = exchange;
                f.cboSymbol.SelectedItem = symbol;
                f.AddBtn.PerformClick();
            });
        }
        var alert = Panel<ctlAlert>("mnuAlert_Click");
        _s.Post(() => alert.btnAlertSelectSymbol.PerformClick());
        Pick("NSE", "INFY");
        Assert.Equal("NSE INFY-EQ MIS,CNC", _s.OnUi(() => alert.ExchangeTextBox.Text + " " + alert.txtSymbol.Text + " " + string.Join(",", alert.ProdTypeCb.Items.Cast<object>())));
        var start = MainSession.Get<Button>(alert, "_start");
        _s.OnUi(() => { MainSession.Get<TextBox>(alert, "_script").Text = "CLOSE > REF(CLOSE, 1)"; start.PerformClick(); });
        Assert.Equal("Stop", _s.OnUi(() => start.Text));
        Assert.Equal("Alert  running on INFY-EQ", _s.OnUi(() => _s.Main.nStatusBarPanel1.Text));
        _s.OnUi(() => start.PerformClick());
        Assert.Equal("Start", _s.OnUi(() => start.Text));

        var test = Panel<ctlBacktest>("mnuBackTest_Click");
        _s.Post(() => test.btnSymbolBackTestAdd.PerformClick());
        Pick("NSE", "TCS");
        _s.OnUi(() => { MainSession.Get<TextBox>(test, "_buyScript").Text = "CLOSE > 0"; MainSession.Call(test, "RunBacktest"); });
        Assert.Matches(@"^NSE TCS-EQ \d+ bars, 0 trades, net profit 0.00%, max drawdown 0.00%$",
            _s.OnUi(() => test.txtExchange.Text + " " + test.txtSymbol.Text + " " + MainSession.Get<Label>(test, "_summary").Text));
    }

    [Fact]
    public void ScannerScansThePickedSymbols()
    {
        var scanner = Panel<ctlScanner>("mnuScanner_Click");
        var symbols = _s.OnUi(() => scanner.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First());
        frmScannerFindSymbol Open()
        {
            _s.Post(() => symbols.PerformClick());
            return _s.WaitForForm<frmScannerFindSymbol>();
        }
        var find = Open();
        _s.OnUi(() =>
        {
            MainSession.Get<ComboBox>(find, "cboExng").SelectedItem = "NSE";
            foreach (var n in new[] { "INFY", "TCS" })
            {
                MainSession.Get<ComboBox>(find, "cboSymbol").SelectedItem = n;
                MainSession.Call(find, "AddBtn_Click", null, EventArgs.Empty);
            }
            MainSession.Call(find, "nBtnOk_Click", null, EventArgs.Empty);
        });
        Assert.Equal(new[] { "NSE_1594", "NSE_11536" }, _s.OnUi(() => scanner.TokenSymbols.ToArray()));
        // A removal undone with Cancel leaves the picked symbols as they were.
        find = Open();
        _s.OnUi(() =>
        {
            MainSession.Call(find, "RemoveBtn_Click", null, EventArgs.Empty);
            MainSession.Call(find, "nBtnCancel_Click", null, EventArgs.Empty);
        });
        MainSession.WaitFor(() => _s.OnUi(() => find.IsDisposed)); // the button's handler goes on after the dialog
        Assert.Equal(new[] { "NSE_1594", "NSE_11536" }, _s.OnUi(() => scanner.TokenSymbols.ToArray()));
        _s.OnUi(() => { MainSession.Get<TextBox>(scanner, "_script").Text = "CLOSE > 0"; MainSession.Call(scanner, "Scan"); });
        Assert.Equal("0 of 2 symbols match", _s.OnUi(() => MainSession.Get<Label>(scanner, "_status").Text));
    }

    [Fact]
    public void ExpertAdvisorIsSavedListedEditedAppliedAndDeleted()
    {
        frmMain.LicenseKey = GALNOTIA.Properties.Settings.Default.Username; // as CheckLicense sets it
        foreach (var (name, pub) in new[] { ("Momentum", false), ("Shared", true) })
        {
            _s.Post(() => MainSession.Call(_s.Main, "mnuManageExpertAdvisors_Click", null, null));
            var create = _s.WaitForForm<frmEditExpertAdvisor>();
            _s.OnUi(() =>
            {
                MainSession.Get<TextBox>(create, "_name").Text = name;
                MainSession.Get<TextBox>(create, "_buy").Text = "CLOSE > REF(CLOSE, 1)";
                MainSession.Get<CheckBox>(create, "_public").Checked = pub;
                create.Controls.OfType<Button>().Single().PerformClick();
            });
        }
        // Saved, then listed again from the web service, where the public one is licensed "Public".
        MainSession.WaitFor(() => _s.OnUi(() => _s.Main.m_ExpertAdvisors?.Count == 2 && _s.Main.m_ExpertAdvisors["Shared"].License == "Public"));

        _s.Post(() => MainSession.Call(_s.Main, "mnuCreateExpertAdvisor_Click", null, null));
        var list = _s.WaitForForm<frmExpertAdvisors>(f => f.Text == "Edit Expert Advisors");
        var buttons = _s.OnUi(() => MainSession.Get<FlowLayoutPanel>(list, "_edit").Controls.OfType<Button>().ToArray());
        _s.OnUi(() => MainSession.Get<CheckedListBox>(list, "_list").SelectedItem = "Momentum");
        _s.Post(() => buttons[0].PerformClick());
        var edit = _s.WaitForForm<frmEditExpertAdvisor>();
        Assert.Equal("CLOSE > REF(CLOSE, 1)", _s.OnUi(() => MainSession.Get<TextBox>(edit, "_buy").Text));
        _s.OnUi(() => { MainSession.Get<TextBox>(edit, "_sell").Text = "CLOSE < REF(CLOSE, 1)"; edit.Controls.OfType<Button>().Single().PerformClick(); });
        _s.OnUi(() => list.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
        MainSession.WaitFor(() => _s.OnUi(() => !_s.Main.m_ExpertAdvisors["Momentum"].Loaded));
        Assert.Equal("CLOSE < REF(CLOSE, 1)", frmExpertAdvisors.LoadScripts(_s.OnUi(() => _s.Main.m_ExpertAdvisors["Momentum"])).SellScript);

        var chart = Chart();
        _s.Post(() => MainSession.Call(_s.Main, "mnuApplyExpertAdvisor_Click", null, null));
        var apply = _s.WaitForForm<frmExpertAdvisors>(f => f.Text == "Apply Expert Advisors");
        _s.OnUi(() =>
        {
            MainSession.Get<CheckedListBox>(apply, "_list").SetItemChecked(0, true);
            apply.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
        });
        Assert.Equal(new[] { "Momentum" }, _s.OnUi(() => chart._expertAdvisors.Select(x => x.Name).ToArray()));

        _s.Answer = DialogResult.Yes;
        _s.Post(() => MainSession.Call(_s.Main, "mnuCreateExpertAdvisor_Click", null, null));
        list = _s.WaitForForm<frmExpertAdvisors>(f => f.Text == "Edit Expert Advisors");
        buttons = _s.OnUi(() => MainSession.Get<FlowLayoutPanel>(list, "_edit").Controls.OfType<Button>().ToArray());
        _s.OnUi(() => MainSession.Get<CheckedListBox>(list, "_list").SelectedItem = "Momentum");
        _s.Post(() => buttons[1].PerformClick());
        MainSession.WaitFor(() => !_s.OnUi(() => MainSession.Get<CheckedListBox>(list, "_list").Items.Contains("Momentum")));
        _s.Answer = DialogResult.OK;
        _s.OnUi(() => list.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick());
        MainSession.WaitFor(() => _s.OnUi(() => !_s.Main.m_ExpertAdvisors.ContainsKey("Momentum")));
    }

    [Fact]
    public void ConsensusReportRanksTheAdvisorsSignals()
    {
        var chart = Chart();
        var report = new ConsensusReport();
        foreach (var name in new[] { "Up", "Mixed", "Leaning", "Quiet" })
            report.AddExpertAdvisor(new ExpertAdvisor(name, "", "CLOSE > 0", "CLOSE < 0", "", "", false) { Loaded = true });
        // The signals the engine would raise on the last bar: Up buys twice, Mixed buys and sells, Leaning buys three
        // times and sells once (1 - 1/3), Quiet is silent.
        var signals = new[] { new[] { "Buy", "Buy" }, new[] { "Buy", "Sell" }, new[] { "Buy", "Buy", "Sell", "Buy" }, new string[0] };
        report.ProgressCallback = (object sender, int total, int done, ref bool stop) =>
        {
            foreach (var side in signals[done - 1])
            {
                var alert = MainSession.Get<TradeScriptLib.Alert>(report, side == "Buy" ? "_buyAlert" : "_sellAlert");
                ((Delegate)MainSession.Get(alert, "OnAlert")).DynamicInvoke("INFY-EQ", alert.AlertName);
            }
        };
        var result = _s.OnUi(() => report.RunConsensusReport(chart, 20));
        Assert.Equal((1 + 0 + 2.0 / 3) / 3, result.Ranking, 2);
        Assert.Equal(8, report.ResultCount);
        Assert.Contains("'Up' expert advisor generated 2 bullish signals and 0 bearish signals within the previous 20 bars", result.Report);
        Assert.DoesNotContain("Quiet", result.Report);

        _s.OnUi(() =>
        {
            _s.Main.m_ExpertAdvisors = new System.Collections.Generic.Dictionary<string, ExpertAdvisor> { { "Up", new ExpertAdvisor("Up", "", "CLOSE > 0", "", "", "", false) { Loaded = true } } };
            _s.Main._expertAdvisorLoaded = true;
        });
        _s.OnUi(() => _s.Main.m_DocMan.ActiveDocument = chart.document);
        _s.Post(() => MainSession.Get<Nevron.UI.WinForm.Controls.NCommand>(_s.Main, "mnuConsensusReport").PerformClick());
        var shown = _s.WaitForForm<Form>(f => f.Text.StartsWith("Consensus Report: INFY-EQ"));
        Assert.Equal("Consensus Report: INFY-EQ (ranking 0.00)", _s.OnUi(() => shown.Text));
        Assert.StartsWith("The selected expert advisors generated no signals", _s.OnUi(() => shown.Controls.OfType<RichTextBox>().Single().Text));
        _s.OnUi(() => shown.Close());
    }

    [Fact]
    public void PatternRecognitionAndNeuralNetworkRunOnTheActiveChart()
    {
        var chart = Chart();
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuPatternRecognition_Click", null, null));
        var marks = _s.OnUi(() => chart.StockChartX1.Objects.Count(o => o.Key.StartsWith("Pattern")));
        Assert.True(marks > 0);
        Assert.Equal(marks + " candle patterns found on INFY-EQ.", _s.OnUi(() => _s.Main.nStatusBarPanel1.Text));
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuPatternRecognition_Click", null, null));
        Assert.Equal(0, _s.OnUi(() => chart.StockChartX1.Objects.Count(o => o.Key.StartsWith("Pattern"))));

        _s.Post(() => MainSession.Call(_s.Main, "mnuNN_Click", null, null));
        var nn = _s.WaitForForm<frmNN>();
        _s.OnUi(() => nn.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().Single().PerformClick());
        var log = _s.OnUi(() => MainSession.Get<TextBox>(nn, "_log").Text);
        _s.OnUi(() => nn.Close());
        Assert.Matches(@"^Training on \d+ samples of INFY-EQ\r?\n(Epoch \d+: RMSE 0\.\d{4}\r?\n){10}Hit rate on \d+ held-out bars: [\d.]+%\r?\nNext bar: (up|down) \(0\.\d\d\)\r?\n$", log);
    }

    [Fact]
    public void GeneticOptimiserEvolvesTradingSystems()
    {
        Select("INFY-EQ");
        _s.OnUi(() => MainSession.Get<Nevron.UI.WinForm.Controls.NCommand>(_s.Main, "mnuGeneticAlgorithm").PerformClick());
        var ga = _s.OnUi(() => _s.Main.m_DocMan.Documents.Select(d => d.Client).OfType<ctlGeneticProgramming>().Single());
        _s.OnUi(() => MainSession.Get<TextBox>(ga, "_symbol").Text = "INFY-EQ");
        var start = _s.OnUi(() => ga.Controls.OfType<FlowLayoutPanel>().Single().Controls.OfType<Button>().First());
        _s.Post(() => start.PerformClick());
        var create = _s.WaitForForm<frmCreateGA>(null, 60);
        _s.OnUi(() => create.AcceptButton.PerformClick());
        MainSession.WaitFor(() => ga.errorGraph1.Values.Count > 60, 60);
        ga.Stop = true;
        var best = _s.OnUi(() => ga.errorGraph1.Values.Select(v => v.Min()).ToArray());
        // Fittest first, ten at most; the best error never worsens (no script signals: no trades, error 1).
        Assert.All(_s.OnUi(() => ga.errorGraph1.Values.ToArray()), v => Assert.InRange(v.Count, 1, 10));
        Assert.Equal(best.OrderByDescending(x => x), best);
        Assert.Matches(@"^Best system\r?\nBuy: (OPEN|HIGH|LOW|CLOSE) (<|>|=|<>|>=|<=) [A-Z]+\((OPEN|HIGH|LOW|CLOSE), \d+\) \r?\nSell: ", _s.OnUi(() => ga.karyogram1.Text));
    }
}
