/*
 * Genetic optimiser panel: TradeScriptGA evolves trading systems (script templates from frmCreateGA)
 * against one contract's daily history; each candidate is back tested (ctlBacktest.Simulate). The error
 * graph shows the ten fittest errors per evaluation, the karyogram the best system found so far.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;

namespace GALNOTIA
{
    public class ctlGeneticProgramming : UserControl
    {
        /// <summary>Plots each list of Values (the fittest errors of one step) as a column of points.</summary>
        public class ErrorGraph : Control
        {
            /// <summary>
            /// Each inner list holds one step's error values; OnPaint draws them as one column, in
            /// order from left to right.
            /// </summary>
            public readonly List<List<double>> Values = new List<List<double>>();
            public string Title = "";

            public ErrorGraph() { DoubleBuffered = true; ResizeRedraw = true; }

            /// <summary>
            /// Scales every point against the largest value over all steps, so the biggest error
            /// sits at the top of the plot band and zero at the bottom edge.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(Color.White);
                e.Graphics.DrawString(Title, Font, Brushes.Black, 4, 4);
                var all = Values.SelectMany(v => v).ToList();
                if (all.Count == 0) return;
                // The floor of 1e-9 keeps the divisor positive when all values are zero.
                double max = Math.Max(all.Max(), 1e-9);
                // Width is split evenly across the steps, with a 5 pixel margin each side; for
                // example Width 210 with four steps gives a column spacing of 50.
                float step = (Width - 10) / (float)Math.Max(1, Values.Count);
                // Worked case: Height 125, max 4 and v 2 give y = 125 - 5 - 0.5 * 100 = 70,
                // halfway up the 100 pixel band that lies below the title area.
                for (int i = 0; i < Values.Count; i++)
                    foreach (var v in Values[i])
                        e.Graphics.FillRectangle(Brushes.SteelBlue, 5 + i * step, (float)(Height - 5 - v / max * (Height - 25)), 2, 2);
            }
        }

        public ErrorGraph errorGraph1;
        public Label karyogram1;
        /// <summary>
        /// Set to true by the Stop button.
        /// </summary>
        public bool Stop;
        readonly frmMain _main;
        readonly ctlData _ctlData;
        readonly TextBox _exchange, _symbol, _current;
        /// <summary>
        /// History for the current run; RunBacktest and RecordCount read it, and Run replaces it.
        /// </summary>
        List<DataManager.BarData> _bars = new List<DataManager.BarData>();

        public ctlGeneticProgramming(frmMain main, ctlData data)
        {
            _main = main;
            _ctlData = data;
            Name = "ctlGeneticProgramming";
            _exchange = new TextBox { Text = "NSE", Width = 60 };
            _symbol = new TextBox { Width = 150 };
            var start = new Button { Text = "Start", AutoSize = true };
            start.Click += (s, e) => Run();
            var stop = new Button { Text = "Stop", AutoSize = true };
            stop.Click += (s, e) => Stop = true;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "Exchange / symbol", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _exchange, _symbol, start, stop });
            errorGraph1 = new ErrorGraph { Dock = DockStyle.Fill };
            karyogram1 = new Label { Dock = DockStyle.Bottom, Height = 60, BorderStyle = BorderStyle.FixedSingle };
            _current = new TextBox { Dock = DockStyle.Bottom, ReadOnly = true };
            // The Fill control is added first so that, with WinForms docking order, the top bar
            // and the bottom boxes take their space before the graph fills what remains.
            Controls.AddRange(new Control[] { errorGraph1, _current, karyogram1, bar });
        }

        /// <summary>
        /// Number of bars loaded for the current symbol, or zero before any run.
        /// </summary>
        public double RecordCount => _bars.Count;

        /// <summary>
        /// Looks up the contract, loads its daily history, clears the graph and then runs a new
        /// TradeScriptGA built on this control; it stops with a message if either the contract or
        /// its history is missing.
        /// </summary>
        void Run()
        {
            var contract = _ctlData.ReturnContractGivenExcgAndTrdSymbol(_exchange.Text.Trim().ToUpper(), _symbol.Text.Trim().ToUpper());
            if (contract == null) { MessageBox.Show("Unknown symbol.", Global.AppName); return; }
            _bars = ctlChart.FetchBars(_main, contract, DataManager.Periodicity.Daily, 1, 24);
            if (_bars.Count == 0) { MessageBox.Show("No history for " + contract.StrTrdSymbol + ".", Global.AppName); return; }
            errorGraph1.Values.Clear();
            var ga = new TradeScriptGA(this);
            ga.CreateGenomes();
            ga.Run();
        }

        public void ShowScripts(string buyScript, string sellScript) => _current.Text = "Buy: " + buyScript + "   Sell: " + sellScript;

        public void UpdateBestSystem(string buyScript, string sellScript) => karyogram1.Text = "Best system\r\nBuy: " + buyScript + "\r\nSell: " + sellScript;

        /// <summary>Back tests a buy/sell pair on the loaded history (see ctlBacktest.Simulate).</summary>
        public void RunBacktest(out int tradeCount, out double netProfit, out double maxDrawdown, string buyScript, string sellScript)
        {
            // Simulates on the same _bars that Run loaded, so this must not be called before Run
            // has filled them.
            var r = ctlBacktest.Simulate(_bars, buyScript, sellScript, _symbol.Text);
            tradeCount = r.Trades.Count;
            netProfit = r.NetProfit;
            maxDrawdown = r.MaxDrawdown;
        }
    }
}
