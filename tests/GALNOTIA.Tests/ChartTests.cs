/*
 * Charts: a new chart from the history server and the feed, chart tools, templates and chart files,
 * popout, colours, Excel, quick order. The program expects its machine to keep Indian time (bar times are IST):
 * the tests that follow live bars switch the process to it while they run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using ClosedXML.Excel;
using GALNOTIA;
using PiCHARTLib;
using Xunit;

[Collection("Main")]
public class ChartTests
{
    private readonly MainSession _s;

    public ChartTests(MainSession session)
    {
        _s = session;
    }

    private static void Ist(bool on)
    {
        Environment.SetEnvironmentVariable("TZ", on ? "Asia/Kolkata" : null);
        TimeZoneInfo.ClearCachedData();
    }

    /// <summary>The main window's command as a user clicks it: nothing happens while it is disabled.</summary>
    private void Click(string command) => MainSession.Get<Nevron.UI.WinForm.Controls.NCommand>(_s.Main, command).PerformClick();

    /// <summary>Clicks a command that asks for a file, answers with path and waits until its handler has returned.</summary>
    private void WithFile(string command, string path)
    {
        bool done = false;
        _s.Post(() => { Click(command); done = true; });
        _s.AnswerFileDialog(path);
        MainSession.WaitFor(() => done, 40);
    }

    internal static void Drag(ctlChart chart, float x1, float y1, float x2, float y2)
    {
        var c = chart.StockChartX1;
        Point p1 = new Point((int)(c.Width * x1), (int)(c.Height * y1)), p2 = new Point((int)(c.Width * x2), (int)(c.Height * y2));
        MainSession.Call(c, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p1.X, p1.Y, 0));
        MainSession.Call(c, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, p2.X, p2.Y, 0));
        MainSession.Call(c, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p2.X, p2.Y, 0));
    }

    private string Temp(string name)
    {
        var dir = Path.Combine(Path.GetTempPath(), "galnotia-charts");
        Directory.CreateDirectory(dir);
        var path = Path.Combine(dir, name);
        File.Delete(path);
        return path;
    }

    private void Close(ctlChart chart) => _s.OnUi(() =>
    {
        chart.m_UserEditing = false;
        _s.Main.m_DocMan.Documents.Where(d => d.Client == chart).ToList().ForEach(d => _s.Main.m_DocMan.RemoveDocument(d));
    });

    [Fact]
    public void NewChartHoldsTheHistoryAndGainsBarsFromTheFeed()
    {
        Ist(true);
        try
        {
            var chart = _s.NewChart("INFY-EQ");
            // the history's bars: the feed may have added one already
            var recs = _s.OnUi(() => chart.StockChartX1.Records.Take(((System.Collections.ICollection)MainSession.Get(chart, "_bars")).Count)
                .Select(r => new { r.Date, r.Open, r.High, r.Low, r.Close }).ToArray());
            Assert.True(recs.Length > 300, "bars: " + recs.Length);
            Assert.All(recs, r => Assert.InRange(r.Date.TimeOfDay, new TimeSpan(9, 15, 0), new TimeSpan(15, 29, 0)));
            Assert.All(recs, r => Assert.True(r.Low <= Math.Min(r.Open, r.Close) && r.High >= Math.Max(r.Open, r.Close)));
            Assert.True(recs.Zip(recs.Skip(1), (a, b) => a.Date < b.Date).All(x => x));
            Assert.Equal(new TimeSpan(9, 15, 0), recs[0].Date.TimeOfDay);
            Assert.InRange(recs[0].Date.Date, DateTime.Today.AddDays(-4), DateTime.Today.AddDays(-2));
            Assert.Equal("INFY-EQ 1 Min", _s.OnUi(() => chart.document.Text));
            MainSession.WaitFor(() => _s.OnUi(() => chart.StockChartX1.RecordCount) > recs.Length, 70);
            var last = _s.OnUi(() => chart.StockChartX1.Records.Last());
            Assert.True(last.Date > recs.Last().Date && last.Date <= DateTime.Now);
            Assert.InRange(last.Close, recs.Last().Close * 0.95, recs.Last().Close * 1.05);
            Close(chart);
        }
        finally
        {
            Ist(false);
        }
    }

    [Fact]
    public void ChartToolsDrawDeleteZoomScrollStyleStudiesAndReload()
    {
        var chart = _s.NewChart("TCS-EQ");
        int n = _s.OnUi(() => chart.StockChartX1.RecordCount);
        _s.OnUi(() =>
        {
            chart.menuCrossHair.PerformClick();
            Assert.True(chart.StockChartX1.CrossHairs);
            MainSession.Call(_s.Main, "mnuTrendLine_Click", null, null);
            Assert.False(chart.StockChartX1.CrossHairs);
            Drag(chart, 0.2f, 0.3f, 0.5f, 0.5f);
            Assert.True(chart.StockChartX1.CrossHairs);
            var line = chart.StockChartX1.Objects.Single();
            Assert.True(line.Key.StartsWith("Trendline") && line.Record2 > line.Record1 && line.Value1 > line.Value2);
            MainSession.Call(_s.Main, "frmMain_KeyDown", _s.Main, new KeyEventArgs(Keys.Delete));
            Assert.Empty(chart.StockChartX1.Objects);

            MainSession.Call(_s.Main, "cmdZoomIn_Click", null, null);
            Assert.Equal(n / 4, chart.StockChartX1.FirstVisibleRecord);
            MainSession.Call(_s.Main, "cmdScrollLeft_Click", null, null);
            Assert.True(chart.StockChartX1.FirstVisibleRecord < n / 4 && chart.StockChartX1.LastVisibleRecord < n - 1);
            MainSession.Call(_s.Main, "cmdScrollRight_Click", null, null);
            Assert.Equal(n / 4, chart.StockChartX1.FirstVisibleRecord);
            Assert.Equal(-1, chart.StockChartX1.LastVisibleRecord);
            MainSession.Call(_s.Main, "cmdZoomOut_Click", null, null);
            MainSession.Call(_s.Main, "cmdZoomOut_Click", null, null);
            Assert.Equal(0, chart.StockChartX1.FirstVisibleRecord);

            _s.Main.cboPriceStyleChartFixed.SelectedItem = "Line Chart";
            MainSession.Call(_s.Main, "cboPriceStyleChartFixed_DropDownClosed", null, EventArgs.Empty);
            Assert.Equal(PriceStyle.Line, chart.StockChartX1.PriceStyle);
            Assert.Equal("Line", chart.mnuPriceStyleChart.Properties.Text);

            chart.mnuTechAnalysis.PerformClick();
            _s.Main.cboTechnicalAnalysisFixed.SelectedItem = "Simple Moving Average";
            MainSession.Call(_s.Main, "cboTechnicalAnalysisFixed_DropDownClosed", null, EventArgs.Empty);
            var sma = chart.StockChartX1.Series["Simple Moving Average 1"];
            var close = chart.StockChartX1.Records.Select(r => r.Close).ToArray();
            Assert.Equal(close.Skip(n - 14).Take(14).Average(), sma[n - 1], 6);
            Assert.True(double.IsNaN(sma[12]));

            _s.Main.cboIntervalFrameFixed.SelectedItem = "5M";
            MainSession.Call(_s.Main, "cboIntervalFrameFixed_DropDownClosed", null, EventArgs.Empty);
            var r = chart.StockChartX1.Records.ToList();
            Assert.Equal(TimeSpan.FromMinutes(5), r[1].Date - r[0].Date);
            Assert.InRange(r.Count, n / 5 - 2, n / 5 + 2);
            Assert.Contains("Simple Moving Average 1", chart.StockChartX1.Series.Keys);
            Assert.Equal("TCS-EQ 5 Min", chart.document.Text);

            _s.Main.cboDaysChartFixed.SelectedItem = "5D";
            MainSession.Call(_s.Main, "cboDaysChartFixed_DropDownClosed", null, EventArgs.Empty);
            Assert.True(chart.StockChartX1.Records.First().Date.Date < r.First().Date.Date);
        });
        Close(chart);
    }

    [Fact]
    public void AThirteenthChartIsRefused()
    {
        int open = _s.Charts().Length; // read off the UI thread: Charts() waits for it
        var extra = _s.OnUi(() => Enumerable.Range(0, 12 - open).Select(i =>
        {
            var c = new ctlChart(_s.Main, _s.Main._ddfUserMktWtchDictionary["Default"], "Excel Chart", false);
            _s.Main.m_DocMan.AddDocument(new Nevron.UI.WinForm.Controls.NUIDocument("Excel Chart", -1, c));
            return c;
        }).ToArray());
        int from = _s.MessageCount;
        _s.SelectInDefaultWatch("NSE", "SBIN-EQ");
        _s.Post(() => MainSession.Call(_s.Main, "cmdNewChart_Click", null, null));
        var dlg = _s.WaitForForm<frmSelectChart>();
        _s.OnUi(() => dlg.cmdOK.PerformClick());
        Assert.Contains("Maximum limit of opening charts has reached", _s.MessagesFrom(from)[0]);
        Assert.Equal(12, _s.Charts().Length);
        foreach (var c in extra) Close(c);
    }

    private ctlChart Active() => _s.OnUi(() => _s.Main.m_ActiveChart);

    [Fact]
    public void TemplatesChartFilesAndImagesSaveAndLoadBack()
    {
        var chart = _s.NewChart("HDFCBANK-EQ");
        Assert.Same(chart, Active());
        _s.OnUi(() =>
        {
            MainSession.Call(_s.Main, "mnuTrendLine_Click", null, null);
            Drag(chart, 0.2f, 0.3f, 0.5f, 0.5f);
            chart.AddIndicator("Exponential Moving Average");
            chart.StockChartX1.ChartBackColor = Color.Khaki;
        });
        var tpl = Temp("khaki.sct");
        WithFile("mnuFileSaveTemplate", tpl);
        MainSession.WaitFor(() => File.Exists(tpl) && File.ReadAllText(tpl).Contains("Exponential Moving Average 1"));
        _s.OnUi(() =>
        {
            chart.StockChartX1.ChartBackColor = Color.White;
            chart.DeleteDrawings(false);
            chart.ResetTechAnalysis();
        });
        WithFile("mnuApplyTemplate", tpl);
        MainSession.WaitFor(() => _s.OnUi(() => chart.StockChartX1.Objects.Count) == 1);
        _s.OnUi(() =>
        {
            Assert.Equal(Color.Khaki.ToArgb(), chart.StockChartX1.ChartBackColor.ToArgb());
            Assert.Contains("Exponential Moving Average 1", chart.StockChartX1.Series.Keys);
        });

        var key = _s.OnUi(() => chart.StockChartX1.Objects.Single().Key);
        var charts = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Charts");
        var saved = Directory.Exists(charts) ? Directory.GetFiles(charts) : new string[0];
        _s.OnUi(() => Click("mnuFileSaveChart"));
        var file = Directory.GetFiles(charts).Except(saved).Single();
        Assert.EndsWith("_Minutely_1_2_HDFCBANK-EQ_NSE.icx", file);

        // The image into the Charts folder as the file dialogs return it there: named with the program's backslash.
        var png = Path.Combine(charts, "chart.png");
        File.Delete(png);
        WithFile("mnuFileSaveImage", Path.Combine(Application.StartupPath + @"\Charts", "chart.png"));
        MainSession.WaitFor(() => File.Exists(png));
        using (var img = Image.FromFile(png)) Assert.Equal(_s.OnUi(() => chart.StockChartX1.Size), img.Size);
        Close(chart);
        WithFile("mnuFileLoadChart", file);
        MainSession.WaitFor(() => _s.Charts().Any(c => c.m_Symbol == "HDFCBANK-EQ" && c != chart), 40);
        var loaded = _s.Charts().Single(c => c.m_Symbol == "HDFCBANK-EQ");
        _s.OnUi(() =>
        {
            Assert.True(loaded.StockChartX1.RecordCount > 300);
            Assert.Equal(key, loaded.StockChartX1.Objects.Single().Key);
            Assert.Contains("Exponential Moving Average 1", loaded.StockChartX1.Series.Keys);
            Assert.Equal(Color.Khaki.ToArgb(), loaded.StockChartX1.ChartBackColor.ToArgb());
        });
        Close(loaded);

        var s = _s.OnUi(() => _s.Main.AppSettings.ChartColorSettings);
        s.DefaultTemplate = s.RboTemplate1 = true;
        s.TemplateAddress1 = tpl;
        try
        {
            var withDefault = _s.NewChart("HDFCBANK-EQ");
            Assert.Equal(Color.Khaki.ToArgb(), _s.OnUi(() => withDefault.StockChartX1.ChartBackColor.ToArgb()));
            Close(withDefault);
        }
        finally
        {
            s.DefaultTemplate = s.RboTemplate1 = false;
            s.TemplateAddress1 = "Template1";
        }
    }

    [Fact]
    public void ChartAndDefaultMarketWatchPopOutAndDockBack()
    {
        var chart = _s.NewChart("ITC-EQ");
        var page = _s.OnUi(() => chart.Parent);
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuPopoutChart_Click", null, null));
        var pop = _s.WaitForForm<frmPopoutChart>();
        _s.OnUi(() =>
        {
            Assert.Same(pop, chart.Parent);
            Assert.Equal("ITC-EQ 1 Min", pop.Text);
            pop.Close();
            Assert.Same(page, chart.Parent);
        });
        Close(chart);

        _s.SelectInDefaultWatch("NSE", "ITC-EQ");
        var data = _s.Main._ddfUserMktWtchDictionary["Default"];
        page = _s.OnUi(() => data.Parent);
        _s.OnUi(() => MainSession.Call(_s.Main, "mnuPopoutActiveDoc_Click", null, null));
        pop = _s.WaitForForm<frmPopoutChart>();
        _s.OnUi(() => MainSession.Call(pop, "OnActivated", EventArgs.Empty)); // as a window manager would; Xvfb runs none
        MainSession.WaitFor(() => _s.OnUi(() => data.PoppedOut));
        _s.OnUi(() =>
        {
            Assert.Same(pop, data.Parent);
            Assert.True(Global.DefaultMwPopout);
            pop.Close();
            Assert.Same(page, data.Parent);
            Assert.False(Global.DefaultMwPopout);
        });
    }

    private void AnswerColorDialog(Color? color)
    {
        var form = _s.WaitForForm<Form>(f => f.GetType().Name == "DialogForm");
        _s.OnUi(() =>
        {
            var dialog = (ColorDialog)MainSession.Get(form, "owner");
            if (color == null) { ((Button)MainSession.Get(dialog, "cancelButton")).PerformClick(); return; }
            dialog.Color = color.Value;
            ((Button)MainSession.Get(dialog, "okButton")).PerformClick();
        });
    }

    [Fact]
    public void ChartColoursComeFromTheColourDialog()
    {
        var chart = _s.Charts().FirstOrDefault(c => c.m_Symbol == "SBIN-EQ") ?? _s.NewChart("SBIN-EQ");
        _s.OnUi(() => _s.Main.m_DocMan.ActiveDocument = chart.document);
        foreach (var (menu, color) in new[] { ("mnuBackColor", Color.Navy), ("mnuForeColor", Color.Yellow), ("mnuGridColor", Color.DimGray) })
        {
            _s.Post(() => Click(menu));
            AnswerColorDialog(color);
        }
        MainSession.WaitFor(() => _s.OnUi(() => chart.StockChartX1.Gridcolor.ToArgb()) == Color.DimGray.ToArgb());
        _s.Post(() => Click("mnuBackColor"));
        AnswerColorDialog(null);
        _s.OnUi(() =>
        {
            Assert.Equal(Color.Navy.ToArgb(), chart.StockChartX1.ChartBackColor.ToArgb());
            Assert.Equal(Color.Yellow.ToArgb(), chart.StockChartX1.ChartForeColor.ToArgb());
            _s.Main.UpdateStyle(true);
            Assert.Equal(Color.Navy.ToArgb(), chart.StockChartX1.ChartBackColor.ToArgb());
            using (var img = chart.StockChartX1.GetImage()) Assert.Equal(Color.Navy.ToArgb(), img.GetPixel(img.Width - 2, img.Height - 2).ToArgb());
        });
        Close(chart);
    }

    [Fact]
    public void ExcelExportImportLinkAndUdpFeed()
    {
        var chart = _s.Charts().FirstOrDefault(c => c.m_Symbol == "SBIN-EQ") ?? _s.NewChart("SBIN-EQ");
        _s.OnUi(() => _s.Main.m_DocMan.ActiveDocument = chart.document);
        var recs = _s.OnUi(() => chart.StockChartX1.Records.Select(r => new { r.Date, r.Open, r.Close, r.Volume }).ToArray());
        var xlsx = Temp("sbin.xlsx");
        WithFile("mnuFileExport", xlsx);
        MainSession.WaitFor(() => File.Exists(xlsx));
        using (var book = new XLWorkbook(xlsx))
        {
            var sheet = book.Worksheet(1);
            Assert.Equal("Date|Open|High|Low|Close|Volume", string.Join("|", Enumerable.Range(1, 6).Select(c => sheet.Cell(1, c).GetString())));
            Assert.True(sheet.LastRowUsed().RowNumber() >= recs.Length + 1);
            Assert.Equal(recs[0].Open, sheet.Cell(2, 2).GetDouble());
            Assert.Equal(recs[0].Date.ToString("yyyy-MM-dd HH:mm:ss"), sheet.Cell(2, 1).GetString());
        }

        WithFile("mnuFileImportExcel", xlsx);
        MainSession.WaitFor(() => _s.Charts().Any(c => c.Title == "Excel Chart" && c.StockChartX1.RecordCount > 0));
        var imported = _s.Charts().First(c => c.Title == "Excel Chart" && c.StockChartX1.RecordCount > 0);
        _s.OnUi(() =>
        {
            Assert.Equal("sbin", imported.StockChartX1.Symbol);
            Assert.Equal(recs[0].Date, imported.StockChartX1.Records[0].Date);
            Assert.Equal(recs[1].Close, imported.StockChartX1.Records[1].Close);
            Assert.Equal(recs[1].Volume, imported.StockChartX1.Records[1].Volume);
            // it has a symbol but no contract: bracket orders and the snap quote (F6) on it do nothing
            _s.Main.m_DocMan.ActiveDocument = imported.document;
            Click("mnuBracketOrderBuy");
            Click("mnuBracketOrderSell");
            MainSession.Call(_s.Main, "frmMain_KeyDown", _s.Main, new KeyEventArgs(Keys.F6));
        });
        Close(imported);

        _s.SelectInDefaultWatch("NSE", "SBIN-EQ");
        var data = _s.Main._ddfUserMktWtchDictionary["Default"];
        var link = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "LinkExcel", "Default MW.xlsx");
        File.Delete(link);
        _s.OnUi(() => ((Nevron.UI.WinForm.Controls.NCommand)MainSession.Get(data, "ctmLinktoexcel")).PerformClick());
        MainSession.WaitFor(() =>
        {
            // the workbook saves itself a moment after each change: wait for the save that holds the SBIN-EQ row
            try { using (var book = new XLWorkbook(link)) return book.Worksheet(1).RowsUsed().Any(r => r.Cell(1).FormulaA1.Contains("SBIN-EQ")); }
            catch (IOException) { return false; }
        });
        using (var book = new XLWorkbook(link))
        {
            var sheet = book.Worksheet("Default MW");
            Assert.Equal("Trading Symbol", sheet.Cell(1, 1).GetString());
            var row = sheet.RowsUsed().Skip(1).First(r => r.Cell(1).FormulaA1.Contains("SBIN-EQ"));
            Assert.Equal("RTD(\"Pi.RtdServer\", ,\"NSE_SBIN-EQ\", \"TradingSymbol\")", row.Cell(1).FormulaA1);
        }

        using (var rx = new UdpClient(new IPEndPoint(IPAddress.Any, 1809)))
        {
            rx.Client.ReceiveTimeout = 10000;
            for (var end = DateTime.UtcNow.AddSeconds(20); ; )
            {
                IPEndPoint from = null;
                var b = rx.Receive(ref from);
                if (Encoding.ASCII.GetString(b, 43, 30).TrimEnd('\0') != "SBIN-EQ") { Assert.True(DateTime.UtcNow < end); continue; }
                Assert.Equal(100, BitConverter.ToInt32(b, 0));
                Assert.Equal("NSE", Encoding.ASCII.GetString(b, 40, 3));
                var ltp = BitConverter.ToDouble(b, 73) / 100;
                var last = _s.OnUi(() => Convert.ToDouble(data.dgvPrices.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["TradingSymbol"].Value == "SBIN-EQ").Cells["Last"].Value));
                Assert.InRange(ltp, last * 0.98, last * 1.02);
                break;
            }
        }
        Close(chart);
    }

    [Fact]
    public void CtrlQTogglesTheQuickOrderPanelWhichPlacesOrders()
    {
        var chart = _s.Charts().FirstOrDefault(c => c.m_Symbol == "SBIN-EQ") ?? _s.NewChart("SBIN-EQ");
        _s.OnUi(() => _s.Main.m_DocMan.ActiveDocument = chart.document);
        bool shown = _s.OnUi(() => chart.QuickOrderNPanel.Visible);
        foreach (var expected in new[] { !shown, shown })
        {
            _s.OnUi(() => MainSession.Call(_s.Main, "ProcessCmdKey", new Message(), Keys.Control | Keys.Q));
            Assert.Equal(expected, _s.OnUi(() => chart.QuickOrderNPanel.Visible));
        }
        if (!shown) _s.OnUi(() => MainSession.Call(_s.Main, "ProcessCmdKey", new Message(), Keys.Control | Keys.Q));
        var orders = Ray.RayApi.Instance(Global.data_server, Global.feed_server);
        int before = System.Text.RegularExpressions.Regex.Matches(orders.OrdersAsync().Result, "SBIN-EQ").Count;
        _s.Answer = DialogResult.Yes;
        try
        {
            _s.OnUi(() =>
            {
                ((TextBox)MainSession.Get(chart, "txtQuickQty")).Text = "3";
                ((TextBox)MainSession.Get(chart, "txtQuickPrice")).Text = "";
                chart.QuickOrderNPanel.Controls.OfType<Button>().First(b => b.Text == "Buy").PerformClick();
            });
            MainSession.WaitFor(() => System.Text.RegularExpressions.Regex.Matches(orders.OrdersAsync().Result, "SBIN-EQ").Count > before);
        }
        finally
        {
            _s.Answer = DialogResult.OK;
        }
        Close(chart);
    }
}
