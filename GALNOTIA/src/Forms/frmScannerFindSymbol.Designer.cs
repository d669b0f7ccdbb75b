namespace GALNOTIA.Forms
{
    partial class frmScannerFindSymbol
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.nBtnOk = new Nevron.UI.WinForm.Controls.NButton();
            this.nBtnCancel = new Nevron.UI.WinForm.Controls.NButton();
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
            this.cboMWScrips = new System.Windows.Forms.ComboBox();
            this.rboMWScrips = new System.Windows.Forms.RadioButton();
            this.RemoveAllBtn = new Nevron.UI.WinForm.Controls.NButton();
            this.cboDefaultSymbolWorkSpace = new System.Windows.Forms.ComboBox();
            this.rboDefaultScrips = new System.Windows.Forms.RadioButton();
            this.rboChoiceScrip = new System.Windows.Forms.RadioButton();
            this.RemoveBtn = new Nevron.UI.WinForm.Controls.NButton();
            this.SymbolLabel = new System.Windows.Forms.Label();
            this.cboAddedSymbol = new System.Windows.Forms.ComboBox();
            this.symPanel = new System.Windows.Forms.Panel();
            this.cboExpiry = new System.Windows.Forms.ComboBox();
            this.cboNormOrSpread = new System.Windows.Forms.ComboBox();
            this.cboTrdSymbol = new System.Windows.Forms.ComboBox();
            this.cboStrike = new System.Windows.Forms.ComboBox();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.cboSymbol = new System.Windows.Forms.ComboBox();
            this.cboInstName = new System.Windows.Forms.ComboBox();
            this.cboExng = new System.Windows.Forms.ComboBox();
            this.AddBtn = new Nevron.UI.WinForm.Controls.NButton();
            this.nuiPanel1.SuspendLayout();
            this.symPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // nBtnOk
            // 
            this.nBtnOk.Location = new System.Drawing.Point(614, 165);
            this.nBtnOk.Name = "nBtnOk";
            this.nBtnOk.Size = new System.Drawing.Size(75, 27);
            this.nBtnOk.TabIndex = 71;
            this.nBtnOk.Text = "OK";
            this.nBtnOk.UseVisualStyleBackColor = false;
            this.nBtnOk.Click += new System.EventHandler(this.nBtnOk_Click);
            // 
            // nBtnCancel
            // 
            this.nBtnCancel.Location = new System.Drawing.Point(713, 165);
            this.nBtnCancel.Name = "nBtnCancel";
            this.nBtnCancel.Size = new System.Drawing.Size(75, 27);
            this.nBtnCancel.TabIndex = 72;
            this.nBtnCancel.Text = "Cancel";
            this.nBtnCancel.UseVisualStyleBackColor = false;
            this.nBtnCancel.Click += new System.EventHandler(this.nBtnCancel_Click);
            // 
            // nuiPanel1
            // 
            this.nuiPanel1.Controls.Add(this.cboMWScrips);
            this.nuiPanel1.Controls.Add(this.rboMWScrips);
            this.nuiPanel1.Controls.Add(this.RemoveAllBtn);
            this.nuiPanel1.Controls.Add(this.cboDefaultSymbolWorkSpace);
            this.nuiPanel1.Controls.Add(this.rboDefaultScrips);
            this.nuiPanel1.Controls.Add(this.rboChoiceScrip);
            this.nuiPanel1.Controls.Add(this.RemoveBtn);
            this.nuiPanel1.Controls.Add(this.SymbolLabel);
            this.nuiPanel1.Controls.Add(this.cboAddedSymbol);
            this.nuiPanel1.Controls.Add(this.symPanel);
            this.nuiPanel1.Controls.Add(this.AddBtn);
            this.nuiPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.nuiPanel1.Location = new System.Drawing.Point(0, 0);
            this.nuiPanel1.Name = "nuiPanel1";
            this.nuiPanel1.Size = new System.Drawing.Size(798, 141);
            this.nuiPanel1.TabIndex = 52;
            this.nuiPanel1.Text = "nuiPanel1";
            // 
            // cboMWScrips
            // 
            this.cboMWScrips.FormattingEnabled = true;
            this.cboMWScrips.Location = new System.Drawing.Point(601, 11);
            this.cboMWScrips.Name = "cboMWScrips";
            this.cboMWScrips.Size = new System.Drawing.Size(183, 23);
            this.cboMWScrips.TabIndex = 65;
            this.cboMWScrips.Visible = false;
            // 
            // rboMWScrips
            // 
            this.rboMWScrips.AutoSize = true;
            this.rboMWScrips.Location = new System.Drawing.Point(270, 11);
            this.rboMWScrips.Name = "rboMWScrips";
            this.rboMWScrips.Size = new System.Drawing.Size(116, 19);
            this.rboMWScrips.TabIndex = 54;
            this.rboMWScrips.Text = "Add MW Symbols";
            this.rboMWScrips.UseVisualStyleBackColor = true;
            this.rboMWScrips.CheckedChanged += new System.EventHandler(this.rboMWScrips_CheckedChanged);
            // 
            // RemoveAllBtn
            // 
            this.RemoveAllBtn.Location = new System.Drawing.Point(713, 99);
            this.RemoveAllBtn.Name = "RemoveAllBtn";
            this.RemoveAllBtn.Size = new System.Drawing.Size(75, 27);
            this.RemoveAllBtn.TabIndex = 70;
            this.RemoveAllBtn.Text = "Remove All";
            this.RemoveAllBtn.UseVisualStyleBackColor = false;
            this.RemoveAllBtn.Click += new System.EventHandler(this.RemoveAllBtn_Click);
            // 
            // cboDefaultSymbolWorkSpace
            // 
            this.cboDefaultSymbolWorkSpace.FormattingEnabled = true;
            this.cboDefaultSymbolWorkSpace.Items.AddRange(new object[] {
            "Nifty 50",
            "Nifty Auto",
            "Nifty Bank",
            "Nifty Commodities",
            "Nifty Consumption",
            "Nifty Energy",
            "Nifty FMCG",
            "Nifty Infra",
            "Nifty IT",
            "Nifty Media",
            "Nifty Metal",
            "Nifty MNC",
            "Nifty MidCap 50",
            "Nifty Next 50",
            "Nifty Pharma",
            "Nifty PSE",
            "Nifty PSU Bank",
            "Nifty Realty",
            "Nifty ServSector",
            "BSE Auto",
            "BSE FMC",
            "BSE IT",
            "BSE Metal",
            "BSE Power",
            "BSE Realty"});
            this.cboDefaultSymbolWorkSpace.Location = new System.Drawing.Point(359, 10);
            this.cboDefaultSymbolWorkSpace.Name = "cboDefaultSymbolWorkSpace";
            this.cboDefaultSymbolWorkSpace.Size = new System.Drawing.Size(183, 23);
            this.cboDefaultSymbolWorkSpace.TabIndex = 66;
            this.cboDefaultSymbolWorkSpace.Visible = false;
            // 
            // rboDefaultScrips
            // 
            this.rboDefaultScrips.AutoSize = true;
            this.rboDefaultScrips.Location = new System.Drawing.Point(500, 11);
            this.rboDefaultScrips.Name = "rboDefaultScrips";
            this.rboDefaultScrips.Size = new System.Drawing.Size(110, 19);
            this.rboDefaultScrips.TabIndex = 55;
            this.rboDefaultScrips.Text = "Default Symbols";
            this.rboDefaultScrips.UseVisualStyleBackColor = true;
            this.rboDefaultScrips.CheckedChanged += new System.EventHandler(this.rboDefaultScrips_CheckedChanged);
            // 
            // rboChoiceScrip
            // 
            this.rboChoiceScrip.AutoSize = true;
            this.rboChoiceScrip.Checked = true;
            this.rboChoiceScrip.Location = new System.Drawing.Point(9, 11);
            this.rboChoiceScrip.Name = "rboChoiceScrip";
            this.rboChoiceScrip.Size = new System.Drawing.Size(151, 19);
            this.rboChoiceScrip.TabIndex = 53;
            this.rboChoiceScrip.TabStop = true;
            this.rboChoiceScrip.Text = "Add Symbols to Scanner";
            this.rboChoiceScrip.UseVisualStyleBackColor = true;
            this.rboChoiceScrip.CheckedChanged += new System.EventHandler(this.rboChoiceScrip_CheckedChanged);
            // 
            // RemoveBtn
            // 
            this.RemoveBtn.Location = new System.Drawing.Point(500, 99);
            this.RemoveBtn.Name = "RemoveBtn";
            this.RemoveBtn.Size = new System.Drawing.Size(75, 27);
            this.RemoveBtn.TabIndex = 69;
            this.RemoveBtn.Text = "Remove";
            this.RemoveBtn.UseVisualStyleBackColor = false;
            this.RemoveBtn.Click += new System.EventHandler(this.RemoveBtn_Click);
            // 
            // SymbolLabel
            // 
            this.SymbolLabel.AutoSize = true;
            this.SymbolLabel.BackColor = System.Drawing.Color.Transparent;
            this.SymbolLabel.Location = new System.Drawing.Point(10, 78);
            this.SymbolLabel.Name = "SymbolLabel";
            this.SymbolLabel.Size = new System.Drawing.Size(83, 15);
            this.SymbolLabel.TabIndex = 75;
            this.SymbolLabel.Text = "Added Symbol";
            // 
            // cboAddedSymbol
            // 
            this.cboAddedSymbol.FormattingEnabled = true;
            this.cboAddedSymbol.Location = new System.Drawing.Point(10, 102);
            this.cboAddedSymbol.Name = "cboAddedSymbol";
            this.cboAddedSymbol.Size = new System.Drawing.Size(183, 23);
            this.cboAddedSymbol.TabIndex = 68;
            // 
            // symPanel
            // 
            this.symPanel.Controls.Add(this.cboExpiry);
            this.symPanel.Controls.Add(this.cboNormOrSpread);
            this.symPanel.Controls.Add(this.cboTrdSymbol);
            this.symPanel.Controls.Add(this.cboStrike);
            this.symPanel.Controls.Add(this.cboType);
            this.symPanel.Controls.Add(this.cboSymbol);
            this.symPanel.Controls.Add(this.cboInstName);
            this.symPanel.Controls.Add(this.cboExng);
            this.symPanel.Location = new System.Drawing.Point(9, 42);
            this.symPanel.Name = "symPanel";
            this.symPanel.Size = new System.Drawing.Size(697, 25);
            this.symPanel.TabIndex = 56;
            // 
            // cboExpiry
            // 
            this.cboExpiry.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExpiry.Location = new System.Drawing.Point(304, 0);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(90, 25);
            this.cboExpiry.TabIndex = 61;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            this.cboExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboNormOrSpread
            // 
            this.cboNormOrSpread.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboNormOrSpread.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboNormOrSpread.Location = new System.Drawing.Point(50, 0);
            this.cboNormOrSpread.Name = "cboNormOrSpread";
            this.cboNormOrSpread.Size = new System.Drawing.Size(75, 25);
            this.cboNormOrSpread.Sorted = true;
            this.cboNormOrSpread.TabIndex = 58;
            this.cboNormOrSpread.SelectedIndexChanged += new System.EventHandler(this.cboNormOrSpread_SelectedIndexChanged);
            this.cboNormOrSpread.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboTrdSymbol
            // 
            this.cboTrdSymbol.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboTrdSymbol.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTrdSymbol.Location = new System.Drawing.Point(510, 0);
            this.cboTrdSymbol.Name = "cboTrdSymbol";
            this.cboTrdSymbol.Size = new System.Drawing.Size(187, 25);
            this.cboTrdSymbol.TabIndex = 64;
            this.cboTrdSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboStrike
            // 
            this.cboStrike.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboStrike.Location = new System.Drawing.Point(439, 0);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(70, 25);
            this.cboStrike.TabIndex = 63;
            this.cboStrike.SelectedIndexChanged += new System.EventHandler(this.cboStrike_SelectedIndexChanged);
            this.cboStrike.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboType
            // 
            this.cboType.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboType.Items.AddRange(new object[] {
            "CE",
            "PE"});
            this.cboType.Location = new System.Drawing.Point(394, 0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(45, 25);
            this.cboType.TabIndex = 62;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            this.cboType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboSymbol
            // 
            this.cboSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSymbol.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboSymbol.Location = new System.Drawing.Point(200, 0);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(105, 25);
            this.cboSymbol.TabIndex = 60;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbol_SelectedIndexChanged);
            this.cboSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboInstName
            // 
            this.cboInstName.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboInstName.Location = new System.Drawing.Point(125, 0);
            this.cboInstName.Name = "cboInstName";
            this.cboInstName.Size = new System.Drawing.Size(75, 25);
            this.cboInstName.TabIndex = 59;
            this.cboInstName.SelectedIndexChanged += new System.EventHandler(this.cboInstName_SelectedIndexChanged);
            this.cboInstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboExng
            // 
            this.cboExng.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboExng.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboExng.Location = new System.Drawing.Point(0, 0);
            this.cboExng.Name = "cboExng";
            this.cboExng.Size = new System.Drawing.Size(50, 25);
            this.cboExng.TabIndex = 57;
            this.cboExng.SelectedIndexChanged += new System.EventHandler(this.cboExng_SelectedIndexChanged);
            this.cboExng.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(713, 41);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(75, 27);
            this.AddBtn.TabIndex = 67;
            this.AddBtn.Text = "Add";
            this.AddBtn.UseVisualStyleBackColor = false;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // frmScannerFindSymbol
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(798, 197);
            this.Controls.Add(this.nuiPanel1);
            this.Controls.Add(this.nBtnCancel);
            this.Controls.Add(this.nBtnOk);
            this.Font = new System.Drawing.Font("Open Sans", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(814, 236);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(814, 236);
            this.Name = "frmScannerFindSymbol";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Add Symbol";
            this.Load += new System.EventHandler(this.frmScannerFindSymbol_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmScannerFindSymbol_KeyDown);
            this.nuiPanel1.ResumeLayout(false);
            this.nuiPanel1.PerformLayout();
            this.symPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private Nevron.UI.WinForm.Controls.NButton nBtnOk;
        private Nevron.UI.WinForm.Controls.NButton nBtnCancel;
        private Nevron.UI.WinForm.Controls.NUIPanel nuiPanel1;
        private Nevron.UI.WinForm.Controls.NButton RemoveBtn;
        private System.Windows.Forms.Label SymbolLabel;
        internal System.Windows.Forms.ComboBox cboAddedSymbol;
        private System.Windows.Forms.Panel symPanel;
        private System.Windows.Forms.ComboBox cboNormOrSpread;
        private System.Windows.Forms.ComboBox cboTrdSymbol;
        private System.Windows.Forms.ComboBox cboStrike;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboSymbol;
        private System.Windows.Forms.ComboBox cboInstName;
        private System.Windows.Forms.ComboBox cboExng;
        private Nevron.UI.WinForm.Controls.NButton AddBtn;
        private System.Windows.Forms.ComboBox cboExpiry;
        private System.Windows.Forms.RadioButton rboDefaultScrips;
        private System.Windows.Forms.RadioButton rboChoiceScrip;
        private System.Windows.Forms.ComboBox cboDefaultSymbolWorkSpace;
        private Nevron.UI.WinForm.Controls.NButton RemoveAllBtn;
        private System.Windows.Forms.ComboBox cboMWScrips;
        private System.Windows.Forms.RadioButton rboMWScrips;
    }
}
