/*
 * Opens the order entry form for a new regular order or a cover order on a given contract. Both
 * methods do nothing on a null contract. Otherwise they request scrip info asynchronously when the
 * price band or tick size is zero, or when the contract is an NFO option. They then load the
 * contract through SetContractToOrderForm and main.OrderQty. The shared openorderwindow flag is
 * set true before the controls are filled and false just before Show. After showing, a contract
 * with an asset code gets a NewMessageBox dialog, and the form hides unless it returns OK.
 */
using System;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using Ray;
using System.Drawing;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : Nevron.UI.WinForm.Controls.NForm
    {
        /// <summary>
        /// Sets up the form for a regular order. productType is used to pick the product only when
        /// alertLog is true and productType is not "NA". Otherwise the product comes from the saved
        /// settings.
        /// </summary>
        public void FrmNewOrder(Contract c, string buySellFlag, int qty = 1, string productType = "CNC", bool alertLog = false)
        {
            Charges_link.Text = "Charges ";
            // The Charges link text is reset even when the contract is null, but nothing else
            // changes in that case.
            if (c == null)
                return;
            openorderwindow = true;
            // A zero high price, low price or tick size means the contract details are incomplete,
            // so scrip info is requested. The call is not awaited, so the form goes on with the
            // current values.
            if (c.Hpr == 0 || c.Lpr == 0 || c.LTickSize == 0)
            {
                RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }
            // An NFO option is always refreshed. An NFO option with a zero tick size therefore
            // triggers two requests.
            if (c.Exchange == "NFO" && c.StrSeries.Contains("OPT"))
            {
                RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }


            // Spread market types, INDEX and FUTIRT series, and series containing "UND" return
            // here without showing the form.
            if (c.MarketType == "SPREAD")
            {
                return;
            }
            if (c.StrSeries == "INDEX" || c.StrSeries == "FUTIRT")
            { 
                return;
            }
            if (c.StrSeries.Contains("UND"))
            {
                return;
            }
            // A quantity of 0 becomes 1; any other value, negative ones included, is passed on
            // unchanged.
            if (qty == 0) qty = 1;
            SetContractObj(c);
            TransType = buySellFlag;
            // Any flag other than "BUY" selects Sell.
            if (TransType == "BUY")
                rboBuy.Checked = true;
            else
                rboSell.Checked = true;
            //Brod orders

            btnSubmit.Show();
            btnModify.Hide();
            //BROD changes



            txtPrice.Enabled = true;
            txtQty.Enabled = true;
            pnlOrderType.Visible = true;
            cboProduct.Enabled = true;
            cboOrderType.Enabled = true;
            cboClientCode.Enabled = true;
            cboValidity.Enabled = true;
            symPanel.Enabled = true;
            buysellPanel.Enabled = true;
            rboNormalOrder.Enabled = true;
            // Only normal and cover orders can be chosen on this path.
            rboBracketOrder.Enabled = false;
            rbo2lOrder.Enabled = false;
            rbo3lOrder.Enabled = false;
            rboAfterMarketOrder.Enabled = false;

            rboCoverOrder.Visible = true;
            rboNormalOrder.Visible = true;
            rboCoverOrder.Enabled = true;
            rboNormalOrder.Checked = true;
            //New Order screen...
            cboExpiry.BeginUpdate();
            cboStrike.BeginUpdate();
            cboSymbol.BeginUpdate();
            cboInstName.BeginUpdate();

            CompleteVisibleEvents();
            SetContractToOrderForm(c);



            cboExpiry.EndUpdate();
            cboStrike.EndUpdate();
            cboSymbol.EndUpdate();
            cboInstName.EndUpdate();

            main.OrderQty(c, qty);
            var token = c.Token;
            // A token that contains a space is treated as a spread. It gets the SP, 2L and 3L
            // order types, and the 2L form is opened only for FUT series.
            if (token.Split(' ').Length > 1)
            {
                //Spread order form
                cboOrderType.Items.Clear();
                cboOrderType.Items.Add("SP");
                cboOrderType.Items.Add("2L");
                cboOrderType.Items.Add("3L");
                rbo2lOrder.Checked = true;
                cbo2lOrder.SelectedIndex = 0;
                cboOrderType.SelectedIndex = 0;
                if (c != null && c.StrSeries.StartsWith("FUT"))
                    Frm2LOrder();
            }
            else
            {
                //Single order form
                cboOrderType.Items.Clear();
                cboOrderType.Items.Add("LIMIT");
                cboOrderType.Items.Add("MARKET");
                cboOrderType.Items.Add("SL");
                cboOrderType.Items.Add("SL-M");

                // The saved order type is an index into LIMIT, MARKET, SL, SL-M, so 0 selects
                // LIMIT.
                cboOrderType.SelectedIndex = main.AppSettings.OrderSettings.Ordertype;
                if (Convert.ToString(main.AppSettings.OrderSettings.DisclosedQty) != null)
                {
                    // The disclosed quantity is a percentage of the quantity in txtQty, rounded
                    // up. For example, a setting of 10 with a quantity of 25 gives Ceiling(2.5) =
                    // 3.
                    txtDiscQty.Text = Convert.ToString(Math.Ceiling(Convert.ToDouble(main.AppSettings.OrderSettings.DisclosedQty) * .01 * Convert.ToDouble(txtQty.Text)));
                }
                if (c.Exchange == "NSE" || c.Exchange == "BSE")
                {
                    // Cash segments offer CNC, MIS and NRML.
                    cboProduct.Items.Clear();
                    cboProduct.Items.Add("CNC");
                    cboProduct.Items.Add("MIS");
                    cboProduct.Items.Add("NRML");
                    if (alertLog == false || productType == "NA")
                    {
                        cboProduct.SelectedIndex = main.AppSettings.OrderSettings.ProducttypeCM;
                    }
                    else
                    {
                        // FindString matches by prefix and returns -1 when nothing matches, which
                        // leaves no product selected.
                        cboProduct.SelectedIndex = cboProduct.FindString(productType);
                    }

                }
                else
                {
                    // Non-cash exchanges list only NRML and MIS.
                    if (alertLog == false)
                    {
                        if (productType == "CNC")
                            productType = "NRML";
                        cboProduct.Items.Clear();
                        cboProduct.Items.Add("NRML");
                        cboProduct.Items.Add("MIS");
                        cboProduct.SelectedIndex = main.AppSettings.OrderSettings.ProducttypeFO;
                    }
                    else
                    {
                        cboProduct.Items.Clear();
                        cboProduct.Items.Add("NRML");
                        cboProduct.Items.Add("MIS");
                        if (productType == "NA")
                        {
                            cboProduct.SelectedIndex = main.AppSettings.OrderSettings.ProducttypeFO;
                        }
                        else
                        {
                            cboProduct.SelectedIndex = cboProduct.FindString(productType);
                        }
                    }
                    // For NFO and BFO, this overrides the disclosed quantity computed above with 0
                    // and locks the field.
                    if (c.Exchange == "NFO" || c.Exchange == "BFO")
                    {
                        txtDiscQty.Text = "0";
                        txtDiscQty.Enabled = false;
                    }

                }
            }

            Point LastPos = GALNOTIA.Properties.Settings.Default.LastPositionOrderForm;
            // Point.IsEmpty is true for (0,0), so a saved position of (0,0) keeps the default
            // start position.
            if (!LastPos.IsEmpty)
            {
                StartPosition = FormStartPosition.Manual;
                Location = GALNOTIA.Properties.Settings.Default.LastPositionOrderForm;

            }

            openorderwindow = false;
            Show();
            // The dialog runs after Show, so the form is already visible while the user answers
            // it.
            if (!string.IsNullOrEmpty(ContractObj.StrAssetCode))
                if (new NewMessageBox(ContractObj).ShowDialog() != DialogResult.OK)
                    Hide();
        }

        /// <summary>
        /// Sets up the form for a cover order. Unlike FrmNewOrder, it skips the spread, index and
        /// underlying checks and does not replace a zero quantity.
        /// </summary>
        public void FrmCoverOrder(Contract c, string buySellFlag = "BUY", int qty = 1)
        {
            Charges_link.Text = "Charges ";
            if (c == null)
                return;
            openorderwindow = true;
            if (c.Hpr == 0 || c.Lpr == 0 || c.LTickSize == 0)
            {
                RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }
            if (c.Exchange == "NFO" && c.StrSeries.Contains("OPT"))
            {
                RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }


            // ContractObj is built as a new Contract from c, and the later quantity and trigger
            // calls use that object.
            ContractObj = new Contract(c);
            _brodOrderType = BrodOrderType.CoverOrder;
            TransType = buySellFlag;
            cboExng.SelectedItem = Global.ExchangeMap[c.Exchange];
            //Changed for Brod Order screen 

            rboNormalOrder.Enabled = true;
            rboNormalOrder.Visible = true;
            rboBracketOrder.Enabled = false;
            rbo2lOrder.Enabled = false;
            rbo3lOrder.Enabled = false;
            rboAfterMarketOrder.Enabled = false;

            rboCoverOrder.Enabled = true;
            rboCoverOrder.Visible = true;

            //Changed for Brod Order screen 
            SetContractToOrderForm(c); //for bug RAY 747  Cover order form doesn't populate contract details in exchange, cash/derivatives etc.

            // Validity is fixed to its first entry and locked.
            rboCoverOrder.Checked = true;
            cboValidity.SelectedIndex = 0;
            cboValidity.Enabled = false;
            main.OrderQty(ContractObj, qty);
            // Cover orders are limited to LIMIT and MARKET, with LIMIT preselected.
            cboOrderType.Items.Clear();
            cboOrderType.Items.Add("LIMIT");
            cboOrderType.Items.Add("MARKET");
            cboOrderType.SelectedItem = "LIMIT";
            cboOrderType.Enabled = true;

            // Runs after TransType and the order types are set, so the trigger range is worked out
            // for the chosen direction.
            triggerRange(ContractObj, TransType);
            openorderwindow = false;
            Show();
            if (!string.IsNullOrEmpty(ContractObj.StrAssetCode))
                if (new NewMessageBox(ContractObj).ShowDialog() != DialogResult.OK)
                    Hide();
        }
    }
}
