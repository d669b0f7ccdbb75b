namespace GALNOTIA.Forms
{
    partial class frmChargesorder
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            api.BrokerageReply -= Api_BrokerageReply;
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblallval = new System.Windows.Forms.Label();
            this.lblbrokerage = new System.Windows.Forms.Label();
            this.lblcttstt = new System.Windows.Forms.Label();
            this.lblothercharges = new System.Windows.Forms.Label();
            this.lblgst = new System.Windows.Forms.Label();
            this.lblstampcharges = new System.Windows.Forms.Label();
            this.lbltotalcharges = new System.Windows.Forms.Label();
            this.val_brokerage = new System.Windows.Forms.Label();
            this.val_cttstt = new System.Windows.Forms.Label();
            this.val_othercharges = new System.Windows.Forms.Label();
            this.val_gst = new System.Windows.Forms.Label();
            this.val_stampcharges = new System.Windows.Forms.Label();
            this.val_totalcharges = new System.Windows.Forms.Label();
            this.lbldesclaimer = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnClose = new Nevron.UI.WinForm.Controls.NButton();
            this.val_SEBI = new System.Windows.Forms.Label();
            this.lblSEBI = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblallval
            // 
            this.lblallval.AutoSize = true;
            this.lblallval.Font = new System.Drawing.Font("Open Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblallval.Location = new System.Drawing.Point(11, 456);
            this.lblallval.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblallval.Name = "lblallval";
            this.lblallval.Size = new System.Drawing.Size(153, 19);
            this.lblallval.TabIndex = 14;
            this.lblallval.Text = "*All Values are in INR";
            // 
            // lblbrokerage
            // 
            this.lblbrokerage.AutoSize = true;
            this.lblbrokerage.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblbrokerage.Location = new System.Drawing.Point(18, 24);
            this.lblbrokerage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblbrokerage.Name = "lblbrokerage";
            this.lblbrokerage.Size = new System.Drawing.Size(96, 24);
            this.lblbrokerage.TabIndex = 15;
            this.lblbrokerage.Text = "Brokerage";
            // 
            // lblcttstt
            // 
            this.lblcttstt.AutoSize = true;
            this.lblcttstt.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblcttstt.Location = new System.Drawing.Point(18, 74);
            this.lblcttstt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblcttstt.Name = "lblcttstt";
            this.lblcttstt.Size = new System.Drawing.Size(78, 24);
            this.lblcttstt.TabIndex = 16;
            this.lblcttstt.Text = "CTT/STT";
            // 
            // lblothercharges
            // 
            this.lblothercharges.AutoSize = true;
            this.lblothercharges.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblothercharges.Location = new System.Drawing.Point(18, 121);
            this.lblothercharges.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblothercharges.Name = "lblothercharges";
            this.lblothercharges.Size = new System.Drawing.Size(182, 24);
            this.lblothercharges.TabIndex = 17;
            this.lblothercharges.Text = "Transaction Charges";
            // 
            // lblgst
            // 
            this.lblgst.AutoSize = true;
            this.lblgst.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblgst.Location = new System.Drawing.Point(18, 167);
            this.lblgst.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblgst.Name = "lblgst";
            this.lblgst.Size = new System.Drawing.Size(43, 24);
            this.lblgst.TabIndex = 18;
            this.lblgst.Text = "GST";
            // 
            // lblstampcharges
            // 
            this.lblstampcharges.AutoSize = true;
            this.lblstampcharges.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblstampcharges.Location = new System.Drawing.Point(18, 261);
            this.lblstampcharges.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblstampcharges.Name = "lblstampcharges";
            this.lblstampcharges.Size = new System.Drawing.Size(137, 24);
            this.lblstampcharges.TabIndex = 19;
            this.lblstampcharges.Text = "Stamp Charges";
            // 
            // lbltotalcharges
            // 
            this.lbltotalcharges.AutoSize = true;
            this.lbltotalcharges.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbltotalcharges.Location = new System.Drawing.Point(18, 303);
            this.lbltotalcharges.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbltotalcharges.Name = "lbltotalcharges";
            this.lbltotalcharges.Size = new System.Drawing.Size(125, 24);
            this.lbltotalcharges.TabIndex = 20;
            this.lbltotalcharges.Text = "Total Charges";
            // 
            // val_brokerage
            // 
            this.val_brokerage.AutoSize = true;
            this.val_brokerage.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_brokerage.Location = new System.Drawing.Point(414, 24);
            this.val_brokerage.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_brokerage.Name = "val_brokerage";
            this.val_brokerage.Size = new System.Drawing.Size(0, 24);
            this.val_brokerage.TabIndex = 21;
            // 
            // val_cttstt
            // 
            this.val_cttstt.AutoSize = true;
            this.val_cttstt.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_cttstt.Location = new System.Drawing.Point(414, 74);
            this.val_cttstt.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_cttstt.Name = "val_cttstt";
            this.val_cttstt.Size = new System.Drawing.Size(0, 24);
            this.val_cttstt.TabIndex = 22;
            // 
            // val_othercharges
            // 
            this.val_othercharges.AutoSize = true;
            this.val_othercharges.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_othercharges.Location = new System.Drawing.Point(414, 121);
            this.val_othercharges.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_othercharges.Name = "val_othercharges";
            this.val_othercharges.Size = new System.Drawing.Size(0, 24);
            this.val_othercharges.TabIndex = 23;
            // 
            // val_gst
            // 
            this.val_gst.AutoSize = true;
            this.val_gst.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_gst.Location = new System.Drawing.Point(414, 167);
            this.val_gst.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_gst.Name = "val_gst";
            this.val_gst.Size = new System.Drawing.Size(0, 24);
            this.val_gst.TabIndex = 24;
            // 
            // val_stampcharges
            // 
            this.val_stampcharges.AutoSize = true;
            this.val_stampcharges.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_stampcharges.Location = new System.Drawing.Point(414, 261);
            this.val_stampcharges.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_stampcharges.Name = "val_stampcharges";
            this.val_stampcharges.Size = new System.Drawing.Size(0, 24);
            this.val_stampcharges.TabIndex = 25;
            // 
            // val_totalcharges
            // 
            this.val_totalcharges.AutoSize = true;
            this.val_totalcharges.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_totalcharges.Location = new System.Drawing.Point(414, 303);
            this.val_totalcharges.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_totalcharges.Name = "val_totalcharges";
            this.val_totalcharges.Size = new System.Drawing.Size(0, 24);
            this.val_totalcharges.TabIndex = 26;
            // 
            // lbldesclaimer
            // 
            this.lbldesclaimer.AutoSize = true;
            this.lbldesclaimer.Font = new System.Drawing.Font("Open Sans", 7F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbldesclaimer.Location = new System.Drawing.Point(16, 352);
            this.lbldesclaimer.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbldesclaimer.Name = "lbldesclaimer";
            this.lbldesclaimer.Size = new System.Drawing.Size(85, 19);
            this.lbldesclaimer.TabIndex = 27;
            this.lbldesclaimer.Text = "Disclaimer:";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Open Sans", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 376);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(534, 50);
            this.label1.TabIndex = 29;
            this.label1.Text = "The information provided here may not be actual and are approximate only. Please refer to the contract note for actual charges levied.";
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Location = new System.Drawing.Point(457, 451);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(94, 35);
            this.btnClose.TabIndex = 30;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // val_SEBI
            // 
            this.val_SEBI.AutoSize = true;
            this.val_SEBI.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.val_SEBI.Location = new System.Drawing.Point(414, 212);
            this.val_SEBI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.val_SEBI.Name = "label2";
            this.val_SEBI.Size = new System.Drawing.Size(0, 24);
            this.val_SEBI.TabIndex = 32;
            // 
            // lblSEBI
            // 
            this.lblSEBI.AutoSize = true;
            this.lblSEBI.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSEBI.Location = new System.Drawing.Point(18, 212);
            this.lblSEBI.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSEBI.Name = "label3";
            this.lblSEBI.Size = new System.Drawing.Size(118, 24);
            this.lblSEBI.TabIndex = 31;
            this.lblSEBI.Text = "SEBI charges";
            // 
            // frmChargesorder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(9F, 20F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 514);
            this.Controls.Add(this.val_SEBI);
            this.Controls.Add(this.lblSEBI);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lbldesclaimer);
            this.Controls.Add(this.val_totalcharges);
            this.Controls.Add(this.val_stampcharges);
            this.Controls.Add(this.val_gst);
            this.Controls.Add(this.val_othercharges);
            this.Controls.Add(this.val_cttstt);
            this.Controls.Add(this.val_brokerage);
            this.Controls.Add(this.lbltotalcharges);
            this.Controls.Add(this.lblstampcharges);
            this.Controls.Add(this.lblgst);
            this.Controls.Add(this.lblothercharges);
            this.Controls.Add(this.lblcttstt);
            this.Controls.Add(this.lblbrokerage);
            this.Controls.Add(this.lblallval);
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmChargesorder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Charges Breakup";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        internal System.Windows.Forms.Label lblallval;
        internal System.Windows.Forms.Label lblbrokerage;
        internal System.Windows.Forms.Label lblcttstt;
        internal System.Windows.Forms.Label lblothercharges;
        internal System.Windows.Forms.Label lblgst;
        internal System.Windows.Forms.Label lblstampcharges;
        internal System.Windows.Forms.Label lbltotalcharges;
        internal System.Windows.Forms.Label val_brokerage;
        internal System.Windows.Forms.Label val_cttstt;
        internal System.Windows.Forms.Label val_othercharges;
        internal System.Windows.Forms.Label val_gst;
        internal System.Windows.Forms.Label val_stampcharges;
        internal System.Windows.Forms.Label val_totalcharges;
        internal System.Windows.Forms.Label lbldesclaimer;
        internal System.Windows.Forms.Label label1;
        internal Nevron.UI.WinForm.Controls.NButton btnClose;
        internal System.Windows.Forms.Label val_SEBI;
        internal System.Windows.Forms.Label lblSEBI;
    }
}
