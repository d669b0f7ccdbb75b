/*
 * Option calculator: Black-Scholes prices and deltas of a European call and put from spot, strike,
 * days to expiry, volatility and interest rate.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public class frmOptCalc : InputDialog
    {
        private readonly TextBox[] _inputs;
        private readonly Label _result;

        public frmOptCalc(ctlData data, frmMain main) : base("Option Calculator")
        {
            Owner = main;
            _inputs = new[] { AddField("Spot price"), AddField("Strike price"), AddField("Days to expiry"), AddField("Volatility %"), AddField("Interest rate %") };
            _result = AddNote("\n\n\n");
            cmdOK.Text = "Calculate";
            cmdCancel.Text = "Close";
        }

        protected override void OnOK()
        {
            var v = new double[_inputs.Length];
            for (int i = 0; i < v.Length; i++)
            {
                if (!double.TryParse(_inputs[i].Text, NumberStyles.Float, CultureInfo.CurrentCulture, out v[i]) || v[i] < 0 || (i < 4 && v[i] == 0))
                {
                    _result.Text = "Enter a positive number for each value.";
                    return;
                }
            }
            double spot = v[0], strike = v[1], t = v[2] / 365, sigma = v[3] / 100, r = v[4] / 100;
            double d1 = (Math.Log(spot / strike) + (r + sigma * sigma / 2) * t) / (sigma * Math.Sqrt(t));
            double d2 = d1 - sigma * Math.Sqrt(t);
            double discount = strike * Math.Exp(-r * t);
            _result.Text = string.Format("Call: {0:0.00}   delta {1:0.000}\nPut: {2:0.00}   delta {3:0.000}",
                spot * N(d1) - discount * N(d2), N(d1), discount * N(-d2) - spot * N(-d1), N(d1) - 1);
        }

        /// <summary>Standard normal distribution function (Abramowitz and Stegun 26.2.17).</summary>
        private static double N(double x)
        {
            double k = 1 / (1 + 0.2316419 * Math.Abs(x));
            double tail = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI) *
                k * (0.319381530 + k * (-0.356563782 + k * (1.781477937 + k * (-1.821255978 + k * 1.330274429))));
            return x >= 0 ? 1 - tail : tail;
        }
    }
}
