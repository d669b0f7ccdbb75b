/*
 * Expert advisors. Apply mode lists the advisors with a tick for those running on the chart; OK adds the
 * newly ticked ones to the chart and removes the unticked ones. Edit mode (SetEditMode(true)) edits the
 * selected advisor in frmEditExpertAdvisor or deletes it through ExpertAdvisorIO (the web service's user
 * data); Changed then tells the caller to reload the list.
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
        readonly FlowLayoutPanel _edit;
        public bool Changed;

        public frmExpertAdvisors(Dictionary<string, ExpertAdvisor> advisors, bool create, ctlChart chart)
        {
            _advisors = advisors ?? new Dictionary<string, ExpertAdvisor>();
            _chart = chart;
            StartPosition = FormStartPosition.CenterParent;
            Size = new Size(420, 400);
            _list = new CheckedListBox { Dock = DockStyle.Fill };
            foreach (var name in _advisors.Keys.OrderBy(k => k))
                _list.Items.Add(name, chart != null && chart._expertAdvisors.Any(x => x.Name == name));
            var edit = new Button { Text = "Edit...", AutoSize = true };
            edit.Click += (s, e) => Change(ea =>
            {
                using (var f = new frmEditExpertAdvisor(_advisors, LoadScripts(ea))) { f.ShowDialog(this); return f.FormSaveFlag; }
            });
            var delete = new Button { Text = "Delete", AutoSize = true };
            delete.Click += (s, e) => Change(ea =>
            {
                if (MessageBox.Show("Delete " + ea.Name + "?", Global.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes) return false;
                new ExpertAdvisorIO().DeleteExpertAdvisor(ea);
                _advisors.Remove(ea.Name);
                _list.Items.Remove(ea.Name);
                return true;
            });
            _edit = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34 };
            _edit.Controls.AddRange(new Control[] { edit, delete });
            var ok = new Button { Text = "OK", Dock = DockStyle.Bottom };
            ok.Click += (s, e) => { if (_edit.Visible) Close(); else Apply(); };
            Controls.AddRange(new Control[] { _list, _edit, ok });
            SetEditMode(create);
        }

        public void SetEditMode(bool edit)
        {
            _edit.Visible = edit;
            _list.CheckOnClick = !edit;
            Text = edit ? "Edit Expert Advisors" : "Apply Expert Advisors";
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

        /// <summary>Runs an edit or delete on the selected advisor; Changed records that one was edited or deleted.</summary>
        void Change(Func<ExpertAdvisor, bool> action)
        {
            if (_list.SelectedItem == null) return;
            try
            {
                Changed |= action(_advisors[(string)_list.SelectedItem]);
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
