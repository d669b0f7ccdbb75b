/*
 * Dialog that lets the user pick a chart's periodicity, bar interval and look-back span for the
 * symbol selected in the data grid, restoring the previous choices from application settings.
 * GetChartSelection fills symbol and exchange, re-checks the saved radio buttons, shows the form
 * modally and returns m_selection once it closes. The three panels' CheckedChanged handlers keep
 * _periodicitySelection, _intervalSelect and _daysSelection pointing at the checked buttons,
 * relabel or hide buttons to suit the periodicity, and write each choice back to settings. OK
 * fills m_selection from those fields; cancel and Escape replace it with a new ChartSelection.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    public partial class frmSelectChart : NForm
    {
        /// <summary>
        /// Result returned by GetChartSelection. FormClosing, cancel and Escape replace it with a
        /// new instance when the dialog does not end with OK.
        /// </summary>
        ChartSelection m_selection = new ChartSelection();

        public ctlData CtlData;

        /// <summary>
        /// Each field holds the checked button of one panel. Their Text captions are the values
        /// that OK parses and the summary label shows, so a caption change changes the chart
        /// request.
        /// </summary>
        private RadioButton _periodicitySelection;
        private RadioButton _intervalSelect;
        private RadioButton _daysSelection;

        /// <summary>
        /// Keeps the data control so the selected grid row can be read and the symbol checked on
        /// OK. KeyPreview lets the form see Enter and Escape before the focused control does.
        /// </summary>
        public frmSelectChart(ctlData mCtlData)
        {
            InitializeComponent();
            if (new FileInfo(Global.IconPath).Exists)
            {
                Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            KeyPreview = true;
            KeyDown += frmSelectChart_KeyDown;
            if (frmMain.NevronPalette != null)
            {
                ApplyPalette(frmMain.NevronPalette);
            }
            CtlData = mCtlData;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Rejects the dialog while it stays open if no contract matches the grid's exchange
            // and symbol.
            if (CtlData.ReturnContractGivenExcgAndTrdSymbol(m_selection.Exchange, m_selection.Symbol)==null)
            {
                MessageBox.Show("Trading Symbol does not exit.", "Charts");
                return;
            }
            
            m_selection.Interval = int.Parse(_intervalSelect.Text);
            // Periodicity is chosen by the button caption. A caption that matches no case leaves
            // the previous Periodicity.
            switch (_periodicitySelection.Text)
            {
                case "Minute":
                    m_selection.Periodicity = DataManager.Periodicity.Minutely;
                    break;

                case "Hour":
                    m_selection.Periodicity = DataManager.Periodicity.Hourly;
                    break;

                case "Day":
                    m_selection.Periodicity = DataManager.Periodicity.Daily;
                    break;

                case "Week":
                    m_selection.Periodicity = DataManager.Periodicity.Weekly;
                    break;
            }
            m_selection.Interval = int.Parse(_intervalSelect.Text);
            m_selection.Days = int.Parse(_daysSelection.Text);

            //Save intial setting 
            Properties.Settings.Default.Days = m_selection.Days;
            // Settings are written before the Daily coercion below, so the saved Interval keeps
            // the last interval button even for a Day chart.
            Properties.Settings.Default.Symbol = m_selection.Symbol;
            Properties.Settings.Default.Interval = m_selection.Interval;
            Properties.Settings.Default.Bars = m_selection.Bars;

            // In Day mode panel2 is hidden, but _intervalSelect still holds the last intraday
            // button (for example 15). Forcing 1 keeps a daily request at one day per bar.
            if (m_selection.Periodicity == DataManager.Periodicity.Daily
                && m_selection.Interval != 1)
            {
                m_selection.Interval = 1;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Reads symbol and exchange from the grid, restores the saved selections, opens the dialog
        /// modally and blocks until it closes.
        /// </summary>
        public ChartSelection GetChartSelection()
        {
            var symbol = CtlData.GetSelectedTrdSymbolFromGrid();
            Properties.Settings.Default.Symbol = symbol;
            m_selection.Symbol = Properties.Settings.Default.Symbol;
            m_selection.Exchange = CtlData.GetSelectedExchangeFromGrid();
            Text = $"{Properties.Settings.Default.Symbol} Chart";

            RadioButton perioditySelection = null;

            // Setting Checked fires that panel's CheckedChanged handler. Periodicity is restored
            // first so Day mode has already relabelled panel3 in months before the saved day
            // caption is matched.
            foreach (var c in panel1.Controls.OfType<RadioButton>().Where(r => r.Text == Properties.Settings.Default.ChartPeriodSelection))
            {
                c.Checked = true;
                perioditySelection = c;
                break;
            }
            // Falls back to Minute when the saved caption matches no button.
            _periodicitySelection = perioditySelection ?? minNRB;

            RadioButton intervalSel = null;

            foreach (var c in panel2.Controls.OfType<RadioButton>().Where(r => r.Text == Properties.Settings.Default.ChartIntervalSelection))
            {
                c.Checked = true;
                intervalSel = c;
                break;
            }
            _intervalSelect = intervalSel;

            RadioButton daysSel = null;

            foreach (var c in panel3.Controls.OfType<RadioButton>().Where(r => r.Text == Properties.Settings.Default.ChartDaySelection))
            {
                c.Checked = true;
                daysSel = c;
                break;
            }
            _daysSelection = daysSel;

            // Defaults when nothing matched: interval 1 and the first days button.
            if (_periodicitySelection == null) _periodicitySelection = minNRB;
            if (_intervalSelect == null) _intervalSelect = nInterval1;
            if (_daysSelection == null) _daysSelection = nday1;
            // nday9 and nday10 start hidden. A saved 90 or 120-day intraday span must be shown, or
            // the restored choice would be invisible.
            if (_daysSelection != null && _periodicitySelection != null)
            {
                if (_periodicitySelection.Text == "Minute" || _periodicitySelection.Text == "Hour")
                {
                    if (_daysSelection.Text == "90" || _daysSelection.Text == "120")
                    {
                        nday9.Visible = true;
                        nday10.Visible = true;
                    }

                }
            }
            // In Day mode panel3 has two buttons captioned 60 (hidden nday8, visible nday5) and
            // two captioned 120 (hidden nday10, visible nday6). The hidden ones come first in
            // Controls order, so the loop can check a hidden button; these lines move the check to
            // the visible one.
            if (_daysSelection != null && _periodicitySelection != null
                    && _periodicitySelection.Text == "Day"
                    && _daysSelection.Text == "60")
            {
                nday5.Checked = true;
            }
            else if (_daysSelection != null && _periodicitySelection != null
                        && _periodicitySelection.Text == "Day"
                        && _daysSelection.Text == "120")
            {
                nday6.Checked = true;
            }

            UserInfoDisplayLabelText();



            TopMost = true;

            // When ShowDialog returns, m_selection has been filled by OK or reset by FormClosing.
            ShowDialog();
            return m_selection;
        }

        /// <summary>
        /// Any close without an OK result, including the title-bar close, discards the partly
        /// filled selection.
        /// </summary>
        private void frmSelectChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult != DialogResult.OK)
            {
                m_selection = new ChartSelection();
            }
        }
        private void cmdCancel_Click(object sender, EventArgs e)
        {
            m_selection = new ChartSelection();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Enter goes through the OK handler so the symbol check still applies. Setting
        /// DialogResult on the modal form closes it for Escape.
        /// </summary>
        private void frmSelectChart_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    cmdOK.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    m_selection = new ChartSelection();
                    DialogResult = DialogResult.Cancel;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        /// <summary>
        /// Runs for both the button losing and the button gaining the check. Each run reads the
        /// current Checked states, so both runs give the same result.
        /// </summary>
        private void periodicityCommon_CheckedChanged(object sender, EventArgs e)
        {
            if (dayNRB.Checked)
            {
                // Day mode turns the span into months: six choices, 12 to 120. A check left on a
                // now-hidden button moves back to nday1, and the interval panel is hidden.
                daylbl.Text = "Months";
                nday1.Text = "12";
                nday2.Text = "24";
                nday3.Text = "36";
                nday4.Text = "48";
                nday5.Text = "60";
                nday6.Text = "120";
                nday7.Visible = false; nday8.Visible = false; nday9.Visible = false; nday10.Visible = false;
                if (nday10.Checked || nday9.Checked || nday7.Checked || nday8.Checked)
                {
                    nday1.Checked = true;
                }
                panel2.Visible = false;
                infoLbl.Text = "";
            }
            else if (minNRB.Checked)
            {
                daylbl.Text = "Days";
                periodicity_panel3_update();
                panel2.Visible = true;
                nInterval1.Text = "1";
                nInterval2.Text = "2";
                nInterval3.Text = "3";
                nInterval4.Text = "4";
                nInterval5.Text = "5";
                nInterval6.Visible = true; nInterval7.Visible = true; nInterval8.Visible = true; nInterval9.Visible = true;
                nInterval6.Text = "10";
                nInterval7.Text = "15";
                nInterval8.Text = "20";
                nInterval9.Text = "30";
            }
            else if (hourNRB.Checked)
            {
                // Hour mode offers intervals 1, 2, 4, 6 and 8 on the first five buttons and hides
                // the rest. A check on a hidden button falls back to nInterval1.
                daylbl.Text = "Days";
                periodicity_panel3_update();
                panel2.Visible = true;
                nInterval1.Text = "1";
                nInterval2.Text = "2";
                nInterval3.Text = "4";
                nInterval4.Text = "6";
                nInterval5.Text = "8";
                nInterval6.Visible = false; nInterval7.Visible = false; nInterval8.Visible = false; nInterval9.Visible = false;
                if (nInterval6.Checked || nInterval7.Checked || nInterval8.Checked || nInterval9.Checked)
                {
                    nInterval1.Checked = true;
                }
            }
            // Both fields are re-read because the branches above may have moved the days check to
            // nday1.
            _periodicitySelection = panel1.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            _daysSelection = panel3.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);

            UserInfoDisplayLabelText();
            Properties.Settings.Default.ChartPeriodSelection = _periodicitySelection.Text;
        }

        /// <summary>
        /// Restores the day captions for Minute and Hour. It reveals only up to 60; nday9 and
        /// nday10 remain as they were.
        /// </summary>
        private void periodicity_panel3_update()
        {
            nday1.Text = "1";
            nday2.Text = "2";
            nday3.Text = "5";
            nday4.Text = "10";
            nday5.Text = "15";
            nday6.Text = "30";
            nday7.Text = "45";
            nday8.Text = "60";
            nday7.Visible = true;   nday8.Visible = true;
            nday9.Text = "90";      nday10.Text = "120";
            infoLbl.Text = "Use upto 60 days for optimum performance";
        }

        /// <summary>
        /// Records the checked interval button, refreshes the summary and saves the caption.
        /// </summary>
        private void nIntervalCommon_CheckedChanged(object sender, EventArgs e)
        {
            _intervalSelect = panel2.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            UserInfoDisplayLabelText();
            Properties.Settings.Default.ChartIntervalSelection = _intervalSelect.Text;
        }

        /// <summary>
        /// For intraday charts the longer spans unlock step by step. Choosing 60 reveals 90, and
        /// choosing 90 reveals 120. Choosing any span other than 60, 90 or 120 hides both again.
        /// </summary>
        private void ndayCommon_CheckedChanged(object sender, EventArgs e)
        {
            _daysSelection = panel3.Controls.OfType<RadioButton>().FirstOrDefault(r => r.Checked);
            if (_daysSelection != null)
            {
                if (_daysSelection.Text != "60" && _daysSelection.Text != "90" && _daysSelection.Text != "120" && _periodicitySelection.Text != "Day")
                {
                    nday9.Visible = false;
                    nday10.Visible = false;
                }
            }
            if (_daysSelection != null)
            {
                if (_daysSelection.Text == "60" && _periodicitySelection.Text != "Day")
                {
                    nday9.Visible = true;
                    nday10.Visible = false;
                }
                else if (_daysSelection.Text == "90" && _periodicitySelection.Text != "Day")
                {
                    nday10.Visible = true;
                }
            }
            UserInfoDisplayLabelText();
            Properties.Settings.Default.ChartDaySelection = _daysSelection.Text;
        }


        /// <summary>
        /// Builds the summary text under the panels. It does nothing until all three selections are
        /// set, as happens when handlers fire during restoration.
        /// </summary>
        private void UserInfoDisplayLabelText()
        {
            var d1 = System.DateTime.Now;
            var d2 = System.DateTime.Now;
            if (_periodicitySelection == null || _daysSelection == null || _intervalSelect == null)
                return;
            userInfolbl.ForeColor = System.Drawing.Color.Coral;
            if (_periodicitySelection.Text != "Day")
            {
                // d1 and d2 are the same start date, N days back. The text gives that date when it
                // falls on a weekday and the span in days when it falls on a weekend, for example
                // "5 Minute chart from <long date>" or "1 Hour chart of 10 days".
                d1 = System.DateTime.Now.AddDays(-System.Convert.ToInt16(_daysSelection.Text));
                d2 = System.DateTime.Now.AddDays(-System.Convert.ToInt16(_daysSelection.Text));

                userInfolbl.Text = _intervalSelect.Text + " " + _periodicitySelection.Text + " chart " +
                (d1.DayOfWeek != System.DayOfWeek.Saturday && d2.DayOfWeek != System.DayOfWeek.Sunday ? "from " + System.DateTime.Now.AddDays(-System.Convert.ToInt16(_daysSelection.Text)).ToString("D") : "of " + _daysSelection.Text + " days ");
            }
            else
            {
                // In Day mode the captions are months. The start is N months back plus one day, so
                // with 12 the label starts on the day after the same date a year ago.
                var d = System.DateTime.Now.AddMonths(-System.Convert.ToInt16(_daysSelection.Text));
                d = d.AddDays(1);
                var d_str = d.ToString("D");
                userInfolbl.Text = userInfolbl.Text = _periodicitySelection.Text + " chart from " + d_str;
            }
        }
    }
}
