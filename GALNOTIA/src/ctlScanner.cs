/*
 * Scanner panel: a TradeScript condition is run over the daily bars of the chosen symbols (TokenSymbols,
 * "EXCHANGE_TOKEN", picked in frmScannerFindSymbol); symbols whose condition holds on the last bar are
 * listed with last price, change and volume (drawn as a bar graph with GradientBar).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.Forms;

namespace GALNOTIA
{
    public class ctlScanner : UserControl
    {
        public readonly List<string> TokenSymbols = new List<string>();
        public DataGridView grdResults;
        readonly frmMain _main;
        readonly ctlData _ctlData;
        readonly TextBox _script;
        readonly Label _status;
        bool _symbolsPicked;

        public ctlScanner(frmMain main, ctlData data)
        {
            _main = main;
            _ctlData = data;
            Name = "ctlScanner";
            _script = DataFeed.ctlBacktest.Script();
            var symbols = new Button { Text = "Symbols...", AutoSize = true };
            symbols.Click += (s, e) =>
            {
                using (var f = new frmScannerFindSymbol(this, _main, _ctlData, _symbolsPicked, true)) f.ShowDialog();
                _symbolsPicked = TokenSymbols.Count > 0;
                _status.Text = TokenSymbols.Count + " symbols";
            };
            var scan = new Button { Text = "Scan", AutoSize = true };
            scan.Click += (s, e) => Scan();
            _status = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
            grdResults = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (var c in new[] { "Symbol", "Exchange", "Last", "Change %" }) grdResults.Columns.Add(c, c);
            grdResults.Columns.Add(new DataGridViewBarGraphColumn { Name = "Volume", HeaderText = "Volume" });
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { symbols, scan, _status });
            Controls.AddRange(new Control[] { grdResults, _script, DataFeed.ctlBacktest.Caption("Scan for (TradeScript):"), bar });
        }

        void Scan()
        {
            grdResults.Rows.Clear();
            int done = 0;
            foreach (var key in TokenSymbols.ToList())
            {
                var t = key.Split('_');
                var contract = t.Length == 2 ? _ctlData.ReturnContractGivenExchangeAndToken(t[0], t[1]) : null;
                _status.Text = $"Scanning {++done}/{TokenSymbols.Count}";
                _status.Refresh();
                if (contract == null) continue;
                var bars = ctlChart.FetchBars(_main, contract, DataManager.Periodicity.Daily, 1, 3);
                if (bars.Count == 0 || !ScriptRunner.Signals("Scan", _script.Text, bars, contract.StrTrdSymbol).Contains(bars.Count - 1)) continue;
                var last = bars[bars.Count - 1];
                double prev = bars.Count > 1 ? bars[bars.Count - 2].ClosePrice : last.OpenPrice;
                grdResults.Rows.Add(contract.StrTrdSymbol, contract.Exchange, last.ClosePrice, ((last.ClosePrice / prev - 1) * 100).ToString("0.00"), last.Volume);
            }
            _status.Text = grdResults.Rows.Count + " of " + TokenSymbols.Count + " symbols match";
        }

        /// <summary>A horizontal green gradient bar of the given size.</summary>
        public static Image GradientBar(int width, int height)
        {
            var bmp = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (var g = Graphics.FromImage(bmp))
            using (var b = new LinearGradientBrush(new Rectangle(0, 0, bmp.Width, bmp.Height), Color.PaleGreen, Color.SeaGreen, 0f))
                g.FillRectangle(b, 0, 0, bmp.Width, bmp.Height);
            return bmp;
        }
    }
}
