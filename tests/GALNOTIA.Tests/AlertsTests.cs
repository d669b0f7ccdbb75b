/*
 * Issue 8, alerts and analysis: basic alerts, alert manager, generated alerts log, alert/back test panels,
 * scanner, expert advisors, consensus report, neural network, genetic optimiser.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA;
using GALNOTIA.Forms;
using GALNOTIA.User_Controls;
using Xunit;
using Xunit.Abstractions;

[Collection("Main")]
public class AlertsTests
{
    private readonly MainSession _s;
    private readonly ITestOutputHelper _o;

    public AlertsTests(MainSession session, ITestOutputHelper o)
    {
        _s = session;
        _o = o;
        Global.ServerPort = session.Server.HistoryPort;
    }

    private ctlData Select(string exchange, string symbol) => _s.OnUi(() =>
    {
        var data = _s.Main._ddfUserMktWtchDictionary["Default"];
        data.cboExng.Text = exchange;
        ((ComboBox)MainSession.Get(data, "cboTrdSymbol")).Text = symbol;
        MainSession.Call(data, "cmdAdd_Click", null, EventArgs.Empty);
        var row = data.dgvPrices.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["TradingSymbol"].Value == symbol);
        data.dgvPrices.ClearSelection();
        row.Selected = true;
        return data;
    });

    private string Dump(DataGridView g) => _s.OnUi(() => string.Join("\n", g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));

    /// <summary>Picks exchange and trading symbol in a symbol selection dialog (the combo cascade) and adds it.</summary>
    private void Pick(frmSymbolSelectionAlertsBacktest f, string exchange, string symbol, string trd) => _s.OnUi(() =>
    {
        f.cboExng.SelectedItem = exchange;
        f.cboSymbol.SelectedItem = symbol;
        _o.WriteLine("pick " + f.cboNormOrSpread.Text + " " + f.cboInstName.Text + " " + f.cboSymbol.Text + " " + f.cboTrdSymbol.Text + " items " + f.cboTrdSymbol.Items.Count);
        f.cboTrdSymbol.SelectedItem = trd;
        f.AddBtn.PerformClick();
    });

    [Fact]
    public void Explore4()
    {
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuAlert_Click", null, null));
        var alert = _s.OnUi(() => _s.Main.m_DocMan.Documents.Select(d => d.Client).OfType<GALNOTIA.DataFeed.ctlAlert>().First());
        _s.Post(() => alert.btnAlertSelectSymbol.PerformClick());
        Pick(_s.WaitForForm<frmSymbolSelectionAlertsBacktest>(), "NSE", "INFY", "INFY-EQ");
        _o.WriteLine(_s.OnUi(() => alert.ExchangeTextBox.Text + " " + alert.txtSymbol.Text + " " + string.Join(",", alert.ProdTypeCb.Items.Cast<object>())));
        _s.OnUi(() => { ((TextBox)MainSession.Get(alert, "_script")).Text = "CLOSE > REF(CLOSE, 1)"; ((Button)MainSession.Get(alert, "_start")).PerformClick(); });
        _o.WriteLine(_s.OnUi(() => ((Button)MainSession.Get(alert, "_start")).Text + " " + _s.Main.nStatusBarPanel1.Text));

        _s.OnUi(() => MainSession.Call(_s.Main, "mnuBackTest_Click", null, null));
        var bt = _s.OnUi(() => _s.Main.m_DocMan.Documents.Select(d => d.Client).OfType<GALNOTIA.DataFeed.ctlBacktest>().First());
        _s.Post(() => bt.btnSymbolBackTestAdd.PerformClick());
        Pick(_s.WaitForForm<frmSymbolSelectionAlertsBacktest>(), "NSE", "TCS", "TCS-EQ");
        _s.OnUi(() => { ((TextBox)MainSession.Get(bt, "_buyScript")).Text = "CLOSE > 0"; MainSession.Call(bt, "RunBacktest"); });
        _o.WriteLine(_s.OnUi(() => bt.txtExchange.Text + " " + bt.txtSymbol.Text + " " + ((Label)MainSession.Get(bt, "_summary")).Text));

        _s.OnUi(() => MainSession.Call(_s.Main, "mnuScanner_Click", null, null));
        var sc = _s.OnUi(() => _s.Main.m_DocMan.Documents.Select(d => d.Client).OfType<ctlScanner>().First());
        var btn = _s.OnUi(() => sc.Controls.OfType<FlowLayoutPanel>().First().Controls.OfType<Button>().First());
        _s.Post(() => btn.PerformClick());
        var fs = _s.WaitForForm<frmScannerFindSymbol>();
        _s.OnUi(() =>
        {
            var exng = (ComboBox)MainSession.Get(fs, "cboExng");
            exng.SelectedItem = "NSE";
            var sym = (ComboBox)MainSession.Get(fs, "cboSymbol");
            foreach (var n in new[] { "INFY", "TCS" }) { sym.SelectedItem = n; MainSession.Call(fs, "AddBtn_Click", null, EventArgs.Empty); }
            MainSession.Call(fs, "nBtnOk_Click", null, EventArgs.Empty);
        });
        System.Threading.Thread.Sleep(500);
        _o.WriteLine(_s.OnUi(() => string.Join(",", sc.TokenSymbols)));
        _s.OnUi(() => { ((TextBox)MainSession.Get(sc, "_script")).Text = "CLOSE > 0"; MainSession.Call(sc, "Scan"); });
        _o.WriteLine(_s.OnUi(() => ((Label)MainSession.Get(sc, "_status")).Text) + "\n" + Dump(sc.grdResults));
        foreach (var m in _s.Messages) _o.WriteLine("msg " + m);
        foreach (var m in _s.Errors) _o.WriteLine("err " + m);
    }

    [Fact]
    public void Explore3()
    {
        var data = Select("NSE", "SBIN-EQ");
        MainSession.WaitFor(() => _s.OnUi(() => double.TryParse(data.GetSelectedLTPFromGrid(), out var p) && p > 0), 20);
        foreach (var v in new[] { "5000", "6000" })
        {
            _s.OnUi(() => data.ctmBasicAlert_Click(null, EventArgs.Empty));
            var form = _s.WaitForForm<frmBasicAlert>(f => f.Text == "Basic Alert");
            _s.OnUi(() => { ((TextBox)MainSession.Get(form, "_value1")).Text = v; form.btnCreate.PerformClick(); });
            System.Threading.Thread.Sleep(1500);
        }
        var mgr = _s.OnUi(() => ctlAlertManager.GetInstance(_s.Main, data));
        var grid = (DataGridView)MainSession.Get(mgr, "AlertDataGridView");
        MainSession.WaitFor(() => _s.OnUi(() => grid.Rows.Count) >= 2, 20);
        _o.WriteLine(Dump(grid));
        _s.OnUi(() => { grid.ClearSelection(); grid.Rows[0].Selected = true; MainSession.Call(mgr, "btnPause_Click", null, EventArgs.Empty); });
        System.Threading.Thread.Sleep(1500);
        _o.WriteLine("paused\n" + Dump(grid));
        _s.OnUi(() => { grid.ClearSelection(); grid.Rows[0].Selected = true; MainSession.Call(mgr, "btnEdit_Click", null, EventArgs.Empty); });
        var edit = _s.WaitForForm<frmBasicAlert>(f => f.Text == "Modify Basic Alert");
        _o.WriteLine(_s.OnUi(() => ((TextBox)MainSession.Get(edit, "_value1")).Text + " " + ((Control)MainSession.Get(edit, "_message")).Text));
        _s.OnUi(() => { ((TextBox)MainSession.Get(edit, "_value1")).Text = "5500"; edit.btnCreate.PerformClick(); });
        System.Threading.Thread.Sleep(1500);
        _o.WriteLine("edited\n" + Dump(grid));
        _o.WriteLine(Ray.RayApi.Instance(Global.data_server, Global.feed_server).AlertManagerAsync().Result);
        _s.OnUi(() => { grid.ClearSelection(); grid.Rows[1].Selected = true; MainSession.Call(mgr, "btnDelete_Click", null, EventArgs.Empty); });
        System.Threading.Thread.Sleep(1500);
        _o.WriteLine("deleted\n" + Dump(grid));
        _s.OnUi(() => MainSession.Call(mgr, "btnDeleteAll_Click", null, EventArgs.Empty));
        System.Threading.Thread.Sleep(1500);
        _o.WriteLine("all deleted\n" + Dump(grid));
        foreach (var m in _s.Messages) _o.WriteLine("msg " + m);
        foreach (var m in _s.Errors) _o.WriteLine("err " + m);
    }

    [Fact]
    public void Explore2()
    {
        var data = Select("NSE", "TCS-EQ");
        MainSession.WaitFor(() => _s.OnUi(() => double.TryParse(data.GetSelectedLTPFromGrid(), out var p) && p > 0), 20);
        _s.OnUi(() => data.ctmBasicAlert_Click(null, EventArgs.Empty));
        var form = _s.WaitForForm<frmBasicAlert>();
        _s.OnUi(() => { ((TextBox)MainSession.Get(form, "_value1")).Text = "100"; form.btnCreate.PerformClick(); });
        var log = _s.OnUi(() => ctlAlertsLog.GetInstance(_s.Main, data));
        MainSession.WaitFor(() => _s.OnUi(() => log.nAlertsLogDgv.Rows.Count) > 0, 20);
        _o.WriteLine(Dump(log.nAlertsLogDgv));
        _s.OnUi(() => MainSession.Call(log, "nAlertsLogDgv_CellClick", log.nAlertsLogDgv, new DataGridViewCellEventArgs(10, 0)));
        var order = _s.WaitForForm<frmOrder>();
        System.Threading.Thread.Sleep(1000);
        _o.WriteLine(_s.OnUi(() => string.Join(" ", new[] { "cboExng", "cboInstName", "cboSymbol", "cboProduct", "cboOrderType", "txtQty", "txtPrice", "txtTriggerPrice", "cboValidity", "rboBuy" }
            .Select(n => n + "=" + ((Control)MainSession.Get(order, n)).Text + (MainSession.Get(order, n) is RadioButton rb ? rb.Checked.ToString() : "")))));
        foreach (var m in _s.Messages) _o.WriteLine("msg " + m);
        foreach (var m in _s.Errors) _o.WriteLine("err " + m);
    }

    [Fact]
    public void Explore()
    {
        var data = Select("NSE", "INFY-EQ");
        MainSession.WaitFor(() => _s.OnUi(() => double.TryParse(data.GetSelectedLTPFromGrid(), out var p) && p > 0), 20);
        _s.OnUi(() => data.ctmBasicAlert_Click(null, EventArgs.Empty));
        var form = _s.WaitForForm<frmBasicAlert>();
        _s.OnUi(() => form.btnCreate.PerformClick());
        ctlAlertManager mgr = null;
        System.Threading.Thread.Sleep(5000);
        _o.WriteLine(Ray.RayApi.Instance(Global.data_server, Global.feed_server).AlertManagerAsync().Result);
        _o.WriteLine(_s.OnUi(() => string.Join("\n", _s.Main.m_DocMan.Documents.Select(d => d.Text))));
        foreach (var m in _s.Messages) _o.WriteLine("msg " + m);
        foreach (var m in _s.Errors) _o.WriteLine("err " + m);
        MainSession.WaitFor(() => (mgr = ctlAlertManager.GetInstanceIfExisting()) != null, 20);
        _o.WriteLine(_s.OnUi(() => string.Join("\n", _s.Main.m_DocMan.Documents.Select(d => d.Text))));
        var grid = (DataGridView)MainSession.Get(mgr, "AlertDataGridView");
        _o.WriteLine(_s.OnUi(() => string.Join("\n", grid.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value))))));
        _o.WriteLine(Ray.RayApi.Instance(Global.data_server, Global.feed_server).AlertManagerAsync().Result);
        foreach (var m in _s.Messages) _o.WriteLine("msg " + m);
        foreach (var m in _s.Errors) _o.WriteLine("err " + m);
    }
}
