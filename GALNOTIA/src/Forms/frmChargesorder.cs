/*
 * Shows a charges breakdown that arrives as JSON through the shared RayApi's BrokerageReply event;
 * the form only listens and sends no request itself. Each reply is moved onto the UI thread, then
 * handled in one of three ways: an "errors" object gives an error box, success fills the value
 * labels, and failure either ends the app on an unauthorised message or reports the reason.
 */
#region Namespace
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using Newtonsoft.Json;
using Ray;
using System.IO;
using System.Drawing;
#endregion
namespace GALNOTIA.Forms
{
    public partial class frmChargesorder : Form
    {
        RayApi api;
        #region Constructors

        public frmChargesorder()
        {
            this.Owner = frmMain.GInstance;
            InitializeComponent();
            if (new System.IO.FileInfo(Global.IconPath).Exists)
            {
                this.Icon = Icon.ExtractAssociatedIcon(Global.IconPath);
            }
            // The handler is attached to the instance returned for the global data and feed
            // servers, so replies raised on that instance reach this form.
            api = RayApi.Instance(Global.data_server, Global.feed_server);
            api.BrokerageReply += Api_BrokerageReply;
        }

        #endregion Constructors

        #region Private Events

        private void Api_BrokerageReply(string message)
        {
            if (InvokeRequired)
            {
                // BeginInvoke runs this method again on the UI thread without blocking the caller,
                // and the return stops the background call from touching labels.
                BeginInvoke((MethodInvoker)(() => { Api_BrokerageReply(message); }));
                return;
            }

            BrokData brokdata = new BrokData();
            var msg = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(message);

            // "errors" is checked before "success", so an error reply never needs a success flag.
            if (msg.ContainsKey("errors"))
            {
                var errorMsg = "Error occurred: ";
                var errors = JsonConvert.DeserializeObject<Dictionary<string,dynamic>>(msg["errors"].ToString());
                if (errors.ContainsKey("detail"))
                {
                    // Without "detail" the box shows only the prefix.
                    errorMsg += errors["detail"];
                }
                MessageBox.Show(errorMsg, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                if (msg["success"])
                {
                    // The data node is turned back into JSON text so it can be read into BrokData.
                    var data = JsonConvert.SerializeObject(msg["data"]);
                    brokdata = Global.JsonDeserialize<BrokData>(data);

                    val_brokerage.Text = brokdata.brokerage; ;
                    val_cttstt.Text = brokdata.stt;
                    val_gst.Text = brokdata.gst;
                    val_othercharges.Text = brokdata.transaction_charges;
                    val_stampcharges.Text = brokdata.stamp_charges;
                    val_totalcharges.Text = brokdata.total_charges;
                    val_SEBI.Text = brokdata.sebi_chrges_per_crore;

                }
                else
                {
                    if (!(msg["success"]))
                    {

                        // Serializing then lowercasing makes the match case-insensitive, so
                        // "Unauthorised" matches; Exit(0) ends the process, so the message below
                        // never shows.
                        if (((string)Convert.ToString(JsonConvert.SerializeObject(msg["message"]))).ToLower().Contains("unauthorised"))
                        {
                            MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                            System.Environment.Exit(0);
                        }
                        // The reason is shown as JSON text, so a string appears inside quotes.
                        MessageBox.Show(string.Format(" Brokerage not fetched. Error reason : +  {0}.", JsonConvert.SerializeObject(msg["message"])));
                    }
                }
            }

        }

        #endregion Private Events

        #region Controls Events

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion Controls Events
    }
}
