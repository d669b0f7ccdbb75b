/*
 * Lets the user narrow down one tradable contract through a chain of combo boxes and hands the
 * chosen trade symbol to whichever target the form was built for. Each selection fills the next
 * box from a DDFDataManager dictionary, keyed by joining the earlier choices with underscores, and
 * then selects that box's first item, so the selection events fire one after another: exchange,
 * segment, instrument name, symbol, trade symbols and expiry, then strike. The expiry, strike and
 * type handlers do not filter cboTrdSymbol; they search its items for the one whose text matches
 * the chosen parts. Exactly one of the backtest, alert or chart references is set per constructor,
 * and AddBtn_Click branches on which one is non-null.
 */
namespace GALNOTIA.Forms
{
    using System;
    using System.Linq;
    using System.Windows.Forms;
    using global::GALNOTIA.DataFeed;
    using global::GALNOTIA;

    public partial class frmSymbolSelectionAlertsBacktest : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by the backtest constructor; AddBtn_Click checks it first, so it takes
        /// precedence over the other two targets.
        /// </summary>
        ctlBacktest _BackTest;

        /// <summary>
        /// Set only by the alert constructor; used when _BackTest is null.
        /// </summary>
        ctlAlert _alerts;

        /// <summary>
        /// Set only by the chart constructor, together with _frmMain; the chart branch of
        /// AddBtn_Click is taken only when both other targets are null.
        /// </summary>
        internal ctlChart CtlChart;

        /// <summary>
        /// Needed only by the chart branch, to save and apply templates and to show status text.
        /// </summary>
        private frmMain _frmMain;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel1;
        private Panel symPanel;
        internal ComboBox cboTrdSymbol;
        internal ComboBox cboSymbol;
        internal Nevron.UI.WinForm.Controls.NButton AddBtn;
        internal ComboBox cboExpiry;
        internal ComboBox cboNormOrSpread;
        internal ComboBox cboStrike;
        internal ComboBox cboType;
        internal ComboBox cboInstName;
        internal ComboBox cboExng;

        /// <summary>
        /// Opens the dialog for a backtest panel. The target is stored before InitializeComponent,
        /// so it is already set when any event wired up by the designer fires.
        /// </summary>
        public frmSymbolSelectionAlertsBacktest(ctlBacktest backTest)
        {
            _BackTest = backTest;
            InitializeComponent();
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }

            //Only the subscribed exchanges will show up.
            foreach (string exchange in UserProfile.Exchanges)
            {
                // Several subscribed exchange codes can map to the same display name, so each name
                // is added only once.
                if (!cboExng.Items.Contains(Global.ExchangeMap[exchange]))
                {
                    cboExng.Items.Add(Global.ExchangeMap[exchange]);
                }
            }
            // With KeyPreview on, the form's KeyDown handler sees Enter and Escape before the
            // focused combo box does.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(frmSymbolSelectionAlertsBacktest_KeyDown);
            this.Focus();
        }
        /// <summary>
        /// Opens the dialog for an alert panel; apart from the stored target, setup is the same as
        /// in the backtest constructor.
        /// </summary>
        public frmSymbolSelectionAlertsBacktest(ctlAlert alerts)
        {
            _alerts = alerts;
            InitializeComponent();
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }

            //Only the subscribed exchanges will show up.
            foreach (string exchange in UserProfile.Exchanges)
            {
                if (!cboExng.Items.Contains(Global.ExchangeMap[exchange]))
                {
                    cboExng.Items.Add(Global.ExchangeMap[exchange]);
                }
            }
            KeyPreview = true;
            KeyDown += new KeyEventHandler(frmSymbolSelectionAlertsBacktest_KeyDown);
            this.Focus();
        }

        /// <summary>
        /// Opens the dialog to change the symbol on a live chart; frmMain is kept for template and
        /// status calls made after the change.
        /// </summary>
        public frmSymbolSelectionAlertsBacktest(ctlChart ctlChart, frmMain frmMain)
        {
            CtlChart = ctlChart;
            _frmMain = frmMain;
            InitializeComponent();
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                this.Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }

            //Only the subscribed exchanges will show up.
            foreach (string exchange in UserProfile.Exchanges)
            {
                if (!cboExng.Items.Contains(Global.ExchangeMap[exchange]))
                {
                    cboExng.Items.Add(Global.ExchangeMap[exchange]);
                }
            }

            KeyPreview = true;
            KeyDown += new KeyEventHandler(frmSymbolSelectionAlertsBacktest_KeyDown);
            this.Focus();
        }


        /// <summary>
        /// Fills the strike list using the five-part key exchange_segment_instrument_symbol_expiry.
        /// Selecting the first strike raises cboStrike_SelectedIndexChanged, which then picks the
        /// matching trade symbol. It does nothing while no symbol is chosen.
        /// </summary>
        void PopulateStrikePrice()
        {
            if (cboSymbol.Text == "")
            {
                return;
            }
            cboStrike.Items.Clear();
            if (DDFDataManager.Strike.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text))
            {
                cboStrike.Items.AddRange(DDFDataManager.Strike[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text].ToArray());
            }
            // Clears text left over from the previous contract, so an empty list shows a blank
            // box.
            cboStrike.ResetText();
            if (cboStrike.Items.Count > 0)
            {
                cboStrike.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Fills the expiry list using the four-part key exchange_segment_instrument_symbol.
        /// Selecting the first expiry raises cboExpiry_SelectedIndexChanged, which in turn fills
        /// the strikes.
        /// </summary>
        void PopulateExpiry()
        {
            if (cboSymbol.Text == "")
            {
                return;
            }
            cboExpiry.Items.Clear();
            string exp = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (DDFDataManager.Expiry.ContainsKey(exp))
            {
                cboExpiry.Items.AddRange(DDFDataManager.Expiry[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
            }
            cboExpiry.ResetText();
            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Resets the later stages whenever the segment changes. Symbol and instrument are enabled,
        /// while type, strike and expiry stay off until cboInstName_SelectedIndexChanged decides
        /// which of them apply. The type box is reset to "CE".
        /// </summary>
        void PopulateInstrumentComboboxBasedOnExchange()
        {
            cboInstName.Enabled = true;
            cboSymbol.Enabled = true;
            cboType.Enabled = false;
            cboStrike.Enabled = false;
            cboExpiry.Enabled = false;
            cboType.ResetText();
            cboType.SelectedText = "CE";
            cboInstName.Items.Clear();
            cboSymbol.Items.Clear();

            if (DDFDataManager.InstName.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text))
            {
                cboInstName.Items.AddRange(DDFDataManager.InstName[cboExng.Text + "_" + cboNormOrSpread.Text].ToArray());
            }

            // For NSE and BSE the "EQ" instrument is preselected instead of the first item in the
            // list.
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
            {
                cboInstName.SelectedItem = "EQ";
            }
            else
            {
                if (cboInstName.Items.Count > 0)
                {
                    cboInstName.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Fills the segment list for the chosen exchange. Setting SelectedIndex to 0 raises
        /// cboNormOrSpread_SelectedIndexChanged, which continues the cascade into the instrument
        /// list.
        /// </summary>
        void PopulateNormOrSpreadCombobox()
        {
            cboNormOrSpread.Items.Clear();

            if (DDFDataManager.NormOrSpread.ContainsKey(cboExng.Text))
            {
                cboNormOrSpread.Items.AddRange(DDFDataManager.NormOrSpread[cboExng.Text].ToArray());
            }
            if (cboNormOrSpread.Items.Count > 0)
            {
                cboNormOrSpread.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// After the filters have been selected, this function
        /// extracts the actual trade symbols from the Symbols dictionary and displays them in the combobox cboTrdSymbol.
        /// </summary>
        void FillTrdSymbolComboBox()
        {
            // Fills the trade symbols for the chosen symbol and selects the first one, so a symbol
            // without expiries already has a usable contract selected.
            if (cboSymbol.Text != null && cboSymbol.Text.Trim() != "")
            {
                cboTrdSymbol.Items.Clear();

                string dictKey = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;

                if (DDFDataManager.TrdSymbols.ContainsKey(dictKey))
                {
                    cboTrdSymbol.Items.AddRange(DDFDataManager.TrdSymbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
                }

                if (cboTrdSymbol.Items.Count > 0)
                {
                    cboTrdSymbol.SelectedIndex = 0;
                }
                // Only names that start with FUT or OPT load expiries, and this check is by prefix
                // alone, unlike the enabling rules in cboInstName_SelectedIndexChanged.
                if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.StartsWith("OPT"))
                {
                    PopulateExpiry();
                }
            }
        }

        #region Event_Handlers

        /// <summary>
        /// Blank exchange text, such as while the box is being reset, stops the cascade here.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExng.Text == null || cboExng.Text.Trim() == "")
            {
                return;
            }

            if (cboNormOrSpread.Items.Count > 0)
            {
                cboNormOrSpread.Items.Clear();
            }
            PopulateNormOrSpreadCombobox();
        }

        /// <summary>
        /// Widens the symbol drop-down by exchange (250 for BSE, 100 for NFO, 91 otherwise) before
        /// checking for a blank instrument name, so the width changes even when nothing is loaded.
        /// </summary>
        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExng.Text == "BSE")
            {
                cboSymbol.DropDownWidth = 250;
            }
            else if (cboExng.Text == "NFO")
            {
                cboSymbol.DropDownWidth = 100;
            }
            else
            {
                cboSymbol.DropDownWidth = 91;
            }
            if (cboInstName.Text == null || cboInstName.Text.Trim() == "")
            {
                return;
            }

            cboSymbol.Items.Clear();
            // Symbols are keyed by the three-part key exchange_segment_instrument. Selecting the
            // first symbol raises cboSymbol_SelectedIndexChanged, which loads the trade symbols.
            if (DDFDataManager.Symbols.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text))
            {
                cboSymbol.Items.AddRange(DDFDataManager.Symbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text].ToArray());
            }

            if (cboSymbol.Items.Count > 0)
            {
                cboSymbol.SelectedIndex = 0;
            }

            // Enables boxes by substring of the instrument name. Options get strike, type and
            // expiry; futures get expiry only; INDEX and UND get none. Option names are tested
            // first, and a name that matches none of the rules leaves the boxes as they were.
            if (cboInstName.Text.StartsWith("OPT") || cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                cboStrike.Enabled = true;
                cboType.Enabled = true;
                cboExpiry.Enabled = true;
            }
            else if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = true;
            }
            else if (cboInstName.Text.Contains("INDEX"))
            {
                cboStrike.Enabled = false;
                cboExpiry.Enabled = false;
                cboType.Enabled = false;
            }
            else if (cboInstName.Text.Contains("UND"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = false;
            }
        }



        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTrdSymbolComboBox();
            // Clears the highlight that the selection leaves on the symbol text.
            cboSymbol.SelectionLength = 0;
        }

        /// <summary>
        /// Turns the expiry text into the form used inside trade symbols and selects the first
        /// trade symbol that carries it. A five-character expiry such as "NOV17" becomes "17NOV",
        /// so a FUT instrument must end with "17NOVFUT". Three-character and longer expiries are
        /// used as they are. Other lengths leave the search string empty, and the first item then
        /// matches.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            string expdd = "";
            string expmmm = "";
            string exp = cboExpiry.Text.Trim();
            if (exp.Length == 5)
            {
                expdd = exp.Substring(0, 3);
                expmmm = exp.Substring(exp.Length - 2);
            }
            else if (exp.Length == 3)
            {
                expdd = exp;
            }
            else if (exp.Length > 5)
            {
                expdd = exp;
            }
            foreach (string instrument in cboTrdSymbol.Items)
            {
                string expShort = expmmm + expdd;
                // Only the exact name "FUT" uses the stricter ends-with test; every other
                // instrument name accepts the expiry anywhere in the trade symbol.
                if (cboInstName.SelectedItem.ToString() == "FUT")
                {
                    if (instrument.EndsWith(expShort.ToUpper() + "FUT"))
                    {
                        cboTrdSymbol.SelectedItem = instrument;
                        break;
                    }
                }
                else
                {
                    if (instrument.Contains(expShort.ToUpper()))
                    {
                        cboTrdSymbol.SelectedItem = instrument;
                        break;
                    }
                }

            }

            // Strikes are filled after the trade symbol is picked, so the strike handler refines
            // the expiry-based selection.
            PopulateStrikePrice();
        }

        /// <summary>
        /// Picks the trade symbol for the chosen strike. Any exception, for example from Substring
        /// on an expiry shorter than three characters, is swallowed, and the current selection is
        /// kept.
        /// </summary>
        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string expdd = "";
                string expmmm = "";
                // Expiries longer than five characters and three-character ones are searched as
                // they are; other ones are reordered as last two plus first three characters, the
                // same as in the expiry handler.
                if (cboExpiry.Text.Length > 5)
                {
                    expmmm = cboExpiry.Text;
                }
                else if (cboExpiry.Text.Length == 3)
                {
                    expdd = cboExpiry.Text;
                    expmmm = cboExpiry.Text;
                }
                else
                {
                    expdd = cboExpiry.Text.Substring(0, 3);
                    expmmm = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + expdd;
                }

                foreach (string instrument in cboTrdSymbol.Items)
                {
                    // BFO options are matched by a three-character code that sits between the
                    // symbol root and the strike, rather than by expiry text.
                    if (cboExng.Text == "BFO" && cboInstName.Text.StartsWith("OPT"))
                    {
                        if (instrument.Contains(cboStrike.Text) && !cboSymbol.Text.Trim().Equals(""))
                        {
                            string symbol = cboSymbol.Text;
                            // The last three characters of the chosen symbol are dropped to get
                            // the root that starts the trade symbol.
                            symbol = symbol.Substring(0, symbol.Length - 3);
                            if (instrument.Contains(symbol))
                            {
                                string instr = instrument.Substring(symbol.Length, instrument.Length - symbol.Length);
                                string strik = cboStrike.Text;
                                if (!strik.Trim().Equals(""))
                                {
                                    instr = instr.Substring(0, instr.Length - strik.Length);
                                    // The remaining code must read week-of-month marker, month
                                    // marker, then the first letter of the option type. The week
                                    // index comes from FindIndexOfExpiryDate, and the month is
                                    // looked up with the first three characters of the expiry.
                                    // This branch has no break, so the last instrument that
                                    // matches wins.
                                    if (instr.Length == 3)
                                    {
                                        char[] bsecode = instr.ToCharArray();
                                        int weekExpIndx = FindIndexOfExpiryDate(cboExpiry.Text);
                                        if (cboExpiry.Text.Length > 5)
                                        {
                                            expdd = Convert.ToDateTime(cboExpiry.Text).ToString("MMM", System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        if (bsecode[0] == Global.BfoWeekExpiryMapping[weekExpIndx] && bsecode[1] == Global.BfoMonthMapping[expdd.ToUpper()] && cboType.Text[0] == bsecode[2])
                                        {
                                            cboTrdSymbol.SelectedItem = instrument;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Other exchanges need expiry plus strike in the trade symbol and the
                        // option type as its last two characters.
                        if (instrument.Contains((expmmm + cboStrike.Text).ToUpper()) && instrument.Substring(instrument.Length - 2).Equals(cboType.Text.ToUpper()))
                        {
                            // For CDS options, an instrument with a decimal point is chosen when
                            // the strike has one. Otherwise the first matching instrument without
                            // a decimal point is taken, which can also happen for a decimal strike
                            // when such an instrument comes first.
                            if (cboExng.Text == "CDS" && cboInstName.Text.StartsWith("OPT"))
                            {
                                if (cboStrike.Text.Contains(".") && instrument.Contains("."))
                                {
                                    cboTrdSymbol.SelectedItem = instrument;
                                    break;
                                }
                                if (!instrument.Contains("."))
                                {
                                    cboTrdSymbol.SelectedItem = instrument;
                                    break;
                                }
                            }
                            else
                            {
                                cboTrdSymbol.SelectedItem = instrument;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Picks the trade symbol when the option type changes. It must contain the chosen symbol
        /// and the expiry-plus-strike text, and end with the type, for example "CE". Exceptions are
        /// swallowed as in the strike handler.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string expdd = "";
                string expmmm = "";
                string yearmonth;
                string exp = cboExpiry.Text.Trim();
                int strcount = exp.Length;
                switch (strcount)
                {
                    case 3:
                        expmmm = exp;
                        break;
                    // A five-character expiry is reordered as last two plus first three
                    // characters, so "NOV17" becomes "17NOV".
                    case 5:
                        yearmonth = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
                        expmmm = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + yearmonth;
                        break;
                    default://02NOV2017
                        if (exp.Length > 5)
                        {
                            expmmm = exp;
                        }
                        break;
                }
                string instNameOrType = cboType.Text.Trim();
                foreach (string instrument in cboTrdSymbol.Items)
                {
                    if (instrument.Contains(cboSymbol.Text.Trim()) && instrument.Contains((expmmm.ToUpper() + cboStrike.Text)) && instrument.EndsWith(instNameOrType))
                    {
                        cboTrdSymbol.SelectedItem = instrument;
                        break;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A new segment rebuilds the instrument list and all later boxes.
        /// </summary>
        private void cboNormOrSpread_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateInstrumentComboboxBasedOnExchange();
        }

        /// <summary>
        /// Works like the generic strike match, but skips trade symbols longer than 21 characters,
        /// so only the shorter of two similar contracts can be chosen. The expiry must have at
        /// least five characters, or Substring throws.
        /// </summary>
        private void BankniftyWeeklynMonthlyContractFix()
        {
            string yearmonth = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
            string expmmm = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + yearmonth;
            foreach (string instrument in cboTrdSymbol.Items)
            {
                if (instrument.Length <= 21)
                {
                    if (instrument.Contains((expmmm + cboStrike.Text).ToUpper()) && instrument.Substring(instrument.Length - 2).Equals(cboType.Text.ToUpper()))
                    {
                        cboTrdSymbol.SelectedItem = instrument;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns how many Thursdays of the current month fall on or before the expiry day; this
        /// is used as the week index for BfoWeekExpiryMapping. An expiry in any other month returns
        /// 5. For example, in a month whose Thursdays are the 2nd, 9th and 16th, an expiry on the
        /// 16th gives 3. The count uses today's year and month, not the expiry's own year.
        /// </summary>
        private int FindIndexOfExpiryDate(string date)
        {
            int toBeReturnedIndex = 0;
            DateTime theActualDateOfOccurrence = Convert.ToDateTime(date);
            int day = theActualDateOfOccurrence.Day, month = theActualDateOfOccurrence.Month;

            DateTime today = DateTime.Now;
            if (today.Month != month)
            {
                return 5;
            }

            for (int iterator = 0; iterator < day; iterator++)
            {
                DateTime theCurrentDateOfIterationInCurrentMon = new DateTime(today.Year, today.Month, iterator + 1);
                if (theCurrentDateOfIterationInCurrentMon.DayOfWeek == DayOfWeek.Thursday)
                    toBeReturnedIndex += 1;
            }

            return toBeReturnedIndex;
        }

        #endregion

        /// <summary>
        /// Shared KeyPress handler for every combo box on the form; it applies the incremental
        /// search below.
        /// </summary>
        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(sender is ComboBox))
                return;
            AutoSearch(sender as ComboBox, e, false);
        }

        /// <summary>
        /// Completes typed text from the list. The text up to the caret plus the new key is looked
        /// up with FindString, which matches a prefix regardless of case; the first match is
        /// selected, and its untyped remainder is highlighted. For example, "NI" with the caret at
        /// 2 and "F" typed selects "NIFTY" with "TY" highlighted. The key is always marked handled,
        /// so a character that matches no item is never inserted.
        /// </summary>
        public void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            string strFindStr = "";

            // Backspace at the first or second position clears the box. Elsewhere, backspace is
            // left to the default handling.
            if (e.KeyChar == 8)
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                    return;
                }
            }
            else
            {
                if (xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0)
                {
                    return;
                }

                // With no selection the whole text is used, not the text up to the caret.
                if (xcb.SelectionLength == 0)
                    strFindStr = xcb.Text + e.KeyChar.ToString();
                else
                    strFindStr = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();

                int intIdx = -1;

                // Search the string in the ComboBox list.
                intIdx = xcb.FindString(strFindStr);
                if (intIdx != -1)
                {
                    // The highlighted tail is removed before the new index is set, so the
                    // completed item replaces it cleanly.
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = intIdx;
                    xcb.SelectionStart = strFindStr.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                {
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Sends the selected trade symbol to the target chosen at construction. The backtest and
        /// alert branches return without closing when no trade symbol is selected.
        /// </summary>
        private void AddBtn_Click(object sender, EventArgs e)
        {
            if (_BackTest != null)
            {
                if (cboTrdSymbol.SelectedItem == null)
                    return;

                _BackTest.txtSymbol.Clear();
                _BackTest.txtExchange.Text = cboExng.SelectedItem.ToString();
                _BackTest.txtSymbol.Text = cboTrdSymbol.SelectedItem.ToString();
                // The button caption is set to the trimmed symbol.
                _BackTest.btnSymbolBackTestAdd.Text = _BackTest.txtSymbol.Text.Trim();
                Close();
            }
            else if(_alerts != null)
            {
                if (cboTrdSymbol.SelectedItem == null)
                    return;

                _alerts.txtSymbol.Clear();
                _alerts.ExchangeTextBox.Text = cboExng.SelectedItem.ToString();
                _alerts.txtSymbol.Text = cboTrdSymbol.SelectedItem.ToString();
                _alerts.btnAlertSelectSymbol.Text = _alerts.txtSymbol.Text.Trim();

                // Exchanges whose name contains MCX, NFO, BFO or CDS get the product types MIS and
                // NRML; all others get MIS and CNC. The first entry is selected.
                if ((cboExng.SelectedItem.ToString().Contains("MCX") ||
                        cboExng.SelectedItem.ToString().Contains("NFO") ||
                        cboExng.SelectedItem.ToString().Contains("BFO") ||
                        cboExng.SelectedItem.ToString().Contains("CDS")))
                {
                    _alerts.ProdTypeCb.Items.Clear();
                    _alerts.ProdTypeCb.Items.Add("MIS");
                    _alerts.ProdTypeCb.Items.Add("NRML");
                    _alerts.ProdTypeCb.SelectedIndex = 0;
                }
                else
                {
                    _alerts.ProdTypeCb.Items.Clear();
                    _alerts.ProdTypeCb.Items.Add("MIS");
                    _alerts.ProdTypeCb.Items.Add("CNC");
                    _alerts.ProdTypeCb.SelectedIndex = 0;
                }
                Close();
            }
            else
            {
                // Removes every character with code 194, which is the 'Â' tested for above, from
                // the trade symbol text before it is compared with the chart.
                if (cboTrdSymbol.Text.Contains('Â'))
                {
                    char[] arr = cboTrdSymbol.Text.ToCharArray();
                    string newStr = "";
                    foreach (char item in arr)
                    {
                        if (item != 194)
                            newStr = newStr + item;
                    }
                    cboTrdSymbol.Text = newStr;
                }

                if (cboTrdSymbol.SelectedItem == null)
                    return;

                // The chart title is split on whitespace. Its first token is the current symbol,
                // and its last tokens give the bar size and periodicity read below.
                var prevScrip = CtlChart.document.Text.Split();
                var symbol = cboTrdSymbol.Text;
                Contract _contract = CtlChart._contract;
                // For INDEX series all whitespace is removed from the new symbol, so it can match
                // the first token of the title.
                if (CtlChart._contract.StrSeries == "INDEX")
                {
                    symbol = System.Text.RegularExpressions.Regex.Replace(symbol, @"\s", "");
                }
                if (prevScrip[0] == symbol)
                {
                    MessageBox.Show("You are fetching the same scrip.",Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    cboSymbol.Select();
                    return;
                }
                // Pivot and overlay flags are reset, and ChangeScripFlag is raised, before the
                // chart is rebuilt. ChangeScripFlag is lowered again only on the synchronous path
                // below.
                CtlChart._changedchart = -1;
                CtlChart.pivotCalculate = -1;
                CtlChart.pivotdrawn = false;
                CtlChart.Camarilladraw = false;
                CtlChart.WoodiePivotdraw = false;
                CtlChart.FibonacciPivotdraw = false;
                CtlChart.ChangeScripFlag = true;
                CtlChart.MultiframeFlag = false;
                CtlChart.CheckDaySepnPivot();
                // A template is saved only when the chart has indicators or filled figures; the
                // horizontal and vertical line lists are then cleared.
                if ((CtlChart.addedIndicatorMap.Count != 0) || (CtlChart.StockChartX1.GetObjectEndRecord(PiCHARTLib.ObjectType.pcObjFigureFilled, "key") > 0))
                {
                    _frmMain.SaveTemplateMtFnViesScrip();
                    CtlChart.m_horzLines.Clear();
                    CtlChart.m_vertLines.Clear();
                }
                CtlChart.IndexPriceStyle();
                // Looks up the contract for the chart's current exchange and symbol, before
                // m_Symbol is replaced, so the old symbol's watch and subscriptions can be
                // removed.
                Contract contract = CtlChart.m_ctlData.ReturnContractGivenExcgAndTrdSymbol(CtlChart._contract.Exchange, CtlChart.m_Symbol);
                if (contract != null)
                {
                    string key = contract.Exchange + "_" + contract.Token;
                    CtlChart.m_ctlData.RemoveSymbolWatch(key, CtlChart);
                    CtlChart.m_ctlData.RemoveAllsubscriptionsChart(key);
                }
                CtlChart.exchange = cboExng.SelectedItem.ToString();
                CtlChart.m_Symbol = cboTrdSymbol.SelectedItem.ToString();
                Contract newContract = CtlChart.m_ctlData.ReturnContractGivenExcgAndTrdSymbol(CtlChart.exchange, CtlChart.m_Symbol);
                if (newContract != null)
                {
                    CtlChart.m_Token = newContract.Token;
                }
                // Keeps the previous periodicity. For a title ending "5 Min", the second-to-last
                // token gives a bar size of 5 and the day count comes from localvardays. Daily,
                // weekly and monthly use a bar size of 1 and Localvarmonths. A title without any
                // of these tokens keeps the chart's current periodicity and bar size.
                if (prevScrip.Contains("Min"))
                {
                    CtlChart.m_Periodicity = DataManager.Periodicity.Minutely;
                    CtlChart.m_BarSize = Convert.ToInt32(prevScrip[prevScrip.Length - 2]);
                    CtlChart.ChartDays = CtlChart.localvardays;
                }
                else if (prevScrip.Contains("Hour"))
                {
                    CtlChart.m_Periodicity = DataManager.Periodicity.Hourly;
                    CtlChart.m_BarSize = Convert.ToInt32(prevScrip[prevScrip.Length - 2]);
                    CtlChart.ChartDays = CtlChart.localvardays;
                }
                else if (prevScrip.Contains("Daily"))
                {
                    CtlChart.m_Periodicity = DataManager.Periodicity.Daily;
                    CtlChart.m_BarSize = 1;
                    CtlChart.ChartDays = CtlChart.Localvarmonths;
                }
                else if (prevScrip.Contains("Weekly"))
                {
                    CtlChart.m_Periodicity = DataManager.Periodicity.Weekly;
                    CtlChart.m_BarSize = 1;
                    CtlChart.ChartDays = CtlChart.Localvarmonths;
                }
                else if (prevScrip.Contains("Monthly"))
                {
                    CtlChart.m_Periodicity = DataManager.Periodicity.Monthly;
                    CtlChart.m_BarSize = 1;
                    CtlChart.ChartDays = CtlChart.Localvarmonths;
                }

                CtlChart.m_Bars = 0;
                CtlChart.InitChartForm();
                // When CAsync is set, the data is not loaded here and the form closes right after
                // InitChartForm; otherwise the chart is loaded synchronously below.
                if (!CtlChart.CAsync)
                {
                    CtlChart.RealTimeUpdates = false;
                    // Places the loading label 5% of the width left of centre; a chart 1000 pixels
                    // wide gives 500 - 50 = 450.
                    int xcord = CtlChart.StockChartX1.Width / 2 - (10 * CtlChart.StockChartX1.Width / 2) / 100;
                    if (CtlChart.m_Periodicity == DataManager.Periodicity.Daily || CtlChart.m_Periodicity == DataManager.Periodicity.Monthly || CtlChart.m_Periodicity == DataManager.Periodicity.Weekly)
                        CtlChart.lblLoading.Text = "Requesting..." + CtlChart.m_Symbol + " " + prevScrip[prevScrip.Length - 1];
                    else
                        CtlChart.lblLoading.Text = "Requesting..." + CtlChart.m_Symbol + " " + CtlChart.m_BarSize + " " + prevScrip[prevScrip.Length - 1] + " " + CtlChart.ChartDays + " Days";

                    CtlChart.lblLoading.Location = new System.Drawing.Point(xcord, 150);
                    CtlChart.lblLoading.Visible = true;
                    _frmMain.ShowStatus(CtlChart.lblLoading.Text, System.Drawing.Color.Black);
                    CtlChart.InitRTChart();
                    CtlChart.lblLoading.Visible = false;
                    _frmMain.ShowStatus("");
                    this.RestoreChartSettings();
                    CtlChart.ChangeChartName();
                    if (_frmMain.AppSettings.ChartColorSettings.FloatingToolbar)
                    {
                        CtlChart.ToolbarChartMenu.Location = new System.Drawing.Point(5, 20);
                        CtlChart.ToolbarMenuLocation();
                    }
                    CtlChart.TemplatePath();
                    // A saved template is applied when the drawing folder exists or the chart has
                    // filled figures, passing the contract that was on the chart before the
                    // change.
                    if (System.IO.Directory.Exists(_frmMain.Pathdrawing) || (CtlChart.StockChartX1.GetObjectEndRecord(PiCHARTLib.ObjectType.pcObjFigureFilled, "key") > 0))
                    {
                        _frmMain.ApplyTemplateMtFnViewScrip(_contract);
                    }
                    CtlChart.ChartChange = false;
                    CtlChart.ChangeScripFlag = false;
                }
                Close();
            }
            
        }

        /// <summary>
        /// Applies the default template only when the setting enables it, then restores chart
        /// features and the day-separator and pivot state saved by CheckDaySepnPivot.
        /// </summary>
        private void RestoreChartSettings()
        {
            CtlChart.EnableDefTemp = _frmMain.AppSettings.ChartColorSettings.DefaultTemplate;
            if (CtlChart.EnableDefTemp)
            {
                CtlChart.ApplyTemplate();
                _frmMain.UpdateStyle(true);
            }
            CtlChart.ChartFeature();
            CtlChart.RestoreDaySepnPivot();
        }

        private void frmSymbolSelectionAlertsBacktest_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                // Enter acts like the Add button. SuppressKeyPress keeps the focused combo box
                // from also handling the key.
                case Keys.Return:  //Enter is pressed
                    AddBtn.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:  //Escape is pressed
                    Close();
                    break;
            }
        }

        /// <summary>
        /// Every text change of the segment box tries to select "NORMAL", so that item is the one
        /// that ends up selected when it is present in the list.
        /// </summary>
        private void cboNormOrSpread_TextChanged(object sender, EventArgs e)
        {
            cboNormOrSpread.SelectedItem = "NORMAL";
        }
    }
}
