/*
 * Back test panel: buy and sell TradeScript conditions are run over a contract's history (daily or
 * intraday bars from the history server) and traded long-only: a buy signal opens a position when flat,
 * a sell signal closes it. The trades, net profit and maximum drawdown are listed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.DataFeed
{
    public class ctlBacktest : UserControl
    {
        public TextBox txtSymbol, txtExchange;
        public Button btnSymbolBackTestAdd;
        readonly frmMain _main;
        readonly ctlData _ctlData;
        readonly TextBox _buyScript, _sellScript;
        readonly ComboBox _periodicity;
        readonly NumericUpDown _days;
        readonly DataGridView _trades;
        readonly Label _summary;
        bool _stop;

        public ctlBacktest(frmMain main, ctlData data)
        {
            _main = main;
            _ctlData = data;
            Name = "ctlBacktest";
            txtSymbol = new TextBox { ReadOnly = true, Width = 150 };
            txtExchange = new TextBox { ReadOnly = true, Width = 60 };
            btnSymbolBackTestAdd = new Button { Text = "Select Symbol", AutoSize = true };
            btnSymbolBackTestAdd.Click += (s, e) => { using (var f = new Forms.frmSymbolSelectionAlertsBacktest(this)) f.ShowDialog(); };
            _periodicity = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            _periodicity.Items.AddRange(new object[] { "Day", "Hour", "Minute" });
            _periodicity.SelectedIndex = 0;
            _days = new NumericUpDown { Minimum = 1, Maximum = 120, Value = 12, Width = 60 };
            var run = new Button { Text = "Run", AutoSize = true };
            run.Click += (s, e) => RunBacktest();
            _buyScript = Script();
            _sellScript = Script();
            _trades = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill };
            foreach (var c in new[] { "Entry", "Entry Price", "Exit", "Exit Price", "Profit %" }) _trades.Columns.Add(c, c);
            _summary = new Label { Dock = DockStyle.Bottom, Height = 24 };
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { btnSymbolBackTestAdd, txtExchange, txtSymbol, new Label { Text = "Bars", AutoSize = true, Padding = new Padding(0, 6, 0, 0) },
                _periodicity, new Label { Text = "Days/Months", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _days, run });
            Controls.AddRange(new Control[] { _trades, _summary, _sellScript, Caption("Sell when (TradeScript):"), _buyScript, Caption("Buy when (TradeScript):"), bar });
        }

        internal static TextBox Script() => new TextBox { Dock = DockStyle.Top, Height = 50, Multiline = true, ScrollBars = ScrollBars.Vertical };

        internal static Label Caption(string text) => new Label { Dock = DockStyle.Top, Text = text, Height = 18 };

        void RunBacktest()
        {
            var contract = _ctlData.ReturnContractGivenExcgAndTrdSymbol(txtExchange.Text, txtSymbol.Text);
            if (contract == null) { MessageBox.Show("Please select a symbol.", Global.AppName); return; }
            _stop = false;
            var p = _periodicity.Text == "Minute" ? DataManager.Periodicity.Minutely : _periodicity.Text == "Hour" ? DataManager.Periodicity.Hourly : DataManager.Periodicity.Daily;
            _main.ShowStatus("Back test: requesting " + contract.StrTrdSymbol, Color.Black);
            var bars = ctlChart.FetchBars(_main, contract, p, 1, (int)_days.Value);
            if (_stop) return;
            var result = Simulate(bars, _buyScript.Text, _sellScript.Text, contract.StrTrdSymbol);
            _trades.Rows.Clear();
            foreach (var t in result.Trades)
                _trades.Rows.Add(bars[t.Item1].TradeDate, bars[t.Item1].ClosePrice, bars[t.Item2].TradeDate, bars[t.Item2].ClosePrice,
                    ((bars[t.Item2].ClosePrice / bars[t.Item1].ClosePrice - 1) * 100).ToString("0.00"));
            _summary.Text = $"{bars.Count} bars, {result.Trades.Count} trades, net profit {result.NetProfit * 100:0.00}%, max drawdown {result.MaxDrawdown:0.00}%";
            _main.ShowStatus("");
        }

        internal class Result
        {
            public List<Tuple<int, int>> Trades = new List<Tuple<int, int>>();
            public double NetProfit, MaxDrawdown;
        }

        /// <summary>Long-only trades of the buy/sell conditions: net profit is the sum of the trades'
        /// returns (0.1 = 10%), max drawdown the deepest fall of that running sum, in percent (≤ 0).</summary>
        internal static Result Simulate(IList<DataManager.BarData> bars, string buyScript, string sellScript, string symbol)
        {
            var buys = new HashSet<int>(ScriptRunner.Signals("Buy", buyScript, bars, symbol));
            var sells = new HashSet<int>(ScriptRunner.Signals("Sell", sellScript, bars, symbol));
            var r = new Result();
            int entry = -1;
            double equity = 0, peak = 0;
            for (int i = 0; i < bars.Count; i++)
            {
                if (entry < 0 && buys.Contains(i)) entry = i;
                else if (entry >= 0 && (sells.Contains(i) || i == bars.Count - 1) && i > entry)
                {
                    r.Trades.Add(Tuple.Create(entry, i));
                    equity += bars[i].ClosePrice / bars[entry].ClosePrice - 1;
                    peak = Math.Max(peak, equity);
                    r.MaxDrawdown = Math.Min(r.MaxDrawdown, (equity - peak) * 100);
                    entry = -1;
                }
            }
            r.NetProfit = equity;
            return r;
        }

        /// <summary>Stops a back test that is still waiting for its data.</summary>
        public void Disconnect() => _stop = true;
    }
}
