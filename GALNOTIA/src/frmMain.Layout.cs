/*
 * Manages the form's docking layout and market watch documents, routes live prices and admin
 * messages to the UI, and forwards quotes over a socket. LoadLayout restores the binary dock state
 * from a file named "Layout". PerformLoadAndUpdateLayout and DocforLayoutRestore then attach new
 * controls to restored documents whose Client is null, choosing each control by the document
 * title. Market watches live in _ddfUserMktWtchDictionary keyed by name, and mktcount counts them
 * against a limit of 5. Price updates are pushed into the market watch grids and the alert engine,
 * and, once SplashscreenLoad is set, out through the socket and into the m_priceUpdates cache.
 */
#region

using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Web;
using System.Windows.Forms;
using Nevron.UI;
using Nevron.UI.WinForm;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using GALNOTIA.Forms;
using Newtonsoft.Json;
using System.Globalization;
using Modulus;
using GALNOTIA.DataFeed;
using System.Web.SessionState;
using GALNOTIA.User_Controls;
using M4.Properties;

#endregion

namespace GALNOTIA
{
    /// <summary>
    /// Current main form.
    /// </summary>
    public partial class frmMain : NForm
    {
        //to avoid up and down arrow keys in chart combobox
        private void cboDaysChartFixed_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled stops the combo box from acting on it, so Up and Down never
            // change the selected item.
            if(e.KeyCode==Keys.Down || e.KeyCode == Keys.Up)
            {
                e.Handled = true;
            }
        }
        /// <summary>
        /// Loads the saved layout, then attaches a new default ctlData to the first restored
        /// document titled "Default MW" that has no client, registers it under "Default" and makes
        /// it the active document. The break stops after that one document. Dictionary.Add throws
        /// if a "Default" entry already exists.
        /// </summary>
        public void PerformLoadAndUpdateLayout()
        {
            LoadLayout();
            foreach (NUIDocument doc in m_DocMan.Documents)
            {
                if (doc is not null)
                {
                    if (doc.Client is null)
                    {
                        if (doc.Text == "Default MW")
                        {
                            // The symbol panel is created disabled and is enabled again only after
                            // the control is attached to the document below.
                            m_ctlData = new ctlData(this)
                            {
                                Dock = DockStyle.Fill,
                                symPanel = { Enabled = false },
                                isdefaultmw = true
                            };



                            // This counter is the one mnumktwatch_Click checks against the limit
                            // of 5.
                            mktcount = mktcount + 1;
                            _ddfUserMktWtchDictionary.Add("Default", m_ctlData);
                            doc.Client = m_ctlData;
                            m_ctlData.symPanel.Enabled = true;
                            m_DockManager.DocumentManager.ActiveDocument = doc;
                            UpdateStyle(false);
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills every restored document that has no client. User market watches are recognised by
        /// " MW" in the title, and other titles are matched exactly in the switch. Every panel
        /// built here is given the current m_ctlData, which is the default watch only if
        /// PerformLoadAndUpdateLayout ran first. A title that matches nothing keeps a null Client.
        /// </summary>
        public void DocforLayoutRestore()
        {
            foreach (NUIDocument doc in m_DocMan.Documents)
            {
                if (doc is not null)
                {
                    if (doc.Client is null)
                    {
                        // "Default MW" is excluded because PerformLoadAndUpdateLayout already
                        // handles it under the key "Default".
                        if (doc.Text.Contains("MW") && doc.Text != "Default MW")
                        {
                            // The dictionary key is the title with every " MW" removed, so "Nifty
                            // MW" becomes "Nifty". This matches how mnumktwatch_Click builds
                            // titles from names.
                            var mwName = Regex.Replace(doc.Text, " MW", "");
                            var mwCtlData = new ctlData(this)
                            {
                                Dock = DockStyle.Fill,
                                symPanel = { Enabled = false }
                            };
                            mktcount = mktcount + 1;
                            doc.Client = mwCtlData;
                            mwCtlData.symPanel.Enabled = true;
                            _ddfUserMktWtchDictionary.Add(mwName, mwCtlData);
                        }
                        // Market watch titles reach this switch too, but they match no case, so
                        // they keep the client attached above.
                        switch (doc.Text)
                        {
                            case "Trade Book":
                                m_ctlTradeBook = GALNOTIA.User_Controls.TradeBook.GetInstance(this, m_ctlData);
                                m_ctlTradeBook.Dock = DockStyle.Fill;
                                doc.Client = m_ctlTradeBook;
                                break;
                            case "Order Book":
                                m_ctlOrderBook = GALNOTIA.User_Controls.OrderBook.GetInstance(this, m_ctlData);
                                m_ctlOrderBook.Dock = DockStyle.Fill;
                                doc.Client = m_ctlOrderBook;
                                break;
                            case "Admin Positions":
                                ctlHoldings = GALNOTIA.User_Controls.ctlHoldings.GetInstance(this, m_ctlData);
                                ctlHoldings.Dock = DockStyle.Fill;
                                doc.Client = ctlHoldings;
                                break;
                            case "Holdings":
                                t1Holdings = GALNOTIA.User_Controls.ctlDematHoldings.GetInstance(this, m_ctlData, false);
                                t1Holdings.Dock = DockStyle.Fill;
                                doc.Client = t1Holdings;
                                break;
                            case "Cash Position":
                                ctlAccounts = GALNOTIA.User_Controls.CashPosition.GetInstance(this, m_ctlData);
                                ctlAccounts.Dock = DockStyle.Fill;
                                doc.Client = ctlAccounts;
                                break;
                            case "Generated Alerts":
                                _alertsLog = GALNOTIA.User_Controls.ctlAlertsLog.GetInstance(this, m_ctlData);
                                _alertsLog.Dock = DockStyle.Fill;
                                doc.Client = _alertsLog;
                                break;
                            case "Alert Manager":
                                _alertsmanager = GALNOTIA.User_Controls.ctlAlertManager.GetInstance(this, m_ctlData);
                                _alertsmanager.Dock = DockStyle.Fill;
                                doc.Client = _alertsmanager;
                                break;
                            case "News Reader":
                                NewsReader newsreader = new NewsReader()
                                {
                                    Dock = DockStyle.Fill
                                };
                                doc.Client = newsreader;
                                break;
                        }
                    }
                }
            }
            // The style refresh runs once, after all documents have clients.
            UpdateStyle(true);
        }


        /// <summary>
        /// Empties any existing layout file, removes every document whose client name is one of the
        /// six listed names so those documents are not persisted, and then writes the docking state
        /// in binary form to "Layout".
        /// </summary>
        public void SaveLayout()
        {
            // Clearlayout opens the file with FileMode.Open, which throws if the file is missing,
            // so the existence check has to come first.
            if (File.Exists("Layout"))
            {
                Clearlayout();
            }

            // The flag stays true after this method returns.
            layoutsaving = true;
            foreach (NUIDocument doc in m_DockManager.DocumentManager.Documents)
            {
                if (doc.Client.Name == "ctlChart" || doc.Client.Name == "ctlAlert" || doc.Client.Name == "ctlBacktest" || doc.Client.Name == "ctlWeb" || doc.Client.Name == "ctlScanner" || doc.Client.Name == "ctlScreeners")
                    m_DockManager.DocumentManager.RemoveDocument(doc);
            }
            NDockingFrameworkState state = new NDockingFrameworkState(m_DockManager)
            {
                Format = PersistencyFormat.Binary
            };
            // "Layout" is a relative path, so it resolves against the process's current directory,
            // as it does in LoadLayout and Clearlayout.
            state.Save("Layout");
        }

        /// <summary>
        /// Restores the docking state only when the file exists. Otherwise the current layout is
        /// left as it is. The file must be in the same binary format that SaveLayout writes.
        /// </summary>
        public void LoadLayout()
        {
            NDockingFrameworkState state = new NDockingFrameworkState(m_DockManager)
            {
                Format = PersistencyFormat.Binary
            };
            if (File.Exists("Layout"))
            {
                state.Load("Layout");
            }
        }

        /// <summary>
        /// Adds a user market watch. It refuses once 5 are open, asks for a name through a dialog
        /// that sets ClientAddedMktWatchName, and rejects an empty or duplicate name. It then hosts
        /// a new ctlData in a document titled with the name plus " MW", which is the suffix
        /// DocforLayoutRestore relies on after a restore.
        /// </summary>
        private void mnumktwatch_Click(object sender, CommandEventArgs e)
        {
            if (mktcount >= 5)
            {
                MessageBox.Show("Maximum of 5 market watches can be added at a time.", Global.AppName);
                return;
            }
            // The name is cleared first so a cancelled dialog leaves it null, and the method
            // returns below.
            ClientAddedMktWatchName = null;
            FrmNameYourMktWatch mwn = new FrmNameYourMktWatch(this);
            mwn.ShowDialog();
            if (string.IsNullOrEmpty(ClientAddedMktWatchName))
                return;
            if (_ddfUserMktWtchDictionary.ContainsKey(ClientAddedMktWatchName))
            {
                MessageBox.Show("Market watch with the same name already exist", Global.AppName);
                return;
            }
            var mktWatch12 = new ctlData(this) { Dock = DockStyle.Fill, symPanel = { Enabled = false } };

            var mktDocument = new NUIDocument(ClientAddedMktWatchName + " MW", -1, mktWatch12);
            mktcount = mktcount + 1;
            if (mktDocument.Text.Contains("MW"))
            {
                // The size is parsed with the invariant culture, so a stored "9.75" reads as 9.75
                // even under a locale that uses a comma as the decimal separator.
                mktDocument.Client.Font = new Font(
                    new FontFamily(AppSettings.FontSettings.Font),
                    float.Parse(AppSettings.FontSettings.Size, CultureInfo.InvariantCulture),
                    AppSettings.FontSettings.FontStyle);
                mktDocument.Client.ForeColor = AppSettings.FontSettings.Color;
            }
            m_DocMan.AddDocument(mktDocument);
            // Pushes the splitter to the far edge. For example, a width of 800 and a splitter
            // width of 4 gives a distance of 796, which leaves the second panel about as small as
            // it can be. This runs after AddDocument so that the width is the docked width.
            mktWatch12.SplitContainer1.SplitterDistance = mktWatch12.SplitContainer1.Width - mktWatch12.SplitContainer1.SplitterWidth;
            _ddfUserMktWtchDictionary.Add(ClientAddedMktWatchName, mktWatch12);
        }

        #region DataFeed Events

        /// <summary>
        /// Market data update event handler.
        /// </summary>
        private void CallBackObj_MarketDataUpdate(DDFDataManager.PriceUpdate quote)
        {

            // Feed callbacks can arrive on another thread. BeginInvoke queues the same call on the
            // UI thread without blocking the caller.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(() => CallBackObj_MarketDataUpdate(quote)));
                return;
            }
            // The disposed check runs after marshalling, so an update that was queued before the
            // form closed is dropped.
            if (m_Disposed)
                return;

            if (string.IsNullOrWhiteSpace(quote.Key)) return;

            // Each pass updates one watch's grid. A null watch, or a quote whose exchange or key
            // is not in ContractDictionary, returns from the whole method, so no later watch is
            // updated either. The contract lookup does not depend on the watch, so an unknown
            // contract stops on the first pass.
            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                var mwCtlData = kvp.Value;
                if (mwCtlData == null)
                    return;
                // If no default control is set, the first watch seen becomes m_ctlData, which the
                // admin message path and the panels rely on.
                if (m_ctlData == null)
                    m_ctlData = mwCtlData;

                if (!ContractDictionary.ContainsKey(quote.Exchange))
                    return;
                if (!ContractDictionary[quote.Exchange].ContainsKey(quote.Key))
                    return;
                var scrip = ContractDictionary[quote.Exchange][quote.Key];
                quote.Token = scrip.Token;
                mwCtlData.UpdateGrid(quote, ContractDictionary[quote.Exchange][quote.Key].LMultiplier);
                // This runs once per watch, so with three watches open the alert engine receives
                // the same tick three times.
                DataApi.RealTimeUpdate(scrip.StrTrdSymbol, DateTime.Now, quote.Price / quote.Divisor,
                    quote.Volume, true, scrip.Exchange, scrip.LLotSize, false); //Updates Alerts
                // The cache key joins the exchange and the token, so exchange NSE with token 22
                // gives "NSE_22". A later quote for that contract overwrites the earlier one.
                var val = scrip.Exchange + "_" + scrip.Token;
                if (SplashscreenLoad)
                {
                    Senddatatoexcel(quote);
                    m_priceUpdates[val] = quote;
                }
            }

        }

        /// <summary>
        /// Called when an admin message is received.
        /// </summary>
        /// <param name="AdmMsg">Admin message string.</param>
        private void Orders_AdmMsgRcvEvent(string AdmMsg)
        {
            // Deserialises the message, takes its "payload" field as JSON text, and deserialises
            // that again to read "raw_message". The text is written to the output window of
            // m_ctlData, which throws if m_ctlData is still null. A message that contains links
            // opens a task dialog with clickable links; any other message opens a timed popup.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { Orders_AdmMsgRcvEvent(AdmMsg); }));
                return;
            }

            dynamic data = Global.JsonDeserialize<dynamic>(AdmMsg);

            var payload = Global.JsonDeserialize<Dictionary<string, object>>(data["payload"].ToString());
            var rawMessage = payload["raw_message"];

            m_ctlData.OutputWindow1.DisplayConnectionStatus("Admin Message: " + rawMessage, OutputWindow.OutputIcon.Info, "",
                Global.LatestCurrentTime.ToString(), Color.Brown);

            Regex regx = new Regex(@"(http|https)://([\w+?\.\w+])+([a-zA-Z0-9\~\!\@\#\$\%\^\&amp;\*\(\)_\-\=\+\\\/\?\.\:\;\'\,]*)?",
                RegexOptions.IgnoreCase);
            MatchCollection matches = regx.Matches(rawMessage);
            if (matches.Count > 0)
            {
                Displayadminmessage(rawMessage, matches);
            }
            else
            {
                ShowPopupAdminMessage(rawMessage);
            }
        }

        /// <summary>
        /// Shows a popup centred on the primary screen's working area. The offsets are half the
        /// default 250 by 125 size, so a 1920 by 1040 area puts the corner at (835, 458). Messages
        /// longer than 287 characters get a height of 175, but the location is still computed for a
        /// height of 125.
        /// </summary>
        private void ShowPopupAdminMessage(string message)
        {
            NPopupNotify pn = new NPopupNotify();
            pn.Caption.Content.Text = "Admin message";
            pn.VisibleSpan = 10000;
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resNames = asm.GetManifestResourceNames();
            NImageAndTextItem item = pn.Content;
            item.TextMargins = new NPadding(0, 4, 0, 0);
            item.Text = message;
            // Move the popup to a particular location on the screen
            Point location = new Point(
            (Screen.PrimaryScreen.WorkingArea.Width / 2) - 125,
            (Screen.PrimaryScreen.WorkingArea.Height / 2) - 62);
            // Resize the popup
            Size size = new Size(250, 125);
            if (message.Length > 287)
            {
                size = new Size(250, 175);
            }
            pn.PreferredBounds = new Rectangle(location, size);
            pn.Show();
        }

        /// <summary>
        /// Displays the content of messages from admin.
        /// </summary>
        /// <param name="adminMessageUpdate">The admin msg.</param>
        private void Displayadminmessage(string adminMessageUpdate, MatchCollection matches)
        {
            using NTaskDialog td = new NTaskDialog();
            td.Palette.Scheme = ColorScheme.Blue;
            td.Title = Global.AppName;
            td.Content.Image = NSystemImages.Information;

            foreach (Match match in matches)
            {
                string link = match.Value;
                adminMessageUpdate = adminMessageUpdate.Replace(link,
                    "<a href='" + match.Value + "'>" + match.Value + "</a>");
            }
            td.Content.HyperLinkClick += Content_HyperLinkClick;
            td.Content.Text = adminMessageUpdate;
            // Resize the popup
            Size size = new Size(250, 125);
            // The length is measured after the anchor markup has been added, so the markup counts
            // toward the 287-character threshold.
            if (adminMessageUpdate.Length > 287)
            {
                size = new Size(250, 175);
            }
            td.DisplayPosition = TaskDialogDisplayPosition.BottomRight;
            td.Content.Width = size.Width;
            td.Content.Height = size.Height;
            td.Show();
            td.Content.Focus();
        }

        /// <summary>
        /// Opens a clicked link only if it parses as an absolute http or https URI. Other schemes
        /// are ignored, and any exception from starting the process is swallowed.
        /// </summary>
        private void Content_HyperLinkClick(object sender, NHyperLinkEventArgs e)
        {
            try
            {
                if (Uri.TryCreate(e.Url, UriKind.Absolute, out Uri uri) &&
                    (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                {
                    System.Diagnostics.Process.Start(uri.AbsoluteUri);
                }
            }
            catch
            {
                // ignored
            }
        }
        #endregion

        //Method to Senddata to Excel from CallbackObj MarketDataUpdate
        public void Senddatatoexcel(DDFDataManager.PriceUpdate snapQuote)
        {
            // Nothing is sent until RemoteEp has been set, and null quotes are skipped.
            if (RemoteEp != null && snapQuote != null)
            {

                var z = new MarketDataToExcel(snapQuote);
                // Array.Resize pads shorter arrays with default values and truncates longer ones.
                // This fixes the symbol at 30 elements and the exchange at 3, so every datagram
                // has the same layout.
                Array.Resize(ref z.TradingSymbol, 30);
                Array.Resize(ref z.Exchange, 3);
                var data = getBytes(z);
                WinSocket.Send(data, data.Length, RemoteEp);
            }
        }
        /// <summary>
        /// Converts the struct to bytes through unmanaged memory. A zeroed buffer is copied in
        /// first so that any padding bytes come out as zero, the struct is marshalled over it, and
        /// the result is copied back before the memory is freed. The array length is Marshal.SizeOf
        /// of the struct.
        /// </summary>
        private byte[] getBytes(MarketDataToExcel str)
        {
            int size = Marshal.SizeOf(str);
            byte[] arr = new byte[size];

            IntPtr ptr = Marshal.AllocHGlobal(size);
            Marshal.Copy(arr, 0, ptr, size);
            Marshal.StructureToPtr(str, ptr, true);
            Marshal.Copy(ptr, arr, 0, size);
            Marshal.FreeHGlobal(ptr);
            return arr;
        }

        public void ClearEvent()
        {
        }

        private void mnuOutWindow_Click(object sender, CommandEventArgs e)
        {
            // Only watches whose key contains "Default" are toggled, so user market watches keep
            // their output panels as they are.
            foreach (KeyValuePair<string, ctlData> kvp in _ddfUserMktWtchDictionary)
            {
                if (kvp.Key.Trim().Contains("Default"))
                {
                    var _ctlData = kvp.Value;
                    // A checked item means the output panel is showing. Clicking collapses Panel2
                    // and resizes the control, or restores the panel without resizing, and flips
                    // the check to match.
                    if (mnuOutWindow.Checked)
                    {
                        _ctlData.SplitContainer1.Panel2Collapsed = true;
                        _ctlData.ResizeMe();
                        mnuOutWindow.Checked = false;
                    }
                    else
                    {
                        _ctlData.SplitContainer1.Panel2Collapsed = false;
                        mnuOutWindow.Checked = true;
                    }
                }
            }
        }

        /// <summary>
        /// Truncates the layout file to zero length instead of deleting it. It throws if the file
        /// does not exist.
        /// </summary>
        internal void Clearlayout()
        {
            FileStream cvfile = File.Open("Layout", FileMode.Open);
            cvfile.SetLength(0);
            cvfile.Close();
        }

        private void mnuShortcuts_Click(object sender, CommandEventArgs e)
        {
            // Opens a local HTML page from the Res folder under the application's startup path.
            OpenURL(Application.StartupPath + "\\Res\\st.html", Global.AppName + " Shortcuts");
        }

        /// <summary>
        /// Shows the Screeners document. The menu item is disabled while this runs and is enabled
        /// again on both return paths. The control instance is fetched even when an existing
        /// "Screeners" document is only re-activated.
        /// </summary>
        private void mnuScreeners_Click(object sender, CommandEventArgs e)
        {
            mnuScreeners.Enabled = false;
            ctlScreeners = GALNOTIA.User_Controls.ctlScreeners.GetInstance(this, m_ctlData);
            ctlScreeners.Dock = DockStyle.Fill;
            var IsScreenersExists = false;
            NUIDocument _screenersNUIDoc = null;
            foreach (var doc in m_DocMan.Documents.Where(doc => doc.Text == "Screeners"))
            {
                _screenersNUIDoc = doc;
                IsScreenersExists = true;
                break;
            }
            if (IsScreenersExists)
            {
                m_DocMan.ActiveDocument = _screenersNUIDoc;
                mnuScreeners.Enabled = true;
                return;
            }
            var screenersNUIDocument = new NUIDocument("Screeners", -1, ctlScreeners);
            m_DockManager.DocumentManager.AddDocument(screenersNUIDocument);
            mnuScreeners.Enabled = true;
        }

        /// <summary>
        /// Follows the same pattern as mnuScreeners_Click. An existing "Alert Manager" document,
        /// such as one restored by DocforLayoutRestore, is activated instead of adding a second
        /// one.
        /// </summary>
        private void mnuAlertManager_Click(object sender, CommandEventArgs e)
        {
            mnuAlertManager.Enabled = false;
            ctlAlertManager = GALNOTIA.User_Controls.ctlAlertManager.GetInstance(this, m_ctlData);
            ctlAlertManager.Dock = DockStyle.Fill;
            var IsAlertssManagerExists = false;
            NUIDocument _alertsManagerNUIDoc = null;
            foreach (var doc in m_DocMan.Documents.Where(doc => doc.Text == "Alert Manager"))
            {
                _alertsManagerNUIDoc = doc;
                IsAlertssManagerExists = true;
                break;
            }
            if (IsAlertssManagerExists)
            {
                m_DocMan.ActiveDocument = _alertsManagerNUIDoc;
                mnuAlertManager.Enabled = true;
                return;
            }
            var AlertsManagerNUIDocument = new NUIDocument("Alert Manager", -1, ctlAlertManager);
            m_DockManager.DocumentManager.AddDocument(AlertsManagerNUIDocument);
            mnuAlertManager.Enabled = true;
        }
    }
}
