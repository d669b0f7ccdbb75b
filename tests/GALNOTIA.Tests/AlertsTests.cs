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
