/*
 * Stand-in for the stock chart ActiveX control (PiCHARTLib, hosted through its AxPiCHARTLib wrapper)
 * that ctlChart shows. No charting engine: it holds the records (OHLCV bars), named series, drawn
 * objects, the selected object, scale, price style and colours the program sets, saves and loads them
 * as plain text files (general template, object template, whole chart) and paints a simple price plot
 * with GDI+. Drawing tools place an object with one mouse drag; a click selects the nearest object.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace PiCHARTLib
{
    public enum ObjectType { oTrendLine, pcObjFigureFilled, channelUp, OBJECT_HORZ_LINE, OBJECT_VERT_LINE, OBJECT_TEXT, objTemplate }

    public enum ScaleType { SCALE_LINEAR, SCALE_LOG }

    public enum PriceStyle { Line, Bar, Candle }

    public class ChartRecord
    {
        public DateTime Date;
        public double Open, High, Low, Close, Volume;
    }

    /// <summary>A drawn object; records are bar indexes, values are prices.</summary>
    public class ChartObject
    {
        public ObjectType Type;
        public string Key, Text = "";
        public int Record1, Record2, Weight = 1;
        public double Value1, Value2;
        public Color Color = Color.RoyalBlue;
        public bool Ellipse;
    }
}

namespace AxPiCHARTLib
{
    using PiCHARTLib;

    public class AxStockChartX : Control
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public readonly List<ChartRecord> Records = new List<ChartRecord>();
        public readonly Dictionary<string, double[]> Series = new Dictionary<string, double[]>();
        public readonly List<ChartObject> Objects = new List<ChartObject>();

        public string Symbol { get; set; } = "";
        public Color UpColor { get; set; } = Color.LimeGreen;
        public Color DownColor { get; set; } = Color.Tomato;
        public Color LineColor { get; set; } = Color.RoyalBlue;
        public Color ChartForeColor { get; set; } = Color.Black;
        public Color ChartBackColor { get; set; } = Color.White;
        public Color Gridcolor { get; set; } = Color.Gainsboro;
        public Color BackGradientTop { get; set; } = Color.White;
        public Color BackGradientBottom { get; set; } = Color.White;
        public bool CrossHairs { get; set; }
        public bool DarvasBoxes { get; set; }
        public bool ThreeDStyle { get; set; }
        public bool HorizontalSeparators { get; set; } = true;
        public bool XGrid { get; set; } = true;
        public bool YGrid { get; set; } = true;
        public bool VolumePanel { get; set; } = true;
        public bool DaySeparators { get; set; }
        public ScaleType ScaleType { get; set; }
        public PriceStyle PriceStyle { get; set; } = PriceStyle.Candle;
        /// <summary>First bar shown; LastVisibleRecord -1 follows the newest bar.</summary>
        public int FirstVisibleRecord { get; set; }
        public int LastVisibleRecord { get; set; } = -1;
        public string SelectedKey { get; private set; } = "";
        public ObjectType SelectedType { get; private set; }

        /// <summary>Raised when the user finishes placing an object begun with BeginDrawObject.</summary>
        public event EventHandler<ChartObject> ObjectDrawn;

        ChartObject _drawing;
        Point _mouse = new Point(-1, -1);

        public AxStockChartX()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public int RecordCount => Records.Count;

        public void ClearRecords() { Records.Clear(); Series.Clear(); FirstVisibleRecord = 0; LastVisibleRecord = -1; Invalidate(); }

        public void AppendRecord(DateTime date, double open, double high, double low, double close, double volume)
        {
            Records.Add(new ChartRecord { Date = date, Open = open, High = high, Low = low, Close = close, Volume = volume });
            Invalidate();
        }

        public void EditLastRecord(double open, double high, double low, double close, double volume)
        {
            if (Records.Count == 0) return;
            var r = Records[Records.Count - 1];
            r.Open = open; r.High = high; r.Low = low; r.Close = close; r.Volume = volume;
            Invalidate();
        }

        public static double ToJulianDate(DateTime date) => date.ToOADate() + 2415018.5;

        public string FromJulianDate(double julianDate) =>
            DateTime.FromOADate(julianDate - 2415018.5).ToString("dd-MM-yyyy HH:mm", Inv);

        public int GetObjectCount(ObjectType type) => Objects.Count(o => type == ObjectType.objTemplate || o.Type == type);

        /// <summary>End record of the object with that key; a key naming no object gives the last
        /// end record among objects of that type (objTemplate counts every object), -1 when none.</summary>
        public int GetObjectEndRecord(ObjectType type, string key)
        {
            var o = Objects.FirstOrDefault(x => x.Key == key);
            if (o != null) return o.Record2;
            var all = Objects.Where(x => type == ObjectType.objTemplate || x.Type == type).ToList();
            return all.Count == 0 ? -1 : all.Max(x => Math.Max(x.Record1, x.Record2));
        }

        public void set_ObjectWeight(ObjectType type, string key, int weight)
        {
            foreach (var o in Objects.Where(x => x.Type == type && (x.Key == key || string.IsNullOrEmpty(key))))
                o.Weight = weight;
            Invalidate();
        }

        public void AddObject(ChartObject o) { Objects.RemoveAll(x => x.Key == o.Key); Objects.Add(o); Invalidate(); }

        public bool RemoveObject(string key)
        {
            bool found = Objects.RemoveAll(x => x.Key == key) > 0;
            if (key == SelectedKey) SelectedKey = "";
            Invalidate();
            return found;
        }

        /// <summary>The next mouse drag on the chart places an object of this type under this key.</summary>
        public void BeginDrawObject(ObjectType type, string key, string text, bool ellipse = false)
        {
            _drawing = new ChartObject { Type = type, Key = key, Text = text ?? "", Color = LineColor, Ellipse = ellipse, Record1 = -1 };
            Cursor = Cursors.Cross;
        }

        public void CancelDrawing() { _drawing = null; Cursor = Cursors.Default; }

        public new void Update() { Invalidate(); base.Update(); }

        #region files
        public void SaveGeneralTemplate(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            File.WriteAllLines(path, GeneralLines());
        }

        /// <summary>Reads the settings lines; what follows an "AddedIndicatorInTemplate" line is the program's.</summary>
        public void LoadGeneralTemplate(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadLines(path))
            {
                if (line == "AddedIndicatorInTemplate" || line == "[Objects]") break;
                int eq = line.IndexOf('=');
                if (eq > 0) SetSetting(line.Substring(0, eq), line.Substring(eq + 1));
            }
            Invalidate();
        }

        public void SaveObjectTemplate(string path)
        {
            if (string.IsNullOrEmpty(path)) return;
            File.WriteAllLines(path, Objects.Select(ObjectLine));
        }

        public void LoadObjectTemplate(string path)
        {
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadLines(path))
            {
                var o = ParseObject(line);
                if (o != null) AddObject(o);
            }
        }

        /// <summary>Whole chart: settings, objects and records.</summary>
        public void SaveFile(string path)
        {
            var lines = GeneralLines().ToList();
            lines.Add("[Objects]");
            lines.AddRange(Objects.Select(ObjectLine));
            lines.Add("[Records]");
            lines.AddRange(Records.Select(r => string.Join("|", r.Date.ToString("o", Inv), D(r.Open), D(r.High), D(r.Low), D(r.Close), D(r.Volume))));
            File.WriteAllLines(path, lines);
        }

        static string D(double v) => v.ToString("R", Inv);

        IEnumerable<string> GeneralLines()
        {
            yield return "UpColor=" + ColorTranslator.ToHtml(UpColor);
            yield return "DownColor=" + ColorTranslator.ToHtml(DownColor);
            yield return "LineColor=" + ColorTranslator.ToHtml(LineColor);
            yield return "ChartForeColor=" + ColorTranslator.ToHtml(ChartForeColor);
            yield return "ChartBackColor=" + ColorTranslator.ToHtml(ChartBackColor);
            yield return "Gridcolor=" + ColorTranslator.ToHtml(Gridcolor);
            yield return "BackGradientTop=" + ColorTranslator.ToHtml(BackGradientTop);
            yield return "BackGradientBottom=" + ColorTranslator.ToHtml(BackGradientBottom);
            yield return "XGrid=" + XGrid;
            yield return "YGrid=" + YGrid;
            yield return "ThreeDStyle=" + ThreeDStyle;
            yield return "DarvasBoxes=" + DarvasBoxes;
            yield return "HorizontalSeparators=" + HorizontalSeparators;
            yield return "VolumePanel=" + VolumePanel;
            yield return "ScaleType=" + ScaleType;
            yield return "PriceStyle=" + PriceStyle;
        }

        void SetSetting(string key, string value)
        {
            try
            {
                var p = GetType().GetProperty(key);
                if (p == null || !p.CanWrite) return;
                object v = p.PropertyType == typeof(Color) ? ColorTranslator.FromHtml(value)
                    : p.PropertyType.IsEnum ? Enum.Parse(p.PropertyType, value)
                    : Convert.ChangeType(value, p.PropertyType, Inv);
                p.SetValue(this, v, null);
            }
            catch (Exception) { }
        }

        static string ObjectLine(ChartObject o) => string.Join("|", o.Type, o.Key, o.Record1, o.Record2, D(o.Value1), D(o.Value2),
            o.Weight, ColorTranslator.ToHtml(o.Color), o.Ellipse, o.Text.Replace("|", "/"));

        static ChartObject ParseObject(string line)
        {
            var f = line.Split('|');
            if (f.Length < 10) return null;
            try
            {
                return new ChartObject
                {
                    Type = (ObjectType)Enum.Parse(typeof(ObjectType), f[0]), Key = f[1], Record1 = int.Parse(f[2]), Record2 = int.Parse(f[3]),
                    Value1 = double.Parse(f[4], Inv), Value2 = double.Parse(f[5], Inv), Weight = int.Parse(f[6]),
                    Color = ColorTranslator.FromHtml(f[7]), Ellipse = bool.Parse(f[8]), Text = f[9]
                };
            }
            catch (Exception) { return null; }
        }

        public Bitmap GetImage()
        {
            var bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
            using (var g = Graphics.FromImage(bmp)) Render(g);
            return bmp;
        }

        public void PrintChart()
        {
            using (var doc = new PrintDocument())
            using (var dlg = new PrintDialog { Document = doc, UseEXDialog = true })
            {
                if (dlg.ShowDialog() != DialogResult.OK) return;
                doc.PrintPage += (s, e) => { using (var img = GetImage()) e.Graphics.DrawImage(img, e.MarginBounds.Location); };
                doc.Print();
            }
        }
        #endregion

        #region layout and painting
        Rectangle PriceArea => new Rectangle(4, 16, Math.Max(10, Width - 70), Math.Max(10, (VolumePanel ? Height * 3 / 4 : Height) - 36));
        Rectangle VolumeArea => new Rectangle(4, PriceArea.Bottom + 6, PriceArea.Width, Math.Max(4, Height - PriceArea.Bottom - 26));
        int Last => LastVisibleRecord < 0 || LastVisibleRecord >= Records.Count ? Records.Count - 1 : LastVisibleRecord;
        int First => Math.Max(0, Math.Min(FirstVisibleRecord, Last));
        float Step => PriceArea.Width / (float)Math.Max(1, Last - First + 1);

        void Range(out double min, out double max)
        {
            min = double.MaxValue; max = double.MinValue;
            for (int i = First; i <= Last; i++) { min = Math.Min(min, Records[i].Low); max = Math.Max(max, Records[i].High); }
            foreach (var o in Objects.Where(o => o.Type == ObjectType.OBJECT_HORZ_LINE)) { min = Math.Min(min, o.Value1); max = Math.Max(max, o.Value1); }
            if (min > max) { min = 0; max = 1; }
            if (max - min < 1e-9) { max += 1; min -= 1; }
        }

        double Scale(double v) => ScaleType == ScaleType.SCALE_LOG && v > 0 ? Math.Log(v) : v;

        float Y(double v)
        {
            Range(out var min, out var max);
            var a = PriceArea;
            return (float)(a.Bottom - (Scale(v) - Scale(min)) / Math.Max(1e-9, Scale(max) - Scale(min)) * a.Height);
        }

        double Value(float y)
        {
            Range(out var min, out var max);
            var a = PriceArea;
            double s = Scale(min) + (a.Bottom - y) / a.Height * (Scale(max) - Scale(min));
            return ScaleType == ScaleType.SCALE_LOG ? Math.Exp(s) : s;
        }

        float X(int record) => PriceArea.Left + (record - First + 0.5f) * Step;

        public int RecordAt(int x) => Records.Count == 0 ? -1 : Math.Max(First, Math.Min(Last, First + (int)((x - PriceArea.Left) / Step)));

        protected override void OnPaint(PaintEventArgs e) => Render(e.Graphics);

        void Render(Graphics g)
        {
            var area = new Rectangle(0, 0, Math.Max(1, Width), Math.Max(1, Height));
            if (BackGradientTop == BackGradientBottom) g.Clear(ChartBackColor); // a gradient only when its two colours differ
            else using (var bg = new System.Drawing.Drawing2D.LinearGradientBrush(area, BackGradientTop, BackGradientBottom, 90f)) g.FillRectangle(bg, area);
            using (var fore = new SolidBrush(ChartForeColor))
            using (var grid = new Pen(Gridcolor))
            {
                var a = PriceArea;
                g.DrawString(Symbol, Font, fore, 4, 1);
                if (Records.Count == 0) return;
                Range(out var min, out var max);
                for (int k = 0; k <= 4; k++)
                {
                    double v = min + (max - min) * k / 4;
                    if (YGrid) g.DrawLine(grid, a.Left, Y(v), a.Right, Y(v));
                    g.DrawString(v.ToString("0.00", Inv), Font, fore, a.Right + 2, Y(v) - 6);
                }
                for (int i = First; i <= Last; i++)
                {
                    bool dayChange = i > 0 && Records[i].Date.Date != Records[i - 1].Date.Date;
                    if ((XGrid && (i - First) % Math.Max(1, (Last - First) / 6 + 1) == 0) || (DaySeparators && dayChange))
                    {
                        g.DrawLine(grid, X(i), a.Top, X(i), a.Bottom);
                        if (XGrid) g.DrawString(Records[i].Date.ToString("dd/MM HH:mm", Inv), Font, fore, X(i), a.Bottom + 1);
                    }
                }
                if (HorizontalSeparators && VolumePanel) g.DrawLine(grid, 0, a.Bottom + 3, Width, a.Bottom + 3);
                PaintPrices(g);
                PaintVolume(g);
                PaintSeries(g);
                foreach (var o in Objects) PaintObject(g, o, o.Key == SelectedKey);
                if (_drawing != null && _drawing.Record1 >= 0) PaintObject(g, _drawing, false);
                if (CrossHairs && a.Contains(_mouse))
                    using (var p = new Pen(ChartForeColor) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    {
                        g.DrawLine(p, a.Left, _mouse.Y, a.Right, _mouse.Y);
                        g.DrawLine(p, _mouse.X, a.Top, _mouse.X, a.Bottom);
                        g.DrawString(Value(_mouse.Y).ToString("0.00", Inv), Font, fore, a.Right + 2, _mouse.Y - 6);
                    }
            }
        }

        void PaintPrices(Graphics g)
        {
            float w = Math.Max(1f, Step * 0.6f);
            using (var line = new Pen(LineColor, 1.5f))
                for (int i = First; i <= Last; i++)
                {
                    var r = Records[i];
                    var c = r.Close >= r.Open ? UpColor : DownColor;
                    if (PriceStyle == PriceStyle.Line)
                    {
                        if (i > First) g.DrawLine(line, X(i - 1), Y(Records[i - 1].Close), X(i), Y(r.Close));
                        continue;
                    }
                    using (var p = new Pen(c))
                    using (var b = new SolidBrush(c))
                    {
                        g.DrawLine(p, X(i), Y(r.High), X(i), Y(r.Low));
                        if (PriceStyle == PriceStyle.Bar)
                        {
                            g.DrawLine(p, X(i) - w / 2, Y(r.Open), X(i), Y(r.Open));
                            g.DrawLine(p, X(i), Y(r.Close), X(i) + w / 2, Y(r.Close));
                        }
                        else
                        {
                            float top = Y(Math.Max(r.Open, r.Close)), bottom = Y(Math.Min(r.Open, r.Close));
                            g.FillRectangle(b, X(i) - w / 2, top, w, Math.Max(1f, bottom - top));
                        }
                    }
                }
        }

        void PaintVolume(Graphics g)
        {
            if (!VolumePanel) return;
            var a = VolumeArea;
            double max = 1;
            for (int i = First; i <= Last; i++) max = Math.Max(max, Records[i].Volume);
            for (int i = First; i <= Last; i++)
                using (var b = new SolidBrush(Records[i].Close >= Records[i].Open ? UpColor : DownColor))
                {
                    float h = (float)(Records[i].Volume / max * a.Height);
                    g.FillRectangle(b, X(i) - Math.Max(1f, Step * 0.3f), a.Bottom - h, Math.Max(1f, Step * 0.6f), h);
                }
        }

        void PaintSeries(Graphics g)
        {
            Color[] colors = { Color.DarkOrange, Color.Purple, Color.Teal, Color.Brown, Color.DeepPink };
            int n = 0;
            foreach (var s in Series)
            {
                var color = colors[n % colors.Length];
                using (var p = new Pen(color, 1.2f))
                using (var b = new SolidBrush(color))
                {
                    g.DrawString(s.Key, Font, b, 120 + n * 160, 1);
                    for (int i = Math.Max(First + 1, 1); i <= Last && i < s.Value.Length; i++)
                        if (!double.IsNaN(s.Value[i - 1]) && !double.IsNaN(s.Value[i]))
                            g.DrawLine(p, X(i - 1), Y(s.Value[i - 1]), X(i), Y(s.Value[i]));
                }
                n++;
            }
        }

        void PaintObject(Graphics g, ChartObject o, bool selected)
        {
            using (var p = new Pen(o.Color, o.Weight + (selected ? 1 : 0)) { DashStyle = selected ? System.Drawing.Drawing2D.DashStyle.Dash : System.Drawing.Drawing2D.DashStyle.Solid })
            using (var b = new SolidBrush(o.Color))
            {
                var a = PriceArea;
                float x1 = X(o.Record1), x2 = X(o.Record2), y1 = Y(o.Value1), y2 = Y(o.Value2);
                switch (o.Type)
                {
                    case ObjectType.OBJECT_HORZ_LINE: g.DrawLine(p, a.Left, y1, a.Right, y1); g.DrawString(o.Text, Font, b, a.Left + 2, y1 - 13); break;
                    case ObjectType.OBJECT_VERT_LINE: g.DrawLine(p, x1, a.Top, x1, a.Bottom); break;
                    case ObjectType.OBJECT_TEXT:
                    case ObjectType.channelUp: g.DrawString(o.Text, Font, b, x1, y1); break;
                    case ObjectType.pcObjFigureFilled:
                        var r = RectangleF.FromLTRB(Math.Min(x1, x2), Math.Min(y1, y2), Math.Max(x1, x2), Math.Max(y1, y2));
                        if (o.Ellipse) g.DrawEllipse(p, r); else g.DrawRectangle(p, r.X, r.Y, r.Width, r.Height);
                        break;
                    default: g.DrawLine(p, x1, y1, x2, y2); break;
                }
            }
        }
        #endregion

        #region mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            if (Records.Count == 0) return;
            if (_drawing != null)
            {
                _drawing.Record1 = _drawing.Record2 = RecordAt(e.X);
                _drawing.Value1 = _drawing.Value2 = Value(e.Y);
                return;
            }
            var hit = Objects.Select(o => new { o, d = Distance(o, e.Location) }).Where(h => h.d < 6).OrderBy(h => h.d).FirstOrDefault();
            SelectedKey = hit?.o.Key ?? "";
            SelectedType = hit?.o.Type ?? ObjectType.objTemplate;
            Invalidate();
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            _mouse = e.Location;
            if (_drawing != null && _drawing.Record1 >= 0 && e.Button == MouseButtons.Left)
            {
                _drawing.Record2 = RecordAt(e.X);
                _drawing.Value2 = Value(e.Y);
            }
            if (CrossHairs || _drawing != null) Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_drawing == null || _drawing.Record1 < 0) return;
            var o = _drawing;
            CancelDrawing();
            AddObject(o);
            SelectedKey = o.Key;
            SelectedType = o.Type;
            ObjectDrawn?.Invoke(this, o);
        }

        double Distance(ChartObject o, Point p)
        {
            float x1 = X(o.Record1), x2 = X(o.Record2), y1 = Y(o.Value1), y2 = Y(o.Value2);
            switch (o.Type)
            {
                case ObjectType.OBJECT_HORZ_LINE: return Math.Abs(p.Y - y1);
                case ObjectType.OBJECT_VERT_LINE: return Math.Abs(p.X - x1);
                case ObjectType.OBJECT_TEXT:
                case ObjectType.channelUp: return Math.Max(Math.Abs(p.X - x1 - 10), Math.Abs(p.Y - y1 - 6)) / 2;
            }
            double dx = x2 - x1, dy = y2 - y1, len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : Math.Max(0, Math.Min(1, ((p.X - x1) * dx + (p.Y - y1) * dy) / len));
            return Math.Sqrt(Math.Pow(p.X - (x1 + t * dx), 2) + Math.Pow(p.Y - (y1 + t * dy), 2));
        }
        #endregion
    }
}
