/*
 * Gets a pay-in link from the server through RayApi, stores it in Global.PayInUrl and opens it in
 * the default browser. It also handles a few main-menu commands: a single Forex document, the
 * TradeScript help PDF and the Twitter view of the active chart. OpenPayin runs only on the UI
 * thread, because it shows message boxes and may end the process.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Timers;
using System.Collections.Generic;
using System.Reflection;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System.ServiceModel;
using System.Security.Cryptography;
using System.Web;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.Win32;
using GALNOTIA;
using GALNOTIA.User_Controls;
using Ray;

namespace GALNOTIA
{
	public partial class frmMain : NForm 
    {
        private async void OpenPayin(bool returnval=false)
        {
            // When called from a worker thread, the call is queued on the UI thread with the same
            // argument and this call returns at once, without waiting for the queued run.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(delegate
                {
                    OpenPayin(returnval);
                }));
                return;
            }
            try
            {

                // The server reply is read as a JSON object whose values are dynamic, so the key
                // lookups below fail at run time if the shape differs; those failures land in the
                // catch.
                Dictionary<string, dynamic> payin = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(await RayApi.Instance(Global.data_server, Global.feed_server).PayinAsync());
                // An "errors" object is checked before "status", and its "detail" text is added to
                // the message only when present.
                if (payin.ContainsKey("errors"))
                {
                    string message = "Error occurred: ";
                    dynamic errors = JsonConvert.DeserializeObject<Dictionary<string, object>>(payin["errors"].ToString());
                    if (errors.ContainsKey("detail"))
                    {
                        message += errors["detail"];
                    }
                    MessageBox.Show(message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                if (payin["status"] == "success")
                {
                    dynamic paydata = Global.JsonDeserialize<object>(JsonConvert.SerializeObject(payin["data"]["payin_url"]));
                    Global.PayInUrl = paydata;
                    // With returnval true, the link is only cached for other callers and no
                    // browser opens.
                    if (returnval) { return; }
                    string url_text = paydata;
                    if (!string.IsNullOrEmpty(url_text))
                    {
                        Uri payUri;
                        // Only absolute http or https links are opened through the shell; any
                        // other scheme, or a relative or blank value, is ignored without a
                        // message.
                        if (Uri.TryCreate(url_text.Trim(), UriKind.Absolute, out payUri)
                            && (payUri.Scheme == Uri.UriSchemeHttp || payUri.Scheme == Uri.UriSchemeHttps))
                        {
                            Process p = new Process();
                            p.StartInfo.UseShellExecute = true;
                            p.StartInfo.FileName = payUri.AbsoluteUri;
                            p.Start();
                        }
                    }
                }
                else
                {
                    if ((payin["status"] == "error"))
                    {
                        // The message is serialized back to JSON text and searched
                        // case-insensitively, so "Unauthorised" anywhere in it logs the user out
                        // by ending the process.
                        if (Convert.ToString(JsonConvert.SerializeObject(payin["message"])).ToLower().Contains("unauthorised"))
                        {
                            MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                            Environment.Exit(0);
                        }
                        string reason = "Error reason : +  {0}.";
                        // The message appears as JSON text, so a plain string message shows inside
                        // quotes.
                        MessageBox.Show(string.Format(reason, JsonConvert.SerializeObject(payin["message"])));
                    }
                }
            }
            catch(Exception e)
            {
                // Because the method is async void, this catch is the only place errors from the
                // awaited request or parsing are handled.
                MessageBox.Show("Error occurred: " + e.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void mnuPayIn_Click(object sender, CommandEventArgs e)
        {
            OpenPayin();
        }
       
        #region METHODS

        public OrderBook GetOrderBook()
        {
            return m_ctlOrderBook;
        }

        private void mnuViewForex_Click(object sender, CommandEventArgs e)
        {
            // A document whose client control is named ctlForex already being open stops a second
            // Forex document from being created.
            foreach (NUIDocument doc in m_DocMan.Documents)
            {
                if (doc.Client.Name == "ctlForex")
                {
                    return;
                }
            }

            List<string> indexnames = new List<string>()
								{
									"EUR/USD", "EUR/GBP", "USD/CHF", "JPY/USD", "EUR/CHF",
									"GBP/USD", "EUR/USD", "AUD/USD", "NZD/USD", "USD/CAD"
								};
            ctlForex forexControl = new ctlForex();
            forexControl.InitializePairs(indexnames);
            forexControl.Dock = DockStyle.Fill;
            NUIDocument docForex = new NUIDocument("Forex", -1, forexControl);
            m_DockManager.DocumentManager.AddDocument(docForex);


        }
	
		private void mnuScriptHelp_Click(object sender, CommandEventArgs e)
        {
            // The help file is expected in the Res folder under the application's startup
            // directory.
            OpenURL(Application.StartupPath + "\\Res\\TradeScript.pdf", "TradeScript Help");
        }

        private void mnuTwitter_Click(object sender, CommandEventArgs e)
	    {
	        // Does nothing when no chart is active.
	        if (m_ActiveChart == null) { return; }
	        m_ActiveChart.ShowTwitter();
	    }


        #endregion
    }
}
