/*
 * The program's session shared by all tests (collection "Main", one per run): the stand-in server, client.ini
 * pointing at it, Global.SetClientVariables, NUSER logged in through the login window, then frmMain loaded as
 * frmMain_Load loads it, less CheckLicense (which always refuses), on one STA UI thread running a message loop.
 * Message boxes are recorded and closed with Answer; other dialogs are closed on request (CloseForms).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GALNOTIA;
using GALNOTIA.Zenberix;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using Ray;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("Main")]
public class MainCollection : ICollectionFixture<MainSession> { }

public sealed class MainSession : IDisposable
{
    private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
    public readonly StandInServer Server = new StandInServer();
    /// <summary>Texts of the message boxes shown so far, in order.</summary>
    public readonly List<string> Messages = new List<string>();
    /// <summary>Exceptions that reached the UI thread's message loop.</summary>
    public readonly List<Exception> Errors = new List<Exception>();
    /// <summary>What a message box returns when it is closed.</summary>
    public DialogResult Answer = DialogResult.OK;
    public frmMain Main { get; private set; }
    private Control _ui;
    private volatile bool _loaded;
    private readonly System.Threading.Timer _boxes;

    /// <summary>Mono's embedding API: replaces the arguments Environment.GetCommandLineArgs (so Application.StartupPath) reports.</summary>
    [DllImport("__Internal")]
    private static extern int mono_runtime_set_main_args(int argc, string[] argv);

    public MainSession()
    {
        // The bridge listens on Global.PiBridgePort: a free port, so that test runs on this machine don't collide.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        Global.PiBridgePort = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        // The program reads its files from Application.StartupPath and the working directory: both become the
        // test output folder, which holds GALNOTIA.exe and its app files, as if the program were started there.
        Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
        // xunit loads a shadow copy of the program; Mono looks for its Windows API stand-in (libwinapi.so) beside it.
        File.Copy("libwinapi.so", Path.Combine(Path.GetDirectoryName(typeof(frmMain).Assembly.Location), "libwinapi.so"), true);
        mono_runtime_set_main_args(1, new[] { Path.Combine(Environment.CurrentDirectory, "GALNOTIA.exe") });
        File.WriteAllText("client.ini", Regex.Replace(File.ReadAllText("client.ini"), @"(?m)^SERVER_ADDR=.*$", "SERVER_ADDR=127.0.0.1:" + Server.HttpPort));
        Global.SetClientVariables("telritra");
        Global.ServerPort = Server.HistoryPort;
        var started = new ManualResetEventSlim();
        var thread = new Thread(() =>
        {
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Application.ThreadException += (s, e) => { lock (Errors) Errors.Add(e.Exception); };
            _ui = new Control();
            _ui.CreateControl();
            started.Set();
            Application.Run();
        }) { IsBackground = true };
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        started.Wait();
        _boxes = new System.Threading.Timer(_ => CloseMessageBoxes(), null, 100, 100);

        var login = NewLogin();
        Post(() => login.ShowDialog());
        LogIn(login, "NUSER", "Nuser@123");
        WaitFor(() => OnUi(() => login.DialogResult == DialogResult.OK), 30);
        DropLogin(login);

        SplashScreenHelper.Show();
        OnUi(() =>
        {
            Main = new frmMain();
            Main.Load -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), Main, "frmMain_Load");
            Main.Load += (s, e) =>
            {
                try
                {
                    LoadPastLicence();
                }
                catch (Exception x)
                {
                    lock (Errors) Errors.Add(x);
                }
            };
        });
        Post(() => Main.Show());
        try
        {
            WaitFor(() => _loaded, 90); // the load's last steps run after the menu bar is enabled
        }
        catch (TimeoutException)
        {
            lock (Errors) throw new TimeoutException("The main window did not finish loading. " + string.Join("\n", Errors));
        }
    }

    /// <summary>frmMain_Load without CheckLicense: its first lines, then from the point CheckLicense would have let it pass.</summary>
    private void LoadPastLicence()
    {
        var m = Main;
        m.KeyPreview = true;
        m.Resize += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), m, "frmMain_Resize");
        Get<System.Windows.Forms.Timer>(m, "frmMainUpdateTimetimer").Tick += (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), m, "frmMainUpdateTimetimer_Tick");
        Get<NCommand>(m, "mnuVelviviaRegDetails").Properties.Text = "Registration details";
        Get<NCommand>(m, "mnuAbout").Properties.Text = "&About  " + Global.AppName;
        m.mnuFilePiLock.Properties.Text = "Lock  " + Global.AppName;
        Get<NCommand>(m, "mnuCustomTheme").Properties.Text = "Dark";
        m.Password = GALNOTIA.Properties.Settings.Default.Password; // kept for the lock window, as frmMain_Load does next
        Global.LatestCurrentTime = DateTime.Now; // as CheckLicense sets it before the licence is refused
        m._lastdumpdate = Global.LatestCurrentTime.Date.ToShortDateString();
        SplashScreenHelper.BootTimeInformer.SetStatus("Clear Alerts");
        Call(typeof(frmMain), "ClearAlerts");
        Call(m, "EnableControls", false, false);
        m.cmdSaveWorkspace.Enabled = ((NCommand)Get(m, "cmdLoadWorkspace")).Enabled = ((NCommand)Get(m, "mnuFileLoadChart")).Enabled = true;
        m.mnuFileImportExcel.Enabled = m.cmdImportExcel.Enabled = true;
        SplashScreenHelper.BootTimeInformer.SetStatus("Loading Market Watch...");
        m.nStatusBarPanel5.Text = "0";
        m.DataApi = GALNOTIA.DataFeed.DataFeed.GetInstance(m, RayApi.Instance(Global.data_server, Global.feed_server));
        Call(m, "ChartTime");
        Call(m, "RegisterEvents");
        var data = new ctlData(m) { Dock = DockStyle.Fill };
        Set(m, "m_ctlData", data);
        data.symPanel.Enabled = false;
        data.isdefaultmw = true;
        m.mktcount++;
        m.m_DocMan.AddDocument(new NUIDocument("Default MW", -1, data));
        m._ddfUserMktWtchDictionary.Add("Default", data);
        m.UpdateStyle(true);
        m.m_MenuBar.Enabled = m.nDockingToolbar3.Enabled = m.nExchangeCb.Enabled = m.nMarketStatusCb.Enabled = false;
        m.nDockingToolbar5.Visible = m.nDockingToolbar2.Visible = false;
        data.dgvPrices.Enabled = data.m_MenuToolbar.Enabled = false;
        m.UserApplicationSettings = (GALNOTIA.Forms.AppSettings)Call(m, "UserSetting");
        var tasks = typeof(frmMain).GetMethods(Any).Single(x => x.Name.StartsWith("<frmMain_Load>"));
        var run = (Action)Delegate.CreateDelegate(typeof(Action), m, tasks);
        // Recorded here too: the contracts' async handler that may run it loses exceptions under Mono.
        m.LoadCompleteTasks = () =>
        {
            try
            {
                run();
                _loaded = true;
            }
            catch (Exception e)
            {
                lock (Errors) Errors.Add(e);
                throw;
            }
        };
        if (m.LoadComplete)
            m.LoadCompleteTasks();
        else
            m.LoadComplete = true;
        m.Logoutsavedchart = false;
        ((System.Windows.Forms.Timer)Get(m, "frmMainUpdateTimetimer")).Start();
    }

    /// <summary>A new login window (not exiting on Cancel), made on the UI thread.</summary>
    public frmDataZenberixLogin NewLogin() => OnUi(() => new frmDataZenberixLogin(false));

    /// <summary>Types the user and password into a shown login window and clicks Login.</summary>
    public void LogIn(frmDataZenberixLogin login, string user, string password)
    {
        WaitFor(() => OnUi(() => login.Visible));
        OnUi(() =>
        {
            login.txtUsername.Text = user;
            Call(login, "txtUsername_Leave", login, EventArgs.Empty);
            login.txtPassword.Text = password;
            login.cmdOK.PerformClick();
        });
    }

    /// <summary>Closes and disposes a login window and detaches it from the shared RayCallBack it subscribes to.</summary>
    public void DropLogin(frmDataZenberixLogin login) => OnUi(() =>
    {
        GALNOTIA.DataFeed.RayCallBack.Instance().TwoFaUpdate -= (GALNOTIA.DataFeed.Login2FA)Delegate.CreateDelegate(typeof(GALNOTIA.DataFeed.Login2FA), login, "RayApi_TwoFaUpdate");
        login.Close();
        login.Dispose();
    });

    public void OnUi(Action action) => OnUi(() =>
    {
        action();
        return 0;
    });

    /// <summary>Runs func on the UI thread and returns its result; its exception comes out unwrapped. A call that
    /// does not end within 60 s (a modal dialog opened here: use Post) fails instead of hanging the run.</summary>
    public T OnUi<T>(Func<T> func)
    {
        var call = _ui.BeginInvoke(func);
        if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
            throw new TimeoutException("The UI thread did not finish the call in 60 s.");
        return (T)Unwrapped(() => _ui.EndInvoke(call));
    }

    /// <summary>Runs action on the UI thread without waiting, for handlers that open a modal dialog.</summary>
    public void Post(Action action) => _ui.BeginInvoke(action);

    public static void WaitFor(Func<bool> condition, int seconds = 15)
    {
        for (var end = DateTime.UtcNow.AddSeconds(seconds); !condition(); Thread.Sleep(100))
            if (DateTime.UtcNow > end)
                throw new TimeoutException("condition not met in " + seconds + " s");
    }

    /// <summary>Waits for an open form of type T that matches and returns it.</summary>
    public T WaitForForm<T>(Func<T, bool> match = null, int seconds = 15) where T : Form
    {
        T form = null;
        WaitFor(() => (form = OnUi(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f))))) != null, seconds);
        return form;
    }

    /// <summary>Adds a scrip to the default market watch, selects its row alone and activates the watch anew
    /// (another document first, so that the main window's activation handlers run).</summary>
    public ctlData SelectInDefaultWatch(string exchange, string symbol) => OnUi(() =>
    {
        var data = Main._ddfUserMktWtchDictionary["Default"];
        data.cboExng.Text = exchange;
        ((ComboBox)Get(data, "cboTrdSymbol")).Text = symbol;
        Call(data, "cmdAdd_Click", null, EventArgs.Empty);
        data.dgvPrices.ClearSelection();
        data.dgvPrices.Rows.Cast<DataGridViewRow>().First(r => (string)r.Cells["TradingSymbol"].Value == symbol).Selected = true;
        var docs = Main.m_DocMan;
        docs.ActiveDocument = docs.Documents.First(d => d.Text != "Default MW" && !(d.Client is ctlChart));
        docs.ActiveDocument = docs.Documents.First(d => d.Text == "Default MW");
        return data;
    });

    public ctlChart[] Charts() => OnUi(() => Main.m_DocMan.Documents.Select(d => d.Client).OfType<ctlChart>().ToArray());

    /// <summary>New Chart on a scrip of the default watch, picking period, interval and days in the chart dialog.</summary>
    public ctlChart NewChart(string symbol, string period = "minNRB", string interval = "nInterval1", string days = "nday2")
    {
        SelectInDefaultWatch("NSE", symbol);
        var before = Charts();
        var done = Start("cmdNewChart_Click"); // it runs on after the chart is added (activation, default template)
        var dlg = WaitForForm<frmSelectChart>();
        OnUi(() =>
        {
            foreach (var n in new[] { period, interval, days }) ((RadioButton)Get(dlg, n)).Checked = true;
            dlg.cmdOK.PerformClick();
        });
        WaitFor(done, 40);
        return Charts().Except(before).Single();
    }

    /// <summary>Posts a main window handler that opens a dialog; the result tells when the handler has returned.</summary>
    public Func<bool> Start(string handler)
    {
        bool done = false;
        Post(() => { Call(Main, handler, null, null); done = true; });
        return () => done;
    }

    /// <summary>Answers the next file dialog (Mono's DialogForm) with a full path.</summary>
    public void AnswerFileDialog(string path)
    {
        var form = WaitForForm<Form>(f => f.GetType().Name == "DialogForm");
        OnUi(() =>
        {
            var dialog = Get(form, "owner");
            var view = Get(dialog, "mwfFileView"); // in its folder: Mono's dialog checks the folder it shows
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, Path.GetDirectoryName(path) });
            ((ComboBox)Get(dialog, "fileNameComboBox")).Text = path;
            ((Button)Get(dialog, "openSaveButton")).PerformClick();
        });
    }

    /// <summary>Closes the open forms that match (a dialog closed so returns Cancel).</summary>
    public void CloseForms(Func<Form, bool> match) => OnUi(() =>
    {
        foreach (var form in Application.OpenForms.Cast<Form>().Where(match).ToList())
            form.Close();
    });

    /// <summary>The message boxes shown from index from on, waiting until there is one when wait is set.</summary>
    public string[] MessagesFrom(int from, bool wait = true)
    {
        if (wait)
            WaitFor(() => { lock (Messages) return Messages.Count > from; });
        lock (Messages) return Messages.Skip(from).ToArray();
    }

    public int MessageCount
    {
        get { lock (Messages) return Messages.Count; }
    }

    private void CloseMessageBoxes()
    {
        Form[] boxes;
        try
        {
            boxes = Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible && f.IsHandleCreated).ToArray();
        }
        catch (InvalidOperationException)
        {
            return;
        }
        foreach (var box in boxes)
        {
            if (box.Tag as string == "closing")
                continue;
            box.Tag = "closing";
            lock (Messages) Messages.Add((string)Get(box, "msgbox_text"));
            box.BeginInvoke(new Action(() => box.DialogResult = Answer));
        }
    }

    public static T Get<T>(object target, string name) => (T)Get(target, name);

    public static object Get(object target, string name)
    {
        var type = target as Type ?? target.GetType();
        for (var t = type; t != null; t = t.BaseType)
        {
            var field = t.GetField(name, Any);
            if (field != null)
                return field.GetValue(target is Type ? null : target);
            var property = t.GetProperty(name, Any);
            if (property != null)
                return property.GetValue(target is Type ? null : target);
        }
        throw new MissingMemberException(type.Name, name);
    }

    public static void Set(object target, string name, object value)
    {
        for (var t = target.GetType(); t != null; t = t.BaseType)
        {
            var field = t.GetField(name, Any);
            if (field != null)
            {
                field.SetValue(target, value);
                return;
            }
            var property = t.GetProperty(name, Any);
            if (property != null)
            {
                property.SetValue(target, value);
                return;
            }
        }
        throw new MissingMemberException(target.GetType().Name, name);
    }

    /// <summary>Calls a method of any access on target (a Type for static methods); exceptions come out unwrapped.</summary>
    public static object Call(object target, string name, params object[] args)
    {
        var type = target as Type ?? target.GetType();
        var method = type.GetMethods(Any).First(m => m.Name == name && m.GetParameters().Length == args.Length);
        return Unwrapped(() => method.Invoke(target is Type ? null : target, args));
    }

    private static object Unwrapped(Func<object> call)
    {
        try
        {
            return call();
        }
        catch (TargetInvocationException e)
        {
            System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            throw;
        }
    }

    public void Dispose()
    {
        _boxes.Dispose();
        Server.Dispose();
    }
}
