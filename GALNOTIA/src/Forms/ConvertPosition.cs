/*
 * Shows a small dialog for converting an open position from one product type to another and sends
 * the request to the trading server. A caller gets the form through GetInstance, which keeps a
 * single instance alive until it is disposed or closed with Escape. The constructor fills the
 * labels and offers target product types based on the current one. The Convert button (or Enter)
 * checks the quantity against lot size and the available amount, then calls PositionConversion.
 * That method posts the conversion asynchronously, reports errors from the JSON reply, and on
 * success closes the form and tells the holdings control to reload positions.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using GALNOTIA.User_Controls;
using Newtonsoft.Json;
using Ray;

namespace GALNOTIA.Forms
{
    public class ConvertPosition : NForm
    {
        /// <summary>
        /// Quantity the position holds when the dialog opens; it is the upper limit for the amount
        /// that can be converted.
        /// </summary>
        private int _quantity;
        /// <summary>
        /// Either "DAY" or "CF", mapped from the caller's flag. It is sent to the server and picks
        /// the wording of the over-quantity message.
        /// </summary>
        private static string _dayOrNetwise;
        private string _srcProduct;
        private static ConvertPosition _instance;
        /// <summary>
        /// Static, so each new dialog overwrites it. The validation, the step keys and the request
        /// all read the lot size, exchange and symbols from here.
        /// </summary>
        private static DataFeed.Contract _contract;

        /// <summary>
        /// Holdings control that gets GetPositions called after a successful conversion; it is
        /// overwritten by each construction, like the contract.
        /// </summary>
        private static ctlHoldings _adminHolding;
        private System.ComponentModel.IContainer components;
        private Label lblQty;
        private NGroupBox gBoxProductType;
        private NComboBox cboNewProductType;
        private Label lblCurrentProdType;
        private Label lblSideValue;
        private Label lblSide;
        private Label lblTradingSymbolValue;
        private Label lblTradingSymbol;
        private Label lblExchangeValue;
        private Label lblExchange;
        private NButton btnConvertPosition;
        private NTextBox txtQuantity;

        /// <summary>
        /// Returns the existing form when one is alive and not disposed, and then the arguments are
        /// ignored, so the dialog keeps the contract and quantity from its first call. A new form
        /// is built only after the old one is disposed or _instance is cleared.
        /// </summary>
        public static ConvertPosition GetInstance(ctlHoldings ctlholding, DataFeed.Contract contractObj, string dayOrNetWise, string srcProduct, string txnType, int quantity)
        {
            if (_instance == null || _instance.IsDisposed)
            {
                _instance = new ConvertPosition(ctlholding, contractObj,dayOrNetWise, srcProduct,txnType,quantity);
            }
            return _instance;
        }

        private ConvertPosition( ctlHoldings ctlholding, DataFeed.Contract contract,string dayOrNetWise, string srcProduct,string txnType,int quantity)
        {
            InitializeComponent();
            if (new FileInfo(Global.IconPath).Exists)
            {
                Icon = System.Drawing.Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            if (frmMain.NevronPalette != null)
                base.ApplyPalette(frmMain.NevronPalette);
            _adminHolding = ctlholding;
            _contract =contract;
            KeyPreview = true;
            // Any value other than "daywise", including null, is treated as carry-forward.
            _dayOrNetwise = dayOrNetWise == "daywise" ? "DAY" : "CF";
            lblExchangeValue.Text = _contract.Exchange;
            lblTradingSymbolValue.Text = _contract.StrTrdSymbol;
            lblSideValue.Text = txnType;
            _srcProduct = srcProduct;
            lblCurrentProdType.Text = _srcProduct + "      => ";
            _quantity = quantity;
            txtQuantity.Text = quantity.ToString(CultureInfo.InvariantCulture);

            cboNewProductType.Items.Clear();
            
            // Target choices depend on the source product. CNC or NRML can only go to MIS. MIS can
            // go to NRML, and also to CNC when the exchange text contains "NSE" or "BSE". Any
            // other source gets all three. The first entry is selected so the button is ready to
            // use at once.
            switch (srcProduct)
            {
                case "CNC":
                case "NRML":
                    cboNewProductType.Items.Add("MIS");
                    break;
               
                case "MIS":
                    cboNewProductType.Items.Add("NRML");
                    if (lblExchangeValue.Text.Contains("NSE") || lblExchangeValue.Text.Contains("BSE"))
                    {
                        cboNewProductType.Items.Add("CNC");
                    }
                    break;

                default:
                    cboNewProductType.Items.Add("CNC");
                    cboNewProductType.Items.Add("MIS");
                    cboNewProductType.Items.Add("NRML");
                    break;
            }

            if (cboNewProductType.Items.Count > 0)
            {
                cboNewProductType.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// With KeyPreview on, Enter triggers the convert button from any control. Escape closes
        /// the form and clears the cached instance, so the next GetInstance builds a fresh one.
        /// </summary>
        private void ConvertPosition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnConvertPosition.PerformClick();
                e.SuppressKeyPress = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                Close(); // ends ShowDialog as Hide does, and under Mono enables the owner again
                _instance = null;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Checks the input in this order: a product is chosen, the quantity is present and
        /// nonzero, it is a lot multiple (except on MCX), and it is not above the available
        /// quantity. Any exception inside the try, such as non-numeric or overflowing text, ends in
        /// the generic "Enter Valid Quantity" message.
        /// </summary>
        private void ConvertPositionButton_Click(object sender, EventArgs e)
        {
            int quantity = 0;
            try
            {
                if (string.IsNullOrEmpty(cboNewProductType.Text))
                {
                    MessageBox.Show("Product to change should be selected, please select a product type for conversion.",
                        Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    cboNewProductType.Focus();
                    return;
                }
                if (string.IsNullOrEmpty(txtQuantity.Text))
                {
                    MessageBox.Show("Quantity cannot be null or empty, please check again.",
                        Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtQuantity.Focus();
                    return;
                }
                quantity = Convert.ToInt32(txtQuantity.Text.Trim());
               
                if (quantity == 0)
                {
                    MessageBox.Show("Quantity cannot be zero.", Global.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtQuantity.Focus();
                    return;
                }

                if (_contract.Exchange != "MCX")
                {
                    // When quantities are entered in lots, the typed value is turned into units
                    // first. For example, 3 lots with a lot size of 25 becomes 75, so the multiple
                    // check below always passes for it.
                    if (Global.InLotsFlag)
                    {
                        quantity *= _contract.LLotSize;
                    }

                    // Integer division finds whole lots, and the remainder must be zero. With a
                    // lot size of 25, 80 gives 3 lots and a remainder of 5, which is rejected; 75
                    // gives a remainder of 0 and passes.
                    int modVal = quantity / _contract.LLotSize;
                    if ((quantity - (modVal * _contract.LLotSize)) > 0)
                    {
                        MessageBox.Show("Quantity must be a multiple of Lot size, Lot size = " + _contract.LLotSize,
                            Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }

                string txt = "";
                if (_dayOrNetwise == "CF")
                    txt = " carry forward ";
                else
                    txt = " intra-day ";

                // Compared after the lot conversion, so a lot count is checked in units against
                // _quantity.
                if (quantity > _quantity)
                {
                    MessageBox.Show("Quantity cannot be greater than available" + txt + "quantity.",
                        Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtQuantity.Focus();
                    return;
                }
            }
            catch
            {
                MessageBox.Show("Enter Valid Quantity.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                txtQuantity.Focus();
                return;
            }
            
            string txnType = lblSideValue.Text.Trim();
            string prodToChng = cboNewProductType.Text.Trim();

            PositionConversion(prodToChng, quantity, txnType);
        }

        /// <summary>
        /// Fire-and-forget async handler, so the click returns at once and the reply is handled
        /// when the awaited task completes. Every failure, including a missing "status" or "data"
        /// key in the reply, ends in the catch's message box.
        /// </summary>
        private async void PositionConversion(string prodToChng, int quantity, string txnType)
        {
            try
            {
            var tradingSymbol = _contract.StrTrdSymbol;
            // For derivative and commodity segments an alternate symbol is sent when one is set;
            // otherwise the plain trading symbol is used.
            if (_contract.Exchange == "NFO" || _contract.Exchange == "MCX" || _contract.Exchange=="CDS")
            {
                if (_contract.AlternateTrdSymbol != null)
                {
                    tradingSymbol= _contract.AlternateTrdSymbol;
                }
            }

            var convertStatus = RayApi.Instance(Global.data_server, Global.feed_server).ConvertPositionAsync("", UserProfile.BrokerName,
                _contract.Exchange, _contract.Token, _srcProduct, prodToChng, quantity, tradingSymbol,
                txnType, _dayOrNetwise);

            var json = await convertStatus;
            var results =
                JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(json);
            // An "errors" object takes priority over "status": its "detail" text, if present, is
            // appended to the message, and no further handling is done.
            if (results.ContainsKey("errors"))
            {
                string errorValue = "Error occurred: ";

                dynamic errorsObj = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(results["errors"].ToString());
                if (errorsObj.ContainsKey("detail"))
                {
                    errorValue += errorsObj["detail"];
                }
                MessageBox.Show(errorValue, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // On success the form closes before the holdings control is told to reload, so the
            // refreshed grid appears with the dialog already gone.
            if (results["status"] == "success")
            {
                var holdings = JsonConvert.SerializeObject(results["data"]["holdings"]);
                Global.JsonDeserialize<object>(holdings);
                Close();
                _adminHolding.GetPositions();
            }
            else if (results["status"] == "error")
            {
                // The serialized message is lowercased before the check, so any capitalization of
                // "unauthorised" logs the user out and ends the whole process with exit code 0.
                if (Convert.ToString(JsonConvert.SerializeObject(results["message"])).ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    Environment.Exit(0);
                }

                MessageBox.Show(JsonConvert.SerializeObject(results["message"]),
                    Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Filters keys by making the box read-only for that keystroke, so disallowed characters
        /// are not inserted. Digits, backspace (8) and '.' turn it back to editable. The flag stays
        /// set until the next allowed key.
        /// </summary>
        private void txtQuantity_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!(sender is NTextBox)) return;
            ((NTextBox)sender).ReadOnly = false;
            if (!char.IsDigit(e.KeyChar) && e.KeyChar != 8 && e.KeyChar != '.')
            {
                ((NTextBox)sender).ReadOnly = true;
            }
        }

        /// <summary>
        /// Up and Down step the quantity. Off MCX they first round down to a whole lot: with a lot
        /// size of 25, Up moves 80 to 75 and then 100, and Down moves 80 to 75 but 75 to 50. On MCX
        /// the step is 1. Down does nothing at zero. Text that does not parse is left unchanged by
        /// the empty catch.
        /// </summary>
        private void txtQuantity_KeyDown(object sender, KeyEventArgs e)
        {
            var txt = sender as TextBox;
            if (txt == null) return;
            try
            {
                int val = Convert.ToInt32(txt.Text);
                switch (e.KeyCode)
                {
                    case Keys.Up:
                        if (!_contract.Exchange.Contains("MCX"))
                        {
                            if ((val % _contract.LLotSize) != 0)
                            {
                                val -= (val % _contract.LLotSize);
                            }
                            val += _contract.LLotSize;
                        }
                        else
                        {
                            val += 1;
                        }
                        break;

                    case Keys.Down:
                        if (!_contract.Exchange.Contains("MCX") && val > 0)
                        {
                            if ((val % _contract.LLotSize) != 0)
                            {
                                val -= (val % _contract.LLotSize);
                            }
                            else
                            {
                                val -= _contract.LLotSize;
                            }
                        }
                        else if (val > 0)
                        {
                            val -= 1;
                        }
                        break;
                }
                txt.Text = val.ToString();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disposes designer-created components only on explicit disposal, then lets the base form
        /// release its own resources.
        /// </summary>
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
            lblQty = new Label();
            gBoxProductType = new NGroupBox();
            cboNewProductType = new NComboBox();
            lblCurrentProdType = new Label();
            lblSideValue = new Label();
            lblSide = new Label();
            lblTradingSymbolValue = new Label();
            lblTradingSymbol = new Label();
            lblExchangeValue = new Label();
            lblExchange = new Label();
            btnConvertPosition = new NButton();
            txtQuantity = new NTextBox();
            gBoxProductType.SuspendLayout();
            SuspendLayout();
            lblQty.AutoSize = true;
            lblQty.Location = new System.Drawing.Point(265, 67);
            lblQty.Name = "lblQty";
            lblQty.Size = new System.Drawing.Size(27, 17);
            lblQty.TabIndex = 36;
            lblQty.Text = "Qty";
             gBoxProductType.Controls.Add(cboNewProductType);
            gBoxProductType.Controls.Add(lblCurrentProdType);
            gBoxProductType.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
           gBoxProductType.Location = new System.Drawing.Point(5, 67);
             gBoxProductType.Name = "gBoxProductType";
            gBoxProductType.Size = new System.Drawing.Size(198, 57);
            gBoxProductType.Style = Nevron.UI.WinForm.Controls.GroupBoxStyle.Windows7;
            gBoxProductType.TabIndex = 35;
            gBoxProductType.TabStop = false;
            gBoxProductType.Text = "Product Type";
             cboNewProductType.ListProperties.CheckBoxDataMember = "";
            cboNewProductType.ListProperties.DataSource = null;
            cboNewProductType.ListProperties.DisplayMember = "";
            cboNewProductType.Location = new System.Drawing.Point(99, 23);
            cboNewProductType.Name = "cboNewProductType";
            cboNewProductType.Size = new System.Drawing.Size(92, 26);
            cboNewProductType.TabIndex = 27;
            lblCurrentProdType.AutoSize = true;
            lblCurrentProdType.Location = new System.Drawing.Point(3, 27);
            lblCurrentProdType.Name = "lblCurrentProdType";
            lblCurrentProdType.Size = new System.Drawing.Size(0, 17);
            lblCurrentProdType.TabIndex = 24;
            lblSideValue.AutoSize = true;
            lblSideValue.Location = new System.Drawing.Point(265, 35);
            lblSideValue.Name = "lblSideValue";
            lblSideValue.Size = new System.Drawing.Size(0, 17);
            lblSideValue.TabIndex = 34;
            lblSide.AutoSize = true;
            lblSide.Location = new System.Drawing.Point(265, 9);
            lblSide.Name = "lblSide";
            lblSide.Size = new System.Drawing.Size(104, 17);
            lblSide.TabIndex = 33;
            lblSide.Text = "Transaction Type";
            lblTradingSymbolValue.AutoSize = true;
            lblTradingSymbolValue.Location = new System.Drawing.Point(97, 35);
            lblTradingSymbolValue.Name = "lblTradingSymbolValue";
            lblTradingSymbolValue.Size = new System.Drawing.Size(0, 17);
            lblTradingSymbolValue.TabIndex = 32;
            lblTradingSymbol.AutoSize = true;
            lblTradingSymbol.Location = new System.Drawing.Point(97, 9);
            lblTradingSymbol.Name = "lblTradingSymbol";
            lblTradingSymbol.Size = new System.Drawing.Size(95, 17);
            lblTradingSymbol.TabIndex = 31;
            lblTradingSymbol.Text = "Trading Symbol";
            lblExchangeValue.AutoSize = true;
            lblExchangeValue.Location = new System.Drawing.Point(8, 35);
            lblExchangeValue.Name = "lblExchangeValue";
            lblExchangeValue.Size = new System.Drawing.Size(0, 17);
            lblExchangeValue.TabIndex = 30;
            lblExchange.AutoSize = true;
            lblExchange.Location = new System.Drawing.Point(8, 9);
            lblExchange.Name = "lblExchange";
            lblExchange.Size = new System.Drawing.Size(62, 17);
            lblExchange.TabIndex = 29;
            lblExchange.Text = "Exchange";
            btnConvertPosition.Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            btnConvertPosition.Location = new System.Drawing.Point(265, 122);
            btnConvertPosition.Name = "btnConvertPosition";
            btnConvertPosition.Size = new System.Drawing.Size(111, 29);
            btnConvertPosition.TabIndex = 28;
            btnConvertPosition.Text = "Convert Position";
            btnConvertPosition.UseVisualStyleBackColor = false;
            btnConvertPosition.Click += ConvertPositionButton_Click;
            txtQuantity.Font = new System.Drawing.Font("Open Sans", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            txtQuantity.Location = new System.Drawing.Point(267, 90);
            txtQuantity.Name = "txtQuantity";
            txtQuantity.Size = new System.Drawing.Size(109, 23);
            txtQuantity.TabIndex = 27;
            txtQuantity.KeyDown += txtQuantity_KeyDown;
            txtQuantity.KeyPress += txtQuantity_KeyPress;
            AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(379, 151);
            Controls.Add(lblQty);
            Controls.Add(gBoxProductType);
            Controls.Add(lblSideValue);
            Controls.Add(lblSide);
            Controls.Add(lblTradingSymbolValue);
            Controls.Add(lblTradingSymbol);
            Controls.Add(lblExchangeValue);
            Controls.Add(lblExchange);
            Controls.Add(btnConvertPosition);
            Controls.Add(txtQuantity);
            Font = new System.Drawing.Font("Open Sans", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MaximumSize = new System.Drawing.Size(395, 190);
            MinimumSize = new System.Drawing.Size(395, 190);
            Name = "ConvertPosition";
            ShowInTaskbar = false;
            Sizable = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = "Convert Position";
            KeyDown += ConvertPosition_KeyDown;
            gBoxProductType.ResumeLayout(false);
            gBoxProductType.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
