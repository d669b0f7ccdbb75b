/*
 * Starts up the main window. The constructor publishes the instance through the static GInstance
 * and hooks document-manager events. The Load handler hides the form, clears the stored password,
 * and checks the licence against the remote service, which also sets the server-based clock. It
 * then restores the window's position and size, creates the data feed, and either builds a default
 * market-watch tab or restores the saved layout. Most menus and toolbars stay disabled until
 * LoadCompleteTasks runs. RegisterEvents connects feed and API replies to handlers, and
 * DeregisterEvents logs out before detaching some of them.
 */
using System;
using System.Collections.Generic;
using Nevron.UI.WinForm.Controls;
using System.ComponentModel;
using Nevron.UI.WinForm.Docking;
using System.IO;
using Nevron.UI;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.ServiceModel;
using GALNOTIA.Properties;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        /// <summary>
        /// Publishes this form through GInstance before anything else runs, because frmMain_Load
        /// reaches the form through that static; LoadChart is kept in m_CmdArg.
        /// </summary>
        public frmMain(string LoadChart)
        {
            InitializeComponent();
            frmMain.GInstance = this;
            this.m_CmdArg = LoadChart;
            this.m_DocMan.ActiveDocumentChanged += this.M_DocMan_OnActiveDocumentChanged;
            this.m_DocMan.DocumentActivated += this.M_DocMan_OnDocumentActivated;
            this.m_DocMan.DocumentClosing += this.M_DocMan_OnDocumentClosing;
            this.m_DocMan.DocumentInserted += this.M_DocMan_OnDocumentInserted;
        }

        /// <summary>
        /// Runs AsyncHelper.CreateOperation through AsyncHelper.Send on _asyncOperation and takes
        /// the result from the closure; if the delegate has not assigned a value by the time Send
        /// returns, the method throws rather than returning null.
        /// </summary>
        public AsyncOperation CreateUIAsyncOperation()
        {
            AsyncOperation asyncOp = null;
            AsyncHelper.Send(_asyncOperation, () =>
            {
                asyncOp = AsyncHelper.CreateOperation();
            });

            if (asyncOp == null)
            {
                throw new ApplicationException("Error creating async operation.");
            }

            return asyncOp;
        }

        /// <summary>
        /// Copies the event to a local first, so a handler removed between the null check and the
        /// call cannot leave a null delegate to invoke.
        /// </summary>
        public virtual void OnAlertGenerated(DataFeed.AlertDetails alert)
        {
            AlertGeneratedEventHandler alertGeneratedEvent = this.AlertGenerated;
            if (alertGeneratedEvent == null)
                return;

            alertGeneratedEvent(alert);
        }

        /// <summary>
        /// Returns true on every path that returns; a rejected key stops startup only through
        /// Environment.Exit inside this method.
        /// </summary>
        public bool CheckLicense()
        {
            frmMain.LicenseKey = Properties.Settings.Default.Username;
            modulusfe.platform.Service service = new modulusfe.platform.Service();
            try
            {
                // Local time is assigned first so that LatestCurrentTime already holds a value if
                // any of the service calls below throw.
                Global.LatestCurrentTime = DateTime.Now;
                service.LoggedUsers(Properties.Settings.Default.Username, 1);
                // The server returns a count of seconds, which is added to a fixed base instant;
                // for example, 90 seconds gives the base plus one minute thirty.
                Global.LatestCurrentTime = new DateTime(1970, 1, 1, 5, 30, 0, 0, DateTimeKind.Utc).AddSeconds(service.LatestTime(Global.versiondate, Properties.Settings.Default.Username));
                // The fetched time and a freshly started stopwatch are taken at the same moment,
                // so the time elapsed since the fetch can be measured from this snapshot.
                _serverTimefetched = Global.LatestCurrentTime;
                _currentTimeStopwatch = new Stopwatch();
                _currentTimeStopwatch.Start();

                string error = service.ValidateLicenseKey(frmMain.ClientID, frmMain.ClientPassword, frmMain.LicenseKey, Properties.Settings.Default.Username);
                // When ValidateLicenseKey returns null or empty, the user sees the invalid-key
                // message, the stored LSTR is cleared and saved, and the process exits.
                if (string.IsNullOrEmpty(error))
                {
                    System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "Invalid license key.", "Error: ", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Properties.Settings.Default.LSTR = "";
                    Properties.Settings.Default.Save();
                    Environment.Exit(0);
                }

            }
            catch (Exception ex)
            {
                // The exception is matched on its exact message text; only this message leads to
                // an activation attempt. A successful activation stores the key in LSTR, which is
                // not saved here, and a failed activation falls through to return true.
                if (ex.Message == "License key not activated")
                {
                    try
                    {
                        bool success = service.ActivateLicenseKey(frmMain.ClientID, frmMain.ClientPassword, frmMain.LicenseKey, Properties.Settings.Default.Username);
                        if (success)
                            Properties.Settings.Default.LSTR = frmMain.LicenseKey;
                        return true;
                    }
                    catch (Exception)
                    {
                    }
                }
                else
                    Global.LatestCurrentTime = DateTime.Now;
            }
            return true;
        }

        /// <summary>
        /// Holds the deferred second half of startup; it stays null until frmMain_Load assigns it.
        /// </summary>
        internal Action LoadCompleteTasks;

        private void frmMain_Load(object sender, EventArgs e)
        {
            // GInstance is this same form; hiding it keeps the window off screen until the licence
            // check passes.
            var frm = frmMain.GInstance;
            frm.Hide();
            this.KeyPreview = true;
            this.Resize += new EventHandler(frmMain_Resize);
            this.frmMainUpdateTimetimer.Tick += new EventHandler(frmMainUpdateTimetimer_Tick);


            mnuVelviviaRegDetails.Properties.Text = "Registration details";
            mnuAbout.Properties.Text = "&About  " + Global.AppName;
            mnuFilePiLock.Properties.Text = "Lock  " + Global.AppName;
            mnuCustomTheme.Properties.Text = "Dark";
            try
            {
                // The password is copied into the Password field and then blanked in the settings
                // and saved, so it does not stay in the settings file after this point.
                Password = Properties.Settings.Default.Password;

                Properties.Settings.Default.Password = "";
                Properties.Settings.Default.Save();

                // In reset-password mode the licence check and the splash-screen statuses are
                // skipped, and the form is not shown again here.
                if (!UserProfile.Reset_password)
                {
                    SplashScreenHelper.BootTimeInformer.SetStatus("Checking License...");

                    if (!CheckLicense())
                    {
                        Environment.Exit(0);
                    }
                    else
                    {
                        frm.Show();
                    }
                }

                // Uses the server-derived time when the fetch succeeded, and the local clock
                // otherwise.
                _lastdumpdate = Global.LatestCurrentTime.Date.ToShortDateString();

                if (!UserProfile.Reset_password)
                {
                    SplashScreenHelper.BootTimeInformer.SetStatus("Clear Alerts");
                }
                ClearAlerts();
                EnableControls(false, false);

                cmdSaveWorkspace.Enabled = true;
                cmdLoadWorkspace.Enabled = true;
                mnuFileLoadChart.Enabled = true;
                mnuFileImportExcel.Enabled = true;
                cmdImportExcel.Enabled = true;

                // An empty LastPos means no geometry was saved. A restored window is held to at
                // least 800 by 550; for example, a saved 700 by 600 becomes 800 by 600.
                if (!Settings.Default.LastPos.IsEmpty)
                {
                    this.Location = Settings.Default.LastPos;
                    this.Size = Settings.Default.LastSize;

                    if (this.Width < 800)
                        this.Width = 800;

                    if (this.Height < 550)
                        this.Height = 550;
                }

                // The form is hidden and sized to the primary screen while it is maximized, and
                // only then are the saved dimensions applied. DoEvents lets pending window
                // messages run before it is hidden and before it is shown again.
                if (Settings.Default.WindowState == FormWindowState.Maximized)
                {
                    this.Visible = false;
                    Application.DoEvents();
                    this.Height = Screen.PrimaryScreen.Bounds.Height;
                    this.Width = Screen.PrimaryScreen.Bounds.Width;
                    this.WindowState = FormWindowState.Maximized;
                    this.Width = Settings.Default.LastSize.Width;
                    this.Height = Settings.Default.LastSize.Height;
                    Application.DoEvents();
                    this.Visible = true;
                }

                if (!UserProfile.Reset_password)
                {
                    SplashScreenHelper.BootTimeInformer.SetStatus("Loading Market Watch...");
                }

                this.nStatusBarPanel5.Text = "0";

                // FSize stays -1 when there is no Layout file and is 0 when the file is empty;
                // both cases build the default tab at the branch below.
                long FSize = -1;// For Checking the workspace is first Time opening
                if (System.IO.File.Exists("Layout"))
                {
                    FileInfo f = new FileInfo("Layout");
                    FSize = f.Length;
                }

                DataApi = DataFeed.DataFeed.GetInstance(this, Ray.RayApi.Instance(Global.data_server, Global.feed_server));


                ChartTime();

                // The reset-password dialog is modal and is closed before any feed or API handlers
                // are registered.
                if (UserProfile.Reset_password)
                {
                    using (DataFeed.ResetPasswordLogin reset_pwd_login = new DataFeed.ResetPasswordLogin(false))
                    {
                        reset_pwd_login.ShowDialog();
                    }
                }
                RegisterEvents();

                if (FSize <= 0)
                {
                    // The default tab is registered in the dictionary under "Default".
                    // Dictionary.Add throws if that key already exists, which sends control to the
                    // catch block.
                    this.m_ctlData = new ctlData(this) { Dock = DockStyle.Fill };
                    m_ctlData.symPanel.Enabled = false;
                    var DefaultTab = new NUIDocument("Default MW", -1, this.m_ctlData);
                    m_ctlData.isdefaultmw = true;
                    mktcount++;
                    m_DocMan.AddDocument(DefaultTab);
                    this._ddfUserMktWtchDictionary.Add("Default", m_ctlData);
                    this.UpdateStyle(true);
                }
                else
                {
                    PerformLoadAndUpdateLayout();
                }

                // These controls stay disabled until LoadCompleteTasks re-enables them. m_ctlData
                // must be set by this point, whether by the branch above or by
                // PerformLoadAndUpdateLayout; if it is not, the next lines throw into the catch
                // block.
                this.m_MenuBar.Enabled = false;
                this.nDockingToolbar3.Enabled = false;
                this.nExchangeCb.Enabled = false;
                this.nMarketStatusCb.Enabled = false;
                this.nDockingToolbar5.Visible = false;
                this.nDockingToolbar2.Visible = false;
                this.m_ctlData.dgvPrices.Enabled = false;
                this.m_ctlData.m_MenuToolbar.Enabled = false;
                UserApplicationSettings = UserSetting();
                // Whichever comes second, this window or the contracts (ctlData.PerformTasksOnLoadComplete), runs the rest of the start.
                LoadCompleteTasks = () =>
                {
                    var frmMarketIndices = Forms.frmMarketIndices.Instance(this, this.m_ctlData);
                    int IndicesSubscriptionCount = default(int);
                    // Adds up the symbols across all index groups; for example, groups with 3 and
                    // 2 entries give 5.
                    foreach (KeyValuePair<string, List<string>> item in UserApplicationSettings.MarketIndicesSettings.MarketIndicesMap)
                    {
                        if (item.Value.Count > 0)
                            IndicesSubscriptionCount = IndicesSubscriptionCount + item.Value.Count;
                    }
                    //Display Toolbars as per User Settings
                    if (UserApplicationSettings != null && UserApplicationSettings.ChartColorSettings.FloatingToolbar != true)
                    {
                        nDockingToolbar5.Visible = true;
                        nDockingToolbar2.Visible = true;
                    }
                    //Display Market Indices as per User Settings
                    if (UserApplicationSettings != null && UserApplicationSettings.MarketIndicesSettings.ShowMarketIndices)
                    {
                        mnuViewIndices.Checked = true;
                    }
                    else
                    {
                        mnuViewIndices.Checked = false;
                    }
                    // The indices window opens only when the setting is on and at least one index
                    // is mapped; the map is assigned before SubscribeIndex so that the
                    // subscription uses the user's list.
                    if (mnuViewIndices.Checked && IndicesSubscriptionCount > 0)
                    {
                        frmMarketIndices.Show();
                        if (UserApplicationSettings != null)
                            Forms.frmMarketIndices.MIndex = UserApplicationSettings.MarketIndicesSettings.MarketIndicesMap;
                        frmMarketIndices.SubscribeIndex();
                    }
                    // DefaultWorkspace is set before LoadWorkspace reads it.
                    DefaultWorkspace = true;
                    LoadWorkspace();
                    //Restore Layout
                    if (UserApplicationSettings != null && UserApplicationSettings.FontSettings.Layout == true)
                    {
                        DocforLayoutRestore();
                    }
                    // Collects the full paths of files in the startup folder whose names end in
                    // "default.workspace".
                    _defaultWorkSpaceNames = Directory.GetFiles(Application.StartupPath, "*default.workspace");
                    LoadAllCustomMktWatch();

                    SplashScreenHelper.BootTimeInformer.SetVisible(true);
                    Application.DoEvents();
                    SplashScreenHelper.BootTimeInformer.SetStatus("Loading contracts for subscribed exchanges... ");
                    
                    LoadingCustomWorkspacewithSavedCharts();

                    // Everything disabled earlier in the load is enabled again here. The
                    // order-book menu item is then clicked programmatically, and the tab named
                    // "Default MW" is made the active document.
                    this.m_ctlData.m_MenuToolbar.Enabled = true;
                    this.m_ctlData.dgvPrices.Enabled = true;
                    this.m_ctlData.symPanel.Enabled = true;
                    this.m_MenuBar.Enabled = true;
                    this.nDockingToolbar3.Enabled = true;
                    this.nExchangeCb.Enabled = true;
                    this.nMarketStatusCb.Enabled = true;
                    this.mnuOrderbook.PerformClick();

                    var defaultTab = m_DocMan.GetDocumentByText("Default MW");
                    m_DockManager.DocumentManager.ActiveDocument = defaultTab;

                };
                // If LoadComplete is already set, the other side has finished and the tasks run
                // now; otherwise only the flag is set.
                if (this.LoadComplete)
                    LoadCompleteTasks();
                else
                {
                    LoadComplete = true;
                }
                Logoutsavedchart = false;
                frmMainUpdateTimetimer.Start();
            }
            catch (Exception Ex)
            {
                // On any failure the splash screen is hidden, the user is warned, and a saved
                // layout is cleared so the next start builds the default tab. SplashscreenLoad is
                // set, and the controls disabled during the load are enabled again; m_ctlData is
                // checked because it may not exist yet.
                SplashScreenHelper.Hide();
                System.Windows.Forms.MessageBox.Show(new System.Windows.Forms.Form() { TopMost = true }, "Not able to fetch complete data due to network disconnection, please relogin!", Global.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);

                if (System.IO.File.Exists("Layout"))
                {
                    Clearlayout();
                }

                SplashscreenLoad = true;
                if (this.m_ctlData != null)
                {
                    this.m_ctlData.symPanel.Enabled = true;
                    this.m_ctlData.m_MenuToolbar.Enabled = true;
                    this.m_ctlData.dgvPrices.Enabled = true;
                }
                this.m_MenuBar.Enabled = true;
                this.nDockingToolbar3.Enabled = true;
                this.nExchangeCb.Enabled = true;
                this.nMarketStatusCb.Enabled = true;

            }
        }

        /// <summary>
        /// Each call adds another subscription, so calling this twice would deliver each event to
        /// the same handler twice.
        /// </summary>
        private void RegisterEvents()
        {
            DataApi.MarketDataUpdate += CallBackObj_MarketDataUpdate;
            api.OrderReply += Api_OrderReply;
            api.ScripInfoReply += Api_ScripInfoReply;
            api.NewScripInfoReply += NewApi_ScripInfoReply;
            api.ComOrder.Orders.AdmMsgRcvEvent += Orders_AdmMsgRcvEvent;
            api.AlertReply += Api_AlertReply;
            DataApi.AlertUpdtEvent += DataApi_AlertUpdtEvent;
        }

        /// <summary>
        /// As an async void method, its caller cannot await it or catch its exceptions. The
        /// handlers are detached only after Logout completes, and the scrip-info, admin-message and
        /// alert-update subscriptions made in RegisterEvents stay attached.
        /// </summary>
        private async void DeregisterEvents()
        {
            await api.Logout();
            DataApi.MarketDataUpdate -= CallBackObj_MarketDataUpdate;
            api.OrderReply -= Api_OrderReply;
            api.ScripInfoReply -= Api_ScripInfoReply;
            api.AlertReply -= Api_AlertReply;
        }




    }
}
