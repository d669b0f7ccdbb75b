namespace GALNOTIA.Forms
{
    partial class frmRiskDiscPopUp
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor initialization
        /// </summary>
        public frmRiskDiscPopUp(frmMain main)
        {
            this.InitializeComponent();
            this.Owner = main;

            lblAlert.Hide();
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRiskDiscPopUp));
            this.txtBxHead = new System.Windows.Forms.TextBox();
            this.txtBxContent = new System.Windows.Forms.RichTextBox();
            this.btnProceed = new System.Windows.Forms.Button();
            this.lblSource = new System.Windows.Forms.LinkLabel();
            this.chkBxConfirm = new System.Windows.Forms.CheckBox();
            this.lblAlert = new System.Windows.Forms.Label();
            this.txtboxLink = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // txtBxHead
            // 
            this.txtBxHead.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtBxHead.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBxHead.Font = new System.Drawing.Font("Open Sans", 10.8F, System.Drawing.FontStyle.Bold);
            this.txtBxHead.Location = new System.Drawing.Point(185, 12);
            this.txtBxHead.Name = "txtBxHead";
            this.txtBxHead.ReadOnly = true;
            this.txtBxHead.Size = new System.Drawing.Size(341, 25);
            this.txtBxHead.TabIndex = 1;
            this.txtBxHead.Text = "RISK DISCLOSURES ON DERIVATIVES";
            // 
            // txtBxContent
            // 
            this.txtBxContent.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtBxContent.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtBxContent.Font = new System.Drawing.Font("Open Sans", 10.15F);
            this.txtBxContent.Location = new System.Drawing.Point(30, 85);
            this.txtBxContent.Name = "txtBxContent";
            this.txtBxContent.ReadOnly = true;
            this.txtBxContent.Size = new System.Drawing.Size(678, 385);
            this.txtBxContent.TabIndex = 2;
            this.txtBxContent.Text = resources.GetString("txtBxContent.Text");
            // 
            // btnProceed
            // 
            this.btnProceed.BackColor = System.Drawing.SystemColors.HotTrack;
            this.btnProceed.Font = new System.Drawing.Font("Open Sans", 10.8F, System.Drawing.FontStyle.Bold);
            this.btnProceed.ForeColor = System.Drawing.Color.White;
            this.btnProceed.Location = new System.Drawing.Point(286, 687);
            this.btnProceed.Name = "btnProceed";
            this.btnProceed.Size = new System.Drawing.Size(177, 40);
            this.btnProceed.TabIndex = 3;
            this.btnProceed.Text = "YES, PROCEED";
            this.btnProceed.UseVisualStyleBackColor = false;
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Font = new System.Drawing.Font("Open Sans", 10.2F, System.Drawing.FontStyle.Bold);
            this.lblSource.Location = new System.Drawing.Point(26, 490);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(68, 23);
            this.lblSource.TabIndex = 4;
            this.lblSource.TabStop = true;
            this.lblSource.Text = "Source";
            this.lblSource.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblSource_LinkClicked);
            // 
            // chkBxConfirm
            // 
            this.chkBxConfirm.AutoSize = true;
            this.chkBxConfirm.BackColor = System.Drawing.Color.Transparent;
            this.chkBxConfirm.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Bold);
            this.chkBxConfirm.ForeColor = System.Drawing.SystemColors.ControlText;
            this.chkBxConfirm.Location = new System.Drawing.Point(19, 608);
            this.chkBxConfirm.Name = "chkBxConfirm";
            this.chkBxConfirm.Size = new System.Drawing.Size(694, 24);
            this.chkBxConfirm.TabIndex = 5;
            this.chkBxConfirm.Text = "I have read and understood the above-stated Risk Disclosure and acknowledge the s" +
    "ame";
            this.chkBxConfirm.UseVisualStyleBackColor = false;
            this.chkBxConfirm.CheckedChanged += new System.EventHandler(this.chkBxConfirm_CheckedChanged);
            // 
            // lblAlert
            // 
            this.lblAlert.AutoSize = true;
            this.lblAlert.Font = new System.Drawing.Font("Open Sans", 7.2F);
            this.lblAlert.ForeColor = System.Drawing.Color.Red;
            this.lblAlert.Location = new System.Drawing.Point(39, 628);
            this.lblAlert.Name = "lblAlert";
            this.lblAlert.Size = new System.Drawing.Size(189, 17);
            this.lblAlert.TabIndex = 6;
            this.lblAlert.Text = "Please check this box to proceed";
            // 
            // txtboxLink
            // 
            this.txtboxLink.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtboxLink.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtboxLink.ForeColor = System.Drawing.Color.MediumBlue;
            this.txtboxLink.Location = new System.Drawing.Point(30, 516);
            this.txtboxLink.Name = "txtboxLink";
            this.txtboxLink.ReadOnly = true;
            this.txtboxLink.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.txtboxLink.Size = new System.Drawing.Size(678, 38);
            this.txtboxLink.TabIndex = 8;
            this.txtboxLink.Text = "https://www.sebi.gov.in/reports-and-statistics/research/jan-2023/study-analysis-o" +
    "f-profit-and-loss-of-individual-traders-dealing-in-equity-fando-segment_67525.h" +
    "tml";
            this.txtboxLink.Click += new System.EventHandler(this.txtboxLink_Click);
            // 
            // frmRiskDiscPopUp
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(765, 739);
            this.Controls.Add(this.txtboxLink);
            this.Controls.Add(this.lblAlert);
            this.Controls.Add(this.chkBxConfirm);
            this.Controls.Add(this.lblSource);
            this.Controls.Add(this.btnProceed);
            this.Controls.Add(this.txtBxContent);
            this.Controls.Add(this.txtBxHead);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRiskDiscPopUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmRiskDiscPopUp";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRisk_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox txtBxHead;
        private System.Windows.Forms.RichTextBox txtBxContent;
        private System.Windows.Forms.Button btnProceed;
        private System.Windows.Forms.LinkLabel lblSource;
        private System.Windows.Forms.CheckBox chkBxConfirm;
        private System.Windows.Forms.Label lblAlert;
        private System.Windows.Forms.RichTextBox txtboxLink;
    }
}
