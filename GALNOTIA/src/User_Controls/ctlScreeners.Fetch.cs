/*
 * Fetches a screener list from the Ray API for the choices in the three combo boxes, loads it into
 * ScreenersDataGridView, then copies each grid row into a Screeners object. The combo box texts
 * serve as keys into the GainerLoser, PredefinedIndex and NoOfDays dictionaries, which supply the
 * endpoint, the response field and the query values. LoadData must fill the grid before the row
 * loop reads its cells.
 */
using GALNOTIA.DataFeed;
using Newtonsoft.Json;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Ray;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace GALNOTIA.User_Controls
{
    public partial class ctlScreeners : UserControl
    {
        private async void FetchScreeners()
        {
            try
            {
                // timer1 is stopped here. Only the end of the success path and the catch start it
                // again, so every early return and error branch below leaves it stopped.
                timer1.Stop();
                // An empty combo box ends the fetch silently. cboDays is checked only while it is
                // visible.
                if (cboGainerLoser.Items.Count <= 0)
                {
                    return;
                }
                if (cboPredefinedIndex.Items.Count <= 0)
                {
                    return;
                }
                if (cboDays.Visible && cboDays.Items.Count <= 0)
                {
                    return;
                }

                // The selected texts are used below to index the dictionaries directly, so each
                // one must be a key.
                if (!GainerLoser.ContainsKey(cboGainerLoser.SelectedItem.ToString()))
                {
                    return;
                }

                if (!PredefinedIndex.ContainsKey(cboPredefinedIndex.SelectedItem.ToString()))
                {
                    return;
                }

                // ApiName is the endpoint path. ResponseName is the field inside data that holds
                // the rows, and an empty ResponseName means data itself is the array.
                string sUrl = GainerLoser[cboGainerLoser.SelectedItem.ToString()].ApiName.ToString();
                string StrDataName = GainerLoser[cboGainerLoser.SelectedItem.ToString()].ResponseName.ToString();

                string sPredefinedIndex = "";

                // NSE adds no index filter. The first parameter gets ? and a later one gets &, so
                // index value V and days value D give ApiName?index=V&days=D, while NSE with days
                // D gives ApiName?days=D.
                if(cboPredefinedIndex.SelectedItem.ToString() != "NSE")
                {
                    sPredefinedIndex = "?index=" + PredefinedIndex[cboPredefinedIndex.SelectedItem.ToString()].ToString();
                }

                string sDays = "";

                if (cboDays.Visible && NoOfDays.ContainsKey(cboDays.SelectedItem.ToString()))
                {
                    if (sPredefinedIndex == "")
                    {
                        sDays = "?";
                    }
                    else
                    {
                        sDays = "&";
                    }

                    sDays += "days=" + NoOfDays[cboDays.SelectedItem.ToString()].ToString();                    
                }

                var connector = RayApi.Instance(Global.data_server, Global.feed_server);

                var response = await connector.ScreenersAsync(sUrl + sPredefinedIndex + sDays);

                // Deserialize the response JSON string to a dictionary
                var dataDictionary = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(response);

                // StrArray is set only when status is success. A response with no errors and
                // neither known status falls through to the null check and returns.
                dynamic StrArray = null;

                // Check if the response JSON contains an "errors" key
                if (dataDictionary.ContainsKey("errors"))
                {
                    string strErrors = "Error occurred: ";

                    dynamic errors = JsonConvert.DeserializeObject<Dictionary<string, dynamic>>(dataDictionary["errors"].ToString());

                    if (errors.ContainsKey("detail"))
                    {
                        strErrors += errors["detail"];
                    }
                    
                    MessageBox.Show(strErrors, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
                else if (dataDictionary["status"] == "success")
                {                    
                    string messages = "";
                    
                    if (StrDataName != "")
                    {
                        messages = JsonConvert.SerializeObject(dataDictionary["data"][StrDataName]);
                    }
                    else
                    {
                        // Only a single value exists inside data i.e. data : []
                        messages = JsonConvert.SerializeObject(dataDictionary["data"]);
                    }

                    StrArray = Global.JsonDeserialize<dynamic>(messages);

                    // Rows are cleared only after the data has deserialized, so a parse exception
                    // above leaves the previous rows shown.
                    ScreenersDataGridView.Rows.Clear();
                }
                else if (dataDictionary["status"] == "error")
                {                    
                    var message = Convert.ToString(JsonConvert.SerializeObject(dataDictionary["message"]));

                    // A message containing unauthorised, in any letter case, ends the whole
                    // process after the dialog.
                    if (message.ToLower().Contains("unauthorised"))
                    {
                        MessageBox.Show("User id " + UserProfile.LoginId + " logged out,please relogin", Global.AppName);
                        System.Environment.Exit(0);
                    }

                    string ans = " Screeners not fetched. Error reason : +  {0}.";
                    MessageBox.Show(string.Format(ans, (object)JsonConvert.SerializeObject(dataDictionary["message"])));
                    return;
                }

                if (StrArray == null)
                {
                    return;
                }

                // The loop below reads back the cells that LoadData fills, so its column names
                // must match the grid's columns.
                LoadData(StrArray, NoOfDays[cboDays.SelectedItem.ToString()].ToString());

                // Each row is appended to NewScreenersList, and the list is not cleared in this
                // method. A missing LTP becomes 0, while a missing PrevClose keeps the object's
                // default.
                foreach (DataGridViewRow Row in ScreenersDataGridView.Rows)
                {
                    Screeners ScreenersObj = new Screeners();

                    ScreenersObj.GainerLoser = GainerLoser[cboGainerLoser.SelectedItem.ToString()].ApiName.ToString();
                    ScreenersObj.PredefinedIndex = PredefinedIndex[cboPredefinedIndex.SelectedItem.ToString()].ToString();
                    ScreenersObj.Days = NoOfDays[cboDays.SelectedItem.ToString()].ToString();
                    ScreenersObj.Exchange = Row.Cells["dgvExchange"].Value.ToString();
                    ScreenersObj.TradingSymbol = Row.Cells["dgvSymbol"].Value.ToString();
                    ScreenersObj.Token = Row.Cells["dgvToken"].Value.ToString();

                    if (Row.Cells["dgvLTP"].Value != null)
                    {
                        ScreenersObj.LTP = Convert.ToDecimal(Row.Cells["dgvLTP"].Value.ToString());
                    }
                    else
                    {
                        ScreenersObj.LTP = 0;
                    }
                    
                    ScreenersObj.DaysChange = Row.Cells["dgvDaysChange"].Value.ToString();
                    ScreenersObj.DaysPerChange = Row.Cells["dgvDaysPerChange"].Value.ToString();
                    ScreenersObj.Volume = Convert.ToDecimal(Row.Cells["dgvVolume"].Value.ToString());
                    ScreenersObj.TurnoverValue = Convert.ToDecimal(Row.Cells["dgvTurnoverValue"].Value.ToString());

                    if (Row.Cells["dgvPrevClose"].Value != null)
                    {
                        ScreenersObj.PrevClose = Convert.ToDecimal(Row.Cells["dgvPrevClose"].Value.ToString());
                    }

                    NewScreenersList.Add(ScreenersObj);
                }

                ScreenersDataGridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

                // The format gives the weekday, day, month name, year and 24-hour time, followed
                // by the AM/PM designator.
                LblTimeUpdate.Text = "Last Updated Time : " + Global.LatestCurrentTime.ToString("dddd, dd MMMM yyyy HH:mm:ss tt");
                LblTimeUpdate.ForeColor = Color.Black;
                LblTimeUpdate.Visible = true;

                timer1.Start();
            }
            catch(Exception ex)
            {
                // Network, JSON and cell conversion failures are only traced, and the timer
                // resumes.
                System.Diagnostics.Trace.WriteLine("Screeners fetch failed: " + ex);
                timer1.Start();
            }
        }
    }
}
