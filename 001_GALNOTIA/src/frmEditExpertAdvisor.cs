/*
 * Manage expert advisors: pick one to edit its scripts and save it, or delete it, through ExpertAdvisorIO
 * (the web service's user data). FormSaveFlag tells the caller that something changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class frmEditExpertAdvisor : Form
    {
        readonly Dictionary<string, ExpertAdvisor> _advisors;
        readonly ListBox _list;
        readonly TextBox _description, _buy, _sell, _message;
        public bool FormSaveFlag;

        public frmEditExpertAdvisor(Dictionary<string, ExpertAdvisor> advisors)
        {
            _advisors = advisors ?? new Dictionary<string, ExpertAdvisor>();
            Text = "Manage Expert Advisors";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(620, 460);
            _list = new ListBox { Dock = DockStyle.Left, Width = 180 };
            _list.Items.AddRange(_advisors.Keys.OrderBy(k => k).Cast<object>().ToArray());
            _list.SelectedIndexChanged += (s, e) => ShowAdvisor(Selected);
            _description = Box(false);
            _buy = Box(true);
            _sell = Box(true);
            _message = Box(false);
            var save = new Button { Text = "Save", AutoSize = true };
            save.Click += (s, e) => Change(ea =>
            {
                ea.Description = _description.Text; ea.BuyScript = _buy.Text; ea.SellScript = _sell.Text; ea.Message = _message.Text;
                new ExpertAdvisorIO().SaveExpertAdvisor(ea);
            });
            var delete = new Button { Text = "Delete", AutoSize = true };
            delete.Click += (s, e) => Change(ea =>
            {
                if (MessageBox.Show("Delete " + ea.Name + "?", Global.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes) return;
                new ExpertAdvisorIO().DeleteExpertAdvisor(ea);
                _advisors.Remove(ea.Name);
                _list.Items.Remove(ea.Name);
            });
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            buttons.Controls.AddRange(new Control[] { save, delete });
            var editor = new Panel { Dock = DockStyle.Fill };
            editor.Controls.AddRange(new Control[] { _message, Caption("Message"), _sell, Caption("Sell script"), _buy, Caption("Buy script"), _description, Caption("Description") });
            Controls.AddRange(new Control[] { editor, buttons, _list });
        }

        static TextBox Box(bool multiline) => new TextBox { Dock = DockStyle.Top, Multiline = multiline, Height = multiline ? 90 : 22, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None };

        static Label Caption(string text) => new Label { Text = text, Dock = DockStyle.Top, Height = 18 };

        ExpertAdvisor Selected => _list.SelectedItem == null ? null : frmExpertAdvisors.LoadScripts(_advisors[(string)_list.SelectedItem]);

        void ShowAdvisor(ExpertAdvisor ea)
        {
            if (ea == null) return;
            _description.Text = ea.Description;
            _buy.Text = ea.BuyScript;
            _sell.Text = ea.SellScript;
            _message.Text = ea.Message;
        }

        void Change(Action<ExpertAdvisor> action)
        {
            var ea = Selected;
            if (ea == null) return;
            try
            {
                action(ea);
                FormSaveFlag = true;
            }
            catch (Exception ex) when (ex is ExpertAdvisorFormatException || ex is ExpertAdvisorIOException)
            {
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
