/*
 * Runs a symbol search window that looks up contracts in the main window's per-exchange contract
 * dictionary and lets the user add chosen rows to a market watch. Find (cmdOK_Click) checks the
 * typed key, reads the exchange radio buttons and the FUT/CE/PE checkboxes, and passes them to a
 * name-search or a code-search routine. Those routines fill the grid one row per contract through
 * Symbolfind, then show the add controls and widen the form. Each checkbox change re-runs Find
 * through _callputfutCheckBox so the form keeps its size. BtnAdd_Click sends each checked row to
 * the chosen watch's ctlData until that watch holds 50 symbols.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;

namespace GALNOTIA
{
    /// <summary>
    /// Single search window. The constructor is private, so callers get it only through
    /// GetInstance. The grid starts with the designer's text columns; a checkbox column named " "
    /// is inserted at index 0 on each search and removed again at the start of the next Find.
    /// </summary>
    public class FrmFindSymbol : Nevron.UI.WinForm.Controls.NForm
    {
        //Page1 declarations...
        private ctlData _ddfData;
        /// <summary>
        /// The current window. GetInstance replaces it, and frmFindSymbol_FormClosing sets it to
        /// null so the next GetInstance call builds a new form.
        /// </summary>
        private static FrmFindSymbol _instance;
        /// <summary>
        /// The main window. It supplies ContractDictionary, the market-watch dictionary, the status
        /// bar panel, the FindSymbolAdd flag and the document managers used after an add.
        /// </summary>
        private readonly frmMain _main;
        /// <summary>
        /// Text of the last NFO, CDS or BFO radio button clicked. The checkbox handlers re-run the
        /// search only while it holds one of those three; the NSE, BSE and MCX click handlers leave
        /// it unchanged.
        /// </summary>
        private string _excg = "";
        /// <summary>
        /// False means the checkbox column still has to be inserted. cmdOK_Click sets it false
        /// after removing the old column, and the first display call of that search inserts a new
        /// column and sets it true.
        /// </summary>
        private bool _chkColumnDeletedFlag;
        /// <summary>
        /// Both of these are created anew on every display call. Only while _chkColumnDeletedFlag
        /// is false are they attached to the grid as its first column.
        /// </summary>
        private DataGridViewCheckBoxColumn _checkBoxColumn;
        private DatagridViewCheckBoxHeaderCell _checkBoxHeader;
        /// <summary>
        /// True only while a checkbox handler re-runs Find. It stops cmdOK_Click from shrinking the
        /// form and the display methods from enlarging it, so the grid keeps its current size while
        /// the filters change.
        /// </summary>
        private bool _callputfutCheckBox;

        private IContainer components;
        internal System.Windows.Forms.Label searchTextLabel;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private Nevron.UI.WinForm.Controls.NGroupBox searchGrpBox;
        private Nevron.UI.WinForm.Controls.NRadioButton mcxRBT;
        private Nevron.UI.WinForm.Controls.NRadioButton bseRBT;
        private Nevron.UI.WinForm.Controls.NRadioButton nseRBT;
        private Nevron.UI.WinForm.Controls.NRadioButton bfoRBT;
        private Nevron.UI.WinForm.Controls.NRadioButton cdsRBT;
        private Nevron.UI.WinForm.Controls.NRadioButton nfoRBT;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
        private System.Windows.Forms.DataGridViewTextBoxColumn exchange;
        private System.Windows.Forms.DataGridViewTextBoxColumn strike;
        private System.Windows.Forms.DataGridViewTextBoxColumn strInstType;
        private System.Windows.Forms.DataGridViewTextBoxColumn strExpiryDate;
        private System.Windows.Forms.DataGridViewTextBoxColumn marketType;
        private System.Windows.Forms.DataGridViewTextBoxColumn strOptionType;
        private System.Windows.Forms.DataGridViewTextBoxColumn series;
        private System.Windows.Forms.DataGridViewTextBoxColumn tradingSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn symbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn symbolCode;
        private System.Windows.Forms.CheckBox checkBoxFUT;
        private System.Windows.Forms.CheckBox checkBoxPE;
        private System.Windows.Forms.CheckBox checkBoxCE;
        private Nevron.UI.WinForm.Controls.NGroupBox nGroupBoxOrderFutOpt;
        private Nevron.UI.WinForm.Controls.NComboBox cboSearchType;
        internal System.Windows.Forms.Label lblAddMW;
        private Nevron.UI.WinForm.Controls.NComboBox cboAddMW;
        private Nevron.UI.WinForm.Controls.NTextBox searchtxt;
        private Nevron.UI.WinForm.Controls.NDataGridView dgvSymbols;
        private Nevron.UI.WinForm.Controls.NButton cmdOK;
        private Nevron.UI.WinForm.Controls.NButton BtnAdd;


        /// <summary>
        /// Builds the compact search form for one main window. Fields are set before the
        /// search-type index is assigned, because the handler wired to that combo reads _main's
        /// status bar.
        /// </summary>
        private FrmFindSymbol(ctlData ddfDataManager, frmMain main)
        {
            InitializeComponent();
            // The icon file is optional; when it is missing the form keeps its default icon.
            if (new System.IO.FileInfo(Global.IconPath).Exists)
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            Owner = main;
            _main = main;
            _ddfData = ddfDataManager;

            // KeyPreview lets frmFindSymbol_KeyDown see Escape even while the text box or grid has
            // focus.
            this.KeyPreview = true;
            this.KeyDown += new KeyEventHandler(frmFindSymbol_KeyDown);

            // Selecting all text on focus means the next key typed replaces the previous search
            // key instead of appending to it.
            searchtxt.GotFocus += (sender, e) => { searchtxt.SelectAll(); };

            // Index 0 is "Symbol Name" and index 1 is "Symbol Code". These values drive the
            // switches in cmdOK_Click, searchtxt_KeyPress and searchtxt_TextChanged.
            cboSearchType.SelectedIndex = 0;

            //Page 2...
            Height = 140;

            // Adds one entry per market watch, made from the dictionary key plus " MW".
            // BtnAdd_Click finds the watch again by rebuilding this text from each key.
            foreach (KeyValuePair<string, ctlData> item in main._ddfUserMktWtchDictionary)
                cboAddMW.Items.Add(item.Key + " MW");
            // Index 0 exists only when the main window has at least one market watch.
            cboAddMW.SelectedIndex = 0;

            // The add controls stay hidden until a search puts at least one row in the grid.
            cboAddMW.Hide();
            lblAddMW.Hide();
            BtnAdd.Hide();

            // Each exchange button is enabled only when the user profile's exchange list contains
            // its code, for example "MCX".
            this.mcxRBT.Enabled = UserProfile.Exchanges.Contains("MCX");
            this.nseRBT.Enabled = UserProfile.Exchanges.Contains("NSE");
            this.nfoRBT.Enabled = UserProfile.Exchanges.Contains("NFO");
            this.cdsRBT.Enabled = UserProfile.Exchanges.Contains("CDS");
            this.bseRBT.Enabled = UserProfile.Exchanges.Contains("BSE");
            this.bfoRBT.Enabled = UserProfile.Exchanges.Contains("BFO");

            // A shared palette set on the main window overrides the colours assigned in
            // InitializeComponent.
            if (frmMain.NevronPalette != null)
                this.ApplyPalette(frmMain.NevronPalette);
        }

        /// <summary>
        /// Returns a new form on every call. An existing live form is disposed first, so each call
        /// starts with an empty grid, default checkboxes and NSE selected. Disposing also stores
        /// the old form's location through Dispose(bool).
        /// </summary>
        public static FrmFindSymbol GetInstance(ctlData ddfDataManager, frmMain main)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new FrmFindSymbol(ddfDataManager, main);
            }
            else
            {
                _instance.Dispose();
                _instance = new FrmFindSymbol(ddfDataManager, main);
            }

            return _instance;
        }

        /// <summary>
        /// Runs one search. It clears the previous results and checkbox column, strips whitespace
        /// from the key, checks the minimum length for the search mode, collects the FUT/CE/PE
        /// filters, and calls the display method for the checked exchange.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            //Page1..
            _chkColumnDeletedFlag = false;

            // The checkbox column is the only one named " ". Removing it here, together with
            // resetting the flag above, makes the display method insert a fresh column and header
            // for this search. If no display method runs, for example because the key is too
            // short, the grid is left without that column.
            var firstColumnName = dgvSymbols.Columns[0].Name;
            if (firstColumnName == " ")
                dgvSymbols.Columns.Remove(firstColumnName);
            dgvSymbols.Rows.Clear();
            dgvSymbols.Refresh();

            //Page2...
            if (!_callputfutCheckBox)
            {
                Height = 140;
                Width = 565;

            }
            //----------------
            string lsSearchKey = new string(searchtxt.Text.Where(c => !Char.IsWhiteSpace(c)).ToArray());

            switch (cboSearchType.SelectedIndex)
            {
                case 0:
                    // Name mode needs at least 3 characters after whitespace is removed. For
                    // example, "AB" gives 2 and shows the message without searching.
                    int charCnt = lsSearchKey.Trim().Count();

                    if (String.IsNullOrEmpty(lsSearchKey) || charCnt < 3)
                    {
                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();

                        MessageBox.Show("Please enter atleast 3 letters to search symbol by symbol name.", Global.AppName
                        , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        break;
                    }
                    else
                    {
                        // Each filter becomes the checkbox's own text ("FUT", "CE" or "PE") when
                        // checked, and an empty string otherwise. The display methods match
                        // contract fields against these strings.
                        string fut = "";

                        string call = "";

                        string put = "";

                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();

                        if (checkBoxCE.Checked)
                        {
                            call = checkBoxCE.Text;
                        }

                        if (checkBoxPE.Checked)
                        {
                            put = checkBoxPE.Text;
                        }

                        if (checkBoxFUT.Checked)
                        {
                            fut = checkBoxFUT.Text;
                        }


                        // The checked radio's trimmed text ("NSE", "NFO" and so on) is passed as
                        // the key into ContractDictionary and Global.ExchangeMap. NSE and BSE get
                        // no filters. NFO, CDS and BFO need at least one checkbox ticked. MCX gets
                        // only the FUT filter.
                        if (nseRBT.Checked)
                            DisplayAllSearchedItemInGrid(nseRBT.Text.Trim(), lsSearchKey.Trim(), "", "", "");
                        else if (nfoRBT.Checked)
                        {
                            // With no checkbox ticked on an option exchange, the search does not
                            // run. The grid is cleared, the form shrinks, and the user is told to
                            // tick at least one box.
                            if (call != "" || put != "" || fut != "")
                                DisplayAllSearchedItemInGrid(nfoRBT.Text.Trim(), lsSearchKey.Trim(), call, put, fut);
                            else if (call == "" && put == "" && fut == "")
                            {
                                dgvSymbols.Rows.Clear();
                                dgvSymbols.Refresh();
                                Height = 140;
                                Width = 565;
                                MessageBox.Show("Please select atleast 1 option given in Opt/Fut box and click on Find.", Global.AppName
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (cdsRBT.Checked)
                        {
                            if (call != "" || put != "" || fut != "")
                                DisplayAllSearchedItemInGrid(cdsRBT.Text.Trim(), lsSearchKey.Trim(), call, put, fut);
                            else if (call == "" && put == "" && fut == "")
                            {
                                dgvSymbols.Rows.Clear();
                                dgvSymbols.Refresh();
                                Height = 140;
                                Width = 565;
                                MessageBox.Show("Please select atleast 1 option given in Opt/Fut box and click on Find.", Global.AppName
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        //no need of callput & fut as BSE have no series
                        else if (bseRBT.Checked)
                            DisplayAllSearchedItemInGrid(bseRBT.Text.Trim(), lsSearchKey.Trim(), "", "", "");
                        else if (bfoRBT.Checked)
                        {
                            if (call != "" || put != "" || fut != "")
                                DisplayAllSearchedItemInGrid(bfoRBT.Text.Trim(), lsSearchKey.Trim(), call, put, fut);
                            else if (call == "" && put == "" && fut == "")
                            {
                                dgvSymbols.Rows.Clear();
                                dgvSymbols.Refresh();
                                Height = 140;
                                Width = 565;
                                MessageBox.Show("Please select atleast 1 option given in Opt/Fut box and click on Find.", Global.AppName
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (mcxRBT.Checked)
                            DisplayAllSearchedItemInGrid(mcxRBT.Text.Trim(), lsSearchKey.Trim(), "", "", fut);
                        break;
                    }
                // Code mode needs at least 2 characters and otherwise runs the same exchange and
                // filter dispatch as name mode, through DisplayItemSearchByCodeInGrid.
                case 1:
                    int intLen = lsSearchKey.Trim().Count();

                    if (String.IsNullOrEmpty(lsSearchKey) || intLen < 2)
                    {
                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();

                        MessageBox.Show("Please enter atleast 2 digits to search symbol by symbol code.", Global.AppName
                        , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        break;
                    }
                    else
                    {
                        // The filter strings are collected again with the same rules as in name
                        // mode.
                        string fut = "";

                        string call = "";

                        string put = "";
                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();

                        if (checkBoxCE.Checked)
                        {
                            call = checkBoxCE.Text;
                        }

                        if (checkBoxPE.Checked)
                        {
                            put = checkBoxPE.Text;
                        }

                        if (checkBoxFUT.Checked)
                        {
                            fut = checkBoxFUT.Text;
                        }


                        // The exchange dispatch is the same as in name mode; only the called
                        // method differs.
                        if (nseRBT.Checked)
                            DisplayItemSearchByCodeInGrid(nseRBT.Text.Trim(), lsSearchKey.Trim(), "", "", "");
                        else if (nfoRBT.Checked)
                        {
                            if (call != "" || put != "" || fut != "")
                                DisplayItemSearchByCodeInGrid(nfoRBT.Text.Trim(), lsSearchKey.Trim(), call, put, fut);
                            else if (call == "" && put == "" && fut == "")
                            {
                                dgvSymbols.Rows.Clear();
                                dgvSymbols.Refresh();
                                Height = 140;
                                Width = 565;
                                MessageBox.Show("Please select atleast 1 option given in Opt/Fut box and click on Find.", Global.AppName
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                        }
                        else if (cdsRBT.Checked)
                        {
                            if (call != "" || put != "" || fut != "")
                                DisplayItemSearchByCodeInGrid(cdsRBT.Text.Trim(), lsSearchKey.Trim(), call, put, fut);
                            else if (call == "" && put == "" && fut == "")
                            {
                                dgvSymbols.Rows.Clear();
                                dgvSymbols.Refresh();
                                Height = 140;
                                Width = 565;
                                MessageBox.Show("Please select atleast 1 option given in Opt/Fut box and click on Find.", Global.AppName
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }

                        else if (bseRBT.Checked)
                            DisplayItemSearchByCodeInGrid(bseRBT.Text.Trim(), lsSearchKey.Trim(), "", "", "");
                        else if (bfoRBT.Checked)
                        {
                            if (call != "" || put != "" || fut != "")
                                DisplayItemSearchByCodeInGrid(bfoRBT.Text.Trim(), lsSearchKey.Trim(), call, put, fut);
                            else if (call == "" && put == "" && fut == "")
                            {
                                dgvSymbols.Rows.Clear();
                                dgvSymbols.Refresh();
                                Height = 140;
                                Width = 565;
                                MessageBox.Show("Please select atleast 1 option given in Opt/Fut box and click on Find.", Global.AppName
                                                    , MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }
                        }
                        else if (mcxRBT.Checked)
                            DisplayItemSearchByCodeInGrid(mcxRBT.Text.Trim(), lsSearchKey.Trim(), "", "", fut);
                        break;
                    }
            }
        }

        /// <summary>
        /// Appends one grid row for a contract and fills its cells by column name. It always writes
        /// to the last row, which is the one just added.
        /// </summary>
        void Symbolfind(KeyValuePair<string, Contract> pair)
        {
            dgvSymbols.Rows.Add();
            // Each new row starts unchecked (0). The " " column must already exist, and the
            // display methods insert it before their loops call this.
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells[" "].Value = 0;
            // The contract's own Exchange value is mapped through Global.ExchangeMap to the text
            // shown, and BtnAdd_Click later passes that text on.
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["exchange"].Value = Global.ExchangeMap[pair.Value.Exchange];
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["symbol"].Value = pair.Value.StrSymbolName;
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["symbolCode"].Value = pair.Value.Token;
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["tradingSymbol"].Value = pair.Value.StrTrdSymbol;
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["series"].Value = pair.Value.StrSeries;
            // The instrument-type column is filled from StrSeries, the same value as the series
            // column.
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["strInstType"].Value = pair.Value.StrSeries;
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["strExpiryDate"].Value = pair.Value.StrExpiryDate;
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["marketType"].Value = pair.Value.MarketType;
            dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["strOptionType"].Value = pair.Value.StrOptionType;
            // A strike of -1 marks a contract without a strike, and its cell is set to an empty
            // string. Every row therefore has a non-null strike value, which BtnAdd_Click's
            // ToString call relies on.
            if (pair.Value.DStrikePrice != -1)
            {
                //a multiplier of -1 is taken as 1
                if (pair.Value.LMultiplier == -1)
                {
                    // This assignment changes the contract object stored in the dictionary, so
                    // later lookups see a multiplier of 1.
                    pair.Value.LMultiplier = 1;
                }
                // The raw strike is divided by multiplier times 10^precision, then rounded to
                // precision digits and written in invariant culture. For example, strike 1850000,
                // multiplier 1 and precision 2 give 1850000 / 100 = 18500, shown as "18500". With
                // precision 0 the raw value is shown unchanged.
                dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["strike"].Value = Math.Round(pair.Value.DStrikePrice / (pair.Value.LMultiplier * Math.Pow(10, pair.Value.LPrecision)), pair.Value.LPrecision).ToString(CultureInfo.InvariantCulture);
            }
            else
                dgvSymbols.Rows[dgvSymbols.Rows.Count - 1].Cells["strike"].Value = "";

        }
        /// <summary>
        /// Fills the grid with contracts of one exchange whose Token contains the typed digits,
        /// narrowed by the FUT/CE/PE filters on option exchanges. It then shows the add controls or
        /// a "No results" message.
        /// </summary>
        private void DisplayItemSearchByCodeInGrid(string exchange, string SymbolCode, string call, string put, string fut)
        {
            // An unknown or null exchange returns at once, with no rows, no message and no resize.
            if (exchange == null)
                return;
            if (!_main.ContractDictionary.ContainsKey(exchange))
                return;
            // A new column and header are built on each call, but they are inserted only when the
            // flag shows that the grid has no checkbox column yet.
            _checkBoxColumn = new DataGridViewCheckBoxColumn();
            _checkBoxHeader = new DatagridViewCheckBoxHeaderCell();
            if (!_chkColumnDeletedFlag)
            {
                _chkColumnDeletedFlag = true;
                _checkBoxColumn.TrueValue = 1;
                _checkBoxColumn.FalseValue = 0;
                _checkBoxColumn.Name = " ";
                _checkBoxColumn.HeaderCell = _checkBoxHeader;
                _checkBoxColumn.Resizable = DataGridViewTriState.NotSet;
                dgvSymbols.Columns.Insert(0, _checkBoxColumn);
            }
            // Removing the handler before adding it keeps this header to a single subscription, so
            // one header click runs cbHeader_OnCheckBoxClicked once.
            _checkBoxHeader.OnCheckBoxClicked -= cbHeader_OnCheckBoxClicked;
            _checkBoxHeader.OnCheckBoxClicked += cbHeader_OnCheckBoxClicked;
            // Columns are looked up by name and each visibility change is null-guarded. Per
            // exchange, the cases below show either the derivative columns (strike, expiry, option
            // type) or the cash column (series).
            DataGridViewColumn strikeColumn = dgvSymbols.Columns["strike"];
            DataGridViewColumn strInstTypeColumn = dgvSymbols.Columns["strInstType"];
            DataGridViewColumn strExpiryDateColumn = dgvSymbols.Columns["strExpiryDate"];
            DataGridViewColumn symbolCodeColumn = dgvSymbols.Columns["symbolCode"];
            DataGridViewColumn seriesColumn = dgvSymbols.Columns["series"];
            DataGridViewColumn strOptionTypeColumn = dgvSymbols.Columns["strOptionType"];

            // The switch works on the mapped exchange name. A name not listed here adds no rows
            // and ends in "No results found!".
            var strExg = Global.ExchangeMap[exchange];
            switch (strExg)
            {
                case "NFO":
                case "BFO":
                case "CDS":
                    if (strikeColumn != null) strikeColumn.Visible = true;
                    if (strInstTypeColumn != null) strInstTypeColumn.Visible = true;
                    if (strExpiryDateColumn != null) strExpiryDateColumn.Visible = true;
                    if (seriesColumn != null) seriesColumn.Visible = false;
                    if (symbolCodeColumn != null) symbolCodeColumn.Visible = true;
                    if (strOptionTypeColumn != null) strOptionTypeColumn.Visible = true;
                    
                    // The seven branches cover every non-empty mix of the three filters. A
                    // contract must contain the key, and then match any ticked filter: FUT against
                    // the trading symbol, and CE or PE against the option type. For example, FUT
                    // and CE ticked with PE clear finds futures and call options, but not puts.
                    if (fut != "" && call == "" && put == "")
                    {
                        // FUT only: the trading symbol must contain "FUT".
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode) && Keyvaluepair.Value.StrTrdSymbol.Contains(fut))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    else if (fut == "" && call != "" && put == "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode) && Keyvaluepair.Value.StrOptionType.Contains(call))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    else if (fut == "" && call == "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode) && Keyvaluepair.Value.StrOptionType.Contains(put))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    else if (fut != "" && call == "" && put != "")
                    {
                        // FUT and PE: the contract is kept when either test passes.
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode))
                            {
                                if (Keyvaluepair.Value.StrTrdSymbol.Contains(fut) || Keyvaluepair.Value.StrOptionType.Contains(put))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else if (fut == "" && call != "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode))
                            {
                                if (Keyvaluepair.Value.StrOptionType.Contains(call) || Keyvaluepair.Value.StrOptionType.Contains(put))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else if (fut != "" && call != "" && put == "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode))
                            {
                                if (Keyvaluepair.Value.StrTrdSymbol.Contains(fut) || Keyvaluepair.Value.StrOptionType.Contains(call))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else if (fut != "" && call != "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode))
                            {
                                if (Keyvaluepair.Value.StrTrdSymbol.Contains(fut) || Keyvaluepair.Value.StrOptionType.Contains(put) || Keyvaluepair.Value.StrOptionType.Contains(call))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else
                    {
                        // Reached only when all three filters are empty, and it lists every
                        // contract whose token contains the key.
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.Token.Contains(SymbolCode))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    break;
                // Cash exchanges get no filters. The series column is shown and the derivative
                // columns are hidden.
                case "NSE":
                case "BSE":
                    if (strikeColumn != null) strikeColumn.Visible = false;
                    if (strInstTypeColumn != null) strInstTypeColumn.Visible = false;
                    if (strExpiryDateColumn != null) strExpiryDateColumn.Visible = false;
                    if (seriesColumn != null) seriesColumn.Visible = true;
                    if (symbolCodeColumn != null) symbolCodeColumn.Visible = true;
                    if (strOptionTypeColumn != null) strOptionTypeColumn.Visible = false;
                    foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                    {
                        if (Keyvaluepair.Value.Token.Contains(SymbolCode))
                        {
                            Symbolfind(Keyvaluepair);
                        }
                    }
                    break;
                // For MCX, fut is "FUT" when that box is ticked. An empty string is contained in
                // every trading symbol, so an unticked box lets every token match through.
                case "MCX":
                    if (strikeColumn != null) strikeColumn.Visible = true;
                    if (strInstTypeColumn != null) strInstTypeColumn.Visible = true;
                    if (strExpiryDateColumn != null) strExpiryDateColumn.Visible = true;
                    if (seriesColumn != null) seriesColumn.Visible = false;
                    if (symbolCodeColumn != null) symbolCodeColumn.Visible = true;
                    if (strOptionTypeColumn != null) strOptionTypeColumn.Visible = true;
                    foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                    {
                        if (Keyvaluepair.Value.Token.Contains(SymbolCode) && Keyvaluepair.Value.StrTrdSymbol.Contains(fut))
                        {
                            Symbolfind(Keyvaluepair);
                        }
                    }
                    break;
            }
            // An empty grid hides the add controls again and tells the user that nothing matched.
            // The form stays at its current size.
            if (dgvSymbols.Rows.Count <= 0)
            {
                cboAddMW.Hide();
                lblAddMW.Hide();
                BtnAdd.Hide();

                MessageBox.Show("No results found!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            cboAddMW.Show();
            lblAddMW.Show();
            BtnAdd.Show();
            // A checkbox-driven re-run returns here so the form keeps the size the user already
            // has.
            if (_callputfutCheckBox)
                return;

            // The first successful search enlarges the form to 1100x300, within the designer's
            // maximum of 1100x800.
            Height = 300;
            Width = 1100;
        }

        /// <summary>
        /// Same flow as the code search, but a contract matches when its StrTrdSymbol contains the
        /// upper-cased key. The option-filter branches also skip contracts with a null
        /// StrOptionType, and for MCX the strike column stays hidden.
        /// </summary>
        private void DisplayAllSearchedItemInGrid(string exchange, string strTrdSymbol, string call, string put, string fut)
        {
            if (exchange == null)
                return;
            if (!_main.ContractDictionary.ContainsKey(exchange))
                return;
            _checkBoxColumn = new DataGridViewCheckBoxColumn();
            _checkBoxHeader = new DatagridViewCheckBoxHeaderCell();
            if (!_chkColumnDeletedFlag)
            {
                _chkColumnDeletedFlag = true;
                _checkBoxColumn.TrueValue = 1;
                _checkBoxColumn.FalseValue = 0;
                _checkBoxColumn.Name = " ";
                _checkBoxColumn.HeaderCell = _checkBoxHeader;
                _checkBoxColumn.Resizable = DataGridViewTriState.NotSet;
                dgvSymbols.Columns.Insert(0, _checkBoxColumn);
            }
            _checkBoxHeader.OnCheckBoxClicked -= cbHeader_OnCheckBoxClicked;
            _checkBoxHeader.OnCheckBoxClicked += cbHeader_OnCheckBoxClicked;

            DataGridViewColumn strikeColumn = dgvSymbols.Columns["strike"];
            DataGridViewColumn strInstTypeColumn = dgvSymbols.Columns["strInstType"];
            DataGridViewColumn strExpiryDateColumn = dgvSymbols.Columns["strExpiryDate"];
            DataGridViewColumn symbolCodeColumn = dgvSymbols.Columns["symbolCode"];
            DataGridViewColumn seriesColumn = dgvSymbols.Columns["series"];
            DataGridViewColumn strOptionTypeColumn = dgvSymbols.Columns["strOptionType"];

            var strExg = Global.ExchangeMap[exchange];
            switch (strExg)
            {
                case "NFO":
                case "BFO":
                case "CDS":
                    if (strikeColumn != null) strikeColumn.Visible = true;
                    if (strInstTypeColumn != null) strInstTypeColumn.Visible = true;
                    if (strExpiryDateColumn != null) strExpiryDateColumn.Visible = true;
                    if (seriesColumn != null) seriesColumn.Visible = false;
                    if (symbolCodeColumn != null) symbolCodeColumn.Visible = true;
                    if (strOptionTypeColumn != null) strOptionTypeColumn.Visible = true;

                    if (fut != "" && call == "" && put == "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            // Example: key "NIFTY" with only FUT ticked keeps trading symbols that
                            // contain both "NIFTY" and "FUT".
                            if (Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()) && Keyvaluepair.Value.StrTrdSymbol.Contains(fut))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    else if (fut == "" && call != "" && put == "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            // The null test comes first, so the Contains call on StrOptionType
                            // runs only on a non-null value.
                            if (Keyvaluepair.Value.StrOptionType != null && Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()) && Keyvaluepair.Value.StrOptionType.Contains(call))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    else if (fut == "" && call == "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.StrOptionType != null && Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()) && Keyvaluepair.Value.StrOptionType.Contains(put))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    else if (fut != "" && call == "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            // In the mixed branches the null test guards the whole contract. A
                            // contract with a null StrOptionType is skipped here even when its
                            // trading symbol contains "FUT".
                            if (Keyvaluepair.Value.StrOptionType != null && Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()))
                            {
                                if (Keyvaluepair.Value.StrTrdSymbol.Contains(fut) || Keyvaluepair.Value.StrOptionType.Contains(put))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else if (fut == "" && call != "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.StrOptionType != null && Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()))
                            {
                                if (Keyvaluepair.Value.StrOptionType.Contains(call) || Keyvaluepair.Value.StrOptionType.Contains(put))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else if (fut != "" && call != "" && put == "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.StrOptionType != null && Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()))
                            {
                                if (Keyvaluepair.Value.StrTrdSymbol.Contains(fut) || Keyvaluepair.Value.StrOptionType.Contains(call))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else if (fut != "" && call != "" && put != "")
                    {
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.StrOptionType != null && Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()))
                            {
                                if (Keyvaluepair.Value.StrTrdSymbol.Contains(fut) || Keyvaluepair.Value.StrOptionType.Contains(put) || Keyvaluepair.Value.StrOptionType.Contains(call))
                                {
                                    Symbolfind(Keyvaluepair);
                                }
                            }
                        }
                    }
                    else
                    {
                        // All filters empty: the only test is that the trading symbol contains the
                        // key.
                        foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                        {
                            if (Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()))
                            {
                                Symbolfind(Keyvaluepair);
                            }
                        }
                    }
                    break;
                // For cash exchanges, every contract whose trading symbol contains the key is
                // listed.
                case "NSE":
                case "BSE":
                    if (strikeColumn != null) strikeColumn.Visible = false;
                    if (strInstTypeColumn != null) strInstTypeColumn.Visible = false;
                    if (strExpiryDateColumn != null) strExpiryDateColumn.Visible = false;
                    if (seriesColumn != null) seriesColumn.Visible = true;
                    if (symbolCodeColumn != null) symbolCodeColumn.Visible = true;
                    if (strOptionTypeColumn != null) strOptionTypeColumn.Visible = false;
                    foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                    {
                        if (Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()))
                        {
                            Symbolfind(Keyvaluepair);
                        }
                    }
                    break;
                // MCX shows the instrument type, expiry and option type, but hides strike for name
                // searches.
                case "MCX":
                    if (strikeColumn != null) strikeColumn.Visible = false;
                    if (strInstTypeColumn != null) strInstTypeColumn.Visible = true;
                    if (strExpiryDateColumn != null) strExpiryDateColumn.Visible = true;
                    if (seriesColumn != null) seriesColumn.Visible = false;
                    if (symbolCodeColumn != null) symbolCodeColumn.Visible = true;
                    if (strOptionTypeColumn != null) strOptionTypeColumn.Visible = true;
                    foreach (KeyValuePair<string, Contract> Keyvaluepair in _main.ContractDictionary[exchange])
                    {
                        if (Keyvaluepair.Value.StrTrdSymbol.Contains(strTrdSymbol.ToUpper()) && Keyvaluepair.Value.StrTrdSymbol.Contains(fut))
                        {
                            Symbolfind(Keyvaluepair);
                        }
                    }
                    break;
            }
            // When nothing matched, the add controls are hidden and the message is shown.
            if (dgvSymbols.Rows.Count <= 0)
            {
                cboAddMW.Hide();
                lblAddMW.Hide();
                BtnAdd.Hide();

                MessageBox.Show("No results found!", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            cboAddMW.Show();
            lblAddMW.Show();
            BtnAdd.Show();
            if (_callputfutCheckBox)
                return;

            Height = 300;
            Width = 1100;
        }

        /// <summary>
        /// Header checkbox handler. It sets every row's " " cell to 1 when the header is ticked and
        /// to 0 when it is cleared, and does nothing on an empty grid.
        /// </summary>
        void cbHeader_OnCheckBoxClicked(bool state)
        {
            if (dgvSymbols.Rows.Count <= 0)
                return;

            if (state)
            {
                for (int index = 0; index <= dgvSymbols.Rows.Count - 1; index++)
                {
                    dgvSymbols.Rows[index].Cells[" "].Value = 1;
                }
            }
            else
            {
                for (int index = 0; index <= dgvSymbols.Rows.Count - 1; index++)
                {
                    dgvSymbols.Rows[index].Cells[" "].Value = 0;
                }
            }
        }

        /// <summary>
        /// Escape closes the form. Close runs frmFindSymbol_FormClosing, which also clears
        /// FindSymbolAdd and disposes the form.
        /// </summary>
        private void frmFindSymbol_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                Close();
                _main.FindSymbolAdd = false;
            }
        }

        /// <summary>
        /// RBcheckchange runs first and empties the grid. Re-ticking the boxes can then fire their
        /// CheckedChanged handlers, but with no rows those handlers only reset the form and do not
        /// search again. All three filters are ticked and the filter group is shown.
        /// </summary>
        private void nfoRBT_Click(object sender, EventArgs e)
        {
            RBcheckchange();
            nseRBT.Checked = false;
            nfoRBT.Checked = true;
            bseRBT.Checked = false;
            bfoRBT.Checked = false;
            cdsRBT.Checked = false;
            mcxRBT.Checked = false;
            checkBoxCE.Checked = true;
            checkBoxPE.Checked = true;
            checkBoxFUT.Checked = true;
            nGroupBoxOrderFutOpt.Visible = true;

            _excg = nfoRBT.Text;

        }

        /// <summary>
        /// Selects NSE and hides the filter group. The checkboxes and _excg keep their previous
        /// values, but the NSE search ignores the checkboxes.
        /// </summary>
        private void nseRBT_Click(object sender, EventArgs e)
        {

            RBcheckchange();
            nseRBT.Select();
            nfoRBT.Checked = false;
            bseRBT.Checked = false;
            bfoRBT.Checked = false;
            cdsRBT.Checked = false;
            mcxRBT.Checked = false;


            nGroupBoxOrderFutOpt.Visible = false;
        }

        /// <summary>
        /// Same steps as the NFO handler, for CDS.
        /// </summary>
        private void cdsRBT_Click(object sender, EventArgs e)
        {
            RBcheckchange();
            nseRBT.Checked = false;
            nfoRBT.Checked = false;
            bseRBT.Checked = false;
            bfoRBT.Checked = false;
            cdsRBT.Checked = true;
            mcxRBT.Checked = false;
            checkBoxCE.Checked = true;
            checkBoxPE.Checked = true;
            checkBoxFUT.Checked = true;
            nGroupBoxOrderFutOpt.Visible = true;

            _excg = cdsRBT.Text;
        }

        /// <summary>
        /// BSE searches take no filters, so the filter group is hidden and the checkbox states are
        /// left as they are.
        /// </summary>
        private void bseRBT_Click(object sender, EventArgs e)
        {
            RBcheckchange();
            nseRBT.Checked = false;
            nfoRBT.Checked = false;
            bseRBT.Checked = true;
            bfoRBT.Checked = false;
            cdsRBT.Checked = false;
            mcxRBT.Checked = false;



            nGroupBoxOrderFutOpt.Visible = false;
        }

        /// <summary>
        /// Same steps as the NFO handler, for BFO.
        /// </summary>
        private void bfoRBT_Click(object sender, EventArgs e)
        {
            RBcheckchange();
            nseRBT.Checked = false;
            nfoRBT.Checked = false;
            bseRBT.Checked = false;
            bfoRBT.Checked = true;
            cdsRBT.Checked = false;
            mcxRBT.Checked = false;
            checkBoxCE.Checked = true;
            checkBoxPE.Checked = true;
            checkBoxFUT.Checked = true;
            nGroupBoxOrderFutOpt.Visible = true;

            _excg = bfoRBT.Text;
        }

        /// <summary>
        /// The filter group is hidden but the checkboxes keep their state. The FUT box still
        /// decides the MCX search, as cmdOK_Click passes fut for MCX.
        /// </summary>
        private void mcxRBT_Click(object sender, EventArgs e)
        {
            RBcheckchange();
            nseRBT.Checked = false;
            nfoRBT.Checked = false;
            bseRBT.Checked = false;
            bfoRBT.Checked = false;
            cdsRBT.Checked = false;
            mcxRBT.Checked = true;
            nGroupBoxOrderFutOpt.Visible = false;
        }

        /// <summary>
        /// Resets the form after an exchange change. It clears the key and the results, shrinks the
        /// form to 565x140, hides the add controls and clears the main status bar.
        /// </summary>
        void RBcheckchange()
        {
            // Clearing the text also raises searchtxt_TextChanged, which clears the grid as well.
            searchtxt.Text = "";
            dgvSymbols.Rows.Clear();
            dgvSymbols.Refresh();
            Height = 140;
            Width = 565;
            //Page2...
            cboAddMW.Hide();
            lblAddMW.Hide();
            BtnAdd.Hide();

            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
        }

        /// <summary>
        /// Toggles a row's checkbox on click. The grid's EditMode is EditProgrammatically, so the
        /// grid does not flip the value itself and the code writes 0 or 1 here.
        /// </summary>
        private void dgvSymbols_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0)
                return;

            // Only clicks on the " " column's checkbox cells change anything. Header clicks
            // (RowIndex -1) were already ignored above.
            if (dgvSymbols.Columns[e.ColumnIndex].Name == " " && dgvSymbols.CurrentCell is DataGridViewCheckBoxCell)
            {
                var cell = dgvSymbols.Rows[e.RowIndex].Cells[" "];
                // Convert.ToInt32 treats a 0 or null cell as unchecked. For example, 0 becomes 1,
                // and 1 becomes 0.
                cell.Value =
                    Convert.ToInt32(dgvSymbols.Rows[e.RowIndex].Cells[" "].Value) == 0
                        ? 1
                        : 0;

                dgvSymbols.EndEdit();
            }
        }

        /// <summary>
        /// Commits any pending edit when a cell leaves edit mode, so the values BtnAdd_Click reads
        /// are the committed ones.
        /// </summary>
        private void dgvSymbols_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            dgvSymbols.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }

        /// <summary>
        /// Commits checkbox cell changes as soon as the cell becomes dirty, instead of waiting for
        /// the current cell to move.
        /// </summary>
        private void dgvSymbols_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            if (dgvSymbols.CurrentCell is DataGridViewCheckBoxCell)
            {
                dgvSymbols.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Hides the form, clears FindSymbolAdd and the status bar, sets _instance to null, then
        /// disposes the form. Setting _instance to null sends the next GetInstance call down its
        /// plain creation path.
        /// </summary>
        private void frmFindSymbol_FormClosing(object sender, FormClosingEventArgs e)
        {
            Hide();
            _main.FindSymbolAdd = false;

            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
            _instance = null;

            this.Dispose();
        }

        /// <summary>
        /// Filters keys by search mode. Name mode accepts letters, digits and backspace (character
        /// 8). Code mode accepts only '0' to '9' and backspace.
        /// </summary>
        private void searchtxt_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (cboSearchType.SelectedIndex)
            {
                case 0:
                    e.Handled = (!Char.IsLetter(e.KeyChar) && e.KeyChar != 8 && !Char.IsNumber(e.KeyChar));
                    break;
                case 1:
                    // Any character outside '0' to '9', other than backspace, is marked handled,
                    // so it never reaches the text box.
                    if ((e.KeyChar < '0' || e.KeyChar > '9'))
                    {
                        //without allowing backspace you can not edit the textbox
                        if (e.KeyChar != 8) // allow the user to delete
                        {
                            e.Handled = true;
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Clears the results whenever the key no longer fits the search mode, so the grid never
        /// shows rows for an edited key.
        /// </summary>
        private void searchtxt_TextChanged(object sender, EventArgs e)
        {
            switch (cboSearchType.SelectedIndex)
            {
                case 0:
                    int len = searchtxt.Text.Trim().Count();
                    // Results are kept only for 4 or more ASCII letters or digits. For example,
                    // editing "RELI" back to "REL" gives length 3 and clears the grid, although
                    // Find itself accepts 3 characters.
                    if (searchtxt.Text != "" && len > 3 && System.Text.RegularExpressions.Regex.IsMatch(searchtxt.Text, "^[a-zA-Z0-9]+$") == true)
                    {
                        break;
                    }
                    else
                    {
                        dgvSymbols.Rows.Clear();
                        dgvSymbols.Refresh();
                        Height = 140;
                        Width = 565;

                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();
                    }
                    break;
                case 1:
                    // In code mode, text that is empty or contains a non-digit clears the text box
                    // as well as the grid.
                    if (searchtxt.Text != "" && System.Text.RegularExpressions.Regex.IsMatch(searchtxt.Text, "^[0-9]+$") == true)
                    {
                        break;
                    }
                    else
                    {
                        searchtxt.Clear();
                        dgvSymbols.Rows.Clear();
                        dgvSymbols.Refresh();
                        Height = 140;
                        Width = 565;

                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();
                    }
                    break;
            }

            // Any text change also clears the main window's status bar message.
            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
        }

        /// <summary>
        /// Re-runs the search when the FUT filter changes on an option exchange with results
        /// showing. The flag keeps the form size during the re-run and is cleared afterwards.
        /// </summary>
        private void checkBoxFUT_CheckedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
            // Only NFO, BFO and CDS use the filter boxes. For any other _excg value, only the
            // status bar is cleared.
            switch (_excg)
            {
                case "NFO":
                case "BFO":
                case "CDS":
                    if (dgvSymbols.Rows.Count > 0)
                    {
                        //Page2
                        _callputfutCheckBox = true;

                        // PerformClick runs cmdOK_Click again with the new checkbox states. For
                        // example, unticking FUT with CE and PE ticked reloads the grid with
                        // options only.
                        cmdOK.PerformClick();
                        if (Height != 140)
                            Height = Height;
                        if (Width != 565)
                            Width = Width;
                        //Page2...
                    }
                    else
                    {
                        // With no results showing, changing a filter resets the form instead of
                        // searching.
                        dgvSymbols.Rows.Clear();
                        dgvSymbols.Refresh();
                        Height = 140;
                        Width = 565;

                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();
                    }
                    break;
            }


            // Cleared on every path, so a later plain Find resizes normally.
            _callputfutCheckBox = false;
        }

        /// <summary>
        /// Same behaviour as the FUT handler, for the PE filter.
        /// </summary>
        private void checkBoxPE_CheckedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
            switch (_excg)
            {
                case "NFO":
                case "BFO":
                case "CDS":
                    if (dgvSymbols.Rows.Count > 0)
                    {
                        //Page2
                        _callputfutCheckBox = true;

                        cmdOK.PerformClick();
                        if (Height != 800)
                            Height = Height;
                        if (Width != 1100)
                            Width = Width;
                        //Page2...
                    }
                    else
                    {
                        dgvSymbols.Rows.Clear();
                        dgvSymbols.Refresh();
                        Height = 140;
                        Width = 565;

                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();
                    }
                    break;
            }


            _callputfutCheckBox = false;
        }

        /// <summary>
        /// Same behaviour as the FUT handler, for the CE filter.
        /// </summary>
        private void checkBoxCE_CheckedChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";

            switch (_excg)
            {
                case "NFO":
                case "BFO":
                case "CDS":
                    if (dgvSymbols.Rows.Count > 0)
                    {
                        //Page2
                        _callputfutCheckBox = true;

                        cmdOK.PerformClick();
                        if (Height != 800)
                            Height = Height;
                        if (Width != 1100)
                            Width = Width;
                        //Page2...
                    }
                    else
                    {
                        dgvSymbols.Rows.Clear();
                        dgvSymbols.Refresh();
                        Height = 140;
                        Width = 565;

                        cboAddMW.Hide();
                        lblAddMW.Hide();
                        BtnAdd.Hide();
                    }
                    break;
            }


            _callputfutCheckBox = false;
        }

        /// <summary>
        /// Switching between name and code mode clears the key and the results, because a key typed
        /// for one mode may not pass the other mode's character rules.
        /// </summary>
        private void cboSearchType_SelectedIndexChanged(object sender, EventArgs e)
        {
            searchtxt.Clear();
            dgvSymbols.Rows.Clear();
            dgvSymbols.Refresh();
            Height = 140;
            Width = 565;

            cboAddMW.Hide();
            lblAddMW.Hide();
            BtnAdd.Hide();

            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
        }

        /// <summary>
        /// Adds every checked row to the market watch chosen in cboAddMW. It passes the row's cell
        /// values to that watch's AddToGridViewFromFindSymbol, then brings that watch's document to
        /// the front.
        /// </summary>
        private void BtnAdd_Click(object sender, EventArgs e)
        {
            //check if there is a row with value 1 in grid
            bool itemSelected = false;

            // The combo is visible only after a search returned rows, so a click without results
            // does nothing.
            if (cboAddMW.Visible == false)
                return;

            // The watch is looked up again on each click, replacing whatever ctlData the
            // constructor received.
            _ddfData = null;

            var selectedMW = cboAddMW.SelectedItem.ToString();
            foreach (KeyValuePair<string, ctlData> item in _main._ddfUserMktWtchDictionary)
            {
                // The key is trimmed here, while the constructor builds the combo text without
                // trimming. For example, the key "Main" gives "Main MW". If several keys match,
                // the last one wins.
                if ((item.Key.Trim() + " MW") == selectedMW)
                {
                    _ddfData = item.Value;
                }
            }
            // A selection that matches no watch ends the click without adding anything.
            if (_ddfData == null)
                return;

            foreach (DataGridViewRow dr in dgvSymbols.Rows)
            {
                // A cell value other than 0 means the row is ticked.
                if (Convert.ToInt32(dr.Cells[" "].Value) != 0)
                {
                    string ldrexchange = (string)dr.Cells["exchange"].Value;
                    string ldrmarketType = (string)dr.Cells["marketType"].Value;
                    string ldrseries = (string)dr.Cells["series"].Value;
                    string ldrsymbol = (string)dr.Cells["symbol"].Value;
                    string ldrstrExpiryDate = (string)dr.Cells["strExpiryDate"].Value;
                    string ldrstrOptionType = (string)dr.Cells["strOptionType"].Value;
                    // Symbolfind always stores a string in strike (possibly empty), so ToString
                    // gets a non-null value for every row it created.
                    string ldrstrike = dr.Cells["strike"].Value.ToString();
                    string ldrstrTradingSymbol = (string)dr.Cells["tradingSymbol"].Value;
                    string ldrstrInstType = (string)dr.Cells["strInstType"].Value;

                    // The 50-symbol limit is checked before each ticked row. When it is reached,
                    // rows already passed stay added, the user is told, and the watch's document
                    // is activated before returning.
                    if (_ddfData.m_symbols.Count >= 50)
                    {
                        MessageBox.Show("Max Limit of 50 has reached for scripts in " + cboAddMW.SelectedItem.ToString(), Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        Nevron.UI.WinForm.Controls.NUIDocument m_documentmw_add = _main.m_DocMan.GetDocumentByText(selectedMW);
                        _main.m_DockManager.DocumentManager.ActiveDocument = m_documentmw_add;
                        return;
                    }

                    // FindSymbolAdd is set before each add. Escape, closing the form and changing
                    // cboAddMW set it back to false.
                    _main.FindSymbolAdd = true;
                    _ddfData.AddToGridViewFromFindSymbol(ldrexchange, ldrmarketType, ldrseries, ldrsymbol, ldrstrExpiryDate, ldrstrOptionType, ldrstrike, ldrstrTradingSymbol, ldrstrInstType);
                    itemSelected = true;
                }
            }

            // With nothing ticked, the user is prompted and the combo returns to the first watch.
            // That can raise cboAddMW_SelectedIndexChanged and clear FindSymbolAdd.
            if (itemSelected == false)
            {
                MessageBox.Show("Please select atleast 1 record to add in the selected market watch", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                cboAddMW.SelectedIndex = 0;
            }
            // The watch's document is found by the selected combo text, so the document's text
            // must match the "<key> MW" form.
            Nevron.UI.WinForm.Controls.NUIDocument m_documentmw = _main.m_DocMan.GetDocumentByText(selectedMW);
            _main.m_DockManager.DocumentManager.ActiveDocument = m_documentmw;
        }

        /// <summary>
        /// Picking another watch clears FindSymbolAdd and any status bar message.
        /// </summary>
        private void cboAddMW_SelectedIndexChanged(object sender, EventArgs e)
        {
            _main.FindSymbolAdd = false;

            if (!string.IsNullOrEmpty(_main.nStatusBarPanel1.Text))
                _main.nStatusBarPanel1.Text = "";
        }

        /// <summary>
        /// Stores the form's location in the application settings before releasing resources. Every
        /// disposal path records it: GetInstance replacing a form, and FormClosing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Properties.Settings.Default.LastLocationFindSymbol = Location;
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. The grid's edit mode is programmatic, and the form's minimum size of
        /// 565x140 and maximum of 1100x800 bound the resizes done in code. Find is the
        /// AcceptButton, so Enter runs a search. The FUT, CE and PE boxes start ticked and NSE
        /// starts selected. The ten dataGridViewTextBoxColumn fields are configured here but not
        /// added to the grid.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmFindSymbol));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dgvSymbols = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.exchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strike = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strInstType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strExpiryDate = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.marketType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.strOptionType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.series = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tradingSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.symbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.symbolCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cmdOK = new Nevron.UI.WinForm.Controls.NButton();
            this.searchTextLabel = new System.Windows.Forms.Label();
            this.searchtxt = new Nevron.UI.WinForm.Controls.NTextBox();
            this.searchGrpBox = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.BtnAdd = new Nevron.UI.WinForm.Controls.NButton();
            this.lblAddMW = new System.Windows.Forms.Label();
            this.cboAddMW = new Nevron.UI.WinForm.Controls.NComboBox();
            this.cboSearchType = new Nevron.UI.WinForm.Controls.NComboBox();
            this.nGroupBoxOrderFutOpt = new Nevron.UI.WinForm.Controls.NGroupBox();
            this.checkBoxFUT = new System.Windows.Forms.CheckBox();
            this.checkBoxPE = new System.Windows.Forms.CheckBox();
            this.checkBoxCE = new System.Windows.Forms.CheckBox();
            this.bfoRBT = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.cdsRBT = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nfoRBT = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.mcxRBT = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.bseRBT = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.nseRBT = new Nevron.UI.WinForm.Controls.NRadioButton();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbols)).BeginInit();
            this.searchGrpBox.SuspendLayout();
            this.nGroupBoxOrderFutOpt.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgvSymbols
            // 
            this.dgvSymbols.AllowDrop = true;
            this.dgvSymbols.AllowUserToAddRows = false;
            this.dgvSymbols.AllowUserToDeleteRows = false;
            this.dgvSymbols.AllowUserToResizeRows = false;
            this.dgvSymbols.BackgroundColor = System.Drawing.Color.FromArgb(34, 34, 34);
            this.dgvSymbols.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvSymbols.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSymbols.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.exchange,
            this.strike,
            this.strInstType,
            this.strExpiryDate,
            this.marketType,
            this.strOptionType,
            this.series,
            this.tradingSymbol,
            this.symbol,
            this.symbolCode});
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvSymbols.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgvSymbols.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvSymbols.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dgvSymbols.EnableHeadersVisualStyles = false;
            this.dgvSymbols.GridColor = System.Drawing.Color.FromArgb(51, 51, 51);
            this.dgvSymbols.Location = new System.Drawing.Point(0, 0);
            this.dgvSymbols.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.dgvSymbols.Name = "dgvSymbols";
            this.dgvSymbols.Palette = ((Nevron.UI.WinForm.Controls.NPalette)(resources.GetObject("dgvSymbols.Palette")));
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvSymbols.RowHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvSymbols.RowHeadersVisible = false;
            this.dgvSymbols.RowHeadersWidth = 4;
            this.dgvSymbols.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvSymbols.ShowCellErrors = false;
            this.dgvSymbols.ShowCellToolTips = false;
            this.dgvSymbols.ShowRowErrors = false;
            this.dgvSymbols.Size = new System.Drawing.Size(599, 257);
            this.dgvSymbols.TabIndex = 17;
            this.dgvSymbols.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSymbols_CellContentClick);
            this.dgvSymbols.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvSymbols_CellEndEdit);
            this.dgvSymbols.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgvSymbols_CurrentCellDirtyStateChanged);
            // 
            // exchange
            // 
            this.exchange.HeaderText = "Exchange";
            this.exchange.Name = "exchange";
            this.exchange.Width = 97;
            // 
            // strike
            // 
            this.strike.HeaderText = "Strike";
            this.strike.Name = "strike";
            // 
            // strInstType
            // 
            this.strInstType.HeaderText = "Instrument type";
            this.strInstType.Name = "strInstType";
            // 
            // strExpiryDate
            // 
            this.strExpiryDate.HeaderText = "Expiry date";
            this.strExpiryDate.Name = "strExpiryDate";
            // 
            // marketType
            // 
            this.marketType.HeaderText = "Market type";
            this.marketType.Name = "marketType";
            // 
            // strOptionType
            // 
            this.strOptionType.HeaderText = "Option type";
            this.strOptionType.Name = "strOptionType";
            // 
            // series
            // 
            this.series.HeaderText = "Series";
            this.series.Name = "series";
            this.series.Width = 71;
            // 
            // tradingSymbol
            // 
            this.tradingSymbol.HeaderText = "Trading symbol";
            this.tradingSymbol.MinimumWidth = 20;
            this.tradingSymbol.Name = "tradingSymbol";
            this.tradingSymbol.Width = 124;
            // 
            // symbol
            // 
            this.symbol.HeaderText = "Symbol";
            this.symbol.Name = "symbol";
            this.symbol.Width = 81;
            // 
            // symbolCode
            // 
            this.symbolCode.HeaderText = "Symbol code";
            this.symbolCode.Name = "symbolCode";
            this.symbolCode.Width = 107;
            // 
            // cmdOK
            // 
            this.cmdOK.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmdOK.Location = new System.Drawing.Point(254, 70);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cmdOK.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.cmdOK.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cmdOK.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.cmdOK.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.cmdOK.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cmdOK.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cmdOK.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.cmdOK.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cmdOK.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cmdOK.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.cmdOK.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cmdOK.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.cmdOK.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.cmdOK.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cmdOK.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cmdOK.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.cmdOK.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.cmdOK.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.cmdOK.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cmdOK.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cmdOK.Size = new System.Drawing.Size(55, 24);
            this.cmdOK.TabIndex = 16;
            this.cmdOK.Text = "&Find";
            this.cmdOK.UseVisualStyleBackColor = false;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // searchTextLabel
            // 
            this.searchTextLabel.AutoSize = true;
            this.searchTextLabel.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchTextLabel.Location = new System.Drawing.Point(12, 52);
            this.searchTextLabel.Name = "searchTextLabel";
            this.searchTextLabel.Size = new System.Drawing.Size(69, 18);
            this.searchTextLabel.TabIndex = 13;
            this.searchTextLabel.Text = "Search by:";
            // 
            // searchtxt
            // 
            this.searchtxt.Border.Style = Nevron.UI.BorderStyle3D.Flat;
            this.searchtxt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.searchtxt.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.searchtxt.Location = new System.Drawing.Point(131, 69);
            this.searchtxt.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.searchtxt.Name = "searchtxt";
            this.searchtxt.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchtxt.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.searchtxt.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchtxt.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.searchtxt.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.searchtxt.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.searchtxt.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchtxt.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.searchtxt.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.searchtxt.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchtxt.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.searchtxt.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.searchtxt.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.searchtxt.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.searchtxt.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchtxt.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchtxt.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.searchtxt.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.searchtxt.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.searchtxt.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchtxt.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchtxt.Size = new System.Drawing.Size(113, 25);
            this.searchtxt.TabIndex = 15;
            this.searchtxt.TextChanged += new System.EventHandler(this.searchtxt_TextChanged);
            this.searchtxt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.searchtxt_KeyPress);
            // 
            // searchGrpBox
            // 
            this.searchGrpBox.Controls.Add(this.BtnAdd);
            this.searchGrpBox.Controls.Add(this.lblAddMW);
            this.searchGrpBox.Controls.Add(this.cboAddMW);
            this.searchGrpBox.Controls.Add(this.cboSearchType);
            this.searchGrpBox.Controls.Add(this.nGroupBoxOrderFutOpt);
            this.searchGrpBox.Controls.Add(this.bfoRBT);
            this.searchGrpBox.Controls.Add(this.cdsRBT);
            this.searchGrpBox.Controls.Add(this.nfoRBT);
            this.searchGrpBox.Controls.Add(this.mcxRBT);
            this.searchGrpBox.Controls.Add(this.bseRBT);
            this.searchGrpBox.Controls.Add(this.nseRBT);
            this.searchGrpBox.Controls.Add(this.searchtxt);
            this.searchGrpBox.Controls.Add(this.cmdOK);
            this.searchGrpBox.Controls.Add(this.searchTextLabel);
            this.searchGrpBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.searchGrpBox.Location = new System.Drawing.Point(0, 0);
            this.searchGrpBox.Name = "searchGrpBox";
            this.searchGrpBox.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchGrpBox.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.searchGrpBox.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchGrpBox.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.searchGrpBox.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.searchGrpBox.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.searchGrpBox.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchGrpBox.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.searchGrpBox.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.searchGrpBox.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchGrpBox.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.searchGrpBox.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.searchGrpBox.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.searchGrpBox.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.searchGrpBox.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchGrpBox.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchGrpBox.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.searchGrpBox.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.searchGrpBox.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.searchGrpBox.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.searchGrpBox.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.searchGrpBox.Size = new System.Drawing.Size(599, 100);
            this.searchGrpBox.TabIndex = 6;
            this.searchGrpBox.TabStop = false;
            // 
            // BtnAdd
            // 
            this.BtnAdd.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BtnAdd.Location = new System.Drawing.Point(432, 70);
            this.BtnAdd.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BtnAdd.Name = "BtnAdd";
            this.BtnAdd.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.BtnAdd.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.BtnAdd.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.BtnAdd.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.BtnAdd.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.BtnAdd.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.BtnAdd.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.BtnAdd.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.BtnAdd.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.BtnAdd.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.BtnAdd.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.BtnAdd.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.BtnAdd.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.BtnAdd.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.BtnAdd.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.BtnAdd.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.BtnAdd.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.BtnAdd.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.BtnAdd.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.BtnAdd.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.BtnAdd.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.BtnAdd.Size = new System.Drawing.Size(49, 24);
            this.BtnAdd.TabIndex = 19;
            this.BtnAdd.Text = "Add";
            this.BtnAdd.UseVisualStyleBackColor = false;
            this.BtnAdd.Click += new System.EventHandler(this.BtnAdd_Click);
            // 
            // lblAddMW
            // 
            this.lblAddMW.AutoSize = true;
            this.lblAddMW.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAddMW.Location = new System.Drawing.Point(323, 51);
            this.lblAddMW.Name = "lblAddMW";
            this.lblAddMW.Size = new System.Drawing.Size(78, 18);
            this.lblAddMW.TabIndex = 76;
            this.lblAddMW.Text = "Add to MW:";
            // 
            // cboAddMW
            // 
            this.cboAddMW.ListProperties.CheckBoxDataMember = "";
            this.cboAddMW.ListProperties.DataSource = null;
            this.cboAddMW.ListProperties.DisplayMember = "";
            this.cboAddMW.Location = new System.Drawing.Point(318, 71);
            this.cboAddMW.Name = "cboAddMW";
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboAddMW).Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cboAddMW.Size = new System.Drawing.Size(106, 22);
            this.cboAddMW.TabIndex = 18;
            this.cboAddMW.SelectedIndexChanged += new System.EventHandler(this.cboAddMW_SelectedIndexChanged);
            // 
            // cboSearchType
            // 
            this.cboSearchType.Items.AddRange(new object[] {
            new Nevron.UI.WinForm.Controls.NListBoxItem("Symbol Name", -1, false, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Symbol Code", -1, false, 0, new System.Drawing.Size(0, 0))});
            this.cboSearchType.ListProperties.CheckBoxDataMember = "";
            this.cboSearchType.ListProperties.DataSource = null;
            this.cboSearchType.ListProperties.DisplayMember = "";
            this.cboSearchType.Location = new System.Drawing.Point(12, 71);
            this.cboSearchType.Name = "cboSearchType";
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            ((Nevron.UI.WinForm.Controls.NControlBase)this.cboSearchType).Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cboSearchType.Size = new System.Drawing.Size(110, 22);
            this.cboSearchType.TabIndex = 14;
            this.cboSearchType.SelectedIndexChanged += new System.EventHandler(this.cboSearchType_SelectedIndexChanged);
            // 
            // nGroupBoxOrderFutOpt
            // 
            this.nGroupBoxOrderFutOpt.Controls.Add(this.checkBoxFUT);
            this.nGroupBoxOrderFutOpt.Controls.Add(this.checkBoxPE);
            this.nGroupBoxOrderFutOpt.Controls.Add(this.checkBoxCE);
            this.nGroupBoxOrderFutOpt.Location = new System.Drawing.Point(485, 15);
            this.nGroupBoxOrderFutOpt.Name = "nGroupBoxOrderFutOpt";
            this.nGroupBoxOrderFutOpt.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nGroupBoxOrderFutOpt.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.nGroupBoxOrderFutOpt.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nGroupBoxOrderFutOpt.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.nGroupBoxOrderFutOpt.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nGroupBoxOrderFutOpt.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nGroupBoxOrderFutOpt.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nGroupBoxOrderFutOpt.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nGroupBoxOrderFutOpt.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nGroupBoxOrderFutOpt.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nGroupBoxOrderFutOpt.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nGroupBoxOrderFutOpt.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nGroupBoxOrderFutOpt.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nGroupBoxOrderFutOpt.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.nGroupBoxOrderFutOpt.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nGroupBoxOrderFutOpt.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nGroupBoxOrderFutOpt.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.nGroupBoxOrderFutOpt.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nGroupBoxOrderFutOpt.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.nGroupBoxOrderFutOpt.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nGroupBoxOrderFutOpt.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nGroupBoxOrderFutOpt.Size = new System.Drawing.Size(66, 79);
            this.nGroupBoxOrderFutOpt.TabIndex = 73;
            this.nGroupBoxOrderFutOpt.TabStop = false;
            this.nGroupBoxOrderFutOpt.Text = "Fut/Opt";
            this.nGroupBoxOrderFutOpt.Visible = false;
            // 
            // checkBoxFUT
            // 
            this.checkBoxFUT.AutoSize = true;
            this.checkBoxFUT.Checked = true;
            this.checkBoxFUT.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxFUT.Location = new System.Drawing.Point(6, 16);
            this.checkBoxFUT.Name = "checkBoxFUT";
            this.checkBoxFUT.Size = new System.Drawing.Size(49, 21);
            this.checkBoxFUT.TabIndex = 20;
            this.checkBoxFUT.Text = "FUT";
            this.checkBoxFUT.UseVisualStyleBackColor = true;
            this.checkBoxFUT.CheckedChanged += new System.EventHandler(this.checkBoxFUT_CheckedChanged);
            // 
            // checkBoxPE
            // 
            this.checkBoxPE.AutoSize = true;
            this.checkBoxPE.Checked = true;
            this.checkBoxPE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxPE.Location = new System.Drawing.Point(6, 56);
            this.checkBoxPE.Name = "checkBoxPE";
            this.checkBoxPE.Size = new System.Drawing.Size(41, 21);
            this.checkBoxPE.TabIndex = 22;
            this.checkBoxPE.Text = "PE";
            this.checkBoxPE.UseVisualStyleBackColor = true;
            this.checkBoxPE.CheckedChanged += new System.EventHandler(this.checkBoxPE_CheckedChanged);
            // 
            // checkBoxCE
            // 
            this.checkBoxCE.AutoSize = true;
            this.checkBoxCE.Checked = true;
            this.checkBoxCE.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxCE.Location = new System.Drawing.Point(6, 36);
            this.checkBoxCE.Name = "checkBoxCE";
            this.checkBoxCE.Size = new System.Drawing.Size(42, 21);
            this.checkBoxCE.TabIndex = 21;
            this.checkBoxCE.Text = "CE";
            this.checkBoxCE.UseVisualStyleBackColor = true;
            this.checkBoxCE.CheckedChanged += new System.EventHandler(this.checkBoxCE_CheckedChanged);
            // 
            // bfoRBT
            // 
            this.bfoRBT.AutoSize = true;
            this.bfoRBT.ButtonProperties.BorderOffset = 2;
            this.bfoRBT.Location = new System.Drawing.Point(321, 23);
            this.bfoRBT.Name = "bfoRBT";
            this.bfoRBT.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bfoRBT.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.bfoRBT.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bfoRBT.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.bfoRBT.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.bfoRBT.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.bfoRBT.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bfoRBT.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.bfoRBT.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.bfoRBT.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bfoRBT.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.bfoRBT.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.bfoRBT.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.bfoRBT.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bfoRBT.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bfoRBT.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bfoRBT.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.bfoRBT.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.bfoRBT.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.bfoRBT.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bfoRBT.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bfoRBT.Size = new System.Drawing.Size(49, 21);
            this.bfoRBT.TabIndex = 11;
            this.bfoRBT.Text = "BFO";
            this.bfoRBT.Click += new System.EventHandler(this.bfoRBT_Click);
            // 
            // cdsRBT
            // 
            this.cdsRBT.AutoSize = true;
            this.cdsRBT.ButtonProperties.BorderOffset = 2;
            this.cdsRBT.Location = new System.Drawing.Point(167, 23);
            this.cdsRBT.Name = "cdsRBT";
            this.cdsRBT.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cdsRBT.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.cdsRBT.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cdsRBT.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.cdsRBT.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.cdsRBT.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cdsRBT.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cdsRBT.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.cdsRBT.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cdsRBT.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cdsRBT.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.cdsRBT.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.cdsRBT.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.cdsRBT.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.cdsRBT.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cdsRBT.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cdsRBT.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.cdsRBT.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.cdsRBT.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.cdsRBT.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.cdsRBT.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.cdsRBT.Size = new System.Drawing.Size(50, 21);
            this.cdsRBT.TabIndex = 9;
            this.cdsRBT.Text = "CDS";
            this.cdsRBT.Click += new System.EventHandler(this.cdsRBT_Click);
            // 
            // nfoRBT
            // 
            this.nfoRBT.AutoSize = true;
            this.nfoRBT.ButtonProperties.BorderOffset = 2;
            this.nfoRBT.Location = new System.Drawing.Point(89, 23);
            this.nfoRBT.Name = "nfoRBT";
            this.nfoRBT.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nfoRBT.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.nfoRBT.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nfoRBT.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.nfoRBT.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nfoRBT.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nfoRBT.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nfoRBT.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nfoRBT.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nfoRBT.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nfoRBT.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nfoRBT.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nfoRBT.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nfoRBT.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.nfoRBT.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nfoRBT.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nfoRBT.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.nfoRBT.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nfoRBT.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.nfoRBT.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nfoRBT.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nfoRBT.Size = new System.Drawing.Size(50, 21);
            this.nfoRBT.TabIndex = 8;
            this.nfoRBT.Text = "NFO";
            this.nfoRBT.Click += new System.EventHandler(this.nfoRBT_Click);
            // 
            // mcxRBT
            // 
            this.mcxRBT.AutoSize = true;
            this.mcxRBT.ButtonProperties.BorderOffset = 2;
            this.mcxRBT.Location = new System.Drawing.Point(398, 23);
            this.mcxRBT.Name = "mcxRBT";
            this.mcxRBT.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mcxRBT.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.mcxRBT.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.mcxRBT.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.mcxRBT.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.mcxRBT.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.mcxRBT.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mcxRBT.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.mcxRBT.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.mcxRBT.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.mcxRBT.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.mcxRBT.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.mcxRBT.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.mcxRBT.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.mcxRBT.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mcxRBT.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.mcxRBT.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.mcxRBT.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.mcxRBT.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.mcxRBT.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.mcxRBT.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.mcxRBT.Size = new System.Drawing.Size(52, 21);
            this.mcxRBT.TabIndex = 12;
            this.mcxRBT.Text = "MCX";
            this.mcxRBT.Click += new System.EventHandler(this.mcxRBT_Click);
            // 
            // bseRBT
            // 
            this.bseRBT.AutoSize = true;
            this.bseRBT.ButtonProperties.BorderOffset = 2;
            this.bseRBT.Location = new System.Drawing.Point(245, 23);
            this.bseRBT.Name = "bseRBT";
            this.bseRBT.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bseRBT.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.bseRBT.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bseRBT.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.bseRBT.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.bseRBT.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.bseRBT.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bseRBT.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.bseRBT.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.bseRBT.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bseRBT.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.bseRBT.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.bseRBT.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.bseRBT.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.bseRBT.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bseRBT.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bseRBT.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.bseRBT.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.bseRBT.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.bseRBT.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.bseRBT.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.bseRBT.Size = new System.Drawing.Size(48, 21);
            this.bseRBT.TabIndex = 10;
            this.bseRBT.Text = "BSE";
            this.bseRBT.Click += new System.EventHandler(this.bseRBT_Click);
            // 
            // nseRBT
            // 
            this.nseRBT.AutoSize = true;
            this.nseRBT.ButtonProperties.BorderOffset = 2;
            this.nseRBT.Checked = true;
            this.nseRBT.Location = new System.Drawing.Point(12, 23);
            this.nseRBT.Name = "nseRBT";
            this.nseRBT.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nseRBT.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.nseRBT.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nseRBT.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.nseRBT.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nseRBT.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nseRBT.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nseRBT.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nseRBT.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nseRBT.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nseRBT.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nseRBT.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.nseRBT.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.nseRBT.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.nseRBT.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nseRBT.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nseRBT.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.nseRBT.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.nseRBT.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.nseRBT.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.nseRBT.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.nseRBT.Size = new System.Drawing.Size(49, 21);
            this.nseRBT.TabIndex = 7;
            this.nseRBT.TabStop = true;
            this.nseRBT.Text = "NSE";
            this.nseRBT.Click += new System.EventHandler(this.nseRBT_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.HeaderText = "Exchange";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.HeaderText = "Symbol";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            this.dataGridViewTextBoxColumn2.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.HeaderText = "Company";
            this.dataGridViewTextBoxColumn3.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            this.dataGridViewTextBoxColumn3.ReadOnly = true;
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.HeaderText = "SYMBOL";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            this.dataGridViewTextBoxColumn4.ReadOnly = true;
            this.dataGridViewTextBoxColumn4.Width = 108;
            // 
            // dataGridViewTextBoxColumn5
            // 
            this.dataGridViewTextBoxColumn5.HeaderText = "SYMBOL CODE";
            this.dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            this.dataGridViewTextBoxColumn5.ReadOnly = true;
            this.dataGridViewTextBoxColumn5.Width = 109;
            // 
            // dataGridViewTextBoxColumn6
            // 
            this.dataGridViewTextBoxColumn6.HeaderText = "Series";
            this.dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            this.dataGridViewTextBoxColumn6.Width = 71;
            // 
            // dataGridViewTextBoxColumn7
            // 
            this.dataGridViewTextBoxColumn7.HeaderText = "Trading symbol";
            this.dataGridViewTextBoxColumn7.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            this.dataGridViewTextBoxColumn7.Width = 124;
            // 
            // dataGridViewTextBoxColumn8
            // 
            this.dataGridViewTextBoxColumn8.HeaderText = "Symbol";
            this.dataGridViewTextBoxColumn8.MinimumWidth = 20;
            this.dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            this.dataGridViewTextBoxColumn8.Width = 81;
            // 
            // dataGridViewTextBoxColumn9
            // 
            this.dataGridViewTextBoxColumn9.HeaderText = "Symbol code";
            this.dataGridViewTextBoxColumn9.Name = "dataGridViewTextBoxColumn9";
            this.dataGridViewTextBoxColumn9.Width = 107;
            // 
            // dataGridViewTextBoxColumn10
            // 
            this.dataGridViewTextBoxColumn10.HeaderText = "Symbol code";
            this.dataGridViewTextBoxColumn10.Name = "dataGridViewTextBoxColumn10";
            this.dataGridViewTextBoxColumn10.Width = 107;
            // 
            // FrmFindSymbol
            // 
            this.AcceptButton = this.cmdOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(599, 257);
            this.Controls.Add(this.dgvSymbols);
            this.Controls.Add(this.searchGrpBox);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(1100, 800);
            this.MinimumSize = new System.Drawing.Size(565, 140);
            this.Name = "FrmFindSymbol";
            this.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Palette.CheckedDark = System.Drawing.Color.FromArgb(58, 58, 58);
            this.Palette.CheckedLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Symbol Search";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmFindSymbol_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgvSymbols)).EndInit();
            this.searchGrpBox.ResumeLayout(false);
            this.searchGrpBox.PerformLayout();
            this.nGroupBoxOrderFutOpt.ResumeLayout(false);
            this.nGroupBoxOrderFutOpt.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
