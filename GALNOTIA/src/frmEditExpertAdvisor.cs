/*
 * One expert advisor's editor: a new advisor (name, description, buy and sell scripts, message, public) or,
 * given one, an existing advisor's fields. Save stores it through ExpertAdvisorIO (the web service's user
 * data) and in the caller's list; FormSaveFlag tells the caller that something was saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class frmEditExpertAdvisor : Form
    {
        readonly Dictionary<string, ExpertAdvisor> _advisors;
        readonly TextBox _name, _description, _buy, _sell, _message;
        readonly CheckBox _public;
        public bool FormSaveFlag;

        public frmEditExpertAdvisor(Dictionary<string, ExpertAdvisor> advisors, ExpertAdvisor ea = null)
        {
            _advisors = advisors ?? new Dictionary<string, ExpertAdvisor>();
            Text = ea == null ? "Create Expert Advisor" : "Edit Expert Advisor: " + ea.Name;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(520, 500);
            _name = Field("Name", false);
            _description = Field("Description", false);
            _buy = Field("Buy script", true);
            _sell = Field("Sell script", true);
            _message = Field("Message, e.g. [Buy|Sell] signal", false);
            _public = new CheckBox { Text = "Public", Dock = DockStyle.Top };
            var editor = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
            foreach (Control c in new Control[] { _public, _message, _sell, _buy, _description, _name }) editor.Controls.AddRange(new[] { c, (Control)c.Tag });
            var save = new Button { Text = "Save", Dock = DockStyle.Bottom };
            save.Click += (s, e) => Save();
            Controls.AddRange(new Control[] { editor, save });
            if (ea == null) return;
            _name.Text = ea.Name;
            _name.ReadOnly = true;
            _description.Text = ea.Description;
            _buy.Text = ea.BuyScript;
            _sell.Text = ea.SellScript;
            _message.Text = ea.Message;
            _public.Checked = ea.IsPublic;
        }

        /// <summary>A text box with its caption label (kept in Tag).</summary>
        static TextBox Field(string caption, bool multiline) => new TextBox
        {
            Dock = DockStyle.Top, Multiline = multiline, Height = multiline ? 70 : 22, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None,
            Tag = new Label { Text = caption, Dock = DockStyle.Top, Height = 18 }
        };

        void Save()
        {
            try
            {
                var ea = new ExpertAdvisor(_name.Text.Trim(), _description.Text, _buy.Text, _sell.Text, _message.Text, frmMain.LicenseKey, _public.Checked);
                if (ea.Name.Length == 0 || (ea.BuyScript.Trim().Length == 0 && ea.SellScript.Trim().Length == 0))
                {
                    MessageBox.Show("An expert advisor needs a name and a buy or sell script.", Global.AppName);
                    return;
                }
                new ExpertAdvisorIO().SaveExpertAdvisor(ea);
                ea.Loaded = true;
                _advisors[ea.Name] = ea;
                FormSaveFlag = true;
                Close();
            }
            catch (Exception ex) when (ex is ExpertAdvisorFormatException || ex is ExpertAdvisorIOException)
            {
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
