/*
 * Drives a row of linked dropdowns that narrow a market contract step by step from market data
 * lookups. Picking an exchange fills the instrument list, the instrument fills the symbols and
 * sets which fields are enabled, and the symbol fills expiries for futures and options. The expiry
 * then fills the strikes. Each step selects its first entry, which raises the next combo's
 * SelectedIndexChanged, so one choice cascades to the end of the chain. Lookup keys are built from
 * the current combo texts joined with underscores. SetContract drives the same cascade to show an
 * existing contract, and every combo shares one type-ahead handler.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GALNOTIA.DataFeed;

#endregion

namespace GALNOTIA.User_Controls
{
    public class ctlContract : UserControl
    {
        /// <summary>
        /// Exchange code of the contract last shown through SetContract.
        /// </summary>
        public string Exchange;
        /// <summary>
        /// Only SetContract assigns this, so later dropdown changes do not update it.
        /// </summary>
        public Contract ContractObj;
        /// <summary>
        /// Set only through InitializeContract.
        /// </summary>
        private Dictionary<string, Dictionary<string, Contract>> _contractDictionary;
        private readonly Dictionary<string, bool> _enabled = new Dictionary<string, bool>();
        private readonly Dictionary<string, object[]> _instName = new Dictionary<string, object[]>();
        private readonly Dictionary<string, object[]> _symbols = new Dictionary<string, object[]>();
        public ctlContract()
        {
            InitializeComponent();
        }

        public void InitializeContract(Dictionary<string, Dictionary<string, Contract>>  contractDictionary)
        {
            _contractDictionary = contractDictionary;
        }

        /// <summary>
        /// Assigns the combos in dependency order because each assignment rebuilds the lists after
        /// it. The expiry must be set before the strike, since a new expiry repopulates the strike
        /// list. A null contract leaves the control untouched.
        /// </summary>
        public void SetContract(Contract contract)
        {
            if (contract == null)
            {
                return;
            }
            Exchange = contract.Exchange;
            cboExng.SelectedItem = Global.ExchangeMap[Exchange];
            // Stored strikes are scaled by 10^LPrecision: with LPrecision 2 and DStrikePrice
            // 1550000, the divisor is 100 and the strike shown is "15500".
            var price = Math.Pow(10, contract.LPrecision);
            // Strikes are rounded to 2 decimals, or 4 for the "cde_fo" exchange, so the text
            // matches the strings held in the strike list.
            var round = 2;
            if (Exchange == "cde_fo")
            {
                round = 4;
            }
            cboInstName.SelectedItem = contract.Exchange.Contains("cm")
                ? contract.StrSeries
                : contract.StrSeries;
            cboSymbol.SelectedItem = contract.StrSymbolName;
            cboExpiry.SelectedItem = contract.StrExpiryDate;
            if (contract.StrOptionType != null && contract.StrOptionType.Trim().Length > 0)
            {

                // After the expiry, whose new strike list resets the type to "CE".
                cboType.SelectedItem = contract.StrOptionType;
            }
            cboStrike.SelectedItem = Math.Round(contract.DStrikePrice/price, round).ToString();
            ContractObj = contract;
        }

        /// <summary>
        /// Resets the chain for a newly chosen exchange. Only instrument and symbol stay enabled,
        /// and the option type defaults to "CE". "INDEX" is removed so it is never offered, and NSE
        /// preselects "EQ" instead of the first sorted entry.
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
            if (DDFDataManager.InstName.ContainsKey(cboExng.Text + "_" + "NORMAL"))
            {
                cboInstName.Items.AddRange(DDFDataManager.InstName[cboExng.Text + "_" + "NORMAL"].ToArray());
                if (cboInstName.Items.Contains("INDEX"))
                {
                    cboInstName.Items.Remove("INDEX");
                }
            }

            if (cboExng.Text == "NSE")
            {
                cboInstName.SelectedItem = "EQ";
                return;
            }

            if (cboInstName.Items.Count > 0)
            {
                cboInstName.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Wraps the exchange repopulation in BeginUpdate/EndUpdate so the five dependent combos do
        /// not redraw while their items change.
        /// </summary>
        private void CompleteVisibleEvents()
        {
            cboInstName.BeginUpdate();
            cboSymbol.BeginUpdate();
            cboType.BeginUpdate();
            cboStrike.BeginUpdate();
            cboExpiry.BeginUpdate();

            PopulateInstrumentComboboxBasedOnExchange();

            cboInstName.EndUpdate();
            cboSymbol.EndUpdate();
            cboType.EndUpdate();
            cboStrike.EndUpdate();
            cboExpiry.EndUpdate();
        }


        /// <summary>
        /// The key includes the expiry, so strikes are per symbol and expiry. With no symbol the
        /// old strikes stay. The option type is reset to its first item, "CE".
        /// </summary>
        private void PopulateStrikePrice()
        {
            if (cboSymbol.Text == "")
            {
                return;
            }
            cboStrike.Items.Clear();
            var key = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text + "_" +
                         cboSymbol.Text + "_" + cboExpiry.Text;
            if (DDFDataManager.Strike.ContainsKey(key))
            {
                cboStrike.Items.AddRange(DDFDataManager.Strike[key].ToArray());
            }
            cboStrike.ResetText();
            if (cboStrike.Items.Count > 0)
            {
                cboStrike.SelectedIndex = 0;
            }
            cboType.SelectedIndex = 0;
        }

        /// <summary>
        /// Expiries are looked up per exchange, instrument and symbol. Selecting the first entry
        /// raises the expiry change, which fills the strikes.
        /// </summary>
        private void PopulateExpiry()
        {
            if (cboSymbol.Text == "")
            {
                return;
            }
            cboExpiry.Items.Clear();
            var key = cboExng.Text + "_" + "NORMAL" + "_" + cboInstName.Text + "_" +
                         cboSymbol.Text;
            if (DDFDataManager.Expiry.ContainsKey(key))
            {
                cboExpiry.Items.AddRange(DDFDataManager.Expiry[key].ToArray());
            }
            cboExpiry.ResetText();
            if (cboExpiry.Items.Count > 0)
            {
                cboExpiry.SelectedIndex = 0;
            }
        }

        private void cboExng_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateInstrumentComboboxBasedOnExchange();
        }

        /// <summary>
        /// Enables fields by matching the instrument name, and the first matching rule wins.
        /// Options enable strike, type and expiry, futures enable only expiry, and INDEX or UND
        /// disables all three. A name matching no rule leaves the enabled state as it was.
        /// </summary>
        private void cboInstName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboInstName.Text == null || cboInstName.Text.Trim() == "")
            {
                return;
            }
            cboSymbol.Items.Clear();
            if (DDFDataManager.Symbols.ContainsKey(cboExng.Text + "_" + "NORMAL" + "_" +
                         cboInstName.Text))
            {
                cboSymbol.Items.AddRange(DDFDataManager.Symbols[cboExng.Text + "_" + "NORMAL" + "_" +
                         cboInstName.Text].ToArray());
            }
            if (cboSymbol.Items.Count > 0)
            {
                cboSymbol.SelectedIndex = 0;
            }
            if (cboInstName.Text.StartsWith("OPT") ||
                cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                cboStrike.Enabled = true;
                cboType.Enabled = true;
                cboExpiry.Enabled = true;
                return;
            }
            if (cboInstName.Text.StartsWith("FUT") ||
                cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = true;
                return;
            }
            if (cboInstName.Text.Contains("INDEX"))
            {
                cboStrike.Enabled = false;
                cboExpiry.Enabled = false;
                cboType.Enabled = false;
                return;
            }
            if (cboInstName.Text.Contains("UND"))
            {
                cboStrike.Enabled = false;
                cboType.Enabled = false;
                cboExpiry.Enabled = false;
            }
        }

        private void cboSymbol_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only future and option instruments have expiries, so other instruments keep the
            // expiry list unchanged.
            if (cboInstName.Text.StartsWith("FUT") ||
                cboInstName.Text.StartsWith("OPT") ||
                cboInstName.Text.Contains("IF") || cboInstName.Text.Contains("SF") ||
                cboInstName.Text.Contains("IO") || cboInstName.Text.Contains("SO"))
            {
                PopulateExpiry();
            }
        }

        private void cboExpiry_SelectedIndexChanged(object sender, EventArgs e)
        {
            PopulateStrikePrice();
        }

        /// <summary>
        /// AutoSearch for combo
        /// </summary>
        private void comboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(sender is ComboBox))
            {
                return;
            }
            AutoSearch(sender as ComboBox, e, false);
        }


        /// <summary>
        /// Type-ahead search: with "RE" typed and no selection, pressing L searches for "REL".
        /// FindString returns the first item starting with that prefix, regardless of case. A match
        /// is selected, and its untyped remainder is highlighted so the next key replaces it.
        /// Marking the key handled keeps the raw character out of the text, so with no match the
        /// key is dropped. blnLimitToList is not read.
        /// </summary>
        public void AutoSearch(ComboBox xcb, KeyPressEventArgs e, bool blnLimitToList)
        {
            var foundString = "";
            if (e.KeyChar == (char) (Keys.Back))
            {
                // Backspace at or before the first character clears the whole text. Other
                // backspaces fall through to the combo's normal handling.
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
                if (xcb.SelectionLength == 0)
                {
                    foundString = xcb.Text + e.KeyChar.ToString();
                }
                else
                {
                    // With a highlighted selection, only the text before the caret counts as
                    // typed. With no selection, the whole text is used regardless of caret
                    // position.
                    foundString = xcb.Text.Substring(0, xcb.SelectionStart) + e.KeyChar.ToString();
                }

                var intIndex = -1;
                intIndex = xcb.FindString(foundString);
                if (intIndex != -1)
                {
                    xcb.SelectedText = "";
                    xcb.SelectedIndex = intIndex;
                    xcb.SelectionStart = foundString.Length;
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
        /// Releases the designer container when present, then the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays the six combos out 88 pixels apart in one row. All are sorted except type and
        /// expiry, so index 0 is alphabetical there, but expiries keep their data order. Strike and
        /// type have no change handlers, so they end the cascade.
        /// </summary>
        private void InitializeComponent()
        {
            this.cboExng = new System.Windows.Forms.ComboBox();
            this.cboInstName = new System.Windows.Forms.ComboBox();
            this.cboSymbol = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboStrike = new System.Windows.Forms.ComboBox();
            this.cboExpiry = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // cboExng
            // 
            this.cboExng.FormattingEnabled = true;
            this.cboExng.Location = new System.Drawing.Point(3, 3);
            this.cboExng.Name = "cboExng";
            this.cboExng.Size = new System.Drawing.Size(86, 21);
            this.cboExng.Sorted = true;
            this.cboExng.TabIndex = 51;
            this.cboExng.SelectedIndexChanged += new System.EventHandler(this.cboExng_SelectedIndexChanged);
            this.cboExng.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // cboInstName
            // 
            this.cboInstName.FormattingEnabled = true;
            this.cboInstName.Location = new System.Drawing.Point(91, 3);
            this.cboInstName.Name = "cboInstName";
            this.cboInstName.Size = new System.Drawing.Size(86, 21);
            this.cboInstName.Sorted = true;
            this.cboInstName.TabIndex = 11;
            this.cboInstName.SelectedIndexChanged += new System.EventHandler(this.cboInstName_SelectedIndexChanged);
            this.cboInstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // cboSymbol
            // 
            this.cboSymbol.FormattingEnabled = true;
            this.cboSymbol.Location = new System.Drawing.Point(179, 3);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(86, 21);
            this.cboSymbol.Sorted = true;
            this.cboSymbol.TabIndex = 12;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbol_SelectedIndexChanged);
            this.cboSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // cboType
            // 
            this.cboType.FormattingEnabled = true;
            this.cboType.Items.AddRange(new object[] {
            "CE",
            "PE"});
            this.cboType.Location = new System.Drawing.Point(267, 3);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(86, 21);
            this.cboType.TabIndex = 13;
            this.cboType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // cboStrike
            // 
            this.cboStrike.FormattingEnabled = true;
            this.cboStrike.Location = new System.Drawing.Point(355, 3);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(86, 21);
            this.cboStrike.Sorted = true;
            this.cboStrike.TabIndex = 14;
            this.cboStrike.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // cboExpiry
            // 
            this.cboExpiry.FormattingEnabled = true;
            this.cboExpiry.Location = new System.Drawing.Point(443, 3);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(86, 21);
            this.cboExpiry.TabIndex = 15;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            this.cboExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBox_KeyPress);
            // 
            // ctlContract
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboExng);
            this.Controls.Add(this.cboInstName);
            this.Controls.Add(this.cboSymbol);
            this.Controls.Add(this.cboExpiry);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.cboStrike);
            this.Name = "ctlContract";
            this.Size = new System.Drawing.Size(534, 27);
            this.ResumeLayout(false);

        }
        private ComboBox cboExng;
        private ComboBox cboInstName;
        private ComboBox cboSymbol;
        private ComboBox cboType;
        private ComboBox cboStrike;
        private ComboBox cboExpiry;
        private IContainer components;
    }
}
