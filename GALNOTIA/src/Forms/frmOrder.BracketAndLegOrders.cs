/*
 * Sets up the order form for bracket, two-leg and three-leg orders, and fills the cover-order
 * trigger fields from a server-supplied price range. FrmBracketOrder locks the form into bracket
 * mode, loads its target, stop-loss and trailing values from saved user settings, and shows the
 * form. Frm2LOrder and Frm3LOrder only switch the mode radio buttons and set leg quantities, so
 * they depend on ContractObj already being assigned. triggerRange fetches the range asynchronously
 * and writes into the trigger controls when the reply arrives, which can be after its caller has
 * moved on.
 */
using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmOrder : NForm
    {
        /// <summary>
        /// Because this is async void, callers cannot await it or observe its exceptions, so every
        /// failure is caught below and shown in a message box.
        /// </summary>
        private async void triggerRange(Contract contract,string TransType)
        {
            try
            {
            string response = await Ray.RayApi.Instance(Global.data_server, Global.feed_server).TriggerPriceRangeAsync(contract.Exchange, contract.Token, TransType);
            TriggerRangeData jsonObj = new TriggerRangeData();
            // An "errors" key is checked before "status", so a reply carrying both is treated as
            // an error.
            Dictionary<string, dynamic> jsonObject; jsonObject = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(response);
            if (jsonObject.ContainsKey("errors"))
            {
                string temp = "Error occurred: ";
                dynamic errString = JsonConvert.DeserializeObject<Dictionary<string, object>>(jsonObject["errors"].ToString());
                if (errString.ContainsKey("detail"))
                    temp += errString["detail"];
                MessageBox.Show(temp, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            else if (jsonObject["status"] == "success")
            {
                var data = JsonConvert.SerializeObject(jsonObject["data"]);
                jsonObj = Global.JsonDeserialize<TriggerRangeData>(data);
            }
            else if (jsonObject["status"] == "error")
            {
                // Any message containing "unauthorised", in any letter case, ends the whole
                // process after telling the user to log in again.
                if (Convert.ToString(JsonConvert.SerializeObject(jsonObject["message"])).ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    Environment.Exit(0);
                }
                string message = " Error reason : +  {0}.";
                MessageBox.Show(string.Format(message, JsonConvert.SerializeObject(jsonObject["message"])));
                return;
            }
            // Reached on success, and also when status is neither "success" nor "error"; in that
            // case jsonObj is still the empty instance created above.
            this.txtTriggerPriceRange.Text = jsonObj.trigger_range;
            this.txtPercMax.Text = jsonObj.trigger_percent;
            // The range is expected as "low-high". For example, "100-110" splits into "100" and
            // "110": a BUY takes the first part, with trailing spaces trimmed, and a SELL takes
            // the second.
            string[] trigger_range = this.txtTriggerPriceRange.Text.Split(Convert.ToChar("-"));
            if (TransType == "BUY")
            {
                this.rboBuy.Checked = true;
                if (trigger_range.Length > 0)
                {
                    this.txtCoTriggerPrice.Text = trigger_range[0].TrimEnd();
                }
            }
            else
            {
                this.rboSell.Checked = true;
                if (trigger_range.Length > 1)
                {
                    this.txtCoTriggerPrice.Text = trigger_range[1];
                }
            }

            // A non-empty ModifyTriggerPrice replaces the default taken from the range.
            if (!string.IsNullOrEmpty(ModifyTriggerPrice))
            {
                txtCoTriggerPrice.Text = ModifyTriggerPrice;
            }

            txtDiscQty.Enabled = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
        /// <summary>
        /// Returns without showing the form if c is null or the user declines the surveillance
        /// prompt. Otherwise it works on a copy of c stored in ContractObj.
        /// </summary>
        public void FrmBracketOrder(Contract c, string buySellFlag = "BUY", int qty = 1)
        {
            Charges_link.Text = "Charges ";
            #region Variable Declaration

            if (c == null)
            {
                return;
            }

            if (!string.IsNullOrEmpty(c.StrAssetCode))
            {
                // Any non-empty StrAssetCode triggers this prompt. A second confirmation through
                // NewMessageBox appears after the form is shown, and declining it hides the form
                // again.
                if (MessageBox.Show("Security is under Surveillance Measure-" + c.StrAssetCode + ",would you like to continue?", Global.AppName, MessageBoxButtons.YesNo) != DialogResult.Yes)
                {
                    return;
                }
            }

            openorderwindow = true;

            // Scrip info is requested when the circuit limits or tick size are zero, and always
            // for NFO option series. Neither call is awaited, so its results are not available in
            // this method.
            if (c.Hpr == 0 || c.Lpr == 0 || c.LTickSize == 0)
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }
            if (c.Exchange == "NFO" && c.StrSeries.Contains("OPT"))
            {
                Ray.RayApi.Instance(Global.data_server, Global.feed_server).ScripinfoAsync(c.Exchange, c.Token);
            }

            ContractObj = new Contract(c);
            TransType = buySellFlag;
            rboNormalOrder.Enabled = false;
            rboBracketOrder.Enabled = true;
            rbo2lOrder.Enabled = false;
            rbo3lOrder.Enabled = false;
            rboAfterMarketOrder.Enabled = false;
            rboCoverOrder.Enabled = false;
            rboBracketOrder.Location = new System.Drawing.Point(3, 3);
            this.rboBracketOrder.Visible = true;
            rboNormalOrder.Visible = false;
            rboCoverOrder.Visible = false;
            rboBracketOrder.Checked = true;

            main.OrderQty(c, qty);


            cboOrderType.Items.Clear();
            cboOrderType.Items.Add("LIMIT");
            cboOrderType.Items.Add("SL");
            cboOrderType.SelectedItem = "LIMIT";
            cboOrderType.Enabled = true;
            cboProduct.Items.Clear();
            cboProduct.Enabled = false;
            
            // BSE and BFO are always removed from the exchange list, and MCX is removed unless the
            // broker is "sas".
            cboExng.Items.Remove("BSE");
            cboExng.Items.Remove("BFO");
            if (Global.BrokerName != "sas")
            {
                cboExng.Items.Remove("MCX");
            }
            cboExng.SelectedItem = Global.ExchangeMap[c.Exchange];
            cboSymbol.SelectedItem = c.StrSymbolName;
            if (buySellFlag == "BUY")
                rboBuy.Checked = true;
            else
                rboSell.Checked = true;

            // Target, stop-loss and trailing values, plus each LTP/ATP and absolute/ticks radio
            // choice, come from the user's saved settings.
            SquareOffTextBox.Text = Properties.Settings.Default.BOTargetValue;
            StopLossTextBox.Text = Properties.Settings.Default.BOStopLossValue;
            trailingTicksTextBox.Text = Properties.Settings.Default.BOTrailingSLValue;
            TrailingStopLossChkBox.Checked = Properties.Settings.Default.BOTrailingSLCheck;
            if (Properties.Settings.Default.BOLTPSqOffRadioBtn)
                LTPSqOffRadioBtn.Checked = true;
            else
                ATPSqOffRadioBtn.Checked = true;
            if (Properties.Settings.Default.BOLTPSLRadioBtn)
                LTPSLRadioBtn.Checked = true;
            else
                ATPSLRadioBtn.Checked = true;
            if (Properties.Settings.Default.BOAbsSqOffRadioBtn)
                AbsoluteSqOffRadioBtn.Checked = true;
            else
                TicksSqOffRadioBtn.Checked = true;
            if (Properties.Settings.Default.BOAbsSLRadioBtn)
                AbsoluteSLRadioBtn.Checked = true;
            else
                TicksSLRadioBtn.Checked = true;
            // openorderwindow stays true while the controls are being set up and is cleared just
            // before the form is shown.
            this.openorderwindow = false;
            this.Show();
            if (!string.IsNullOrEmpty(ContractObj.StrAssetCode))
            {
                var result = new NewMessageBox(ContractObj).ShowDialog();
                if (result != DialogResult.OK)
                {
                    this.Hide();
                    return;
                }
            }


            #endregion
        }
        /// <summary>
        /// ContractObj must already be assigned, since the leg quantity is read from its lot size.
        /// </summary>
        public void Frm2LOrder()
        {
            #region Variable Declaration
            rboNormalOrder.Enabled = false;
            rboBracketOrder.Enabled = false;
            rbo2lOrder.Enabled = true;
            rbo3lOrder.Enabled = false;
            rboAfterMarketOrder.Enabled = false;
            rboCoverOrder.Enabled = false;
            rbo2lOrder.Checked = true;
            txtQty2Leg.Text = ContractObj.LLotSize.ToString(CultureInfo.InvariantCulture);
            #endregion
        }
        public void Frm3LOrder()
        {
            #region Variable Declaration
            rboNormalOrder.Enabled = false;
            rboBracketOrder.Enabled = false;
            rbo2lOrder.Enabled = false;
            rbo3lOrder.Enabled = true;
            rboAfterMarketOrder.Enabled = false;
            rboCoverOrder.Enabled = false;
            rbo3lOrder.Checked = true;
            // A three-leg order defaults to IOC validity, and both extra legs start at one lot.
            cboValidity.SelectedItem = "IOC";
            txtQty2Leg.Text = ContractObj.LLotSize.ToString(CultureInfo.InvariantCulture);
            txtQty3Leg.Text = ContractObj.LLotSize.ToString(CultureInfo.InvariantCulture);
            #endregion
        }
    }
}
