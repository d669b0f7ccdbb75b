/*
 * Parses an order-reply JSON message on the UI thread and acts only when its status is "error",
 * either ending the app on an unauthorised session or showing the error text.
 */
using Nevron.UI.WinForm.Controls;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        private void Api_OrderReply(string message)
        {
            // Called off the UI thread, it re-enters itself asynchronously through BeginInvoke, so
            // controls are only touched on their own thread.
            if (this.InvokeRequired)
                this.BeginInvoke((MethodInvoker)delegate ()
                { Api_OrderReply(message); });
            else
            {
                Color c = Color.Black;
                dynamic data = Global.JsonDeserialize<object>(message);
                var err = Convert.ToString(data["message"]);
                // Status is compared case-insensitively; any other status is ignored.
                if (string.Compare(Convert.ToString(data["status"]), "error", StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (err.ToLower().Contains("unauthorised"))
                    {
                        MessageBox.Show("User id " + (UserProfile.LoginId) + " logged out,please relogin", Global.AppName);
                        // Ends the process once the box closes, so the display steps below never
                        // run for this case.
                        Environment.Exit(0);
                    }
                    m_ctlData.OutputWindow1.DisplayOrdersAndAlerts(err, OutputWindow.OutputIcon.Info);
                    ShowStatus(err,c);
                }
            }
        }
    }
}
