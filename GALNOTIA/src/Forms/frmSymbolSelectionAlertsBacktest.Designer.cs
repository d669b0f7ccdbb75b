namespace GALNOTIA.Forms
{
    partial class frmSymbolSelectionAlertsBacktest
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.nuiPanel1 = new Nevron.UI.WinForm.Controls.NUIPanel();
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
            // nuiPanel1
            // 
            this.nuiPanel1.Controls.Add(this.symPanel);
            this.nuiPanel1.Controls.Add(this.AddBtn);
            this.nuiPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.nuiPanel1.Location = new System.Drawing.Point(0, 0);
            this.nuiPanel1.Name = "nuiPanel1";
            this.nuiPanel1.Size = new System.Drawing.Size(799, 141);
            this.nuiPanel1.TabIndex = 54;
            this.nuiPanel1.Text = "nuiPanel1";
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
            this.symPanel.Location = new System.Drawing.Point(9, 21);
            this.symPanel.Name = "symPanel";
            this.symPanel.Size = new System.Drawing.Size(697, 25);
            this.symPanel.TabIndex = 73;
            // 
            // cboExpiry
            // 
            this.cboExpiry.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExpiry.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboExpiry.Location = new System.Drawing.Point(304, 0);
            this.cboExpiry.Name = "cboExpiry";
            this.cboExpiry.Size = new System.Drawing.Size(90, 25);
            this.cboExpiry.TabIndex = 59;
            this.cboExpiry.SelectedIndexChanged += new System.EventHandler(this.cboExpiry_SelectedIndexChanged);
            this.cboExpiry.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboNormOrSpread
            // 
            this.cboNormOrSpread.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboNormOrSpread.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboNormOrSpread.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboNormOrSpread.Location = new System.Drawing.Point(50, 0);
            this.cboNormOrSpread.Name = "cboNormOrSpread";
            this.cboNormOrSpread.Size = new System.Drawing.Size(75, 25);
            this.cboNormOrSpread.Sorted = true;
            this.cboNormOrSpread.TabIndex = 52;
            this.cboNormOrSpread.SelectedIndexChanged += new System.EventHandler(this.cboNormOrSpread_SelectedIndexChanged);
            this.cboNormOrSpread.TextChanged += new System.EventHandler(this.cboNormOrSpread_TextChanged);
            this.cboNormOrSpread.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboTrdSymbol
            // 
            this.cboTrdSymbol.Dock = System.Windows.Forms.DockStyle.Right;
            this.cboTrdSymbol.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboTrdSymbol.Location = new System.Drawing.Point(510, 0);
            this.cboTrdSymbol.Name = "cboTrdSymbol";
            this.cboTrdSymbol.Size = new System.Drawing.Size(187, 25);
            this.cboTrdSymbol.TabIndex = 58;
            this.cboTrdSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboStrike
            // 
            this.cboStrike.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboStrike.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboStrike.Location = new System.Drawing.Point(439, 0);
            this.cboStrike.Name = "cboStrike";
            this.cboStrike.Size = new System.Drawing.Size(70, 25);
            this.cboStrike.TabIndex = 56;
            this.cboStrike.SelectedIndexChanged += new System.EventHandler(this.cboStrike_SelectedIndexChanged);
            this.cboStrike.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboType
            // 
            this.cboType.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboType.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboType.Items.AddRange(new object[] {
            "CE",
            "PE"});
            this.cboType.Location = new System.Drawing.Point(394, 0);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(45, 25);
            this.cboType.TabIndex = 55;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            this.cboType.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboSymbol
            // 
            this.cboSymbol.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboSymbol.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboSymbol.Location = new System.Drawing.Point(200, 0);
            this.cboSymbol.Name = "cboSymbol";
            this.cboSymbol.Size = new System.Drawing.Size(105, 25);
            this.cboSymbol.TabIndex = 54;
            this.cboSymbol.SelectedIndexChanged += new System.EventHandler(this.cboSymbol_SelectedIndexChanged);
            this.cboSymbol.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboInstName
            // 
            this.cboInstName.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboInstName.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboInstName.Location = new System.Drawing.Point(125, 0);
            this.cboInstName.Name = "cboInstName";
            this.cboInstName.Size = new System.Drawing.Size(75, 25);
            this.cboInstName.TabIndex = 53;
            this.cboInstName.SelectedIndexChanged += new System.EventHandler(this.cboInstName_SelectedIndexChanged);
            this.cboInstName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // cboExng
            // 
            this.cboExng.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cboExng.Dock = System.Windows.Forms.DockStyle.Left;
            this.cboExng.Font = new System.Drawing.Font("Open Sans", 9F);
            this.cboExng.Location = new System.Drawing.Point(0, 0);
            this.cboExng.Name = "cboExng";
            this.cboExng.Size = new System.Drawing.Size(50, 25);
            this.cboExng.TabIndex = 51;
            this.cboExng.SelectedIndexChanged += new System.EventHandler(this.cboExng_SelectedIndexChanged);
            this.cboExng.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cboSymbol_KeyPress);
            // 
            // AddBtn
            // 
            this.AddBtn.Location = new System.Drawing.Point(712, 21);
            this.AddBtn.Name = "AddBtn";
            this.AddBtn.Size = new System.Drawing.Size(75, 25);
            this.AddBtn.TabIndex = 72;
            this.AddBtn.Text = "Add";
            this.AddBtn.UseVisualStyleBackColor = false;
            this.AddBtn.Click += new System.EventHandler(this.AddBtn_Click);
            // 
            // frmSymbolSelectionAlertsBacktest
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(799, 75);
            this.Controls.Add(this.nuiPanel1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(815, 114);
            this.MinimizeBox = false;
            this.Name = "frmSymbolSelectionAlertsBacktest";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select Symbol";
            this.nuiPanel1.ResumeLayout(false);
            this.symPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
