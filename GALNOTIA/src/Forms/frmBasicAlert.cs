/*
 * Basic price alert on one contract, created on the broker's server (RayApi.CreateAlert → v1/alerts) or,
 * after EditBasicAlert, modified there (PUT v1/alerts/{id}). The server checks the condition against the
 * last price and pushes the alert; the reply is shown by the main window's AlertReply handler.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using Ray;

namespace GALNOTIA.Forms
{
    public class frmBasicAlert : Form
    {
        static readonly string[][] Conditions =
        {
            new[] { "ABOVE", "LTP above" }, new[] { "BELOW", "LTP below" }, new[] { "EQUALS", "LTP equals" },
            new[] { "CROSSES_ABOVE", "LTP crosses above" }, new[] { "CROSSES_BELOW", "LTP crosses below" },
            new[] { "COMES_INTO_EFFECT", "LTP enters range" }, new[] { "GOES_OUT_OF_EFFECT", "LTP leaves range" }
        };

        public Contract ContractData;
        public Button btnCreate;
        readonly frmMain _main;
        readonly ComboBox _condition, _frequency, _afterExpiry;
        readonly TextBox _value1, _value2, _message;
        readonly NumericUpDown _expiryDays, _waitMinutes;
        readonly Label _symbol;
        BasicAlert _editing;

        public frmBasicAlert(Contract contract, frmMain main, string ltp)
        {
            ContractData = contract;
            _main = main;
            Text = "Basic Alert";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(330, 290);
            _symbol = new Label { AutoSize = true, Text = contract.Exchange + " " + contract.StrTrdSymbol + "   LTP " + ltp };
            _condition = Combo(Conditions.Select(c => c[1]).ToArray());
            _value1 = new TextBox { Text = ltp };
            _value2 = new TextBox { Text = ltp, Enabled = false };
            _condition.SelectedIndexChanged += (s, e) => _value2.Enabled = Conditions[_condition.SelectedIndex][0].Contains("EFFECT");
            _frequency = Combo("ONCE", "EVERY_TIME");
            _expiryDays = new NumericUpDown { Minimum = 1, Maximum = 365, Value = 1 };
            _afterExpiry = Combo("DELETE", "PAUSE");
            _waitMinutes = new NumericUpDown { Minimum = 1, Maximum = 1440, Value = 1 };
            _message = new TextBox();
            btnCreate = new Button { Text = "Create", DialogResult = DialogResult.None };
            btnCreate.Click += btnCreate_Click;
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
            cancel.Click += (s, e) => Close();
            var table = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, Padding = new Padding(8) };
            table.Controls.Add(_symbol);
            table.SetColumnSpan(_symbol, 2);
            foreach (var row in new (string, Control)[] { ("Condition", _condition), ("Value", _value1), ("Upper value", _value2), ("Frequency", _frequency),
                ("Expiry (days)", _expiryDays), ("After expiry", _afterExpiry), ("Wait (minutes)", _waitMinutes), ("Message", _message), ("", btnCreate) })
            {
                table.Controls.Add(new Label { Text = row.Item1, AutoSize = true, Anchor = AnchorStyles.Left });
                row.Item2.Width = 170;
                table.Controls.Add(row.Item2);
            }
            table.Controls.Add(new Label());
            table.Controls.Add(cancel);
            Controls.Add(table);
            CancelButton = cancel;
        }

        static ComboBox Combo(params string[] items)
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            c.Items.AddRange(items);
            c.SelectedIndex = 0;
            return c;
        }

        /// <summary>Fills the form from an existing alert; the next submit modifies it.</summary>
        public void EditBasicAlert(BasicAlert alert)
        {
            _editing = alert;
            int i = Array.FindIndex(Conditions, c => c[0] == (alert.Condition ?? "").ToUpperInvariant());
            if (i >= 0) _condition.SelectedIndex = i;
            if (alert.UserSetValues.Length > 0) _value1.Text = alert.UserSetValues[0].ToString(CultureInfo.InvariantCulture);
            if (alert.UserSetValues.Length > 1) _value2.Text = alert.UserSetValues[alert.UserSetValues.Length - 1].ToString(CultureInfo.InvariantCulture);
            if (_frequency.Items.Contains(alert.Frequency)) _frequency.SelectedItem = alert.Frequency;
            if (_afterExpiry.Items.Contains(alert.StateAfterExpiry)) _afterExpiry.SelectedItem = alert.StateAfterExpiry;
            var left = DateTimeOffset.FromUnixTimeSeconds(alert.Expiry) - DateTimeOffset.UtcNow;
            _expiryDays.Value = Math.Max(1, Math.Min(365, (int)Math.Ceiling(left.TotalDays)));
            if (int.TryParse(alert.WaitTime, out int wait)) _waitMinutes.Value = Math.Max(1, Math.Min(1440, wait / 60));
            _message.Text = alert.UserMessage;
        }

        void btnCreate_Click(object sender, EventArgs e)
        {
            string condition = Conditions[_condition.SelectedIndex][0];
            bool range = condition.Contains("EFFECT");
            if (!decimal.TryParse(_value1.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v1) || v1 <= 0
                || (range && (!decimal.TryParse(_value2.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out decimal v2) || v2 <= v1)))
            {
                MessageBox.Show(range ? "Enter a price range: the upper value must be above the value." : "Enter a price above zero.", Global.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var values = range ? new[] { v1, decimal.Parse(_value2.Text, CultureInfo.InvariantCulture) } : new[] { v1 };
            string message = string.IsNullOrWhiteSpace(_message.Text) ? ContractData.StrTrdSymbol + " " + _condition.Text + " " + _value1.Text : _message.Text;
            RayApi.Instance(Global.data_server, Global.feed_server).CreateAlert(ContractData.Exchange, condition, (int)_expiryDays.Value, _frequency.Text,
                ContractData.Token, _afterExpiry.Text, message, values, ((int)_waitMinutes.Value * 60).ToString(), _editing?.ClientId ?? UserProfile.LoginId,
                _editing?.AlertId, _editing?.Status, ContractData.StrTrdSymbol, _editing != null);
            Close();
        }
    }
}
