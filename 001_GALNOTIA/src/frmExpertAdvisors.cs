/*
 * Expert advisors. Apply mode lists the advisors with a tick for those running on the chart; OK adds the
 * newly ticked ones to the chart and removes the unticked ones. Create mode (SetEditMode(true)) edits a
 * new advisor (name, description, buy and sell scripts, message, public) and saves it through
 * ExpertAdvisorIO to the web service's user data; Iscancelled then tells the caller to reload the list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Serialization;
using GALNOTIA.modulusfe.platform;

namespace GALNOTIA
{
    public class frmExpertAdvisors : Form
    {
        readonly Dictionary<string, ExpertAdvisor> _advisors;
        readonly ctlChart _chart;
        readonly CheckedListBox _list;
        readonly Panel _editor;
        readonly TextBox _name, _description, _buy, _sell, _message;
        readonly CheckBox _public;
        public bool Iscancelled;

        public frmExpertAdvisors(Dictionary<string, ExpertAdvisor> advisors, bool create, ctlChart chart)
        {
            _advisors = advisors ?? new Dictionary<string, ExpertAdvisor>();
            _chart = chart;
            Text = "Expert Advisors";
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(520, 480);
            _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };
            foreach (var name in _advisors.Keys.OrderBy(k => k))
                _list.Items.Add(name, chart != null && chart._expertAdvisors.Any(x => x.Name == name));
            _name = Field("Name", false);
            _description = Field("Description", false);
            _buy = Field("Buy script", true);
            _sell = Field("Sell script", true);
            _message = Field("Message, e.g. [Buy|Sell] signal", false);
            _public = new CheckBox { Text = "Public", Dock = DockStyle.Top };
            _editor = new Panel { Dock = DockStyle.Fill, Visible = false, AutoScroll = true };
            foreach (Control c in new Control[] { _public, _message, _sell, _buy, _description, _name }) _editor.Controls.AddRange(new[] { c, (Control)c.Tag });
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { if (_editor.Visible) Save(); else Apply(); };
            Controls.AddRange(new Control[] { _editor, _list, ok });
            SetEditMode(create);
        }

        /// <summary>A text box with its caption label (kept in Tag) for the editor.</summary>
        static TextBox Field(string caption, bool multiline) => new TextBox
        {
            Dock = DockStyle.Top, Multiline = multiline, Height = multiline ? 70 : 22, ScrollBars = multiline ? ScrollBars.Vertical : ScrollBars.None,
            Tag = new Label { Text = caption, Dock = DockStyle.Top, Height = 18 }
        };

        public void SetEditMode(bool edit)
        {
            _editor.Visible = edit;
            _list.Visible = !edit;
            Text = edit ? "Create Expert Advisor" : "Apply Expert Advisors";
        }

        void Apply()
        {
            if (_chart == null) { MessageBox.Show("Open a chart to apply expert advisors to.", Global.AppName); return; }
            for (int i = 0; i < _list.Items.Count; i++)
            {
                var ea = _advisors[(string)_list.Items[i]];
                bool on = _chart._expertAdvisors.Any(x => x.Name == ea.Name);
                if (_list.GetItemChecked(i) && !on) _chart.AddExpertAdvisor(ea);
                else if (!_list.GetItemChecked(i) && on) _chart.RemoveExpertAdvisor(ea);
            }
            Close();
        }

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
                Iscancelled = true;
                Close();
            }
            catch (Exception ex) when (ex is ExpertAdvisorFormatException || ex is ExpertAdvisorIOException)
            {
                MessageBox.Show(ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>The advisor with its scripts: ExpertAdvisorIO lists names only, so the stored advisor is
        /// read from the web service (the user's data, or the public data) the first time it is needed.</summary>
        internal static ExpertAdvisor LoadScripts(ExpertAdvisor ea)
        {
            if (ea == null || ea.Loaded) return ea;
            try
            {
                using (var svc = new Service())
                {
                    string xml = svc.GetUserData(frmMain.ClientID, frmMain.ClientPassword, ea.License == "Public" ? "Public" : frmMain.LicenseKey, "Expert Advisor: " + ea.Name);
                    if (!string.IsNullOrEmpty(xml))
                    {
                        var stored = (ExpertAdvisor)new XmlSerializer(typeof(ExpertAdvisor)).Deserialize(new StringReader(xml));
                        ea.Description = stored.Description ?? "";
                        ea.BuyScript = stored.BuyScript;
                        ea.SellScript = stored.SellScript;
                        ea.Message = stored.Message;
                        ea.IsPublic = stored.IsPublic;
                    }
                }
                ea.Loaded = true;
            }
            catch (Exception ex)
            {
                DataManager.LogFile("Expert advisor " + ea.Name + ": " + ex.Message, "ExpertAdvisor");
            }
            return ea;
        }
    }
}
