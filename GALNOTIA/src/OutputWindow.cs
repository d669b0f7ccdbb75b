/*
 * The output pane under a market watch: a list of time-stamped messages (orders, alerts, chart
 * loading, connection and admin messages), newest first. Callable from any thread.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class OutputWindow : UserControl
    {
        public enum OutputIcon
        {
            Info,
            Report,
            Chart
        }

        private readonly ListView _list = new ListView();

        public OutputWindow()
        {
            _list.Dock = DockStyle.Fill;
            _list.View = View.Details;
            _list.FullRowSelect = true;
            _list.HeaderStyle = ColumnHeaderStyle.Nonclickable;
            _list.Columns.Add("Time", 140);
            _list.Columns.Add("Type", 60);
            _list.Columns.Add("Message", 600);
            Controls.Add(_list);
            Name = "OutputWindow";
        }

        public void DisplayOrdersAndAlerts(string message, OutputIcon icon)
        {
            DisplayConnectionStatus(message, icon, "", DateTime.Now.ToString(), _list.ForeColor);
        }

        public void DisplayConnectionStatus(string message, OutputIcon icon, string source, string time, Color color)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => DisplayConnectionStatus(message, icon, source, time, color)));
                return;
            }
            var item = new ListViewItem(new[] { time, icon.ToString(), source == "" ? message : source + ": " + message });
            item.ForeColor = color;
            _list.Items.Insert(0, item);
        }
    }
}
