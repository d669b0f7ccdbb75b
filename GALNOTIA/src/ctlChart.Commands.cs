/*
 * ctlChart's commands and tools: the chart menus (toggles flip their Checked state when performed),
 * drawing tools and deletion, zoom and scroll, price style, interval and range changes, indicators,
 * pivots and day separators, horizontal/vertical lines, colours, the quick order panel, expert
 * advisors, the consensus report, pattern marks and the Twitter box.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;
using Nevron.UI.WinForm.Controls;
using PiCHARTLib;
using Ray;

namespace GALNOTIA
{
    public partial class ctlChart
    {
        public NCommand mnuPriceStyleChart, mnuMTFC, mnuDay, mnuTechAnalysis, mnuViewScrip, mnuVertLine, mnuDaySeparator, menuCrossHair,
            mnuOHLChover, mnuVolume, mnuBasicPivot, mnuCamarillaPivot, mnuFibonacciPivot, mnuWoodiePivot, mnuZoomSelectedRegion, mnuViewToolBar;
        Dictionary<NCommand, string> _pivotMenus;
        bool _keepDaySep, _darkTheme;
        NCommand _keepPivot;

        static NCommand Command(string text, CommandEventHandler click)
        {
            var c = new NCommand();
            c.Properties.Text = text;
            c.Click += click;
            return c;
        }

        void Toggle(NCommand c) => c.Checked = !c.Checked;

        void InitializeMenus()
        {
            mnuViewScrip = Command("Scrip", (s, e) => { using (var f = new frmSymbolSelectionAlertsBacktest(this, m_frmMain)) f.ShowDialog(); });
            mnuMTFC = Command("1M", (s, e) => ShowFixedCombo(m_frmMain.cboIntervalFrameFixed, null));
            mnuDay = Command("Intra", (s, e) => ShowFixedCombo(m_frmMain.cboDaysChartFixed, Intraday ? ChartMinHourDays : ChartDailyMonths));
            mnuTechAnalysis = Command("Study", (s, e) =>
            {
                if (m_frmMain.cboTechnicalAnalysisFixed.Items.Count == 0)
                    m_frmMain.cboTechnicalAnalysisFixed.Items.AddRange(Global.IndicatorPiStockChartxMap.Keys.OrderBy(k => k).Cast<object>().ToArray());
                ShowFixedCombo(m_frmMain.cboTechnicalAnalysisFixed, null);
            });
            mnuPriceStyleChart = Command(PriceStyleMap[Chartpricestyle], (s, e) => ShowFixedCombo(m_frmMain.cboPriceStyleChartFixed, null));
            mnuVertLine = Command("V-Line", (s, e) => BeginDraw(ObjectType.OBJECT_VERT_LINE, "VertLine" + DateTime.Now.Ticks, ""));
            mnuDaySeparator = Command("Day Separator", (s, e) => { Toggle(mnuDaySeparator); StockChartX1.DaySeparators = mnuDaySeparator.Checked; StockChartX1.Update(); });
            menuCrossHair = Command("Cross Hair", (s, e) =>
            {
                Toggle(menuCrossHair);
                StockChartX1.CrossHairs = menuCrossHair.Checked;
                mnuZoomSelectedRegion.Enabled = !menuCrossHair.Checked;
            });
            mnuOHLChover = Command("Data Box", (s, e) => { Toggle(mnuOHLChover); ohlcText.Visible = mnuOHLChover.Checked; });
            mnuVolume = Command("Volume", (s, e) => { Toggle(mnuVolume); StockChartX1.VolumePanel = mnuVolume.Checked; StockChartX1.Update(); });
            mnuBasicPivot = Command("Basic Pivot", PivotMenu_Click);
            mnuCamarillaPivot = Command("Camarilla Pivot", PivotMenu_Click);
            mnuFibonacciPivot = Command("Fibonacci Pivot", PivotMenu_Click);
            mnuWoodiePivot = Command("Woodie Pivot", PivotMenu_Click);
            _pivotMenus = new Dictionary<NCommand, string> { { mnuBasicPivot, "Basic" }, { mnuCamarillaPivot, "Camarilla" }, { mnuFibonacciPivot, "Fibonacci" }, { mnuWoodiePivot, "Woodie" } };
            mnuZoomSelectedRegion = Command("Zoom Region", (s, e) => BeginDraw(ObjectType.pcObjFigureFilled, "ZoomRegion", ""));
            mnuViewToolBar = Command("Chart Toolbar", (s, e) => { Toggle(mnuViewToolBar); ToolbarChartMenu.Visible = mnuViewToolBar.Checked; });
            ToolbarChartMenu = new NDockingToolbar { Dock = DockStyle.Top, Visible = m_frmMain?.AppSettings?.ChartColorSettings?.FloatingToolbar == true };
            ToolbarChartMenu.Commands.AddRange(new[] { mnuViewScrip, mnuMTFC, mnuDay, mnuPriceStyleChart, mnuTechAnalysis, mnuVertLine, menuCrossHair,
                mnuOHLChover, mnuVolume, mnuDaySeparator, mnuBasicPivot, mnuCamarillaPivot, mnuFibonacciPivot, mnuWoodiePivot, mnuZoomSelectedRegion });
            mnuViewToolBar.Checked = ToolbarChartMenu.Visible;
            mnuVolume.Checked = true;
        }

        /// <summary>Opens one of the main window's chart drop-downs; its DropDownClosed handler applies the pick.</summary>
        void ShowFixedCombo(ComboBox combo, object[] items)
        {
            if (items != null) { combo.Items.Clear(); combo.Items.AddRange(items); }
            combo.Visible = true;
            combo.BringToFront();
            combo.Focus();
            combo.DroppedDown = true;
        }

        #region drawing
        /// <summary>Starts a drawing tool: 1-12 and 14 lines and studies, 2 ellipse, 13 rectangle,
        /// 15-17 buy/sell/exit symbols, 18 text. The user places it with one drag on the chart.</summary>
        public void DrawobjectTool(string key, int tool)
        {
            m_UserEditing = true;
            switch (tool)
            {
                case 2: BeginDraw(ObjectType.pcObjFigureFilled, key, "", true); break;
                case 13: BeginDraw(ObjectType.pcObjFigureFilled, key, ""); break;
                case 15: case 16: case 17: BeginDraw(ObjectType.channelUp, key, key.Split(' ')[0]); break;
                case 18:
                    string text = Microsoft.VisualBasic.Interaction.InputBox("Text", Global.AppName, "");
                    if (!string.IsNullOrEmpty(text)) BeginDraw(ObjectType.OBJECT_TEXT, key, text);
                    break;
                default: BeginDraw(ObjectType.oTrendLine, key, ""); break;
            }
        }

        void BeginDraw(ObjectType type, string key, string text, bool ellipse = false)
        {
            StockChartX1.BeginDrawObject(type, key, text, ellipse);
            m_frmMain?.ShowStatus("Drag on the chart to place the drawing.", Color.Black);
        }

        public void DrawHorzLine(bool userEditing)
        {
            m_UserEditing = userEditing;
            BeginDraw(ObjectType.OBJECT_HORZ_LINE, "HorzLine" + DateTime.Now.Ticks, "");
        }

        void StockChartX1_ObjectDrawn(object sender, ChartObject o)
        {
            o.Weight = Global.ChartToolsThick;
            if (o.Key == "ZoomRegion")
            {
                StockChartX1.RemoveObject(o.Key);
                StockChartX1.FirstVisibleRecord = Math.Min(o.Record1, o.Record2);
                StockChartX1.LastVisibleRecord = Math.Max(o.Record1, o.Record2);
            }
            else if (o.Type == ObjectType.OBJECT_HORZ_LINE) m_horzLines.Add(o.Value1);
            else if (o.Type == ObjectType.OBJECT_VERT_LINE) m_vertLines.Add(StockChartX1.Records[o.Record1].Date);
            DrawingLineStudy = false;
            if (crosshairDrawing) { crosshairDrawing = false; menuCrossHair.PerformClick(); }
            StockChartX1.Update();
        }

        void StockChartX1_MouseMove(object sender, MouseEventArgs e)
        {
            if (!ohlcText.Visible) return;
            int i = StockChartX1.RecordAt(e.X);
            if (i < 0) return;
            var r = StockChartX1.Records[i];
            ohlcText.Text = $"{r.Date:dd-MM-yyyy HH:mm}  O {r.Open:0.00}  H {r.High:0.00}  L {r.Low:0.00}  C {r.Close:0.00}  V {r.Volume:0}";
        }

        /// <summary>Deletes the drawing named by m_name (the chart's selected object).</summary>
        public void DeleteObject()
        {
            var o = StockChartX1.Objects.FirstOrDefault(x => x.Key == m_name);
            if (o == null) return;
            if (o.Type == ObjectType.OBJECT_HORZ_LINE) m_horzLines.Remove(o.Value1);
            if (o.Type == ObjectType.OBJECT_VERT_LINE && o.Record1 < StockChartX1.RecordCount) m_vertLines.Remove(StockChartX1.Records[o.Record1].Date);
            StockChartX1.RemoveObject(m_name);
            m_UserEditing = true;
        }

        public void DeleteDrawings(bool confirm)
        {
            if (confirm && MessageBox.Show("Delete all drawings on this chart?", Global.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            StockChartX1.Objects.Clear();
            m_horzLines.Clear();
            m_vertLines.Clear();
            _data.Clear();
            RemovePivot();
            StockChartX1.Update();
        }

        public void DrawSelection() => StockChartX1.Update();

        public void RepaintHorizontalLines(bool userEditing, bool refresh = false)
        {
            StockChartX1.Objects.RemoveAll(o => o.Type == ObjectType.OBJECT_HORZ_LINE && o.Key.StartsWith("HorzLine"));
            int n = 0;
            foreach (var v in m_horzLines)
                StockChartX1.AddObject(new ChartObject { Type = ObjectType.OBJECT_HORZ_LINE, Key = "HorzLine" + n++, Value1 = v, Value2 = v, Weight = Global.ChartToolsThick, Color = StockChartX1.LineColor });
        }

        public void RepaintVerticalLines(bool userEditing = false)
        {
            StockChartX1.Objects.RemoveAll(o => o.Type == ObjectType.OBJECT_VERT_LINE);
            int n = 0;
            foreach (var d in m_vertLines)
            {
                int i = StockChartX1.Records.FindIndex(r => r.Date >= d);
                if (i >= 0)
                    StockChartX1.AddObject(new ChartObject { Type = ObjectType.OBJECT_VERT_LINE, Key = "VertLine" + n++, Record1 = i, Record2 = i, Weight = Global.ChartToolsThick, Color = StockChartX1.LineColor });
            }
        }
        #endregion

        #region view
        int VisibleRange(out int first)
        {
            int last = StockChartX1.LastVisibleRecord < 0 ? StockChartX1.RecordCount - 1 : StockChartX1.LastVisibleRecord;
            first = Math.Min(StockChartX1.FirstVisibleRecord, last);
            return last;
        }

        void ShowRange(int first, int last)
        {
            int max = StockChartX1.RecordCount - 1;
            last = Math.Max(Math.Min(last, max), 0);
            StockChartX1.FirstVisibleRecord = Math.Max(0, Math.Min(first, last));
            StockChartX1.LastVisibleRecord = last >= max ? -1 : last;
            StockChartX1.Update();
        }

        public void ZoomIn() { int last = VisibleRange(out int first); int n = last - first + 1; if (n > 10) ShowRange(first + n / 4, last); }
        public void ZoomOut() { int last = VisibleRange(out int first); ShowRange(first - Math.Max(5, (last - first + 1) / 2), last); }
        public void ScrollLeft() { int last = VisibleRange(out int first); int step = Math.Max(1, (last - first + 1) / 10); if (first > 0) ShowRange(first - step, last - step); }
        public void ScrollRight() { int last = VisibleRange(out int first); int step = Math.Max(1, (last - first + 1) / 10); ShowRange(first + step, last + step); }

        /// <summary>The main window's chart toolbar and chart commands follow the active chart.</summary>
        public void EnableControls(bool enable)
        {
            if (enable) m_frmMain.EnableToolBarItem(); else m_frmMain.DisableToolBarItem();
            m_frmMain.EnableControls(enable, true);
        }

        /// <summary>Applies the chart settings (colours, grids, scale, panels, cross hair, data box, day
        /// separator, quick order panel) to this chart.</summary>
        public void ChartFeature()
        {
            var s = m_frmMain?.AppSettings?.ChartColorSettings;
            if (s == null) return;
            StockChartX1.UpColor = s.UpTickColor;
            StockChartX1.DownColor = s.DownTickColor;
            StockChartX1.LineColor = s.ToolColor;
            StockChartX1.XGrid = s.XGrid;
            StockChartX1.YGrid = s.YGrid;
            StockChartX1.ThreeDStyle = s.ThreeDStyle;
            StockChartX1.DarvasBoxes = s.DarvasBox;
            StockChartX1.HorizontalSeparators = s.PanelSeparator;
            StockChartX1.ScaleType = s.SemilogScale ? ScaleType.SCALE_LOG : ScaleType.SCALE_LINEAR;
            StockChartX1.VolumePanel = mnuVolume.Checked = EnableVolPanel = s.PanelVolume;
            StockChartX1.CrossHairs = menuCrossHair.Checked = EnableCrosshair = s.CrossHair;
            StockChartX1.DaySeparators = mnuDaySeparator.Checked = EnableDaySep = s.DaySeparator;
            ohlcText.Visible = mnuOHLChover.Checked = EnableDatabox = s.DataBox;
            QuickOrderNPanel.Visible = s.QuickOrderPanel && _contract != null && _contract.StrSeries != "INDEX";
            Quicklimitorderdisplay(s.QuickLimitOrder);
            QuickOrderQty();
            EnablePivot = s.PivotLines;
            if (s.PivotLines && !pivotdrawn)
                PivotMenu_Click(s.CamarillaPivot ? mnuCamarillaPivot : s.FibonacciPivot ? mnuFibonacciPivot : s.WoodiesPivot ? mnuWoodiePivot : mnuBasicPivot, null);
            StockChartX1.Update();
        }

        /// <summary>Follows the application theme. The chart's own colours change only when the theme switches
        /// between dark and light, so colours from a template or the colour menus stay.</summary>
        public void UpdateChartColors(string style)
        {
            bool dark = style == "DarkTheme";
            ohlcText.ForeColor = lblLoading.ForeColor = dark ? Color.White : Color.Black;
            if (dark != _darkTheme)
            {
                _darkTheme = dark;
                StockChartX1.ChartBackColor = StockChartX1.BackGradientTop = StockChartX1.BackGradientBottom = dark ? Color.FromArgb(34, 34, 34) : Color.White;
                StockChartX1.ChartForeColor = dark ? Color.White : Color.Black;
                StockChartX1.Gridcolor = dark ? Color.FromArgb(70, 70, 70) : Color.Gainsboro;
            }
            BackColor = StockChartX1.ChartBackColor;
            StockChartX1.Update();
        }

        public void ToolbarMenuLocation() => ToolbarChartMenu.BringToFront();

        /// <summary>Refreshes the floating toolbar's captions: interval, range and price style.</summary>
        public void UpdateChartIcon()
        {
            DisplayToolbarIntervalText(m_Periodicity, BarSize);
            if (Intraday) DisplayToolbarDaysMenusettings(localvardays); else ChangeMonthtoyearsettings(Localvarmonths);
            PriceStyleName(Chartpricestyle);
        }

        public void DisplayToolbarIntervalText(DataManager.Periodicity periodicity, int barSize)
        {
            mnuMTFC.Properties.Text = periodicity == DataManager.Periodicity.Minutely ? barSize + " M"
                : periodicity == DataManager.Periodicity.Hourly ? barSize + " H"
                : periodicity == DataManager.Periodicity.Weekly ? " Wkl" : periodicity == DataManager.Periodicity.Monthly ? " Mo" : " Day";
        }

        public void DisplayToolbarDaysMenusettings(int days) => mnuDay.Properties.Text = days == 0 ? "Intra" : days.ToString().PadLeft(4) + "D";

        public void ChangeMonthtoyearsettings(int months) => mnuDay.Properties.Text = (months >= 12 ? months / 12 : 1).ToString().PadLeft(3) + "Y";

        /// <summary>Fills the main window's range drop-down with days (intraday bars) or years.</summary>
        public void ChangeDaysMonthsRange(DataManager.Periodicity periodicity)
        {
            bool intraday = periodicity == DataManager.Periodicity.Minutely || periodicity == DataManager.Periodicity.Hourly;
            m_frmMain.cboDaysChartFixed.Items.Clear();
            m_frmMain.cboDaysChartFixed.Items.AddRange(intraday ? ChartMinHourDays : ChartDailyMonths);
        }

        public void ChangeChartName()
        {
            Title = m_ctlData != null && _contract != null
                ? m_ctlData.GetChartTitle(_contract.Exchange, m_Symbol, m_Periodicity, BarSize) : m_Symbol ?? Title;
            if (document != null) document.Text = Title;
        }
        #endregion

        #region price style and indicators
        /// <summary>Applies a style by its toolbar caption (e.g. "Candle", " Eq-Vol").</summary>
        public void ChangePriceStyle(string caption)
        {
            var name = PriceStyleMap.FirstOrDefault(x => x.Value == (caption ?? "").Trim()).Key;
            ChartPriceStyle(name ?? Chartpricestyle);
        }

        /// <summary>Applies a style by name ("Line Chart", "Bar Chart", …); the stand-in draws lines, bars
        /// or candles, so the other styles show as candles.</summary>
        public void ChartPriceStyle(string name)
        {
            if (name == null || !PriceStyleMap.ContainsKey(name)) return;
            Chartpricestyle = name;
            StockChartX1.PriceStyle = name == "Line Chart" ? PriceStyle.Line : name == "Bar Chart" ? PriceStyle.Bar : PriceStyle.Candle;
            PriceStyleName(name);
            RefreshIndicators();
            StockChartX1.Update();
        }

        public void PriceStyleName(string name)
        {
            if (name != null && PriceStyleMap.ContainsKey(name)) mnuPriceStyleChart.Properties.Text = PriceStyleMap[name];
        }

        /// <summary>An index has no traded volume, so volume-based styles fall back to candles.</summary>
        public void IndexPriceStyle()
        {
            if (_contract != null && _contract.StrSeries == "INDEX" && (Chartpricestyle.Contains("Volume") || Chartpricestyle.StartsWith("Equi")))
                ChartPriceStyle("Candle Chart");
        }

        /// <summary>Adds a study; its key is the name and a count ("Simple Moving Average 1").</summary>
        public void AddIndicator(string name)
        {
            int n = 1;
            while (addedIndicatorMap.ContainsKey(name + " " + n)) n++;
            addedIndicatorMap.Add(name + " " + n, name);
            m_UserEditing = true;
            RefreshIndicators();
            _techAnalysis = false;
            m_frmMain.cmdStudyFixed.Enabled = true;
        }

        public void ResetTechAnalysis()
        {
            addedIndicatorMap.Clear();
            RefreshIndicators();
        }

        /// <summary>Rebuilds the chart's series from addedIndicatorMap. The stand-in computes the simple and
        /// exponential moving averages (14 bars) of the close; other studies are listed without values.</summary>
        void RefreshIndicators()
        {
            StockChartX1.Series.Clear();
            var close = StockChartX1.Records.Select(r => r.Close).ToArray();
            foreach (var kv in addedIndicatorMap)
            {
                var v = Enumerable.Repeat(double.NaN, close.Length).ToArray();
                const int p = 14;
                for (int i = p - 1; i < close.Length; i++)
                    if (kv.Value == "Simple Moving Average") v[i] = close.Skip(i - p + 1).Take(p).Average();
                    else if (kv.Value == "Exponential Moving Average") v[i] = i == p - 1 ? close.Take(p).Average() : v[i - 1] + (close[i] - v[i - 1]) * 2 / (p + 1);
                StockChartX1.Series[kv.Key] = v;
            }
            StockChartX1.Update();
        }
        #endregion

        #region interval and range
        /// <summary>Changes the bar interval ("5M", "1H", "Day", "Wkl", "Mo") and reloads; the drawings of the
        /// old interval are saved and those of the new one applied (MF_ templates).</summary>
        public void Multiframetimecall(string interval)
        {
            if (m_frmMain.m_ActiveChart == this) { MultiframeFlag = true; m_frmMain.SaveTemplateMtFnViesScrip(); }
            MultiframeFlag = true;
            var p = interval == "Day" ? DataManager.Periodicity.Daily : interval == "Wkl" ? DataManager.Periodicity.Weekly
                : interval == "Mo" ? DataManager.Periodicity.Monthly : interval.EndsWith("H") ? DataManager.Periodicity.Hourly : DataManager.Periodicity.Minutely;
            int.TryParse(new string(interval.TakeWhile(char.IsDigit).ToArray()), out int size);
            m_Periodicity = p;
            MfBarSize = Math.Max(1, size);
            ChartDays = Intraday ? localvardays : Localvarmonths;
            Reload();
            if (m_frmMain.m_ActiveChart == this) m_frmMain.ApplyTemplateMtFnViewScrip(_contract);
        }

        /// <summary>Changes the range: days for intraday bars, months otherwise; then reloads.</summary>
        public void Dayschange(int days)
        {
            if (Intraday) localvardays = days; else Localvarmonths = days;
            ChartDays = days;
            Properties.Settings.Default.Days = days;
            Reload();
        }

        void Reload()
        {
            var objects = StockChartX1.Objects.ToList();
            lblLoading.Text = "Requesting..." + m_Symbol;
            lblLoading.Location = new Point(Math.Max(0, Width / 2 - 50), 150);
            lblLoading.Visible = true;
            lblLoading.Refresh();
            InitChartForm();
            InitRTChart();
            lblLoading.Visible = false;
            StockChartX1.Objects.AddRange(objects.Where(o => o.Type != ObjectType.OBJECT_HORZ_LINE && o.Type != ObjectType.OBJECT_VERT_LINE
                && Math.Max(o.Record1, o.Record2) < StockChartX1.RecordCount));
            RepaintHorizontalLines(false);
            RepaintVerticalLines();
            RedrawPivot(_pivotMenus.Keys.FirstOrDefault(m => m.Checked));
            ChangeChartName();
            StockChartX1.Update();
        }
        #endregion

        #region pivots
        void PivotMenu_Click(object sender, CommandEventArgs e)
        {
            var menu = (NCommand)sender;
            bool on = !menu.Checked;
            RemovePivot();
            menu.Checked = on;
            if (on) DrawPivot(_pivotMenus[menu]);
        }

        /// <summary>Pivot levels from the previous session's high, low and close (the previous day of intraday
        /// bars, the previous bar otherwise), drawn as horizontal lines.</summary>
        void DrawPivot(string kind)
        {
            var recs = StockChartX1.Records;
            if (recs.Count < 2) return;
            IEnumerable<ChartRecord> prev = new[] { recs[recs.Count - 2] };
            if (Intraday)
            {
                var days = recs.Select(r => r.Date.Date).Where(d => d < recs[recs.Count - 1].Date.Date).ToList();
                if (days.Count == 0) return;
                prev = recs.Where(r => r.Date.Date == days.Max());
            }
            double h = prev.Max(r => r.High), l = prev.Min(r => r.Low), c = prev.Last().Close, range = h - l;
            double p = kind == "Woodie" ? (h + l + 2 * c) / 4 : (h + l + c) / 3;
            var levels = new Dictionary<string, double>();
            switch (kind)
            {
                case "Camarilla":
                    for (int i = 1; i <= 4; i++) { double d = range * 1.1 / new[] { 12, 6, 4, 2 }[i - 1]; levels["R" + i] = c + d; levels["S" + i] = c - d; }
                    break;
                case "Fibonacci":
                    levels["P"] = p;
                    foreach (var f in new[] { 0.382, 0.618, 1.0 }) { int i = levels.Count / 2 + 1; levels["R" + i] = p + f * range; levels["S" + i] = p - f * range; }
                    break;
                default:
                    levels["P"] = p; levels["R1"] = 2 * p - l; levels["S1"] = 2 * p - h; levels["R2"] = p + range; levels["S2"] = p - range;
                    if (kind == "Basic") { levels["R3"] = h + 2 * (p - l); levels["S3"] = l - 2 * (h - p); }
                    break;
            }
            foreach (var kv in levels)
                StockChartX1.AddObject(new ChartObject { Type = ObjectType.OBJECT_HORZ_LINE, Key = "Pivot" + kv.Key, Text = kind + " " + kv.Key, Value1 = kv.Value, Value2 = kv.Value,
                    Color = kv.Key.StartsWith("R") ? Color.SeaGreen : kv.Key.StartsWith("S") ? Color.IndianRed : Color.SteelBlue });
            pivotdrawn = true;
            pivotCalculate = recs.Count;
            Camarilladraw = kind == "Camarilla";
            FibonacciPivotdraw = kind == "Fibonacci";
            WoodiePivotdraw = kind == "Woodie";
        }

        public void RemovePivot()
        {
            StockChartX1.Objects.RemoveAll(o => o.Key.StartsWith("Pivot"));
            foreach (var m in _pivotMenus.Keys) m.Checked = false;
            pivotdrawn = Camarilladraw = FibonacciPivotdraw = WoodiePivotdraw = false;
            StockChartX1.Update();
        }

        /// <summary>Remembers the day separator and pivot in use before the chart is rebuilt.</summary>
        public void CheckDaySepnPivot()
        {
            _keepDaySep = mnuDaySeparator.Checked;
            _keepPivot = _pivotMenus.Keys.FirstOrDefault(m => m.Checked);
        }

        public void RestoreDaySepnPivot()
        {
            StockChartX1.DaySeparators = mnuDaySeparator.Checked = _keepDaySep || mnuDaySeparator.Checked;
            RedrawPivot(_keepPivot ?? _pivotMenus.Keys.FirstOrDefault(m => m.Checked));
            _keepPivot = null;
        }

        void RedrawPivot(NCommand pivot)
        {
            if (pivot == null) return;
            RemovePivot();
            pivot.Checked = true;
            DrawPivot(_pivotMenus[pivot]);
        }
        #endregion

        #region quick order
        public void QuickOrderQty()
        {
            var s = m_frmMain?.AppSettings?.OrderSettings;
            if (_contract == null || s == null) return;
            bool cash = _contract.Exchange == "NSE" || _contract.Exchange == "BSE";
            txtQuickQty.Text = Convert.ToString((int)(Math.Max(1, _contract.LLotSize) * Math.Max(1, cash ? s.OrderQtyCm : s.OrderQtyFnO)));
        }

        public void Quicklimitorderdisplay(bool limit) => txtQuickPrice.Visible = limit;

        /// <summary>Places a market order, or a limit order when a limit price is entered.</summary>
        void QuickOrder(string side)
        {
            if (_contract == null || !int.TryParse(txtQuickQty.Text, out int qty) || qty <= 0)
            {
                MessageBox.Show("Please enter a valid quantity.", Global.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            decimal.TryParse(txtQuickPrice.Visible ? txtQuickPrice.Text : "", out decimal price);
            string type = price > 0 ? "LIMIT" : "MARKET";
            if (Global.ConfirmationQloFlag && MessageBox.Show($"{side} {qty} {m_Symbol} at {(price > 0 ? price.ToString() : "market")}?", Global.AppName,
                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            RayApi.Instance(Global.data_server, Global.feed_server).PlaceOrder(_contract.Exchange, "DAY", side, type, qty, 0,
                Convert.ToInt32(_contract.Token), 0, "MIS", price, "web");
        }
        #endregion

        #region analysis
        static List<DataManager.BarData> Bars(IEnumerable<ChartRecord> records) => records.Select(r => new DataManager.BarData
        { TradeDate = r.Date, OpenPrice = r.Open, HighPrice = r.High, LowPrice = r.Low, ClosePrice = r.Close, Volume = (long)r.Volume }).ToList();

        /// <summary>Marks the bars where the advisor's buy and sell scripts hold.</summary>
        public void AddExpertAdvisor(ExpertAdvisor ea)
        {
            RemoveExpertAdvisor(ea);
            ea = frmExpertAdvisors.LoadScripts(ea);
            _expertAdvisors.Add(ea);
            var bars = Bars(StockChartX1.Records);
            foreach (var side in new[] { "Buy", "Sell" })
                foreach (int i in ScriptRunner.Signals(ea.Name, side == "Buy" ? ea.BuyScript : ea.SellScript, bars, m_Symbol))
                    StockChartX1.AddObject(new ChartObject { Type = ObjectType.channelUp, Key = "EA:" + ea.Name + ":" + side + i, Text = side,
                        Record1 = i, Record2 = i, Value1 = side == "Buy" ? bars[i].LowPrice : bars[i].HighPrice, Color = side == "Buy" ? Color.Green : Color.Red });
            cmdEAs.Visible = true;
            StockChartX1.Update();
        }

        public void RemoveExpertAdvisor(ExpertAdvisor ea)
        {
            _expertAdvisors.RemoveAll(x => x.Name == ea.Name);
            StockChartX1.Objects.RemoveAll(o => o.Key.StartsWith("EA:" + ea.Name + ":"));
            cmdEAs.Visible = _expertAdvisors.Count > 0;
            StockChartX1.Update();
        }

        public void RunConsensusReport()
        {
            if (m_frmMain.m_ExpertAdvisors == null || m_frmMain.m_ExpertAdvisors.Count == 0 || StockChartX1.RecordCount < 2)
            {
                MessageBox.Show("A consensus report needs expert advisors and a chart with data.", Global.AppName);
                return;
            }
            var report = new ConsensusReport();
            foreach (var ea in m_frmMain.m_ExpertAdvisors.Values) report.AddExpertAdvisor(frmExpertAdvisors.LoadScripts(ea));
            var result = report.RunConsensusReport(this, Math.Min(100, StockChartX1.RecordCount - 1));
            _consensusReportRan = true;
            using (var f = new Form { Text = "Consensus Report: " + m_Symbol + " (ranking " + result.Ranking.ToString("0.00") + ")", Size = new Size(600, 450) })
            {
                f.Controls.Add(new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true, Rtf = result.Report });
                f.ShowDialog(this);
            }
        }

        /// <summary>Marks doji, hammer and engulfing candles; running it again clears the marks.</summary>
        public void RunPatternRecognition()
        {
            if (_data.Count > 0)
            {
                StockChartX1.Objects.RemoveAll(o => _data.Contains(o.Key));
                _data.Clear();
                StockChartX1.Update();
                return;
            }
            var r = StockChartX1.Records;
            for (int i = 1; i < r.Count; i++)
            {
                double body = Math.Abs(r[i].Close - r[i].Open), range = r[i].High - r[i].Low;
                string name = range > 0 && body <= range * 0.1 ? "Doji"
                    : range > 0 && Math.Min(r[i].Open, r[i].Close) - r[i].Low >= 2 * body && r[i].High - Math.Max(r[i].Open, r[i].Close) <= body * 0.3 ? "Hammer"
                    : r[i - 1].Close < r[i - 1].Open && r[i].Close > r[i].Open && r[i].Open <= r[i - 1].Close && r[i].Close >= r[i - 1].Open ? "Bullish Engulfing"
                    : r[i - 1].Close > r[i - 1].Open && r[i].Close < r[i].Open && r[i].Open >= r[i - 1].Close && r[i].Close <= r[i - 1].Open ? "Bearish Engulfing" : null;
                if (name == null) continue;
                _data.Add("Pattern" + i);
                StockChartX1.AddObject(new ChartObject { Type = ObjectType.OBJECT_TEXT, Key = "Pattern" + i, Text = name, Record1 = i, Record2 = i, Value1 = r[i].High, Color = Color.DarkOrange });
            }
            m_frmMain.ShowStatus(_data.Count + " candle patterns found on " + m_Symbol + ".", Color.Black);
        }

        /// <summary>Tweets about the chart's symbol through the main window and lists what was sent.</summary>
        public void ShowTwitter()
        {
            using (var f = new Form { Text = "Twitter: " + m_Symbol, Size = new Size(420, 400) })
            {
                var list = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                var text = new TextBox { Dock = DockStyle.Top, Text = "$" + m_Symbol + " " };
                var send = new Button { Dock = DockStyle.Top, Text = "Tweet" };
                send.Click += (s, e) =>
                {
                    if (m_frmMain.SendTweet(text.Text)) list.Controls.Add(new TwitterTimeline(DateTime.Now.ToString(), text.Text));
                    else MessageBox.Show("The tweet could not be sent.", Global.AppName);
                };
                f.Controls.AddRange(new Control[] { list, send, text });
                f.ShowDialog(this);
            }
        }
        #endregion
    }
}
