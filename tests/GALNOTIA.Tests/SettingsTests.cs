/*
 * Settings, view and session: user settings and their file, themes, workspaces, status bar and output window,
 * news, help and tools, updates, change password, lock and idle re-login, exit, admin messages, risk pop-up, sticker.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using GALNOTIA;
using GALNOTIA.Forms;
using Nevron.UI.WinForm.Controls;
using Xunit;

[Collection("Main")]
public class SettingsTests
{
    private readonly MainSession _s;
    private frmMain Main => _s.Main;

    public SettingsTests(MainSession session)
    {
        _s = session;
    }

    private void Key(Keys keys) => _s.Post(() => MainSession.Call(Main, "ProcessCmdKey", new Message(), keys));

    private void Menu(string handler) => _s.Post(() => MainSession.Call(Main, handler, Main, null));

    private static TextBox[] Boxes(Form f) => f.Controls.OfType<TextBox>().ToArray();

    /// <summary>Clicks OK in an InputDialog and waits for the message box its request shows.</summary>
    private string Submit(Form dialog)
    {
        int from = _s.MessageCount;
        _s.OnUi(() => MainSession.Call(dialog, "OnOK"));
        return _s.MessagesFrom(from).Last();
    }

    /// <summary>Unlocks any lock window with the user's password and clears the lock state.</summary>
    private void Unlock() => _s.OnUi(() =>
    {
        foreach (var f in Application.OpenForms.OfType<frmUserInactiveReLogin>().ToList())
        {
            Boxes(f)[0].Text = Main.Password;
            MainSession.Call(f, "OnOK");
        }
        Main.reLogin = null;
        Main.Enabled = true;
        Main.Status = null;
    });

    private static string UserSettings => File.ReadAllText(Path.Combine(Application.StartupPath, "Res", "userSettings.xml"));

    private void RestoreSettingsFile() => _s.OnUi(() =>
    {
        File.Copy(Path.Combine(Application.StartupPath, "Res", "defaultSettings.xml"), Path.Combine(Application.StartupPath, "Res", "userSettings.xml"), true);
        Main.ApplyUserApplSettings((AppSettings)MainSession.Call(Main, "UserSetting"), false);
    });

    private string Reply(string method, string route, string token, string body = null)
    {
        using (var web = new WebClient())
        {
            web.Headers["Content-Type"] = "application/json";
            if (token != null)
                web.Headers["X-Authorization-Token"] = token;
            try
            {
                return body == null ? web.DownloadString(new Uri(_s.Server.BaseUri, route)) : web.UploadString(new Uri(_s.Server.BaseUri, route), method, body);
            }
            catch (WebException e)
            {
                return new StreamReader(e.Response.GetResponseStream()).ReadToEnd();
            }
        }
    }

    [Fact]
    public void UserSettingsAreSavedReadBackAndApplied()
    {
        Key(Keys.Control | Keys.P);
        var f = _s.WaitForForm<frmSettings>();
        try
        {
            _s.OnUi(() =>
            {
                MainSession.Get<TextBox>(f, "SessionExpiryTextBox").Text = "25";
                MainSession.Get<CheckBox>(f, "ReconcilenCheckBox").Checked = true;
                MainSession.Get<Button>(f, "btnApply").PerformClick();
                MainSession.Get<TabControl>(f, "nSettingTabPages").SelectedTab = MainSession.Get<TabPage>(f, "OrderSettingsTab");
                MainSession.Get<TextBox>(f, "nDisQTextBox").Text = "20";
                MainSession.Get<Button>(f, "btnSave").PerformClick();
            });
            Assert.False(_s.OnUi(() => f.Visible));
            Assert.Contains("<sessionExpiryTime>25</sessionExpiryTime>", UserSettings);
            Assert.Contains("<DisQty>20</DisQty>", UserSettings);
            var read = _s.OnUi(() => (AppSettings)MainSession.Call(Main, "UserSetting"));
            Assert.Equal("25", read.GeneralSettings.SessionExpiryTime);
            Assert.Equal(20, read.OrderSettings.DisclosedQty);
            Assert.Equal(25 * 60000, Global.Timeout);
            Assert.True(Global.ReconcileFlag);

            // Restore defaults on the General tab puts the default file's values back in the form.
            Key(Keys.Control | Keys.P);
            f = _s.WaitForForm<frmSettings>(x => x != f);
            _s.Answer = DialogResult.Yes;
            _s.OnUi(() => MainSession.Call(f, "generalRestoreDefaultBTN_Click", f, EventArgs.Empty));
            Assert.Equal("600", _s.OnUi(() => MainSession.Get<TextBox>(f, "SessionExpiryTextBox").Text));
            Assert.False(Global.ReconcileFlag);

            // Restore defaults on the Chart tab stores each chart flag as the default file gives it.
            _s.OnUi(() =>
            {
                MainSession.Get<TabControl>(f, "nSettingTabPages").SelectedTab = MainSession.Get<TabPage>(f, "ChartSettingsTab");
                MainSession.Get<Button>(f, "chartcolorRestoreDefaultBTN").PerformClick();
            });
            var chart = Main.AppSettings.ChartColorSettings;
            Assert.Equal((true, true, true, false), (chart.XGrid, chart.DataBox, chart.QuickOrderPanel, chart.SemilogScale));
        }
        finally
        {
            _s.Answer = DialogResult.OK;
            _s.CloseForms(x => x is frmSettings);
            RestoreSettingsFile();
        }
    }

    [Fact]
    public void SettingsRefuseOutOfRangeValues()
    {
        Key(Keys.Control | Keys.P);
        var f = _s.WaitForForm<frmSettings>();
        try
        {
            int from;
            foreach (var given in new[] { "5", "" }) // an emptied box is refused as too low, not converted
            {
                from = _s.MessageCount;
                _s.OnUi(() =>
                {
                    MainSession.Get<TextBox>(f, "SessionExpiryTextBox").Text = given;
                    MainSession.Get<Button>(f, "btnApply").PerformClick();
                });
                Assert.Equal("Can not set system locking time below 10 minutes", _s.MessagesFrom(from).Last());
                Assert.Equal("10", _s.OnUi(() => MainSession.Get<TextBox>(f, "SessionExpiryTextBox").Text));
                Assert.Contains("<sessionExpiryTime>600</sessionExpiryTime>", UserSettings);
            }

            _s.OnUi(() => MainSession.Get<TabControl>(f, "nSettingTabPages").SelectedTab = MainSession.Get<TabPage>(f, "OrderSettingsTab"));
            foreach (var (given, kept) in new[] { ("5", 0.0), ("150", 100.0), ("", 0.0) })
            {
                from = _s.MessageCount;
                _s.OnUi(() =>
                {
                    MainSession.Get<TextBox>(f, "nDisQTextBox").Text = given;
                    MainSession.Get<Button>(f, "btnApply").PerformClick();
                });
                Assert.Equal(given == "5" ? new[] { "Disclosed Quantity cannot be less than 10%" } : new string[0], _s.MessagesFrom(from, false));
                Assert.Equal(kept, Main.AppSettings.OrderSettings.DisclosedQty);
                Assert.Contains("<DisQty>" + kept + "</DisQty>", UserSettings);
            }
            // A value not in number format keeps the form open on Save, so it can be corrected.
            from = _s.MessageCount;
            _s.OnUi(() =>
            {
                MainSession.Get<TextBox>(f, "nDisQTextBox").Text = "20%";
                MainSession.Get<Button>(f, "btnSave").PerformClick();
            });
            Assert.Equal("Please enter details in correct format!", _s.MessagesFrom(from).Last());
            Assert.True(_s.OnUi(() => f.Visible));

            // An empty index list is written as "null" and read back as no indices.
            _s.OnUi(() =>
            {
                MainSession.Get<TabControl>(f, "nSettingTabPages").SelectedTab = MainSession.Get<TabPage>(f, "MarketIndicesTab");
                MainSession.Set(f, "_visibleMarketIndices", new System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>>());
                MainSession.Get<Button>(f, "btnApply").PerformClick();
            });
            Assert.Contains("<MarketIndicesList>null</MarketIndicesList>", UserSettings);
            Assert.Empty(_s.OnUi(() => (AppSettings)MainSession.Call(Main, "UserSetting")).MarketIndicesSettings.MarketIndicesMap);
        }
        finally
        {
            _s.CloseForms(x => x is frmSettings);
            RestoreSettingsFile();
        }
    }

    [Fact]
    public void ThemeIsChosenAndSaved()
    {
        try
        {
            Menu("mnuCustomTheme_Click");
            _s.OnUi(() =>
            {
                Assert.Equal("DarkTheme", GALNOTIA.Properties.Settings.Default.Style);
                Assert.True(MainSession.Get<NCommand>(Main, "mnuCustomTheme").Checked);
                Assert.Equal(ColorScheme.Office2007Black, Main.m_DockManager.Palette.Scheme);
                Assert.Equal(System.Drawing.Color.FromArgb(0x33, 0x33, 0x33), Main.m_DockManager.Palette.Control);
                GALNOTIA.Properties.Settings.Default.Save();
                GALNOTIA.Properties.Settings.Default.Reload();
                Assert.Equal("DarkTheme", GALNOTIA.Properties.Settings.Default.Style);
            });
            Menu("mnuAppOffice2007_Click");
            _s.OnUi(() => Assert.Equal(ColorScheme.Office2007Blue, Main.m_DockManager.Palette.Scheme));
        }
        finally
        {
            Menu("mnuAppStandard_Click");
            _s.OnUi(() => GALNOTIA.Properties.Settings.Default.Save());
        }
    }

    [Fact]
    public void WorkspaceIsSavedAndLoadedBack()
    {
        var data = _s.OnUi(() => Main._ddfUserMktWtchDictionary["Default"]);
        var file = Path.Combine(Application.StartupPath, "Workspace", "test.workspace");
        var watches = new[] { "WsNone", "WsSaved" };
        File.Delete(file);
        _s.OnUi(() =>
        {
            Main.m_DocMan.ActiveDocument = Main.m_DocMan.Documents.First(d => d.Text == "Default MW");
            data.LoadSymbols(new System.Collections.Generic.List<string> { "NSE_2885", "NSE_1594" }, "");
            data.dgvPrices.Columns["Volume"].Visible = false;
            MainSession.Set(Main, "SplashscreenLoad", true);
        });
        try
        {
            Menu("mnuFileSaveWorkspace_Click");
            _s.AnswerFileDialog(file);
            MainSession.WaitFor(() => File.Exists(file) && File.ReadAllText(file).Contains("Charts"));
            var text = File.ReadAllText(file);
            Assert.Contains("Symbols\r\nNSE_", text);
            Assert.Contains("NSE_2885", text);
            Assert.Contains("ColumnList\r\n", text);

            _s.OnUi(() =>
            {
                var row = data.dgvPrices.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["Token"].Value == "2885");
                data.dgvPrices.Rows.Remove(row);
                data.m_symbols.Remove("NSE_2885");
                data.dgvPrices.Columns["Volume"].Visible = true;
            });
            Menu("mnuFileLoadWorkspace_Click");
            _s.AnswerFileDialog(file);
            MainSession.WaitFor(() => _s.OnUi(() => data.m_symbols.Contains("NSE_2885")));
            Assert.False(_s.OnUi(() => data.dgvPrices.Columns["Volume"].Visible));

            // At start each named watch loads its own default workspace, also when one before it has none.
            foreach (var name in watches)
            {
                File.Delete(Path.Combine(Application.StartupPath, name + "-default.workspace"));
                Key(Keys.Control | Keys.W);
                var dialog = _s.WaitForForm<FrmNameYourMktWatch>();
                _s.OnUi(() =>
                {
                    MainSession.Get<TextBox>(dialog, "nameYourMWTextBox").Text = name;
                    MainSession.Get<Button>(dialog, "openButton").PerformClick();
                });
                MainSession.WaitFor(() => _s.OnUi(() => Main._ddfUserMktWtchDictionary.ContainsKey(name)));
            }
            File.WriteAllText(Path.Combine(Application.StartupPath, "WsSaved-default.workspace"), "Symbols\r\nNSE_1594\r\n");
            _s.OnUi(() => MainSession.Call(Main, "LoadAllCustomMktWatch"));
            Assert.Equal(new[] { "NSE_1594" }, _s.OnUi(() => Main._ddfUserMktWtchDictionary["WsSaved"].m_symbols.ToArray()));
        }
        finally
        {
            _s.OnUi(() =>
            {
                data.dgvPrices.Columns["Volume"].Visible = true;
                foreach (var name in watches)
                {
                    var doc = Main.m_DocMan.GetDocumentByText(name + " MW");
                    if (doc != null)
                        Main.m_DocMan.RemoveDocument(doc);
                    File.Delete(Path.Combine(Application.StartupPath, name + "-default.workspace"));
                }
            });
        }
    }

    [Fact]
    public void OutputWindowAndExchangeCombo()
    {
        var data = _s.OnUi(() => Main._ddfUserMktWtchDictionary["Default"]);
        bool shown = _s.OnUi(() => !data.SplitContainer1.Panel2Collapsed);
        Key(Keys.Control | Keys.Shift | Keys.W);
        MainSession.WaitFor(() => _s.OnUi(() => data.SplitContainer1.Panel2Collapsed == shown));
        Key(Keys.Control | Keys.Shift | Keys.W);
        MainSession.WaitFor(() => _s.OnUi(() => data.SplitContainer1.Panel2Collapsed != shown));
        // No market status has come for the exchange picked: the status combo is emptied.
        _s.OnUi(() =>
        {
            Main.nExchangeCb.SelectedIndex = 2;
            Assert.Equal(0, Main.nMarketStatusCb.Items.Count);
        });
    }

    [Fact]
    public void NewsAreReadFromTheServedFeedAndSearched()
    {
        Assert.Contains("\"status\":\"success\"", Reply("POST", "admin/message", null, "{\"target\":\"all\",\"message\":\"Settlement holiday on Friday\"}"));
        NewsReader reader = null;
        try
        {
            Menu("mnuNewsReader_Click");
            MainSession.WaitFor(() => (reader = _s.OnUi(() => Main.m_DocMan.Documents.Select(d => d.Client).OfType<NewsReader>().FirstOrDefault())) != null);
            System.Collections.Generic.List<NewsEvent> News() => MainSession.Get<System.Collections.Generic.List<NewsEvent>>(reader, "_newsFiltered");
            MainSession.WaitFor(() => _s.OnUi(() => News().Any(n => n.Description == "Settlement holiday on Friday")));
            _s.OnUi(() =>
            {
                MainSession.Get<ToolStripTextBox>(reader, "txtSearch").Text = "SETTLEMENT holiday";
                MainSession.Call(reader, "cmdSearch_Click", reader, EventArgs.Empty);
                int found = News().Count(n => n.Description.Contains("Settlement holiday"));
                Assert.Equal(found + " search results found", MainSession.Get<Label>(reader, "lblStory").Text);
                MainSession.Call(reader, "searchResultsToolStripMenuItem_Click", reader, EventArgs.Empty);
                Assert.Equal(found, News().Count);
                Assert.All(News(), n => Assert.Contains("Settlement holiday", n.Description));
                reader.SaveSettings();
            });
            Assert.Contains("Settlement holiday on Friday", File.ReadAllText("news.xml"));
        }
        finally
        {
            _s.OnUi(() =>
            {
                var doc = Main.m_DocMan.Documents.FirstOrDefault(d => d.Client == reader);
                if (doc != null)
                    Main.m_DocMan.RemoveDocument(doc);
                reader?.Dispose();
            });
        }
    }

    [Fact]
    public void ToolsAndAboutShowWhatTheyCompute()
    {
        Menu("submnuOptionCalculator_Click");
        var calc = _s.WaitForForm<frmOptCalc>();
        _s.OnUi(() =>
        {
            var inputs = Boxes(calc);
            foreach (var (box, value) in inputs.Zip(new[] { "100", "100", "365", "20", "5" }, (b, v) => (b, v)))
                box.Text = value;
            MainSession.Call(calc, "OnOK");
            Assert.Contains(calc.Controls.OfType<Label>(), l => l.Text == "Call: 10.45   delta 0.637\nPut: 5.57   delta -0.363");
            inputs[3].Text = "0";
            MainSession.Call(calc, "OnOK");
            Assert.Contains(calc.Controls.OfType<Label>(), l => l.Text == "Enter a positive number for each value.");
            calc.Close();
        });
        Menu("mnuAbout_Click");
        var about = _s.WaitForForm<frmHelp>();
        Assert.Contains(_s.OnUi(() => about.Controls.OfType<Label>().Select(l => l.Text).ToArray()), t => t == "Version " + Global.AboutText + " (" + Global.versiondate + ")");
        _s.CloseForms(f => f is frmHelp);
    }

    [Fact]
    public void NewerVersionIsOffered()
    {
        Menu("mnuCheckUpdates_Click");
        var updater = _s.WaitForForm<PiUpdater>();
        _s.OnUi(() =>
        {
            Assert.Equal("New Update is available.", updater.PiupdaterText1.Text);
            Assert.Equal("Later", updater.piupdaterNo.Text);
            updater.piupdaterNo.PerformClick();
        });
        MainSession.WaitFor(() => _s.OnUi(() => updater.IsDisposed));
        // "Later" disposes the dialog inside ShowDialog: Mono then leaves the windows it disabled for it disabled.
        _s.OnUi(() => { foreach (Form f in Application.OpenForms) f.Enabled = true; });
    }

    [Fact]
    public void UpdateIsUnzippedBeforeItsPatchScriptStarts()
    {
        int from = _s.MessageCount;
        Menu("mnuCheckUpdates_Click");
        var updater = _s.WaitForForm<PiUpdater>();
        _s.OnUi(() => updater.piupdaterYes.PerformClick());
        // Mono has no program for .vbs, so starting the patch script fails.
        Assert.Equal("Could not install " + Global.AppName + " Update, please download it from Backoffice.", _s.MessagesFrom(from).Single());
        var temp = Path.Combine(Path.GetTempPath(), "master_temp");
        Assert.True(File.Exists(Path.Combine(temp, "patch.vbs")));
        Assert.False(File.Exists(Path.Combine(temp, "1.zip")));
        MainSession.WaitFor(() => _s.OnUi(() => updater.IsDisposed));
        _s.OnUi(() => { foreach (Form f in Application.OpenForms) f.Enabled = true; });
    }

    [Fact]
    public void NewerIndexListsFromTheServerReplaceTheProgramsOnes()
    {
        var stocks = Path.Combine(Application.StartupPath, "Res", "Data", "Stocks");
        var files = Directory.GetFiles(stocks, "*", SearchOption.AllDirectories).ToDictionary(f => f, File.ReadAllBytes);
        try
        {
            if (Directory.Exists(Path.Combine(Application.StartupPath, "Res", "Stocks")))
                Directory.Delete(Path.Combine(Application.StartupPath, "Res", "Stocks"), true); // as shipped: copies made on first use
            // The server's lists are dated 1/1/2024 (chart1.txt): older lists are replaced by its Stocks.zip.
            File.SetLastWriteTime(Path.Combine(stocks, "NSE", "Nifty50.workspace"), new DateTime(2023, 1, 1));
            _s.OnUi(() => MainSession.Call(Main, "ChartTime"));
            Assert.Equal(new[] { "BSE/BSEIT.workspace", "NSE/Nifty50.workspace" },
                Directory.GetFiles(stocks, "*", SearchOption.AllDirectories).Select(f => f.Substring(stocks.Length + 1)).OrderBy(f => f));
            Assert.Equal("Symbols\r\n2885\r\n11536\r\n", File.ReadAllText(Path.Combine(stocks, "NSE", "Nifty50.workspace")));
        }
        finally
        {
            Directory.Delete(stocks, true);
            foreach (var f in files)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(f.Key));
                File.WriteAllBytes(f.Key, f.Value);
            }
        }
    }

    [Fact]
    public void PasswordIsChangedAndWrongReloginIsRefused()
    {
        var timeout = Global.Timeout;
        try
        {
            Key(Keys.Control | Keys.Shift | Keys.F9);
            var change = _s.WaitForForm<GALNOTIA.DataFeed.ResetPasswordLogin>();
            _s.OnUi(() => { var b = Boxes(change); b[0].Text = "wrong"; b[1].Text = b[2].Text = "Newer@123"; });
            Assert.Equal("Old password is incorrect", Submit(change));
            _s.OnUi(() => Boxes(change)[0].Text = "Nuser@123");
            Assert.Equal("Password changed successfully", Submit(change));
            MainSession.WaitFor(() => Main.Password == "Newer@123");

            // Idle past the lock time (3 s here), as the status timer checks it: input every second (a pointer move through
            // the X server) keeps the lock away, then it comes. Three wrong passwords log the user out (exit answered No).
            for (var i = 0; i < 4; i++)
            {
                Process.Start("xdotool", "mousemove_relative 1 0").WaitForExit();
                Global.Timeout = 3000; // set after the first input: the run had none before
                System.Threading.Thread.Sleep(1000);
            }
            Assert.Null(Main.reLogin);
            var relogin = _s.WaitForForm<frmUserInactiveReLogin>();
            Global.Timeout = timeout;
            _s.OnUi(() => Boxes(relogin)[0].Text = "Nuser@123");
            Assert.Equal("Wrong password.", Submit(relogin));
            _s.OnUi(() => MainSession.Call(relogin, "OnOK"));
            _s.Answer = DialogResult.No;
            int from = _s.MessageCount;
            _s.OnUi(() => MainSession.Call(relogin, "OnOK"));
            Assert.Equal("Do you really want to exit?", _s.MessagesFrom(from).Last());
            MainSession.WaitFor(() => _s.OnUi(() => MainSession.Get<NStatusBar>(Main, "nStatusBar1").Panels[0].Text == "User logged out.Please re-login to continue"));
        }
        finally
        {
            Global.Timeout = timeout;
            _s.Answer = DialogResult.OK;
            Unlock();
            Reply("POST", "api/v2/changepassword", Global.AuthToken, "{\"old_login_password\":\"Newer@123\",\"new_login_password\":\"Nuser@123\"}");
            Main.Password = "Nuser@123";
        }
    }

    [Fact]
    public void LockExitAnsweredNoShowsTheLockAgain()
    {
        Key(Keys.Control | Keys.Alt | Keys.L);
        var first = _s.WaitForForm<frmUserInactiveReLogin>();
        Assert.False(_s.OnUi(() => Main.Enabled));
        _s.Answer = DialogResult.No;
        try
        {
            _s.OnUi(() => MainSession.Call(first, "OnCancel"));
            var again = _s.WaitForForm<frmUserInactiveReLogin>(f => f != first);
            _s.OnUi(() => { Boxes(again)[0].Text = "Nuser@123"; MainSession.Call(again, "OnOK"); });
            MainSession.WaitFor(() => _s.OnUi(() => Main.reLogin == null && Main.Enabled && !again.Visible));
            Assert.Empty(_s.Errors.OfType<ObjectDisposedException>());
        }
        finally
        {
            _s.Answer = DialogResult.OK;
            Unlock();
        }

        // With the lock deactivated in the settings file, Ctrl+Alt+L shows no lock and leaves the window enabled.
        File.WriteAllText(Path.Combine(Application.StartupPath, "Res", "userSettings.xml"), UserSettings.Replace(">False</DeActivatePiLockFlag>", ">True</DeActivatePiLockFlag>"));
        try
        {
            _s.OnUi(() => MainSession.Call(Main, "UserSetting"));
            Key(Keys.Control | Keys.Alt | Keys.L);
            Assert.True(_s.OnUi(() => Main.Enabled));
        }
        finally
        {
            RestoreSettingsFile();
            Unlock();
        }
    }

    [Fact]
    public void ExitLogsOutAndSavesTheWorkspace()
    {
        var api = Ray.RayApi.Instance(Global.data_server, Global.feed_server);
        var headers = MainSession.Get<System.Net.Http.HttpClient>(api, "_httpClient").DefaultRequestHeaders;
        var login = Newtonsoft.Json.Linq.JObject.Parse(Reply("POST", "api/v3/user/login", null, "{\"login_id\":\"NUSER\",\"password\":\"Nuser@123\"}"));
        var token = (string)login["data"]["auth_token"];
        var data = _s.OnUi(() => Main._ddfUserMktWtchDictionary["Default"]);
        var workspace = Path.Combine(Application.StartupPath, "default.workspace");
        File.Delete(workspace);
        var boxes = MainSession.Get<System.Threading.Timer>(_s, "_boxes");
        _s.Answer = DialogResult.Yes;
        try
        {
            // The exit's logout goes out with a second session of the same user, so the shared session lives on.
            headers.Remove("X-Authorization-Token");
            headers.Add("X-Authorization-Token", token);

            // Yes to the exit, then Cancel to a chart's drawings prompt (answered here, the box timer paused): the window stays, logged in.
            var chart = _s.NewChart("INFY-EQ");
            _s.OnUi(() =>
            {
                MainSession.Call(Main, "mnuTrendLine_Click", null, null);
                ChartTests.Drag(chart, 0.25f, 0.25f, 0.5f, 0.5f);
            });
            boxes.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            var closing = new FormClosingEventArgs(CloseReason.UserClosing, false);
            _s.Post(() => MainSession.Call(Main, "frmMain_FormClosing", Main, closing));
            foreach (var answer in new[] { DialogResult.Yes, DialogResult.Cancel })
            {
                var box = _s.WaitForForm<Form>(f => f.GetType().Name == "MessageBoxForm" && f.Tag == null);
                _s.OnUi(() => { box.Tag = "closing"; box.DialogResult = answer; });
            }
            boxes.Change(100, 100);
            MainSession.WaitFor(() => closing.Cancel);
            Assert.False(_s.OnUi(() => Main.exitConfirmed));
            Assert.Contains("\"status\":\"success\"", Reply("GET", "api/v2/profile", token));
            _s.OnUi(() => { chart.m_UserEditing = false; Main.m_DocMan.RemoveDocument(chart.document); });

            _s.OnUi(() => MainSession.Call(Main, "frmMain_FormClosing", Main, new FormClosingEventArgs(CloseReason.UserClosing, false)));
            MainSession.WaitFor(() => Reply("GET", "api/v2/profile", token).Contains("Unauthorised"));
            Assert.Contains("\"status\":\"success\"", Reply("GET", "api/v2/profile", Global.AuthToken));
            Assert.StartsWith("Symbols\r\n", File.ReadAllText(workspace));
        }
        finally
        {
            boxes.Change(100, 100);
            _s.Answer = DialogResult.OK;
            headers.Remove("X-Authorization-Token");
            headers.Add("X-Authorization-Token", Global.AuthToken);
            _s.OnUi(() =>
            {
                MainSession.Set(Main, "m_ctlData", data);
                Main.exitConfirmed = false;
                MainSession.Call(Main, "RegisterEvents");
                foreach (var key in data.m_symbols.ToList())
                    data.SubscribeScrip(data.ReturnContractGivenExchangeAndToken(key.Split('_')[0], key.Split('_')[1]));
                MainSession.Get<Timer>(Main, "frmMainUpdateTimetimer").Start();
            });
        }
    }

    [Fact]
    public void AdminMessageIsShown()
    {
        Assert.Contains("\"delivered\":1", Reply("POST", "admin/message", null, "{\"target\":\"NUSER\",\"message\":\"Margin call at 15:00\"}"));
        var popup = _s.WaitForForm<Form>(f => f.Text == "Admin message" && f.Controls.Cast<Control>().Any(c => c.Text.Contains("Margin call at 15:00")));
        var log = MainSession.Get<ListView>(_s.OnUi(() => Main._ddfUserMktWtchDictionary["Default"]).OutputWindow1, "_list");
        Assert.Contains(_s.OnUi(() => log.Items.Cast<ListViewItem>().Select(i => i.SubItems[2].Text).ToArray()), t => t == "Admin Message: Margin call at 15:00");
        _s.CloseForms(f => f == popup);
    }

    [Fact]
    public void RiskDisclosureNeedsTheTick()
    {
        _s.Post(() => new frmRiskDiscPopUp(Main).ShowDialog());
        var risk = _s.WaitForForm<frmRiskDiscPopUp>();
        _s.OnUi(() =>
        {
            MainSession.Get<Button>(risk, "btnProceed").PerformClick();
            Assert.True(risk.Visible && MainSession.Get<Control>(risk, "lblAlert").Visible);
            MainSession.Get<CheckBox>(risk, "chkBxConfirm").Checked = true;
            MainSession.Get<Button>(risk, "btnProceed").PerformClick();
        });
        MainSession.WaitFor(() => _s.OnUi(() => !risk.Visible));
    }

    [Fact]
    public void TotpIsSetUpWithTheAppsCode()
    {
        var totp = _s.OnUi(() => new FormTOTP(Ray.RayApi.Instance(Global.data_server, Global.feed_server), Global.AuthToken, Main));
        _s.Post(() => totp.Show());
        MainSession.WaitFor(() => _s.OnUi(() => Boxes(totp)[0].Text.Length == 32));
        _s.OnUi(() => Boxes(totp)[1].Text = "000000");
        Assert.Equal("Invalid TOTP, please try again", Submit(totp));
        _s.OnUi(() => Boxes(totp)[1].Text = Code(Boxes(totp)[0].Text));
        Assert.Equal("correct OTP", Submit(totp));
        MainSession.WaitFor(() => Global.TOTP);
    }

    /// <summary>The authenticator app's current code for a base32 secret (RFC 6238, SHA-1, 30 s, 6 digits).</summary>
    private static string Code(string secret)
    {
        var key = new System.Collections.Generic.List<byte>();
        int buffer = 0, bits = 0;
        foreach (char c in secret)
        {
            buffer = buffer << 5 | "ABCDEFGHIJKLMNOPQRSTUVWXYZ234567".IndexOf(c);
            if ((bits += 5) >= 8)
                key.Add((byte)(buffer >> (bits -= 8)));
        }
        var step = BitConverter.GetBytes(DateTimeOffset.UtcNow.ToUnixTimeSeconds() / 30);
        Array.Reverse(step);
        var h = new System.Security.Cryptography.HMACSHA1(key.ToArray()).ComputeHash(step);
        int o = h[19] & 15;
        return (((h[o] & 0x7f) << 24 | h[o + 1] << 16 | h[o + 2] << 8 | h[o + 3]) % 1000000).ToString("D6");
    }

    [Fact]
    public void StickerTakesTheExchangesAndChecksTheQuantity()
    {
        var data = _s.SelectInDefaultWatch("BSE", "TCS");
        _s.OnUi(() => MainSession.Get<ToolStripMenuItem>(data, "ctmSticker").PerformClick());
        var sticker = _s.WaitForForm<frmSticker>();
        int from = _s.MessageCount;
        _s.OnUi(() =>
        {
            Assert.Equal(data.cboExng.Items.Cast<object>().Distinct().OrderBy(x => x), MainSession.Get<ComboBox>(sticker, "cboExng").Items.Cast<object>());
            Assert.Equal("BSE", MainSession.Get<ComboBox>(sticker, "cboExng").SelectedItem);
            MainSession.Get<Button>(sticker, "buyButton").PerformClick();
        });
        Assert.Equal("Quantity should be a valid integer", _s.MessagesFrom(from).Last());
        _s.OnUi(() => sticker.Close());
    }
}
