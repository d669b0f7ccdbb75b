/*
 * Advanced alert panel: a TradeScript condition watched on a contract's live one-minute bars. The
 * history primes the script; each new bar is appended and, when the script's alert fires, an alert
 * (side, quantity, product at the last price) goes to the main window's generated alerts
 * (frmMain.OnAlertGenerated). SaveAlert keeps the definition under Res\Alerts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.DataFeed
{
    public class ctlAlert : UserControl, IDataSubscriber
    {
        public TextBox txtSymbol, ExchangeTextBox;
        public Button btnAlertSelectSymbol;
        public ComboBox ProdTypeCb;
        readonly frmMain _main;
        readonly ctlData _ctlData;
        readonly TextBox _name, _script;
        readonly ComboBox _side;
        readonly NumericUpDown _qty;
        readonly Button _start;
        TradeScriptLib.Alert _alert;
        Contract _contract;
        DataManager.BarData _last;

        public ctlAlert(frmMain main, ctlData data)
        {
            _main = main;
            _ctlData = data;
            Name = "ctlAlert";
            _name = new TextBox { Width = 120 };
            txtSymbol = new TextBox { ReadOnly = true, Width = 150 };
            ExchangeTextBox = new TextBox { ReadOnly = true, Width = 60 };
            btnAlertSelectSymbol = new Button { Text = "Select Symbol", AutoSize = true };
            btnAlertSelectSymbol.Click += (s, e) => { using (var f = new Forms.frmSymbolSelectionAlertsBacktest(this)) f.ShowDialog(); };
            ProdTypeCb = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
            ProdTypeCb.Items.AddRange(new object[] { "MIS", "CNC" });
            ProdTypeCb.SelectedIndex = 0;
            _side = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
            _side.Items.AddRange(new object[] { "BUY", "SELL" });
            _side.SelectedIndex = 0;
            _qty = new NumericUpDown { Minimum = 1, Maximum = 1000000, Value = 1, Width = 70 };
            _start = new Button { Text = "Start", AutoSize = true };
            _start.Click += (s, e) => { if (_alert == null) Start(); else Disconnect(); };
            _script = ctlBacktest.Script();
            _script.Height = 120;
            var bar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            bar.Controls.AddRange(new Control[] { Caption("Name"), _name, btnAlertSelectSymbol, ExchangeTextBox, txtSymbol, _side, _qty, ProdTypeCb, _start });
            Controls.AddRange(new Control[] { _script, ctlBacktest.Caption("Alert when (TradeScript):"), bar });
        }

        static Label Caption(string text) => new Label { Text = text, AutoSize = true, Padding = new Padding(0, 6, 0, 0) };

        public string alertName => _name.Text;

        void Start()
        {
            _contract = _ctlData.ReturnContractGivenExcgAndTrdSymbol(ExchangeTextBox.Text, txtSymbol.Text);
            if (_contract == null || string.IsNullOrWhiteSpace(_script.Text))
            {
                MessageBox.Show("Please select a symbol and enter the alert script.", Global.AppName);
                return;
            }
            var bars = ctlChart.FetchBars(_main, _contract, DataManager.Periodicity.Minutely, 1, 1);
            _alert = ScriptRunner.NewAlert(string.IsNullOrWhiteSpace(alertName) ? "Alert" : alertName, _script.Text, _contract.StrTrdSymbol);
            foreach (var b in bars) ScriptRunner.Append(_alert, b);
            _alert.OnAlert += (s, a) => BeginInvoke(new MethodInvoker(Raise));
            _main.DataApi?.AddWatch(_contract.StrTrdSymbol, this, DataManager.Periodicity.Minutely, 1, bars);
            _ctlData.SubscribeScrip(_contract);
            _start.Text = "Stop";
            _main.ShowStatus("Alert " + alertName + " running on " + _contract.StrTrdSymbol, Color.Black);
        }

        void Raise()
        {
            _main.OnAlertGenerated(new AlertDetails
            {
                Timestamp = DateTime.Now, SourceComponent = "Alert: " + alertName, AlertName = alertName, TradingSymbol = _contract.StrTrdSymbol,
                Exchange = _contract.Exchange, OrderSide = _side.Text, OrderType = "LIMIT", Price = _last?.ClosePrice ?? 0,
                Quantity = (int)_qty.Value, ProductType = ProdTypeCb.Text, Validity = "DAY"
            });
        }

        public IntPtr GetHandle() => IsDisposed ? IntPtr.Zero : Handle;

        /// <summary>A finished bar is appended to the script when the next one starts.</summary>
        public void BarUpdate(string Symbol, DataManager.Periodicity BarType, int BarSize, DataManager.BarData Bar, bool IsNewBar)
        {
            if (IsNewBar && _last != null && _alert != null) ScriptRunner.Append(_alert, _last);
            _last = Bar;
        }

        public void PriceUpdate(string Symbol, DateTime TradeDate, double LastPrice, long Volume) { }

        public void NewTimeStamp(DateTime TimeStamp) { }

        /// <summary>Stops watching the live bars.</summary>
        public void Disconnect()
        {
            if (_contract != null) _main.DataApi?.RemoveWatch(_contract.StrTrdSymbol, this);
            _alert = null;
            _start.Text = "Start";
        }

        /// <summary>Writes the alert's definition to Res\Alerts\&lt;name&gt;.alert when it has a script.</summary>
        public void SaveAlert(bool closing)
        {
            if (string.IsNullOrWhiteSpace(_script.Text)) return;
            string dir = Path.Combine(Application.StartupPath, "Res", "Alerts");
            Directory.CreateDirectory(dir);
            string name = string.IsNullOrWhiteSpace(alertName) ? "Alert" : string.Concat(alertName.Split(Path.GetInvalidFileNameChars()));
            File.WriteAllLines(Path.Combine(dir, name + ".alert"), new[] { alertName, ExchangeTextBox.Text, txtSymbol.Text, _side.Text,
                _qty.Value.ToString(), ProdTypeCb.Text, _script.Text });
        }
    }
}
