namespace GALNOTIA.User_Controls
{
    partial class TradeBook
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.footerPanel = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.tradeBookNStatusBar = new Nevron.UI.WinForm.Controls.NStatusBar();
            this.txtBuyQty = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtBuyVal = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtSellVal = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtSellQty = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtAvgBuyVal = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtAvgSellVal = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtNetQty = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.txtNetVal = new Nevron.UI.WinForm.Controls.NStatusBarPanel();
            this.btnRefresh = new Nevron.UI.WinForm.Controls.NButton();
            this.gboxTrades = new Nevron.UI.WinForm.Controls.NGroupBoxEx();
            this.tradeBookDataGrid = new GALNOTIA.ExpandableDataGridView.TreeGridView();
            this.tradeBookCMS = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.chooseColumnsToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.TradeBookCtms = new Nevron.UI.WinForm.Controls.NContextMenu();
            this.writeToExceToolStripMenuItem = new Nevron.UI.WinForm.Controls.NCommand();
            this.tb_exchange = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_trdSymbol = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_instruToken = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_txnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_productType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_tradedQty = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_trdPrice = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_updateTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_trdId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_omsOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tb_exchangeOrderId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.footerPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvgBuyVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvgSellVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetQty)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetVal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboxTrades)).BeginInit();
            this.gboxTrades.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tradeBookDataGrid)).BeginInit();
            this.SuspendLayout();
            // 
            // footerPanel
            // 
            this.footerPanel.Controls.Add(this.tradeBookNStatusBar);
            this.footerPanel.Controls.Add(this.btnRefresh);
            this.footerPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.footerPanel.FillInfo.FillStyle = (Nevron.UI.WinForm.Controls.FillStyle)1;
            this.footerPanel.Location = new System.Drawing.Point(0, 570);
            this.footerPanel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.footerPanel.Name = "footerPanel";
            this.footerPanel.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.footerPanel.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.footerPanel.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.footerPanel.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.footerPanel.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.footerPanel.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.footerPanel.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.footerPanel.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.footerPanel.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.footerPanel.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.footerPanel.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.footerPanel.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.footerPanel.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.footerPanel.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.footerPanel.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.footerPanel.Size = new System.Drawing.Size(1268, 100);
            this.footerPanel.TabIndex = 4;
            this.footerPanel.Text = "nuiPanel1";
            // 
            // tradeBookNStatusBar
            // 
            this.tradeBookNStatusBar.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tradeBookNStatusBar.Location = new System.Drawing.Point(0, 73);
            this.tradeBookNStatusBar.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tradeBookNStatusBar.Name = "tradeBookNStatusBar";
            this.tradeBookNStatusBar.Padding = new System.Windows.Forms.Padding(2, 3, 2, 3);
            this.tradeBookNStatusBar.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.tradeBookNStatusBar.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.tradeBookNStatusBar.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tradeBookNStatusBar.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.tradeBookNStatusBar.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.tradeBookNStatusBar.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tradeBookNStatusBar.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.tradeBookNStatusBar.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tradeBookNStatusBar.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tradeBookNStatusBar.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tradeBookNStatusBar.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.tradeBookNStatusBar.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.tradeBookNStatusBar.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.tradeBookNStatusBar.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.tradeBookNStatusBar.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.tradeBookNStatusBar.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tradeBookNStatusBar.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.tradeBookNStatusBar.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.tradeBookNStatusBar.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.tradeBookNStatusBar.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.tradeBookNStatusBar.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.tradeBookNStatusBar.Panels.AddRange(new Nevron.UI.WinForm.Controls.NStatusBarPanel[] {
            this.txtBuyQty,
            this.txtBuyVal,
            this.txtSellVal,
            this.txtSellQty,
            this.txtAvgBuyVal,
            this.txtAvgSellVal,
            this.txtNetQty,
            this.txtNetVal});
            this.tradeBookNStatusBar.ShowPanels = true;
            this.tradeBookNStatusBar.Size = new System.Drawing.Size(1266, 25);
            this.tradeBookNStatusBar.SizingGrip = false;
            this.tradeBookNStatusBar.TabIndex = 13;
            // 
            // txtBuyQty
            // 
            this.txtBuyQty.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtBuyQty.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtBuyQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBuyQty.Name = "txtBuyQty";
            this.txtBuyQty.Text = "BQ: 0";
            this.txtBuyQty.Width = 158;
            // 
            // txtBuyVal
            // 
            this.txtBuyVal.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtBuyVal.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtBuyVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtBuyVal.Name = "txtBuyVal";
            this.txtBuyVal.Text = "BV: 0";
            this.txtBuyVal.Width = 158;
            // 
            // txtSellVal
            // 
            this.txtSellVal.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtSellVal.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtSellVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSellVal.Name = "txtSellVal";
            this.txtSellVal.Text = "SV: 0";
            this.txtSellVal.Width = 158;
            // 
            // txtSellQty
            // 
            this.txtSellQty.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtSellQty.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtSellQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtSellQty.Name = "txtSellQty";
            this.txtSellQty.Text = "SQ: 0";
            this.txtSellQty.Width = 158;
            // 
            // txtAvgBuyVal
            // 
            this.txtAvgBuyVal.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtAvgBuyVal.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtAvgBuyVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAvgBuyVal.Name = "txtAvgBuyVal";
            this.txtAvgBuyVal.Text = "B-ATP: 0";
            this.txtAvgBuyVal.Width = 158;
            // 
            // txtAvgSellVal
            // 
            this.txtAvgSellVal.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtAvgSellVal.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtAvgSellVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtAvgSellVal.Name = "txtAvgSellVal";
            this.txtAvgSellVal.Text = "S-ATP: 0";
            this.txtAvgSellVal.Width = 158;
            // 
            // txtNetQty
            // 
            this.txtNetQty.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtNetQty.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtNetQty.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNetQty.Name = "txtNetQty";
            this.txtNetQty.Text = "NQ: 0";
            this.txtNetQty.Width = 158;
            // 
            // txtNetVal
            // 
            this.txtNetVal.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
            this.txtNetVal.BorderStyle = (Nevron.UI.BorderStyle3D)9;
            this.txtNetVal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.txtNetVal.Name = "txtNetVal";
            this.txtNetVal.Text = "NV: 0";
            this.txtNetVal.Width = 158;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Border.Style = (Nevron.UI.BorderStyle3D)2;
            this.btnRefresh.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRefresh.Location = new System.Drawing.Point(34, 26);
            this.btnRefresh.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Palette.Border = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.Caption = System.Drawing.Color.FromArgb(11, 11, 11);
            this.btnRefresh.Palette.CaptionText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.CheckedDark = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.CheckedLight = System.Drawing.Color.FromArgb(58, 58, 58);
            this.btnRefresh.Palette.Control = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.ControlBorder = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.ControlDark = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnRefresh.Palette.ControlLight = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.ControlText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.Highlight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.HighlightDark = System.Drawing.Color.FromArgb(68, 68, 68);
            this.btnRefresh.Palette.HighlightLight = System.Drawing.Color.FromArgb(80, 80, 80);
            this.btnRefresh.Palette.HighlightText = System.Drawing.Color.FromArgb(255, 255, 255);
            this.btnRefresh.Palette.Menu = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.MenuText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Palette.PressedDark = System.Drawing.Color.FromArgb(123, 123, 123);
            this.btnRefresh.Palette.PressedLight = System.Drawing.Color.FromArgb(34, 34, 34);
            this.btnRefresh.Palette.SelectedBorder = System.Drawing.Color.FromArgb(102, 102, 102);
            this.btnRefresh.Palette.Window = System.Drawing.Color.FromArgb(51, 51, 51);
            this.btnRefresh.Palette.WindowText = System.Drawing.Color.FromArgb(204, 204, 204);
            this.btnRefresh.Size = new System.Drawing.Size(87, 25);
            this.btnRefresh.TabIndex = 9;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = false;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // gboxTrades
            // 
            this.gboxTrades.Controls.Add(this.tradeBookDataGrid);
            this.gboxTrades.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxTrades.HeaderItem.Text = "Trades";
            this.gboxTrades.HeaderItem.Visible = false;
            this.gboxTrades.Location = new System.Drawing.Point(191, 52);
            this.gboxTrades.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.gboxTrades.Name = "gboxTrades";
            this.gboxTrades.Size = new System.Drawing.Size(803, 456);
            this.gboxTrades.TabIndex = 5;
            this.gboxTrades.Text = "Trades";
            this.gboxTrades.TooltipInfo.AnimationInfo = new Nevron.UI.NPopupAnimationInfo(15, 15, false, false);
            this.gboxTrades.TooltipInfo.TirggerEvent = (Nevron.UI.TooltipTriggerEvent)0;
            // 
            // tradeBookDataGrid
            // 
            this.tradeBookDataGrid.AllowUserToAddRows = false;
            this.tradeBookDataGrid.AllowUserToDeleteRows = false;
            this.tradeBookDataGrid.AllowUserToOrderColumns = true;
            this.tradeBookDataGrid.AllowUserToResizeRows = false;
            this.tradeBookDataGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.tradeBookDataGrid.BackgroundColor = System.Drawing.SystemColors.Control;
            this.tradeBookDataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.tradeBookDataGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.WhiteSmoke;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tradeBookDataGrid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.tradeBookDataGrid.ColumnHeadersHeight = 22;
            this.tradeBookDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.tradeBookDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.tb_exchange,
            this.tb_trdSymbol,
            this.tb_instruToken,
            this.tb_txnType,
            this.tb_productType,
            this.tb_tradedQty,
            this.tb_trdPrice,
            this.tb_updateTime,
            this.tb_trdId,
            this.tb_omsOrderId,
            this.tb_exchangeOrderId});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Gray;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.tradeBookDataGrid.DefaultCellStyle = dataGridViewCellStyle2;
            this.tradeBookDataGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tradeBookDataGrid.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.tradeBookDataGrid.EnableHeadersVisualStyles = false;
            this.tradeBookDataGrid.GridColor = System.Drawing.SystemColors.ControlDarkDark;
            this.tradeBookDataGrid.ImageList = null;
            this.tradeBookDataGrid.Location = new System.Drawing.Point(1, 6);
            this.tradeBookDataGrid.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.tradeBookDataGrid.Name = "tradeBookDataGrid";
            this.tradeBookDataGrid.ReadOnly = true;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.ButtonShadow;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.tradeBookDataGrid.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.tradeBookDataGrid.RowHeadersVisible = false;
            this.tradeBookDataGrid.RowHeadersWidth = 4;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tradeBookDataGrid.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.tradeBookDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.tradeBookDataGrid.ShowCellToolTips = false;
            this.tradeBookDataGrid.Size = new System.Drawing.Size(796, 444);
            this.tradeBookDataGrid.TabIndex = 1;
            this.tradeBookDataGrid.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tradeBookGRV_CellMouseDown);
            this.tradeBookDataGrid.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.tradeBookGRV_ColumnHeaderMouseClick);
            // 
            // tradeBookCMS
            // 
            this.tradeBookCMS.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.chooseColumnsToolStripMenuItem});
            // 
            // chooseColumnsToolStripMenuItem
            // 
            this.chooseColumnsToolStripMenuItem.Properties.Text = "Choose Columns";
            // 
            // TradeBookCtms
            // 
            this.TradeBookCtms.Commands.AddRange(new Nevron.UI.WinForm.Controls.NCommand[] {
            this.writeToExceToolStripMenuItem});
            // 
            // writeToExceToolStripMenuItem
            // 
            this.writeToExceToolStripMenuItem.Properties.Text = "Write to Excel";
            // 
            // tb_exchange
            // 
            this.tb_exchange.HeaderText = "Exchange";
            this.tb_exchange.Name = "tb_exchange";
            this.tb_exchange.ReadOnly = true;
            this.tb_exchange.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_exchange.Width = 67;
            // 
            // tb_trdSymbol
            // 
            this.tb_trdSymbol.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tb_trdSymbol.DefaultCellStyle = dataGridViewCellStyle5;
            this.tb_trdSymbol.FillWeight = 137.3793F;
            this.tb_trdSymbol.HeaderText = "Trading Symbol";
            this.tb_trdSymbol.Name = "tb_trdSymbol";
            this.tb_trdSymbol.ReadOnly = true;
            this.tb_trdSymbol.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_trdSymbol.Width = 75;
            // 
            // tb_instruToken
            // 
            this.tb_instruToken.HeaderText = "Token";
            this.tb_instruToken.Name = "tb_instruToken";
            this.tb_instruToken.ReadOnly = true;
            this.tb_instruToken.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_instruToken.Width = 47;
            // 
            // tb_txnType
            // 
            this.tb_txnType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tb_txnType.DefaultCellStyle = dataGridViewCellStyle6;
            this.tb_txnType.FillWeight = 32.29147F;
            this.tb_txnType.HeaderText = "Buy/Sell";
            this.tb_txnType.Name = "tb_txnType";
            this.tb_txnType.ReadOnly = true;
            this.tb_txnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_txnType.Width = 65;
            // 
            // tb_productType
            // 
            this.tb_productType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tb_productType.DefaultCellStyle = dataGridViewCellStyle7;
            this.tb_productType.FillWeight = 101.193F;
            this.tb_productType.HeaderText = "Product Type";
            this.tb_productType.Name = "tb_productType";
            this.tb_productType.ReadOnly = true;
            this.tb_productType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_productType.Width = 65;
            // 
            // tb_tradedQty
            // 
            this.tb_tradedQty.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.tb_tradedQty.DefaultCellStyle = dataGridViewCellStyle8;
            this.tb_tradedQty.FillWeight = 63.68846F;
            this.tb_tradedQty.HeaderText = "Traded Quantity";
            this.tb_tradedQty.Name = "tb_tradedQty";
            this.tb_tradedQty.ReadOnly = true;
            this.tb_tradedQty.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_tradedQty.Width = 65;
            // 
            // tb_trdPrice
            // 
            this.tb_trdPrice.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.tb_trdPrice.DefaultCellStyle = dataGridViewCellStyle9;
            this.tb_trdPrice.FillWeight = 94.07707F;
            this.tb_trdPrice.HeaderText = "Trade Price";
            this.tb_trdPrice.Name = "tb_trdPrice";
            this.tb_trdPrice.ReadOnly = true;
            this.tb_trdPrice.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_trdPrice.Width = 65;
            // 
            // tb_updateTime
            // 
            this.tb_updateTime.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.tb_updateTime.DefaultCellStyle = dataGridViewCellStyle10;
            this.tb_updateTime.FillWeight = 126.8194F;
            this.tb_updateTime.HeaderText = "Update Time";
            this.tb_updateTime.Name = "tb_updateTime";
            this.tb_updateTime.ReadOnly = true;
            this.tb_updateTime.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_updateTime.Width = 85;
            // 
            // tb_trdId
            // 
            this.tb_trdId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.tb_trdId.DefaultCellStyle = dataGridViewCellStyle11;
            this.tb_trdId.FillWeight = 131.9797F;
            this.tb_trdId.HeaderText = "Trade ID";
            this.tb_trdId.Name = "tb_trdId";
            this.tb_trdId.ReadOnly = true;
            this.tb_trdId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_trdId.Width = 75;
            // 
            // tb_omsOrderId
            // 
            this.tb_omsOrderId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.tb_omsOrderId.DefaultCellStyle = dataGridViewCellStyle12;
            this.tb_omsOrderId.FillWeight = 130.0725F;
            this.tb_omsOrderId.HeaderText = "Oms Order ID";
            this.tb_omsOrderId.Name = "tb_omsOrderId";
            this.tb_omsOrderId.ReadOnly = true;
            this.tb_omsOrderId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_omsOrderId.Width = 75;
            // 
            // tb_exchangeOrderId
            // 
            this.tb_exchangeOrderId.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.tb_exchangeOrderId.DefaultCellStyle = dataGridViewCellStyle13;
            this.tb_exchangeOrderId.FillWeight = 128.359F;
            this.tb_exchangeOrderId.HeaderText = "Exchange Order ID";
            this.tb_exchangeOrderId.Name = "tb_exchangeOrderId";
            this.tb_exchangeOrderId.ReadOnly = true;
            this.tb_exchangeOrderId.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.tb_exchangeOrderId.Width = 118;
            // 
            // TradeBook
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gboxTrades);
            this.Controls.Add(this.footerPanel);
            this.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "TradeBook";
            this.Size = new System.Drawing.Size(1268, 670);
            this.Load += new System.EventHandler(this.ctlTradeBook_Load);
            this.footerPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBuyVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSellQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvgBuyVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtAvgSellVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetQty)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNetVal)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gboxTrades)).EndInit();
            this.gboxTrades.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tradeBookDataGrid)).EndInit();
            this.ResumeLayout(false);

        }

        private Nevron.UI.WinForm.Controls.NUIPanel footerPanel;
        public GALNOTIA.ExpandableDataGridView.TreeGridView tradeBookDataGrid;
        internal Nevron.UI.WinForm.Controls.NButton btnRefresh;
        private Nevron.UI.WinForm.Controls.NGroupBoxEx gboxTrades;
        private Nevron.UI.WinForm.Controls.NContextMenu tradeBookCMS;
        private Nevron.UI.WinForm.Controls.NCommand chooseColumnsToolStripMenuItem;
        private Nevron.UI.WinForm.Controls.NStatusBar tradeBookNStatusBar;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtBuyQty;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtBuyVal;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtSellVal;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtSellQty;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtAvgBuyVal;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtAvgSellVal;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtNetQty;
        private Nevron.UI.WinForm.Controls.NStatusBarPanel txtNetVal;
        private Nevron.UI.WinForm.Controls.NContextMenu TradeBookCtms;
        private Nevron.UI.WinForm.Controls.NCommand writeToExceToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_exchange;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_trdSymbol;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_instruToken;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_txnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_productType;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_tradedQty;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_trdPrice;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_updateTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_trdId;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_omsOrderId;
        private System.Windows.Forms.DataGridViewTextBoxColumn tb_exchangeOrderId;
    }
}
