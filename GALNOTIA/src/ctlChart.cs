/*
 * A chart document: one contract's bars shown in the chart control (StockChartX1). History comes from
 * the history server through DataClient (Global.ServerIp:Global.ServerPort), live bars from the feed
 * through DataFeed's watch list (this chart is an IDataSubscriber). The main window's chart commands act
 * on the active chart through the members here; the menus (mnu*) are the chart's own commands, which the
 * floating toolbar shows and the fixed toolbar performs. ctlChart.Commands.cs holds the tools and menus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using AxPiCHARTLib;
using GALNOTIA.DataFeed;
using Nevron.UI.WinForm.Controls;
using PiCHARTLib;
using Excel = Microsoft.Office.Interop.Excel;

namespace GALNOTIA
{
    public partial class ctlChart : UserControl, IDataSubscriber
    {
        #region fields
        internal frmMain m_frmMain;
        public ctlData m_ctlData;
        public AxStockChartX StockChartX1;
        public NUIDocument document;
        public Contract _contract;
        public string m_Symbol, m_Token, exchange, m_name, Title = "";
        public int m_objectType, m_Bars, m_BarSize = 1, MfBarSize, ChartDays, localvardays, Localvarmonths = 12;
        public DataManager.Periodicity m_Periodicity = DataManager.Periodicity.Minutely;
        public DateTime TimeNow = DateTime.Now;
        public bool PoppedOut, MultiframeFlag, ChangeScripFlag, ChartChange, CAsync, RealTimeUpdates = true;
        public bool Backtestchart, Genalertchart, m_UserEditing, crosshairDrawing, DrawingLineStudy, _pricestyle, _techAnalysis, _consensusReportRan;
        public bool EnableCrosshair, EnableDatabox, EnableDaySep, EnableDefTemp, EnablePivot, EnableVolPanel;
        public bool pivotdrawn, Camarilladraw, WoodiePivotdraw, FibonacciPivotdraw;
        public int pivotCalculate = -1, _changedchart, _hidecnt, _showcnt, Subscribers;
        public frmPopoutChart PopoutForm;
        public string Chartpricestyle = "Candle Chart";
        public readonly Dictionary<string, string> addedIndicatorMap = new Dictionary<string, string>();
        public readonly List<ExpertAdvisor> _expertAdvisors = new List<ExpertAdvisor>();
        /// <summary>Keys of the pattern marks RunPatternRecognition placed.</summary>
        public readonly List<string> _data = new List<string>();
        public readonly List<double> m_horzLines = new List<double>();
        public readonly List<DateTime> m_vertLines = new List<DateTime>();
        public Excel.Worksheet _objWorksheet;
        public readonly Dictionary<string, string> PriceStyleMap = new Dictionary<string, string>
        {
            { "Line Chart", "Line" }, { "Bar Chart", "Bar-Ch" }, { "Candle Chart", "Candle" }, { "Candle Volume", "CanVol" },
            { "EquiVolume", "Eq-Vol" }, { "EquiVolume Shadow", "E-Shad" }, { "Heikin Ashi", "H-Ashi" }, { "Kagi", "KagiCh" },
            { "Point & Figure", "P&&Fig" }, { "Renko", "Renko" }, { "Three Line Break", "3LBrk" }
        };
        public readonly object[] ChartDailyMonths = { "1Y", "2Y", "3Y", "4Y", "5Y", "10Y" };
        public readonly object[] ChartMinHourDays = { "Intra", "1D", "2D", "5D", "10D", "15D", "30D", "45D", "60D", "90D", "120D" };

        public NDockingToolbar ToolbarChartMenu;
        public NUIPanel QuickOrderNPanel;
        public Label lblLoading, ohlcText;
        public Button cmdEAs;
        public ComboBox cboPriceStyleChart;
        TextBox txtQuickQty, txtQuickPrice;
        List<DataManager.BarData> _bars = new List<DataManager.BarData>();
        #endregion

        /// <summary>A chart of one contract. Blocks until the history server has answered (or 30 s).</summary>
        public ctlChart(frmMain main, ctlData data, string symbol, string exchangeName, DataManager.Periodicity periodicity,
            int interval, int bars, bool backtest, bool tempApply)
        {
            m_frmMain = main;
            m_ctlData = data;
            m_Symbol = symbol;
            exchange = exchangeName;
            m_Periodicity = periodicity;
            m_BarSize = Math.Max(1, interval);
            m_Bars = bars;
            Backtestchart = backtest;
            if (Intraday) localvardays = Properties.Settings.Default.Days;
            else if (Properties.Settings.Default.Days > 0) Localvarmonths = Properties.Settings.Default.Days;
            ChartDays = Intraday ? localvardays : Localvarmonths;
            InitializeComponent();
            UpdateChartColors(Properties.Settings.Default.Style);
            EnableDefTemp = main.AppSettings?.ChartColorSettings?.DefaultTemplate == true;
            InitChartForm();
            InitRTChart();
            ChangeChartName();
            ChartFeature();
            if (tempApply && EnableDefTemp)
                ApplyTemplate();
            if (data != null) data.chartInitiated = 1;
        }

        /// <summary>A chart of bars read from an Excel workbook (Date, Open, High, Low, Close, Volume rows
        /// under a header, as ExportToExcel writes them); _objWorksheet stays null when nothing was read.</summary>
        public ctlChart(frmMain main, ctlData data, string title, bool import)
        {
            m_frmMain = main;
            m_ctlData = data;
            Title = title;
            m_Symbol = title;
            InitializeComponent();
            RealTimeUpdates = false;
            if (!import) return;
            using (var dlg = new OpenFileDialog { Filter = "Microsoft Office Excel Workbook(*.xlsx)|*.xlsx", Title = "Import chart" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                try
                {
                    var app = new Excel.Application();
                    Excel.Workbook workbook = app.Workbooks.Open(dlg.FileName, 0, true, 5, "", "", true, Excel.XlPlatform.xlWindows, "\t", false, false, 0, true, 1, 0);
                    var sheet = (Excel.Worksheet)workbook.Worksheets[1];
                    for (int r = 2; DateTime.TryParse(Convert.ToString(sheet.Cells[r, 1]), out DateTime date); r++)
                        StockChartX1.AppendRecord(date, Cell(sheet, r, 2), Cell(sheet, r, 3), Cell(sheet, r, 4), Cell(sheet, r, 5), Cell(sheet, r, 6));
                    if (StockChartX1.RecordCount > 0) _objWorksheet = sheet;
                    StockChartX1.Symbol = Path.GetFileNameWithoutExtension(dlg.FileName);
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Unable to read " + dlg.FileName + ": " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
        }

        static double Cell(Excel.Worksheet sheet, int r, int c)
        {
            double.TryParse(Convert.ToString(sheet.Cells[r, c]), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double v);
            return v;
        }

        bool Intraday => m_Periodicity == DataManager.Periodicity.Minutely || m_Periodicity == DataManager.Periodicity.Hourly || m_Periodicity == DataManager.Periodicity.Secondly;
        int BarSize => MfBarSize != 0 ? MfBarSize : m_BarSize;

        void InitializeComponent()
        {
            Name = "ctlChart";
            StockChartX1 = new AxStockChartX { Dock = DockStyle.Fill, Name = "StockChartX1" };
            StockChartX1.ObjectDrawn += StockChartX1_ObjectDrawn;
            StockChartX1.MouseMove += StockChartX1_MouseMove;
            lblLoading = new Label { AutoSize = true, Visible = false, BackColor = Color.Transparent };
            ohlcText = new Label { AutoSize = true, Location = new Point(5, 28), Visible = false, BackColor = Color.Transparent };
            cmdEAs = new Button { Text = "EAs", Size = new Size(50, 22), Visible = false, Anchor = AnchorStyles.Top | AnchorStyles.Right };
            cmdEAs.Click += (s, e) => MessageBox.Show(string.Join(Environment.NewLine, _expertAdvisors.Select(x => x.Name)), "Expert advisors on " + m_Symbol);
            cboPriceStyleChart = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Visible = false };
            cboPriceStyleChart.Items.AddRange(PriceStyleMap.Keys.Cast<object>().ToArray());
            cboPriceStyleChart.SelectionChangeCommitted += (s, e) => ChartPriceStyle(cboPriceStyleChart.Text);
            InitializeQuickOrder();
            InitializeMenus();
            Controls.AddRange(new Control[] { StockChartX1, ToolbarChartMenu, QuickOrderNPanel, lblLoading, ohlcText, cmdEAs, cboPriceStyleChart });
            foreach (var c in new Control[] { QuickOrderNPanel, lblLoading, ohlcText, cmdEAs }) c.BringToFront();
            Resize += (s, e) => cmdEAs.Location = new Point(Width - 60, 30);
        }

        void InitializeQuickOrder()
        {
            QuickOrderNPanel = new NUIPanel { Size = new Size(250, 30), Location = new Point(5, 48) };
            txtQuickQty = new TextBox { Location = new Point(2, 4), Width = 50 };
            txtQuickPrice = new TextBox { Location = new Point(56, 4), Width = 60 };
            var buy = new Button { Text = "Buy", Location = new Point(120, 2), Size = new Size(60, 24), BackColor = Color.RoyalBlue, ForeColor = Color.White };
            var sell = new Button { Text = "Sell", Location = new Point(184, 2), Size = new Size(60, 24), BackColor = Color.Firebrick, ForeColor = Color.White };
            buy.Click += (s, e) => QuickOrder("BUY");
            sell.Click += (s, e) => QuickOrder("SELL");
            QuickOrderNPanel.Controls.AddRange(new Control[] { txtQuickQty, txtQuickPrice, buy, sell });
            QuickOrderNPanel.Visible = Global.QuickOrderPanelFlag;
            txtQuickPrice.Visible = Global.QuickLimitOrderFlag;
        }

        #region data
        /// <summary>Clears the chart for a (re)load: records, series and drawings; the contract is looked
        /// up again for the current exchange and symbol.</summary>
        public void InitChartForm()
        {
            if (!MultiframeFlag) MfBarSize = 0;
            StopRealTime();
            StockChartX1.ClearRecords();
            StockChartX1.Objects.Clear();
            _data.Clear();
            _contract = m_ctlData?.ReturnContractGivenExcgAndTrdSymbol(exchange, m_Symbol) ?? _contract;
            if (_contract != null) m_Token = _contract.Token;
            StockChartX1.Symbol = m_Symbol;
            TimeNow = DateTime.Now;
        }

        /// <summary>Loads the history for the chart's contract and then follows the live bars.</summary>
        public void InitRTChart()
        {
            if (_contract == null) return;
            _bars = FetchBars(m_frmMain, _contract, m_Periodicity, BarSize, ChartDays, m_Bars);
            foreach (var b in _bars)
                StockChartX1.AppendRecord(b.TradeDate, b.OpenPrice, b.HighPrice, b.LowPrice, b.ClosePrice, b.Volume);
            RefreshIndicators();
            if (!RealTimeUpdates || m_frmMain.DataApi == null) return;
            m_frmMain.DataApi.AddWatch(m_Symbol, this, m_Periodicity, BarSize, _bars);
            m_ctlData?.SubscribeScrip(_contract);
        }

        /// <summary>History bars of a contract from the history server (DataClient), oldest first; empty
        /// when the server cannot be reached or does not answer within 30 seconds. Weekly and monthly bars
        /// are built from daily ones.</summary>
        internal static List<DataManager.BarData> FetchBars(frmMain main, Contract contract, DataManager.Periodicity periodicity,
            int barSize, int days, int barCount = 0)
        {
            var bars = new List<DataManager.BarData>();
            var code = periodicity == DataManager.Periodicity.Minutely ? DataClient.MessageCodes.DownloadOneMin
                : periodicity == DataManager.Periodicity.Hourly ? DataClient.MessageCodes.DownloadOneHourly : DataClient.MessageCodes.DownloadOneDay;
            bool intraday = code != DataClient.MessageCodes.DownloadOneDay;
            try
            {
                using (var done = new ManualResetEvent(false))
                {
                    var client = new DataClient(contract, Global.ServerIp, Global.ServerPort, contract.Exchange + "_" + contract.Token, bars,
                        contract.StrTrdSymbol, contract.Exchange, intraday ? barSize : 1, barCount,
                        intraday ? periodicity : DataManager.Periodicity.Daily, main);
                    client.MsgUpdate += (l, k) => { try { done.Set(); } catch (ObjectDisposedException) { } };
                    if (client.ClientConnected)
                    {
                        client.FireRequestForFetchingData1(contract, code, contract.StrTrdSymbol.ToLower(), contract.Exchange.ToLower(),
                            contract.StrSeries, 0, 0, days);
                        done.WaitOne(30000);
                    }
                }
            }
            catch (Exception ex)
            {
                DataManager.LogFile("Chart history for " + contract.StrTrdSymbol + ": " + ex.Message, "Chart");
            }
            lock (bars)
            {
                var list = bars.OrderBy(b => b.TradeDate).ToList();
                if (periodicity == DataManager.Periodicity.Weekly || periodicity == DataManager.Periodicity.Monthly)
                    list = list.GroupBy(b => periodicity == DataManager.Periodicity.Monthly ? new DateTime(b.TradeDate.Year, b.TradeDate.Month, 1)
                            : b.TradeDate.Date.AddDays(-(((int)b.TradeDate.DayOfWeek + 6) % 7)))
                        .Select(g => new DataManager.BarData
                        {
                            TradeDate = g.Key, OpenPrice = g.First().OpenPrice, HighPrice = g.Max(b => b.HighPrice),
                            LowPrice = g.Min(b => b.LowPrice), ClosePrice = g.Last().ClosePrice, Volume = g.Sum(b => b.Volume)
                        }).ToList();
                return list;
            }
        }

        void StopRealTime()
        {
            if (m_frmMain?.DataApi != null && !string.IsNullOrEmpty(m_Symbol))
                m_frmMain.DataApi.RemoveWatch(m_Symbol, this);
        }

        public IntPtr GetHandle() => IsDisposed ? IntPtr.Zero : Handle;

        public void BarUpdate(string Symbol, DataManager.Periodicity BarType, int BarSize, DataManager.BarData Bar, bool IsNewBar)
        {
            if (InvokeRequired) { BeginInvoke(new MethodInvoker(() => BarUpdate(Symbol, BarType, BarSize, Bar, IsNewBar))); return; }
            if (!RealTimeUpdates || IsDisposed) return;
            if (IsNewBar || StockChartX1.RecordCount == 0)
                StockChartX1.AppendRecord(Bar.TradeDate, Bar.OpenPrice, Bar.HighPrice, Bar.LowPrice, Bar.ClosePrice, Bar.Volume);
            else
                StockChartX1.EditLastRecord(Bar.OpenPrice, Bar.HighPrice, Bar.LowPrice, Bar.ClosePrice, Bar.Volume);
            if (IsNewBar) RefreshIndicators();
        }

        public void PriceUpdate(string Symbol, DateTime TradeDate, double LastPrice, long Volume)
        {
        }

        public void NewTimeStamp(DateTime TimeStamp)
        {
        }

        /// <summary>Stops the live bars and releases the chart when its document closes.</summary>
        public void DisposeEx()
        {
            StopRealTime();
            Dispose();
        }
        #endregion

        #region files
        /// <summary>Writes the chart (settings, drawings and bars) to fileName. With no name, the chart goes to
        /// Charts\ under a name the load command parses (…_Periodicity_BarSize_Days_Symbol_Exchange.icx) and its
        /// templates are saved for the load to re-apply.</summary>
        public void SaveChart(string fileName)
        {
            try
            {
                if (string.IsNullOrEmpty(fileName))
                {
                    string dir = Path.Combine(Application.StartupPath, "Charts");
                    Directory.CreateDirectory(dir);
                    fileName = Path.Combine(dir, DateTime.Now.ToString("yyyyMMddHHmmss") + "_" + m_Periodicity + "_" + BarSize + "_" + ChartDays + "_"
                        + m_Symbol + "_" + (_contract?.Exchange ?? exchange) + ".icx");
                    m_frmMain.SaveTemplateMtFnViesScrip();
                    m_frmMain.ShowStatus("Chart saved to " + fileName, Color.Black);
                }
                StockChartX1.SaveFile(fileName);
                m_UserEditing = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show("Unable to save the chart: " + ex.Message, Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void SaveChartImage()
        {
            using (var dlg = new SaveFileDialog { Filter = "PNG image|*.png|JPEG image|*.jpg|Bitmap|*.bmp", FileName = m_Symbol, Title = "Save chart image" })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                var format = dlg.FilterIndex == 2 ? System.Drawing.Imaging.ImageFormat.Jpeg
                    : dlg.FilterIndex == 3 ? System.Drawing.Imaging.ImageFormat.Bmp : System.Drawing.Imaging.ImageFormat.Png;
                using (var img = StockChartX1.GetImage()) using (var file = File.Create(dlg.FileName)) img.Save(file, format);
            }
        }

        /// <summary>Asks to save a chart the user has drawn on; false when the user cancels.</summary>
        public bool QuerySaveChanges()
        {
            if (!m_UserEditing || StockChartX1.Objects.Count == 0) return true;
            var answer = MessageBox.Show("Save the drawings on " + Title + "?", Global.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel) return false;
            if (answer == DialogResult.Yes) SaveChart(string.Empty);
            return true;
        }

        public void ExportToExcel()
        {
            using (var grid = new DataGridView { AllowUserToAddRows = false })
            {
                foreach (var h in new[] { "Date", "Open", "High", "Low", "Close", "Volume" }) grid.Columns.Add(h, h);
                foreach (var r in StockChartX1.Records)
                    grid.Rows.Add(r.Date.ToString("yyyy-MM-dd HH:mm:ss"), r.Open, r.High, r.Low, r.Close, r.Volume);
                grid.WriteToExcel();
            }
        }

        /// <summary>Horizontal line prices ("H|price") and vertical line times ("V|time") of the chart.</summary>
        public void HorzvertlinesWrite(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;
            File.WriteAllLines(fileName, m_horzLines.Select(v => "H|" + v.ToString("R", System.Globalization.CultureInfo.InvariantCulture))
                .Concat(m_vertLines.Select(d => "V|" + d.ToString("o"))));
        }

        public void HorzvertlinesRead(string fileName)
        {
            if (!File.Exists(fileName)) return;
            m_horzLines.Clear();
            m_vertLines.Clear();
            foreach (var f in File.ReadAllLines(fileName).Select(l => l.Split('|')).Where(f => f.Length == 2))
            {
                if (f[0] == "H" && double.TryParse(f[1], System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out double v)) m_horzLines.Add(v);
                if (f[0] == "V" && DateTime.TryParse(f[1], null, System.Globalization.DateTimeStyles.RoundtripKind, out DateTime d)) m_vertLines.Add(d);
            }
            RepaintHorizontalLines(true);
            RepaintVerticalLines(true);
        }

        /// <summary>Points the main window's drawing folder at this chart's (Res\Drawings\ and its creation time).</summary>
        public void TemplatePath()
        {
            var parts = TimeNow.ToString().Replace("/", "").Replace(":", "").Split();
            m_frmMain.Pathdrawing = Application.StartupPath + "\\Res\\Drawings\\" + parts[0] + "_" + (parts.Length > 1 ? parts[1] : "");
        }

        /// <summary>Applies the default template chosen in the settings (Template1-3 under Chart Template\).</summary>
        public void ApplyTemplate()
        {
            var s = m_frmMain.AppSettings?.ChartColorSettings;
            if (s == null) return;
            string name = s.RboTemplate1 ? s.TemplateAddress1 : s.RboTemplate2 ? s.TemplateAddress2 : s.RboTemplate3 ? s.TemplateAddress3 : null;
            if (name == null) return;
            string file = File.Exists(name) ? name : Application.StartupPath + "\\Chart Template\\" + name + (name.EndsWith(".sct") ? "" : ".sct");
            if (!File.Exists(file)) return;
            StockChartX1.LoadGeneralTemplate(file);
            ChangePriceStyle(mnuPriceStyleChart.Properties.Text);
        }
        #endregion
    }
}
