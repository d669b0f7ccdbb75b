/*
 * Applies a scrip-info JSON reply on the UI thread: an error status stops processing, ending the
 * process if the session is unauthorised; otherwise tick size, circuit limits and maturity date
 * are copied onto the contract matched by exchange and symbol, which is stored back under its
 * token.
 */
using System;
using System.Windows.Forms;

namespace GALNOTIA
{
    public partial class frmMain : Nevron.UI.WinForm.Controls.NForm
    {
        private void Api_ScripInfoReply(string message)
        {
            if (InvokeRequired)
            {
                // Re-queues the same call on the UI thread and returns at once, so the remaining
                // steps only run there.
                BeginInvoke(new MethodInvoker(() => Api_ScripInfoReply(message)));
                return;
            }

            dynamic replyMessage = Convert.ToString(Global.JsonDeserialize<dynamic>(message)["message"]);
            dynamic status = Convert.ToString(Global.JsonDeserialize<dynamic>(message)["status"]);

            if (string.Compare(status, "error", StringComparison.OrdinalIgnoreCase) == 0)
            {
                if (replyMessage.ToLower().Contains("unauthorised"))
                {
                    MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                    Environment.Exit(0);
                }
                // Other error statuses are dropped without touching any contract.
                return;
            }

            dynamic exchange = Convert.ToString(Global.JsonDeserialize<dynamic>(message)["data"]["exchange"]);
            dynamic symbol = Convert.ToString(Global.JsonDeserialize<dynamic>(message)["data"]["symbol"]);
            dynamic maturityDate = Global.JsonDeserialize<dynamic>(message)["data"]["issue_maturity_date"];

            GALNOTIA.DataFeed.Contract contract = m_ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, symbol);
            // Replies for an exchange and symbol not found by the data control are ignored.
            if (contract != null)
            {
                contract.LTickSize = Convert.ToDouble(Global.JsonDeserialize<dynamic>(message)["data"]["tick_size"]);
                contract.Hpr = Convert.ToDouble(Global.JsonDeserialize<dynamic>(message)["data"]["higher_circuit_limit"]);
                contract.Lpr = Convert.ToDouble(Global.JsonDeserialize<dynamic>(message)["data"]["lower_circuit_limit"]);
                contract.DtExpiryData = Convert.ToString(maturityDate);
                ContractDictionary[exchange][contract.Token] = contract;
            }
        }
    }
}
