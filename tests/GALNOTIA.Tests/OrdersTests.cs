/*
 * Issue 6, orders and portfolio: order entry and its validation, charges, order book, trade book, positions and
 * their conversion, holdings, cash position, pay in and pay out.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA;
using GALNOTIA.Forms;
using GALNOTIA.User_Controls;
using Nevron.UI.WinForm.Controls;
using Xunit;
using Xunit.Abstractions;

[Collection("Main")]
public class OrdersTests
{
    private readonly MainSession _s;
    private readonly ITestOutputHelper _o;

    public OrdersTests(MainSession session, ITestOutputHelper o)
    {
        _s = session;
        _o = o;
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
        _s.Main.m_DocMan.ActiveDocument = _s.Main.m_DocMan.Documents.First(d => d.Text == "Default MW");
        return data;
    });

    private string Dump(DataGridView g) => _s.OnUi(() => string.Join("\n", g.Rows.Cast<DataGridViewRow>().Select(r => string.Join("|", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value)))));

    [Fact]
    public void Explore()
    {
        var d = Select("NSE", "RELIANCE-EQ");
        System.Threading.Thread.Sleep(4000);
        _o.WriteLine(_s.OnUi(() => _s.Main.SplashscreenLoad + " keys=" + string.Join(",", _s.Main.m_priceUpdates.Keys) ));
        _o.WriteLine(Dump(d.dgvPrices));
        foreach (var m in _s.Errors.Take(5)) _o.WriteLine("err " + m);
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuBuyorder_Click", null, null));
        var form = _s.WaitForForm<frmOrder>();
        System.Threading.Thread.Sleep(2000);
        _o.WriteLine(_s.OnUi(() => string.Join(" ", new[] { "cboExng", "cboInstName", "cboSymbol", "cboProduct", "cboOrderType", "txtQty", "txtPrice", "txtTriggerPrice", "txtDiscQty", "cboValidity" }
            .Select(n => n + "=" + ((Control)MainSession.Get(form, n)).Text))));
        _s.OnUi(() => ((Button)MainSession.Get(form, "btnSubmit")).PerformClick());
        System.Threading.Thread.Sleep(3000);
        var book = _s.OnUi(() => OrderBook.GetInstance(_s.Main, _s.Main._ddfUserMktWtchDictionary["Default"]));
        _o.WriteLine("pending\n" + Dump(book.dgvPending));
        _o.WriteLine("completed\n" + Dump(book.dgvCompleted));
        foreach (var m in _s.Messages) _o.WriteLine("msg " + m);
        foreach (var m in _s.Errors) _o.WriteLine("err " + m);
    }
}
