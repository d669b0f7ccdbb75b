/*
 * Lets the user build the list of instruments a scanner watches, shown as "exchange_tradingsymbol"
 * entries in cboAddedSymbol, and writes it back to MScanner.TokenSymbols as "exchange_token"
 * entries. There are three ways to fill the list, chosen by radio button: a cascade of combo boxes
 * (exchange, segment, instrument, symbol, expiry, option type, strike, trading symbol), each
 * filled from DDFDataManager lookups keyed by the earlier choices; a named default workspace
 * loaded through Main; or the grid rows of a market watch from Main._ddfUserMktWtchDictionary. The
 * constructor keeps a snapshot of the incoming symbols in instrumentList so Cancel can put them
 * back. ctlData turns exchange plus token into a contract and back again, and _addremoveclick
 * tells OK whether to save the edited list or the snapshot.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using GALNOTIA.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmScannerFindSymbol : Nevron.UI.WinForm.Controls.NForm
    {
        /// <summary>
        /// Set to true by OK and false by Cancel, so the caller can tell how the dialog was closed.
        /// </summary>
        public bool settingOk;
        public ctlScanner MScanner;
        public frmMain Main;
        /// <summary>
        /// Snapshot of the scanner's symbols at construction, as "exchange_tradingsymbol" strings;
        /// Cancel, and OK when nothing was edited, rebuild TokenSymbols from it.
        /// </summary>
        public List<string> instrumentList = new List<string>();
        /// <summary>
        /// Used to convert between tokens and trading symbols; the market-watch mode of
        /// AddBtn_Click replaces it with the selected watch's own ctlData.
        /// </summary>
        private ctlData ctlData;

        /// <summary>
        /// Together with _firstTime, decides in the Load handler whether existing scanner symbols
        /// are shown in cboAddedSymbol.
        /// </summary>
        private bool _frmEdit;
        private bool _firstTime;
        /// <summary>
        /// Set by any add or remove action; tells OK to save cboAddedSymbol instead of
        /// instrumentList.
        /// </summary>
        private bool _addremoveclick;
        public frmScannerFindSymbol(ctlScanner _mScanner, frmMain main, ctlData ctl, bool fromEdit, bool firstTime)
        {
            InitializeComponent();
            if (new FileInfo(Global.IconPath).Exists) this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            MScanner = _mScanner;
            Main = main;
            this.ctlData = ctl;
            _frmEdit = fromEdit;
            _firstTime = firstTime;
            foreach(string str in _mScanner.TokenSymbols)
            {
                // Each entry is "exchange_token"; only entries that split into exactly two parts
                // are looked up.
                string[] tokens = Regex.Split(str, "_");
                GALNOTIA.DataFeed.Contract contract = null;
                if (tokens.Length == 2)
                {
                    contract = ctlData.ReturnContractGivenExchangeAndToken(tokens[0], tokens[1]);
                }

                // A token with no contract ends the constructor here, so later entries are not
                // snapshotted and the exchange combo below is not filled.
                if (contract == null) return;


                instrumentList.Add(contract.Exchange + "_" + contract.StrTrdSymbol);
            }

            // Fills the exchange combo with the display names that Global.ExchangeMap gives for
            // the user's exchanges, adding each name once even if several exchanges map to it.
            foreach (string exg in UserProfile.Exchanges)
            {
                if (!cboExng.Items.Contains(Global.ExchangeMap[exg]))
                    cboExng.Items.Add(Global.ExchangeMap[exg]);
            }
        }

        /// <summary>
        /// Strike lists are keyed by all five choices joined with underscores,
        /// exchange_segment_instrument_symbol_expiry. Selecting index 0 after Items.Clear moves the
        /// index from -1, so cboStrike_SelectedIndexChanged runs and picks a matching trading
        /// symbol.
        /// </summary>
        private void PopulateStrikePrice()
        {

            if (cboSymbol.Text == "") return;
            cboStrike.Items.Clear();
            if (DDFDataManager.Strike.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text))
                cboStrike.Items.AddRange(DDFDataManager.Strike[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text].ToArray());

            cboStrike.ResetText();
            if (cboStrike.Items.Count > 0)
                cboStrike.SelectedIndex = 0;
        }

        /// <summary>
        /// Expiry lists use the four-part key exchange_segment_instrument_symbol. Selecting the
        /// first expiry raises cboExpiry_SelectedIndexChanged, which then loads strikes.
        /// </summary>
        private void PopulateExpiry()
        {
            if (cboSymbol.Text == "") return;
            cboExpiry.Items.Clear();
            string s = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (DDFDataManager.Expiry.ContainsKey(s))
            {
                cboExpiry.Items.AddRange(DDFDataManager.Expiry[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
            }
            cboExpiry.ResetText();
            if (cboExpiry.Items.Count > 0)
                cboExpiry.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs after the segment changes: it turns off the option-only combos until
        /// cboInstName_SelectedIndexChanged decides which ones apply, resets the option type to CE,
        /// and reloads instruments under the key exchange_segment.
        /// </summary>
        private void PopulateInstrumentComboboxBasedOnExchange()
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
                cboInstName.Items.AddRange(DDFDataManager.InstName[cboExng.Text + "_" + cboNormOrSpread.Text].ToArray());

            // On cash exchanges the instrument is chosen by the item "EQ" rather than by position;
            // elsewhere the first instrument is chosen, which starts the rest of the cascade.
            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
            {cboInstName.SelectedItem = "EQ";}
            else
            {if (cboInstName.Items.Count > 0)
            cboInstName.SelectedIndex = 0;}
            }

        /// <summary>
        /// First step of the cascade: segments are keyed by exchange alone, and picking index 0
        /// raises cboNormOrSpread_SelectedIndexChanged.
        /// </summary>
        private void PopulateNormOrSpreadCombobox()
        {
            cboNormOrSpread.Items.Clear();
            if (DDFDataManager.NormOrSpread.ContainsKey(cboExng.Text))
                cboNormOrSpread.Items.AddRange(DDFDataManager.NormOrSpread[cboExng.Text].ToArray());
            if (cboNormOrSpread.Items.Count > 0)
                cboNormOrSpread.SelectedIndex = 0;
        }

        /// <summary>
        /// Trading symbols share the four-part key used for expiries. The first one is preselected,
        /// so a plain instrument can be added right away; only instrument names starting with FUT
        /// or OPT go on to load expiries.
        /// </summary>
        private void FillTrdSymbolComboBox()
        {
            if (cboSymbol.Text == null || cboSymbol.Text.Trim() == "") return;

            cboTrdSymbol.Items.Clear();

            string s = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (DDFDataManager.TrdSymbols.ContainsKey(s))
                cboTrdSymbol.Items.AddRange(DDFDataManager.TrdSymbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());

            if (cboTrdSymbol.Items.Count > 0)
                cboTrdSymbol.SelectedIndex = 0;

            if ((cboInstName.Text.StartsWith("FUT")) || (cboInstName.Text.StartsWith("OPT")))
                PopulateExpiry();
        }

        /// <summary>
        /// Starts the cascade again for a newly chosen exchange; an empty selection changes
        /// nothing.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExng.Text == null || cboExng.Text.Trim() == "") return;

            if (cboNormOrSpread.Items.Count > 0)
                cboNormOrSpread.Items.Clear();

            PopulateNormOrSpreadCombobox();
        }

        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The drop-down width depends on the exchange and is set before the empty-text check,
            // so it changes even when no instrument is selected.
            if(cboExng.Text == "BSE")
            cboSymbol.DropDownWidth = 250;
            else if(cboExng.Text == "NFO")
            cboSymbol.DropDownWidth = 100;
            else
            cboSymbol.DropDownWidth = 91;
            if (cboInstName.Text == null || cboInstName.Text.Trim() == "") return;

            cboSymbol.Items.Clear();

            if (DDFDataManager.Symbols.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text))
                cboSymbol.Items.AddRange(DDFDataManager.Symbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text].ToArray());

            if (cboSymbol.Items.Count > 0)
            { cboSymbol.SelectedIndex = 0;}

            // Chooses which combos apply to the instrument by its name. Option names enable
            // strike, type and expiry; future names enable only expiry; INDEX and UND names
            // disable all three. Any other name leaves them as
            // PopulateInstrumentComboboxBasedOnExchange set them, which is disabled.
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
            // Clears the highlight that selecting an item leaves behind, so the next key press in
            // AutoSearch starts from the whole text.
            cboSymbol.SelectionLength = 0;
        }

        /// <summary>
        /// Changes the expiry text into the form used inside trading symbols. Five characters are
        /// reordered as the last two followed by the first three, so "abcde" becomes "DEABC" once
        /// upper-cased. Three characters, or more than five, are used as they are, and any other
        /// length gives an empty pattern.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            string dt = "";
            string month = "";
            string dt1 = cboExpiry.Text.Trim();
            if (dt1.Length == 5)
            {
                dt = dt1.Substring(0, 3);
                month = dt1.Substring(dt1.Length - 2);
            }
            else if (dt1.Length == 3)
                dt = dt1;
            else if (dt1.Length > 5)
                dt = dt1;

            foreach (string s in cboTrdSymbol.Items)
            {
                string expiry = month + dt;
                // Futures must end with expiry + "FUT"; for any other instrument the first trading
                // symbol that contains the expiry is selected. Strikes are loaded afterwards
                // either way.
                if (cboInstName.SelectedItem.ToString() == "FUT")
                {
                    if (s.EndsWith(expiry.ToUpper() + "FUT"))
                    {
                        cboTrdSymbol.SelectedItem = s;
                        break;
                    }
                }
                else
                {
                      if (s.Contains(expiry.ToUpper()))
                      {
                          cboTrdSymbol.SelectedItem = s;
                          break;
                      }
                }
            }
            PopulateStrikePrice();
        }

        /// <summary>
        /// Selects the trading symbol that matches the expiry, strike and option type. Any
        /// exception, such as Substring on expiry text shorter than three characters, is caught and
        /// ignored, leaving the earlier selection in place.
        /// </summary>
        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string dt = "";
                string interimExpiry = "";
                // Builds the same expiry pattern as cboExpiry_SelectedIndexChanged: longer text is
                // used as it is, three characters as they are, and other lengths are reordered as
                // last two plus first three.
                if (cboExpiry.Text.Length > 5)
                    interimExpiry = cboExpiry.Text;
                else if (cboExpiry.Text.Length == 3)
                {
                    dt = cboExpiry.Text;
                    interimExpiry = cboExpiry.Text;
                }
                else
                {
                    dt = cboExpiry.Text.Substring(0, 3);
                    interimExpiry = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + dt;
                }
                foreach (string s in cboTrdSymbol.Items)
                {
                    // Every case except BFO options looks for expiry + strike inside the name and
                    // requires the last two characters to equal the option type, for example
                    // "...<expiry><strike>CE".
                    if (cboExng.Text != "BFO" || !cboInstName.Text.StartsWith("OPT"))
                    {
                        if (s.Contains((interimExpiry + cboStrike.Text).ToUpper()))
                        {
                            if (s.Substring(s.Length - 2).Equals(cboType.Text.ToUpper()))
                            {
                                // For CDS options, a strike with a decimal point needs a name with
                                // a point, while any name without a point is accepted, so the
                                // first candidate in item order wins.
                                if (cboExng.Text == "CDS" && cboInstName.Text.StartsWith("OPT"))
                                {
                                    if (cboStrike.Text.Contains(".") && s.Contains("."))
                                    {
                                        cboTrdSymbol.SelectedItem = s;
                                        break;
                                    }
                                    else if (!s.Contains("."))
                                    {
                                        cboTrdSymbol.SelectedItem = s;
                                        break;
                                    }
                                }
                                else
                                {
                                    cboTrdSymbol.SelectedItem = s;
                                    break;
                                }

                            }
                        }
                    }
                    else if (s.Contains(cboStrike.Text) && cboSymbol.Text.Trim() != "")
                    {
                        string symbol = cboSymbol.Text;
                        symbol = symbol.Substring(0, symbol.Length - 3);
                        if (s.Contains(symbol))
                        {
                            string rtrdSymbol = s.Substring(symbol.Length, s.Length - symbol.Length);
                            string strike = cboStrike.Text;
                            if (strike.Trim() != "")
                            {
                                rtrdSymbol = rtrdSymbol.Substring(0, rtrdSymbol.Length - strike.Length);
                                if (rtrdSymbol.Length == 3)
                                {
                                    char[] chars = rtrdSymbol.ToCharArray();
                                    int val = FindIndexOfExpiryDate(cboExpiry.Text);
                                    if (cboExpiry.Text.Length > 5)
                                        dt = Convert.ToDateTime(cboExpiry.Text).ToString("MMM", System.Globalization.CultureInfo.InvariantCulture);
                                    // The code must hold the week code for the expiry's Thursday
                                    // index, then the month code for the three-letter month, then
                                    // the first letter of the option type. There is no break, so
                                    // the last matching name stays selected.
                                    if (chars[0] == Global.BfoWeekExpiryMapping[val] && chars[1] == Global.BfoMonthMapping[dt.ToUpper()] && cboType.Text[0] == chars[2])
                                    {
                                        cboTrdSymbol.SelectedItem = s;
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch(Exception) { }
        }

        /// <summary>
        /// Runs when CE or PE is picked and selects the first trading symbol that contains the
        /// symbol, contains expiry + strike and ends with the type. Five-character expiries are
        /// reordered as in the other handlers, and any exception is caught and ignored.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string interimExpiry = "";
                string dt = cboExpiry.Text.Trim();


                if (dt.Length == 3)
                    interimExpiry = dt;
                else if (dt.Length == 5)
                {
                    string dt1 = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
                    interimExpiry = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + dt1;
                }
                else if (dt.Length > 5)
                    interimExpiry = dt;

                string type = cboType.Text.Trim();
                foreach (string s in cboTrdSymbol.Items)
                {
                    if (s.Contains(cboSymbol.Text.Trim()) && s.Contains(interimExpiry.ToUpper() + cboStrike.Text) && s.EndsWith(type))
                    {
                        cboTrdSymbol.SelectedItem = s;
                        break;
                    }
                }
            }
            catch(Exception) { }
        }

        /// <summary>
        /// A segment change rebuilds the instrument list, which leads on through symbols and
        /// trading symbols.
        /// </summary>
        private void cboNormOrSpread_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateInstrumentComboboxBasedOnExchange();
        }

        private void BankniftyWeeklynMonthlyContractFix()
        {
            string dt1 = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
            string interimExpiry = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + dt1;

            foreach (string s in cboTrdSymbol.Items)
            {
                if (s.Length <= 21 && s.Contains((interimExpiry + cboStrike.Text).ToUpper()) && s.Substring(s.Length - 2).Equals(cboType.Text.ToUpper()))
                {
                    cboTrdSymbol.SelectedItem = s;
                    return;
                }
            }
        }

        /// <summary>
        /// Gives the week code index for an expiry date. A date in a different calendar month from
        /// today returns 5. Otherwise it counts the Thursdays from the 1st up to and including the
        /// expiry day, using the current year and month; for example, if the 1st is a Thursday and
        /// the expiry is on the 15th, the count covers the 1st, 8th and 15th and returns 3.
        /// </summary>
        private int FindIndexOfExpiryDate(string date)
        {
            DateTime dt = Convert.ToDateTime(date);
            int day = dt.Day;
            int month = dt.Month;

            DateTime dtNow = DateTime.Now;

            if (dtNow.Month != month)
            {
                return 5;
            }

            int index = 0;
            for (int i = 0; i < day; i++)
            {
                DateTime dt1 = new DateTime(dtNow.Year, dtNow.Month, i + 1);
                if (dt1.DayOfWeek == DayOfWeek.Thursday)
                    index = index + 1;

            }
            return index;
        }

        /// <summary>
        /// Shared KeyPress handler for every cascade combo, so typing moves to list items instead
        /// of entering free text.
        /// </summary>
        private void cboSymbol_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (sender is ComboBox)
                AutoSearch((ComboBox)sender, e, false);
        }

        /// <summary>
        /// Type-ahead search. Backspace with the caret at position 0 or 1 clears the text; any
        /// other backspace gets the normal handling. For other keys, the text before the highlight
        /// plus the new key is matched against item prefixes with FindString. With items "ABC" and
        /// "ABD", text "A" and key 'B', the search "AB" selects "ABC" and highlights "C". Keys that
        /// match nothing are swallowed.
        /// </summary>
        public void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            string strFindStr = "";

            if (e.KeyChar == (char)8) // (char)8 = BackSpace
            {
                if (xcb.SelectionStart <= 1)
                {
                    xcb.Text = "";
                    return;
                }
            }
            else
            {
                // A caret position outside the text gives no reliable prefix, so the key gets the
                // normal handling.
                if(xcb.Text.Length < xcb.SelectionStart || xcb.SelectionStart < 0) return;


                if (xcb.SelectionLength == 0)
                    strFindStr = xcb.Text + e.KeyChar.ToString();
                else
                    strFindStr = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();

                int intIdx = -1;
                intIdx = xcb.FindString(strFindStr);

                if (intIdx != -1)
                {

                    xcb.SelectedText = "";
                    xcb.SelectedIndex = intIdx;
                    xcb.SelectionStart = strFindStr.Length;
                    xcb.SelectionLength = xcb.Text.Length;
                    e.Handled = true;
                }
                else
                    e.Handled = true;

            }
        }

        /// <summary>
        /// Adds to cboAddedSymbol in the way set by the selected radio button and marks the list as
        /// edited; TokenSymbols is only rebuilt from it when OK is pressed.
        /// </summary>
        private void AddBtn_Click(object sender, EventArgs e)
        {
            if (rboChoiceScrip.Checked)
            {
                if (cboTrdSymbol.Text.Trim() == "") return;
                // Entries are "exchange_tradingsymbol", and an entry already in the list is not
                // added again.
                if (cboAddedSymbol.Items.Contains(cboExng.Text + "_" + cboTrdSymbol.Text)) return;
                cboAddedSymbol.Items.Add(cboExng.Text + "_" + cboTrdSymbol.Text);
                cboAddedSymbol.SelectedIndex = cboAddedSymbol.Items.Count - 1;
                _addremoveclick = true;
            }
            else if (rboDefaultScrips.Checked)
            {
                // Default mode replaces everything: the form list, the snapshot and the scanner's
                // tokens are cleared before the workspace loads, so an empty workspace leaves all
                // of them empty.
                Main.Symbols.Clear();
                cboAddedSymbol.Items.Clear();
                instrumentList.Clear();
                MScanner.TokenSymbols.Clear();
                string selectedSymWorkSpace = cboDefaultSymbolWorkSpace.GetItemText(cboDefaultSymbolWorkSpace.SelectedItem);
                // Whitespace is removed from the workspace name before loading, so "Nifty 50" is
                // passed as "Nifty50".
                selectedSymWorkSpace = Regex.Replace(selectedSymWorkSpace,"\\s", "");
                Main.LoadStocksWorkSpace(selectedSymWorkSpace,true);
                if (Main.Symbols.Count == 0)
                    return;
                foreach (string token in Main.Symbols)
                {
                    string exchange = "";
                        // The exchange comes from the workspace name: NSE when it contains "nifty"
                        // in any case, otherwise BSE.
                        if (selectedSymWorkSpace.ToLower().Contains("nifty"))
                            exchange = "NSE";
                        else
                            exchange = "BSE";
                    GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExchangeAndToken(exchange, token);
                    if (exchange != "")
                        cboAddedSymbol.Items.Add(exchange + "_" + contract.StrTrdSymbol);
                }
                cboAddedSymbol.SelectedIndex = 0;
                _addremoveclick = true;
            }
            else if (rboMWScrips.Checked)
            {
                // Clears the shared ctlData field and then points it at the selected market
                // watch's ctlData, so later lookups in OK, Cancel and Remove go through that
                // watch's ctlData.
                ctlData = null;

                // Backup the instrument list
                List<string> instrumentListBackup = new List<string>();
                instrumentListBackup.AddRange(instrumentList);
                string selectedMWString = cboMWScrips.SelectedItem.ToString();
                // Reset the form list items and instrument list and TockenSymbols
                cboAddedSymbol.Items.Clear();
                instrumentList.Clear();
                MScanner.TokenSymbols.Clear();

                foreach (KeyValuePair<string, ctlData> entry in Main._ddfUserMktWtchDictionary)
                {
                    // Watches are listed in cboMWScrips as the dictionary key followed by " MW",
                    // so the key is matched after trimming it and adding that suffix.
                    if(entry.Key.Trim() + " MW" == selectedMWString)
                    {
                       ctlData =  entry.Value;
                        break;
                    }
                }
                if (ctlData == null) return;
                else
                {
                    // Reads each grid row's Exchange and TradingSymbol cells into the same
                    // "exchange_tradingsymbol" form used everywhere else on the form.
                    for (int i = 0; i < ctlData.dgvPrices.Rows.Count; i++)
                    {
                        cboAddedSymbol.Items.Add(ctlData.dgvPrices.Rows[i].Cells["Exchange"].Value.ToString() + "_" + ctlData.dgvPrices.Rows[i].Cells["TradingSymbol"].Value.ToString());
                    }

                    if (cboAddedSymbol.Items.Count > 0)
                        cboAddedSymbol.SelectedIndex = 0;
                    else
                    {
                        MessageBox.Show("No scrip is present in the selected MW, please add atleast 1 scrip and try again.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        cboAddedSymbol.Text = "";
                        // An empty watch puts the snapshot entries back into the list, but
                        // instrumentList itself stays cleared.
                        foreach (string sym in instrumentListBackup)
                        {
                            cboAddedSymbol.Items.Add(sym);
                        }
                        instrumentListBackup.Clear();
                        if (cboAddedSymbol.Items.Count > 0)
                            cboAddedSymbol.SelectedIndex = 0;
                    }
                    _addremoveclick = true;
                }
            }
        }


        /// <summary>
        /// Rebuilds TokenSymbols as "exchange_token" entries. After edits it uses cboAddedSymbol;
        /// otherwise it uses the snapshot from construction. Each entry is split on "_", and only
        /// its first two parts are used to find the contract.
        /// </summary>
        private void nBtnOk_Click(object sender, EventArgs e)
        {
            settingOk = true;
            MScanner.TokenSymbols.Clear();

            if (_addremoveclick)
            {
                foreach (string value in cboAddedSymbol.Items)
                {
                    string[] symbols = Regex.Split(value, "_");
                    GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExcgAndTrdSymbol(symbols[0], symbols[1]);
                    MScanner.TokenSymbols.Add(contract.Exchange + "_" + contract.Token);
                }
            }
            else
            {
                cboAddedSymbol.Items.Clear();
                foreach (string value in instrumentList)
                {
                    string[] symbols = Regex.Split(value, "_");
                    GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExcgAndTrdSymbol(symbols[0], symbols[1]);
                    MScanner.TokenSymbols.Add(contract.Exchange + "_" + contract.Token);
                }
            }
            _addremoveclick = false;
            Close();
        }

        /// <summary>
        /// Restores TokenSymbols from the snapshot, which undoes changes that Remove, Remove All
        /// and the default or market-watch add have already made to it. Once those add modes have
        /// cleared instrumentList, this leaves TokenSymbols empty.
        /// </summary>
        private void nBtnCancel_Click(object sender, EventArgs e)
        {
            settingOk = false;
            MScanner.TokenSymbols.Clear();
            foreach (string value in instrumentList)
            {
                string[] symbols = Regex.Split(value, "_");
                GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExcgAndTrdSymbol(symbols[0], symbols[1]);
                MScanner.TokenSymbols.Add(contract.Exchange + "_" + contract.Token);
            }
            _addremoveclick = false;
            Close();
        }

        /// <summary>
        /// Removes the shown entry from the list and its token from TokenSymbols at once. The
        /// contract is looked up from the combo text, while the selected item is what gets removed.
        /// </summary>
        private void RemoveBtn_Click(object sender, EventArgs e)
        {
            if (cboAddedSymbol.Text.Trim() == "") return;
            if (cboAddedSymbol.Items.Count > 0)
            {
                string[] symbols = Regex.Split(cboAddedSymbol.Text.Trim(), "_");
                GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExcgAndTrdSymbol(symbols[0], symbols[1]);

                if (contract == null) return;
                string str = contract.Exchange + "_" + contract.Token;
                if (MScanner.TokenSymbols.Contains(str))
                    MScanner.TokenSymbols.Remove(str);
                cboAddedSymbol.Items.Remove(cboAddedSymbol.SelectedItem);
            }

            // Moves the selection back to the first entry, or clears the text when the list is now
            // empty.
            if (cboAddedSymbol.Items.Count > 0)
                cboAddedSymbol.SelectedIndex = 0;
            else
                cboAddedSymbol.ResetText();
            _addremoveclick = true;
        }

        private void RemoveAllBtn_Click(object sender, EventArgs e)
        {
            // Does nothing when the combo shows no text, even if items are still in the list.
            if (cboAddedSymbol.Text.Trim() == "") return;
            if (cboAddedSymbol.Items.Count > 0)
            {
                cboAddedSymbol.Items.Clear();
                cboAddedSymbol.ResetText();
               
                MScanner.TokenSymbols.Clear();
                _addremoveclick = true;
            }
        }

        /// <summary>
        /// KeyPreview is turned on, so the form sees Enter and Escape before the focused control;
        /// suppressing the key stops the control from handling it as well.
        /// </summary>
        private void frmScannerFindSymbol_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                case Keys.Return:
                    AddBtn.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
                case Keys.Escape:
                    nBtnCancel.PerformClick();
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        private void frmScannerFindSymbol_Load(object sender, EventArgs e)
        {
            // Existing tokens are shown only when editing for the first time, or when neither
            // editing nor first time; other combinations start with an empty list.
            if (MScanner.TokenSymbols.Count > 0 && _frmEdit && _firstTime)
            {
                foreach (string str in MScanner.TokenSymbols)
                {
                    string[] tokens = Regex.Split(str, "_");
                    GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExchangeAndToken(tokens[0], tokens[1]);

                    // An unknown token ends loading here, which also skips the selection below.
                    if (contract == null) return;

                    String name = contract.Exchange + "_" + contract.StrTrdSymbol;
                    if (!cboAddedSymbol.Items.Contains(name))
                        cboAddedSymbol.Items.Add(name);
                }
                cboAddedSymbol.SelectedIndex = 0;
            }
            else if (_firstTime != true && _frmEdit != true && MScanner.TokenSymbols.Count > 0)
            {
                foreach (string str in MScanner.TokenSymbols)
                {
                    string[] tokens = Regex.Split(str, "_");
                    GALNOTIA.DataFeed.Contract contract = ctlData.ReturnContractGivenExchangeAndToken(tokens[0], tokens[1]);

                    if (contract == null) return;

                    string name = contract.Exchange + "_" + contract.StrTrdSymbol;
                    if (!cboAddedSymbol.Items.Contains(name))
                        cboAddedSymbol.Items.Add(name);
                }
                cboAddedSymbol.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The radio handlers do not check Checked, so each one runs both when its button gains the
        /// check and when it loses it. This one hides the cascade, puts the workspace combo where
        /// the cascade panel sat, and moves Add next to it.
        /// </summary>
        private void rboDefaultScrips_CheckedChanged(object sender, EventArgs e)
        {
            symPanel.Visible = false;
            cboExng.Visible = false;
            cboNormOrSpread.Visible = false;
            cboInstName.Visible = false;
            cboSymbol.Visible = false;
            cboExpiry.Visible = false;
            cboType.Visible = false;
            cboStrike.Visible = false;
            cboTrdSymbol.Visible = false;
            cboMWScrips.Items.Clear();
            cboMWScrips.Visible = false;
            cboDefaultSymbolWorkSpace.Location = new Point(9, 42);
            AddBtn.Location = new Point(500, 42);
            cboDefaultSymbolWorkSpace.SelectedIndex = 0;
            cboDefaultSymbolWorkSpace.Visible = true;

        }

        /// <summary>
        /// Shows the cascade again and puts Add back at the position it has when the form is built.
        /// </summary>
        private void rboChoiceScrip_CheckedChanged(object sender, EventArgs e)
        {
            cboDefaultSymbolWorkSpace.Visible = false;
            cboMWScrips.Items.Clear();
            cboMWScrips.Visible = false;
            symPanel.Visible = true;
            cboExng.Visible = true;
            cboNormOrSpread.Visible = true;
            cboInstName.Visible = true;
            cboSymbol.Visible = true;
            cboExpiry.Visible = true;
            cboType.Visible = true;
            cboStrike.Visible = true;
            cboTrdSymbol.Visible = true;
            AddBtn.Location = new Point(713,41);
        }

        /// <summary>
        /// Lists each market watch by its dictionary key plus " MW", which is the same text
        /// AddBtn_Click matches when it looks for the watch's ctlData.
        /// </summary>
        private void rboMWScrips_CheckedChanged(object sender, EventArgs e)
        {
            symPanel.Visible = false;
            cboExng.Visible = false;
            cboNormOrSpread.Visible = false;
            cboInstName.Visible = false;
            cboSymbol.Visible = false;
            cboExpiry.Visible = false;
            cboType.Visible = false;
            cboStrike.Visible = false;
            cboTrdSymbol.Visible = false;
            cboDefaultSymbolWorkSpace.Visible = false;
            cboMWScrips.Location = new Point(9, 42);
            AddBtn.Location = new Point(500, 42);
            foreach (KeyValuePair<string, ctlData> entry in Main._ddfUserMktWtchDictionary)
            {
                cboMWScrips.Items.Add(entry.Key + " MW");
            }
            cboMWScrips.SelectedIndex = 0;
            cboMWScrips.Visible = true;
        }
    }
}
