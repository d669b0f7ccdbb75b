/*
 * The market watch's controls: the Save/Open/Chart/Excel toolbar, a row with the symbol cascade
 * (exchange, normal/spread, instrument, symbol, expiry, option type, strike, trading symbol), Add
 * and Search, the price grid with its right-click menu, and the output pane below.
 */
using System.Drawing;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    public partial class ctlData
    {
        private static readonly string[] ColumnHeaders =
        {
            "Trading Symbol", "LTP", "Bid Qty", "Bid", "Ask", "Ask Qty", "LTQ", "Open", "High", "Low", "Prev Close", "% Change",
            "Volume", "OI", "Symbol", "Series/Expiry", "Strike", "ATP", "Total Bid Qty", "Total Ask Qty", "Expiry", "Instrument",
            "Exchange", "Upper Ckt", "Lower Ckt", "Token", "Market", "Option Type", "Lot Qty", "Last Trade Date", "Last Trade Time",
            "Last Update Time", "Moving Avg", "Net Change", "Chart"
        };

        private System.ComponentModel.IContainer components;
        public SplitContainer SplitContainer1;
        public NDockingToolbar m_MenuToolbar;
        public NCommand cmdSave;
        private NCommand cmdOpen;
        private NCommand cmdChart;
        private NCommand ctmLinktoexcel;
        public Panel symPanel;
        public ComboBox cboExng;
        private ComboBox cboNormOrSpread;
        private ComboBox cboInstName;
        private ComboBox cboSymbol;
        private ComboBox cboExpiry;
        private ComboBox cboType;
        private ComboBox cboStrike;
        private ComboBox cboTrdSymbol;
        private Button cmdAdd;
        private Button btnSearch;
        public DataGridView dgvPrices;
        private DataGridViewColumn Last, Bid, Ask, Open, High, Low, PrevClose, ChangePercentage, AverageTradePrice, UpperCktPrice, LowerCktPrice, netChange;
        public OutputWindow OutputWindow1;
        private ContextMenuStrip m_ContextMenuStrip;
        private ToolStripMenuItem ctmBuy, ctmSell, ctmOrderBook, ctmTradeBook, ctmCoverOrder, ctmBracketOrder, ctmSpreadOrder, ctmSpread2LegOrder,
            ctmSpread3LegOrder, ctmAfterMarketOrder, ctmPosition, ctmDemat, ctmAccounts, ctmSnapQuote, ctmSticker, ctmScripProperty, ctmRemove, ctmCharts;
        internal ToolStripMenuItem ctmBasicAlert;
        private ImageList blueImageList, silverImageList, defaultImageList, velviviaThemeImageList;

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            blueImageList = new ImageList(components);
            silverImageList = new ImageList(components);
            defaultImageList = new ImageList(components);
            velviviaThemeImageList = new ImageList(components);

            cboExng = Combo(cboExng_SelectedIndexChanged, 60);
            cboNormOrSpread = Combo(cboNormOrSpread_SelectedIndexChanged, 80);
            cboInstName = Combo(cboInstName_SelectedIndexChanged, 80);
            cboSymbol = Combo(cboSymbol_SelectedIndexChanged, 110);
            cboSymbol.KeyPress += cboSymbol_KeyPress;
            cboExpiry = Combo(cboExpiry_SelectedIndexChanged, 80);
            cboType = Combo(cboType_SelectedIndexChanged, 45);
            cboType.Items.AddRange(new object[] { "CE", "PE" });
            cboStrike = Combo(cboStrike_SelectedIndexChanged, 70);
            cboTrdSymbol = Combo(null, 150);
            cmdAdd = new Button { Text = "Add", AutoSize = true };
            cmdAdd.Click += cmdAdd_Click;
            btnSearch = new Button { Text = "Search", AutoSize = true };
            btnSearch.Click += btnSearch_Click;
            symPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 28, WrapContents = false, Name = "symPanel" };
            symPanel.Controls.AddRange(new Control[] { cboExng, cboNormOrSpread, cboInstName, cboSymbol, cboExpiry, cboType, cboStrike, cboTrdSymbol, cmdAdd, btnSearch });

            cmdSave = Command("Save", cmdSave_Click);
            cmdOpen = Command("Open", cmdOpen_Click);
            cmdChart = Command("Chart", cmdChart_Click);
            ctmLinktoexcel = Command("Link to Excel", ctmLinktoexcel_Click);
            m_MenuToolbar = new NDockingToolbar { Dock = DockStyle.Top, Name = "m_MenuToolbar" };
            m_MenuToolbar.Commands.AddRange(new[] { cmdSave, cmdOpen, cmdChart, ctmLinktoexcel });

            dgvPrices = new DataGridView
            {
                Name = "dgvPrices",
                AllowDrop = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                ReadOnly = true,
                MultiSelect = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                Dock = DockStyle.Fill
            };
            for (int i = 0; i < Global.ColumnList.Count; i++)
            {
                DataGridViewColumn column = Global.ColumnList[i] == "Chart" ? new DataGridViewTickChartColumn() : new DataGridViewTextBoxColumn();
                column.Name = Global.ColumnList[i];
                column.HeaderText = ColumnHeaders[i];
                column.SortMode = column is DataGridViewTickChartColumn ? DataGridViewColumnSortMode.NotSortable : DataGridViewColumnSortMode.Automatic;
                dgvPrices.Columns.Add(column);
            }
            Last = dgvPrices.Columns["Last"];
            Bid = dgvPrices.Columns["Bid"];
            Ask = dgvPrices.Columns["Ask"];
            Open = dgvPrices.Columns["Open"];
            High = dgvPrices.Columns["High"];
            Low = dgvPrices.Columns["Low"];
            PrevClose = dgvPrices.Columns["PrevClose"];
            ChangePercentage = dgvPrices.Columns["ChangePercentage"];
            AverageTradePrice = dgvPrices.Columns["AverageTradePrice"];
            UpperCktPrice = dgvPrices.Columns["UpperCktPrice"];
            LowerCktPrice = dgvPrices.Columns["LowerCktPrice"];
            netChange = dgvPrices.Columns["netChange"];
            dgvPrices.MouseDown += dgvPrices_MouseDown;
            dgvPrices.MouseMove += dgvPrices_MouseMove;
            dgvPrices.MouseUp += dgvPrices_MouseUp;
            dgvPrices.DragOver += dgvPrices_DragOver;
            dgvPrices.DragDrop += dgvPrices_DragDrop;
            dgvPrices.SortCompare += dgvPrices_SortCompare;
            dgvPrices.CellClick += dgvPrices_CellClick;

            ctmBuy = MenuItem("Buy", ctmBuy_Click);
            ctmSell = MenuItem("Sell", ctmSell_Click);
            ctmOrderBook = MenuItem("Order Book", ctmOrderBook_Click);
            ctmTradeBook = MenuItem("Trade Book", ctmTradeBook_Click);
            ctmCoverOrder = MenuItem("Cover Order", null, MenuItem("Buy", ctmCoverOrderBuy_Click), MenuItem("Sell", ctmCoverOrderSell_Click));
            ctmBracketOrder = MenuItem("Bracket Order", null, MenuItem("Buy", ctmBracketOrderBuy_Click), MenuItem("Sell", ctmBracketOrderSell_Click));
            ctmSpread2LegOrder = MenuItem("2 Leg Order", null, MenuItem("Buy", ctm2LegOrderBuy_Click), MenuItem("Sell", ctm2LegOrderSell_Click));
            ctmSpread3LegOrder = MenuItem("3 Leg Order", null, MenuItem("Buy", ctm3LegOrderBuy_Click), MenuItem("Sell", ctm3LegOrderSell_Click));
            ctmSpreadOrder = MenuItem("Spread Order", null, ctmSpread2LegOrder, ctmSpread3LegOrder);
            ctmAfterMarketOrder = MenuItem("After Market Order", null, MenuItem("Buy", ctmAfterMarketOrderBuy_Click), MenuItem("Sell", ctmAfterMarketOrderSell_Click));
            ctmPosition = MenuItem("Positions", ctmPosition_Click);
            ctmDemat = MenuItem("Holdings", ctmDemat_Click);
            ctmAccounts = MenuItem("Funds View", ctmAccounts_Click);
            ctmSnapQuote = MenuItem("Snap Quote", ctmSnapQuote_Click);
            ctmSticker = MenuItem("Sticker", ctmSticker_Click);
            ctmScripProperty = MenuItem("Scrip Properties", ctmScripProperty_Click);
            ctmCharts = MenuItem("Chart", ctmCharts_Click);
            ctmBasicAlert = MenuItem("Basic Alert", ctmBasicAlert_Click);
            ctmRemove = MenuItem("Remove", ctmRemove_Click);
            m_ContextMenuStrip = new ContextMenuStrip(components);
            m_ContextMenuStrip.Items.AddRange(new ToolStripItem[] { ctmBuy, ctmSell, ctmCoverOrder, ctmBracketOrder, ctmSpreadOrder, ctmAfterMarketOrder,
                new ToolStripSeparator(), ctmOrderBook, ctmTradeBook, ctmPosition, ctmDemat, ctmAccounts, new ToolStripSeparator(),
                ctmSnapQuote, ctmSticker, ctmScripProperty, ctmCharts, ctmBasicAlert, new ToolStripSeparator(), ctmRemove });

            OutputWindow1 = new OutputWindow { Dock = DockStyle.Fill };
            SplitContainer1 = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Name = "SplitContainer1" };
            SplitContainer1.Panel1.Controls.AddRange(new Control[] { dgvPrices, symPanel, m_MenuToolbar });
            SplitContainer1.Panel2.Controls.Add(OutputWindow1);
            SplitContainer1.SplitterMoved += SplitContainer1_SplitterMoved;

            Controls.Add(SplitContainer1);
            Name = "ctlData";
            Size = new Size(900, 500);
            Load += DDFDataManager_Load;
            Resize += DDFDataManager_Resize;
        }

        private ComboBox Combo(System.EventHandler selectedIndexChanged, int width)
        {
            var combo = new ComboBox { Width = width, DropDownWidth = width, Margin = new Padding(1, 2, 1, 1) };
            if (selectedIndexChanged != null)
                combo.SelectedIndexChanged += selectedIndexChanged;
            return combo;
        }

        private static NCommand Command(string text, CommandEventHandler click)
        {
            var command = new NCommand();
            command.Properties.Text = text;
            command.Click += click;
            return command;
        }

        private static ToolStripMenuItem MenuItem(string text, System.EventHandler click, params ToolStripItem[] items)
        {
            var item = new ToolStripMenuItem(text, null, items);
            if (click != null)
                item.Click += click;
            return item;
        }
    }
}
