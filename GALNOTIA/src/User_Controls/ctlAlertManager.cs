/*
 * Loads the user's alerts from the server through RayApi and turns each JSON record into a
 * BasicAlert kept in BasicAlertList. It then writes one grid row per alert, with exchange and
 * alert id in hidden columns. The footer buttons read the selected row back through the
 * GetSelected helpers. Edit pairs the selected id with the cached BasicAlert and opens
 * frmBasicAlert, while pause and delete send the id straight to the server. One shared instance is
 * kept in _instance, and the list is reloaded by FetchAlerts on construction, on Refresh and
 * through RefreshGridData.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Nevron.UI.WinForm.Controls;
using Ray;

namespace GALNOTIA.User_Controls;

public partial class ctlAlertManager : UserControl
{
    /// <summary>
    /// Shared by GetInstance and GetInstanceIfExisting; it is set only when GetInstance builds a
    /// new control.
    /// </summary>
    public static ctlAlertManager _instance;
    private frmMain _main;
    private readonly ctlData _ctlData;
    /// <summary>
    /// Rebuilt on every successful fetch; btnEdit_Click searches it by alert id to get the full
    /// alert, including values the grid does not show.
    /// </summary>
    private List<BasicAlert> BasicAlertList = new List<BasicAlert>();
    

    public static ctlAlertManager GetInstance(frmMain main, ctlData ctlData)
    {
        // Once an undisposed control exists, later calls return it and ignore their arguments.
        if (_instance is null || _instance.IsDisposed)
        {
            _instance = new ctlAlertManager(main, ctlData);
        }
        return _instance;
    }

    public static ctlAlertManager GetInstanceIfExisting()
    {
        // A disposed control counts as absent, so callers get null rather than a control that can
        // no longer be shown.
        if (_instance is null || _instance.IsDisposed)
        {
            return null;
        }
        return _instance;
    }

    public ctlAlertManager(frmMain main, ctlData ctlData)
    {
        _main = main;
        _ctlData = ctlData;
        // InitializeComponent must run first because FetchAlerts writes into AlertDataGridView.
        InitializeComponent();
        FetchAlerts();
		
    }

    /// <summary>
    /// Being async void, callers continue as soon as the request is awaited; the rest runs later on
    /// the UI thread, and exceptions are not returned to the caller.
    /// </summary>
    private async void FetchAlerts()
    {
        try
        {
        var data = await RayApi.Instance(Global.data_server, Global.feed_server).AlertManagerAsync();
        var postdata = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(data);
        dynamic results = null;
        // A top-level "errors" object means the request failed; its "detail" text, if any, is
        // shown and the grid is left as it was.
        if (postdata.ContainsKey("errors"))
        {
            string result = "Error occurred: ";
            var errors = JsonConvert.DeserializeObject<Dictionary<string, object>>(postdata["errors"].ToString());
            if (errors.ContainsKey("detail"))
            {
                result += errors["detail"];
            }
            MessageBox.Show(result, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return;
        }

        if (postdata["status"] == "success")
        {
            results = Global.JsonDeserialize<object>(JsonConvert.SerializeObject(postdata["data"]));
            // Grid and list are emptied only on success, so the row index used below starts at
            // zero and matches each added row.
            AlertDataGridView.Rows.Clear();
            BasicAlertList = new List<BasicAlert>();
        }
        else if (postdata["status"] == "error")
        {
            // A message containing "unauthorised" means the session has ended, and the whole
            // process exits with code 0.
            if (JsonConvert.SerializeObject(postdata["message"]).ToLower().Contains("unauthorised"))
            {
                MessageBox.Show($"User id {UserProfile.LoginId} logged out,please relogin", Global.AppName);

                System.Environment.Exit(0);
            }
            MessageBox.Show(string.Format(" Screeners not fetched. Error reason : +  {0}.",
                JsonConvert.SerializeObject(postdata["message"])));
            return;
        }

        // A status other than "success" or "error" leaves results null, so nothing on screen
        // changes.
        if (results == null)
        {
            return;
        }
        foreach (var rec in results)
        {
            var basicAlertData = new BasicAlert(((JContainer)rec["user_set_values"]).Count)
            {
                AlertId = rec["id"],
                ClientId = rec["client_id"],
                Condition = rec["condition_type"],
                Exchange = rec["exchange"],
                Expiry = rec["expiry"],
                Frequency = rec["frequency"],
                InstrumentToken = rec["token"],
                StateAfterExpiry = rec["state_after_expiry"],
                Status = rec["status"],
                TradingSymbol = rec["trading_symbol"],
                UserMessage = rec["user_message"],
                UserSetValues = new decimal[((JContainer)rec["user_set_values"]).Count],
                WaitTime = rec["wait_time"]

            };
            // Each index takes the value at the same position; for three values [100, 200, 300]
            // this gives [100, 200, 300].
            for (int i = 0; i < ((JContainer)rec["user_set_values"]).Count; i++)
            {
                basicAlertData.UserSetValues[i] = Convert.ToDecimal(rec["user_set_values"][i]);
            }

            BasicAlertList.Add(basicAlertData);
        }
        int count = 0;
        foreach (var dataRow in BasicAlertList)
        {
            AlertDataGridView.Rows.Add(new DataGridViewRow());
            DataGridViewRow row = AlertDataGridView.Rows[count];
            row.Cells["dgvSymbol"].Value = dataRow.TradingSymbol;
            // Example: id 42 with message "INFY above 1500" and symbol INFY gives "42:  above
            // 1500".
            row.Cells["dgvAlert"].Value = dataRow.AlertId + ": " + dataRow.UserMessage.Replace(dataRow.TradingSymbol, "");
            // WaitTime is in seconds and is divided using integer division, so 300 gives "5mn(s)"
            // and 90 gives "1mn(s)".
            row.Cells["dgvFrequency"].Value = Convert.ToInt32(dataRow.WaitTime) / 60 + "mn(s)";
            DateTime datetime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Expiry is seconds since the Unix epoch, added to the UTC epoch and then converted
            // to local time; 86400 shows one day after the epoch in local time.
            DateTime alerttime = datetime.AddSeconds(dataRow.Expiry).ToLocalTime();
            row.Cells["dgvExpiry"].Value = alerttime.ToString("dd/MM/yyyy HH:mm");
            row.Cells["dgvStatus"].Value = dataRow.Status.ToUpper();
            row.Cells["dgvExchange"].Value = dataRow.Exchange;
            row.Cells["dgvAlertID"].Value = dataRow.AlertId;
            count++;
        }
        AlertDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
        }
        catch (Exception ex)
        {
            MessageBox.Show("Error occurred: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }

    private void btnRefresh_Click(object sender, EventArgs e)
    {
        FetchAlerts();
    }

    private void btnEdit_Click(object sender, EventArgs e)
    {
        string trdSymbol = GetSelectedTrdSymbolFromGrid();
        string exchange = GetSelectedExchangeFromGrid();

        // The hidden exchange column and the symbol together identify the contract; with no match
        // the edit form is not opened.
        var contract = _ctlData.ReturnContractGivenExcgAndTrdSymbol(exchange, trdSymbol);

        if (contract == null)
            return;
        frmBasicAlert frmBasicAlert = new frmBasicAlert(contract, _main, "0");
        frmBasicAlert.Text = "Modify Basic Alert";
        frmBasicAlert.btnCreate.Text = "Modify";
        string alertID = GetSelectedAlertIDFromGrid();
        BasicAlert basicAlertData = new BasicAlert(2);

        // If no alert matches the id, the form receives the blank two-value BasicAlert; if several
        // match, the last one wins.
        foreach (var basicAlert in BasicAlertList)
        {
            if (basicAlert.AlertId == alertID)
            {
                basicAlertData = new BasicAlert(basicAlert.UserSetValues.Count());
                basicAlertData = basicAlert;
            }
        }
        frmBasicAlert.EditBasicAlert(basicAlertData);

        frmBasicAlert.ContractData = contract;
        frmBasicAlert.Show();

    }

    public void RefreshGridData()
    {
        FetchAlerts();
    }
    /// <summary>
    /// MultiSelect is off, so these helpers read at most one row and return null when none is
    /// selected.
    /// </summary>
    public string GetSelectedTrdSymbolFromGrid()
    {
        return AlertDataGridView.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Convert.ToString(row.Cells["dgvSymbol"].Value)).FirstOrDefault();
    }
    public string GetSelectedExchangeFromGrid()
    {
        return AlertDataGridView.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Convert.ToString(row.Cells["dgvExchange"].Value)).FirstOrDefault();
    }
    public string GetSelectedAlertIDFromGrid()
    {
        return AlertDataGridView.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Convert.ToString(row.Cells["dgvAlertID"].Value)).FirstOrDefault();
    }
    public string GetSelectedStatusFromGrid()
    {
        return AlertDataGridView.SelectedRows.Cast<DataGridViewRow>()
                .Select(row => Convert.ToString(row.Cells["dgvStatus"].Value)).FirstOrDefault();
    }


    private void btnPause_Click(object sender, EventArgs e)
    {
        // The request only changes the server; the grid shows the new state after the next
        // FetchAlerts.
        if (AlertDataGridView.RowCount > 0)
        {
            var alertID = GetSelectedAlertIDFromGrid();
            var status = GetSelectedStatusFromGrid();
            // Status is shown upper-cased, so it is compared in lower case; "running" becomes
            // "paused" and any other status becomes "running".
            if (status.ToLower() == "running")
                status = "paused";

            else status = "running";

            RayApi.Instance(Global.data_server, Global.feed_server).PauseAlert(alertID, status);
        }

    }

    private void btnDelete_Click(object sender, EventArgs e)
    {
        if (AlertDataGridView.RowCount > 0)
        {
            var alertID = GetSelectedAlertIDFromGrid();
            RayApi.Instance(Global.data_server, Global.feed_server).DeleteAlert(alertID);
        }


    }

    private void btnDeleteAll_Click(object sender, EventArgs e)
    {
        if (AlertDataGridView.RowCount > 0)
        {
            // Deletes every alert on the server without reading the selection; the row check only
            // skips the call when the grid is empty.
            RayApi.Instance(Global.data_server, Global.feed_server).DeleteAlertALL();
        }


    }


}
