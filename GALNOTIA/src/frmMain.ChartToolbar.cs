/*
 * Loads named index and sector watchlists from menu clicks, and keeps the docked chart toolbar's
 * captions and drop-down lists in step with the active chart. Drop-down close handlers push the
 * user's choice into the chart (price style, bar interval, day or year range, indicator). They
 * then rewrite the fixed buttons' captions through PriceStyleNameFixed, DisplayToolbarDaysMenu and
 * ChangeMonthtoyear, and most end with EnableToolBarItem. Most methods read the form's
 * m_ActiveChart and return early when it is null, while the interval handler finds the chart from
 * the active dock document instead. The FloatingToolbar setting decides whether captions and
 * enable states go to the fixed toolbar or to the chart's own menu items. Captions carry leading
 * spaces to fixed widths, so code that compares against them trims first.
 */
#region "Imports"
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using System.Text.RegularExpressions;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using GALNOTIA.Forms;
using Modulus;

using Microsoft.CSharp;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;
#endregion

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        #region LOAD STOCKS, LOAD WORKSPACE
        /// <summary>
        /// Every watchlist handler in this region has the same shape: it raises DefaultWorkspace,
        /// then calls LoadStocksWorkSpace with its own list name and false. Only the name string
        /// differs between handlers, so adding a list means adding a handler that passes a new
        /// name.
        /// </summary>
        private void mnuNifty50_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("Nifty50", false);
        }

        private void mnuBankNifty_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyBank", false);
        }

        private void mnuNiftyMidCap50_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyMidCap50", false);
        }

        private void mnuNiftyNext50_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyNext50", false);
        }

        private void mnuNiftyEnergy_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyEnergy", false);
        }

        private void mnuNiftyfmcg_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyFMCG", false);
        }

        private void mnuNiftyAuto_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyAuto", false);
        }

        private void mnuNiftyIT_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyIT", false);
        }

        private void mnuNiftyInfra_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyInfra", false);
        }

        private void mnuNiftyMetal_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyMetal", false);
        }

        private void mnuNiftyPharma_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyPharma", false);
        }

        private void mnuNiftyRealty_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyRealty", false);
        }

        /// <summary>
        /// The BSE sector handlers use the same two steps as the Nifty handlers. Only the list name
        /// passed to LoadStocksWorkSpace changes.
        /// </summary>
        private void mnuBSEAuto_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSEAuto", false);
        }

        private void mnuBSEFMC_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSEFMC", false);
        }
        
        private void mnuBSEIT_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSEIT", false);
        }
        
        private void mnuBSEMetal_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSEMetal", false);
        }
        
        private void mnuBSERealty_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSERealty", false);
        }

        private void mnuBSEPower_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSEPower", false);
        }

        private void mnuBSEOnG_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("BSEOnG", false);
        }

        private void mnuNiftyCommodities_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyCommodities", false);
        }

        private void mnuNiftyConsumption_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyConsumption", false);
        }

        private void mnuNiftyMedia_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyMedia", false);
        }

        private void mnuNiftyMNC_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyMNC", false);
        }

        private void mnuNiftyPSE_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyPSE", false);
        }

        private void mnuNiftyPSUBank_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyPSUBank", false);
        }

        private void mnuNiftyServSector_Click(System.Object sender, Nevron.UI.WinForm.Controls.CommandEventArgs e)
        {
            DefaultWorkspace = true;
            LoadStocksWorkSpace("NiftyServSector", false);
        }
        /// <summary>
        /// Sets the price-style caption on the fixed toolbar. With no active chart, the caption
        /// comes from the combo's current text through a fixed table of short labels. With an
        /// active chart, the combo, the chart's own price-style menu and the fixed button are all
        /// set from the chart's Chartpricestyle through its PriceStyleMap.
        /// </summary>
        internal void PriceStyleNameFixed(string chartname)
        {
            // No chart is open here, so only the fixed button's caption changes and no chart state
            // is touched.
            if (m_ActiveChart == null)
            {
                // GetItemText returns the displayed text of the selected item, which is what the
                // case labels below match against. Text that matches no label leaves the caption
                // as it was.
                var activeChart = cboPriceStyleChartFixed.GetItemText(cboPriceStyleChartFixed.SelectedItem);
                switch (activeChart)
                {
                    case "Line Chart":
                        cmdChartTypeFixed.Properties.Text = "Line";
                        break;
                    case "Bar Chart":
                        cmdChartTypeFixed.Properties.Text = "Bar-Ch";
                        break;
                    case "Candle Chart":
                        cmdChartTypeFixed.Properties.Text = "Candle";
                        break;
                    case "Candle Volume":
                        cmdChartTypeFixed.Properties.Text = "CanVol";
                        break;
                    case "EquiVolume":
                        // Padding keeps the short label at a set width: "Eq-Vol" has 6 characters,
                        // so PadLeft(7) gives one leading space.
                        cmdChartTypeFixed.Properties.Text = "Eq-Vol".PadLeft(7);
                        break;
                    case "EquiVolume Shadow":
                        cmdChartTypeFixed.Properties.Text = "E-Shad";
                        break;
                    case "Heikin Ashi":
                        cmdChartTypeFixed.Properties.Text = "H-Ashi".PadLeft(7);
                        break;
                    case "Kagi":
                        cmdChartTypeFixed.Properties.Text = "KagiCh";
                        break;
                    case "Point & Figure":
                        // The doubled ampersand keeps the & from being read as a mnemonic marker
                        // in the caption. "P&&Fig" has 6 characters, so PadLeft(8) adds two
                        // spaces.
                        cmdChartTypeFixed.Properties.Text = "P&&Fig".PadLeft(8);
                        break;
                    case "Renko":
                        cmdChartTypeFixed.Properties.Text = "Renko".PadLeft(6);
                        break;
                    case "Three Line Break":
                        cmdChartTypeFixed.Properties.Text = "3LBrk".PadLeft(7);
                        break;
                }
            }
            else
            {
                // The switch picks the case by the chartname argument, but every branch reads
                // Chartpricestyle for the actual text, so callers pass the chart's own
                // Chartpricestyle.
                switch (chartname)
                {
                    case "Line Chart":
                        // The combo, the chart's menu caption and the fixed button are all set
                        // together so the three stay in step. CharttypeText later copies the menu
                        // caption onto the fixed button.
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];

                        break;
                    case "Bar Chart":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];

                        break;
                    case "Candle Chart":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];

                        break;
                    case "Candle Volume":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        // From Candle Volume onward, every style also unchecks the chart's
                        // day-separator menu item. Line, Bar and Candle leave it as it was.
                        m_ActiveChart.mnuDaySeparator.Checked = false;

                        break;
                    case "EquiVolume":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        // The same pad widths as the no-chart table are used here, so one style
                        // shows the same caption whether or not a chart is active.
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(7);
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(7);
                        m_ActiveChart.mnuDaySeparator.Checked = false;

                        break;
                    case "EquiVolume Shadow":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        m_ActiveChart.mnuDaySeparator.Checked = false;

                        break;
                    case "Heikin Ashi":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(7);
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(7);
                        m_ActiveChart.mnuDaySeparator.Checked = false;

                        break;
                    case "Kagi":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle];
                        m_ActiveChart.mnuDaySeparator.Checked = false;

                        break;
                    case "Point & Figure":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(8);
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(8);

                        m_ActiveChart.mnuDaySeparator.Checked = false;

                        break;
                    case "Renko":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        // "Renko" has 5 characters, so PadLeft(6) gives one leading space on both
                        // the chart menu and the fixed button.
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(6);
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(6);
                        m_ActiveChart.mnuDaySeparator.Checked = false;


                        break;
                    case "Three Line Break":
                        this.cboPriceStyleChartFixed.SelectedItem = m_ActiveChart.Chartpricestyle;
                        m_ActiveChart.mnuPriceStyleChart.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(7);
                        this.cmdChartTypeFixed.Properties.Text = m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle].PadLeft(7);
                        m_ActiveChart.mnuDaySeparator.Checked = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Applies the style picked in the fixed combo to the active chart. It redraws only when
        /// the style actually changes.
        /// </summary>
        private void cboPriceStyleChartFixed_DropDownClosed(object sender, EventArgs e)
        {
            if (m_ActiveChart == null) { return; }

            // The chart's style is updated first, because the comparison and PriceStyleNameFixed
            // below both read Chartpricestyle.
            m_ActiveChart.Chartpricestyle = cboPriceStyleChartFixed.GetItemText(this.cboPriceStyleChartFixed.SelectedItem);
            // The caption is trimmed because captions carry padding while map values do not. For
            // example, " Eq-Vol" trims to "Eq-Vol" and matches, so choosing the current style
            // again causes no redraw.
            if (this.cmdChartTypeFixed.Properties.Text.Trim() != m_ActiveChart.PriceStyleMap[m_ActiveChart.Chartpricestyle])
            {
                m_ActiveChart.ChartPriceStyle(m_ActiveChart.Chartpricestyle);

                PriceStyleNameFixed(m_ActiveChart.Chartpricestyle);
            }
            // Toolbar enable states are refreshed on every close, even when the style did not
            // change.
            EnableToolBarItem();
            // The chart's _pricestyle flag is cleared after every close, whether or not a redraw
            // happened.
            m_ActiveChart._pricestyle = false;
        }

        //Technical ANALYSIS
        private void cboTechnicalAnalysisFixed_DropDownClosed(object sender, EventArgs e)
        {
            // Adds the study picked in the fixed indicator combo to the active chart. If nothing
            // is picked, the chart's technical analysis is reset instead.
            if (m_ActiveChart == null) { return; }
            var StudyName = cboTechnicalAnalysisFixed.GetItemText(cboTechnicalAnalysisFixed.SelectedItem);

            // Both the selected item's text and the typed text must be empty before the reset
            // runs. Either one on its own is enough to go on.
            if (string.IsNullOrEmpty(cboTechnicalAnalysisFixed.SelectedText) && string.IsNullOrEmpty(StudyName))
            {
                m_ActiveChart.ResetTechAnalysis();
            }
            else
            {
                // When no item is selected, the typed text is used as the study name.
                if (string.IsNullOrEmpty(StudyName))
                {
                    StudyName = cboTechnicalAnalysisFixed.SelectedText;
                }

                // The loop casts each item to string, so the combo must hold strings only. Equals
                // matches the name exactly, including case, and the first match becomes the
                // selection.
                foreach (string item in this.cboTechnicalAnalysisFixed.Items)
                {
                    if (item.Equals(StudyName))
                    {
                        this.cboTechnicalAnalysisFixed.SelectedItem = item;
                        break;
                    }
                }
                if (this.cboTechnicalAnalysisFixed.SelectedItem != null)
                {
                    // The chart is marked as running analysis and the study button is disabled
                    // before the indicator is added. The combo is hidden afterwards.
                    m_ActiveChart._techAnalysis = true;
                    this.cmdStudyFixed.Enabled = false;
                    m_ActiveChart.AddIndicator(StudyName);
                    this.cboTechnicalAnalysisFixed.Visible = false;

                }

            }
        }

        //cboIntervalFrameFixed
        private void cboIntervalFrameFixed_KeyDown(object sender, KeyEventArgs e)
        {
            // Up and Down are marked handled so the arrow keys cannot step through intervals. An
            // interval changes only when an item is picked and the drop-down closes.
            if ((e.KeyCode == Keys.Down || e.KeyCode == Keys.Up))
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Applies the picked bar interval to the chart in the active dock document. It then
        /// rewrites the interval and range captions and swaps the range list between day values and
        /// month values.
        /// </summary>
        private void cboIntervalFrameFixed_DropDownClosed(object sender, EventArgs e)
        {
            // This local variable hides the form's m_ActiveChart field, so this handler works only
            // on the chart found in the active document.
            ctlChart m_ActiveChart = null;
            NUIDocument doc = m_DockManager.DocumentManager.ActiveDocument;

            // A chart is recognised by its client control's Name. For any other document the local
            // stays null and the handler returns.
            if (doc.Client.Name == "ctlChart") { m_ActiveChart = (ctlChart)doc.Client; }
            if (m_ActiveChart == null) { return; }
            // The combo is disabled and hidden while the chart reloads. It is enabled again at the
            // end but stays hidden.
            cboIntervalFrameFixed.Enabled = false;
            cboIntervalFrameFixed.Visible = false;
            // The chart is reloaded only when the pick differs from the trimmed caption. For
            // example, picking "Day" while the caption is " Day" does nothing to the chart.
            if (cboIntervalFrameFixed.SelectedItem.ToString().Trim() != cmdMTFCFixed.Properties.Text.Trim())
            {
                m_ActiveChart.Multiframetimecall(cboIntervalFrameFixed.SelectedItem.ToString().Trim());
            }

            // Splitting on runs of non-digits leaves the leading number first: "15M" gives "15"
            // then an empty string. Only the minute branch reads this result.
            String[] l_toks = Regex.Split(this.cboIntervalFrameFixed.SelectedItem.ToString().Trim(), @"\D+");
            // "Wkl" and "Mo" are tested before the Contains("M") branch. "Mo" contains an M and
            // would otherwise be treated as a minute interval.
            if (cboIntervalFrameFixed.SelectedItem.ToString() == "Wkl")
            {
                this.cmdMTFCFixed.Properties.Text = "Wkl".PadLeft(4);
                // Daily, weekly and monthly bars use a range counted in months, so the range
                // caption becomes a year label and the list is filled with ChartDailyMonths.
                ChangeMonthtoyear(m_ActiveChart.Localvarmonths);
                cboDaysChartFixed.Items.Clear();
                cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartDailyMonths);
            }
            else if (cboIntervalFrameFixed.SelectedItem.ToString() == "Mo")
            {
                this.cmdMTFCFixed.Properties.Text = "Mo".PadLeft(4);
                ChangeMonthtoyear(m_ActiveChart.Localvarmonths);
                cboDaysChartFixed.Items.Clear();
                cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartDailyMonths);
            }
            else if (cboIntervalFrameFixed.SelectedItem.ToString().Contains("M") || cboIntervalFrameFixed.SelectedItem.ToString().Contains("H"))
            {
                if (this.cboIntervalFrameFixed.SelectedItem.ToString().Contains("H"))
                {
                    // Hour items are padded to five characters. For example, "1H" becomes "   1H",
                    // the same caption AdvancedChartToolbar builds for hourly bars.
                    this.cmdMTFCFixed.Properties.Text = this.cboIntervalFrameFixed.SelectedItem.ToString().PadLeft(5);
                }
                else
                {
                    // Minute counts above 5 are shown as is. Counts of 5 or less are padded to
                    // four characters, so "3M" becomes "  3M", matching AdvancedChartToolbar.
                    this.cmdMTFCFixed.Properties.Text = Convert.ToInt16(l_toks[0]) > 5 ? cboIntervalFrameFixed.SelectedItem.ToString() : cboIntervalFrameFixed.SelectedItem.ToString().PadLeft(4);

                }
                // This builds the day caption for intraday bars. For example, 10 gives "10D", 3
                // gives "   3D" and 0 gives "Intra".
                if (m_ActiveChart.localvardays > 5)
                    cmdDayFixed.Properties.Text = m_ActiveChart.localvardays.ToString() + "D";
                else if (m_ActiveChart.localvardays <= 5 && m_ActiveChart.localvardays != 0)
                    cmdDayFixed.Properties.Text = m_ActiveChart.localvardays.ToString().PadLeft(4) + "D";
                else if (m_ActiveChart.localvardays == 0)
                    cmdDayFixed.Properties.Text = "Intra";
                // Intraday bars use the day-based range list, ChartMinHourDays.
                cboDaysChartFixed.Items.Clear();
                cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartMinHourDays);
            }
            else if (cboIntervalFrameFixed.SelectedItem.ToString() == "Day")
            {
                this.cmdMTFCFixed.Properties.Text = "Day".PadLeft(4);
                ChangeMonthtoyear(m_ActiveChart.Localvarmonths);
                cboDaysChartFixed.Items.Clear();
                cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartDailyMonths);
            }
            cboIntervalFrameFixed.Enabled = true;
            EnableToolBarItem();
        }
        /// <summary>
        /// Sets the interval and range captions from the active document's title and the chart's
        /// periodicity. This is used when the toolbar must show the state of an existing chart
        /// rather than a new pick.
        /// </summary>
        internal void AdvancedChartToolbar()
        {
            // The title is split on whitespace, and its last word selects the branch below.
            string[] l_toks = m_DockManager.DocumentManager.ActiveDocument.Text.Split();

            if (m_ActiveChart == null)
            {
                // With no chart open, the toolbar shows a default of one-minute bars over one day.
                this.cmdMTFCFixed.Properties.Text = "1M".PadLeft(4);
                this.cmdDayFixed.Properties.Text = "1D".PadLeft(5);

            }
            else
            {
                // The three drop-downs are moved to fixed spots on the toolbar.
                cboDaysChartFixed.Location = new Point(536, 24);
                cboTechnicalAnalysisFixed.Location = new Point(654, 27);
                cboPriceStyleChartFixed.Location = new Point(591, 27);

                if (l_toks[l_toks.Length - 1] == "Daily")
                {
                    this.cmdMTFCFixed.Properties.Text = "Day".PadLeft(4);
                    ChangeMonthtoyear(m_ActiveChart.Localvarmonths);
                    cboDaysChartFixed.Items.Clear();
                    cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartDailyMonths);
                }
                else if (l_toks[l_toks.Length - 1] == "Weekly")
                {
                    this.cmdMTFCFixed.Properties.Text = "Wkl".PadLeft(4);
                    ChangeMonthtoyear(m_ActiveChart.Localvarmonths);
                    cboDaysChartFixed.Items.Clear();
                    cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartDailyMonths);
                }
                else if (l_toks[l_toks.Length - 1] == "Monthly")
                {
                    this.cmdMTFCFixed.Properties.Text = "Mo".PadLeft(4);
                    ChangeMonthtoyear(m_ActiveChart.Localvarmonths);
                    cboDaysChartFixed.Items.Clear();
                    cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartDailyMonths);
                }
                else if (l_toks.Length >= 3)
                {
                    // The chart's MfBarSize is used first. Only when it is 0 is the size parsed
                    // from the title, so a title whose second-to-last word is "5" gives 5.
                    int l_mf_bar_size = m_ActiveChart.MfBarSize;
                    if (l_mf_bar_size == 0)
                    {
                        l_mf_bar_size = Convert.ToInt16(l_toks[l_toks.Length - 2]);
                    }
                    switch (m_ActiveChart.m_Periodicity)
                    {
                        case DataManager.Periodicity.Minutely:

                            // For example, 15 gives "15M" and 3 gives "  3M". Any periodicity not
                            // listed here leaves the interval caption unchanged.
                            cmdMTFCFixed.Properties.Text = (l_mf_bar_size > 5) ? l_mf_bar_size.ToString() + "M" : l_mf_bar_size.ToString().PadLeft(3) + "M";


                            break;

                        case DataManager.Periodicity.Hourly:

                            cmdMTFCFixed.Properties.Text = l_mf_bar_size.ToString().PadLeft(4) + "H";


                            break;

                    }
                    // The range caption and list are rebuilt from the chart's day count, as the
                    // interval handler does for intraday bars.
                    DisplayToolbarDaysMenu(m_ActiveChart.localvardays);
                    cboDaysChartFixed.Items.Clear();
                    cboDaysChartFixed.Items.AddRange(m_ActiveChart.ChartMinHourDays);
                }

            }
        }


        /// <summary>
        /// Refreshes the price-style captions for the active chart, then copies the chart menu's
        /// caption onto the fixed button. In fixed mode, PriceStyleNameFixed has already given both
        /// the same text, so the copy changes nothing there.
        /// </summary>
        internal void CharttypeText()
        {
            if (m_ActiveChart == null) { return; }
            if (AppSettings.ChartColorSettings.FloatingToolbar == true)
            {
                m_ActiveChart.PriceStyleName(m_ActiveChart.Chartpricestyle);
            }
            else
            {
                PriceStyleNameFixed(m_ActiveChart.Chartpricestyle);
            }
            cmdChartTypeFixed.Properties.Text = m_ActiveChart.mnuPriceStyleChart.Properties.Text;
        }
        /// <summary>
        /// Locks or unlocks the interval, range, scrip-search and price-style controls of whichever
        /// toolbar is in use, based on what is running on the active chart.
        /// </summary>
        internal void EnableDisableMtfcnScripsearch()
        {
            if (m_ActiveChart == null) { return; }


            if (AppSettings.ChartColorSettings.FloatingToolbar == false)
            {
                // Any one of these conditions locks the four controls: a consensus report has run,
                // expert advisors exist, the EA button is shown, an alert or backtest chart is
                // active, or _data holds entries.
                if (m_ActiveChart._consensusReportRan == true || m_ActiveChart._expertAdvisors.Count >= 1 || m_ActiveChart.cmdEAs.Visible == true || m_ActiveChart.Genalertchart == true || m_ActiveChart.Backtestchart == true || m_ActiveChart._data.Count >= 1)
                {
                    cmdMTFCFixed.Enabled = false;
                    cmdDayFixed.Enabled = false;
                    cmdSearchScripFixed.Enabled = false;
                    cboPriceStyleChartFixed.Enabled = false;
                }
                else if (m_ActiveChart._hidecnt != 0 || m_ActiveChart._showcnt != 0)
                {
                    return;
                }
                else if (m_ActiveDocumentName != "ctlChart")
                {
                    return;
                }
                else
                {
                    cmdMTFCFixed.Enabled = true;
                    cmdDayFixed.Enabled = true;
                    cmdSearchScripFixed.Enabled = true;
                    cboPriceStyleChartFixed.Enabled = true;
                }
            }
            else
            {
                if (m_ActiveChart._consensusReportRan == true || m_ActiveChart._expertAdvisors.Count >= 1 || m_ActiveChart.cmdEAs.Visible == true || m_ActiveChart.Genalertchart == true || m_ActiveChart.Backtestchart == true || m_ActiveChart._data.Count >= 1)
                {
                    m_ActiveChart.mnuMTFC.Enabled = false;
                    m_ActiveChart.mnuDay.Enabled = false;
                    m_ActiveChart.mnuViewScrip.Enabled = false;
                    m_ActiveChart.mnuPriceStyleChart.Enabled = false;
                }
                else if (m_ActiveChart._hidecnt != 0 || m_ActiveChart._showcnt != 0)
                {
                    return;
                }
                else
                {
                    m_ActiveChart.mnuMTFC.Enabled = true;
                    m_ActiveChart.mnuDay.Enabled = true;
                    m_ActiveChart.mnuViewScrip.Enabled = true;
                    m_ActiveChart.mnuPriceStyleChart.Enabled = true;
                }
            }
        }

        /// <summary>
        /// Forwards the fixed toolbar's text command to the main mnuText command, so both run the
        /// same handler.
        /// </summary>
        private void cmdTextFixed_Click(object sender, CommandEventArgs e)
        {
            mnuText.PerformClick();
        }

        /// <summary>
        /// Forwards to the chart's own day menu item, so the fixed and floating toolbars share one
        /// range handler.
        /// </summary>
        private void cmdDayFixed_Click(object sender, CommandEventArgs e)
        {

            if (m_ActiveChart == null) { return; }
            m_ActiveChart.mnuDay.PerformClick();
        }


        /// <summary>
        /// Applies the picked range to the active chart. It turns year counts into months for
        /// daily, weekly and monthly bars, and then rewrites the range caption.
        /// </summary>
        private void cboDaysChartFixed_DropDownClosed(object sender, EventArgs e)
        {
            if (m_ActiveChart == null) { return; }
            if (m_ActiveDocumentName != "ctlChart") { return; }

            // With no item picked, only the toolbar enable states are refreshed.
            if (cboDaysChartFixed.SelectedItem == null)
            {
                EnableToolBarItem();
                return;
            }
            int dchrtval = 0;
            string[] l_toks = Regex.Split(this.cboDaysChartFixed.SelectedItem.ToString().Trim(), @"\D+");
            // "Intra" has no digits to parse, so it maps straight to 0. Any other item gives its
            // leading number, so "2Y" gives 2.
            dchrtval = (this.cboDaysChartFixed.SelectedItem.ToString() == "Intra") ? 0 : Convert.ToInt32(l_toks[0]);
            // Daily, weekly and monthly charts count the range in months, so the year items 1 to 5
            // and 10 become 12 to 60 and 120. Other values pass through unchanged.
            if (m_ActiveChart.m_Periodicity == DataManager.Periodicity.Daily || m_ActiveChart.m_Periodicity == DataManager.Periodicity.Weekly || m_ActiveChart.m_Periodicity == DataManager.Periodicity.Monthly)
            {
                switch (dchrtval)
                {
                    case 1:
                        dchrtval = 12;
                        break;

                    case 2:
                        dchrtval = 24;
                        break;

                    case 3:
                        dchrtval = 36;
                        break;

                    case 4:
                        dchrtval = 48;
                        break;

                    case 5:
                        dchrtval = 60;
                        break;

                    case 10:
                        dchrtval = 120;
                        break;

                }
            }
            // The chart reloads only when the trimmed caption differs from the picked text. For
            // example, a caption of "    2Y" trims to "2Y", so picking 2Y again does nothing.
            if (cmdDayFixed.Properties.Text.Trim() != cboDaysChartFixed.SelectedItem.ToString())
            {
                m_ActiveChart.Dayschange(dchrtval);
            }

            cboDaysChartFixed.Visible = false;
            cboDaysChartFixed.DroppedDown = false;
            // Intraday charts get a day caption from the raw value. Other charts get a year
            // caption from the converted month count, so 24 gives "2Y".
            if (m_ActiveChart.m_Periodicity == DataManager.Periodicity.Minutely || m_ActiveChart.m_Periodicity == DataManager.Periodicity.Hourly)
            {
                DisplayToolbarDaysMenu(dchrtval);
            }
            else
            {
                ChangeMonthtoyear(dchrtval);
            }
            EnableToolBarItem();
        }

        /// <summary>
        /// Writes a day-count caption to the chart's day menu when the toolbar floats, or to the
        /// fixed day button otherwise. The floating branch reads m_ActiveChart without checking it,
        /// so a chart must be active in that mode.
        /// </summary>
        internal void DisplayToolbarDaysMenu(int dayval)
        {
            if (AppSettings.ChartColorSettings.FloatingToolbar == true)
            {
                // Padding narrows as the number grows: 3 gives "     3D", 30 gives "   30D", 120
                // gives "120D" and 0 gives "Intra". Negative values match no branch and leave the
                // caption unchanged.
                if (dayval < 10 && dayval != 0)
                    this.m_ActiveChart.mnuDay.Properties.Text = dayval.ToString().PadLeft(6) + "D";
                else if (dayval >= 10 && dayval < 100)
                    this.m_ActiveChart.mnuDay.Properties.Text = dayval.ToString().PadLeft(5) + "D";
                else if (dayval == 0)
                    this.m_ActiveChart.mnuDay.Properties.Text = "Intra";
                else if (dayval >= 100)
                    this.m_ActiveChart.mnuDay.Properties.Text = dayval.ToString() + "D";
            }
            else
            {
                if (dayval < 10 && dayval != 0)
                    this.cmdDayFixed.Properties.Text = dayval.ToString().PadLeft(6) + "D";
                else if (dayval >= 10 && dayval < 100)
                    this.cmdDayFixed.Properties.Text = dayval.ToString().PadLeft(5) + "D";
                else if (dayval == 0)
                    this.cmdDayFixed.Properties.Text = "Intra";
                else if (dayval >= 100)
                    this.cmdDayFixed.Properties.Text = dayval.ToString() + "D";
            }

        }
        /// <summary>
        /// Turns a month count into a year caption on the chart's day menu when the toolbar floats,
        /// or on the fixed day button otherwise. Month counts not listed fall back to the 1Y label,
        /// so 6 gives 1Y as well.
        /// </summary>
        internal void ChangeMonthtoyear(int monthval)
        {
            if (AppSettings.ChartColorSettings.FloatingToolbar == true)
            {
                // The caption is cleared first, but every case, including the default, writes a
                // new label straight after.
                m_ActiveChart.mnuDay.Properties.Text = "";
                switch (monthval)
                {
                    case 12:
                        // The floating labels are wider: " 1Y" padded to 8 gives six spaces before
                        // the 1, and "10Y" padded to 6 gives three spaces.
                        m_ActiveChart.mnuDay.Properties.Text = " 1Y".PadLeft(8);
                        break;

                    case 24:
                        m_ActiveChart.mnuDay.Properties.Text = " 2Y".PadLeft(8);
                        break;

                    case 36:
                        m_ActiveChart.mnuDay.Properties.Text = " 3Y".PadLeft(8);
                        break;

                    case 48:
                        m_ActiveChart.mnuDay.Properties.Text = " 4Y".PadLeft(8);
                        break;

                    case 60:
                        m_ActiveChart.mnuDay.Properties.Text = " 5Y".PadLeft(8);
                        break;

                    case 120:
                        m_ActiveChart.mnuDay.Properties.Text = "10Y".PadLeft(6);
                        break;

                    default:
                        m_ActiveChart.mnuDay.Properties.Text = " 1Y".PadLeft(8);
                        break;
                }
            }
            else
            {
                cmdDayFixed.Properties.Text = "";
                switch (monthval)
                {
                    case 12:
                        // The fixed toolbar uses narrower padding: "1Y" padded to 6 gives four
                        // leading spaces, and "10Y" padded to 5 gives two.
                        cmdDayFixed.Properties.Text = "1Y".PadLeft(6);
                        break;

                    case 24:
                        cmdDayFixed.Properties.Text = "2Y".PadLeft(6);
                        break;

                    case 36:
                        cmdDayFixed.Properties.Text = "3Y".PadLeft(6);
                        break;

                    case 48:
                        cmdDayFixed.Properties.Text = "4Y".PadLeft(6);
                        break;

                    case 60:
                        cmdDayFixed.Properties.Text = "5Y".PadLeft(6);
                        break;

                    case 120:
                        cmdDayFixed.Properties.Text = "10Y".PadLeft(5);
                        break;

                    default:
                        cmdDayFixed.Properties.Text = "1Y".PadLeft(6);
                        break;
                }
            }
        }
        #endregion
    }
}
