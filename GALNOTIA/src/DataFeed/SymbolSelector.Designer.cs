using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using Nevron.UI.WinForm.Controls;

// ReSharper disable once CheckNamespace
namespace GALNOTIA.DataFeed
{
    public class SymbolSelector : NForm
    {
        private readonly Dictionary<string, Dictionary<string, Contract>> _contractDictionary;
        private readonly Dictionary<string, bool> _initiaizedExchanges = new Dictionary<string, bool>();
        private static SymbolSelector _instance;
        public Contract Contract;
        public string Exchange;
        private ComboBox nse_foCb;
        private ComboBox nse_cmCb;
        private ComboBox exchangeCb;
        private ComboBox cde_foCb;
        private Button okButton;
        private ComboBox mcx_foCb;
        private ComboBox bse_cmCb;
        private ComboBox bse_foCb;

        private SymbolSelector(Dictionary<string, Dictionary<string, Contract>> contractDictionary)
        {
            _contractDictionary = contractDictionary;
            InitializeComponent();
            KeyPreview = true;
            KeyDown += SymbolSelector_KeyDown;
            VisibleChanged += SymbolSelector_VisibleChanged;
        }

        private void SymbolSelector_VisibleChanged(object sender, EventArgs e)
        {
            exchangeCb.Focus();
        }

        protected override void Dispose(bool disposing)
        {
            Hide();
            DialogResult = DialogResult.Cancel;
        }

        private void SymbolSelector_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) { Close(); }
            if (e.KeyCode == Keys.Return) { okButton.PerformClick(); }
        }

        private void SymbolSelector_Load(object sender, EventArgs e)
        {
            exchangeCb.SelectedIndexChanged += exchangeCb_SelectedIndexChanged;
            Size = new Size(exchangeCb.Size.Width + nse_cmCb.Size.Width + okButton.Size.Width + 20, 0);
        }

        private void exchangeCb_SelectedIndexChanged(object sender, EventArgs e)
        {
            nse_cmCb.Visible = false;
            nse_foCb.Visible = false;
            cde_foCb.Visible = false;
            mcx_foCb.Visible = false;
            bse_cmCb.Visible = false;
            bse_foCb.Visible = false;
            if (exchangeCb.SelectedIndex == -1) { return; }

            if (exchangeCb.Text == "nse_cm") { nse_cmCb.Visible = true; }
            if (exchangeCb.Text == "nse_fo") { nse_foCb.Visible = true; }
            if (exchangeCb.Text == "cde_fo") { cde_foCb.Visible = true; }
            if (exchangeCb.Text == "mcx_fo") { mcx_foCb.Visible = true; }
            if (exchangeCb.Text == "bse_cm") { bse_cmCb.Visible = true; }
            if (exchangeCb.Text == "bse_fo") { bse_foCb.Visible = true; }

            if (_initiaizedExchanges[exchangeCb.Text.Trim()]) { return; }
            _initiaizedExchanges[exchangeCb.Text.Trim()] = true;
            var symbol = new object[1000000];
            var count = 0;

            foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()])
            {
                symbol[count] = pair.Value.StrTrdSymbol;
                count++;
            }

            Array.Resize(ref symbol, count);

            switch (exchangeCb.Text)
            {
                case "nse_cm":
                    nse_cmCb.Items.AddRange(symbol);
                    break;
                case "nse_fo":
                    nse_foCb.Items.AddRange(symbol);
                    break;
                case "cde_fo":
                    cde_foCb.Items.AddRange(symbol);
                    break;
                case "mcx_fo":
                    mcx_foCb.Items.AddRange(symbol);
                    break;
                case "bse_cm":
                    bse_cmCb.Items.AddRange(symbol);
                    break;
                case "bse_fo":
                    bse_foCb.Items.AddRange(symbol);
                    break;
            }
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            switch (exchangeCb.Text)
            {
                case "nse_cm":
                    foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()].Where(pair => nse_cmCb.Text.Trim() == pair.Value.StrTrdSymbol))
                    {
                        Exchange = "nse_cm";
                        Contract = pair.Value;
                        return;
                    }
                    break;
                case "nse_fo":
                    foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()].Where(pair => nse_foCb.Text.Trim() == pair.Value.StrTrdSymbol))
                    {
                        Exchange = "nse_fo";
                        Contract = pair.Value;
                        return;
                    }
                    break;
                case "cde_fo":
                    foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()].Where(pair => cde_foCb.Text.Trim() == pair.Value.StrTrdSymbol))
                    {
                        Exchange = "cde_fo";
                        Contract = pair.Value;
                        return;
                    }
                    break;
                case "mcx_fo":
                    foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()].Where(pair => mcx_foCb.Text.Trim() == pair.Value.StrTrdSymbol))
                    {
                        Exchange = "mcx_fo";
                        Contract = pair.Value;
                        return;
                    }
                    break;
                case "bse_cm":
                    foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()].Where(pair => bse_cmCb.Text.Trim() == pair.Value.StrTrdSymbol))
                    {
                        Exchange = "bse_cm";
                        Contract = pair.Value;
                        return;
                    }
                    break;
                case "bse_fo":
                    foreach (var pair in _contractDictionary[exchangeCb.Text.Trim()].Where(pair => bse_foCb.Text.Trim() == pair.Value.StrTrdSymbol))
                    {
                        Exchange = "bse_fo";
                        Contract = pair.Value;
                        return;
                    }
                    break;
            }
            DialogResult = DialogResult.None;
        }

        /// <summary>
        /// Singleton.
        /// This will return the singleton instance of the Symbol Selector Window, as it does not make sense to create multiple windows.
        /// </summary>
        public static SymbolSelector Instance(Dictionary<string, Dictionary<string, Contract>> contractDictionary)
        {
            return _instance ?? (_instance = new SymbolSelector(contractDictionary));
        }

        public void PopulateExchanges(string zfvExchange)
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(() => { PopulateExchanges(zfvExchange); })); return; }
            exchangeCb.Items.Add(zfvExchange);
            _initiaizedExchanges.Add(zfvExchange, false);
        }

        #region Old Code Generated by Visual Studio

        private void InitializeComponent()
        {
            nse_foCb = new System.Windows.Forms.ComboBox();
            nse_cmCb = new System.Windows.Forms.ComboBox();
            exchangeCb = new System.Windows.Forms.ComboBox();
            cde_foCb = new System.Windows.Forms.ComboBox();
            okButton = new System.Windows.Forms.Button();
            mcx_foCb = new System.Windows.Forms.ComboBox();
            bse_cmCb = new System.Windows.Forms.ComboBox();
            bse_foCb = new System.Windows.Forms.ComboBox();
            SuspendLayout();
            // 
            // nse_foCb
            // 
            nse_foCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            nse_foCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            nse_foCb.BackColor = System.Drawing.Color.White;
            nse_foCb.Dock = System.Windows.Forms.DockStyle.Left;
            nse_foCb.ForeColor = System.Drawing.Color.Black;
            nse_foCb.FormattingEnabled = true;
            nse_foCb.Location = new System.Drawing.Point(283, 3);
            nse_foCb.Name = "nse_foCb";
            nse_foCb.Size = new System.Drawing.Size(200, 22);
            nse_foCb.Sorted = true;
            nse_foCb.TabIndex = 3;
            nse_foCb.Visible = false;
            // 
            // nse_cmCb
            // 
            nse_cmCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            nse_cmCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            nse_cmCb.BackColor = System.Drawing.Color.White;
            nse_cmCb.Dock = System.Windows.Forms.DockStyle.Left;
            nse_cmCb.ForeColor = System.Drawing.Color.Black;
            nse_cmCb.FormattingEnabled = true;
            nse_cmCb.Location = new System.Drawing.Point(83, 3);
            nse_cmCb.Name = "nse_cmCb";
            nse_cmCb.Size = new System.Drawing.Size(200, 22);
            nse_cmCb.Sorted = true;
            nse_cmCb.TabIndex = 2;
            // 
            // exchangeCb
            // 
            exchangeCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            exchangeCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            exchangeCb.BackColor = System.Drawing.Color.White;
            exchangeCb.Dock = System.Windows.Forms.DockStyle.Left;
            exchangeCb.ForeColor = System.Drawing.Color.Black;
            exchangeCb.FormattingEnabled = true;
            exchangeCb.Location = new System.Drawing.Point(3, 3);
            exchangeCb.Name = "exchangeCb";
            exchangeCb.Size = new System.Drawing.Size(80, 22);
            exchangeCb.TabIndex = 1;
            // 
            // cde_foCb
            // 
            cde_foCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            cde_foCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            cde_foCb.BackColor = System.Drawing.Color.White;
            cde_foCb.Dock = System.Windows.Forms.DockStyle.Left;
            cde_foCb.ForeColor = System.Drawing.Color.Black;
            cde_foCb.FormattingEnabled = true;
            cde_foCb.Location = new System.Drawing.Point(483, 3);
            cde_foCb.Name = "cde_foCb";
            cde_foCb.Size = new System.Drawing.Size(200, 22);
            cde_foCb.Sorted = true;
            cde_foCb.TabIndex = 3;
            cde_foCb.Visible = false;
            // 
            // okButton
            // 
            okButton.Cursor = System.Windows.Forms.Cursors.Hand;
            okButton.Dock = System.Windows.Forms.DockStyle.Left;
            okButton.Location = new System.Drawing.Point(1283, 3);
            okButton.Name = "okButton";
            okButton.Size = new System.Drawing.Size(105, 22);
            okButton.TabIndex = 8;
            okButton.Text = "OK";
            okButton.UseVisualStyleBackColor = true;
            okButton.Click += okButton_Click;
            // 
            // mcx_foCb
            // 
            mcx_foCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            mcx_foCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            mcx_foCb.BackColor = System.Drawing.Color.White;
            mcx_foCb.Dock = System.Windows.Forms.DockStyle.Left;
            mcx_foCb.ForeColor = System.Drawing.Color.Black;
            mcx_foCb.FormattingEnabled = true;
            mcx_foCb.Location = new System.Drawing.Point(683, 3);
            mcx_foCb.Name = "mcx_foCb";
            mcx_foCb.Size = new System.Drawing.Size(200, 22);
            mcx_foCb.Sorted = true;
            mcx_foCb.TabIndex = 5;
            mcx_foCb.Visible = false;
            // 
            // bse_cmCb
            // 
            bse_cmCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            bse_cmCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            bse_cmCb.BackColor = System.Drawing.Color.White;
            bse_cmCb.Dock = System.Windows.Forms.DockStyle.Left;
            bse_cmCb.ForeColor = System.Drawing.Color.Black;
            bse_cmCb.FormattingEnabled = true;
            bse_cmCb.Location = new System.Drawing.Point(883, 3);
            bse_cmCb.Name = "bse_cmCb";
            bse_cmCb.Size = new System.Drawing.Size(200, 22);
            bse_cmCb.Sorted = true;
            bse_cmCb.TabIndex = 6;
            bse_cmCb.Visible = false;
            // 
            // bse_foCb
            // 
            bse_foCb.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            bse_foCb.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            bse_foCb.BackColor = System.Drawing.Color.White;
            bse_foCb.Dock = System.Windows.Forms.DockStyle.Left;
            bse_foCb.ForeColor = System.Drawing.Color.Black;
            bse_foCb.FormattingEnabled = true;
            bse_foCb.Location = new System.Drawing.Point(1083, 3);
            bse_foCb.Name = "bse_foCb";
            bse_foCb.Size = new System.Drawing.Size(200, 22);
            bse_foCb.Sorted = true;
            bse_foCb.TabIndex = 7;
            bse_foCb.Visible = false;
            // 
            // SymbolSelector
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            BackColor = System.Drawing.Color.White;
            ClientSize = new System.Drawing.Size(1426, 28);
            Controls.Add(okButton);
            Controls.Add(bse_foCb);
            Controls.Add(bse_cmCb);
            Controls.Add(mcx_foCb);
            Controls.Add(cde_foCb);
            Controls.Add(nse_foCb);
            Controls.Add(nse_cmCb);
            Controls.Add(exchangeCb);
            Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(1453, 76);
            MinimizeBox = false;
            MinimumSize = new System.Drawing.Size(200, 62);
            Name = "SymbolSelector";
            Padding = new System.Windows.Forms.Padding(3);
            ShowIcon = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Choose Symbol";
            Load += SymbolSelector_Load;
            ResumeLayout(false);
        }

        #endregion
    }
}
