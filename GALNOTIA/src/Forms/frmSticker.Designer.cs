namespace GALNOTIA.Forms
{
    partial class frmSticker
    {
        private System.Windows.Forms.TextBox quantityTb;
        private System.Windows.Forms.Panel symPanel;
        private System.Windows.Forms.ComboBox cboTrdSymbol;
        private System.Windows.Forms.ComboBox cboStrike;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.ComboBox cboExpiry;
        private System.Windows.Forms.ComboBox cboSymbol;
        private System.Windows.Forms.ComboBox cboInstName;
        private System.Windows.Forms.ComboBox cboExng;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboProduct;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buyButton;
        private System.Windows.Forms.Button sellButton;
    }
}
