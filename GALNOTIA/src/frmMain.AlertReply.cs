/*
 * Handles a server reply to an alert request on the UI thread. It parses the JSON reply and shows
 * either its message or the new alert id in the output window and status bar, opening the
 * generated-alerts view if no such document is open. An error status mentioning "unauthorised"
 * ends the application; any other status refreshes an already open alert manager.
 */
using GALNOTIA.User_Controls;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        private void Api_AlertReply(string message)
        {
            // BeginInvoke queues this same method on the UI thread and returns at once, so the
            // parsing below only ever runs on that thread.
            if (this.InvokeRequired)
            {
                // It's on a different thread, so use Invoke.
                this.BeginInvoke((MethodInvoker)(() => { Api_AlertReply(message); }));
            }
            else
            {
                dynamic resp = Global.JsonDeserialize<dynamic>(message);
                var respmsg = Convert.ToString(resp["message"]);
                var respstatus = Convert.ToString(resp["status"]);
                // When "data" is null, respdata stays empty and the success text ends with no id.
                var respdata = resp["data"] == null ? string.Empty : Convert.ToString(resp["data"]["alert_id"]);
                // A non-empty message takes precedence; the alert id is reported only when the
                // message is empty.
                if (!string.IsNullOrEmpty(respmsg))
                {
                    m_ctlData.OutputWindow1.DisplayOrdersAndAlerts(respmsg, OutputWindow.OutputIcon.Info);
                    ShowStatus(respmsg, Color.Black);

                }
                else
                {
                    respdata = "Alert created with id " + respdata;
                    m_ctlData.OutputWindow1.DisplayOrdersAndAlerts(respdata, OutputWindow.OutputIcon.Info);
                    ShowStatus(respdata, Color.Black);
                    bool isfound = false;
                    // The loop only checks whether a document titled "Generated Alerts" exists.
                    foreach (NUIDocument doc in m_DocMan.Documents.Where(doc => doc.Text == "Generated Alerts"))
                    {
                        isfound = true;
                        break;
                    }
                    if (!isfound)
                    {
                        mnuAlertManager.PerformClick();
                        mnuGeneratedAlerts.PerformClick();
                    }
                }
                if (string.Compare(respstatus, "error", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (respmsg.ToLower().Contains("unauthorised"))
                    {
                        MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                        Environment.Exit(0);
                    }
                }
                else
                {
                    // No alert manager is created here; the grid refreshes only if one already
                    // exists.
                    var iAlertManager = User_Controls.ctlAlertManager.GetInstanceIfExisting();
                    if (iAlertManager != null)
                        iAlertManager.RefreshGridData();

                }

            }

        }
    }
}
