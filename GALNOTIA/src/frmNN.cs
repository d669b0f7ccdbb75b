/*
 * Neural network on the active chart: a small feed-forward network (5 inputs, 8 hidden, 1 output,
 * trained by back-propagation) learns whether the next bar closes higher from the last five bar returns.
 * The last fifth of the bars is held out to measure the hit rate; the next bar's direction is predicted.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class frmNN : Form
    {
        const int Inputs = 5, Hidden = 8;
        readonly TextBox _log;
        readonly NumericUpDown _epochs;
        readonly Random _random = new Random(1);
        double[,] _w1 = new double[Hidden, Inputs + 1];
        double[] _w2 = new double[Hidden + 1];

        public frmNN()
        {
            Text = "Neural Network";
            StartPosition = FormStartPosition.CenterScreen;
            Size = new Size(460, 360);
            _log = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical };
            _epochs = new NumericUpDown { Minimum = 10, Maximum = 5000, Value = 300 };
            var train = new Button { Text = "Train", AutoSize = true };
            train.Click += (s, e) => Train();
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { new Label { Text = "Epochs", AutoSize = true, Padding = new Padding(0, 6, 0, 0) }, _epochs, train });
            Controls.AddRange(new Control[] { _log, bar });
        }

        static double Sigmoid(double x) => 1 / (1 + Math.Exp(-x));

        double Forward(double[] x, double[] hidden)
        {
            for (int h = 0; h < Hidden; h++)
            {
                double sum = _w1[h, Inputs];
                for (int i = 0; i < Inputs; i++) sum += _w1[h, i] * x[i];
                hidden[h] = Math.Tanh(sum);
            }
            double o = _w2[Hidden];
            for (int h = 0; h < Hidden; h++) o += _w2[h] * hidden[h];
            return Sigmoid(o);
        }

        void Train()
        {
            var chart = Application.OpenForms.OfType<frmMain>().FirstOrDefault()?.m_ActiveChart;
            var close = chart?.StockChartX1.Records.Select(r => r.Close).ToArray();
            if (close == null || close.Length < 50) { _log.Text = "Open a chart with at least 50 bars first."; return; }
            var ret = close.Skip(1).Select((c, i) => (c / close[i] - 1) * 100).ToArray();
            var samples = Enumerable.Range(Inputs, ret.Length - Inputs)
                .Select(i => new { x = ret.Skip(i - Inputs).Take(Inputs).ToArray(), y = ret[i] > 0 ? 1.0 : 0.0 }).ToArray();
            int split = samples.Length * 4 / 5;
            for (int h = 0; h < Hidden; h++) { for (int i = 0; i <= Inputs; i++) _w1[h, i] = _random.NextDouble() - 0.5; _w2[h] = _random.NextDouble() - 0.5; }
            var hidden = new double[Hidden];
            _log.Text = "Training on " + split + " samples of " + chart.m_Symbol + "\r\n";
            for (int epoch = 1; epoch <= _epochs.Value; epoch++)
            {
                double error = 0;
                foreach (var s in samples.Take(split))
                {
                    double o = Forward(s.x, hidden), d = (s.y - o) * o * (1 - o);
                    error += (s.y - o) * (s.y - o);
                    for (int h = 0; h < Hidden; h++)
                    {
                        double dh = d * _w2[h] * (1 - hidden[h] * hidden[h]);
                        _w2[h] += 0.05 * d * hidden[h];
                        for (int i = 0; i < Inputs; i++) _w1[h, i] += 0.05 * dh * s.x[i];
                        _w1[h, Inputs] += 0.05 * dh;
                    }
                    _w2[Hidden] += 0.05 * d;
                }
                if (epoch % Math.Max(1, (int)_epochs.Value / 10) == 0) _log.AppendText($"Epoch {epoch}: RMSE {Math.Sqrt(error / split):0.0000}\r\n");
            }
            var test = samples.Skip(split).ToArray();
            int hits = test.Count(s => (Forward(s.x, hidden) > 0.5) == (s.y > 0.5));
            double next = Forward(ret.Skip(ret.Length - Inputs).ToArray(), hidden);
            _log.AppendText($"Hit rate on {test.Length} held-out bars: {100.0 * hits / Math.Max(1, test.Length):0.0}%\r\n");
            _log.AppendText($"Next bar: {(next > 0.5 ? "up" : "down")} ({next:0.00})\r\n");
        }
    }
}
