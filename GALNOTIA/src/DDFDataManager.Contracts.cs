/*
 * Loads tradable contracts and drives the cascade of WinForms combo boxes used to pick one.
 * DownloadContracts fetches each exchange's list from RayApi as JSON, and processContract turns
 * the entries into Contract objects filed in m_frmMain.ContractDictionary by exchange and then
 * token; ReadSavedContractAndUpdateUi fills the same dictionary from a binary file instead.
 * Choosing a value in one combo box refills the next from the lookup dictionaries NormOrSpread,
 * InstName, Symbols, TrdSymbols, Expiry and Strike, keyed by the earlier selections joined with
 * underscores. Setting SelectedIndex there fires the next handler, so exchange, segment,
 * instrument, symbol, expiry and strike fill in that order. The expiry, strike and type handlers
 * then pick the matching entry in cboTrdSymbol by text patterns, while price lookups share
 * m_frmMain.m_priceUpdates keyed as exchange, underscore, token.
 */
using GALNOTIA.DataFeed;
using Newtonsoft.Json;
using Ray;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace GALNOTIA
{
    public partial class ctlData : DataManager
    {
        /// <summary>
        /// Walks m_priceUpdates for the key exchange_token, e.g. Exchange "NFO" and Token "123"
        /// give "NFO_123", and returns the stored entry itself. When nothing matches it returns a
        /// fresh PriceUpdate carrying the trading symbol, the SystemWatch flag and the current
        /// time. That fresh object is not added to m_priceUpdates, so a second call for the same
        /// contract builds another one.
        /// </summary>
        public PriceUpdate GetLastPriceAndVolume(Contract contract, bool SystemWatch = false)
        {
            string key = contract.Exchange + "_" + contract.Token;
            foreach (KeyValuePair<string, PriceUpdate> element in m_frmMain.m_priceUpdates)
            {
                if (element.Key != key)
                    continue;
                return element.Value;
            }
            return new PriceUpdate { TradingSymbol = contract.StrTrdSymbol, SystemWatch = SystemWatch, TradeDateTime = DateTime.Now };
        }

        /// <summary>
        /// Same linear scan as GetLastPriceAndVolume, but the caller must pass the key already
        /// built as exchange, underscore, token; an unknown key, or one in another form, yields
        /// false rather than an error.
        /// </summary>
        bool IsWatchedBySystem(string ExngToken)
        {
            foreach (KeyValuePair<string, PriceUpdate> element in m_frmMain.m_priceUpdates)
            {
                if (element.Key != ExngToken)
                    continue;
                return element.Value.SystemWatch;
            }
            return false;
        }

        /// <summary>
        /// Returns 5 when the date falls in a different month from today, otherwise the number of
        /// Thursdays from day 1 up to and including the given day. Example: in a month whose 1st is
        /// a Thursday, the 15th counts the 1st, 8th and 15th and returns 3, the 14th returns 2, and
        /// a day before the first Thursday returns 0. The cboStrike handler uses the result as an
        /// index into Global.BfoWeekExpiryMapping.
        /// </summary>
        int FindIndexOfExpiryDate(string date)
        {
            // Convert.ToDateTime reads the text with the current culture and throws on text it
            // cannot read as a date.
            DateTime dtReceived = Convert.ToDateTime(date);
            int dayReceived = dtReceived.Day;
            int monthReceived = dtReceived.Month;
            DateTime dtNow = DateTime.Now;
            if (dtNow.Month != monthReceived)
                return 5;
            int weekCount = 0;

            // The index runs from 0 to day minus 1, so the dates checked are day 1 through the
            // received day, all built in the current year and month.
            for (int i = 0; i < dayReceived; i++)
                if (new DateTime(dtNow.Year, dtNow.Month, i + 1).DayOfWeek == DayOfWeek.Thursday)
                    weekCount++;
            return weekCount;
        }
        /// <summary>
        /// Refills strikes for the key exchange_segment_instrument_symbol_expiry. With a blank
        /// symbol it returns before Clear, so the old strike list stays. Selecting index 0 raises
        /// cboStrike_SelectedIndexChanged, which picks the matching trading symbol.
        /// </summary>
        void PopulateStrikePrice()
        {
            if (cboSymbol.Text == "")
                return;
            cboStrike.Items.Clear();
            if (Strike.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text))
                cboStrike.Items.AddRange(Strike[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text + "_" + cboExpiry.Text].ToArray());
            // ResetText clears leftover text so an empty list does not show a stale strike.
            cboStrike.ResetText();
            if (cboStrike.Items.Count > 0)
                cboStrike.SelectedIndex = 0;
        }

        /// <summary>
        /// Same pattern as PopulateStrikePrice, with the four-part key
        /// exchange_segment_instrument_symbol. Selecting the first expiry raises
        /// cboExpiry_SelectedIndexChanged, which calls PopulateStrikePrice, so one call here
        /// refreshes both the expiry and the strike lists.
        /// </summary>
        void PopulateExpiry()
        {
            if (cboSymbol.Text == "")
                return;
            cboExpiry.Items.Clear();
            string key = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (Expiry.ContainsKey(key))
                cboExpiry.Items.AddRange(Expiry[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());

            cboExpiry.ResetText();
            if (cboExpiry.Items.Count > 0)
                cboExpiry.SelectedIndex = 0;
        }

        /// <summary>
        /// Runs when the segment changes. It re-enables instrument and symbol, and disables type,
        /// strike and expiry until cboInstName_SelectedIndexChanged decides which of them apply. It
        /// then empties the instrument and symbol lists and refills instruments for the key
        /// exchange_segment. NSE and BSE default to the EQ instrument and other exchanges to the
        /// first one; either selection raises the instrument handler and continues the cascade.
        /// </summary>
        void PopulateInstrumentComboboxBasedOnExchange()
        {
            cboInstName.Enabled = true;
            cboSymbol.Enabled = true;

            cboType.Enabled = false;
            cboStrike.Enabled = false;
            cboExpiry.Enabled = false;
            cboType.ResetText();
            // After ResetText empties the box, SelectedText inserts "CE" as the default option
            // type.
            cboType.SelectedText = "CE";

            cboInstName.Items.Clear();
            cboSymbol.Items.Clear();
            if (InstName.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text))
                cboInstName.Items.AddRange(InstName[cboExng.Text + "_" + cboNormOrSpread.Text].ToArray());

            if (cboExng.Text == "NSE" || cboExng.Text == "BSE")
                cboInstName.SelectedItem = "EQ";
            else if (cboInstName.Items.Count > 0)
                cboInstName.SelectedIndex = 0;
        }

        /// <summary>
        /// Refills segments for the selected exchange; choosing the first one raises
        /// cboNormOrSpread_SelectedIndexChanged and so rebuilds the instrument list.
        /// </summary>
        void PopulateNormOrSpreadCombobox()
        {
            cboNormOrSpread.Items.Clear();
            if (NormOrSpread.ContainsKey(cboExng.Text))
                cboNormOrSpread.Items.AddRange(NormOrSpread[cboExng.Text].ToArray());
            if (cboNormOrSpread.Items.Count > 0)
                cboNormOrSpread.SelectedIndex = 0;
        }
        /// <summary>
        /// Fills trading symbols for exchange_segment_instrument_symbol and selects the first. The
        /// list must be filled before PopulateExpiry runs, because the expiry handler it triggers
        /// searches cboTrdSymbol.Items. Instruments not starting with FUT or OPT keep whatever
        /// expiry list they had.
        /// </summary>
        void FillTrdSymbolComboBox()
        {
            if (cboSymbol.Text == null || cboSymbol.Text.Trim() == "")
                return;

            cboTrdSymbol.Items.Clear();
            string key = cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text;
            if (TrdSymbols.ContainsKey(key))
                cboTrdSymbol.Items.AddRange(TrdSymbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text + "_" + cboSymbol.Text].ToArray());
            if (cboTrdSymbol.Items.Count > 0)
                cboTrdSymbol.SelectedIndex = 0;

            if (cboInstName.Text.StartsWith("FUT") || cboInstName.Text.StartsWith("OPT"))
                PopulateExpiry();
        }
        /// <summary>
        /// Ignores blank exchange text. PopulateNormOrSpreadCombobox clears the list again before
        /// refilling it, so the clear here only empties it early.
        /// </summary>
        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExng.Text == null || cboExng.Text.Trim() == "")
                return;

            if (cboNormOrSpread.Items.Count > 0)
                cboNormOrSpread.Items.Clear();

            PopulateNormOrSpreadCombobox();
        }

        /// <summary>
        /// The dropdown width is set before the blank check, so it also changes when the instrument
        /// text is blank and the handler returns early: 250 pixels for BSE, 100 for NFO, 91
        /// otherwise.
        /// </summary>
        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboExng.Text == "BSE")
                cboSymbol.DropDownWidth = 250;
            else if (cboExng.Text == "NFO")
                cboSymbol.DropDownWidth = 100;
            else
                cboSymbol.DropDownWidth = 91;

            if (cboInstName.Text == null || cboInstName.Text.Trim() == "")
                return;

            // Symbols are keyed exchange_segment_instrument. Selecting the first symbol raises
            // cboSymbol_SelectedIndexChanged, which fills trading symbols, and for FUT or OPT also
            // expiries, before the enable states below are set.
            cboSymbol.Items.Clear();
            if (Symbols.ContainsKey(cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text))
                cboSymbol.Items.AddRange(Symbols[cboExng.Text + "_" + cboNormOrSpread.Text + "_" + cboInstName.Text].ToArray());

            if (cboSymbol.Items.Count > 0)
                cboSymbol.SelectedIndex = 0;

            // Instrument names are matched by substring, so both the OPT and FUT prefixes and the
            // two-letter codes IO, SO, IF and SF reach these branches. Options enable strike, type
            // and expiry, futures enable only expiry, and INDEX or UND names disable all three.
            // Any other name leaves the states as they were, which after a segment change means
            // all three stay disabled.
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

        /// <summary>
        /// Setting SelectionLength to 0 removes any highlighted text left in the symbol box by the
        /// selection change.
        /// </summary>
        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            FillTrdSymbolComboBox();
            cboSymbol.SelectionLength = 0;
        }

        /// <summary>
        /// Turns the expiry text into the fragment searched for in trading symbols. Five characters
        /// such as "JAN24" become "24JAN", a three-letter month such as "JAN" is used as is, and
        /// longer text is used whole. Text of length 4, or under 3, leaves the fragment empty, and
        /// since every string contains the empty string, the first item is chosen, or for FUT the
        /// first one ending in FUT.
        /// </summary>
        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            string carriedMonth = "";
            string carriedYear = "";
            string explicitText = cboExpiry.Text.Trim();
            if (explicitText.Length == 5)
            {
                carriedMonth = explicitText.Substring(0, 3);
                carriedYear = explicitText.Substring(explicitText.Length - 2);
            }
            else if (explicitText.Length == 3)
                carriedMonth = explicitText;
            else if (explicitText.Length > 5)
                carriedMonth = explicitText;
            foreach (var item in cboTrdSymbol.Items)
            {
                string tempMonth = carriedYear + carriedMonth;
                // When the selected instrument is exactly FUT, an item must end with the fragment
                // plus FUT, e.g. "24JANFUT"; other instruments only need to contain the fragment.
                // The first match wins, and PopulateStrikePrice then refreshes the strikes for the
                // new expiry.
                if (cboInstName.SelectedItem.ToString() == "FUT")
                {
                    if (!item.ToString().EndsWith(tempMonth.ToUpper() + "FUT"))
                        continue;
                    cboTrdSymbol.SelectedItem = item;
                    break;
                }
                else if (item.ToString().Contains(tempMonth.ToUpper()))
                {
                    cboTrdSymbol.SelectedItem = item;
                    break;
                }
            }

            PopulateStrikePrice();
        }


        /// <summary>
        /// Selects the trading symbol that matches strike, expiry and option type. Any exception,
        /// such as a Substring on short text or a date parse of text that is not a date, is
        /// swallowed, and cboTrdSymbol keeps whatever selection it had reached.
        /// </summary>
        private void cboStrike_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string expiry1 = "";
                string strikeExpiry = "";
                // strikeExpiry is the expiry fragment placed before the strike in ordinary
                // symbols: longer text whole, a three-letter month alone, and otherwise the last
                // two characters followed by the first three, e.g. "JAN24" gives "24JAN". expiry1
                // keeps the three-letter month for the BFO mapping below.
                if (cboExpiry.Text.Length > 5)
                {
                    strikeExpiry = cboExpiry.Text;
                }
                else if (cboExpiry.Text.Length == 3)
                {
                    expiry1 = cboExpiry.Text;
                    strikeExpiry = cboExpiry.Text;
                }
                else
                {
                    expiry1 = cboExpiry.Text.Substring(0, 3);
                    strikeExpiry = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + expiry1;
                }


                foreach (var item in cboTrdSymbol.Items)
                {
                    // BFO options use an encoded layout: the symbol name minus its last three
                    // characters, then three code characters, then the strike. Example: symbol
                    // "ABCXYZ" gives "ABC", and an item made of "ABC", three codes and "50000",
                    // with strike "50000", leaves exactly the three codes to test.
                    if (cboExng.Text == "BFO" && cboInstName.Text.StartsWith("OPT"))
                    {
                        if (item.ToString().Contains(cboStrike.Text) && cboSymbol.Text.Trim() != "")
                        {
                            string symbolName = cboSymbol.Text;
                            // remove last three character
                            symbolName = symbolName.Substring(0, symbolName.Length - 3);

                            if (item.ToString().Contains(symbolName))
                            {
                                // The cut is made at symbolName's length, not at the position
                                // Contains found, so the item is taken to begin with symbolName.
                                string tempStrikeExpirytype = item.ToString().Substring(symbolName.Length, (item.ToString().Length - symbolName.Length));
                                string tempStrikeVal = cboStrike.Text;

                                if (tempStrikeVal.Trim() != "")
                                {
                                    // Removing the strike's length from the end leaves only the
                                    // characters between name and strike; a remainder whose length
                                    // is not 3 is passed over.
                                    tempStrikeExpirytype = tempStrikeExpirytype.Substring(0, (tempStrikeExpirytype.Length - tempStrikeVal.Length));
                                    if (tempStrikeExpirytype.Length == 3)
                                    {
                                        char[] ResidualChar = tempStrikeExpirytype.ToCharArray();
                                        // If the expiry text is not a date, FindIndexOfExpiryDate
                                        // throws and the catch ends the whole handler.
                                        int expiryIndex = FindIndexOfExpiryDate(cboExpiry.Text);
                                        // Full-date expiry text is reduced to its invariant
                                        // three-letter month so it can index
                                        // Global.BfoMonthMapping; three- and five-character texts
                                        // already set expiry1 above.
                                        if (cboExpiry.Text.Length > 5)
                                        {
                                            expiry1 = Convert.ToDateTime(cboExpiry.Text).ToString("MMM", System.Globalization.CultureInfo.InvariantCulture);
                                        }
                                        // All three codes must match: the first against the week
                                        // code for FindIndexOfExpiryDate's index, the second
                                        // against the month code for the upper-cased expiry1, and
                                        // the third against the first letter of the option type.
                                        if (ResidualChar[0] == Global.BfoWeekExpiryMapping[expiryIndex] && ResidualChar[1] == Global.BfoMonthMapping[expiry1.ToUpper()] && cboType.Text[0] == ResidualChar[2])
                                        {
                                            // There is no break here, so when several items match,
                                            // the last one in the list stays selected.
                                            cboTrdSymbol.SelectedItem = item;
                                        }
                                    }
                                }
                            }
                        }
                        // BFO options never reach the general match below, whether or not an item
                        // matched.
                        continue;
                    }
                    // General rule: the item must contain the expiry fragment directly followed by
                    // the strike, and end in the two-letter option type. Example: expiry "JAN24",
                    // strike "21000" and type "CE" need "24JAN21000" and a final "CE".
                    if (item.ToString().Contains((strikeExpiry + cboStrike.Text).ToUpper()) && item.ToString().Substring(item.ToString().Length - 2).Equals(cboType.Text.ToUpper()))
                    {
                        if (cboExng.Text == "CDS")
                        {
                            if (cboInstName.Text.StartsWith("OPT"))
                            {
                                // For CDS options, an item with a decimal point is chosen only for
                                // a strike that also has one, while an item without one is chosen
                                // for any strike. A decimal item facing a whole-number strike is
                                // skipped and the search continues.
                                if (cboStrike.Text.Contains(".") && item.ToString().Contains("."))
                                {
                                    cboTrdSymbol.SelectedItem = item;
                                    break;
                                }
                                else if (!item.ToString().Contains("."))
                                {
                                    cboTrdSymbol.SelectedItem = item;
                                    break;
                                }
                            }
                            else
                            {
                                cboTrdSymbol.SelectedItem = item;
                                break;
                            }
                        }
                        else
                        {
                            cboTrdSymbol.SelectedItem = item;
                            break;
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Reselects the trading symbol when the option type changes: the first item containing the
        /// symbol text and the expiry fragment plus strike, and ending with the type text, is
        /// chosen. Exceptions are swallowed, as in the strike handler.
        /// </summary>
        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                string temp = "";
                string expiryMonth = cboExpiry.Text.Trim();
                // Three-letter and longer texts are used as they are, five characters are
                // reordered to year then month, e.g. "JAN24" gives "24JAN", and any other length
                // leaves temp empty, so only the symbol, strike and type have to match.
                switch (expiryMonth.Length)
                {
                    case 3:
                        temp = expiryMonth;
                        break;
                    case 5:
                        {
                            string tempMonth = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
                            temp = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + tempMonth;
                        }
                        break;
                    default:
                        if (expiryMonth.Length > 5)
                        {
                            temp = expiryMonth;
                        }
                        break;
                }
                // The trimmed type text, such as "PE", must form the end of the item.
                string CallorPut = cboType.Text.Trim();
                foreach (var item in cboTrdSymbol.Items)
                {
                    if (item.ToString().Contains(cboSymbol.Text.Trim()) && item.ToString().Contains(temp.ToUpper() + cboStrike.Text) && item.ToString().EndsWith(CallorPut))
                    {
                        cboTrdSymbol.SelectedItem = item;
                        break;

                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A segment change rebuilds the instrument list, which cascades down through symbols,
        /// trading symbols and expiries.
        /// </summary>
        private void cboNormOrSpread_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateInstrumentComboboxBasedOnExchange();
        }
        /// <summary>
        /// Picks the first trading symbol that contains year, month and strike and ends in the
        /// option type, limited to names of at most 21 characters, so longer names with the same
        /// fragment are passed over. Expiry text of at least five characters is expected, e.g.
        /// "JAN24" gives "24JAN"; with shorter text Substring throws, and nothing here catches it.
        /// </summary>
        void BankniftyWeeklynMonthlyContractFix()
        {
            string tempMonth = cboExpiry.Text.Substring(cboExpiry.Text.Length - 5, 3);
            string temp = cboExpiry.Text.Substring(cboExpiry.Text.Length - 2, 2) + tempMonth;
            foreach (var item in cboTrdSymbol.Items)
            {
                if ((item.ToString().Contains((temp + cboStrike.Text).ToUpper()) && item.ToString().Substring(item.ToString().Length - 2).Equals(cboType.Text.ToUpper())))
                {
                    if (item.ToString().Length<=21)
                    {
                        cboTrdSymbol.SelectedItem = item;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// A call from another thread re-posts itself to the UI thread with BeginInvoke and returns
        /// at once. Because the work then starts on the UI thread, each await resumes there through
        /// the WinForms synchronization context, so the logging and combo box updates that follow
        /// run on that thread. Being async void, it cannot be awaited by its caller; what follows
        /// the load is started by the two calls at its end.
        /// </summary>
        private async void DownloadContracts()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(DownloadContracts));
                return;
            }

            // oldcontract tracks the exchange in progress so the failure message can name the one
            // that failed.
            string oldcontract = "NSE";
            try
            {
                foreach (var item in UserProfile.Exchanges)
                {
                    oldcontract = item;
                    OutputWindow1.DisplayOrdersAndAlerts("Downloading contracts for exchange " + item, OutputWindow.OutputIcon.Info);
                    // Each exchange entry is split on spaces into the list sent to the server,
                    // e.g. "A B" becomes ["A", "B"].
                    string contractData = await RayApi.Instance(Global.data_server, Global.feed_server).Contracts(new List<string>(item.Split(' ')));
                    // The JSON maps each segment key, such as "NSE-FUT", to its contract list;
                    // processContract chooses its parsing by that key.
                    Dictionary<string, List<RayContract>> ctrDict = JsonConvert.DeserializeObject<Dictionary<string, List<RayContract>>>(contractData);
                    processContract(ctrDict);
                    // Each exchange is added to cboExng once, however often this runs.
                    if (!cboExng.Items.Contains(item))
                        cboExng.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
                // On any failure, contracts already processed stay in ContractDictionary and the
                // remaining exchanges are not fetched. Each exchange that has a ".bin.bk" backup
                // file gets it renamed to "<exchange>_contract.bin", and the message shown depends
                // on whether any backup existed.
                bool old = false;
                foreach (var item in UserProfile.Exchanges)
                {
                    //try to fetch old contract
                    if (File.Exists(item + "_contract.bin.bk"))
                    {
                        old = true;
                        File.Move(item + "_contract.bin.bk", item + "_contract.bin");
                    }
                }
                // A new TopMost form is passed as owner so the message box appears above other
                // windows.
                if (old)
                    MessageBox.Show(new Form { TopMost = true }, "Unable to download contracts, trying to use old contracts  " + ex.Message, Global.AppName);
                else
                    MessageBox.Show(new Form { TopMost = true }, "Unable to download contract " + oldcontract + " ,please check internet connection/relogin  " + ex.Message, Global.AppName);
            }

            // These run whether the download succeeded or failed, so loading continues with
            // whatever contracts are present.
            StartPopulatingContract();

            PerformTasksOnLoadComplete();
        }

        /// <summary>
        /// Converts the server's segment-keyed lists into Contract objects. The switch picks the
        /// parsing by segment key, while Exchange comes from each record. Many branches assign
        /// StrTrdSymbol several times and only the last assignment counts: it is ray.trading_symbol
        /// except in the NSE-FUT four- and five-part branches and the adjusted NSE-OPT branch. In
        /// branches that parse an expiry, records dated before today are skipped, and ParseExact
        /// throws FormatException on unreadable text, ending the whole call in DownloadContracts'
        /// catch.
        /// </summary>
        void processContract(Dictionary<string, List<RayContract>> objects)
        {
            foreach (KeyValuePair<string, List<RayContract>> pair in objects)
            {
                foreach (RayContract ray in pair.Value)
                {
                    Contract ctrContract = new Contract();
                    ctrContract.Token = ray.code;

                    // Trimming before Split keeps leading or trailing spaces from producing empty
                    // parts; the first part becomes the symbol name.
                    string[] symbolItems = ray.symbol.Trim().Split(' ');
                    ctrContract.StrSymbolName = symbolItems[0];

                    ctrContract.Exchange = ray.exchange;

                    switch (pair.Key)
                    {
                        case "NSE": //NSE-EQ
                            // Classifies by text: " FUT" anywhere gives FUT, a trailing " CE" or "
                            // PE" gives OPT, anything else EQ.
                            ctrContract.StrSeries = ray.symbol.Contains(" FUT") ? "FUT" : ray.symbol.EndsWith(" CE") || ray.symbol.EndsWith(" PE") ? "OPT" : "EQ";
                            if (ctrContract.StrSeries == "FUT")
                            {
                                ctrContract.StrSeries = "FUT";
                                ctrContract.StrExpiryDate = symbolItems[1];
                                ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                            }
                            else if (ctrContract.StrSeries == "OPT") //NSE-OPT
                            {
                                if (symbolItems.Length == 4)
                                {
                                    ctrContract.StrExpiryDate = symbolItems[1];
                                    ctrContract.StrikePrice = symbolItems[2];
                                    ctrContract.StrOptionType = symbolItems[symbolItems.Length - 1];
                                }
                                else if (symbolItems.Length == 5)
                                {
                                    // With five parts, parts 1 and 2 join into the expiry, e.g.
                                    // "ABC 7 JAN24 21000 CE" gives expiry "7JAN24", strike "21000"
                                    // and type "CE", read with the "dMMMyy" pattern.
                                    ctrContract.StrExpiryDate = symbolItems[1] + symbolItems[2];
                                    ctrContract.StrikePrice = symbolItems[3];
                                    ctrContract.StrOptionType = symbolItems[symbolItems.Length - 1];
                                    if (System.DateTime.ParseExact(ctrContract.StrExpiryDate, "dMMMyy", System.Globalization.CultureInfo.InvariantCulture) < DateTime.Now.Date)
                                        continue;
                                }
                                ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                            }
                            else if (String.Compare(ctrContract.StrSeries, "EQ", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                ctrContract.StrTrdSymbol = ctrContract.StrSymbolName + "-" + ctrContract.StrSeries;
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                            }
                            break;
                        case "NSE-IND":
                            {
                                ctrContract.StrSeries = "INDEX";
                                ctrContract.StrSymbolName = ray.symbol;
                                ctrContract.StrTrdSymbol = ray.symbol;
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                                break;
                            }
                        case "NSE-FUT":
                            {
                                // The last three characters of "NSE-FUT" give "FUT"; CDS symbols
                                // that start with a digit are reclassified as OTHERS.
                                ctrContract.StrSeries = pair.Key.Substring(pair.Key.Length - 3, 3).Trim();
                                ctrContract.StrExpiryDate = symbolItems[1];
                                if (String.Compare(ctrContract.Exchange, "CDS", StringComparison.OrdinalIgnoreCase) == 0 && Regex.Match(ray.symbol, @"^\d").Length > 0)
                                {
                                    ctrContract.StrSeries = "OTHERS";
                                }
                                // symbol if of type NSE FUT NIFTY JAN
                                if (ctrContract.StrExpiryDate.Length == 3)
                                {
                                    // A bare month gets a two-digit year: if it ranks before the
                                    // current month in Global.Month it is taken as next year,
                                    // otherwise as this year. For example, with the current month
                                    // NOV, a JAN contract gets next year's two digits and a DEC
                                    // contract this year's, and the expiry becomes the month
                                    // followed by those digits.
                                    var tempCurrent = (int)Enum.Parse(typeof(Global.Month), (DateTime.Now.ToString("MMM").ToUpper()));
                                    var yearDecider = (int)Enum.Parse(typeof(Global.Month), ctrContract.StrExpiryDate.ToUpper()) < tempCurrent ? (DateTime.Now.Year + 1) % 100 : DateTime.Now.Year % 100;
                                    ctrContract.StrTrdSymbol = symbolItems[0] + yearDecider.ToString() + ctrContract.StrExpiryDate + symbolItems[2];
                                    ctrContract.StrExpiryDate = ctrContract.StrExpiryDate + yearDecider.ToString();
                                    ctrContract.StrTrdSymbol = ray.trading_symbol;
                                }
                                else if (ctrContract.StrExpiryDate.Length == 5)
                                {
                                    string tmpDay = ctrContract.StrExpiryDate.Substring(ctrContract.StrExpiryDate.Length - 2);
                                    string tmpMonth = ctrContract.StrExpiryDate.Substring(0, ctrContract.StrExpiryDate.Length - 2);
                                    ctrContract.StrTrdSymbol = ctrContract.StrSymbolName + tmpDay + tmpMonth + ctrContract.StrSeries;
                                    ctrContract.StrTrdSymbol = ray.trading_symbol;
                                }
                                else
                                    //NSE-FUT
                                    if (symbolItems.Length == 4)
                                    {
                                        // Four parts: the day and month, plus part 3 for NFO, form
                                        // the expiry, e.g. "7", "JAN" and "24" give "7JAN24". The
                                        // final trading symbol is the four parts joined without
                                        // spaces, and exchanges containing CDS, NFO or MCX also
                                        // keep the server's trading symbol as AlternateTrdSymbol.
                                        ctrContract.StrExpiryDate = symbolItems[1] + symbolItems[2];
                                        if (ctrContract.Exchange == "NFO")
                                        {
                                            ctrContract.StrExpiryDate = symbolItems[1] + symbolItems[2] + symbolItems[3];
                                        }
                                        if (System.DateTime.ParseExact(ctrContract.StrExpiryDate, "dMMMyy", System.Globalization.CultureInfo.InvariantCulture) < DateTime.Now.Date)
                                            continue;
                                        ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                        ctrContract.StrTrdSymbol = symbolItems[0] + symbolItems[1] + symbolItems[2] + symbolItems[3];
                                        if ((ctrContract.Exchange.Contains("CDS") || ctrContract.Exchange.Contains("NFO") || ctrContract.Exchange.Contains("MCX")))
                                            ctrContract.AlternateTrdSymbol = ray.trading_symbol;
                                    }
                                    else if (symbolItems.Length == 5)
                                    {
                                        // Five parts follow the same steps, with all five parts
                                        // joined into the trading symbol.
                                        ctrContract.StrExpiryDate = symbolItems[1] + symbolItems[2];
                                        if (ctrContract.Exchange == "NFO")
                                        {
                                            ctrContract.StrExpiryDate = symbolItems[1] + symbolItems[2] + symbolItems[3];
                                        }
                                        if (System.DateTime.ParseExact(ctrContract.StrExpiryDate, "dMMMyy", System.Globalization.CultureInfo.InvariantCulture) < DateTime.Now.Date)
                                            continue;
                                        ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                        ctrContract.StrTrdSymbol = symbolItems[0] + symbolItems[1] + symbolItems[2] + symbolItems[3] + symbolItems[4];
                                        if ((ctrContract.Exchange.Contains("CDS") || ctrContract.Exchange.Contains("NFO") || ctrContract.Exchange.Contains("MCX")))
                                            ctrContract.AlternateTrdSymbol = ray.trading_symbol;
                                    }
                                    else
                                    {
                                        // Records of any other shape keep the server's trading
                                        // symbol.
                                        ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                break;
                            }
                        case "NSE-OPT":
                            {
                                //NSE-OPT
                                ctrContract.StrSeries = pair.Key.Substring(pair.Key.Length - 3, 3).Trim();
                                // With four parts, a strike ending in ".0" loses it, e.g.
                                // "21000.0" becomes "21000", before it becomes StrikePrice.
                                if (symbolItems.Length == 4)
                                {
                                    ctrContract.StrExpiryDate = symbolItems[1];
                                    if (Regex.Match(symbolItems[2], @"\.0$").Length > 0)
                                    {
                                        symbolItems[2] = symbolItems[2].Replace(".0", "");
                                    }
                                    if (ctrContract.StrExpiryDate.Length == 3)
                                    {
                                        var tempCurrent = (int)Enum.Parse(typeof(Global.Month), (DateTime.Now.ToString("MMM").ToUpper()));
                                        var yearDecider = (int)Enum.Parse(typeof(Global.Month), ctrContract.StrExpiryDate.ToUpper()) < tempCurrent ? (DateTime.Now.Year + 1) % 100 : DateTime.Now.Year % 100;
                                        ctrContract.StrTrdSymbol = symbolItems[0] + yearDecider.ToString() + ctrContract.StrExpiryDate + symbolItems[2] + symbolItems[3];
                                        ctrContract.StrExpiryDate = ctrContract.StrExpiryDate + yearDecider.ToString();
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                    else if (ctrContract.StrExpiryDate.Length == 5)
                                    {
                                        string tmpDay = ctrContract.StrExpiryDate.Substring(ctrContract.StrExpiryDate.Length - 2);
                                        string tmpMonth = ctrContract.StrExpiryDate.Substring(0, ctrContract.StrExpiryDate.Length - 2);
                                        ctrContract.StrTrdSymbol = ctrContract.StrSymbolName + tmpDay + tmpMonth + symbolItems[2] + symbolItems[3];
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                    else
                                    {
                                        ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                    ctrContract.StrikePrice = symbolItems[2];

                                    ctrContract.StrOptionType = symbolItems[symbolItems.Length - 1];

                                }
                                else if (symbolItems.Length == 5)
                                {
                                    // With five parts, a one-digit day is padded, e.g. "7" becomes
                                    // "07", and a strike ending in ".0" is trimmed. Either change,
                                    // or a strike matching the last pattern, sets
                                    // addExgSymbolZero, so the trading symbol is rebuilt from the
                                    // adjusted parts instead of taken from the server.
                                    bool addExgSymbolZero = false;
                                    if (Regex.Match(symbolItems[1], @"^\d$").Length > 0)
                                    {
                                        symbolItems[1] = "0" + symbolItems[1];
                                        addExgSymbolZero = true;
                                    }
                                    if (Regex.Match(symbolItems[3], @"\.0$").Length > 0)
                                    {
                                        addExgSymbolZero = true;
                                        symbolItems[3] = symbolItems[3].Replace(".0", "");
                                    }
                                    else if (Regex.Match(symbolItems[3], @".\d+$").Length > 0)
                                    {
                                        addExgSymbolZero = true;
                                    }
                                    ctrContract.StrExpiryDate = symbolItems[1] + symbolItems[2];

                                    var tmpExp = System.DateTime.ParseExact(ctrContract.StrExpiryDate, "dMMMyy", System.Globalization.CultureInfo.InvariantCulture);
                                    if (tmpExp < DateTime.Now.Date)
                                        continue;

                                    ctrContract.StrikePrice = symbolItems[3];

                                    ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                    ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    if (addExgSymbolZero)
                                    {
                                        ctrContract.StrTrdSymbol = symbolItems[0] + symbolItems[1] + symbolItems[2] + symbolItems[3] + symbolItems[4];
                                        if ((ctrContract.Exchange.Contains("CDS") || ctrContract.Exchange.Contains("NFO") || ctrContract.Exchange.Contains("MCX")))
                                        {
                                            // AlternateTrdSymbol packs the expiry as a two-digit
                                            // year, a one-character month (1 to 9 for JAN to SEP,
                                            // then O, N and D) and a two-digit day. Example: "ABC
                                            // 7 JAN24 21000 CE" gives "ABC" + "24" + "1" + "07" +
                                            // "21000" + "CE" = "ABC2410721000CE". A month found by
                                            // none of the checks keeps the default "1".
                                            string datemonth = "1";
                                            if (ctrContract.StrExpiryDate.Contains("JAN"))
                                            {
                                                datemonth = "1";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("FEB"))
                                            {
                                                datemonth = "2";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("MAR"))
                                            {
                                                datemonth = "3";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("APR"))
                                            {
                                                datemonth = "4";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("MAY"))
                                            {
                                                datemonth = "5";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("JUN"))
                                            {
                                                datemonth = "6";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("JUL"))
                                            {
                                                datemonth = "7";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("AUG"))
                                            {
                                                datemonth = "8";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("SEP"))
                                            {
                                                datemonth = "9";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("OCT"))
                                            {
                                                datemonth = "O";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("NOV"))
                                            {
                                                datemonth = "N";
                                            }
                                            else if (ctrContract.StrExpiryDate.Contains("DEC"))
                                            {
                                                datemonth = "D";
                                            }
                                            ctrContract.AlternateTrdSymbol = symbolItems[0] + tmpExp.ToString("yy") + datemonth + tmpExp.ToString("dd") + symbolItems[3] + symbolItems[4];
                                        }
                                    }
                                    ctrContract.StrOptionType = symbolItems[symbolItems.Length - 1];
                                }
                                else
                                {
                                    ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                    ctrContract.StrTrdSymbol = ray.trading_symbol;
                                }
                                break;
                            }
                        case "NSE-OTH":
                            {
                                // The series is the second part when there is one, else EQ.
                                ctrContract.StrSeries = symbolItems.Length > 1 ? symbolItems[1] : "EQ";
                                ctrContract.StrTrdSymbol = ctrContract.StrSymbolName + "-" + ctrContract.StrSeries;
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                                break;
                            }
                        case "MCX":
                            {
                                //MCX
                                ctrContract.StrSeries = ray.symbol.Contains(" FUT") ? "FUT" : ray.symbol.EndsWith(" CE") || ray.symbol.EndsWith(" PE") ? "OPT" : "OTHERS";
                                if (Regex.Match(symbolItems[0], @"\d$").Length > 0) // skip symbols whose name ends in a digit
                                    continue;
                                // Three parts give the expiry, and a bare three-letter month gets
                                // a two-digit year as in NSE-FUT; four parts also carry the strike
                                // and the option type. Any other count is stored under its full
                                // symbol and marked INDEX when ray.index is set.
                                if (symbolItems.Length == 3)
                                {
                                    ctrContract.StrExpiryDate = symbolItems[1];
                                    if (ctrContract.StrExpiryDate.Length == 3)
                                    {
                                        var tempCurrent = (int)Enum.Parse(typeof(Global.Month), (DateTime.Now.ToString("MMM").ToUpper()));
                                        var yearDecider = (int)Enum.Parse(typeof(Global.Month), ctrContract.StrExpiryDate.ToUpper()) < tempCurrent ? (DateTime.Now.Year + 1) % 100 : DateTime.Now.Year % 100;
                                        ctrContract.StrTrdSymbol = symbolItems[0] + yearDecider.ToString() + ctrContract.StrExpiryDate + symbolItems[2];
                                        ctrContract.StrExpiryDate = ctrContract.StrExpiryDate + yearDecider.ToString();
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                    else
                                    {
                                        ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                }
                                else if (symbolItems.Length == 4)
                                {
                                    ctrContract.StrExpiryDate = symbolItems[1];
                                    ctrContract.StrikePrice = symbolItems[2];
                                    ctrContract.StrOptionType = symbolItems[symbolItems.Length - 1];
                                    if (ctrContract.StrExpiryDate.Length == 3)
                                    {
                                        var tempCurrent = (int)Enum.Parse(typeof(Global.Month), (DateTime.Now.ToString("MMM").ToUpper()));
                                        var yearDecider = (int)Enum.Parse(typeof(Global.Month), ctrContract.StrExpiryDate.ToUpper()) < tempCurrent ? (DateTime.Now.Year + 1) % 100 : DateTime.Now.Year % 100;
                                        ctrContract.StrTrdSymbol = symbolItems[0] + yearDecider.ToString() + ctrContract.StrExpiryDate + symbolItems[2] + symbolItems[3];
                                        ctrContract.StrExpiryDate = ctrContract.StrExpiryDate + yearDecider.ToString();
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                    else
                                    {
                                        ctrContract.StrTrdSymbol = ray.symbol.Trim().Replace(" ", "");
                                        ctrContract.StrTrdSymbol = ray.trading_symbol;
                                    }
                                }
                                else
                                {
                                    if (ray.index)
                                        ctrContract.StrSeries = "INDEX";
                                    ctrContract.StrSymbolName = ray.symbol;
                                    ctrContract.StrTrdSymbol = ray.symbol;
                                    ctrContract.StrTrdSymbol = ray.trading_symbol;
                                }
                                break;
                            }
                        case "BSE":
                            {
                                //BSE-EQ
                                ctrContract.StrSeries = ctrContract.StrSymbolName.StartsWith("$") ? "OTHERS" : "EQ";
                                ctrContract.StrTrdSymbol = symbolItems[0];
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                                break;
                            }
                        case "BSE-IND":
                            {
                                //BSE-IND
                                ctrContract.StrSeries = "INDEX";
                                ctrContract.StrSymbolName = ray.symbol;
                                ctrContract.StrTrdSymbol = ray.symbol;
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                                break;
                            }
                        case "CDS-UND":
                            {
                                // CDS-UND entries are marked SPOT, with the full symbol as their
                                // name.
                                ctrContract.StrSeries = "SPOT";
                                ctrContract.StrSymbolName = ray.symbol;
                                ctrContract.StrTrdSymbol = ray.symbol;
                                ctrContract.StrTrdSymbol = ray.trading_symbol;
                                break;
                            }
                    }
                    // These defaults apply to each record that was not skipped, including segment
                    // keys the switch does not list, which keep series, expiry and strike unset.
                    ctrContract.MarketType = "NORMAL";
                    ctrContract.LMultiplier = 1;
                    ctrContract.Divisor = 1;
                    ctrContract.LPrecision = 2;
                    // CDS uses 7 decimal places of precision, other exchanges 2.
                    if (string.Compare(ctrContract.Exchange, "CDS", StringComparison.OrdinalIgnoreCase) == 0)
                        ctrContract.LPrecision = 7;
                    // DStrikePrice is the strike times the multiplier times 10 to the precision,
                    // or -1 when there is no strike. Example: "21000" on NFO gives 21000 × 100 =
                    // 2100000, and "82.5" on CDS gives 82.5 × 10^7 = 825000000. The invariant
                    // culture reads "." as the decimal point under any locale.
                    ctrContract.DStrikePrice = string.IsNullOrEmpty(ctrContract.StrikePrice) ? -1 : double.Parse(ctrContract.StrikePrice, System.Globalization.CultureInfo.InvariantCulture) * ctrContract.LMultiplier * Math.Pow(10, ctrContract.LPrecision);

                    ctrContract.LLotSize = ray.lotSize;
                    // A lot size of 0 becomes 1.
                    if (ctrContract.LLotSize == 0)
                        ctrContract.LLotSize = 1;

                    string exchange = ctrContract.Exchange;
                    // The first record seen for an exchange creates its inner dictionary, counts
                    // it in _exchangesDownloadedComplete and sets its Global.ContractDownloadFlag
                    // to 1. The count follows distinct ray.exchange values, not segment keys.
                    if (!m_frmMain.ContractDictionary.ContainsKey(exchange))
                    {
                        _exchangesDownloadedComplete++;
                        Global.ContractDownloadFlag[exchange] = 1;
                        m_frmMain.ContractDictionary.Add(exchange, new Dictionary<string, Contract>());
                    }
                    // A repeated token keeps the first contract stored, and later duplicates are
                    // dropped.
                    if (!m_frmMain.ContractDictionary[exchange].ContainsKey(ctrContract.Token))
                        m_frmMain.ContractDictionary[exchange].Add(ctrContract.Token, ctrContract);
                }
            }
        }

        /// <summary>
        /// Loads a dictionary of Contracts saved with BinaryFormatter and merges it into
        /// ContractDictionary, returning true on success. An empty file returns false and changes
        /// nothing, while a missing file makes File.Open throw to the caller. When
        /// increaseExchangeCount is set, a successful read adds one to
        /// _exchangesDownloadedComplete.
        /// </summary>
        public bool ReadSavedContractAndUpdateUi(string fileName, string exchange, bool increaseExchangeCount = false)
        {
            // The relative name is resolved against the current working directory.
            string contractFile = Path.Combine(Directory.GetCurrentDirectory(), fileName);

            using (Stream memStr = File.Open(contractFile, FileMode.Open))
            {
                if (memStr.Length > 0)
                {
                    System.Runtime.Serialization.Formatters.Binary.BinaryFormatter binaryFmt = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                    // The binder limits which types the stream may name. A type it refuses makes
                    // Deserialize throw, and the catch below handles that like a corrupt file.
                    binaryFmt.Binder = new ContractFileBinder();
                    try
                    {
                        Dictionary<string, Contract> dict = (Dictionary<string, Contract>)binaryFmt.Deserialize(memStr);

                        foreach (var element in dict)
                        {
                            Contract contract = element.Value;
                            // For BFO, two-letter instrument codes are rewritten: SO changes
                            // StrInstType, while IO, SF and IF set StrSeries instead; any other
                            // code is left alone.
                            if (exchange == "BFO")
                                switch (element.Value.StrInstType.Trim())
                                {
                                    case "SO":
                                        {
                                            element.Value.StrInstType = "OPTSTK";
                                            break;
                                        }
                                    case "IO":
                                        {
                                            contract.StrSeries = "OPTIDX";
                                            break;
                                        }
                                    case "SF":
                                        {
                                            contract.StrSeries = "FUTSTK";
                                            break;
                                        }
                                    case "IF":
                                        {
                                            contract.StrSeries = "FUTIDX";
                                            break;
                                        }
                                }

                            // Outside BFO, an exchange name of more than one whitespace-separated
                            // word, e.g. "A B", is marked SPREAD, otherwise NORMAL.
                            if (contract.Exchange != "BFO")
                                contract.MarketType = contract.Exchange.Split().Length > 1 ? "SPREAD" : "NORMAL";

                            if (!m_frmMain.ContractDictionary.ContainsKey(contract.Exchange))
                                m_frmMain.ContractDictionary[contract.Exchange] = new Dictionary<string, Contract>();

                            // Entries are stored by token and overwrite any existing one, unlike
                            // processContract, which keeps the first.
                            m_frmMain.ContractDictionary[contract.Exchange.Trim()][contract.Token] = contract;
                        }
                        if (increaseExchangeCount)
                            _exchangesDownloadedComplete++;

                        return true;
                    }
                    catch (Exception ex)
                    {
                        // The stream is closed before the delete so the open handle does not block
                        // removal. The whole ContractDictionary is then cleared, including
                        // exchanges loaded earlier, and false is returned after the notice is
                        // logged.
                        memStr.Close();
                        File.Delete(contractFile);
                        m_frmMain.ContractDictionary.Clear();
                        OutputWindow1.DisplayOrdersAndAlerts("Quick Login not possible, fetching contracts for " + exchange, OutputWindow.OutputIcon.Report);
                        return false;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Restricts BinaryFormatter to types whose every part comes from the core library or from
        /// the assembly that defines Contract.
        /// </summary>
        sealed class ContractFileBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Resolves the name pair with Type.GetType. A name that cannot be resolved, or a type
            /// that is not allowed, throws SerializationException instead of returning null, which
            /// stops deserialization.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type != null && IsAllowed(type))
                    return type;
                throw new System.Runtime.Serialization.SerializationException("Unexpected type in contract file: " + typeName);
            }

            /// <summary>
            /// Arrays are judged by their element type, and generic types by each type argument as
            /// well as by their own assembly. Example: Dictionary&lt;string, Contract&gt; passes,
            /// because Dictionary and string come from the core library and Contract from its own
            /// assembly.
            /// </summary>
            static bool IsAllowed(Type type)
            {
                if (type.IsArray)
                    return IsAllowed(type.GetElementType());
                if (type.IsGenericType && type.GetGenericArguments().Any(t => !IsAllowed(t)))
                    return false;
                // typeof(object).Assembly is the core library that holds string, Dictionary and
                // the other base types.
                return type.Assembly == typeof(object).Assembly || type.Assembly == typeof(Contract).Assembly;
            }
        }

        /// <summary>
        /// With no body, scrip additions reported by the market data source leave the loaded
        /// contracts unchanged.
        /// </summary>
        void MarketDataSource_ContractNewScripEvent(string data)
        {
        }

        /// <summary>
        /// Likewise, scrip removals reported by the data source have no effect on the loaded
        /// contracts.
        /// </summary>
        void MarketDataSource_ContractRemoveScripEvent(string data)
        {
        }
    }
}
